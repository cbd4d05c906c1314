/*
 * Runs the same timed scare as ScarePicManager through one GUITexture on this object: a first show
 * after 50 seconds, then every 20 to 59 seconds, each playing the audio, vibrating and enabling
 * the texture for three seconds. Update sets the texture and clip for ScarePicsInt every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

[Serializable]
public class ScarePicManagerSprite : MonoBehaviour {
	public Texture2D[] ScarePics;
	public AudioClip[] ScareAudio;
	public float Scaretime;
	public int ScarePicsInt;
	public ScarePicManagerSprite() {
		Scaretime = 60f;
	}
	public virtual void Start() {
		Scaretime = 50;
		ScarePicsInt = UnityEngine.Random.Range(0, 6);
	}
	public virtual IEnumerator ShowScarePic() {
		GetComponent<AudioSource>().Play();
		Handheld.Vibrate();
		this.GetComponent<GUITexture>().enabled = true;
		yield return new WaitForSeconds(3f);
		this.GetComponent<GUITexture>().enabled = false;
		// The index stays within 0 to 5 here, so six textures and six clips cover every case.
		ScarePicsInt = UnityEngine.Random.Range(0, 6);
	}
	public virtual void Update() {
		Scaretime -= Time.deltaTime;
		if (!(Scaretime > 0)) {
			Scaretime = UnityEngine.Random.Range(20, 60);
			StartCoroutine(ShowScarePic());
		}
		if (ScarePicsInt == 0) {
			this.GetComponent<GUITexture>().texture = ScarePics[0];
			GetComponent<AudioSource>().clip = ScareAudio[0];
		}
		if (ScarePicsInt == 1) {
			this.GetComponent<GUITexture>().texture = ScarePics[1];
			GetComponent<AudioSource>().clip = ScareAudio[1];
		}
		if (ScarePicsInt == 2) {
			this.GetComponent<GUITexture>().texture = ScarePics[2];
			GetComponent<AudioSource>().clip = ScareAudio[2];
		}
		if (ScarePicsInt == 3) {
			this.GetComponent<GUITexture>().texture = ScarePics[3];
			GetComponent<AudioSource>().clip = ScareAudio[3];
		}
		if (ScarePicsInt == 4) {
			this.GetComponent<GUITexture>().texture = ScarePics[4];
			GetComponent<AudioSource>().clip = ScareAudio[4];
		}
		if (ScarePicsInt == 5) {
			this.GetComponent<GUITexture>().texture = ScarePics[5];
			GetComponent<AudioSource>().clip = ScareAudio[5];
		}
	}
	public virtual void Main() {
	}
}
