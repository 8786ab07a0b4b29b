/*
 * Calls the game manager's Death once any collider has stayed in this trigger for about one
 * second.
 */
using UnityEngine;

public class Death : MonoBehaviour {
	
	private GameObject _GameManager;
	private float t;
	
	void Start() {
		_GameManager = GameObject.Find("_GameManager");
	}
	
	void OnTriggerEnter (Collider item){

		t = 1;
	}
	
	void OnTriggerStay (Collider item) {
		t += Time.deltaTime;
		if(t >= 2){
			_GameManager.GetComponent<Game_Manager>().Death();
		}
	}
}
