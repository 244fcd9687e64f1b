/*
 * Moves a platform back and forth between its starting position and endX or endY while moving is
 * true, vertically when upDown is set and horizontally otherwise. Each frame it shifts by
 * platformSpeed. moveDirection records whether it is heading toward the end point or back toward
 * the start.
 */
using UnityEngine;

public class platformMove : MonoBehaviour {
    float startX;
    float startY;
    public float endX;
    public float endY;
    public float platformSpeed;
    public bool GizmosOn;
    public bool moveDirection;
    public bool upDown;
    public bool moving = true;
    // Use this for initialization
    void Start () {
        startX = transform.position.x;
        startY = transform.position.y;
    }

    /// <summary>
    /// In the editor, draws a blue line from the current position to the end point when GizmosOn is
    /// set.
    /// </summary>
    void OnDrawGizmos()
    {
        if (GizmosOn)
        {
            Gizmos.color = Color.blue;
            Gizmos.DrawLine(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), new Vector2(endX, endY));
        }
     }

    // Update is called once per frame
    void Update () {
        // Steps are per frame and not scaled by deltaTime, so speed follows frame rate, and the
        // timeScale check is what halts the platform while the game is paused.
        if (moving && Time.timeScale != 0)
        {
            if (upDown)
            {
                if (moveDirection)
                {
                    transform.Translate(0, platformSpeed, 0);

                    // Direction reverses on reaching or passing an end, e.g. from y 0 toward 3 at
                    // 1 per frame: 1, 2, 3, then back 2, 1, 0 and up again.
                    if (transform.position.y >= endY)
                    {
                        moveDirection = false;
                    }
                }
                else if (!moveDirection)
                {
                    transform.Translate(0, -platformSpeed, 0);
                    if (transform.position.y <= startY)
                    {
                        moveDirection = true;
                    }
                }
            }
            else if (!upDown)
            {
                if (moveDirection)
                {
                    transform.Translate(platformSpeed, 0, 0);

                    if (transform.position.x >= endX)
                    {
                        moveDirection = false;
                    }
                }
                else if (!moveDirection)
                {
                    transform.Translate(-platformSpeed, 0, 0);
                    if (transform.position.x <= startX)
                    {
                        moveDirection = true;
                    }
                }
            }

        }

    }
}
