/*
 * Scrolls the main texture of the shared material horizontally over time and restores the original
 * offset when disabled.
 */
using UnityEngine;

public class TransitionOffsetScroller : MonoBehaviour
{
   
	public float scrollSpeed;


    private Vector2 savedOffset;

    private Renderer render;

    void Awake()
    {
        render = GetComponent<Renderer>();
    }
	void Start ()
	{
		savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");

	
	}
	
	void Update ()
	{
        // The offset wraps within 0-1: scrollSpeed 0.25 at 5 s gives 1.25, which becomes 0.25.
        float x = Mathf.Repeat(Time.time * scrollSpeed, 1f);
        Vector2 offset = new Vector2(x, savedOffset.y);
        render.sharedMaterial.SetTextureOffset("_MainTex", offset);
       
	}

	void OnDisable ()
	{
        // Changes to the shared material reach every user of it, so the saved offset is put back
        // here.
        render.sharedMaterial.SetTextureOffset("_MainTex", savedOffset);
    }
}
