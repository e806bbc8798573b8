/*
 * When the vehicle's trigger meets an object tagged "Trailer", the vehicle snaps to a marker pose
 * and hitches the trailer with a CharacterJoint. The hitch plays a beep and sets
 * CamRotation.attached. It also lets the trailer's physics run, retargets the follow camera and
 * turns on the waypoint route. Start must run first, since it loads the beep clip that
 * connectJoint plays.
 */
using UnityEngine;
using EVP;

public class AddJoint : MonoBehaviour
{
    public Rigidbody trailer;
    public GameObject joinedPosition;
    public GameObject target;
    GameObject mainCam;
    AudioClip jointSound;
    public Vector3 anchoPosition;
    public int distance;
    GameObject parkingMap;
    public GameObject waypoints;
    void Start()
    {
        mainCam = GameObject.Find("Main Camera");
        jointSound = Resources.Load("Sounds/jointBeep") as AudioClip;
        parkingMap = GameObject.Find("ParkingSpot");
    }
    void Update()
    {
    }
    public void connectJoint()
    {

        CharacterJoint newJoint = gameObject.AddComponent<CharacterJoint>();
        newJoint.connectedBody = trailer;
        newJoint.anchor = anchoPosition;
        // SoftJointLimit is a struct, so the limit is copied out, set to 60 degrees and assigned
        // back; the same is done for swing2.
        SoftJointLimit limits = newJoint.swing1Limit;
        limits.limit = 60f;
        newJoint.swing1Limit = limits;

        SoftJointLimit limits1 = newJoint.swing2Limit;
        limits1.limit = 60f;
        newJoint.swing2Limit = limits1;
       
        gameObject.AddComponent<AudioSource>().PlayOneShot(jointSound);
        CamRotation.attached = true;
        // With isKinematic off, physics moves the trailer, so it now follows the joint.
        trailer.isKinematic = false;
        
        Destroy( GameObject.FindWithTag("Near").GetComponent<BoxCollider>());


        Camera.main.GetComponent<VehicleCameraController>().target = target.transform;
        Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance = distance;
        Camera.main.GetComponent<VehicleCameraController>().smoothFollowSettings.height = 7f;
        waypoints.SetActive(true);
        GetComponent<WayPointChange>().enabled = true;
    }

    void OnTriggerEnter(Collider entered)
    {
        if (entered.tag == "Trailer")
        {
            Destroy(entered.GetComponent<BoxCollider>());
            // The vehicle is placed at joinedPosition before the joint is added, so the joint's
            // anchor is measured from that aligned pose.
            transform.position = joinedPosition.transform.position;
            transform.rotation = joinedPosition.transform.rotation;
            GetComponent<TrailerScript>().enabled = true;
            
            connectJoint();
           
        }

    }
    void OnTriggerExit(Collider entered)
    {

    }
}
