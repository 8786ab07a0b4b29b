/*
 * Sells the pickup unlock. Start reads the coin balance and the saved unlock flag, shows the price
 * while the flag is 0, and WaitAndPrint reruns it every second. OnClick uses the balance from the
 * latest pass, spends Cost, saves the flag and loads the main menu.
 */
using UnityEngine;
using System.Collections;

public class UIPickupUnlocked : MonoBehaviour {
	
	GameObject[] Coin;
	public UILabel UItext;
	bool locked;
	
	public int ThisVehicleName;
	int Money;
	public int Cost;
	
	void Start () {
		StartCoroutine(WaitAndPrint());
		Money = PlayerPrefs.GetInt( "coinsFound", 0  );
		ThisVehicleName = PlayerPrefs.GetInt( "PickupUnlocked", 0  );
		if (ThisVehicleName == 0 ){
			locked = true;
			if( locked){
				// Two zeros are appended, so Cost 5 shows as "500  Coins".
				UItext.text = "" + Cost + "00  Coins";
			}
		}
	}
	
	void OnClick( ){
		if( locked){			
			if( Money >= Cost ){
				PlayerPrefs.SetInt ("coinsFound", Money - Cost);
				Money = Money - Cost;
				PlayerPrefs.SetInt( "PickupUnlocked", 1  );
				locked = false;
				UItext.text = "OWNED";
				Application.LoadLevel("Main_Menu");
			} else {
				UItext.text = "You Need More Coins!";	
			}				
		}
	}
	IEnumerator WaitAndPrint() {
    yield return new WaitForSeconds(1);
		Start();
	}
	
	
}
