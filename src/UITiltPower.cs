/*
 * Sells tilt-power levels for the vehicle that VehicleChoose.v2D names. Start reads that vehicle's
 * saved level and sets its Vehicle2D.tiltPower to a base plus 2 per level. It prices the next
 * level at 50 per level bought. After the branches, it shows "Maxed Out !" once tiltPower reaches
 * a cap 20 above the base. OnClick spends coins from PlayerPrefs and saves the next level, which
 * takes effect when Start runs again; WaitAndPrint reruns Start each second while isMainScene is
 * set.
 */
using UnityEngine;
using System.Collections;

public class UITiltPower : MonoBehaviour {
	
	/// <summary>
	/// Set from VehicleChoose.v2D in Start and read by OnClick to choose the key to save.
	/// </summary>
	string car;
	
	public UILabel UItext;
	int Money;
	bool locked;
	int Cost;
	/// <summary>
	/// Cap for the shown vehicle, 20 above its base, so ten levels of 2 reach it.
	/// </summary>
	int TiltLimit;
	/// <summary>
	/// Saved level for the shown vehicle; OnClick saves this plus one.
	/// </summary>
	int timesPurchased ;
	
	float Tilt;
	float tiltPower;
	/// <summary>
	/// Vehicle2D of the shown vehicle, found by object name in the matching branch and kept for the
	/// cap check at the end of Start.
	/// </summary>
	Vehicle2D script;
	
	public bool isMainScene;
	
	VehicleChoose currentVehicleScript;
	
	// Use this for initialization
	void Start () {
		Money = PlayerPrefs.GetInt( "coinsFound", 0  );
		locked = false;
		currentVehicleScript = GameObject.Find("_Important").GetComponent<VehicleChoose>();
		// Each Start starts one wait, so the refresh repeats once a second while isMainScene stays
		// set.
		StartCoroutine(WaitAndPrint());
		car = VehicleChoose.v2D;
		
		if( car == "ShowOldTruck"){
			script = GameObject.Find("OldTruck").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("OldTruckTilt", 0);
			
		Tilt = script.tiltPower;
		// Example: level 4 gives 63 + 8 = 71, costs 200 and is shown as "20000 Coins  4 of 10";
		// level 10 gives 83, the cap.
		script.tiltPower = 63+(timesPurchased*2);
		
		TiltLimit = 83;
			// locked was cleared at the top of Start; the cap check runs after all the branches.
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}
		
		if( car == "ShowVeBus"){
			script = GameObject.Find("VeBus").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("VeBusTilt", 0);
			
		Tilt = script.tiltPower;
		script.tiltPower = 64+(timesPurchased*2);
		
		TiltLimit = 84;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}
		
		
		if( car == "ShowBronco"){
			script = GameObject.Find("Bronco").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("BroncoTilt", 0);
			
		Tilt = script.tiltPower;
		script.tiltPower = 63+(timesPurchased*2);
		
		TiltLimit = 83;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}
		
		if( car == "ShowCoupe"){
			script = GameObject.Find("Sport Coupe").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("SportCoupeTilt", 0);
			
		Tilt = script.tiltPower;
		script.tiltPower = 64f+(timesPurchased*2f);
		
		TiltLimit = 84;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}
		
		if( car == "ShowPickUp"){
			script = GameObject.Find("PickUp").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("PickupTilt", 0);
			
		Tilt = script.tiltPower;
		script.tiltPower = 64+(timesPurchased*2);
		
		TiltLimit = 84;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}
		
		if( car == "ShowBigFoot"){
			script = GameObject.Find("BigFoot").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("BigFootTilt", 0);
			
		Tilt = script.tiltPower;
		script.tiltPower = 54+(timesPurchased*2);
		
		TiltLimit = 74;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}
		
		if( car == "ShowMoto"){
			script = GameObject.Find("MotorCycle").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("MotoTilt", 0);
			
		Tilt = script.tiltPower;
		script.tiltPower = 60+(timesPurchased*2);
		
		TiltLimit = 80;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}
		
		if( car == "ShowBike"){
			script = GameObject.Find("TestBike").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("BikeTilt", 0);
			
		Tilt = script.tiltPower;
		script.tiltPower = 50+(timesPurchased*2);
		
		TiltLimit = 70;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}
		
			// Uses the script that the matching branch assigned. Replaces the price text with
			// "Maxed Out !"; locked holds until the next Start.
			if (script.tiltPower >= TiltLimit ){
			locked = true;
			if( locked){
				UItext.text = "Maxed Out !" ;
				}
			}
	}
	
	void OnClick( ){
		Money = PlayerPrefs.GetInt( "coinsFound", 0  );
		// At level 0 Cost is 0, so the first level passes with any balance; the balance checked is
		// the one just read, not the one from Start.
		if( !locked && Money >= Cost){	
				PlayerPrefs.SetInt ("coinsFound", Money - Cost);
				Money = Money - Cost;
			if( car == "ShowOldTruck"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("OldTruckTilt", timesPurchased + 1);
			}
			
			if( car == "ShowVeBus"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("VeBusTilt", timesPurchased + 1);
			}
			
			if( car == "ShowBronco"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("BroncoTilt", timesPurchased + 1);
			}
			if( car == "ShowCoupe"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("SportCoupeTilt", timesPurchased + 1);
			}
			if( car == "ShowPickUp"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("PickupTilt", timesPurchased + 1);
			}
			if( car == "ShowBigFoot"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("BigFootTilt", timesPurchased + 1);
			}
			
			if( car == "ShowMoto"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("MotoTilt", timesPurchased + 1);
			}
			if( car == "ShowBike"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("BikeTilt", timesPurchased + 1);
			}
			// A second click before the refresh buys the next level at its price.
			timesPurchased = timesPurchased + 1;
			Cost = timesPurchased * 50;
		} else {
				// A refused click writes nothing to PlayerPrefs and changes only the label.
				UItext.text = locked ? "Maxed Out !" : "You Need More Coins!";
		}
	}
	IEnumerator WaitAndPrint() {
    yield return new WaitForSeconds(1);
		// With isMainScene off, Start runs only once, so a bought level is saved but this object
		// does not apply it to the vehicle or the label.
		if( isMainScene){
		Start();
		}
	}
	
}
