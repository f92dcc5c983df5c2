using UnityEngine;

/// <summary>
/// Scrolls the main texture sideways for a moving road effect.
/// </summary>
public class AnimateTexture : MonoBehaviour {

    /// <summary>
    /// Scroll and animate road texture.
    /// </summary>

    public float scrollSpeed = 1.0f;
	public bool reverse;
    private float offset;

	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {

		if (reverse == false)
        {
			// Every 10 units of scrollSpeed move the texture one full width per second; at speed 1
			// it moves a tenth of a width each second.
			offset += (float)(Time.deltaTime * scrollSpeed/10.0);
			GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2(offset, 0));
		}
        

		if (reverse == true)
        {
			offset -= (float)(Time.deltaTime * scrollSpeed/10.0);
			GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2(offset, 0));
		}



	}
}
