using UnityEngine;

public class spikes : MonoBehaviour {
    public bool isSpinning;
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		if (isSpinning)
        {
            // Turns five degrees about x per frame, so spin rate follows frame rate.
            transform.Rotate(5, 0, 0);
        }
	}
}
