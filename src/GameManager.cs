/*
 * Runs the level sequence and overall speed. Awake publishes the singleton. Start fills in missing
 * references and sets the starting player and camera speed. SetFirstBlocks, called from MainMenu,
 * hands the first level's blocks to BlockManager. From then on, Update moves to the next level
 * once BlockManager has created that level's numberOfTimes blocks. BlockManager calls AddGameSpeed
 * for every block it spawns.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {

	public static GameManager instance;

	public float gameSpeed = 5;
	public ItIsOver gameOver;
	public Controller playerController;
	public CameraController cameraController;
	public float addToPlayer;
	public float addToCamera;
	public float addToBoids;
	public NewFlockControllerCC nfc;

	public float obstaclesGlobalSpeed;

	public AudioClip boidDead;
	
	[System.Serializable]
	public class LevelBlock{
		public string levelName;
		public bool isBoss;
		public  int numberOfTimes;
		public List<GameObject> blocks;
	}
	
	public BlockManager bm;
	
	public bool gameStarted;
	public float timeSinceLevelStarted;
	public int currentLevelIndex;
	public LevelBlock currentLevel;
	public List<LevelBlock> levels;

	public List<GameObject> ppls;
	
	public GameObject boidParticle;

	public void PlayBoidDead()
	{
		audio.clip = boidDead;
		audio.Play ();
	}


	// Use this for initialization
	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Only the player and camera stop; the boids' speed is left unchanged.
	/// </summary>
	public void StopEverything()
	{
		playerController.speed = 0;
		cameraController.speed = 0;
	}

	void Start () {
		// These fallbacks depend on GameGlobals.instance, which is set in Awake before any Start
		// runs.
		if(!playerController) playerController = GameGlobals.instance.player.GetComponent<Controller>();
		if(!cameraController) cameraController = Camera.main.GetComponent<CameraController>();
		if(!nfc) nfc = GameGlobals.instance.boidManager;

		playerController.speed = gameSpeed;
		cameraController.speed = gameSpeed;
	}

	public void SetFirstBlocks()
	{
		Debug.Log ("hmm");
		// levels must have an entry at currentLevelIndex, which starts at 0 unless it was set in
		// the inspector.
		currentLevel = levels[currentLevelIndex];
		bm.SetBlockSet(currentLevel.blocks, currentLevel.isBoss);
		gameStarted = true;
	}

	public void AddGameSpeed()
	{
		playerController.speed += addToPlayer;
		cameraController.speed += addToCamera;
		nfc.globalSpeedVertical += addToBoids;
	}

	void Update () {

		if(!gameStarted)
			return;

		timeSinceLevelStarted += Time.deltaTime;
		// SetBlockSet resets numberCreated to 0, so this triggers once per level. After the last
		// level, currentLevel keeps the final entry, so that entry is set again and replayed while
		// currentLevelIndex keeps rising.
		if(bm.numberCreated >= currentLevel.numberOfTimes)
		{
			currentLevelIndex++;
			Debug.Log ("Changing to the next level " + currentLevelIndex);
			if(currentLevelIndex < levels.Count)
			{
				currentLevel = levels[currentLevelIndex];
			}
			else
			{
				Debug.Log ("Game Ended");
			}
			bm.SetBlockSet(currentLevel.blocks, currentLevel.isBoss);
		}
	}
}
