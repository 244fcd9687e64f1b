using UnityEngine;

public class BoxTrigger : MonoBehaviour {
	public GameObject target;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Fires once for any collider: it enables canibals on target, then destroys itself.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collision)
	{
		print("Something came through!");
		target.GetComponent<canibals>().enabled = true;
		Destroy(this.gameObject);
	}
}
