/*
 * Cycles the renderer's main texture through sprites, one step every interval seconds, wrapping
 * after numberOfImages frames.
 */
using UnityEngine;

public class AnimateTexture : MonoBehaviour {

	public int numberOfImages;
	public Texture[] sprites;
	public float interval;
	public int current;

	// Use this for initialization
	void Start ()
	{
		if(sprites.Length > 0)
		{
			renderer.material.mainTexture = sprites[0];
			current = 0;
		}
		InvokeRepeating("Change", 0, interval);
	}
	
	void Change ()
	{
		current++;
		// The wrap point comes from numberOfImages, not sprites.Length; with 3, current runs 0, 1,
		// 2, 0.
		if(current > numberOfImages-1)
			current = 0;
		renderer.material.mainTexture = sprites[current];
	}
}
