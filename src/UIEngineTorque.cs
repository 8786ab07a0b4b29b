/*
 * Sells engine-torque upgrades for the vehicle named by the static VehicleChoose.v2D. Start reads
 * the saved count for that vehicle and sets its Vehicle2D torque to a base plus the count. It
 * shows the next price with the count, then replaces the label with a maxed-out message once
 * torque reaches the limit. OnClick spends coins and saves the count plus one. The torque only
 * changes when Start runs again, which WaitAndPrint does each second in the main scene.
 */
using UnityEngine;
using System.Collections;

public class UIEngineTorque : MonoBehaviour {

    string car;
	public UILabel UItext;
    int Money;
    /// <summary>
    /// Cleared at the top of each Start and set only by the limit check at its end.
    /// </summary>
    bool locked = false;
    int Cost ;
	/// <summary>
	/// Torque at which the upgrade is maxed. Each vehicle's limit is its base plus 10, or plus 20
	/// for the bus and coupe.
	/// </summary>
	int TorqueLimit;
	int timesPurchased;
	/// <summary>
	/// Receives the vehicle's torque before Start overwrites it.
	/// </summary>
	float torque;
	public bool isMainScene = false;
	
	/// <summary>
	/// Vehicle2D on the shown vehicle. The limit check after the branches reads it, so one branch
	/// must have matched in this or an earlier run.
	/// </summary>
	Vehicle2D script;
	
    VehicleChoose currentVehicleScript;
	

	
	void Start(){



        
        Money = PlayerPrefs.GetInt("coinsFound", 0);
        locked = false;
        // Start needs an object named _Important carrying VehicleChoose. GameObject.Find returns
        // null otherwise, and this call then throws.
        currentVehicleScript = GameObject.Find("_Important").GetComponent<VehicleChoose>();
        StartCoroutine(WaitAndPrint());
        car = VehicleChoose.v2D;
        
        if (car == ("ShowOldTruck"))
        {
                script = GameObject.Find("OldTruck").GetComponent<Vehicle2D>();
                timesPurchased = PlayerPrefs.GetInt("OldTruckTorgue",0);
                torque = script.torque;  
                // Torque grows by 1 per purchase: three purchases give 47 + 3 = 50, and ten give
                // 57, the limit.
                script.torque = 47 + timesPurchased;
                TorqueLimit = 57;

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }
            
        }
        
        if (car == ("ShowVeBus"))
        {
                script = GameObject.Find("VeBus").GetComponent<Vehicle2D>();
                timesPurchased = PlayerPrefs.GetInt("VeBusTorgue",0);
                torque = script.torque;  
                // The bus steps from 70 up to a limit of 90, so its label counts to 20.
                script.torque = 70 + timesPurchased;
                TorqueLimit = 90;

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 20";
                     }
                
        }


        if (car == ("ShowBronco"))
        {
                script = GameObject.Find("Bronco").GetComponent<Vehicle2D>();
                timesPurchased = PlayerPrefs.GetInt("BroncoTorgue",0);
                torque = script.torque;
                script.torque = 89 + timesPurchased;  
                TorqueLimit = 99;

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }
                
        }

        if (car == ("ShowCoupe"))
        {
                script = GameObject.Find("Sport Coupe").GetComponent<Vehicle2D>();
                timesPurchased = PlayerPrefs.GetInt("SportCoupeTorgue",0);
                torque = script.torque;
                // The coupe steps from 80 to 100, so its label also counts to 20.
                script.torque = 80 + timesPurchased;
                TorqueLimit = 100;

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 20";
                     }
                
        }


        if (car == ("ShowPickUp"))
        {
                script = GameObject.Find("PickUp").GetComponent<Vehicle2D>();
                timesPurchased = PlayerPrefs.GetInt("PickupTorgue",0);
                torque = script.torque;  
                // The pickup runs from 56 to 66 over ten purchases.
                script.torque = 56 + timesPurchased;
                TorqueLimit = 66;

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }
                
        }
	
        
        
        
         if (car == ("ShowBigFoot"))
        {
                script = GameObject.Find("BigFoot").GetComponent<Vehicle2D>();
                timesPurchased = PlayerPrefs.GetInt("BigFootTorgue",0);
                torque = script.torque;  
                script.torque = 70 + timesPurchased;
                TorqueLimit = 80;

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }
                
        }
        

        if (car == ("ShowMoto"))
        {
                 script = GameObject.Find("MotorCycle").GetComponent<Vehicle2D>();
                 timesPurchased = PlayerPrefs.GetInt("MotoTorgue",0);
                 torque = script.torque;  
                 script.torque = 85 + timesPurchased;
                TorqueLimit = 95;

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }
                
        }

        if (car == ("ShowBike"))
        {
                script = GameObject.Find("TestBike").GetComponent<Vehicle2D>();
                timesPurchased = PlayerPrefs.GetInt("BikeTorgue",0);
                torque = script.torque;  
                // The bike runs from 30 to a limit of 40.
                script.torque = 30 + timesPurchased;
                TorqueLimit = 40;

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }
                
        }
	
		// Runs after the branch label, so "Maxed Out !" replaces the price; locked is cleared at
		// the top of Start, so it holds for the vehicle shown now.
		if (script.torque >= TorqueLimit ){locked =true; if(locked){ UItext.text = "Maxed Out !";}

		}
	}
	
	
	void OnClick() { 

        // The stored count rises here; the torque follows only when Start rereads it. The balance
        // is read again, since other buttons spend coins too.
        Money = PlayerPrefs.GetInt("coinsFound", 0);
        // A maxed upgrade ignores clicks without changing the label. Otherwise the balance decides
        // between buying and the coins message.
        if (locked == false)
        {
            if (Money >= Cost)
            {

                 // Coins are spent once; then only the branch matching car saves the new count.
                 PlayerPrefs.SetInt("coinsFound", (Money - Cost));
                 Money = Money - Cost;

                 if(car == ("ShowOldTruck"))
                 {UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("OldTruckTorgue", (timesPurchased +1));} 

                 if(car == ("ShowVeBus"))
                 {UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("VeBusTorgue", (timesPurchased +1));}  
                 
                 if(car == ("ShowVeBus"))
                 {UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("VeBusTorgue", (timesPurchased +1));}

                 if (car == ("ShowBronco"))
                 {UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("BroncoTorgue", (timesPurchased +1));} 

                 if (car == ("ShowCoupe"))
                 {UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("SportCoupeTorgue", (timesPurchased +1));} 

                 if (car ==("ShowPickUp"))
                 {UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("PickupTorgue", (timesPurchased +1));} 

                 if (car ==("ShowBigFoot"))
                 {UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("BigFootTorgue", (timesPurchased +1));} 

                 if (car ==("ShowMoto"))
                 {UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("MotoTorgue", (timesPurchased +1));} 

                 if (car ==("ShowBike"))
                 {UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("BikeTorgue", (timesPurchased +1));} 

                 // A second click before the refresh buys the next level at its price.
                 timesPurchased = timesPurchased + 1;
                 // From count 3, the saved count becomes 4 and the next price is 200.
                 Cost = (timesPurchased) * 50;
            }

            else
            {
                // Shown only when the upgrade is not maxed and the re-read balance is below Cost.
                UItext.text = "You Need More Coins!";
            }
		}
    }
    /// <summary>
    /// Repeats Start each second in the main scene only. Each Start starts one new wait, so a
    /// single loop runs.
    /// </summary>
    IEnumerator WaitAndPrint()
    {
        yield return new WaitForSeconds(1.0f);
        if (isMainScene)
        { Start(); }
    }
}
