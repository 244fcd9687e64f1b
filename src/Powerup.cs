using UnityEngine;

public class Powerup : MonoBehaviour {
    bool upDown;
    public float distance = 0.05f;
    public float div = 50;
    float counter = 50;
    // Use this for initialization
    void Start () {
        upDown = true;
    }
	
	// Update is called once per frame
	void Update () {
        // Moves at distance/div per second (0.05/50 = 0.001) and flips every sixth frame. Because
        // counter starts at 50, it flips on the first frame.
        gameObject.transform.Translate(0, distance/div * Time.deltaTime, 0);
        if (counter >= 5)
        {
            counter = 0;
            distance = distance * -1;
        } else
        {
            counter = counter + 1;
        }
	}
}
