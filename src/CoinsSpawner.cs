/*
 * Spawns CoinInt copies of Coin, 100 by default, at this object's position and rotation, once when
 * it starts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

[Serializable]
public class CoinsSpawner : MonoBehaviour {
	public GameObject Coin;
	public int CoinInt;
	public int i;
	public CoinsSpawner() {
		CoinInt = 100;
	}
	public virtual void Start() {
		// The loop starts from the public field i rather than zero, so an i of 10 with CoinInt 100
		// spawns 90 coins.
		for (; i < CoinInt; i++) UnityEngine.Object.Instantiate(Coin, transform.position, transform.rotation);
	}
	public virtual void Update() {
	}
	public virtual void Main() {
	}
}
