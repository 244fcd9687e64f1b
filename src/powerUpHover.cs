/*
 * Bobs an object up and down by counting frames rather than distance. Each leg moves for
 * hoverHeight + 1 frames at speed units per second, then spends one frame switching direction.
 */
using UnityEngine;

public class powerUpHover : MonoBehaviour {
    Vector2 worldStart;
    public int hoverHeight;
    int counter;
    bool direction;
    public float speed;
    // Use this for initialization
    void Start()
    {
        worldStart = gameObject.transform.position;
        counter = 0;
        direction = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (direction)
        {
            // E.g. with hoverHeight 10, counter runs 0 to 10 with a move each frame, and at 11 the
            // direction flips and counter resets without moving.
            if (counter > hoverHeight)
            {
                direction = false;
                counter = 0;
            } else
            {
                gameObject.transform.Translate(Vector2.up * Time.deltaTime * speed);
                counter++;
            }
            
        } else if (!direction)
        {
            if (counter > hoverHeight)
            {
                direction = true;
                counter = 0;
            }
            else
            {
                gameObject.transform.Translate(Vector2.down * Time.deltaTime * speed);
                counter++;
            }
        }
    }
}
