/*
 * Sells the VeBus unlock the same way as the pickup button. Start reruns every second through
 * WaitAndPrint, reads the balance and the saved flag, and shows the price while locked. OnClick
 * buys the unlock and loads the main menu.
 */
using UnityEngine;
using System.Collections;

public class UIVebusUnlocked : MonoBehaviour {
	
	GameObject[] Coin;
	public UILabel UItext;
	bool locked;
	
	public int ThisVehicleName;
	int Money;
	public int Cost;
	
	void Start () {
		StartCoroutine(WaitAndPrint());
		Money = PlayerPrefs.GetInt( "coinsFound", 0  );
		ThisVehicleName = PlayerPrefs.GetInt( "VeBusUnlocked", 0  );
		if (ThisVehicleName == 0 ){
			locked = true;
			if( locked){
				UItext.text = "" + Cost + "00  Coins";
			}
		}
		
		if( !locked){
            // Runs on every pass while unlocked, so full progress is reported again each second;
            // the callback ignores the result.
            Social.ReportProgress ("ACHIEVEMENT_ID_PLACEHOLDER", 100.0, (bool success) => {});
		}
	}
	
	void OnClick( ){
		if( locked){			
			if( Money >= Cost ){
				PlayerPrefs.SetInt ("coinsFound", Money - Cost);
				Money = Money - Cost;
				PlayerPrefs.SetInt( "VeBusUnlocked", 1  );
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
