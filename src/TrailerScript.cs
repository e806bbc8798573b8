using UnityEngine;

/// <summary>
/// The trailer's script on the truck. It starts disabled; AddJoint enables it once the trailer is
/// hitched.
/// </summary>
public class TrailerScript : MonoBehaviour
{
}
