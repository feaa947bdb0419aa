using UnityEngine;

public class YSorting : MonoBehaviour {

	public bool sort = false;

	public GameObject target;
	public float distanceTarget_This = 0.0f;
	public float finalY = 0.0f;
	public float mapped = 0.0f;
	public Vector3 v;
	
	void Start () {

		//the player
		target = GameGlobals.instance.player;
	}
	
	void Update () {

		// Once disabled it stays off until another script enables it again.
		if(!sort)
		{
			enabled = false;
		}else
		{
			// A follower level with the player gets y 20 and one 30 units ahead gets y 0. Anything
			// past 30 goes negative.
			distanceTarget_This = transform.position.z - target.transform.position.z;
			
			//20 and 0 adjusts the negative and positive Ys - so the height of a N person.
			mapped = PGUtils.Remap(distanceTarget_This,0,30,20,0);
			
			finalY = mapped;
			
			v = transform.position;
			v.y = finalY;
			
			transform.position = v;
		}
		
	}
}
