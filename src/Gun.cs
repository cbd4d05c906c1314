/*
 * Fires one weapon: Start picks magazine size and shot interval from the object's tag, and Update
 * counts FiringSpeed down each frame and fires on Fire1 once it reaches zero. AutoFire1 lets
 * FireSender's broadcast use the same shot path. Each shot decrements Ammo first; when it drops
 * below zero no bullet fires and ReloadingManager refills the magazine after two seconds while
 * Reloading blocks shots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

[Serializable]
public class Gun : MonoBehaviour {
	public UnityStandardAssets.ImageEffects.Blur CameraL;
	public GameObject Bullet;
	public AudioSource BulletSound;
	public Transform BulletSpawner;
	public GameObject Basyo;
	public Transform BasyoSpawner;
	public int Ammo;
	public int BulletPerMagazine;
	public bool Reloading;
	public float FiringSpeed;
	public float FiringSpeedReloader;
	public int NumberOffMafazineLimit;
	public float range;
	public GameObject ReloadingText;
	public Animator Ani;
	public GameObject VRUI;
	public Gun() {
		Ammo = 30;
		BulletPerMagazine = 30;
		FiringSpeed = 1f;
		FiringSpeedReloader = 1f;
		NumberOffMafazineLimit = 5;
		range = 10000f;
	}
	public virtual void Start() {
		Ani = gameObject.GetComponent<Animator>();
		// Tags not listed here keep the constructor's 30 rounds and one second interval.
		if (gameObject.tag == "Pm40") {
			Ammo = 7;
			BulletPerMagazine = 7;
			Reloading = false;
			FiringSpeed = 1f;
			FiringSpeedReloader = 1f;
		}
		if (gameObject.tag == "ScifiRiple") {
			Ammo = 10;
			BulletPerMagazine = 10;
			Reloading = false;
			FiringSpeed = 0.7f;
			FiringSpeedReloader = 0.7f;
		}
		if (gameObject.tag == "SubMachineGun") {
			Ammo = 30;
			BulletPerMagazine = 30;
			Reloading = false;
			FiringSpeed = 0.2f;
			FiringSpeedReloader = 0.2f;
		}
		if (gameObject.tag == "MachineGun") {
			Ammo = 35;
			BulletPerMagazine = 35;
			Reloading = false;
			FiringSpeed = 0.1f;
			FiringSpeedReloader = 0.1f;
		}
		if (gameObject.tag == "ShotGun") {
			Ammo = 7;
			BulletPerMagazine = 7;
			Reloading = false;
			FiringSpeed = 1f;
			FiringSpeedReloader = 1f;
		}
		if (gameObject.tag == "RocketLauncher") {
			Ammo = 1;
			BulletPerMagazine = 1;
			Reloading = false;
			FiringSpeed = 1f;
			FiringSpeedReloader = 1f;
		}
	}
	/// <summary>
	/// Keeps the animator running for only half a second around each shot.
	/// </summary>
	public virtual IEnumerator AnimatorManager() {
		Ani.enabled = true;
		yield return new WaitForSeconds(0.5f);
		Ani.enabled = false;
	}
	/// <summary>
	/// Only 1 fires; it does not count FiringSpeed down itself and relies on Update for that, so
	/// broadcasts give at most one shot per interval.
	/// </summary>
	public virtual void AutoFire1(int firing) {
		if (firing == 1) {
			if (!(FiringSpeed > 0)) {
				if (Reloading) return;
				FiringSpeed = FiringSpeedReloader;
				// With a 7 round magazine, seven shots fire at Ammo 6 down to 0, and the eighth
				// trigger takes Ammo to -1 and starts the reload instead.
				Ammo--;
				if (Ammo >= 0) {
					BulletSound.GetComponent<AudioSource>().Play();
					Instantiate(Bullet, BulletSpawner.transform.position, BulletSpawner.transform.rotation);
					StartCoroutine(AnimatorManager());
				} else StartCoroutine(ReloadingManager());
			}
		}
	}
	public virtual void AutoFireManager() {
		FiringSpeed -= Time.deltaTime;
		if (!(FiringSpeed > 0)) {
			if (Reloading) return;
			FiringSpeed = FiringSpeedReloader;
			Ammo--;
			if (Ammo >= 0) {
				BulletSound.GetComponent<AudioSource>().Play();
				Instantiate(Bullet, BulletSpawner.transform.position, BulletSpawner.transform.rotation);
				StartCoroutine(AnimatorManager());
			} else StartCoroutine(ReloadingManager());
		}
	}
	public virtual IEnumerator ReloadingManager() {
		Reloading = true;
		ReloadingText.active = true;
		yield return new WaitForSeconds(2f);
		ReloadingText.active = false;
		Ammo = BulletPerMagazine;
		// Resetting the interval makes the first shot after a reload wait one more full interval.
		FiringSpeed = FiringSpeedReloader;
		Reloading = false;
	}
	public virtual void Update() {
		FiringSpeed -= Time.deltaTime;
		if (!(FiringSpeed > 0)) {
			if (Reloading) return;
			// With the VR UI active each press fires once; otherwise holding Fire1 fires once per
			// interval.
			if (VRUI.active) {
				if (Input.GetButtonDown("Fire1")) {
					FiringSpeed = FiringSpeedReloader;
					Ammo--;
					if (Ammo >= 0) {
						BulletSound.GetComponent<AudioSource>().Play();
						Instantiate(Bullet, BulletSpawner.transform.position, BulletSpawner.transform.rotation);
						StartCoroutine(AnimatorManager());
					} else StartCoroutine(ReloadingManager());
				}
			} else {
				if (Input.GetButton("Fire1")) {
					FiringSpeed = FiringSpeedReloader;
					Ammo--;
					if (Ammo >= 0) {
						BulletSound.GetComponent<AudioSource>().Play();
						Instantiate(Bullet, BulletSpawner.transform.position, BulletSpawner.transform.rotation);
						StartCoroutine(AnimatorManager());
					} else StartCoroutine(ReloadingManager());
				}
			}
		}
	}
	public virtual void Main() {
	}
}
