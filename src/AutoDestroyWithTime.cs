/*
 * Counts TimeToDestroy down by each frame's elapsed time and destroys its own game object once it
 * reaches zero, one second by default.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

[Serializable]
public class AutoDestroyWithTime : MonoBehaviour {
	public float TimeToDestroy;
	public AutoDestroyWithTime() {
		TimeToDestroy = 1f;
	}
	public virtual void Start() {
	}
	public virtual void Update() {
		TimeToDestroy -= Time.deltaTime;
		if (!(TimeToDestroy > 0))
			UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void Main() {
	}
}
