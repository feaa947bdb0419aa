using UnityEngine;

public class JustRotateTween : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 r = transform.rotation.eulerAngles;

		r.y += Time.deltaTime * 40;

		// Wraps the angle to 0 past 360; eulerAngles already returns 0..360, so this only catches
		// the added step.
		if(r.y > 360)
		{
			r.y = 0;
		}

		transform.rotation = Quaternion.Euler(r);
	}
}
