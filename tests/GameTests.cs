/*
 * Each test drives the game scene through a simulated engine: it sets keys or touches, advances
 * whole frames with Scene.Run, and asserts on objects reached through the GameGlobals and
 * GameManager singletons. xUnit builds a new class instance per test, so the constructor reloads
 * the scene before each one. Static state such as Time.timeScale, Engine.clock and Input.touches
 * is shared, which is why parallel runs are disabled. Judging by the asserts, 30 frames count as
 * one second of game time. The helpers find children of the live blocks, teleport the player into
 * them, count clones by name, and run frames until a condition holds.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the game does, each part run through the example's scene: load it, give input, run frames, read.
/// </summary>
public class GameTests {

	/// <summary>
	/// Statics are reset before Scene.Load so the freshly loaded scene starts with normal time, a
	/// zero clock and no touches, whatever the previous test left behind.
	/// </summary>
	public GameTests () {
		Time.timeScale = 1;
		Engine.clock = 0;
		Input.touches = new Touch[0];
		Scene.Load();
	}

	/// <summary>
	/// These getters look the object up again on each use, so they still point at the live objects
	/// after a scene reload replaces them.
	/// </summary>
	static GameObject Player { get { return GameGlobals.instance.player; } }
	static Controller Controller { get { return Player.GetComponent<Controller>(); } }
	static GameManager Gm { get { return GameManager.instance; } }
	static NewFlockControllerCC Nfc { get { return GameGlobals.instance.boidManager; } }
	static ScoreCount Score { get { return GameGlobals.instance.scoreCount; } }
	static CameraController Cam { get { return Camera.main.GetComponent<CameraController>(); } }

	static Transform InBlocks (string name) {
		// Blocks are searched in currents order, and only direct children match by name. LINQ's
		// First throws if no live block has such a child.
		return Gm.bm.currents.Select(b => b.transform.FindChild(name)).First(t => t != null);
	}

	/// <summary>
	/// Puts the player on the object and runs the frame in which it enters it.
	/// </summary>
	static void Enter (Transform t) {
		Player.transform.position = t.position;
		// Only the player is placed; everything else keeps moving normally during this one frame.
		Scene.Run(1);
	}

	static int Count (string name) {
		// Names are matched exactly, so spawned copies must be looked up with their "(Clone)"
		// suffix.
		return Engine.objects.Count(o => o.name == name);
	}

	static void RunUntil (Func<bool> done) {
		// The condition is checked before each frame, and the loop stops after 3000 frames (100 s
		// at 30 frames a second). A condition that never comes true then fails the assert below
		// instead of hanging.
		for(int i = 0; i < 3000 && !done(); i++)
			Scene.Run(1);
		Assert.True(done());
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Y_or_a_touch_starts_the_run (bool touch) {
		MainMenu menu = GameObject.Find("MainMenu").GetComponent<MainMenu>();
		// The touch case passes no keys and the key case no touches, so each input is shown to
		// start the run on its own.
		Input.touches = touch ? new[] { new Touch() } : new Touch[0];
		Scene.Run(1, touch ? new KeyCode[0] : new[] { KeyCode.Y });
		Assert.True(Gm.gameStarted);
		Assert.Same(Gm.levels[0].blocks, Gm.bm.blocks);
		Assert.Equal(12.25f, Controller.idealPosition);
		Assert.False(menu.logo.activeSelf || menu.insertCoin.activeSelf);
		Assert.Null(menu.tut.transform.parent);
		Assert.False(menu.enabled);
	}

	[Fact]
	public void Player_and_camera_run_along_minus_z_at_game_speed () {
		Scene.Run(1);
		// addToPlayer is added twice, the same count as the two blocks laid ahead in the first
		// frame (see the block test below).
		Assert.Equal(Gm.gameSpeed + 2 * Gm.addToPlayer, Controller.speed);
		Assert.Equal(Controller.speed, Cam.speed);
		// Setting the player exactly idealPosition ahead of the camera keeps it aligned, so no
		// correction skews the movement. The y of 5 ends at 1, per the last assert.
		Player.transform.position = new Vector3(0, 5, Cam.transform.position.z + Controller.idealPosition);
		float camZ = Cam.transform.position.z, z = Player.transform.position.z;
		Scene.Run(30);
		// After 30 frames (one second) both have moved by exactly their speed toward minus z.
		Assert.Equal(camZ - Cam.speed, Cam.transform.position.z, 3);
		Assert.Equal(z - Controller.speed, Player.transform.position.z, 3);
		Assert.Equal(1, Player.transform.position.y);
	}

	[Theory]
	[InlineData(0.4f, Controller.PlayerState.ALIGNED, 0)]
	[InlineData(0.6f, Controller.PlayerState.NOT_ALIGNED_UP, -1)]
	[InlineData(-0.6f, Controller.PlayerState.NOT_ALIGNED_DOWN, 1)]
	public void Outside_the_dead_zone_the_player_corrects_by_fixSpeed (float offset, Controller.PlayerState state, int fix) {
		Scene.Run(1);
		// With the camera held still, the expected z depends only on the player's own step: z +
		// (fix * fixSpeed - speed) * deltaTime.
		Cam.enabled = false;
		Vector3 p = new Vector3(0, 1, Cam.transform.position.z + Controller.idealPosition + offset);
		Player.transform.position = p;
		Scene.Run(1);
		Assert.Equal(state, Controller.state);
		// For offset 0.6 the state is NOT_ALIGNED_UP and fix is -1, so the player moves back by
		// fixSpeed on top of its run. An offset of 0.4 lies inside the dead zone and adds nothing.
		Assert.Equal(p.z + (fix * Controller.fixSpeed - Controller.speed) * Time.deltaTime, Player.transform.position.z, 4);
	}

	[Theory]
	[InlineData("D", 0f, 1)]
	[InlineData("A", 0f, -1)]
	[InlineData(null, 100f, -1)]
	[InlineData(null, 700f, 1)]
	public void Keys_and_touches_steer_sideways (string key, float touchX, int side) {
		// A touch at x 100 steers left and one at x 700 steers right.
		Input.touches = key == null ? new[] { new Touch { position = new Vector2(touchX, 0) } } : new Touch[0];
		Scene.Run(30, key == null ? new KeyCode[0] : new[] { Enum.Parse<KeyCode>(key) });
		// After one second the sideways offset equals horizontalSpeed, so steering moves
		// horizontalSpeed units a second.
		Assert.Equal(side * Controller.horizontalSpeed, Player.transform.position.x, 3);
	}

	[Fact]
	public void T_freezes_the_game_and_R_resumes_it () {
		Scene.Run(1);
		Scene.Run(1, KeyCode.T);
		Vector3 player = Player.transform.position, cam = Cam.transform.position;
		Renderer light = GameObject.Find("BlinkingLight").GetComponent<Renderer>();
		// The light's state is kept to show that blinking also stops while time is frozen.
		bool lit = light.enabled;
		Scene.Run(20);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(player, Player.transform.position);
		Assert.Equal(cam, Cam.transform.position);
		Assert.Equal(lit, light.enabled);
		Scene.Run(2, KeyCode.R);
		Assert.Equal(1, Time.timeScale);
		// A smaller z means the run along minus z has resumed.
		Assert.True(Player.transform.position.z < player.z);
	}

	[Fact]
	public void Blocks_are_laid_ahead_unlike_the_one_before_and_speed_up_the_run () {
		Scene.Run(1);
		// Skip(1) leaves out the starting block. The two blocks laid ahead sit 30 units apart.
		GameObject[] laid = Gm.bm.currents.Skip(1).ToArray();
		Assert.Equal(new[] { -30f, -60f }, laid.Select(b => b.transform.position.z));
		Assert.NotEqual(laid[0].name, laid[1].name);
		// Each laid block brings a Street clone at its own z.
		Assert.Equal(new[] { -30f, -60f }, Engine.objects.Where(o => o.name == "Street(Clone)").Select(o => o.transform.position.z));
		Assert.Equal(Gm.gameSpeed + 2 * Gm.addToCamera, Cam.speed);
		// Boid vertical speed starts at 1 and also gets one increment per laid block.
		Assert.Equal(1 + 2 * Gm.addToBoids, Nfc.globalSpeedVertical, 4);
	}

	[Fact]
	public void Past_culling_the_oldest_block_goes_one_a_frame () {
		// With culling at 1, the frame removes a block while still laying new ones, so the count
		// drops to 2 and then to 1. One block goes per frame, not every block past the limit at
		// once.
		Gm.bm.culling = 1;
		GameObject first = Gm.bm.last;
		Scene.Run(1);
		// A destroyed Unity object compares equal to null even though the C# reference remains, so
		// == null is used rather than Assert.Null.
		Assert.True(first == null);
		Assert.Equal(2, Gm.bm.currents.Count);
		Scene.Run(1);
		Assert.Single(Gm.bm.currents);
	}

	[Fact]
	public void Levels_change_after_numberOfTimes_blocks_and_bosses_come_in_order () {
		Gm.levels.RemoveRange(2, 2);
		Nfc.numberOfStuffs = 10;
		Scene.Run(1, KeyCode.Y);
		// Two blocks are created with the level still at index 0.
		RunUntil(() => Gm.bm.numberCreated == 2);
		Assert.Equal(0, Gm.currentLevelIndex);
		RunUntil(() => Gm.currentLevelIndex == 1);
		Assert.Same(Gm.levels[1].blocks, Gm.bm.blocks);
		Assert.True(Gm.bm.bossWarning.activeSelf);
		// About two seconds later the boss warning is hidden again.
		Scene.Run(61);
		Assert.False(Gm.bm.bossWarning.activeSelf);
		RunUntil(() => Gm.currentLevelIndex == 2);
		// The last two blocks show a Boss1 block followed by a StreetA block. The block set and
		// the warning match those of level 1 again.
		Assert.Equal(new[] { "Boss1(Clone)", "StreetA(Clone)" }, Gm.bm.currents.Skip(Gm.bm.currents.Count - 2).Select(b => b.name));
		Assert.Same(Gm.levels[1].blocks, Gm.bm.blocks);
		Assert.True(Gm.bm.bossWarning.activeSelf);
	}

	[Fact]
	public void Entering_a_PeopleHolder_brings_its_people_into_the_crowd () {
		Scene.Run(2);
		Transform holder = InBlocks("PeopleHolder");
		// The holder's direct children are slots, each holding one person sprite cloned from a
		// Gm.ppls prefab.
		Transform[] slots = holder.Cast<Transform>().ToArray();
		foreach(Transform slot in slots)
		{
			Assert.Contains(Gm.ppls, p => p.name + "(Clone)" == slot.GetChild(0).name);
			Assert.False(slot.GetChild(0).GetComponent<YSorting>().enabled);
		}
		Enter(holder);
		Assert.Equal(slots.Length, Nfc.numberOfStuffs);
		foreach(Transform slot in slots)
		{
			// Entering detaches each slot from the holder, wakes its sprite and adds its CCBoid to
			// the flock.
			Assert.Null(slot.parent);
			Assert.True(slot.GetChild(0).GetComponent<Animator>().enabled && slot.GetChild(0).GetComponent<YSorting>().enabled);
			Assert.Contains(slot.GetComponent<CCBoid>(), Nfc.flockList);
		}
	}

	[Fact]
	public void The_crowd_steers_to_the_player_and_recruits_sort_by_distance () {
		// With time frozen, the three starting boids stay 2 units apart in z, so the flock centre
		// is the middle one.
		Time.timeScale = 0;
		Scene.Run(1);
		float z = Nfc.transform.position.z;
		Assert.Equal(new[] { z, z + 2, z + 4 }, Nfc.flockList.Select(b => b.transform.position.z));
		Assert.Equal(z + 2, Nfc.flockCenter.z, 4);
		Time.timeScale = 1;
		Controller.enabled = false;
		CCBoid straggler = Nfc.flockList[0], last = Nfc.flockList[2];
		// A boid 20 ahead and 2 to the left is marked OUT and gets an x correction of -5. A boid
		// still in the area gets no correction.
		straggler.transform.position = Player.transform.position + new Vector3(-2, 0, 20);
		float before = Vector3.Distance(last.transform.position, Nfc.targetPositionTuned);
		Scene.Run(1);
		Assert.Equal(BoidState.OUT, straggler.areaState);
		Assert.Equal(-5, straggler.courseCorrection.x);
		Assert.Equal(Vector3.zero, Nfc.flockList[1].courseCorrection);
		Scene.Run(30);
		Assert.True(Vector3.Distance(last.transform.position, Nfc.targetPositionTuned) < before);
		Enter(InBlocks("PeopleHolder"));
		Scene.Run(1);
		// Recruits come after the first three boids. Sprite height is remapped from distance ahead
		// of the player, 0 to 20 and 30 to 0, so 15 ahead gives 10.
		foreach(Transform sprite in Nfc.flockList.Skip(3).Select(b => b.transform.GetChild(0)))
			Assert.Equal(PGUtils.Remap(sprite.position.z - Player.transform.position.z, 0, 30, 20, 0), sprite.position.y, 3);
		Time.timeScale = 0;
		// After a death the centre is the mean z of the boids still alive.
		straggler.Die();
		Scene.Run(2);
		Assert.Equal(Nfc.flockList.Where(b => b != null).Average(b => b.transform.position.z), Nfc.flockCenter.z, 3);
	}

	[Theory]
	[InlineData("Car", "policeCar")]
	[InlineData("Doge", "doge")]
	[InlineData("Litter", "liter")]
	[InlineData("TrashCan", "trashCan")]
	[InlineData("CarRed", "coloredCar")]
	[InlineData("Choque", "choque")]
	[InlineData("Cone", "cone")]
	[InlineData("Hydro", "hydro")]
	[InlineData("Tires", "tire")]
	[InlineData("Police", "police")]
	[InlineData("Riding", "mountedPOlice")]
	[InlineData("BurningCar", "burningCar")]
	public void A_crowd_under_kickNeeded_dies_with_the_obstacles_cause (string obstacle, string picture) {
		Scene.Run(1);
		Enter(InBlocks(obstacle));
		// The picture is read by field name through reflection, so each InlineData name must match
		// an ItIsOver field exactly. The crowd after one frame is smaller than every listed
		// obstacle's kickNeeded.
		Assert.True(((GameObject)typeof(ItIsOver).GetField(picture).GetValue(Gm.gameOver)).activeSelf);
	}

	[Theory]
	[InlineData("Doge", "dogKick")]
	[InlineData("Choque", "policeKick")]
	[InlineData("Tires", "carKick")]
	public void A_crowd_of_kickNeeded_kicks_the_obstacle (string obstacle, string sound) {
		Scene.Run(1);
		// A crowd of one is enough to kick these three obstacles.
		Nfc.numberOfStuffs = 1;
		Transform o = InBlocks(obstacle);
		Enter(o);
		Assert.False(Gm.gameOver.over_flag);
		Assert.Equal(sound, Player.GetComponent<AudioSource>().played.Single().name);
		// A kicked obstacle spins at 300, twice the 150 of a touched one.
		Assert.Equal(300, o.rigidbody.angularVelocity.y);
		Assert.Equal(1, Count("KickParticle(Clone)"));
	}

	[Fact]
	public void Death_stops_the_run_and_only_the_first_counts () {
		Scene.Run(1);
		Enter(InBlocks("Doge"));
		// Single() also checks that exactly one sound was played.
		Assert.Equal("die", Player.GetComponent<AudioSource>().played.Single().name);
		Assert.Equal(1, Count("DieParticle(Clone)"));
		Assert.False(Player.transform.FindChild("mainSS_0").gameObject.activeSelf);
		Assert.Equal(0, Controller.speed);
		Assert.Equal(0, Cam.speed);
		ItIsOver over = Gm.gameOver;
		Assert.True(over.topText.activeSelf && over.bottomText.activeSelf && over.backgroundStuff.activeSelf);
		// A second obstacle after death leaves the first cause shown and never shows its own.
		Enter(InBlocks("Cone"));
		Assert.True(over.doge.activeSelf);
		Assert.False(over.cone.activeSelf);
	}

	[Fact]
	public void Y_after_a_game_over_reloads_the_scene () {
		// Before any death, Y only starts the run and keeps the same player. After a death it
		// reloads the scene.
		GameObject player = Player;
		Scene.Run(1, KeyCode.Y);
		Assert.Same(player, Player);
		Enter(InBlocks("Doge"));
		Scene.Run(1, KeyCode.Y);
		Assert.True(player == null);
		Assert.False(Player == null || Gm.gameOver.over_flag);
		Assert.Equal(Scene.Level, Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 0, "die")]
	[InlineData(1, 1, "knock")]
	[InlineData(2, 1, "die")]
	[InlineData(2, 2, "knock")]
	[InlineData(3, 2, "die")]
	[InlineData(3, 3, "knock")]
	public void Boss_barriers_fall_to_a_crowd_of_numBarreiraLvl (int boss, int crowd, string outcome) {
		Scene.Run(1);
		// With the boss level's blocks set, moving the player onto the newest block makes the next
		// frame lay a boss block, which ends up second to last.
		Gm.bm.SetBlockSet(Gm.levels[boss].blocks, true);
		Player.transform.position = new Vector3(0, 1, Gm.bm.last.transform.position.z);
		Scene.Run(1);
		GameObject block = Gm.bm.currents[Gm.bm.currents.Count - 2];
		Assert.Equal("Boss" + boss + "(Clone)", block.name);
		Transform barrier = block.transform.FindChild("Barrier");
		Nfc.numberOfStuffs = crowd;
		Enter(barrier);
		// Crowd sizes show the barrier needs a crowd equal to the boss number: boss 2 kills a
		// crowd of 1 and is knocked down by a crowd of 2.
		Assert.Equal(outcome == "die", Gm.gameOver.barreira.activeSelf);
		Assert.All(barrier.Cast<Transform>(), piece => Assert.Equal(outcome == "knock", piece.rigidbody.angularVelocity.y == 150));
		// Neither outcome counts as violence.
		Assert.Equal(0, Score.violence);
	}

	[Theory]
	[InlineData(true, 2)]
	[InlineData(false, 1)]
	public void A_touched_obstacle_tumbles_and_goes_2_s_later (bool visible, int particles) {
		Scene.Run(1);
		Transform o = InBlocks("Hydro");
		Enter(o);
		Controller.enabled = false;
		Assert.Equal(1, Count("Particle(Clone)"));
		// A touch spawns one particle and spins the obstacle at 150.
		Assert.Equal(150, o.rigidbody.angularVelocity.y);
		o.renderer.enabled = visible;
		// The obstacle is still there after 58 more frames and gone by 60, two seconds after the
		// touch. Only a visible one leaves a second particle when it goes.
		Scene.Run(58);
		Assert.False(o == null);
		Scene.Run(2);
		Assert.True(o == null);
		Assert.Equal(particles, Count("Particle(Clone)"));
	}

	[Fact]
	public void Chasers_step_toward_the_player_without_passing_it () {
		Scene.Run(1);
		Controller.enabled = false;
		Transform chaser = GameObject.Find("Chaser").transform, police = GameObject.Find("PoliceChaser").transform;
		Vector3 c = chaser.position, p = police.position, toPlayer = Player.transform.position - c;
		toPlayer.y = 0;
		// Police with a hidden renderer do not move.
		police.renderer.enabled = false;
		Scene.Run(1);
		// The chaser steps speed * deltaTime along the flat (y = 0) direction to the player.
		Assert.Equal(c.x + toPlayer.normalized.x * chaser.GetComponent<MovingBehaviour>().speed * Time.deltaTime, chaser.position.x, 4);
		Assert.Equal(c.z + toPlayer.normalized.z * chaser.GetComponent<MovingBehaviour>().speed * Time.deltaTime, chaser.position.z, 4);
		Assert.Equal(p, police.position);
		police.renderer.enabled = true;
		Scene.Run(1);
		Assert.True(police.position.z > p.z);
		// Starting 0.05 away, each chaser lands exactly on the player rather than passing it.
		chaser.position = Player.transform.position + new Vector3(0, 0, -0.05f);
		Scene.Run(1);
		Assert.Equal(Player.transform.position.z, chaser.position.z, 4);
		chaser.position = Player.transform.position + new Vector3(-0.05f, 0, 0);
		police.position = Player.transform.position + new Vector3(0.05f, 0, 0);
		Scene.Run(1);
		foreach(Transform t in new[] { chaser, police })
		{
			Assert.Equal(Player.transform.position.x, t.position.x, 4);
			Assert.Equal(Player.transform.position.z, t.position.z, 4);
		}
	}

	[Fact]
	public void Textures_cycle_and_the_light_blinks_every_interval () {
		Scene.Run(1);
		Renderer sign = GameObject.Find("AnimatedSign").GetComponent<Renderer>(), light = GameObject.Find("BlinkingLight").GetComponent<Renderer>();
		Texture first = sign.material.mainTexture;
		bool lit = light.enabled;
		// The sign still shows its first texture and the light is unchanged after 9 frames. Both
		// have changed after 24 frames, and both are back after 39.
		Scene.Run(8);
		Assert.Same(first, sign.material.mainTexture);
		Assert.Equal(lit, light.enabled);
		Scene.Run(15);
		Assert.NotSame(first, sign.material.mainTexture);
		Assert.Equal(!lit, light.enabled);
		Scene.Run(15);
		Assert.Same(first, sign.material.mainTexture);
		Assert.Equal(lit, light.enabled);
	}

	[Fact]
	public void The_spinner_turns_40_degrees_a_second_and_the_drifter_drifts () {
		Scene.Run(1);
		Transform spinner = GameObject.Find("Spinner").transform, drifter = GameObject.Find("Drifter").transform;
		float y = spinner.eulerAngles.y, z = drifter.position.z;
		Scene.Run(30);
		// 40 degrees in 30 frames means 40 degrees a second. The drifter moves speed.z a second.
		Assert.Equal(y + 40, spinner.eulerAngles.y, 2);
		Assert.Equal(z + drifter.GetComponent<SlowmMoveZ>().speed.z, drifter.position.z, 3);
	}

	[Fact]
	public void LeveTween_rocks_17_degrees_and_pulses_the_scale () {
		Scene.Run(1);
		Transform rocker = GameObject.Find("Rocker").transform;
		Scene.Run(12);
		// The scale reaches 3 after 13 frames, the y angle reaches 343 (that is, -17 degrees)
		// after 22 frames, and the rocker is back to 0 after 43 frames.
		Assert.Equal(3, rocker.localScale.x, 3);
		Scene.Run(9);
		Assert.Equal(343, rocker.eulerAngles.y, 2);
		Scene.Run(21);
		// Mapping into -180..180 makes 360 and 0 compare equal.
		Assert.Equal(0, (rocker.eulerAngles.y + 180) % 360 - 180, 2);
	}

	[Fact]
	public void The_wanderer_heads_for_points_within_bound_of_its_start () {
		Scene.Run(1);
		TargetMovement wanderer = GameObject.Find("Wanderer").GetComponent<TargetMovement>();
		BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
		// These private fields are read by name, so renaming them breaks the test.
		Vector3 start = (Vector3)typeof(TargetMovement).GetField("initialPosition", own).GetValue(wanderer);
		Vector3 next = (Vector3)typeof(TargetMovement).GetField("nextMovementPoint", own).GetValue(wanderer);
		// A non-zero start shows the wanderer records its own position rather than the origin.
		Assert.NotEqual(Vector3.zero, start);
		Assert.InRange(next.x - start.x, -wanderer.bound.x, wanderer.bound.x);
		Assert.InRange(next.y - start.y, -wanderer.bound.y, wanderer.bound.y);
		Assert.InRange(next.z - start.z, -wanderer.bound.z, wanderer.bound.z);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(10)]
	public void Game_over_writes_rebels_violence_and_time_once (int roadBlocks) {
		Scene.Run(90);
		Scene.Run(1, KeyCode.Y);
		Enter(InBlocks("PeopleHolder"));
		// Together these give 3 rebels and 1 violence on the final display.
		Enter(InBlocks("Cone"));
		// Raising the Doge threshold to 10 makes the Doge kill the crowd.
		Controller.kickNeeded.Doge = 10;
		for(int i = 0; i < roadBlocks; i++)
			Score.addRoadBlock();
		Enter(InBlocks("Doge"));
		Controller.enabled = false;
		Scene.Run(1);
		Assert.Equal(roadBlocks, Score.roadBlock);
		RunUntil(() => !Score.enabled);
		Assert.Equal(0, Cam.speed);
		// At 10 road blocks or more the count ends as -1. Below that it is kept as is.
		Assert.Equal(roadBlocks >= 10 ? -1 : roadBlocks, Score.roadBlock);
		ScoreDisplay display = Score.scoreDisplay;
		Scene.Run(5);
		Assert.Equal("Rebels: 3", display.rebelsText.text);
		Assert.Equal("Violence: 1", display.violenceText.text);
		Assert.Equal("Time: " + Score.totalTime, display.timeText.text);
		Assert.True(Score.totalTime > 0);
		// The time text ends rotated 75 degrees about x.
		Assert.Equal(75, display.timeText.transform.eulerAngles.x, 2);
	}

	[Fact]
	public void Older_boids_close_on_the_target_within_their_speeds () {
		Scene.Run(1);
		FlockController flock = GameObject.Find("OldFlock").GetComponent<FlockController>();
		Func<float> farthest = () => flock.flockList.Max(b => Vector3.Distance(b.transform.position, flock.target.position));
		float before = farthest();
		for(int i = 0; i < 60; i++)
		{
			Scene.Run(1);
			// On each frame every boid's speed stays within minVelocity..maxVelocity, give or take
			// 1e-3.
			Assert.All(flock.flockList, b => Assert.InRange(b.rigidbody.velocity.magnitude, flock.minVelocity - 1e-3f, flock.maxVelocity + 1e-3f));
		}
		// Within 60 frames (two seconds) the farthest boid closes on the target by more than 5
		// units.
		Assert.True(farthest() < before - 5);
		Time.timeScale = 0;
		Scene.Run(1);
		// Freezing time lets the centre and the velocity be compared with plain averages over the
		// boids.
		Assert.Equal(flock.flockList.Average(b => b.transform.position.z), flock.flockCenter.z, 3);
		Assert.Equal(flock.flockList.Average(b => b.rigidbody.velocity.z), flock.flockVelocity.z, 3);
	}

	[Fact]
	public void Public_calls_do_what_their_bodies_say () {
		Scene.Run(1, KeyCode.Y);
		Transform other = InBlocks("PeopleHolder").GetChild(0);
		// The player enters the holder in the newest block, while `other` is a slot from the first
		// live block that has one.
		Enter(Gm.bm.currents.Last().transform.FindChild("PeopleHolder"));
		Nfc.flockList.Last().Die();
		other.GetComponent<CCBoid>().Die();
		// Both deaths are counted at once, while the objects themselves are gone only after the
		// next frame.
		Assert.Equal(2, Nfc.numberOfStuffs);
		Assert.Equal(2, Score.followers);
		Scene.Run(1);
		Assert.True(other == null && Nfc.flockList.Last() == null);

		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// Console output is captured only around CleanUpList and restored right after the call.
		Console.SetOut(log);
		Nfc.CleanUpList();
		Console.SetOut(console);
		Assert.Contains("Refreshando list", log.ToString());

		Gm.PlayBoidDead();
		Assert.Equal("boidDead", Gm.GetComponent<AudioSource>().played.Single().name);
		Score.addRoadBlock();
		Assert.Equal(1, Score.roadBlock);
		Assert.True(PGUtils.HasComponent<Controller>(Player));
		// HasComponent matches the exact type, so the base class MonoBehaviour is not found on the
		// player.
		Assert.False(PGUtils.HasComponent<MonoBehaviour>(Player));
		// 15 is halfway along 0..30, which maps halfway along 20..0, giving 10.
		Assert.Equal(10, PGUtils.Remap(15, 0, 30, 20, 0));
	}
}
