/*
 * Destroys the Vehicles object, not this one, once projectileLifeSpan seconds pass after start.
 */
using UnityEngine;
using System.Collections;

public class Bomb : MonoBehaviour {
	
	public GameObject Vehicles;
	public float projectileLifeSpan = 10f;
	
	void Start() {
		StartCoroutine(Wait(projectileLifeSpan));
	}
	IEnumerator Wait(float Delay)  {
		yield return new WaitForSeconds(Delay);
		Destroy(Vehicles);
	}
}
