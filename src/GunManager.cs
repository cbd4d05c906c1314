/*
 * Fires Bullet from BulletSpawner with a sound, using a trigger rule picked by the object's tag;
 * only the SubMachineGun tag counts ammo and uses a shot interval.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

[Serializable]
public class GunManager : MonoBehaviour {
	public GameObject Bullet;
	public AudioSource BulletSound;
	public Transform BulletSpawner;
	public GameObject Basyo;
	public Transform BasyoSpawner;
	public GameObject Pm40;
	public GameObject ScifiRiple;
	public GameObject SubMachineGun;
	public int SubMachineGunMagazine;
	public GameObject MachineGun;
	public GameObject ShotGun;
	public GameObject RocketLauncher;
	public bool Reloading;
	public float FiringSpeed;
	public float FiringSpeedReloader;
	public int speed;
	public bool OldVersion;
	public GunManager() {
		SubMachineGunMagazine = 30;
		FiringSpeed = 1f;
		FiringSpeedReloader = 1f;
		speed = 20;
	}
	public virtual void Start() {
	}
	public virtual IEnumerator ReloadingManager() {
		Reloading = true;
		yield return new WaitForSeconds(2f);
		FiringSpeed = FiringSpeedReloader;
		Reloading = false;
	}
	public virtual void Update() {
		// These tags fire on every frame Fire1 is held, with no interval, so the rate follows the
		// frame rate.
		if (gameObject.tag == "Pm40") {
			if (Input.GetButton("Fire1")) {
				BulletSound.GetComponent<AudioSource>().Play();
				Instantiate(Bullet, BulletSpawner.transform.position, BulletSpawner.transform.rotation);
			}
		}
		if (gameObject.tag == "ScifiRiple") {
			// Fires once per press.
			if (Input.GetButtonDown("Fire1")) {
				BulletSound.GetComponent<AudioSource>().Play();
				Instantiate(Bullet, BulletSpawner.transform.position, BulletSpawner.transform.rotation);
			}
		}
		if (gameObject.tag == "SubMachineGun") {
			FiringSpeed -= Time.deltaTime;
			if (!(FiringSpeed > 0)) {
				if (!Reloading && Input.GetButton("Fire1")) {
					FiringSpeed = FiringSpeedReloader;
					// From 30 rounds, thirty shots fire; the thirty-first takes the count to -1,
					// which refills it to 30 at once while Reloading blocks shots for two seconds.
					SubMachineGunMagazine--;
					if (SubMachineGunMagazine >= 0) {
						BulletSound.GetComponent<AudioSource>().Play();
						Instantiate(Bullet, BulletSpawner.transform.position, BulletSpawner.transform.rotation);
					} else {
						SubMachineGunMagazine = 30;
						StartCoroutine(ReloadingManager());
					}
				}
			}
		}
		if (gameObject.tag == "MachineGun") {
			if (Input.GetButton("Fire1")) {
				BulletSound.GetComponent<AudioSource>().Play();
				Instantiate(Bullet, BulletSpawner.transform.position, BulletSpawner.transform.rotation);
			}
		}
		if (gameObject.tag == "ShotGun") {
			if (Input.GetButton("Fire1")) {
				BulletSound.GetComponent<AudioSource>().Play();
				Instantiate(Bullet, BulletSpawner.transform.position, BulletSpawner.transform.rotation);
			}
		}
		if (gameObject.tag == "RocketLauncher") {
			if (Input.GetButton("Fire1")) {
				BulletSound.GetComponent<AudioSource>().Play();
				Instantiate(Bullet, BulletSpawner.transform.position, BulletSpawner.transform.rotation);
			}
		}
		// Checked regardless of tag, so an object with a tag above and OldVersion set fires two
		// bullets on the frame Fire1 is pressed.
		if (OldVersion) {
			if (Input.GetButtonDown("Fire1") || Input.GetMouseButtonDown(0)) {
				BulletSound.GetComponent<AudioSource>().Play();
				Instantiate(Bullet, BulletSpawner.transform.position, BulletSpawner.transform.rotation);
			}
		}
	}
	public virtual void Main() {
	}
}
