using UnityEngine;

public class Pickup : MonoBehaviour {
    /// <summary>
    /// Holds only a type label, and nothing here acts on it.
    /// </summary>
    public string pickupType;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

}
