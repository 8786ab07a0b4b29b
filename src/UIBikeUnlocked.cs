/*
 * Sells the bike. Start loads the coin balance and the BikeUnlocked flag from PlayerPrefs and
 * shows the price, and a click with enough coins pays Cost, stores the flag and reloads the main
 * menu.
 */
using UnityEngine;
using System.Collections;

public class UIBikeUnlocked : MonoBehaviour {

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

		ThisVehicleName = PlayerPrefs.GetInt("BikeUnlocked");

		if (ThisVehicleName == 0)
		{
			locked = true;
			if (locked)
			{
				// Cost 3 shows as "300  Coins", but OnClick takes only 3.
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
				PlayerPrefs.SetInt("BikeUnlocked", 1);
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
        // Start starts this coroutine again, so PlayerPrefs is reread every second.
        Start();
    }
}
