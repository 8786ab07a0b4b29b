using UnityEngine;

/// <summary>
/// On "_GameManager": Death ends the run and goes back to the garage.
/// </summary>
public class Game_Manager : MonoBehaviour {

	public void Death() {
		Application.LoadLevel("Main_Menu");
	}
}
