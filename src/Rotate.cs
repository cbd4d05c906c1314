/*
 * Spins the object about its local y axis by Speed degrees per frame, so the turn rate follows the
 * frame rate, while pinning x to 0 and z to 270.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

[Serializable]
public class Rotate : MonoBehaviour {
	public Vector3 RotateAngle;
	public float Speed;
	public Rotate() {
		Speed = 5f;
	}
	public virtual void Start() {
	}
	public virtual void Update() {
		Vector3 angles = transform.localEulerAngles;
		angles.x = 0;
		transform.localEulerAngles = angles;
		float y = transform.localEulerAngles.y + Speed;
		Vector3 turned = transform.localEulerAngles;
		turned.y = y;
		transform.localEulerAngles = turned;
		Vector3 tilted = transform.localEulerAngles;
		tilted.z = 270;
		transform.localEulerAngles = tilted;
	}
	public virtual void Main() {
	}
}
