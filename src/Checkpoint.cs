using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    public Sprite unActivated, activated;
    SpriteRenderer SP;
    // Use this for initialization
    void Start()
    {
        SP = gameObject.GetComponent<SpriteRenderer>();
        SP.sprite = unActivated;
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Trigger app. to checkpoint
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Disabling the collider makes this one-shot. The player records its own position from its
        // own trigger.
        if (coll.tag == "Player")
        {
            SP.sprite = activated;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
