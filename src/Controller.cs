/*
 * Drives the player forward along -z with left/right steering. It also corrects the player's z so
 * it stays at a fixed offset from the camera. When the player hits an obstacle, the current
 * follower count (nfc.numberOfStuffs) is compared with that obstacle's threshold. Below the
 * threshold the player dies and the game-over screen shows the matching endType. At or above it,
 * the obstacle is kicked away through Chuta. Boss barriers are told to fly off through VoaLonge.
 */
using UnityEngine;

public class Controller : MonoBehaviour {

	public GameObject particula;

	/// <summary>
	/// The minimum follower count for each obstacle kind; the player needs at least that many to
	/// kick the obstacle instead of dying.
	/// </summary>
	[System.Serializable]
	public class ToKick {
		public int Car;
		public int Doge;
		public int Litter;
		public int TrashCan;
		public int ColoredCars;
		public int Choque;
		public int Cone;
		public int Hydro;
		public int Tires;
		public int Police;
		public int Riding;
		public int BurnCar;
		public int BarreiraLvl1;
		public int BarreiraLvl2;
		public int BarreiraLvl3;
	}

	public CharacterController cc;
	public NewFlockControllerCC nfc;
	public GameObject cam;

	
	public float speed = 5.0f;
	public float horizontalSpeed = 5.0f;
	
	public Vector3 direction;
	
	public float fixSpeed;
	public float distanceFromCamera;
	
	public float idealPosition;
	
	/// <summary>
	/// Recomputed every Update from the player's z relative to the camera; it picks the correction
	/// applied on top of the forward speed.
	/// </summary>
	public PlayerState state = PlayerState.ALIGNED; 
	
	public enum PlayerState
	{
		ALIGNED,
		NOT_ALIGNED_UP,
		NOT_ALIGNED_DOWN
	}

	public float debug;

	public ToKick kickNeeded;

	/// <summary>
	/// These decide the boss-barrier outcome; the kickNeeded.BarreiraLvl values only appear in the
	/// log messages.
	/// </summary>
	public int numBarreiraLvl1;
	public int numBarreiraLvl2;
	public int numBarreiraLvl3;

	public AudioClip dogKick;
	public AudioClip carKick;
	public AudioClip die;
	public AudioClip policeKick;
	
	public GameObject dieParticle;
	
	// Use this for initialization
	void Start () {
		// nfc comes from GameGlobals, whose Awake sets instance before any Start runs.
		cc = GetComponent<CharacterController>();
		nfc = GameGlobals.instance.boidManager;
	}
	
	// Update is called once per frame
	void Update () {
		
		// direction is a per-frame displacement, because deltaTime is applied here and cc.Move
		// takes a distance, not a velocity.
		direction = Vector3.zero;
		
		if(Input.GetKey(KeyCode.A))
		{
			direction.x -= horizontalSpeed * Time.deltaTime;
		}
		if(Input.GetKey(KeyCode.D))
		{
			direction.x += horizontalSpeed * Time.deltaTime;
		}
		// Only the first touch counts. The left half of the screen steers left and the right half
		// steers right. Keys add to the touch input, so holding A while touching the right half
		// cancels out.
		if(Input.touches.Length > 0)
		{
			var touch = Input.touches[0];
			if(touch.position.x < Screen.width/2)
			{
				direction.x -= horizontalSpeed * Time.deltaTime;
			}
			else
			{
				direction.x += horizontalSpeed * Time.deltaTime;
			}
		}

		Vector3 camPos = cam.transform.position;
		// Despite its name this holds the player's absolute z, which is compared with the camera's
		// z plus idealPosition.
		distanceFromCamera = this.transform.position.z;
		debug = (distanceFromCamera - (camPos.z + idealPosition));
		// There is a dead band of ±0.5. With the camera at z -100 and idealPosition 12.25, the
		// target is -87.75. A player at -87 is 0.75 too far along +z and becomes NOT_ALIGNED_UP.
		// It then gets an extra fixSpeed toward -z until it is back inside the band.
		if(distanceFromCamera - (camPos.z + idealPosition) > 0.5f)
			state = PlayerState.NOT_ALIGNED_UP;
		else if (distanceFromCamera - (camPos.z + idealPosition) < -0.5f)
			state = PlayerState.NOT_ALIGNED_DOWN;
		else
			state = PlayerState.ALIGNED;

		// The base motion is toward -z, the same direction the camera travels.
		direction.z = -speed * Time.deltaTime; 
		if(state != PlayerState.ALIGNED)
		{

			if(state == PlayerState.NOT_ALIGNED_UP)
			{
				direction.z -= fixSpeed * Time.deltaTime;
			}
			if(state == PlayerState.NOT_ALIGNED_DOWN)
			{
				direction.z += fixSpeed * Time.deltaTime;
			}
		}
		

		
		cc.Move(direction);
		// Forcing y back to 1 after Move keeps the player on one height whatever the collisions
		// did.
		Vector3 p = transform.position;
		p.y =1;
		transform.position = p;

	}
	
	void OnTriggerEnter(Collider col)
	{
		// RequireReceiver makes Unity log an error if the PeopleHolder has no SendPeopleToManager
		// method.
		if(col.tag == "PeopleHolder")
		{
			col.gameObject.SendMessage("SendPeopleToManager", SendMessageOptions.RequireReceiver);
		}

		// Boss barriers are recognised by the name of the collider's parent, which is the spawned
		// clone.
		if(col.transform.parent.name == "Boss1(Clone)")
		{
			// The comparison is strict, so equal counts win. With numBarreiraLvl1 at 5, five
			// followers send the barrier flying and four end the game.
			if(nfc.numberOfStuffs < numBarreiraLvl1)
			{
				Debug.Log ("Morri pro primeiro Boss " + nfc.numberOfStuffs + " " + kickNeeded.BarreiraLvl1);
				Die(endType.barrier);
			}	
			else
			{
				Debug.Log ("Matei o primeiro Boss " + nfc.numberOfStuffs + " " + kickNeeded.BarreiraLvl1);
				col.gameObject.SendMessage("VoaLonge");
			}

		}

		if(col.transform.parent.name == "Boss2(Clone)")
		{
			if(nfc.numberOfStuffs < numBarreiraLvl2)
			{
				Debug.Log ("Morri pro segundo Boss " + nfc.numberOfStuffs + " " + kickNeeded.BarreiraLvl2);
				Die(endType.barrier);
			}	
			else
			{
				Debug.Log ("Matei o segundo Boss " + nfc.numberOfStuffs + " " + kickNeeded.BarreiraLvl1);
				col.gameObject.SendMessage("VoaLonge");
			}
		}

		if(col.transform.parent.name == "Boss3(Clone)")
		{
			if(nfc.numberOfStuffs < numBarreiraLvl3)
			{
				Debug.Log ("Morri pro terceiro Boss " + nfc.numberOfStuffs + " " + kickNeeded.BarreiraLvl3);
				Die(endType.barrier);
			}	
			else
			{
				col.gameObject.SendMessage("VoaLonge");
			}

		}


		// Ordinary obstacles are matched by the collider's exact object name, through separate ifs
		// rather than else-ifs.
		string s = col.name;
		if(s == "Car")
		{
			if(nfc.numberOfStuffs < kickNeeded.Car)
			{
				Debug.Log ("MOrri pro Car "+nfc.numberOfStuffs+ " "+ kickNeeded.Car);
				Die(endType.policeCar);
			}
			else
			{
				Chuta(col.gameObject);
			}

		}
		if(s == "Doge")
		{
			if(nfc.numberOfStuffs < kickNeeded.Doge)
			{
				Debug.Log ("MOrri pro Doge "+nfc.numberOfStuffs+ " "+ kickNeeded.Doge);
				Die(endType.doge);
			}
			else
			{
				Chuta(col.gameObject);
			}
		}
		if(s == "TrashCan")
		{
			if(nfc.numberOfStuffs < kickNeeded.TrashCan)
			{
				Debug.Log ("MOrri pro TrashCan "+nfc.numberOfStuffs+ " "+ kickNeeded.TrashCan);
				Die(endType.trashCan);
			}
			else
			{
				Chuta(col.gameObject);
			}
		}
		if(s == "Litter")
		{
			if(nfc.numberOfStuffs < kickNeeded.Litter)
			{
				Debug.Log ("MOrri pro Litter "+nfc.numberOfStuffs+ " "+ kickNeeded.Litter);
				Die(endType.liter);
			}
			else
			{
				Chuta(col.gameObject);
			}
			
		}
		// All six colored variants share the single ColoredCars threshold and the coloredCar end
		// screen.
		if(s == "CarBlues" || s == "CarGreen" || s == "CarOrange" || s == "CarPurple" || s == "CarRed" || s == "CarYellow")
		{
			if(nfc.numberOfStuffs < kickNeeded.ColoredCars)
			{
				Debug.Log ("MOrri pro Car Gay "+nfc.numberOfStuffs+ " "+ kickNeeded.ColoredCars);
				Die(endType.coloredCar);
			}
			else
			{
				Chuta(col.gameObject);
			}

		}
		if(s == "Choque")
		{
			if(nfc.numberOfStuffs < kickNeeded.Choque)
			{
				Debug.Log ("MOrri pro Choque "+nfc.numberOfStuffs+ " "+ kickNeeded.Choque);
				Die(endType.choque);
			}
			else
			{
				Chuta(col.gameObject);
			}
			
		}
		if(s == "Cone")
		{
			if(nfc.numberOfStuffs < kickNeeded.Cone)
			{
				Debug.Log ("MOrri pro Cone "+nfc.numberOfStuffs+ " "+ kickNeeded.Cone);
				Die(endType.cone);
			}
			else
			{
				Chuta(col.gameObject);
			}
			
		}
		if(s == "Hydro")
		{
			if(nfc.numberOfStuffs < kickNeeded.Hydro)
			{
				Debug.Log ("MOrri pro Hydro "+nfc.numberOfStuffs+ " "+ kickNeeded.Hydro);
				Die(endType.hydro);
			}
			else
			{
				Chuta(col.gameObject);
			}
			
		}
		if(s == "Tires")
		{
			if(nfc.numberOfStuffs < kickNeeded.Tires)
			{
				Debug.Log ("MOrri pro Tires "+nfc.numberOfStuffs+ " "+ kickNeeded.Tires);
				Die(endType.tire);
			}
			else
			{
				Chuta(col.gameObject);
			}
		}
		if(s == "Police")
		{
			if(nfc.numberOfStuffs < kickNeeded.Police)
			{
				Debug.Log ("MOrri pro Police "+nfc.numberOfStuffs+ " "+ kickNeeded.Police);
				Die(endType.police);
			}
			else
			{
				Chuta(col.gameObject);
			}

		}
		if(s == "Riding")
		{
			if(nfc.numberOfStuffs < kickNeeded.Riding)
			{
				Debug.Log ("MOrri pro Riding "+nfc.numberOfStuffs+ " "+ kickNeeded.Riding);
				Die(endType.mountedPOlice);
			}
			else
			{
				Chuta(col.gameObject);
			}
			
		}
		if(s == "BurningCar")
		{
			if(nfc.numberOfStuffs < kickNeeded.BurnCar)
			{
				Die(endType.burningCar);
			}
			else
			{
				Chuta(col.gameObject);
			}
			
		}

	}
	
	/// <summary>
	/// Plays a sound picked by obstacle name and flings the obstacle like Barreira.VoaLonge does.
	/// It then spawns a particle 30 units up and 1 toward -z. Finally it tells the obstacle to Die,
	/// which SendMessage by default requires it to handle, and adds one violence point to the
	/// score.
	/// </summary>
	public void Chuta(GameObject o)
	{
		if(o.name == "Doge") 
			{
				audio.clip = dogKick;
				audio.Play();
			}
		else if(o.name=="Police" || o.name=="Choque")
		{
			audio.clip = policeKick;
			audio.Play();
		}
		else
		{
			audio.clip = carKick;
			audio.Play();
		}
		float speed = GameManager.instance.obstaclesGlobalSpeed;
		// x falls in [-speed, speed] and z in [-2*speed, -speed], so the kicked object always
		// flies toward -z.
		Vector3 randomForce = new Vector3(Random.Range(-speed,speed),0,-Random.Range(speed, 2*speed));
		o.rigidbody.AddTorque (new Vector3(0,150,0), ForceMode.VelocityChange);
		o.rigidbody.AddForce(randomForce, ForceMode.VelocityChange);
		Instantiate(particula, o.transform.position + new Vector3(0,30,-1), o.transform.rotation);
		o.SendMessage("Die");
		GameGlobals.instance.scoreCount.addViolence(1);
	}
	
	/// <summary>
	/// Plays the death sound and spawns dieParticle 35 units up. It hides the "mainSS_0" child,
	/// zeroes player and camera speed, then shows the game-over screen for et. ItIsOver.ThenDie
	/// ignores every call after the first.
	/// </summary>
	public void Die(endType et)
	{	
		audio.clip = die;
		audio.Play();
		Instantiate(dieParticle, transform.position + new Vector3(0,35,0), dieParticle.transform.rotation);
		transform.FindChild("mainSS_0").gameObject.SetActive(false);
		GameManager.instance.StopEverything();
		GameManager.instance.gameOver.ThenDie(et);
	}
	
	void OnDrawGizmos()
	{
		Vector3 camPos = cam.transform.position;
		
		Gizmos.DrawLine(new Vector3(camPos.x - 30, 1, camPos.z + idealPosition), new Vector3(camPos.x + 30, 1, camPos.z + idealPosition));
		
		if(state != PlayerState.ALIGNED)
		{
			Gizmos.color = Color.red;
			
			Gizmos.DrawSphere(transform.position + new Vector3(0,1,0), 0.2f);
		}
	}
}
