using UnityEngine;

/// <summary>
/// On "_Important": v2D holds the name of the Show message of the vehicle chosen in the garage, which the
/// upgrade buttons read.
/// </summary>
public class VehicleChoose : MonoBehaviour {

	public static string v2D;

	void ShowOldTruck() {
		v2D = "ShowOldTruck";
	}

	void ShowVeBus() {
		v2D = "ShowVeBus";
	}

	void ShowBronco() {
		v2D = "ShowBronco";
	}

	void ShowCoupe() {
		v2D = "ShowCoupe";
	}

	void ShowPickUp() {
		v2D = "ShowPickUp";
	}

	void ShowBigFoot() {
		v2D = "ShowBigFoot";
	}

	void ShowMoto() {
		v2D = "ShowMoto";
	}

	void ShowBike() {
		v2D = "ShowBike";
	}
}
