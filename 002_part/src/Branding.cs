/*
 * Each frame, activates every child of this object while an active object named GUIFinish exists
 * and deactivates them otherwise, so they appear with the finish panel.
 */
using UnityEngine;

public class Branding : MonoBehaviour
{


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("GUIFinish") == null)
        {
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.SetActive(false);
        }
        else
        {
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
