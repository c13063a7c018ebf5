using UnityEngine;
#if UNITY_WEBGL && !UNITY_EDITOR
using System.Runtime.InteropServices;
#endif

public partial class Link
{
#if UNITY_WEBGL && !UNITY_EDITOR
    /// <summary>
    /// Opens the address in a new browser window: Plugins/WebGL/Link.jslib.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void openWindow(string link);
#else
    private static void openWindow(string link)
    {
        Application.OpenURL(link);
    }
#endif
}
