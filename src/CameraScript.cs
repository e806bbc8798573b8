/*
 * Each UpdateAngles call moves one step through a five-step cycle. The first four steps turn the
 * pivot about Y to 90, 180, 270 and then 0 degrees. The last step swaps which of totalcameras[0]
 * and [1] is enabled, and click counts the presses.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public Transform pivot;
    public Camera[] totalcameras;
    cameraangles angles;
    public int click;

    public enum cameraangles
    {
        left,
        right,
        front,
        inside,
        standard
    }

    void Start()
    {
        angles = cameraangles.left;
        click = 0;
    }

    /// <summary>
    /// Acts on the stored state and then stores the next one. From left, the first call rotates to
    /// 90 and moves to front. From standard, the call enables camera 1 without rotating and returns
    /// to left.
    /// </summary>
    public void UpdateAngles()
    {
        switch (angles)
        {
            case cameraangles.left:
                pivot.localRotation = Quaternion.Euler(0, 90, 0);
                angles = cameraangles.front;
                click++;
                break;
            case cameraangles.front:
                pivot.localRotation = Quaternion.Euler(0, 180, 0);
                angles = cameraangles.right;
                click++;
                break;
            case cameraangles.right:
                pivot.localRotation = Quaternion.Euler(0, 270, 0);
                angles = cameraangles.inside;
                click++;
                break;
            case cameraangles.inside:
                pivot.localRotation = Quaternion.Euler(0, 0, 0);
                // totalcameras needs at least two entries: the inside step enables camera 0, and
                // the standard step switches back to camera 1.
                totalcameras[0].enabled = true;
                totalcameras[1].enabled = false;
                angles = cameraangles.standard;
                click++;
                break;
            case cameraangles.standard:
                totalcameras[0].enabled = false;
                totalcameras[1].enabled = true;
                angles = cameraangles.left;
                click++;
                break;
        }
    }
}
