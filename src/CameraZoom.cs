/*
 * Trigger zone that eases the main orthographic camera's size toward camZoom when the Player
 * enters. Entering records the current size and starts the transition. Update then changes the
 * size by transitionTime units per second, in whichever direction camZoom lies from the recorded
 * size.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour {
    private bool transition;
    private float previousSize;
    public float camZoom = 6.5f;
    public float transitionTime = 5;
    public bool deleteAfter;
	// Use this for initialization
	void Start () {
        transition = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (transition)
        {
            if (Camera.main.orthographicSize != camZoom)
            {
                if (previousSize > camZoom)
                {
                    // The transition ends once the size passes camZoom, so it can stop slightly
                    // beyond it; e.g. from 8 toward 6.5 at 5 per second with 0.04 s frames, the
                    // size steps 7.8 … 6.6, 6.4 and stays at 6.4.
                    Camera.main.orthographicSize -= transitionTime * Time.deltaTime;
                    if (Camera.main.orthographicSize < camZoom)
                    {
                        transition = false;
                    }
                } else if (previousSize < camZoom)
                {
                    Camera.main.orthographicSize += transitionTime * Time.deltaTime;
                    if (Camera.main.orthographicSize > camZoom)
                    {
                        transition = false;
                    }
                }
            }
            // A zone set to deleteAfter goes once its transition has ended.
            if (!transition && deleteAfter)
            {
                Destroy(this.gameObject);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Player")
        {
            previousSize = Camera.main.orthographicSize;
            transition = true;
        }
    }
}
