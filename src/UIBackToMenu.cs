/*
 * On click, points the Main Camera's SmoothLookAt at the Menu object, both found by name in Start.
 */
using UnityEngine;

public class UIBackToMenu : MonoBehaviour {

	public GameObject camera;
	public GameObject menu;

	void Start()
	{
		camera = GameObject.Find("Main Camera");
		menu = GameObject.Find("Menu");
	}
	
	void OnClick()
	{
		RotateCamera();
	}
	
	void RotateCamera()
	{
		camera.GetComponent<SmoothLookAt>().target = menu.transform;
	}
}
