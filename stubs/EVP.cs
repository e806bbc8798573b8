// Stand-in for the vehicle-physics asset EVP: the follow camera's settings, nothing that moves it.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();
    }

    public class SmoothFollowSettings
    {
        public float distance, height;
    }
}
