/*
 * Eases the camera toward Target by FollowSpeed times deltaTime of the remaining gap each frame.
 */
using UnityEngine;

public class SmoothCamera2D : MonoBehaviour {
    public Transform Target;
    public float FollowSpeed = 2f;

    void Update()
    {
        // Look where we going
        var wantedPosition = Target.position;
        // A fixed z keeps the camera at depth -10 instead of the target's depth.
        wantedPosition.z = -10;

        transform.position = Vector3.Lerp(
            transform.position,
            wantedPosition,
            FollowSpeed * Time.deltaTime);
    }

}
