/*
 * Drives the player: movement and a two-jump limit from input, spike damage with knockback,
 * checkpoints, three timed power-ups, respawn on death, and the pause, resume and restart hooks.
 * Contact handlers apply hits and power-ups, and the SlowDown coroutine undoes them after a delay,
 * so charSpeed, the witch's speed, invincible, TextGroup and arrowGroup are shared between them.
 * Update and death read numLives, jumpNum and isFalling, which the collision handlers set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NewBehaviourScript : MonoBehaviour
{
    Animator anim;
    float ogspeed;
    /// <summary>
    /// Respawn point used by death; it starts at the spawn position and is overwritten by each
    /// Checkpoints trigger.
    /// </summary>
    float checkpointX;
    float checkpointY;
    int numLives;
    bool onPlatform;
    bool invincible;
    public float jumpHeight;
    bool isFalling;
    public int thrust;
    public Rigidbody2D rb;
    public Transform targetActor;
    public WitchMovement targetScript;
    public Sprite idle;
    public Sprite run;
    public GameObject witch;
    ParticleSystem particle;
    Collision2D platName;
    BoxCollider2D boxColl;
    SpriteRenderer spriteRen;
    int jumpNum;
    public GameObject arrowGroup;
    public GameObject targetPlatform;
    public Image heart1;
    public Image heart2;
    public GameObject TextGroup;
    public GameObject TextUI;
    Text textComp;
    public GameObject PauseMenu;
    AudioSource aud;
    public AudioClip collectSound;
    public AudioClip damageSound;
    public AudioClip jumpSound;
    public float charSpeed = 500f;

    // Use this for initialization
    void Start()
    {
        aud = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        spriteRen = gameObject.GetComponent<SpriteRenderer>();
        particle = gameObject.GetComponent<ParticleSystem>();
        Cursor.visible = false;
        TextGroup.SetActive(false);
        textComp = TextUI.GetComponent<Text>();
        boxColl = gameObject.GetComponent<BoxCollider2D>();
        boxColl.size = new Vector2(1.406811f, 4.3f);
        boxColl.offset = new Vector2(0.3178883f, 0);
        numLives = 2;
        thrust = 100;
        jumpNum = 2;
        ogspeed = charSpeed;
        checkpointX = gameObject.transform.position.x;
        checkpointY = gameObject.transform.position.y;

    }

    // Update is called once per frame
    void Update()
    {
        // Movement shifts the transform directly rather than going through the rigidbody: axis
        // value times charSpeed per second, e.g. full right at 500 with a 0.02 s frame moves 10
        // units.
        float moveX = Input.GetAxis("Horizontal") * Time.deltaTime * charSpeed;
        transform.Translate(moveX, 0, 0);

        //Define the pause menu
        if (Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Escape))
        {
            //If t.s = 1 then pause the game
            if (Time.timeScale == 1.0f)
            {
                //Move the cursor back in and set the timescale to 0
                Cursor.visible = true;
                // Disabling this script also stops this Update, while its timers wait out the stopped
                // time. Resuming has to come through resumeTime from the pause menu.
                Time.timeScale = 0;
                PauseMenu.SetActive(true);
                enabled = false;
            }
            //the time scale is stopped then resume the game
            else if (Time.timeScale == 0.0f)
            {
                // Reached only when time is stopped while this component still runs, as after
                // endNarrative sets timeScale to 0; P or Escape then resumes.
                resumeTime();
            }
        }

        // Only the arrow keys switch to the run sprite, on the frame they go down; the idle sprite
        // comes back only when no key at all is held.
        if (Input.GetKeyDown("left") || Input.GetKeyDown("right"))
        {
            spriteRen.sprite = run;
        }
        else if (!Input.anyKey)
        {
            spriteRen.sprite = idle;
        }


        if (Input.GetKeyDown("left") || Input.GetKeyDown("right"))
        {
            anim.SetBool("playerRun", true);
        }

        // Releasing every key clears flipX, but the moveX check below runs later in the same frame
        // and overrides it whenever moveX is not zero.
        if (!Input.anyKey)
        {
            anim.SetBool("playerRun", false);
            spriteRen.flipX = false;
        }

        if (Input.GetKeyDown("up") || Input.GetKeyDown("w") || Input.GetKeyDown("space"))
        {
            if (!isFalling)
            {
                aud.clip = jumpSound;
                aud.Play();

                // Setting velocity outright also zeroes horizontal rigidbody velocity such as
                // knockback; e.g. jumpNum goes 2 to 1 on the first press and 1 to 0 on the second,
                // which sets isFalling and blocks further presses until landing.
                rb.velocity = new Vector2(0, jumpHeight);
                jumpNum = jumpNum - 1;

                anim.SetBool("playerJump", true);

                if (jumpNum <= 0)
                {
                    isFalling = true;
                }
            }
        }


        if (moveX < 0)
        {
            spriteRen.flipX = true;
        }
        else if (moveX > 0)
        {
            spriteRen.flipX = false;
        }

        //DEATH
        if (gameObject.transform.position.y < -25)
        {
            death();
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Landing is detected from the collider's ToString text, the object name followed by the
        // collider type, so only an EdgeCollider2D on an object named Target refills the jumps.
        if (coll.otherCollider.ToString() == "Target (UnityEngine.EdgeCollider2D)")
        {
            isFalling = false;
            jumpNum = 2;
            anim.SetBool("playerJump", false);
        }

        if (coll.gameObject.tag == "Spikes")
        {
            print(coll.otherCollider);
            print("I'm hit!");
            print("Hit by " + coll.gameObject.name);
            // Knockback runs along the unit vector from the spike to the player with force 2500,
            // whether or not the player is invincible; e.g. a spike 3 units to the left gives (1,
            // 0) and a push of (2500, 0).
            Vector2 difference = rb.transform.position - coll.gameObject.transform.position;

            print(difference);

            difference.Normalize();
            print(difference);
            rb.AddForce(difference * 2500);

            if (invincible == false)
            {
                aud.clip = damageSound;
                aud.volume = 0.07f;
                aud.volume = 0.12f;
                aud.Play();
                // A hit takes one life and starts the 2-second invincible window; the particle
                // effect runs until that timer stops it.
                if (numLives != 0)
                {
                    numLives -= 1;
                    invincible = true;
                    StartCoroutine(SlowDown("hit", 2));
                    print("Health is " + numLives.ToString());
                    particle.Play();
                }

                // Losing the last life respawns at once, and death refills numLives to 2, so the
                // switch below shows both hearts.
                if (numLives <= 0)
                {
                    death();
                }
            }

            switch (numLives)
            {
                case 0:
                    heart1.enabled = false;
                    heart2.enabled = false;
                    break;
                case 1:
                    heart1.enabled = true;
                    heart2.enabled = false;
                    break;
                case 2:
                    heart1.enabled = true;
                    heart2.enabled = true;
                    break;
                default:
                    break;
            }
        }

        if (coll.gameObject.tag == "Platforms")
        {
            onPlatform = true;
            // Parenting to the platform makes the player ride along as the platform's transform
            // moves.
            transform.parent = coll.transform;
        }
    }

    void OnCollisionStay2D(Collision2D coll)
    {

        // Re-parents while contact lasts whenever the parent is something else, e.g. after leaving
        // another platform has set it to null while this one is still touched.
        if (coll.gameObject.tag == "Platforms" && transform.parent != coll.transform)
        {
            onPlatform = true;
            transform.parent = coll.transform;
        }

        // Staying on Target clears isFalling but leaves jumpNum alone, since only
        // OnCollisionEnter2D refills it; with jumpNum at 0, the next jump makes it -1 and sets
        // isFalling again.
        if (coll.otherCollider.ToString() == "Target (UnityEngine.EdgeCollider2D)")
        {
            isFalling = false;
            anim.SetBool("playerJump", false);
        }
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Platforms")
        {
            onPlatform = false;
            transform.parent = null;
            print("Disconnected from " + gameObject.name);
        }
    }


    // Spikes
    void OnTriggerEnter2D(Collider2D coll)
    {
        // Same spike handling as OnCollisionEnter2D, for spikes whose collider is a trigger.
        if (coll.gameObject.tag == "Spikes")
        {
            print("I'm hit!");
            print("Hit by " + coll.gameObject.name);
            Vector2 difference = rb.transform.position - coll.gameObject.transform.position;
            print(difference);
            difference.Normalize();
            print(difference);
            rb.AddForce(difference * 2500);

            if (invincible == false)
            {
                aud.clip = damageSound;
                aud.volume = 0.12f;
                aud.Play();
                if (numLives != 0)
                {
                    numLives -= 1;
                    invincible = true;
                    StartCoroutine(SlowDown("hit", 2));
                    print("Health is " + numLives.ToString());
                    particle.Play();
                }

                if (numLives <= 0)
                {
                    death();
                }
            }

            switch (numLives)
            {
                case 0:
                    heart1.enabled = false;
                    heart2.enabled = false;
                    break;
                case 1:
                    heart1.enabled = true;
                    heart2.enabled = false;
                    break;
                case 2:
                    heart1.enabled = true;
                    heart2.enabled = true;
                    break;
                default:
                    break;
            }
        }

        if (coll.gameObject.tag == "Checkpoints")
        {
            print("I've hit a checkpoint!");
            // The respawn point becomes the player's own position at the moment of contact, not
            // the checkpoint's position.
            checkpointX = gameObject.transform.position.x;
            checkpointY = gameObject.transform.position.y;
        }

        //Power up that slows down the witch
        if (coll.gameObject.tag == "Powerup")
        {
            aud.clip = collectSound;
            aud.volume = 0.17f;
            aud.Play();

            // TextGroup is shared by all power-up messages, so whichever timer ends first hides
            // the text, even over a newer message.
            TextGroup.SetActive(true);

            textComp.text = "The Witch has been slowed down!";
            print("I picked up a powerup! Slow Witch!");
            // Halving is undone after 10 seconds by doubling, so overlapping pickups stack and
            // still unwind to the start value, e.g. 4, 2, 1, then 2, 4.
            targetScript.speed = targetScript.speed / 2f;
            print(targetScript.speed);
            StartCoroutine(SlowDown("WitchSpeed", 10));
            Destroy(coll.gameObject);
        }

        //Power up that speeds up the player
        if (coll.gameObject.tag == "SpeedPowerUp")
        {
            aud.clip = collectSound;
            aud.volume = 0.17f;
            aud.Play();

            TextGroup.SetActive(true);

            textComp.text = "Your speed has increased!";
            // The timer resets charSpeed to ogspeed outright, so when pickups overlap the first
            // timer to end removes every stacked boost, e.g. 500, 504, 508, then 500 ten seconds
            // after the first pickup.
            charSpeed = charSpeed + 4;
            StartCoroutine(SlowDown("charSpeed", 10));
            Destroy(coll.gameObject);
        }

        //Power up that shows the player the correct arrows through the maze
        if (coll.gameObject.tag == "PathPowerUp")
        {
            aud.clip = collectSound;
            aud.volume = 0.17f;
            aud.Play();

            TextGroup.SetActive(true);

            textComp.text = "You have been shown the correct path out of the maze!";
            arrowGroup.SetActive(true);

            StartCoroutine(SlowDown("PathPowerUp", 15));
            Destroy(coll.gameObject);
        }
        

    }

    /// <summary>
    /// Runs the timed half of the effect named by call: it waits waitTime seconds and then undoes
    /// the change; a call that matches no branch only prints.
    /// </summary>
    IEnumerator SlowDown(string call,float waitTime)
    {

        print("Starting timer now for " + call + " seconds.");
        if (call == "charSpeed")
        {
            //Set the animation speed of the player
            anim.SetFloat("playerSpeedMult", 2);


            yield return new WaitForSeconds(waitTime);
            TextGroup.SetActive(false);
            charSpeed = ogspeed;
            anim.SetFloat("playerSpeedMult", 1);

        }
        else if (call == "WitchSpeed")
        {
            yield return new WaitForSeconds(waitTime);
            TextGroup.SetActive(false);
            targetScript.speed = targetScript.speed * 2;
        }
        else if (call == "PathPowerUp")
        {
            yield return new WaitForSeconds(waitTime);
            TextGroup.SetActive(false);
            arrowGroup.SetActive(false);
        }
        //Has the player been hit timer
        else if (call == "hit")
        {
            //Change the players transparency so it shows damage
            spriteRen.color = new Color(1, 1, 1, 0.5f);
            yield return new WaitForSeconds(waitTime);
            //Stop the player being hit
            //Show the player is no longer transparent
            particle.Stop();
            // Only this line clears invincible, so no spike contact costs a life until this timer
            // ends.
            invincible = false;
            spriteRen.color = new Color(1, 1, 1, 1);

        }

        print("Finised");


    }


    /// <summary>
    /// Respawns at the last checkpoint and moves the witch along with the player, where witchGap is
    /// how far the player was ahead of the witch in x. If the two were more than 5 units apart, the
    /// witch keeps that gap behind the checkpoint; otherwise 30 more is added. E.g. checkpoint x 40
    /// and player x 100: a witch at 90 goes to 30, and one at 97 on the same y goes to 7.
    /// </summary>
    void death()
    {
        float witchGap = gameObject.transform.position.x - witch.transform.position.x;

        //Change witch location
        if (Vector2.Distance(witch.transform.position, gameObject.transform.position) > 5f)
        {
            witch.transform.position = new Vector2(checkpointX - witchGap, checkpointY);
        } else
        {
            witch.transform.position = new Vector2(checkpointX - witchGap - 30, checkpointY);
        }
        //Set the player back to the checkpoint and the angels back to Zero!
        gameObject.transform.position = new Vector3(checkpointX, checkpointY, -1);
        numLives = 2;
        heart1.enabled = true;
        heart2.enabled = true;
        print("I'm Dead");
        // Clearing velocity stops a fall or knockback from carrying over into the respawn.
        rb.velocity = Vector2.zero;
        rb.angularVelocity = 0;
        //Reset the platform
        targetPlatform.transform.position = new Vector2(880.2f, 32.1029f);
        targetPlatform.GetComponent<platformMove>().moving = false;

    }

    /// <summary>
    /// Called from the pause menu. Enabling the script again restarts its Update.
    /// </summary>
    public void resumeTime()
    {
        Time.timeScale = 1;
        PauseMenu.SetActive(false);
        enabled = true;
        Cursor.visible = false;
    }

    public void quit()
    {
        Application.Quit();
    }

    public void restartGame()
    {
        // Time.timeScale persists across scene loads, so it is reset first in case the game is
        // paused.
        Time.timeScale = 1;
        SceneManager.LoadScene("startMenu");
    }

}
