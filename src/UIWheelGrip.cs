/*
 * Sells wheel-grip upgrades for the vehicle named by VehicleChoose.v2D, keeping a purchase count
 * for each vehicle in PlayerPrefs. Start reads that count and sets the tenacity of the vehicle's
 * Wheel2D components to a base plus 0.5 per purchase. It then writes either the next price or
 * "Maxed Out!" to the label. OnClick takes coins from coinsFound, stores the count plus one under
 * the same vehicle's key and advances the cached price. When isMainScene is set, WaitAndPrint
 * reruns Start one second later; each rerun starts it again, so wheels and label refresh about
 * once a second.
 */
using UnityEngine;
using System.Collections;
public class UIWheelGrip : MonoBehaviour {

	private string car;

	/// <summary>
	/// Label showing the next price and level, "Maxed Out!", or the result of the last click.
	/// </summary>
	public UILabel UItext;

	private int Money;

	private bool locked;

	private int Cost;

	/// <summary>
	/// Purchase count for the current vehicle, read from its PlayerPrefs key; 0 when the key has
	/// never been written.
	/// </summary>
	private int timesPurchased;
	private float WheelGripLimit;
	Vehicle2D script;

	private float Grip;
	private VehicleChoose currentVehicleScript;
	public Component[] Script;
	/// <summary>
	/// Set in the Inspector; WaitAndPrint reruns Start only when this is true.
	/// </summary>
	public bool isMainScene = false;
	// Use this for initialization
	void Start () {

		Money = PlayerPrefs.GetInt ("coinsFound", 0);
		locked = false;
		currentVehicleScript = GameObject.Find ("_Important").GetComponent<VehicleChoose>();
		// The vehicle is chosen by comparing this static string with the names below; if none
		// match, no wheels change and the label keeps its old text.
		car = VehicleChoose.v2D;
		// Started before the vehicle branches, so the rerun is scheduled even when no name
		// matches.
		StartCoroutine(WaitAndPrint());


		
		// Each branch repeats the same steps with its own scene object, key, base and limit; in
		// every branch the limit is the base plus 5.0, which is ten steps of 0.5.
		if (car == "ShowOldTruck") {
			
			// Collects every Wheel2D under the vehicle, and each of them gets the same tenacity.
			Script=GameObject.Find ("OldTruck").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("OldTruckWheelGrip", 0);

			foreach (Wheel2D wheel in Script) {
				wheel.tenacity = 1.4f + (timesPurchased * .5f);
				WheelGripLimit = 6.4f;
				// locked is cleared at the top of Start, so it holds for the vehicle shown now.
				if (wheel.tenacity >= WheelGripLimit) {
					locked = true;
				}
				if (!locked) {
					
					// Price is 50 per level already bought, so with no purchases Cost is 0.
					// Example: 3 purchases give tenacity 1.4 + 1.5 = 2.9 and Cost 150; the label
					// appends "00" and shows "15000 Coins  3 of 10", while OnClick deducts 150
					// from coinsFound.
					Cost = timesPurchased * 50;
					UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out!";
				}
			}



		}
		// Base 0.4 and limit 5.4, the same values used by the Coupe, PickUp, BigFoot, Moto and
		// Bike branches.
		if (car == "ShowVeBus") {

			Script=GameObject.Find ("VeBus").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("VeBusWheelGrip", 0);

			foreach (Wheel2D wheel in Script) {
				wheel.tenacity = .4f + (timesPurchased * .5f);
				WheelGripLimit = 5.4f;
				if (wheel.tenacity >= WheelGripLimit) {
					locked = true;
				}
				if (!locked) {
					
					Cost = timesPurchased * 50;
					UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out!";
				}
			}

		}
		if (car == "ShowBronco") {

			Script=GameObject.Find ("Bronco").GetComponentsInChildren<Wheel2D> (); 
		timesPurchased = PlayerPrefs.GetInt ("BroncoWheelGrip", 0);
	
		foreach (Wheel2D wheel in Script) {
			// Base 2.4 and limit 7.4, the highest grip values set in this file.
			wheel.tenacity = 2.4f + (timesPurchased * .5f);
				WheelGripLimit = 7.4f;
			if (wheel.tenacity >= WheelGripLimit) {
				locked = true;
			}
			if (!locked) {

				Cost = timesPurchased * 50;
			UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}
			if (locked) {
				UItext.text = "Maxed Out!";
			}
		}


		
		}
		if (car == "ShowCoupe") {

			Script=GameObject.Find ("Sport Coupe").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("SportCoupeWheelGrip", 0);
	
			foreach (Wheel2D wheel in Script) {
				wheel.tenacity = .4f + (timesPurchased * .5f);
				WheelGripLimit = 5.4f;
				if (wheel.tenacity >= WheelGripLimit) {
					locked = true;
				}
				if (!locked) {

					Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out!";
				}
			}
		

				
		}
		if (car == "ShowPickUp") {

			Script=GameObject.Find ("PickUp").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("PickupWheelGrip", 0);

			foreach (Wheel2D wheel in Script) {
				wheel.tenacity = .4f + (timesPurchased * .5f);
				WheelGripLimit = 5.4f;
				if (wheel.tenacity >= WheelGripLimit) {
					locked = true;
				}
				if (!locked) {

					Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out!";
				}
			}

			
			
		}
		if (car == "ShowBigFoot") {

			Script=GameObject.Find ("BigFoot").GetComponentsInChildren<Wheel2D> (); 
			timesPurchased = PlayerPrefs.GetInt ("BigFootWheelGrip", 0);

			foreach (Wheel2D wheel in Script) {
				wheel.tenacity = .4f + (timesPurchased * .5f);
				WheelGripLimit = 5.4f;
				if (wheel.tenacity >= WheelGripLimit) {
					locked = true;
				}
				if (!locked) {

					Cost = timesPurchased * 50;
					UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
				}
				if (locked) {
					UItext.text = "Maxed Out!";
				}
			}

			
		}
			if (car == "ShowMoto") {

				Script=GameObject.Find ("MotorCycle").GetComponentsInChildren<Wheel2D> (); 
				timesPurchased = PlayerPrefs.GetInt ("MotoWheelGrip", 0);
				
				foreach (Wheel2D wheel in Script) {
					wheel.tenacity = .4f + (timesPurchased * .5f);
					WheelGripLimit = 5.4f;
					if (wheel.tenacity >= WheelGripLimit) {
						locked = true;
					}
					if (!locked) {
						
						Cost = timesPurchased * 50;
						UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
					}
					if (locked) {
						UItext.text = "Maxed Out!";
					}
				}
				
				
			}
			if (car == "ShowBike") {

				Script=GameObject.Find ("TestBike").GetComponentsInChildren<Wheel2D> (); 
				timesPurchased = PlayerPrefs.GetInt ("BikeWheelGrip", 0);
				
				foreach (Wheel2D wheel in Script) {
					wheel.tenacity = .4f + (timesPurchased * .5f);
					WheelGripLimit = 5.4f;
					if (wheel.tenacity >= WheelGripLimit) {
						locked = true;
					}
					if (!locked) {
						
						Cost = timesPurchased * 50;
						UItext.text = "" + Cost + "00 Coins  " + timesPurchased+ " of 10";
					}
					if (locked) {
						UItext.text = "Maxed Out!";
					}
				}
				
				
			}

	
	}
	
	/// <summary>
	/// Runs when the button is clicked, and works on the car, Cost and locked values that Start
	/// left.
	/// </summary>
	void OnClick() {
		
		
		// Price and lock come from the last Start. A purchase moves timesPurchased and Cost on,
		// so a second click buys the next level; the wheels change only when Start runs again.
		// The balance is read again, since other buttons spend coins too.
		Money = PlayerPrefs.GetInt ("coinsFound", 0);
		// Nothing is spent when the grip is maxed out or the balance is short; the else branch
		// tells which of the two blocked the purchase.
		if (!locked && Money >= Cost ) {
			PlayerPrefs.SetInt ("coinsFound", Money - Cost); 
			Money = Money - Cost;

				// Each vehicle's count is kept under its own key, the same key Start reads for
				// that vehicle.
				if (car == "ShowOldTruck") {
					UItext.text = "Leveled Up!";
					PlayerPrefs.SetInt ("OldTruckWheelGrip", timesPurchased +1); 
				
				} 
				
				if (car == "ShowVeBus") {
					UItext.text = "Leveled Up!";
					PlayerPrefs.SetInt ("VeBusWheelGrip", timesPurchased +1); 
				
				} 
				if (car == "ShowBronco") {
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt ("BroncoWheelGrip", timesPurchased +1); 
				
				} 
				
				if (car == "ShowCoupe") {
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt ("SportCoupeWheelGrip", timesPurchased +1); 
				
				} 
				if (car == "ShowPickUp") {
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt ("PickupWheelGrip", timesPurchased +1); 
				
				} 
				
				if (car == "ShowBigFoot") {
				UItext.text = "Leveled Up!";
				PlayerPrefs.SetInt ("BigFootWheelGrip", timesPurchased +1); 
				
				} 
				
				if (car == "ShowMoto") {
					UItext.text = "Leveled Up!";
					PlayerPrefs.SetInt ("MotoWheelGrip", timesPurchased +1); 
					
				} 
				if (car == "ShowBike") {
					UItext.text = "Leveled Up!";
					PlayerPrefs.SetInt ("BikeWheelGrip", timesPurchased +1); 
					
				} 
				timesPurchased = timesPurchased + 1;
				Cost = timesPurchased * 50;

		} else {
			UItext.text = locked ? "Maxed Out!" : "You Need More Coins!";
		}
	}
	/// <summary>
	/// Waits one second and then reruns Start in the main scene. Since Start starts this coroutine
	/// again, the rerun repeats, and a "Leveled Up!" message is replaced by the new price within
	/// about a second.
	/// </summary>
	IEnumerator WaitAndPrint() {
		yield return new WaitForSeconds(1f);
		if (isMainScene) {
			Start ();
		}
	}
}
