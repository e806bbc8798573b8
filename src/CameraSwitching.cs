/*
 * switching toggles between mainCam and frontCam, enabling one and disabling the other. main
 * starts true, so the first call shows frontCam.
 */
using UnityEngine;

public class CameraSwitching : MonoBehaviour
{
    public Camera mainCam;

    public Camera frontCam;
    bool main;
    void Start()
    {
        main = true;
    }

    void Update()
    {

    }

    public void switching()
    {
        if (main)
        {
            main = false;
            mainCam.GetComponent<Camera>().enabled = false;
            frontCam.GetComponent<Camera>().enabled = true;
        }
        else
        {
            main = true;
            mainCam.GetComponent<Camera>().enabled = true;
            frontCam.GetComponent<Camera>().enabled = false;



        }


    }
}
