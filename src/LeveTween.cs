/*
 * Uses HOTween to give the object a continuous wobble on y and a pulsing scale, both started once
 * in Start.
 */
using UnityEngine;
using Holoville.HOTween;

public class LeveTween : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// The last argument makes the values relative: -17 then +17 degrees on y, 0.7 s each. Each
		// cycle nets zero, so a Restart loop, repeated 100 times, does not drift.
		Sequence sequence = new Sequence(new SequenceParms().Loops(100, LoopType.Restart));

		TweenParms parms1 = new TweenParms().Prop("rotation", new Vector3(0, -17, 0),true);
		TweenParms parms2 = new TweenParms().Prop("rotation", new Vector3(0, 17, 0),true);
		sequence.Append(HOTween.To(gameObject.transform, 0.7f, parms1));
		sequence.Append(HOTween.To(gameObject.transform, 0.7f, parms2));
		sequence.Play();

		// Scale grows by 2 and then by 1 more, 0.4 s each. Yoyo plays the sequence forward and
		// then back, so over the 100 loops the scale returns to where it started.
		Sequence se = new Sequence(new SequenceParms().Loops(100, LoopType.Yoyo));
		
		TweenParms p1 = new TweenParms().Prop("localScale", new Vector3(2,2,2),true);
		TweenParms p2 = new TweenParms().Prop("localScale", new Vector3(1,1,1),true);
		se.Append(HOTween.To(gameObject.transform, 0.4f, p1));
		se.Append(HOTween.To(gameObject.transform, 0.4f, p2));
		se.Play();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
