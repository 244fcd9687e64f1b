using UnityEngine;

public class Parallax : MonoBehaviour {
    float offsetX;
    float offsetY;
    public float offsetXAmount, offsetYAmount;
    Renderer rend;
	// Use this for initialization
	void Start () {
        rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
        offsetX = Camera.main.transform.position.x;
        offsetY = Camera.main.transform.position.y;
        // Larger amounts scroll slower: camera x of 10 over an amount of 100 offsets the texture
        // by 0.1.
        rend.material.SetTextureOffset("_MainTex", new Vector2(offsetX / offsetXAmount, offsetY/offsetYAmount));
	}
}
