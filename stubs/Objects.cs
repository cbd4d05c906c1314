// Stand-in for the Unity engine: objects, game objects, components, scripts and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public Object() {
			Engine.live.Add(this);
		}
		/// <summary>
		/// Only game objects can be cloned in this stub; any other object throws on the cast,
		/// unlike Unity, which clones a component along with its game object.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);
		}
		/// <summary>
		/// Casts to GameObject, so passing a component throws InvalidCastException in this stub,
		/// unlike Unity, which destroys just that component.
		/// </summary>
		public static void Destroy(Object obj) {
			Engine.doomed.Add((GameObject)obj);
		}
		/// <summary>
		/// A component throws on the cast here, unlike Unity, which keeps the component's game
		/// object across loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {
			Engine.kept.Add((GameObject)target);
		}
		public static Object[] FindObjectsOfType(Type type) {
			return Engine.Found(type, Engine.scene.Where(g => g.active).SelectMany(g => g.components.Cast<Object>().Prepend(g)));
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}
		public T AddComponent<T>() where T : Component {
			var component = (T)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			components.Add(component);
			Engine.Wake(component);
			return component;
		}
		public T GetComponent<T>() where T : Component {
			return (T)components.FirstOrDefault(c => c is T);
		}
		public void BroadcastMessage(string methodName, object value) {
			foreach (var component in components.ToArray()) Engine.Call(component, methodName, value);
		}
		public static GameObject Find(string name) {
			return Engine.scene.FirstOrDefault(g => g.active && g.name == name);
		}
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.scene.Where(g => g.active && g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		/// <summary>
		/// Read-only in this stub, unlike Unity's Component.tag, which can also be set.
		/// </summary>
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		/// <summary>
		/// Returns nothing here, unlike Unity, which returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Engine.Run(this, routine);
		}
	}

	/// <summary>
	/// There is no parenting, so the local rotation is the rotation.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}
		public void LookAt(Transform target) {
			rotation = Quaternion.LookRotation(target.position - position);
		}
	}
}
