/*
 * Each frame casts a ray forward up to range and broadcasts AutoFire1 to this object and its
 * children: 1 when the hit has a rigidbody tagged Enemy, 0 when nothing is hit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

[Serializable]
public class FireSender : MonoBehaviour {
	public float range;
	public FireSender() {
		range = 1000f;
	}
	public virtual void Start() {
	}
	public virtual void Update() {
		AutoFireManager();
	}
	public virtual void AutoFireManager() {
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		RaycastHit hit = default(RaycastHit);
		if (Physics.Raycast(transform.position, forward, out hit, range)) {
			// A hit on anything else sends no message at all.
			if (hit.rigidbody != null && hit.rigidbody.gameObject.tag == "Enemy") {
				gameObject.BroadcastMessage("AutoFire1", 1);
				Debug.Log("Firing");
			}
		} else {
			gameObject.BroadcastMessage("AutoFire1", 0);
		}
	}
	public virtual void Main() {
	}
}
