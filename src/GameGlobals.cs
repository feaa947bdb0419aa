/*
 * Holds scene-wide references to the player, flock manager and score counter, reached through a
 * static instance set in Awake.
 */
using UnityEngine;

public class GameGlobals : MonoBehaviour {

	public GameObject player;
	public NewFlockControllerCC boidManager;
	public ScoreCount scoreCount;

	public static GameGlobals instance;
	void Awake () {
		instance = this;
	}

	// Use this for initialization
	void Start () {
		
	}
}
