/*
 * Spawns and tracks a list of CCBoid components, handing each one this controller through its nfc
 * field. Each frame it publishes the average boid position and the target position plus tuning in
 * public fields. Start builds the first row of boids. AddBoid later recruits existing objects,
 * detaches them, and counts a follower both locally and on the global score.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewFlockControllerCC : MonoBehaviour {
	
	public GameObject parentingTest;
	public GameObject boidPrefab;
	public int startingBoids;
	public Vector3 flockCenter;
	public float globalSpeedVertical;
	public float globalSpeedHorizontal;
	public float maxBackDistance;
	public GameObject target;
	public Vector3 targetPositionTuned;
	public Vector3 targetTuning;
	public List<CCBoid> flockList;
	public int numberOfStuffs;
	public float separationForce = 1f;

	/// <summary>
	/// Destroyed boids compare equal to null under Unity's overloaded test, so this drops them.
	/// </summary>
	public void CleanUpList()
	{

		Debug.Log("Refreshando list");
		
		flockList.RemoveAll(b => b == null);
		flockList.TrimExcess();
	}
	
	void Start () 
	{
		flockList = new List<CCBoid>();

		for(int i=0; i < startingBoids; i++)
		{

			// Boids start in a row along z, 2 units apart, so the third one (i = 2) sits 4 units
			// ahead of the controller.
			Vector3 pos = new Vector3(transform.position.x, transform.position.y, transform.position.z + (i*2));

			GameObject boid = Instantiate( boidPrefab, pos, Quaternion.identity) as GameObject;	
			  
			boid.GetComponent<CCBoid>().nfc = this;

			flockList.Add(boid.GetComponent<CCBoid>());
		}
	}

	void Update () 
	{

		flockList.TrimExcess();

		// The target's local position is shifted by the tuning vector.
		targetPositionTuned = target.transform.localPosition + targetTuning;

		Vector3 center = Vector3.zero;
		int alive = 0;

		foreach(CCBoid b in flockList)
		{
			if(b != null)
			{
				center += b.transform.localPosition;
				alive++;
			}
		}

		// Destroyed entries are skipped in both the sum and the count, so this is the mean of live
		// boids only.
		flockCenter = center / alive;
	}

	public void AddBoid(GameObject g)
	{
		CCBoid newBoid = g.GetComponent<CCBoid>();

		newBoid.nfc = this;

		newBoid.enabled = true;

		flockList.Add(newBoid);

		// The recruit's first child must carry a YSorting component.
		g.transform.GetChild(0).GetComponent<YSorting>().enabled = true;

		// Clearing the parent makes the recruit a scene root, no longer under its holder.
		g.transform.parent = null;

		numberOfStuffs += 1;
		GameGlobals.instance.scoreCount.addFollower();
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(flockCenter, 0.2f);

		Vector3 point = target.transform.position;
		// These gizmos mark a line maxBackDistance along z from the target, crossed by a bar 20
		// units wide in x.
		Gizmos.DrawLine(point, new Vector3(point.x, point.y, point.z + maxBackDistance));
		Gizmos.DrawLine(new Vector3(point.x - 10,point.y,point.z + maxBackDistance), new Vector3(point.x + 10,point.y,point.z + maxBackDistance));

		Gizmos.DrawSphere(target.transform.position + targetTuning + new Vector3(0,1f,0), 0.3f);

	}
}
