// Stand-in for the Unity engine (UnityEngine): the built-in components and assets that the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;

		public void AddForce (Vector3 force, ForceMode mode) {
			velocity += force;
		}

		public void AddTorque (Vector3 torque, ForceMode mode) {
			angularVelocity += torque;
		}
	}

	/// <summary>
	/// An axis-aligned box of the given size around its transform.
	/// </summary>
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Moves { get { return this is CharacterController || rigidbody != null; } }

		internal bool Overlaps (Collider other) {
			Vector3 d = transform.position - other.transform.position, s = (size + other.size) / 2;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}
	}

	public class CharacterController : Collider {
		public void Move (Vector3 motion) {
			transform.position += motion;
		}
	}

	public class Texture : Object { }

	public class Material {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public List<AudioClip> played = new List<AudioClip>();

		public void Play () {
			played.Add(clip);
		}
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Animator : Behaviour { }

	public class Camera : Behaviour {
		/// <summary>
		/// The camera of the active object tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
		}
	}
}
