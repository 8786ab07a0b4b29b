/*
 * Shows and toggles the stored SignInOk flag on a label: 0 reads as green ON and 1 as red OFF, and
 * each click flips the flag and saves it.
 */
using UnityEngine;

public class DisableSignIn : MonoBehaviour {

	public UILabel UItext; 
	private int SignInCheck;

	// Use this for initialization
	void Start () 
	{
	SignInCheck = PlayerPrefs.GetInt ("SignInOk",0);

		// Any other stored value leaves the label unchanged, and clicks then do nothing.
		if (SignInCheck == 0)
		{
			UItext.text = "ON";
			UItext.color = Color.green;
		}
		else if (SignInCheck == 1)
		{
			UItext.text = "OFF";
			UItext.color = Color.red;
		}

	}
	
	void OnClick () 
	{
		if (SignInCheck == 0)
		{
			SignInCheck = 1;
			PlayerPrefs.SetInt("SignInOk", 1);
			UItext.text = "OFF";
			UItext.color = Color.red;
		}
		else if (SignInCheck == 1)
		{
			SignInCheck = 0;
			PlayerPrefs.SetInt("SignInOk", 0);
			UItext.text = "ON";
			UItext.color = Color.green;
		}
	}
}
