/*
 * Sells wheel-size upgrades for the vehicle named by VehicleChoose.v2D, keeping a purchase count
 * for each vehicle in PlayerPrefs. Start reads the count, sets the size of the vehicle's Wheel2D
 * components to a base plus a per-vehicle step for each purchase, and shows the price or "Maxed
 * Out !". OnClick spends coinsFound and stores the count plus one. When isMainScene is true,
 * WaitAndPrint reruns Start every second, so bought levels reach the wheels.
 */
using UnityEngine;
using System.Collections;
public class UIWheelSize : MonoBehaviour {
	
	private string car;
	
	/// <summary>
	/// Label showing the next price and level, "Maxed Out !", or the result of the last click.
	/// </summary>
	public UILabel UItext;
	
	private int Money;

	private bool locked;
	
	private int Cost;

	/// <summary>
	/// Purchase count for the current vehicle from its PlayerPrefs key; 0 when the key is absent.
	/// </summary>
	private int timesPurchased;
	private float WheelSizeLimit;
	Vehicle2D script;
	
	private float Size;
	private VehicleChoose currentVehicleScript;
	public Component[] Script;
	/// <summary>
	/// Set in the Inspector; WaitAndPrint reruns Start only when it is true.
	/// </summary>
	public bool isMainScene = false;
	void Start () {
		// Scheduled first, so the one-second rerun happens whichever vehicle is shown, or if none
		// is.
		StartCoroutine(WaitAndPrint());
		Money = PlayerPrefs.GetInt ("coinsFound", 0);
		locked = false;
		currentVehicleScript = GameObject.Find ("_Important").GetComponent<VehicleChoose>();
		// Selects the branch by exact string match; with no match, the wheels and label stay as
		// they were.
		car = VehicleChoose.v2D;
		// Each branch uses its own scene object, key, base and step; in every branch the limit
		// sits ten steps above the base.
		if (car == "ShowOldTruck") {

			// Every Wheel2D under the vehicle receives the same size.
			Script=GameObject.Find ("OldTruck").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("OldTruckWheelSize", 0);

			foreach (Wheel2D wheel in Script) {
				wheel.size = 1.24f + (timesPurchased * .05f);
				WheelSizeLimit = 1.74f;
				// locked is reset at the top of Start, so "Maxed Out !" holds for the vehicle shown.
				if (wheel.size >= WheelSizeLimit) {
					locked = true;
				}
				if (!locked) {
					
					// Price is 50 per level already bought, so with no purchases Cost is 0.
					// Example: the OldTruck with 4 purchases gets size 1.24 + 0.20 = 1.44 and Cost
					// 200, and the label shows "20000 Coins  4 of 10".
					Cost = timesPurchased * 50;
					UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out !";
				}
			}
			
			
		}
		if (car == "ShowVeBus") {

			Script=GameObject.Find ("VeBus").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("VeBusWheelSize", 0);

			foreach (Wheel2D wheel in Script) {
				// Step 0.02 from base 0.44, so ten steps reach the 0.64 limit; the Coupe, Moto and
				// Bike also use 0.02 steps.
				wheel.size = 0.44f + (timesPurchased * .02f);
				WheelSizeLimit = 0.64f;
				if (wheel.size >= WheelSizeLimit) {
					locked = true;
				}
				if (!locked) {
					
					Cost = timesPurchased * 50;
					UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out !";
				}
			}
			
		}
		if (car == "ShowBronco") {

			Script=GameObject.Find ("Bronco").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("BroncoWheelSize", 0);
			
			foreach (Wheel2D wheel in Script) {
				wheel.size = 1.24f + (timesPurchased * .05f);
				WheelSizeLimit = 1.74f;
				if (wheel.size >= WheelSizeLimit) {
					locked = true;
				}
				if (!locked) {
					
					Cost = timesPurchased * 50;
					UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out !";
				}
			}
			
			
		}
		if (car == "ShowCoupe") {

			Script=GameObject.Find ("Sport Coupe").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("SportCoupeWheelSize", 0);
			
			foreach (Wheel2D wheel in Script) {
				wheel.size = 0.63f + (timesPurchased * .02f);
				WheelSizeLimit = 0.83f;
				if (wheel.size >= WheelSizeLimit) {
					locked = true;
				}
				if (!locked) {
					
					Cost = timesPurchased * 50;
					UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out !";
				}
			}
			
			
			
		}
		if (car == "ShowPickUp") {
			
			Script=GameObject.Find ("PickUp").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("PickupWheelSize", 0);
			
			foreach (Wheel2D wheel in Script) {
				// Step 0.03, the only vehicle here with this step: 1.0 plus ten steps gives the
				// 1.3 limit.
				wheel.size = 1f + (timesPurchased * .03f);
				WheelSizeLimit = 1.3f;
				if (wheel.size >= WheelSizeLimit) {
					locked = true;
				}
				if (!locked) {
					
					Cost = timesPurchased * 50;
					UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out !";
				}
			}
			
			
			
		}
		if (car == "ShowBigFoot") {
			
			Script=GameObject.Find ("BigFoot").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("BigFootWheelSize", 0);
			
			foreach (Wheel2D wheel in Script) {
				// Step 0.05 from the smaller base 0.8 reaches 1.3, the same limit as the PickUp.
				wheel.size = .8f + (timesPurchased * .05f);
				WheelSizeLimit = 1.3f;
				if (wheel.size >= WheelSizeLimit) {
					locked = true;
				}
				if (!locked) {
					
					Cost = timesPurchased * 50;
					UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out !";
				}
			}
			
			
			
		}
		if (car == "ShowMoto") {
			
			Script=GameObject.Find ("MotorCycle").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("MotoWheelSize", 0);
			
			foreach (Wheel2D wheel in Script) {
				wheel.size = 1f + (timesPurchased * .02f);
				WheelSizeLimit = 1.2f;
				if (wheel.size >= WheelSizeLimit) {
					locked = true;
				}
				if (!locked) {
					
					Cost = timesPurchased * 50;
					UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out !";
				}
			}
			
			
			
		}
		if (car == "ShowBike") {
			
			Script=GameObject.Find ("TestBike").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("BikeWheelSize", 0);
			
			foreach (Wheel2D wheel in Script) {
				wheel.size = 1f + (timesPurchased * .02f);
				WheelSizeLimit = 1.2f;
				if (wheel.size >= WheelSizeLimit) {
					locked = true;
				}
				if (!locked) {
					
					Cost = timesPurchased * 50;
					UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out !";
				}
			}
			
			
			
		}
		
		
	}
	
	/// <summary>
	/// Runs on a button click, using the car, Cost and locked values from the last Start.
	/// </summary>
	void OnClick() {
		
		
		// Uses Cost and locked from the last Start. A purchase moves timesPurchased and Cost on, so
		// a second click buys the next level; the wheels change only after Start runs again. The
		// balance is read again, since other buttons spend coins too.
		Money = PlayerPrefs.GetInt ("coinsFound", 0);
		// Spends only when not maxed out and the balance covers Cost; otherwise the else branch
		// reports which condition failed.
		if (!locked && Money >= Cost ) {
				PlayerPrefs.SetInt ("coinsFound", Money - Cost); 
				Money = Money - Cost;
				
				// Each vehicle writes its own key, the same one Start reads, so levels are counted
				// per vehicle.
				if (car == "ShowOldTruck") {
					UItext.text = "Leveled Up!";
					PlayerPrefs.SetInt ("OldTruckWheelSize", timesPurchased +1); 
					
				} 
				
				if (car == "ShowVeBus") {
					UItext.text = "Leveled Up!";
					PlayerPrefs.SetInt ("VeBusWheelSize", timesPurchased +1); 
					
				} 
				if (car == "ShowBronco") {
					UItext.text = "Leveled Up!";
					PlayerPrefs.SetInt ("BroncoWheelSize", timesPurchased +1); 
					
				} 
				
				if (car == "ShowCoupe") {
					UItext.text = "Leveled Up!";
					PlayerPrefs.SetInt ("SportCoupeWheelSize", timesPurchased +1); 
					
				} 
				if (car == "ShowPickUp") {
					UItext.text = "Leveled Up!";
					PlayerPrefs.SetInt ("PickupWheelSize", timesPurchased +1); 
					
				} 
				
				if (car == "ShowBigFoot") {
					UItext.text = "Leveled Up!";
					PlayerPrefs.SetInt ("BigFootWheelSize", timesPurchased +1); 
					
				} 
				
				if (car == "ShowMoto") {
					UItext.text = "Leveled Up!";
					PlayerPrefs.SetInt ("MotoWheelSize", timesPurchased +1); 
					
				} 
				if (car == "ShowBike") {
					UItext.text = "Leveled Up!";
					PlayerPrefs.SetInt ("BikeWheelSize", timesPurchased +1); 
					
				} 
				timesPurchased = timesPurchased + 1;
				Cost = timesPurchased * 50;
				
		} else {
			UItext.text = locked ? "Maxed Out !" : "You Need More Coins!";
		}
	}
	/// <summary>
	/// Waits one second and then reruns Start in the main scene. Since Start starts this coroutine
	/// again, the refresh repeats about once a second.
	/// </summary>
	IEnumerator WaitAndPrint() {
		yield return new WaitForSeconds(1f);
		if (isMainScene) {
			Start ();
		}
	}
}
