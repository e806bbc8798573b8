using UnityEngine;

/// <summary>
/// Steps the truck along the waypoints. It starts disabled; AddJoint enables it and shows the
/// waypoints once the trailer is hitched.
/// </summary>
public class WayPointChange : MonoBehaviour
{
}
