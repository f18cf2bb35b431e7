/*
 * Plays the tex textures once as a flipbook on this object's material, then deactivates the
 * object; re-enabling it resets the counter and plays them again.
 */
using UnityEngine;

public class ChangeTexture : MonoBehaviour {

    public Texture2D[] tex;
    int j;
    float counter;
    public float speed = 1f;
    Material mat;
    public bool onlyOnce;

	// Use this for initialization
	void Start () {
        mat = GetComponent<MeshRenderer>().material;
	}
	
	// Update is called once per frame
	void Update () {
        if (!onlyOnce)
        {
            counter += Time.deltaTime;
            // With 4 textures and speed 1, j reaches 2 at 0.5 seconds, so the whole sequence spans
            // speed seconds.
            int j = (int)(counter * tex.Length / speed);
            if (j >= tex.Length)
            {
                j = 0;
                counter = 0;
                onlyOnce = true;
                gameObject.SetActive(false);
            }
            mat.SetTexture("_MainTex", tex[j]);
        }
	}
    void OnEnable()
    {
        counter = 0;
        onlyOnce = false;
    }
}
