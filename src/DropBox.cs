/*
 * Calls Game_Manager.Death when this object ends up farther than Limit from target, or when it
 * touches something other than the truck bed for four seconds.
 */
using UnityEngine;
using System.Collections;

public class DropBox : MonoBehaviour {

	public int 		 			Limit;
	private float		 		distance;
	public  int					Distance;
	public  GameObject  		target;

	private GameObject			_GameManager;
	private float 				t = 0;

	void Start () 
	{	
		StartCoroutine(WaitAndPrint());
		_GameManager = GameObject.Find("_GameManager");
	}	

	void OnTriggerEnter(Collider item) 
	{
		if(item.tag == "TruckBed")
		{
			// Entering the truck bed resets the contact timer.
			t = 0;
		}
	}

	void OnTriggerStay(Collider item) 
	{
		if(item.tag != "TruckBed")
		{
			// The timer never decreases here, so separate contacts add up.
			t += Time.deltaTime;
			if(t >= 4)
			{	
				_GameManager.GetComponent<Game_Manager>().Death();
			}
		}
	}

	private IEnumerator WaitAndPrint() 
	{
		yield return new WaitForSeconds(1);
		distance = Vector3.Distance(transform.position, target.transform.position);
		Distance = Mathf.RoundToInt(distance);

		if(Distance > Limit)
		{
			_GameManager.GetComponent<Game_Manager>().Death();
		}
		// Calling Start again schedules the next check a second later.
		Start();
	}
}
