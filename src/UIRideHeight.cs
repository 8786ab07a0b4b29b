/*
 * Sells suspension levels for whichever vehicle VehicleChoose.v2D names. Start reads that
 * vehicle's saved level. It sets every Wheel2D under the vehicle's object to a suspension limit of
 * its base plus 0.1 per level. It then shows the price and level, or "Maxed Out !". OnClick spends
 * coins and saves the next level, which only reaches the wheels when Start runs again;
 * WaitAndPrint reruns Start each second while isMainScene is set. The coin balance and the levels
 * live in PlayerPrefs, which the other upgrade and unlock buttons also use.
 */
using UnityEngine;
using System.Collections;

public class UIRideHeight : MonoBehaviour {
	
	/// <summary>
	/// Copied from VehicleChoose.v2D in Start; OnClick compares it again to pick the key to save.
	/// </summary>
	string car;	
	public UILabel UItext;
	int Money;
	bool locked;
	/// <summary>
	/// Price of the next level in stored coins, 50 times the levels bought; the label shows it with
	/// two zeros appended.
	/// </summary>
	int Cost;
	/// <summary>
	/// Saved level for the shown vehicle, read in Start; OnClick saves this plus one.
	/// </summary>
	int timesPurchased ;
	
	float SuspensionLimit;
	Vehicle2D script;
	
	VehicleChoose currentVehicleScript;
	
	public bool isMainScene;
	
	public Component[] Script;
	
	
	// Use this for initialization
	void Start () {
		// Each Start starts one new wait, so with isMainScene set the refresh repeats once a
		// second; without it Start runs only once.
		StartCoroutine(WaitAndPrint());
		
		Money = PlayerPrefs.GetInt( "coinsFound", 0  );
		locked = false;
		currentVehicleScript = GameObject.Find("_Important").GetComponent<VehicleChoose>();
		// Each branch below matches one of these strings; if none matches, the wheels, Cost and
		// the label are left as they were.
		car = VehicleChoose.v2D;
		
		if( car == "ShowOldTruck"){
			// GameObject.Find only sees active objects, so the vehicle must be active in the scene
			// here; every Wheel2D in its children gets the same limit.
			Script = GameObject.Find("OldTruck").GetComponentsInChildren<Wheel2D>(); 
			
			timesPurchased = PlayerPrefs.GetInt("OldTruckSuspension", 0);
			foreach ( Wheel2D WScript in Script ){
				// Example: level 3 gives 0.282 + 0.3 = 0.582, costs 150 and is shown as "15000
				// Coins  3 of 10".
				WScript.suspension.Limit = 0.282f + (timesPurchased * 0.1f);
				SuspensionLimit = 1.282f;
				
				// locked is cleared at the top of Start. Once any wheel reaches the cap, the
				// button stays maxed while this vehicle is shown.
				if (WScript.suspension.Limit >= SuspensionLimit ){
					locked = true;
				}
			// The label and Cost are set once per wheel, so a vehicle with no Wheel2D children
			// keeps its old label and Cost.
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
			if( locked){
				UItext.text = "Maxed Out !" ;
				}
			}
		}
		
		if( car == "ShowVeBus"){
			Script = GameObject.Find("VeBus").GetComponentsInChildren<Wheel2D>(); 
			
			timesPurchased = PlayerPrefs.GetInt("VeBusSuspension", 0);
			foreach ( Wheel2D WScript in Script ){
				WScript.suspension.Limit = 0.282f + (timesPurchased * 0.1f);
				SuspensionLimit = 1.282f;
				
				if (WScript.suspension.Limit >= SuspensionLimit ){
					locked = true;
				}
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
			if( locked){
				UItext.text = "Maxed Out !" ;
				}
			}
		}
		
		if( car == "ShowBronco"){
			Script = GameObject.Find("Bronco").GetComponentsInChildren<Wheel2D>(); 
			
			timesPurchased = PlayerPrefs.GetInt("BroncoSuspension", 0);
			foreach ( Wheel2D WScript in Script ){
				WScript.suspension.Limit = 0.2f + (timesPurchased * 0.1f);
				SuspensionLimit = 1.2f;
				
				if (WScript.suspension.Limit >= SuspensionLimit ){
					locked = true;
				}
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
			if( locked){
				UItext.text = "Maxed Out !" ;
				}
			}
		}
		
		if( car == "ShowCoupe"){
			Script = GameObject.Find("Sport Coupe").GetComponentsInChildren<Wheel2D>(); 
			
			timesPurchased = PlayerPrefs.GetInt("SportCoupeSuspension", 0);
			foreach ( Wheel2D WScript in Script ){
				// 0.1 per level, as for the trucks, so the cap one unit above the base comes after
				// 10 levels. Pickup, BigFoot, Moto and Bike below use the same step.
				WScript.suspension.Limit = 0.197f + (timesPurchased * 0.1f);
				SuspensionLimit = 1.197f;
				
				if (WScript.suspension.Limit >= SuspensionLimit ){
					locked = true;
				}
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
			if( locked){
				UItext.text = "Maxed Out !" ;
				}
			}
		}
		
		if( car == "ShowPickUp"){
			Script = GameObject.Find("PickUp").GetComponentsInChildren<Wheel2D>(); 
			
			timesPurchased = PlayerPrefs.GetInt("PickupSuspension", 0);
			foreach ( Wheel2D WScript in Script ){
				WScript.suspension.Limit = 0.342f + (timesPurchased * 0.1f);
				SuspensionLimit = 1.342f;
				
				if (WScript.suspension.Limit >= SuspensionLimit ){
					locked = true;
				}
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
			if( locked){
				UItext.text = "Maxed Out !" ;
				}
			}
		}
		
		if( car == "ShowBigFoot"){
			Script = GameObject.Find("BigFoot").GetComponentsInChildren<Wheel2D>(); 
			
			timesPurchased = PlayerPrefs.GetInt("BigFootSuspension", 0);
			foreach ( Wheel2D WScript in Script ){
				WScript.suspension.Limit = 0.239f + (timesPurchased * 0.1f);
				SuspensionLimit = 1.239f;
				
				if (WScript.suspension.Limit >= SuspensionLimit ){
					locked = true;
				}
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
			if( locked){
				UItext.text = "Maxed Out !" ;
				}
			}
		}
		
		if( car == "ShowMoto"){
			Script = GameObject.Find("MotorCycle").GetComponentsInChildren<Wheel2D>(); 
			
			timesPurchased = PlayerPrefs.GetInt("MotoSuspension", 0);
			foreach ( Wheel2D WScript in Script ){
				WScript.suspension.Limit = 0.205f + (timesPurchased * 0.1f);
				SuspensionLimit = 1.205f;
				
				if (WScript.suspension.Limit >= SuspensionLimit ){
					locked = true;
				}
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
			if( locked){
				UItext.text = "Maxed Out !" ;
				}
			}
		}
		
		if( car == "ShowBike"){
			Script = GameObject.Find("TestBike").GetComponentsInChildren<Wheel2D>(); 
			
			timesPurchased = PlayerPrefs.GetInt("BikeSuspension", 0);
			foreach ( Wheel2D WScript in Script ){
				WScript.suspension.Limit = 0.05f + (timesPurchased * 0.1f);
				SuspensionLimit = 1.05f;
				
				if (WScript.suspension.Limit >= SuspensionLimit ){
					locked = true;
				}
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
			if( locked){
				UItext.text = "Maxed Out !" ;
				}
			}
		}
	}
	
	void OnClick( ){
		// Coins are saved before the level. The new level only reaches the wheels when Start next
		// runs. The balance is read again, since other buttons spend coins too.
		Money = PlayerPrefs.GetInt( "coinsFound", 0  );
		// At level 0 Cost is 0, so the first level passes this test with any balance, even zero.
		if( !locked && Money >= Cost){	
				PlayerPrefs.SetInt ("coinsFound", Money - Cost);
				Money = Money - Cost;
			if( car == "ShowOldTruck"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("OldTruckSuspension", timesPurchased + 1);
			}		
			if( car == "ShowVeBus"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("VeBusSuspension", timesPurchased + 1);
			}
			if( car == "ShowBronco"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("BroncoSuspension", timesPurchased + 1);
			}
			if( car == "ShowCoupe"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("SportCoupeSuspension", timesPurchased + 1);
			}
			if( car == "ShowPickUp"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("PickupSuspension", timesPurchased + 1);
			}
			if( car == "ShowBigFoot"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("BigFootSuspension", timesPurchased + 1);
			}	
			if( car == "ShowMoto"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("MotoSuspension", timesPurchased + 1);
			}
			if( car == "ShowBike"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("BikeSuspension", timesPurchased + 1);
			}
			// A second click before the refresh buys the next level at its price.
			timesPurchased = timesPurchased + 1;
			Cost = timesPurchased * 50;
		} else {
				// A refused click only changes the label; no coins or levels are written.
				UItext.text = locked ? "Maxed Out !" : "You Need More Coins!";
		}
	}
	/// <summary>
	/// Runs once for each Start; calling Start again starts the next wait, which forms the
	/// once-a-second loop.
	/// </summary>
	IEnumerator WaitAndPrint() {
    yield return new WaitForSeconds(1);
		// With isMainScene off, Start runs just once, so a bought level is saved but this object
		// does not apply it to the wheels or the label.
		if( isMainScene){
		Start();
		}
	}	
}
