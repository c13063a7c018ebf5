/*
 * Moves the menu camera through Points in a loop, one every 7 seconds. The full-screen Blind
 * texture darkens before each cut and clears after it, while the camera drifts upward and its
 * music fades in.
 */
using UnityEngine;
/// <summary>
/// Камера в меню, переключается между точками с затемнением и медленно движется вверх.
/// </summary>
public class MenuCamera : MonoBehaviour
{
    public Transform[] Points;
    private float _timer;
    private int _curPoint;
    public Transform Cam;
    private GUITexture _blind;

    void Start()
    {
        Cam = transform;
        _blind = GameObject.Find("Blind").GetComponent<GUITexture>();
        _blind.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
    }
    void FixedUpdate()
    {
        _timer += Time.deltaTime;
        if (GetComponent<AudioSource>().volume < 0.15f)
        {
            // Volume rises by 0.2 per second, so it reaches 0.15 in about 0.75 s.
            GetComponent<AudioSource>().volume += Time.deltaTime / 5;
        }
        if (_timer > 7)
        {
            _curPoint++;
            if (_curPoint >= Points.Length)
                _curPoint = 0;
            Cam.position = Points[_curPoint].position;
            Cam.rotation = Points[_curPoint].rotation;
            _timer = 0;
        }
        // The blind darkens during the last 1.5 s before a cut and clears during the first 1.5 s
        // after it, by 0.015 alpha per physics step.
        if (_timer > 5.5f)
            _blind.color += new Color(0, 0, 0, 0.015f);
        else if (_timer < 1.5f)
            _blind.color -= new Color(0, 0, 0, 0.015f);
        Cam.position += Cam.up / 12;
    }
}
