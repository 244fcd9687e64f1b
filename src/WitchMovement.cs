using UnityEngine;

public class WitchMovement : MonoBehaviour {
    public GameObject target;
    public float speed;
    // Use this for initialization
    void Start () {


    }

    // Update is called once per frame
    void Update()
    {
        // Straight-line chase at speed units per second. The player's witch power-up halves and
        // restores speed.
        gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, target.transform.position, speed * Time.deltaTime);
    }
}
