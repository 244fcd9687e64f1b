/*
 * Keeps the witch within Overdistance of Target and pauses or resumes its AudioSource with
 * Time.timeScale. Start launches a timer that enables the WitchMovement and AudioSource components
 * after waitTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class witchScript : MonoBehaviour {
    public int waitTime;
    AudioSource aud;
    public GameObject Target;
    public float Overdistance = 50;
    // Use this for initialization
    void Start()
    {
        print("Coroutine started");
        
        StartCoroutine(startPause());
        aud = GetComponent<AudioSource>();
    }

    IEnumerator startPause()
    {
        yield return new WaitForSeconds(waitTime);
        this.gameObject.GetComponent<WitchMovement>().enabled = true;
        this.gameObject.GetComponent<AudioSource>().enabled = true;
    }


    // Update is called once per frame
    void Update()
    {
        if (Vector2.Distance(Target.transform.position, gameObject.transform.position) > Overdistance)
        {
            // Beyond Overdistance, the witch is placed exactly that far behind Target on x, at
            // Target's height; e.g. Overdistance 50 and Target at (200, 10) give (150, 10).
            gameObject.transform.position = new Vector2(Target.transform.position.x - Overdistance, Target.transform.position.y);
        }

        // Only the exact timeScale values 0 and 1 switch the audio; UnPause resumes a clip that
        // Pause stopped.
        if (Time.timeScale == 0 && aud.isPlaying)
        {
            aud.Pause();

        } else if (Time.timeScale == 1 && !aud.isPlaying)
        {
            aud.UnPause();
        }
    }


    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        print("He has left");
        if (coll.gameObject.tag == "Player" && aud.isPlaying)
        {
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawLine(gameObject.transform.position, Target.transform.position);

    }
}
