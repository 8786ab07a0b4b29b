/*
 * Sells suspension-damper upgrades for whichever vehicle the static VehicleChoose.v2D names. Start
 * reads that vehicle's saved purchase count and sets every Wheel2D damper under the vehicle object
 * to a base plus a per-purchase step. It then shows either the next price with the count, or a
 * maxed-out label once the damper reaches its limit. OnClick spends coins and writes the count
 * plus one to the vehicle's key. Start, rerun each second in the main scene, then applies it to
 * the wheels.
 */
using UnityEngine;
using System.Collections;

public class UIDampening : MonoBehaviour {

    /// <summary>
    /// Name of the shown vehicle as read from VehicleChoose.v2D. OnClick uses it to pick the save
    /// key, so Start must have set it first.
    /// </summary>
    string car;
	public UILabel UItext;
    int Money;
    /// <summary>
    /// Set when the damper has reached DampeningLimit; it blocks purchases and replaces the price
    /// with the maxed label.
    /// </summary>
    bool locked = false;
    int Cost ;
    /// <summary>
    /// Upgrade count saved under the vehicle's key; it sets both the damper value and the price.
    /// </summary>
    int timesPurchased;
    VehicleChoose currentVehicleScript;
	/// <summary>
	/// Receives the Wheel2D components under the shown vehicle; the loops cast each entry back to
	/// Wheel2D.
	/// </summary>
	public Component [] Script;
    /// <summary>
    /// Damper value at which the upgrade counts as maxed; each branch sets its own.
    /// </summary>
    float DampeningLimit;
    public bool isMainScene = false;
	
	void Start(){

        StartCoroutine(WaitAndPrint());
        Money = PlayerPrefs.GetInt("coinsFound", 0);
        locked = false;
        // Start needs an object named _Important carrying VehicleChoose. GameObject.Find returns
        // null otherwise, and this call then throws.
        currentVehicleScript = GameObject.Find("_Important").GetComponent<VehicleChoose>();

        car = VehicleChoose.v2D;
        
        // Each branch follows the same pattern with its own object name, save key, base damper,
        // step and limit. Only the branch whose name matches the shown vehicle runs.
        if (car == ("ShowOldTruck"))
        {
                Script = GameObject.Find("OldTruck").GetComponentsInChildren(typeof(Wheel2D));
                timesPurchased = PlayerPrefs.GetInt("OldTruckDampening",0); 
                foreach(Wheel2D wheelScript in Script)
                {
                    // Damper is base plus count times step. Four purchases give 0 + 4 × 2.5 = 10,
                    // and ten give 25, which meets the limit of 25 and maxes the upgrade.
                    wheelScript.suspension.Damper = (0 + (timesPurchased * 2.5f));
                    DampeningLimit = 25f;


                    if(wheelScript.suspension.Damper >= DampeningLimit)
                    { 
                    // locked is cleared at the top of Start, so it holds for the vehicle shown now.
                    locked = true; 
                    }

                         // Price is 50 per purchase already made, so at count 0 the price is 0,
                         // and at count 3 it is 150. The label appends two zeros, reading "15000
                         // Coins  3 of 10".
                         if (!locked)
                         { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                         }

                         if (locked)
                         { UItext.text = "Maxed Out !" ;}
            }
        }
        
        if (car == ("ShowVeBus"))
        {
                Script = GameObject.Find("VeBus").GetComponentsInChildren(typeof(Wheel2D));
                timesPurchased = PlayerPrefs.GetInt("VeBusDampening",0);
                foreach(Wheel2D wheelScript in Script)
                {
                     // The bus starts at 23.9 and each purchase adds 5, so two purchases give 33.9
                     // against a limit of 73.9.
                     wheelScript.suspension.Damper =(23.9f+ (timesPurchased * 5)); 
                     DampeningLimit = 73.9f;
                    
                     if (wheelScript.suspension.Damper >= DampeningLimit)
                    { locked = true; }

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }

                     if (locked)
                     { UItext.text = "Maxed Out !"; }	
                }
        }


        if (car == ("ShowBronco"))
        {
                Script = GameObject.Find("Bronco").GetComponentsInChildren(typeof(Wheel2D));
                timesPurchased = PlayerPrefs.GetInt("BroncoDampening",0);
                foreach(Wheel2D wheelScript in Script)
                {
                     // Same 0 base, 2.5 step and limit of 25 as the old truck, so it also maxes at
                     // ten purchases.
                     wheelScript.suspension.Damper = (0 + (timesPurchased * 2.5f));  
                     DampeningLimit = 25f;
                    
                     if (wheelScript.suspension.Damper >= DampeningLimit)
                    { locked = true; }

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }

                     if (locked)
                     { UItext.text = "Maxed Out !"; }	  
                }
        }

        if (car == ("ShowCoupe"))
        {
                Script = GameObject.Find("Sport Coupe").GetComponentsInChildren(typeof(Wheel2D));
                timesPurchased = PlayerPrefs.GetInt("SportCoupeDampening",0);
                foreach(Wheel2D wheelScript in Script)
                {
                     // The coupe starts at 25 and steps by 2.5, reaching its limit of 50 after ten
                     // purchases.
                     wheelScript.suspension.Damper = (25f + (timesPurchased * 2.5f));   
                     DampeningLimit = 50f;
                     
                     if (wheelScript.suspension.Damper >= DampeningLimit)
                    { locked = true; }

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }

                     if (locked)
                     { UItext.text = "Maxed Out !"; }	 
                }
        }


        if (car == ("ShowPickUp"))
        {
                Script = GameObject.Find("PickUp").GetComponentsInChildren(typeof(Wheel2D));
                timesPurchased = PlayerPrefs.GetInt("PickupDampening",0);
                foreach(Wheel2D wheelScript in Script)
                {
                     wheelScript.suspension.Damper =(0 + (timesPurchased * 2.5f));  
                     DampeningLimit = 25f;
                    
                     if (wheelScript.suspension.Damper >= DampeningLimit)
                    { locked = true; }

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }

                     if (locked)
                     { UItext.text = "Maxed Out !"; }
	  
                }
        }
	
        
        
        
         if (car == ("ShowBigFoot"))
        {
                Script = GameObject.Find("BigFoot").GetComponentsInChildren(typeof(Wheel2D));
                timesPurchased = PlayerPrefs.GetInt("BigFootDampening",0);
                foreach(Wheel2D wheelScript in Script)
                {
                     wheelScript.suspension.Damper = (0 + (timesPurchased * 2.5f));   
                     DampeningLimit = 25f;
                    
                     if (wheelScript.suspension.Damper >= DampeningLimit)
                    { locked = true; }

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }

                     if (locked)
                     { UItext.text = "Maxed Out !"; }
	  
                }
        }
        

        if (car == ("ShowMoto"))
        {
                Script = GameObject.Find("MotorCycle").GetComponentsInChildren(typeof(Wheel2D));
                timesPurchased = PlayerPrefs.GetInt("MotoDampening",0);
                foreach(Wheel2D wheelScript in Script)
                {
                     // The integer 1 + count × 5 is converted to the float damper; ten purchases
                     // give 51, the limit.
                     wheelScript.suspension.Damper =(1 + (timesPurchased * 5));  
                     DampeningLimit = 51f; 
                    
                     if (wheelScript.suspension.Damper >= DampeningLimit)
                    { locked = true; }

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }

                     if (locked)
                     { UItext.text = "Maxed Out !"; }
	  
                }
        }

        if (car == ("ShowBike"))
        {
          
                Script = GameObject.Find("TestBike").GetComponentsInChildren(typeof(Wheel2D));
                timesPurchased = PlayerPrefs.GetInt("BikeDampening",0);
                foreach(Wheel2D wheelScript in Script)
                {
                     // Starts at 1 with a 2.5 step; count 10 gives 26, which maxes it out.
                     wheelScript.suspension.Damper = (1 + (timesPurchased * 2.5f));    
                     DampeningLimit = 26f;
                    
                     if (wheelScript.suspension.Damper >= DampeningLimit)
                    { locked = true; }

                     if (!locked)
                     { Cost = (timesPurchased) * 50;
                         UItext.text = "" + Cost + "00 Coins " + " " + timesPurchased + " of 10";
                     }

                     if (locked)
                     { UItext.text = "Maxed Out !"; }
	  
                }
        }

	}
	
	
	void OnClick() { 

        // The balance is read again here, since other buttons spend coins too; the damper and label
        // follow the new count only when Start runs again.
        Money = PlayerPrefs.GetInt("coinsFound", 0);
        // Either condition holds the purchase back. A maxed upgrade is refused even with enough
        // coins, and the else label tells the two cases apart.
        if ((locked == false) && Money >= Cost)
        {
            // The balance is lowered once, before the count is saved. Only the branch matching car
            // writes a new count.
            PlayerPrefs.SetInt("coinsFound", (Money - Cost));

             if (car == ("ShowOldTruck"))
             { 
                  UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("OldTruckDampening", (timesPurchased +1)) ; 
             }
             if (car == ("ShowVeBus"))
             { 
                  UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("VeBusDampening", (timesPurchased +1)); 
             }

             if (car == ("ShowBronco"))
             {
                  UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("BroncoDampening", (timesPurchased +1)); 
             }

             if (car == ("ShowCoupe"))
             { 
                 UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("SportCoupeDampening", (timesPurchased +1)) ; 
             }
             if (car ==("ShowPickUp"))
             { 
                  UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("PickupDampening", (timesPurchased +1)); 
             }

             if (car ==("ShowBigFoot"))
             { 
                  UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("BigFootDampening", (timesPurchased +1)); 
             }

             if (car ==("ShowMoto"))
             { 
                  UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("MotoDampening", (timesPurchased +1)); 
             }

             if (car ==("ShowBike"))
             { 
                  UItext.text = "Leveled Up!";  PlayerPrefs.SetInt("BikeDampening", (timesPurchased +1)); 
             }
             // A second click before the refresh buys the next level at its price.
             timesPurchased = timesPurchased + 1;
             // Price after this purchase: from count 3 the saved count becomes 4, and the next
             // click costs 200.
             Cost = (timesPurchased) * 50;

        }
        else
        {
            UItext.text = locked ? "Maxed Out !" : "You Need More Coins!";
        }
     }
    /// <summary>
    /// Reruns Start after a second only in the main scene. Each run starts one new wait, so the
    /// refresh repeats every second there and happens once elsewhere.
    /// </summary>
    IEnumerator WaitAndPrint()
    {
        yield return new WaitForSeconds(1.0f);
        if (isMainScene)
        { Start(); }
    }
}
