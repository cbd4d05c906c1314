/*
 * Shows a scare after a first wait of 50 seconds and then every 20 to 59 seconds: it plays the
 * AudioSource, vibrates the device and enables both images for three seconds. Update copies the
 * sprite and clip for the current ScarePicsInt onto both images and the AudioSource every frame,
 * so the index picked at the end of one show is in place before the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

[Serializable]
public class ScarePicManager : MonoBehaviour {
	public Sprite[] ScarePics;
	public AudioClip[] ScareAudio;
	public float Scaretime;
	public int ScarePicsInt;
	public GameObject ScarePicLeft;
	public GameObject ScarePicRight;
	public ScarePicManager() {
		Scaretime = 60f;
	}
	public virtual void Start() {
		// Overrides the constructor's 60, so the first show comes after 50 seconds.
		Scaretime = 50;
		// Gives 0 to 5, as the int Random.Range excludes its upper bound.
		ScarePicsInt = UnityEngine.Random.Range(0, 6);
	}
	public virtual IEnumerator ShowScarePic() {
		GetComponent<AudioSource>().Play();
		Handheld.Vibrate();
		ScarePicLeft.GetComponent<Image>().enabled = true;
		ScarePicRight.GetComponent<Image>().enabled = true;
		yield return new WaitForSeconds(3f);
		ScarePicLeft.GetComponent<Image>().enabled = false;
		ScarePicRight.GetComponent<Image>().enabled = false;
		// After the first show the index ranges over 0 to 7, so ScarePics needs at least eight
		// sprites.
		ScarePicsInt = UnityEngine.Random.Range(0, 8);
	}
	public virtual void Update() {
		Scaretime -= Time.deltaTime;
		if (!(Scaretime > 0)) {
			// 20 to 59 whole seconds, always longer than the three second show, so shows never
			// overlap.
			Scaretime = UnityEngine.Random.Range(20, 60);
			StartCoroutine(ShowScarePic());
		}
		if (ScarePicsInt == 0) {
			ScarePicLeft.GetComponent<Image>().sprite = ScarePics[0];
			ScarePicRight.GetComponent<Image>().sprite = ScarePics[0];
			GetComponent<AudioSource>().clip = ScareAudio[0];
		}
		if (ScarePicsInt == 1) {
			ScarePicLeft.GetComponent<Image>().sprite = ScarePics[1];
			ScarePicRight.GetComponent<Image>().sprite = ScarePics[1];
			GetComponent<AudioSource>().clip = ScareAudio[1];
		}
		if (ScarePicsInt == 2) {
			ScarePicLeft.GetComponent<Image>().sprite = ScarePics[2];
			ScarePicRight.GetComponent<Image>().sprite = ScarePics[2];
			GetComponent<AudioSource>().clip = ScareAudio[2];
		}
		if (ScarePicsInt == 3) {
			ScarePicLeft.GetComponent<Image>().sprite = ScarePics[3];
			ScarePicRight.GetComponent<Image>().sprite = ScarePics[3];
			GetComponent<AudioSource>().clip = ScareAudio[3];
		}
		if (ScarePicsInt == 4) {
			ScarePicLeft.GetComponent<Image>().sprite = ScarePics[4];
			ScarePicRight.GetComponent<Image>().sprite = ScarePics[4];
			GetComponent<AudioSource>().clip = ScareAudio[4];
		}
		if (ScarePicsInt == 5) {
			ScarePicLeft.GetComponent<Image>().sprite = ScarePics[5];
			ScarePicRight.GetComponent<Image>().sprite = ScarePics[5];
			GetComponent<AudioSource>().clip = ScareAudio[5];
		}
		// Sprites 6 and 7 reuse clips 0 and 1, so six clips cover every index.
		if (ScarePicsInt == 6) {
			ScarePicLeft.GetComponent<Image>().sprite = ScarePics[6];
			ScarePicRight.GetComponent<Image>().sprite = ScarePics[6];
			GetComponent<AudioSource>().clip = ScareAudio[0];
		}
		if (ScarePicsInt == 7) {
			ScarePicLeft.GetComponent<Image>().sprite = ScarePics[7];
			ScarePicRight.GetComponent<Image>().sprite = ScarePics[7];
			GetComponent<AudioSource>().clip = ScareAudio[1];
		}
		if (ScarePicsInt == 8) {
			ScarePicLeft.GetComponent<Image>().sprite = ScarePics[8];
			ScarePicRight.GetComponent<Image>().sprite = ScarePics[8];
			GetComponent<AudioSource>().clip = ScareAudio[2];
		}
	}
	public virtual void Main() {
	}
}
