using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns the older Flock boids and keeps the average local position and velocity of the boids
/// still alive, which each boid steers by.
/// </summary>
public class FlockController : MonoBehaviour {

	public GameObject boidPrefab;
	public int startingBoids;
	public Transform target;
	public List<Flock> flockList;
	public Vector3 flockCenter;
	public Vector3 flockVelocity;
	public float minVelocity;
	public float maxVelocity;
	public float centerWeight;
	public float velocityWeight;
	public float separationWeight;
	public float followWeight;
	public float randomizeWeight;

	void Start () 
	{
		flockList = new List<Flock>();

		for(int i=0; i < startingBoids; i++)
		{
			Vector3 pos = new Vector3(transform.position.x, transform.position.y, transform.position.z + (i*2));

			GameObject boid = Instantiate( boidPrefab, pos, Quaternion.identity) as GameObject;

			boid.GetComponent<Flock>().controller = this;

			flockList.Add(boid.GetComponent<Flock>());
		}
	}

	void Update () 
	{
		Vector3 center = Vector3.zero;
		Vector3 vel = Vector3.zero;
		int alive = 0;

		foreach(Flock b in flockList)
		{
			if(b != null)
			{
				center += b.transform.localPosition;
				vel += b.rigidbody.velocity;
				alive++;
			}
		}

		flockCenter = center / alive;
		flockVelocity = vel / alive;
	}
}
