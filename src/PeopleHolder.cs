using UnityEngine;
using System.Collections.Generic;

public class PeopleHolder : MonoBehaviour {

	public NewFlockControllerCC flockController;
	public List<GameObject> chars;
	public List<GameObject> peopleList = new List<GameObject>();

	void Start () {

		flockController = GameGlobals.instance.boidManager;
		
		chars = GameManager.instance.ppls;
		
		// Iterating a Transform visits its direct children. Each child is a slot whose renderer is
		// hidden and which receives one random character.
		foreach (Transform go in transform)
		{				
			go.renderer.enabled = false;
			//Adding them to a simple list for now, so they can be easily indexed later and find their "startings" easily
			peopleList.Add(go.gameObject);
			//Randomizing the people that will be located in the slots
			
			int randomPpl = Random.Range(0, chars.Count);
			// An int Random.Range never returns the max, so every index is valid, but chars must
			// not be empty.
			GameObject instanceOfPpl = Instantiate(chars[randomPpl], Vector3.zero, chars[randomPpl].transform.rotation) as GameObject;
			instanceOfPpl.transform.parent = go;
			instanceOfPpl.transform.localPosition = new Vector3(0, 2.32f, 0.55f);
			
			//We don't really want the YSorting component active and updating UNLESS their flock character is active too...
			go.GetChild(0).GetComponent<YSorting>().enabled = false;
		}
	}
	
	public void SendPeopleToManager()
	{
		foreach (GameObject g in peopleList)
		{
			if(g != null)
			{
				//This activates the flock childs
				g.transform.GetChild(0).GetComponent<Animator>().enabled = true;
				// This has to be set before AddBoid enables YSorting, or YSorting switches itself
				// off on its next Update.
				g.transform.GetChild(0).GetComponent<YSorting>().sort = true;
				
				flockController.AddBoid(g);
			}
		}
	}
	
}
