/*
 * When the player enters this obstacle's trigger, it spawns a particle and flings the obstacle
 * with a random velocity change and spin. Two seconds later it destroys the obstacle, adding a
 * second particle only if the obstacle is still visible.
 */
using UnityEngine;

internal class ObstacleBehaviour : MonoBehaviour {
	public GameObject particle;
	public int speed;
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {		
		if(other.tag == "Player")
		{
			Instantiate(particle, transform.position, particle.transform.rotation);

			// speed is an int, so these are integer ranges that exclude the upper bound. With
			// speed 5, x falls in -5..4 and z in -4..5, so the push can go either way along z.
			Vector3 randomForce = new Vector3(Random.Range(-speed,speed),0,-Random.Range(-speed,speed));

			rigidbody.AddTorque (new Vector3(0,150,0), ForceMode.VelocityChange);
			rigidbody.AddForce(randomForce, ForceMode.VelocityChange);

			Invoke("DestroyAfter",2);
		}
	}

	void DestroyAfter()
	{
		if(renderer.isVisible)
			Instantiate(particle, transform.position, particle.transform.rotation);

		Destroy(gameObject);
	}
}
