/*
 * Waits on the menu for the Y key or any touch. It then detaches tut, starts the level sequence,
 * sets the player's idealPosition, hides the logo and coin prompt, and disables itself.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GameObject tut;
	public GameObject logo;
	public GameObject insertCoin;
	public Controller player;
	// Use this for initialization
	void Start () {
	
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Y) || Input.touches.Length > 0)
			{
				tut.transform.parent = null;
				GameManager.instance.SetFirstBlocks();
				player.idealPosition = 12.25f;
				logo.SetActive(false);
				insertCoin.SetActive(false);
				// Disabling the component stops Update, so SetFirstBlocks runs only once.
				enabled = false;
			

		}
	}
}
