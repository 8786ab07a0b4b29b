/*
 * Sells the sport coupe. Start reads the coins and the SportCoupeUnlocked flag from PlayerPrefs
 * and shows the price, and a click with enough coins subtracts Cost, sets the flag and reloads the
 * main menu.
 */
using UnityEngine;
using System.Collections;

public class UICarPurchased : MonoBehaviour {

	GameObject[] Coin;
	public UILabel UItext;
	bool locked;
	public int ThisVehicleName;
	int Money;
	public int Cost;

	void Start()
	{
		StartCoroutine(WaitAndPrint());

		Money = PlayerPrefs.GetInt("coinsFound",0);

		ThisVehicleName = PlayerPrefs.GetInt("SportCoupeUnlocked");

		if (ThisVehicleName == 0)
		{
			locked = true;
			if (locked)
			{
				// Cost 8 shows as "800  Coins", while OnClick subtracts 8.
				UItext.text = ""+Cost+"00  Coins";
			}
		}
	}
	
	void OnClick()
	{
		if (locked)
		{
			if (Money >= Cost)
			{
				PlayerPrefs.SetInt("coinsFound", Money - Cost);
				Money = Money - Cost;
				PlayerPrefs.SetInt("SportCoupeUnlocked", 1);
				locked = false;
				UItext.text = "OWNED";
				Application.LoadLevel("Main_Menu");
			}
			else 
			{
				UItext.text = "You Need More Coins!";
			}
		}
		
	}
	IEnumerator WaitAndPrint()
	{
        yield return new WaitForSeconds(1);
        // Running Start again restarts this coroutine, so the values refresh once per second.
        Start();
    }
}
