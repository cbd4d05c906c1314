// Stand-in for the Unity engine: colliders and Raycast, plain data components and blank assets.
// Nothing is drawn or played: a component keeps what it is given.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// A sphere of radius around its transform's position.
	/// </summary>
	public class Collider : Component {
		/// <summary>
		/// Unity's base Collider has no radius. Here every collider, a CapsuleCollider included, is
		/// a sphere of this radius for Raycast and contacts, and height is never read.
		/// </summary>
		public float radius = 0.5f;
	}
	public class CapsuleCollider : Collider {
		public float height = 2;
	}
	public class Rigidbody : Component {
	}
	public struct RaycastHit {
		public Rigidbody rigidbody;
	}
	public static class Physics {
		/// <summary>
		/// The nearest collider that the ray enters within maxDistance; one that holds the origin is passed over.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			bool found = false;
			Vector3 along = direction * (1 / MathF.Sqrt(direction.sqrMagnitude));
			foreach (var collider in Engine.Colliders()) {
				Vector3 centre = collider.transform.position - origin;
				float ahead = Vector3.Dot(centre, along), r2 = collider.radius * collider.radius;
				float miss = centre.sqrMagnitude - ahead * ahead, distance = ahead - MathF.Sqrt(r2 - miss);
				if (centre.sqrMagnitude <= r2 || ahead < 0 || miss > r2 || distance > maxDistance) continue;
				maxDistance = distance;
				hitInfo.rigidbody = collider.GetComponent<Rigidbody>();
				found = true;
			}
			return found;
		}
	}
	public class HingeJoint : Component {
		public bool useSpring = true;
	}
	public class Camera : Behaviour {
	}
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only sets isPlaying, which then stays true. Unity's AudioSource plays the clip and
		/// clears isPlaying once the clip has finished.
		/// </summary>
		public void Play() {
			isPlaying = true;
		}
	}
	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) {
			bools[name] = value;
		}
		public bool GetBool(string name) {
			return bools.GetValueOrDefault(name);
		}
	}
	public class TextMesh : Component {
		public string text;
	}
	public class Renderer : Component {
		public Material material = new Material();
	}
	public class GUITexture : Behaviour {
		public Texture texture;
	}
	public class AudioClip : Object {
	}
	public class Sprite : Object {
	}
	public class Texture : Object {
	}
	public class Texture2D : Texture {
	}
	public class Mesh : Object {
	}
	public class Material : Object {
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 value) {
			offsets[name] = value;
		}
		public Vector2 GetTextureOffset(string name) {
			return offsets.GetValueOrDefault(name);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
	public class Image : Behaviour {
		public float fillAmount = 1;
		public Sprite sprite;
	}
}

namespace UnityEngine.AI {
	/// <summary>
	/// The agent only keeps its speed and never moves its object, unlike Unity's, which steers its
	/// object across the NavMesh.
	/// </summary>
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
	}
}

namespace UnityStandardAssets.ImageEffects {
	public class Blur : UnityEngine.MonoBehaviour {
	}
}
