/*
 * Start clears the static attached flag; AddJoint.connectJoint sets it to true once a trailer is
 * hitched.
 */
using UnityEngine;

public class CamRotation : MonoBehaviour
{
    public GameObject target;
    GameObject mainCam;
    public Transform wheel;

    public static bool attached;
    void Start()
    {
        mainCam = GameObject.Find("Main Camera");
        attached = false;
    }

    void Update()
    {

    }

}
