/*
 * Drives a 2D enemy that gets one push when it starts, freezes and plays particles on hitting an
 * object tagged Spikes, and is destroyed when it touches the Player or falls below y = -25. Start
 * caches the Animator, ParticleSystem and Rigidbody2D that the collision handler uses later, so
 * those components must be on the same object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class canibals : MonoBehaviour
{
    public string direction;
    public float speed = 5.0f;
    private Rigidbody2D rb;
    private ParticleSystem partSys;
    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        anim.enabled = true;

        partSys = gameObject.GetComponent<ParticleSystem>();
        direction = "left";

        rb = GetComponent<Rigidbody2D>();

        // Since direction was just set to "left", the left case runs: the sprite stays unflipped
        // and a single push of -speed on x is applied once, not every frame.
        switch (direction)
        {
            case "left":
                GetComponent<SpriteRenderer>().flipX = false;
                rb.AddForce(new Vector2(-speed, 0));
                break;

            case "right":
                GetComponent<SpriteRenderer>().flipX = true;
                rb.AddForce(new Vector2(speed, 0));
                break;

            case "up":
                rb.AddForce(new Vector2(0, speed));
                break;

            case "down":
                rb.AddForce(new Vector2(0, -speed));
                break;

            default:
                print("Default has been printed");
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.transform.position.y < -25)
        {
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Spikes")
        {
            print(gameObject.name + " is done running");

            // Zeroing velocity and gravity and then disabling the collider leaves the body hanging
            // where it hit, no longer falling or colliding while the particles play.
            rb.velocity = Vector2.zero;
            rb.angularVelocity = 0f;
            rb.gravityScale = 0;

            partSys.Play();

            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            anim.enabled = false;
        }

        if (coll.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
}
