using UnityEngine;
using UnityEngine.UI;

public class endNarrative : MonoBehaviour {
    public GameObject nar;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Freezes the game and shows the cursor for the closing narrative panel.
        Time.timeScale = 0;
        Cursor.visible = true;
        nar.SetActive(true);
    }
}
