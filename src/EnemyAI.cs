/*
 * Runs one enemy: each frame it sets its NavMeshAgent speed from the saved wave level, fires
 * Bullet from BulletSpawner on a random timer and refreshes its health bar. Each player bullet
 * entering its trigger costs 50 HP, so two hits kill from 100. At zero HP it starts Die once,
 * which credits the Manager's GameManager, plays the death animation and, five seconds later,
 * drops a GoldCoin and destroys the enemy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

[Serializable]
public class EnemyAI : MonoBehaviour {
	public float MaxHP;
	public float HP;
	public GameObject Explosion;
	public Image HPUI;
	public float FireTime;
	public float FireTimeToFire;
	public GameObject Bullet;
	public Transform BulletSpawner;
	public Animator Ani;
	public GameObject Manager;
	public bool Attacking;
	public float AttackCoolDown;
	public bool Alive;
	public NavMeshAgent Agent;
	public int WaveLevel;
	public GameObject GoldCoin;
	public EnemyAI() {
		MaxHP = 100f;
		HP = 100f;
		FireTime = 3f;
		FireTimeToFire = 3f;
		AttackCoolDown = 5f;
		Alive = true;
		WaveLevel = 1;
	}
	public virtual void Save() {
		PlayerPrefs.SetInt("WaveLevel", WaveLevel);
	}
	public virtual void Load() {
		// GetInt returns 0 when the key has never been saved.
		WaveLevel = PlayerPrefs.GetInt("WaveLevel");
	}
	public virtual void Start() {
		Load();
		// The int overload of Random.Range excludes its upper bound, so shots come 1 to 4 whole
		// seconds apart.
		FireTime = UnityEngine.Random.Range(1, 5);
	}
	public virtual void Update() {
		// Speed is a tenth of the wave level, e.g. level 7 gives 0.7; any level outside 1 to 20,
		// including 0, leaves the agent's speed unchanged.
		if (WaveLevel == 1) Agent.speed = 0.1f;
		if (WaveLevel == 2) Agent.speed = 0.2f;
		if (WaveLevel == 3) Agent.speed = 0.3f;
		if (WaveLevel == 4) Agent.speed = 0.4f;
		if (WaveLevel == 5) Agent.speed = 0.5f;
		if (WaveLevel == 6) Agent.speed = 0.6f;
		if (WaveLevel == 7) Agent.speed = 0.7f;
		if (WaveLevel == 8) Agent.speed = 0.8f;
		if (WaveLevel == 9) Agent.speed = 0.9f;
		if (WaveLevel == 10) Agent.speed = 1.0f;
		if (WaveLevel == 11) Agent.speed = 1.1f;
		if (WaveLevel == 12) Agent.speed = 1.2f;
		if (WaveLevel == 13) Agent.speed = 1.3f;
		if (WaveLevel == 14) Agent.speed = 1.4f;
		if (WaveLevel == 15) Agent.speed = 1.5f;
		if (WaveLevel == 16) Agent.speed = 1.6f;
		if (WaveLevel == 17) Agent.speed = 1.7f;
		if (WaveLevel == 18) Agent.speed = 1.8f;
		if (WaveLevel == 19) Agent.speed = 1.9f;
		if (WaveLevel == 20) Agent.speed = 2.0f;
		// Looked up by name every frame; Die needs it found before it runs.
		Manager = GameObject.Find("Manager");
		AttackCoolDown -= Time.deltaTime;
		if (!(AttackCoolDown > 0)) {
			Attacking = true;
			AttackCoolDown = UnityEngine.Random.Range(3, 5);
		}
		if (Attacking) Attacking = false;
		// Clearing Alive right after starting Die keeps the coroutine from starting again and
		// stops the firing below.
		if (Alive && !(HP > 0)) {
			StartCoroutine(Die());
			Alive = false;
		}
		FireTime -= Time.deltaTime;
		if (Alive && !(FireTime > 0)) {
			Instantiate(Bullet, BulletSpawner.position, BulletSpawner.rotation);
			FireTime = UnityEngine.Random.Range(1, 5);
		}
		HPUI.fillAmount = (HP / MaxHP);
	}
	public virtual IEnumerator Die() {
		gameObject.GetComponent<CapsuleCollider>().height = 0.1f;
		Instantiate(Explosion, transform.position, transform.rotation);
		Manager.GetComponent<GameManager>().Score += 1;
		Manager.GetComponent<GameManager>().ZombieKilled += 1;
		gameObject.GetComponent<NavMeshAgent>().enabled = false;
		// Dropping the Enemy tag stops FireSender's raycast from treating the dying body as a
		// target.
		gameObject.tag = "Untagged";
		Ani.SetBool("die", true);
		yield return new WaitForSeconds(5f);
		Instantiate(GoldCoin, transform.position, transform.rotation);
		UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void OnTriggerEnter(Collider other) {
		if (other.tag == "bullet") {
			Instantiate(Explosion, transform.position, transform.rotation);
			HP -= 50;
			UnityEngine.Object.Destroy(other.gameObject);
		}
	}
	public virtual void Main() {
	}
}
