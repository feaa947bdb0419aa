// Replaces HOTween (namespace Holoville.HOTween) with what LeveTween calls: tweens of a Transform's
// Vector3 or Quaternion field (a Quaternion as Euler degrees), played one after another in a looping
// Sequence on game time, driven each frame by a behaviour on an object of its own.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween {

	public enum LoopType { Restart, Yoyo }

	public class TweenParms {
		internal string property;
		internal Vector3 value;
		internal bool relative;

		/// <summary>
		/// A relative tween ends at its start plus value.
		/// </summary>
		public TweenParms Prop (string property, Vector3 value, bool relative) {
			this.property = property;
			this.value = value;
			this.relative = relative;
			return this;
		}
	}

	public class SequenceParms {
		internal int loops = 1;
		internal LoopType loopType;

		public SequenceParms Loops (int loops, LoopType loopType) {
			this.loops = loops;
			this.loopType = loopType;
			return this;
		}
	}

	public class Tweener {
		internal object target;
		internal float duration;
		TweenParms parms;
		bool begun;
		Vector3 from, to;

		internal Tweener (object target, float duration, TweenParms parms) {
			this.target = target;
			this.duration = duration;
			this.parms = parms;
		}

		/// <summary>
		/// Sets the field at a fraction of the way; the start is the field's value when first applied.
		/// </summary>
		internal void Apply (float fraction) {
			FieldInfo field = target.GetType().GetField(parms.property);
			if(!begun)
			{
				object start = field.GetValue(target);
				from = start is Quaternion ? ((Quaternion)start).eulerAngles : (Vector3)start;
				to = parms.relative ? from + parms.value : parms.value;
				begun = true;
			}
			Vector3 v = from + (to - from) * System.Math.Clamp(fraction, 0, 1);
			field.SetValue(target, field.FieldType == typeof(Quaternion) ? Quaternion.Euler(v) : (object)v);
		}
	}

	public class Sequence {
		SequenceParms parms;
		List<Tweener> tweens = new List<Tweener>();
		float startTime;

		public Sequence (SequenceParms parms) {
			this.parms = parms;
		}

		public void Append (Tweener tween) {
			tweens.Add(tween);
		}

		public void Play () {
			startTime = Time.time;
			HOTween.Run(this);
		}

		/// <summary>
		/// Restart loops begin again from the first start; Yoyo plays every second loop backwards.
		/// After the last loop it rests at its end.
		/// </summary>
		internal void Update () {
			float total = tweens.Sum(t => t.duration);
			float elapsed = Time.time - startTime;
			int loop = (int)(elapsed / total);
			float at = elapsed - loop * total;
			if(loop >= parms.loops)
			{
				loop = parms.loops - 1;
				at = total;
			}
			if(parms.loopType == LoopType.Yoyo && loop % 2 == 1)
				at = total - at;
			float begin = 0;
			foreach(Tweener t in tweens)
			{
				if(begin > at)
					break;
				t.Apply((at - begin) / t.duration);
				begin += t.duration;
			}
		}
	}

	public static class HOTween {
		static Runner runner;

		/// <summary>
		/// The tween plays as part of the Sequence it is appended to.
		/// </summary>
		public static Tweener To (object target, float duration, TweenParms parms) {
			return new Tweener(target, duration, parms);
		}

		internal static void Run (Sequence sequence) {
			if(!runner)
				runner = new GameObject("HOTween").AddComponent<Runner>();
			runner.sequences.Add(sequence);
		}

		class Runner : MonoBehaviour {
			internal List<Sequence> sequences = new List<Sequence>();

			void Update () {
				sequences.ForEach(s => s.Update());
			}
		}
	}
}
