/*
 * Trigger that reacts to any entering collider. With startWitch set it only enables the witch's
 * WitchMovement; otherwise it starts the target's platformMove and, if stopWitch is set, disables
 * WitchMovement.
 */
using UnityEngine;

public class collidePlatform : MonoBehaviour
{
    public GameObject target;
    public GameObject Witch;
    platformMove targetScript;
    public bool stopWitch;
    public bool startWitch;
    public bool Platform;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(!startWitch)
        {
            target.GetComponent<platformMove>().moving = true;
            if (stopWitch)
            {
                Witch.GetComponent<WitchMovement>().enabled = false;
            }
        }

        if (startWitch)
        {
            Witch.GetComponent<WitchMovement>().enabled = true;
        }
    }
}
