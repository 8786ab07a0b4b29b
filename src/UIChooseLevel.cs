/*
 * Drives one level-select button. Start reads the saved coin balance, the highest level reached
 * and this level's best distance, then either opens the level or shows its price, and turns on
 * medal objects. WaitAndPrint reruns Start every four seconds. OnClick loads the level scene when
 * it is open. When it is still locked and is the next level after the highest reached, OnClick
 * spends coins to unlock it and raises the saved level count.
 */
using UnityEngine;
using System.Collections;

public class UIChooseLevel : MonoBehaviour {


	
	public string LevelName;
    public bool locked;
    private int LevelUnlocked;
    public int ThisLevelNumber;
    private int Money;
    private GameObject[] Coin ;
    public int Cost;
    public UILabel UItext;
    private int FullGameUnlocked;
    private int HasPlayedLevelTwo;
    public GameObject Bronze;
    public GameObject Silver;
    public GameObject Gold;
    private int BestDistance;
	
	void Start(){
        BestDistance= PlayerPrefs.GetInt(ThisLevelNumber + "Distance");
        StartCoroutine(WaitAndPrint());
        Money = PlayerPrefs.GetInt("coinsFound", 0);
        LevelUnlocked = PlayerPrefs.GetInt(("LevelReached"), 0);
        FullGameUnlocked = PlayerPrefs.GetInt("FullGameUnlocked");
        HasPlayedLevelTwo = PlayerPrefs.GetInt("HasPlayedLevelTwo");

        // This check only ever unlocks. A level numbered above LevelReached keeps the locked value
        // set in the inspector; with LevelReached 3, levels up to 3 open and level 4 shows its
        // price.
        if(LevelUnlocked >= ThisLevelNumber)
        {
            locked = false;
        }
        else
        {
            UItext.text = ""  + Cost + "00 Coins";
        }


        // Medal bands: Bronze 201–399, Silver 400–800, Gold above 800; medals are only switched on
        // here, never off.
        if (BestDistance > 200 && BestDistance < 400)
        {
            NGUITools.SetActive(Bronze, true);
        }

        if (BestDistance >= 400 && BestDistance <= 800)
        {
            NGUITools.SetActive(Silver, true);
        }

        if (BestDistance > 800)
        {
            NGUITools.SetActive(Gold, true);
        }
	}
	void OnClick() { 
        if (locked == false)  {
            if (ThisLevelNumber == 2)
            {
                PlayerPrefs.SetInt("HasPlayedLevelTwo", 1);
            }
            Application.LoadLevel(LevelName);
        }

        if (locked == true)
        {
            if (FullGameUnlocked == 1 || ThisLevelNumber <= 2)
            {
                // Only the level right after the highest reached can be bought. With LevelReached
                // 3, level 4 can be bought but level 5 cannot.
                if (locked && LevelUnlocked == ThisLevelNumber - 1)
                {
                    if (Money >= Cost)
                    {
                        PlayerPrefs.SetInt("coinsFound", (Money - Cost));
                        Money = Money - Cost;
                        PlayerPrefs.SetInt("LevelReached", ThisLevelNumber);
                        locked = false;
                        UItext.text = "Purchased!!";
                    }

                    else
                    {
                        UItext.text = "Cant Unlock yet!";
                    }
                }
            }

            if (FullGameUnlocked == 0 && ThisLevelNumber > 2)
            {
                UItext.text = "Purchase Full";
            }
		}
    }
    /// <summary>
    /// Each run of Start starts exactly one new wait, so the refresh continues as a single
    /// four-second chain.
    /// </summary>
    IEnumerator WaitAndPrint()
    {
        yield return new WaitForSeconds(4.0f);
        Start();
    }
}
