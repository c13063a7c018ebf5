/*
 * Unity component method that hands a link string straight to openWindow.
 */
using UnityEngine;

public partial class Link : MonoBehaviour {

	public void OpenLinkJSPlugin(string link)
	{
		openWindow(link);
	}
}
