/*
 * Sells weight-reduction levels for the vehicle named in VehicleChoose.v2D, keeping a purchase
 * count per vehicle and the coin balance in PlayerPrefs. Start reads the count, sets that
 * vehicle's Vehicle2D mass to a fixed base minus the count, and writes either the next price or
 * "Maxed Out !" to the label. OnClick spends coins and saves the incremented count, leaving the
 * mass change to the next Start pass. In the main scene WaitAndPrint reruns Start after a second,
 * so the label and mass catch up with purchases made there.
 */
using UnityEngine;
using System.Collections;

public class UIWeightReduction : MonoBehaviour
{
    private string car;
    public UILabel UItext;
    private int Money;
    private bool locked;
    /// <summary>
    /// Price of the next level, always timesPurchased * 50; with 3 levels bought it is 150, and
    /// with none bought it is 0.
    /// </summary>
    private int Cost;

    /// <summary>
    /// Mass floor for the selected vehicle; once the mass reaches it, Start locks the button.
    /// </summary>
    private int MinWeight;
    private int timesPurchased;
    private float weight;

    private Vehicle2D script;
    /// <summary>
    /// When true, the one-second refresh chain through WaitAndPrint keeps running.
    /// </summary>
    public bool isMainScene;

    VehicleChoose currentVehicleScript;

    // Use this for initialization
    void Start()
    {
        Money = PlayerPrefs.GetInt("coinsFound", 0);
        locked = false;
        currentVehicleScript = GameObject.Find("_Important").GetComponent<VehicleChoose>();
        // Each pass of Start begins a new wait, so in the main scene this forms a loop that
        // refreshes about once a second.
        StartCoroutine(WaitAndPrint());
        // The string chosen here decides which single branch below runs and which PlayerPrefs key
        // is used.
        car = VehicleChoose.v2D;
        if (car == "ShowOldTruck")
        {
            script = GameObject.Find("OldTruck").GetComponent<Vehicle2D>();
            timesPurchased = PlayerPrefs.GetInt("OldTruckWeightReduction", 0);
            weight = script.mass;
			// The mass is set from a fixed base rather than from its current value, so repeated
			// Start passes don't stack reductions; 3 levels gives 30 - 3 = 27, and 10 levels
			// reaches the floor of 20.
			script.mass = 30 - timesPurchased;
            MinWeight = 20;
         
            if (locked == false)
            {
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
            }

        }

        if (car == "ShowVeBus")
        {
            script = GameObject.Find("VeBus").GetComponent<Vehicle2D>();
            timesPurchased = PlayerPrefs.GetInt("VeBusWeightReduction", 0);
            weight = script.mass;
			script.mass = 38 - timesPurchased;
            MinWeight = 28;
            
            if (locked == false)
            {
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
            }

        }

        if (car == "ShowBronco")
        {
            script = GameObject.Find("Bronco").GetComponent<Vehicle2D>();
            timesPurchased = PlayerPrefs.GetInt("BroncoWeightReduction", 0);
            weight = script.mass;
			script.mass = 30 - timesPurchased;
            MinWeight = 20;
         
            if (locked == false)
            {
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
            }

        }

        if (car == "ShowCoupe")
        {
            script = GameObject.Find("Sport Coupe").GetComponent<Vehicle2D>();
            timesPurchased = PlayerPrefs.GetInt("SportCoupeWeightReduction", 0);
            weight = script.mass;
			// This vehicle runs from 40 down to 20, so its label counts to 20 levels instead of
			// 10.
			script.mass = 40 - timesPurchased;
            MinWeight = 20;
          
            if (locked == false)
            {
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 20";
            }

        }

        if (car == "ShowPickUp")
        {
            script = GameObject.Find("PickUp").GetComponent<Vehicle2D>();
            timesPurchased = PlayerPrefs.GetInt("PickupWeightReduction", 0);
            weight = script.mass;
			// Base 23 with floor 13 gives ten levels, matching the "of 10" label.
			script.mass = 23 - timesPurchased;
            MinWeight = 13;
         
            if (locked == false)
            {
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
            }

        }

        if (car == "ShowBigFoot")
        {
            script = GameObject.Find("BigFoot").GetComponent<Vehicle2D>();
            timesPurchased = PlayerPrefs.GetInt("BigFootWeightReduction", 0);
            weight = script.mass;
			script.mass = 20 - timesPurchased;

			MinWeight = 10;
         
            if (locked == false)
            {
			Cost = timesPurchased * 50;
			UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
            }

        }

        if (car == "ShowMoto")
        {
            script = GameObject.Find("MotorCycle").GetComponent<Vehicle2D>();
            timesPurchased = PlayerPrefs.GetInt("MotoWeightReduction", 0);
            weight = script.mass;
			script.mass = 20 - timesPurchased;
			MinWeight = 10;
          
			if (locked == false)
			{
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}

        }

        if (car == "ShowBike")
        {
            script = GameObject.Find("TestBike").GetComponent<Vehicle2D>();
            timesPurchased = PlayerPrefs.GetInt("BikeWeightReduction", 0);
            weight = script.mass;
			script.mass = 20 - timesPurchased;
			MinWeight = 10;
         
			if (locked == false)
			{
				Cost = timesPurchased * 50;
				UItext.text = "" + Cost + "00 Coins  " + timesPurchased + " of 10";
			}

        }

		// The floor check runs after every branch, so it replaces the price text once the mass
		// reaches MinWeight. Once set, locked stays true until the next pass of Start.
		if (script.mass <= MinWeight)
		{
			locked = true;

			if (locked == true)
			{
				UItext.text = "Maxed Out !";
			}
		}
    }

    void OnClick()
    {
        // Cost and timesPurchased come from the last refresh and are moved on after a purchase,
        // so clicking again before the next refresh buys the next level at its price. The balance
        // is read again, since other buttons spend coins too.
        Money = PlayerPrefs.GetInt("coinsFound", 0);
        // locked and Cost are from the last refresh; with 200 coins and Cost 150 the purchase goes
        // through and leaves 50.
        if (locked == false && Money >= Cost)
        {
            PlayerPrefs.SetInt("coinsFound", Money - Cost);
            Money = Money - Cost;
            
            if (car == "ShowOldTruck")
            {
                UItext.text = "Leveled Up!";
                // Only the count is saved here; the lighter mass is applied when Start next runs.
                PlayerPrefs.SetInt("OldTruckWeightReduction", timesPurchased + 1);
            }

            if (car == "ShowVeBus")
            {
                UItext.text = "Leveled Up!";
                PlayerPrefs.SetInt("VeBusWeightReduction", timesPurchased + 1);
            }

            if (car == "ShowBronco")
            {
                UItext.text = "Leveled Up!";
                PlayerPrefs.SetInt("BroncoWeightReduction", timesPurchased + 1);
            }

            if (car == "ShowCoupe")
            {
                UItext.text = "Leveled Up!";
                PlayerPrefs.SetInt("SportCoupeWeightReduction", timesPurchased + 1);
            }

            if (car == "ShowPickUp")
            {
                UItext.text = "Leveled Up!";
                PlayerPrefs.SetInt("PickupWeightReduction", timesPurchased + 1);
            }

            if (car == "ShowBigFoot")
            {
                UItext.text = "Leveled Up!";
                PlayerPrefs.SetInt("BigFootWeightReduction", timesPurchased + 1);
            }

            if (car == "ShowMoto")
            {
                UItext.text = "Leveled Up!";
                PlayerPrefs.SetInt("MotoWeightReduction", timesPurchased + 1);
            }

            if (car == "ShowBike")
            {
                UItext.text = "Leveled Up!";
                PlayerPrefs.SetInt("BikeWeightReduction", timesPurchased + 1);
            }
            timesPurchased = timesPurchased + 1;
            // Going from 3 to 4 levels makes the next price 200.
            Cost = timesPurchased * 50;
        }
        else
        {
            // A locked button reports the cap whatever the balance; otherwise the balance was
            // below Cost.
            UItext.text = locked ? "Maxed Out !" : "You Need More Coins!";
        }
    }

    private IEnumerator WaitAndPrint()
    {
        // Outside the main scene the chain ends after this one wait, so Start runs only twice in
        // all.
        yield return new WaitForSeconds(1);
        if(isMainScene)
        {
            this.Start();
        }
    }
}
