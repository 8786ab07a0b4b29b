/*
 * Shows the saved best distance for the selected mode on a label.
 */
using UnityEngine;

public class BestDistance : MonoBehaviour {

	public bool HaulMode;
	public bool WheelieMode;
	public bool BajaMode;
	private int Distance;
	public UILabel UItext;

	void Start () {
		if(HaulMode){
			Distance = PlayerPrefs.GetInt("HaulDistance", 0);
		}
		if(WheelieMode){
			Distance = PlayerPrefs.GetInt("WheelieDistance", 0);
		}
		// Checked last, so Baja wins over other set flags; with no flag set the label shows 0.
		if(BajaMode){
			Distance = PlayerPrefs.GetInt("BajaDistance", 0);
		}
		UItext.text = "Best: " + Distance.ToString();
	}
}
