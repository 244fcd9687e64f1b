using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class movingSpikes : MonoBehaviour
{
    public float speed = 1.0f;
    public float startFrame;
    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        // The Animator parameter "cycleOff" takes startFrame, so each spike starts its cycle at
        // its own offset.
        anim.SetFloat("cycleOff", startFrame);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
