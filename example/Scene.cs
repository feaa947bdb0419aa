// The host's part, which the Unity engine plays in the game: it builds the scene in code from the
// scripts' own components, with the values a scene would hold and blank placeholders for art and
// sound, registers it as level "Main" and runs the engine stand-in's player loop, 30 frames a second.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene {

	public const string Level = "Main";
	static Transform prefabs;
	static List<GameObject> pictures;

	public static void Load () {
		Engine.frameLength = 1 / 30f;
		Engine.Register(Level, Build);
		Engine.Load(Level);
	}

	/// <summary>
	/// Runs frames with the keys and touches held, pressed down in the first of them.
	/// </summary>
	public static void Run (int frames, params KeyCode[] keys) {
		for(int i = 0; i < frames; i++)
		{
			Input.Set(keys, i == 0);
			Engine.Frame();
		}
	}

	static GameObject Make (string name, Transform parent, float x, float y, float z) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Hidden (string name) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static void Trigger (GameObject go, float x, float z) {
		Collider c = go.AddComponent<Collider>();
		c.size = new Vector3(x, 4, z);
		c.isTrigger = true;
	}

	/// <summary>
	/// A street block: a PeopleHolder of three slots on the right, the obstacles in a row on the left.
	/// </summary>
	static GameObject Street (string name, GameObject particle, params string[] obstacles) {
		GameObject block = Make(name, prefabs, 0, 0, 0);
		GameObject holder = Make("PeopleHolder", block.transform, 4, 1, 0);
		holder.tag = "PeopleHolder";
		Trigger(holder, 4, 26);
		holder.AddComponent<PeopleHolder>();
		for(int z = -8; z <= 8; z += 8)
		{
			GameObject slot = Make("Slot", holder.transform, 0, 0, z);
			slot.AddComponent<CCBoid>().enabled = false;
			slot.AddComponent<CharacterController>();
			slot.AddComponent<Renderer>();
		}
		for(int i = 0; i < obstacles.Length; i++)
		{
			GameObject o = Make(obstacles[i], block.transform, -4, 1, 10 - i * 4);
			Trigger(o, 3, 3);
			o.AddComponent<Rigidbody>();
			o.AddComponent<Renderer>();
			ObstacleBehaviour ob = o.AddComponent<ObstacleBehaviour>();
			ob.particle = particle;
			ob.speed = 10;
		}
		return block;
	}

	/// <summary>
	/// A boss block: a barrier across the street whose pieces fly off when it is broken.
	/// </summary>
	static GameObject Boss (string name) {
		GameObject block = Make(name, prefabs, 0, 0, 0);
		GameObject barrier = Make("Barrier", block.transform, 0, 1, 0);
		Trigger(barrier, 24, 2);
		barrier.AddComponent<Rigidbody>();
		barrier.AddComponent<Barreira>();
		for(int x = -9; x <= 9; x += 6)
			Make("Piece", barrier.transform, x, 0, 0).AddComponent<Rigidbody>();
		return block;
	}

	static GameManager.LevelBlock NewLevel (string name, bool isBoss, int numberOfTimes, params GameObject[] blocks) {
		return new GameManager.LevelBlock { levelName = name, isBoss = isBoss, numberOfTimes = numberOfTimes, blocks = blocks.ToList() };
	}

	static void Build () {
		GameObject holder = new GameObject("Prefabs");
		holder.SetActive(false);
		prefabs = holder.transform;
		GameObject particle = Make("Particle", prefabs, 0, 0, 0);

		GameGlobals globals = new GameObject("GameGlobals").AddComponent<GameGlobals>();

		GameObject cam = Make("Main Camera", null, 0, 20, -12.25f);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraController>();

		GameObject player = Make("Player", null, 0, 1, 0);
		player.tag = "Player";
		player.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
		player.AddComponent<AudioSource>();
		Make("mainSS_0", player.transform, 0, 0, 0).AddComponent<Renderer>();
		Controller controller = player.AddComponent<Controller>();
		controller.cam = cam;
		controller.horizontalSpeed = 3;
		controller.fixSpeed = 2;
		controller.idealPosition = 10;
		controller.kickNeeded = new Controller.ToKick { Car = 1, Doge = 1, Litter = 1, TrashCan = 1, ColoredCars = 1, Choque = 1, Cone = 1, Hydro = 1, Tires = 1, Police = 1, Riding = 1, BurnCar = 1 };
		controller.numBarreiraLvl1 = 1;
		controller.numBarreiraLvl2 = 2;
		controller.numBarreiraLvl3 = 3;
		controller.dogKick = new AudioClip { name = "dogKick" };
		controller.carKick = new AudioClip { name = "carKick" };
		controller.policeKick = new AudioClip { name = "policeKick" };
		controller.die = new AudioClip { name = "die" };
		controller.particula = Make("KickParticle", prefabs, 0, 0, 0);
		controller.dieParticle = Make("DieParticle", prefabs, 0, 0, 0);
		globals.player = player;

		GameObject boid = Make("Boid", prefabs, 0, 0, 0);
		boid.AddComponent<CharacterController>();
		boid.AddComponent<Renderer>();
		boid.AddComponent<CCBoid>();
		Make("Sprite", boid.transform, 0, 0, 0).AddComponent<YSorting>();
		NewFlockControllerCC nfc = Make("Flock", null, 0, 1, 4).AddComponent<NewFlockControllerCC>();
		nfc.boidPrefab = boid;
		nfc.startingBoids = 3;
		nfc.target = player;
		nfc.targetTuning = new Vector3(0, 0, 3);
		nfc.globalSpeedVertical = 1;
		nfc.globalSpeedHorizontal = 1;
		nfc.maxBackDistance = 10;
		globals.boidManager = nfc;

		List<GameObject> ppls = new List<GameObject>();
		foreach(string name in new[] { "Punk", "Hippie" })
		{
			GameObject character = Make(name, prefabs, 0, 0, 0);
			character.AddComponent<Renderer>();
			character.AddComponent<Animator>().enabled = false;
			character.AddComponent<YSorting>();
			ppls.Add(character);
		}

		GameObject streetA = Street("StreetA", particle, "Car", "Doge", "Litter", "TrashCan", "CarRed", "Choque");
		GameObject streetB = Street("StreetB", particle, "Cone", "Hydro", "Tires", "Police", "Riding", "BurningCar");
		BlockManager bm = new GameObject("BlockManager").AddComponent<BlockManager>();
		bm.player = player;
		bm.blockYScale = 30;
		bm.last = Make("FirstBlock", null, 0, 0, 0);
		bm.culling = 6;
		bm.defaultStreet = Make("Street", prefabs, 0, 0, 0);
		bm.currents = new List<GameObject>();
		bm.blocks = new List<GameObject> { streetA, streetB };
		bm.bossWarning = Hidden("BossWarning");

		GameObject over = new GameObject("GameOver");
		ItIsOver itIsOver = over.AddComponent<ItIsOver>();
		pictures = new List<GameObject>();
		foreach(FieldInfo f in typeof(ItIsOver).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType == typeof(GameObject)))
		{
			GameObject picture = Hidden(f.Name);
			f.SetValue(itIsOver, picture);
			if(!new[] { "topText", "bottomText", "backgroundStuff", "position" }.Contains(f.Name))
				pictures.Add(picture);
		}

		GameObject managerObject = new GameObject("GameManager");
		managerObject.AddComponent<AudioSource>();
		GameManager gm = managerObject.AddComponent<GameManager>();
		gm.gameOver = itIsOver;
		gm.addToPlayer = 0.25f;
		gm.addToCamera = 0.25f;
		gm.addToBoids = 0.05f;
		gm.obstaclesGlobalSpeed = 10;
		gm.boidDead = new AudioClip { name = "boidDead" };
		gm.bm = bm;
		gm.ppls = ppls;
		gm.boidParticle = particle;
		gm.levels = new List<GameManager.LevelBlock> {
			NewLevel("Street", false, 4, streetA, streetB),
			NewLevel("Boss1", true, 2, Boss("Boss1"), streetA),
			NewLevel("Boss2", true, 2, Boss("Boss2"), streetB),
			NewLevel("Boss3", true, 2, Boss("Boss3"), streetA)
		};

		MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
		menu.tut = Make("Tutorial", cam.transform, 0, -19, 6);
		menu.logo = new GameObject("Logo");
		menu.insertCoin = new GameObject("InsertCoin");
		menu.player = controller;

		new GameObject("Pause").AddComponent<Pause>();

		GameObject score = new GameObject("Score");
		globals.scoreCount = score.AddComponent<ScoreCount>();
		globals.scoreCount.scoreDisplay = score.AddComponent<ScoreDisplay>();
		globals.scoreCount.scoreDisplay.scoreCount = globals.scoreCount;
		foreach(string text in new[] { "Rebels: ", "Violence: ", "Time: " })
			new GameObject(text.TrimEnd(':', ' ') + "Text").AddComponent<TextMesh>().text = text;

		Make("Chaser", null, -3, 1, -60).AddComponent<MovingBehaviour>().speed = 2;
		GameObject police = Make("PoliceChaser", null, 3, 1, -80);
		police.AddComponent<Renderer>();
		police.AddComponent<PoliceBehaviour>().speed = 2;

		GameObject sign = Make("AnimatedSign", null, 10, 1, -10);
		sign.AddComponent<Renderer>();
		AnimateTexture animate = sign.AddComponent<AnimateTexture>();
		animate.sprites = new[] { new Texture { name = "frame0" }, new Texture { name = "frame1" } };
		animate.numberOfImages = 2;
		animate.interval = 0.5f;
		GameObject light = Make("BlinkingLight", null, -10, 1, -10);
		light.AddComponent<Renderer>();
		light.AddComponent<Blink>().repeatRate = 0.5f;
		Make("Spinner", null, 10, 1, -20).AddComponent<JustRotateTween>();
		Make("Rocker", null, -10, 1, -20).AddComponent<LeveTween>();
		Make("Drifter", null, 12, 1, -30).AddComponent<SlowmMoveZ>().speed = new Vector3(0, 0, -1);
		TargetMovement wanderer = Make("Wanderer", null, 30, 10, -20).AddComponent<TargetMovement>();
		wanderer.speed = 5;
		wanderer.bound = new Vector3(10, 0, 10);

		GameObject oldBoid = Make("OldBoid", prefabs, 0, 0, 0);
		oldBoid.AddComponent<Rigidbody>();
		oldBoid.AddComponent<Flock>();
		FlockController oldFlock = Make("OldFlock", null, 40, 1, 0).AddComponent<FlockController>();
		oldFlock.boidPrefab = oldBoid;
		oldFlock.startingBoids = 3;
		oldFlock.target = Make("OldFlockTarget", null, 40, 1, -30).transform;
		oldFlock.minVelocity = 1;
		oldFlock.maxVelocity = 5;
		oldFlock.centerWeight = 1;
		oldFlock.velocityWeight = 1;
		oldFlock.separationWeight = 1;
		oldFlock.followWeight = 1;
		oldFlock.randomizeWeight = 0.5f;
	}

	/// <summary>
	/// Game time, player, camera, crowd, level and blocks, timeScale, the game-over picture, the score.
	/// </summary>
	public static string Status () {
		Vector3 p = GameGlobals.instance.player.transform.position;
		GameManager gm = GameManager.instance;
		string s = string.Format(CultureInfo.InvariantCulture, "t={0:F2} player x={1:F2} z={2:F2} camera z={3:F2} crowd={4} level={5} blocks={6} timeScale={7}",
			Time.time, p.x, p.z, Camera.main.transform.position.z, GameGlobals.instance.boidManager.numberOfStuffs, gm.currentLevelIndex, gm.bm.numberCreated, Time.timeScale);
		GameObject shown = pictures.FirstOrDefault(g => g.activeSelf);
		if(shown != null)
			s += " over=" + shown.name;
		ScoreCount score = GameGlobals.instance.scoreCount;
		if(score.Over && !score.enabled)
			s += " | " + score.scoreDisplay.rebelsText.text + " | " + score.scoreDisplay.violenceText.text + " | " + score.scoreDisplay.timeText.text;
		return s;
	}
}
