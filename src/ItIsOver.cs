/*
 * Shows the game-over screen once. ThenDie turns on the texts and background, tells the score
 * counter gameOver, and enables the one picture that matches the end type. Update then waits for
 * restart input only after that has happened.
 */
using UnityEngine;

public class ItIsOver : MonoBehaviour {

	public GameObject topText;
	public GameObject bottomText;
	public GameObject backgroundStuff;
	public GameObject position;
	
	public GameObject car;
	public GameObject carOnFire;
	public GameObject policeCar;
	public GameObject police;
	public GameObject choque;
	public GameObject mountedPOlice;
	public GameObject doge;
	public GameObject trashCan;
	public GameObject liter;
	public GameObject tire;
	public GameObject cone;
	public GameObject coloredCar;
	public GameObject burningCar;
	public GameObject hydro;
	public GameObject barreira;
	
	public bool over_flag = false;

	public void ThenDie(endType ed) {
		// over_flag turns every later call into a no-op, so only the first lethal cause is shown
		// even when several collisions happen.
		if(over_flag)
			return;
		over_flag = true;

		topText.SetActive(true);
		bottomText.SetActive(true);
		backgroundStuff.SetActive(true);
		// SendMessage here uses the default RequireReceiver, so Unity logs an error if the score
		// counter has no gameOver method.
		GameGlobals.instance.scoreCount.SendMessage("gameOver");

		// Each endType value with a case turns on exactly one object. Controller's "Car" collision
		// passes policeCar, so the policeCar object is what shows for it.
		switch(ed)
		{
		case endType.car:
			car.SetActive(true);
			break;
		case endType.carOnFire:
			carOnFire.SetActive(true);
			break;
		case endType.choque:
			choque.SetActive(true);
			break;
		case endType.coloredCar:
			coloredCar.SetActive(true);
			break;
		case endType.cone:
			cone.SetActive(true);
			break;
		case endType.doge:
			doge.SetActive(true);
			break;
		case endType.liter:
			liter.SetActive(true);
			break;
		case endType.mountedPOlice:
			mountedPOlice.SetActive(true);
			break;
		case endType.police:
			police.SetActive(true);
			break;
		case endType.policeCar:
			policeCar.SetActive(true);
			break;
		case endType.tire:
			tire.SetActive(true);
			break;
		case endType.trashCan:
			trashCan.SetActive(true);
			break;
		case endType.burningCar:
			burningCar.SetActive(true);
			break;
		case endType.hydro:
			hydro.SetActive(true);
			break;
		case endType.barrier:
			barreira.SetActive(true);
			break;
		}
	}

	// Update is called once per frame
	void Update () {
		// Restart input is ignored until ThenDie has run.
		if(over_flag)
		{
			// A new touch, or the Y key, restarts by reloading the current scene.
			if (Input.GetKeyDown (KeyCode.Y) || (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began))
				Application.LoadLevel (Application.loadedLevelName);
		}
	}
}
