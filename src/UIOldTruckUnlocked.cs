/*
 * Sells the old truck. Start, rerun each second, marks it locked and shows the price while the
 * saved OldTruckUnlocked flag is 0. OnClick spends coins, saves the flag as 1 and loads Main_Menu.
 */
using UnityEngine;
using System.Collections;

public class UIOldTruckUnlocked : MonoBehaviour {

	private GameObject[] Coin ;
	
	public UILabel UItext;
    bool locked = false;
	public int ThisVehicleName;
    int Money;
    public int Cost;
	
	void Start(){
        StartCoroutine(WaitAndPrint());
        Money = PlayerPrefs.GetInt("coinsFound", 0);
        ThisVehicleName = PlayerPrefs.GetInt("OldTruckUnlocked", 0);

        // Any flag value other than 0 leaves locked false, so clicks do nothing. The label is only
        // written while locked.
        if (ThisVehicleName == 0)
        {
            locked = true;
            
                if (locked)
                {
                    UItext.text = "" + Cost + "00  Coins";
                }
        }

			}
	
	
	void OnClick() { 

        if (locked)
        {
            // Money is refreshed each second by Start, so a balance changed elsewhere counts
            // within a second.
            if (Money >= Cost)
            {
                PlayerPrefs.SetInt("coinsFound", (Money - Cost));
                Money = Money - Cost;
                PlayerPrefs.SetInt("OldTruckUnlocked", 1);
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
        yield return new WaitForSeconds(1.0f);
        Start();
    }
}
