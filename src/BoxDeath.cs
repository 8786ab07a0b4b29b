using UnityEngine;

public class BoxDeath : MonoBehaviour {
	
	private GameObject _GameManager;
	private GameObject oldTruck;
	private float t; 
	
	void Start() {
		oldTruck =  GameObject.Find("OldTruck");
		_GameManager = GameObject.Find("_GameManager"); 
	}
	
	/// <summary>
	/// The timer restarts at 1 on each contact, and only the OldTruck tag counts.
	/// </summary>
	void OnCollisionEnter (Collision col){		
		t = 1;
		if (col.gameObject.tag == "OldTruck") {
			t += Time.deltaTime;
			if (t >= 3) {
				_GameManager.GetComponent<Game_Manager>().Death();
			}
		}		
	}	
}
