/*
 * Sells top-speed levels for the vehicle that VehicleChoose.v2D names. Start reads that vehicle's
 * saved level and sets its Vehicle2D.maxSpeed to a base plus one per level. It prices the next
 * level at 50 per level bought. After the branches, it shows "Maxed Out !" once maxSpeed reaches
 * the cap. Most vehicles cap 10 above the base, while VeBus and the coupe cap 20 above it and
 * their labels say "of 20". OnClick spends coins and saves the next level in PlayerPrefs;
 * WaitAndPrint reruns Start each second while isMainScene is set, and that rerun is when a
 * purchase reaches the vehicle.
 */
using UnityEngine;
using System.Collections;

public class UITopSpeed : MonoBehaviour {
	
	string car;
	
	public UILabel UItext;
	int Money;
	bool locked;
	/// <summary>
	/// Price of the next level, 50 times the levels bought; the label appends two zeros.
	/// </summary>
	int Cost;
	/// <summary>
	/// Cap on maxSpeed for the shown vehicle; reaching it locks the button.
	/// </summary>
	int MaxSpeedLimit;
	int timesPurchased ;
	
	float maxSpeed;
	/// <summary>
	/// Vehicle2D found by object name in the matching branch; the cap check after the branches
	/// reads it.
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
		
			timesPurchased = PlayerPrefs.GetInt("OldTruckMaxSpeed", 0);
		maxSpeed = script.maxSpeed;
		// Example: level 3 gives 44 + 3 = 47, costs 150 and is shown as "15000 Coins  3 of 10".
		script.maxSpeed = 44+timesPurchased;
		
		MaxSpeedLimit = 54;
			// locked was cleared at the top of Start; the cap check runs after all the branches.
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}
		
		if( car == "ShowVeBus"){
			script = GameObject.Find("VeBus").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("VeBusMaxSpeed", 0);
		maxSpeed = script.maxSpeed;
		// Example: level 12 gives 86 against a cap of 94, costs 600 and is shown as "60000 Coins
		// 12 of 20".
		script.maxSpeed = 74+timesPurchased;
		
		MaxSpeedLimit = 94;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 20";
			}
		}
		
		
		if( car == "ShowBronco"){
			script = GameObject.Find("Bronco").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("BroncoMaxSpeed", 0);
		maxSpeed = script.maxSpeed;
		script.maxSpeed = 50+timesPurchased;
		
		MaxSpeedLimit = 60;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins " + timesPurchased + " of 10";
			}
		}
		
		if( car == "ShowCoupe"){
			script = GameObject.Find("Sport Coupe").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("SportCoupeMaxSpeed", 0);
		maxSpeed = script.maxSpeed;
		script.maxSpeed = 80+timesPurchased;
		
		MaxSpeedLimit = 100;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 20";
			}
		}
		
		if( car == "ShowPickUp"){
			script = GameObject.Find("PickUp").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("PickupMaxSpeed", 0);
		maxSpeed = script.maxSpeed;
		script.maxSpeed = 60+timesPurchased;
		
		MaxSpeedLimit = 70;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}
		
		if( car == "ShowBigFoot"){
			script = GameObject.Find("BigFoot").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("BigFootMaxSpeed", 0);
		maxSpeed = script.maxSpeed;
		script.maxSpeed = 51+timesPurchased;
		
		MaxSpeedLimit = 61;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}
		
		if( car == "ShowMoto"){
			script = GameObject.Find("MotorCycle").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("MotoMaxSpeed", 0);
		maxSpeed = script.maxSpeed;
		script.maxSpeed = 50+timesPurchased;
		
		MaxSpeedLimit = 60;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}
		
		if( car == "ShowBike"){
			script = GameObject.Find("TestBike").GetComponent<Vehicle2D>(); 
		
			timesPurchased = PlayerPrefs.GetInt("BikeMaxSpeed", 0);
		maxSpeed = script.maxSpeed;
		script.maxSpeed = 30+timesPurchased;
		
		MaxSpeedLimit = 40;
			if( !locked){
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
		}		
		
		// Replaces the price label with "Maxed Out !". locked holds until the next Start, so
		// clicks until then show the same.
		if (script.maxSpeed >= MaxSpeedLimit ){
			locked = true;
			if( locked){
				UItext.text = "Maxed Out !" ;
				}
			}
	}
	
	void OnClick( ){
		Money = PlayerPrefs.GetInt( "coinsFound", 0  );
		// At level 0 Cost is 0, so the first level passes with any balance.
		if( !locked && Money >= Cost){	
				PlayerPrefs.SetInt ("coinsFound", Money - Cost);
				Money = Money - Cost;
			if( car == "ShowOldTruck"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("OldTruckMaxSpeed", timesPurchased + 1);
			}
			
			if( car == "ShowVeBus"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("VeBusMaxSpeed", timesPurchased + 1);
			}
			
			if( car == "ShowBronco"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("BroncoMaxSpeed", timesPurchased + 1);
			}
			if( car == "ShowCoupe"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("SportCoupeMaxSpeed", timesPurchased + 1);
			}
			if( car == "ShowPickUp"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("PickupMaxSpeed", timesPurchased + 1);
			}
			if( car == "ShowBigFoot"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("BigFootMaxSpeed", timesPurchased + 1);
			}
			
			if( car == "ShowMoto"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("MotoMaxSpeed", timesPurchased + 1);
			}
			if( car == "ShowBike"){
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt("BikeMaxSpeed", timesPurchased + 1);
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
		// With isMainScene off, Start runs once, so a bought level is saved but this object does
		// not apply it to the vehicle or the label.
		if( isMainScene){
		Start();
		}
	}
}
