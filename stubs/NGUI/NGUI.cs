// Stand-in for NGUI (the UI package): the label widget and NGUITools.SetActive. A click on a widget reaches its
// object as SendMessage("OnClick"), a button message as SendMessage of its name; the host sends both.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
	public Color color = Color.white;
}

public static class NGUITools {
	public static void SetActive(GameObject go, bool state) {
		go.SetActive(state);
	}
}
