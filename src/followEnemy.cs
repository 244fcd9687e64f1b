using UnityEngine;

public class followEnemy : MonoBehaviour {
    public GameObject enemy, target;
    SpriteRenderer Rend;
    // Use this for initialization
    void Start () {
        Rend = GetComponent<SpriteRenderer>();

	}
	
	// Update is called once per frame
	void Update () {
        // Copies the enemy's position every frame and then faces the target. Equal x keeps the
        // last flip.
        gameObject.transform.position = enemy.transform.position;

        if (gameObject.transform.position.x > target.transform.position.x)
        {
            print("Hello");
            Rend.flipX = true;
        }
        // Moving towards the left
        else if (gameObject.transform.position.x < target.transform.position.x)
        {
            Rend.flipX = false;
        }
    }
}
