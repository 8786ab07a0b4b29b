/*
 * A collider other than Cube entering this trigger activates Detinator and flips this object's
 * active flag.
 */
using UnityEngine;

public class TriggerExplode : MonoBehaviour
{
	public GameObject Detinator;
	public GameObject Cube;
	
	void OnTriggerEnter (Collider other) {
		if (other.gameObject != Cube)
		{
			NGUITools.SetActive(Detinator, true);
			gameObject.active = !gameObject.active;
		}
	}
}
