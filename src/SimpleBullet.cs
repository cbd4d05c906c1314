/*
 * Moves the object forward at speed units per second and destroys it after lifeTime seconds or
 * once it has travelled dist units, whichever comes first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

[Serializable]
public class SimpleBullet : MonoBehaviour {
	public float speed;
	public float lifeTime;
	public float dist;
	public float dist1;
	private float spawnTime;
	private Transform tr;
	public SimpleBullet() {
		speed = 10;
		lifeTime = 0.5f;
		dist = 10000;
		dist1 = 10000;
	}
	public virtual void OnEnable() {
		tr = transform;
		spawnTime = Time.time;
	}
	public virtual void Update() {
		tr.position = tr.position + tr.forward * speed * Time.deltaTime;
		dist -= speed * Time.deltaTime;
		// With the defaults, 0.5 seconds at 10 units per second covers only 5 units, so the
		// lifetime ends it first.
		if (Time.time > spawnTime + lifeTime || !(dist >= 0)) UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void Main() {
	}
}
