/*
 * Shows the saved coin count, with two zeros appended, on a label each frame.
 */
using UnityEngine;

public class UiLabelTest : MonoBehaviour {
	
	public UILabel lbcoins;
	private int coins;
	private string total;
	private string zero = "00";

	void Update( ) {
		coins = PlayerPrefs.GetInt ("coinsFound", 0);
		total = (coins + zero);
		lbcoins.text = " "+total;
	}
	
}
