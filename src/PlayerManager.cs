/*
 * Tracks the player's gold and HP: each coin trigger adds one gold and saves it at once, each
 * enemy bullet or enemy costs 50 HP, and Update copies HP to the health bar and gold to
 * GameManager every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

[Serializable]
public class PlayerManager : MonoBehaviour {
	public int gold;
	public float HP;
	public Image HPUI;
	public float MaxHP;
	public float X;
	public float Y;
	public float Speed;
	public Vector2 MousePos;
	public Text XTxt;
	public Text YTxt;
	public GameObject GameM;
	public AudioSource CoinPickUpSound;
	public PlayerManager() {
		HP = 100f;
		MaxHP = 100f;
		Speed = 5f;
	}
	public virtual void Start() {
		Load();
	}
	public virtual void Save() {
		PlayerPrefs.SetInt("gold", gold);
	}
	public virtual void Load() {
		gold = PlayerPrefs.GetInt("gold");
	}
	public virtual void Update() {
		HPUI.fillAmount = (HP / MaxHP);
		MousePos = Input.mousePosition;
		GameM.GetComponent<GameManager>().gold = gold;
		// Game over loads only once HP is below zero: from 100, two hits leave 0, so a third is
		// needed.
		if (!(HP >= 0)) Application.LoadLevel("GameOver");
		X = Input.GetAxis("Mouse X");
		Y = Input.GetAxis("Mouse Y");
	}
	public virtual void OnTriggerEnter(Collider other) {
		if (other.tag == "coin") {
			gold++;
			CoinPickUpSound.Play();
			Save();
			UnityEngine.Object.Destroy(other.gameObject);
		}
		if (other.tag == "Enemybullet") HP -= 50;
		if (other.tag == "Enemy") {
			HP -= 50;
			Handheld.Vibrate();
		}
	}
	public virtual void OnTriggerStay(Collider other) {
	}
	public virtual void Main() {
	}
}
