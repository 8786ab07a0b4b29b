/*
 * Sells the BigFoot vehicle. Start reads the coin balance and the unlock flag from PlayerPrefs and
 * shows the price, and a click with enough coins deducts Cost, sets the flag and reloads the main
 * menu.
 */
using UnityEngine;
using System.Collections;

public class UIBigfootUnlocked : MonoBehaviour {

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

		ThisVehicleName = PlayerPrefs.GetInt("BigFootUnlocked");

		if (ThisVehicleName == 0)
		{
			locked = true;
			if (locked)
			{
				// Cost 5 shows as "500  Coins", while OnClick deducts only 5.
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
				PlayerPrefs.SetInt("BigFootUnlocked", 1);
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
        // Calling Start starts this coroutine again, so the balance and flag are reread every
        // second.
        Start();
    }
}
