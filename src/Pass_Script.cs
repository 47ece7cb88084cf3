/*
 * Sets the Sphere component's pressiPhonePassButton flag from touch input. Update hit-tests each
 * touch against this object's GUITexture every frame, while passButtonPress looks only at touch
 * phase.
 */
using UnityEngine;

public class Pass_Script : MonoBehaviour
{

    public GameObject sphere;


    // Update is called once per frame
    void Update()
    {
        // Every touch writes the flag, so the last touch in the list decides its value for that
        // frame.
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch t = Input.touches[i];

            if (t.phase == TouchPhase.Ended && GetComponent<GUITexture>().HitTest(t.position))
            {

                sphere.GetComponent<Sphere>().pressiPhonePassButton = true;
            }
            else
            {
                sphere.GetComponent<Sphere>().pressiPhonePassButton = false;
            }


        }
    }
    public void passButtonPress()
    {

        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch t = Input.touches[i];

            if (t.phase == TouchPhase.Ended)
            {

                sphere.GetComponent<Sphere>().pressiPhonePassButton = true;
            }
            else
            {
                sphere.GetComponent<Sphere>().pressiPhonePassButton = false;
            }
        }


    }

}
