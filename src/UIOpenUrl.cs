/*
 * Clicking opens the inspector-set webAddress through Application.OpenURL.
 */
using UnityEngine;

public class UIOpenUrl : MonoBehaviour {
    public string webAddress;
	
	
	
	void OnClick() { 
        Application.OpenURL(webAddress);
	}
}
