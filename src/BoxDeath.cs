using UnityEngine;

public class BoxDeath : MonoBehaviour {
	
	private GameObject _GameManager;
	private GameObject oldTruck;
	private float t; 
	
	void Start() {
		oldTruck =  GameObject.Find("OldTruck");
		_GameManager = GameObject.Find("_GameManager"); 
		t = 1;
	}
	
	/// <summary>
	/// The timer starts at 1 and grows while the OldTruck touches this; only the OldTruck tag counts.
	/// </summary>
	void OnCollisionStay (Collision col){		
		if (col.gameObject.tag == "OldTruck") {
			t += Time.deltaTime;
			if (t >= 3) {
				_GameManager.GetComponent<Game_Manager>().Death();
			}
		}		
	}	
}
