using UnityEngine;

public class V2DInputController : MonoBehaviour
{

	float h;
	private Vehicle2D _vehicle;

	Vehicle2D script;
	float currentSpeed;

	void Start ()
	{
		script = gameObject.GetComponent<Vehicle2D> ();
	}

	void FixedUpdate ()
	{

		currentSpeed = script.speed;
		float v = CrossPlatformInput.GetAxis ("Vertical");

		float bra = CrossPlatformInput.GetAxis ("Vertical");
		vehicle.SetTorque (v);
		vehicle.SetTilt (-bra);

		// Brakes while moving forward with the axis held fully down at exactly -1; any other
		// axis value, or backward motion, releases the wheels every physics step unless space
		// is held.
		if (currentSpeed > 0 && bra == -1) {
			vehicle.StepOnBrake ();
		} else if ((currentSpeed < 0 || bra != -1) && !Input.GetKey ("space")) {
			vehicle.ReleaseWheels ();
		}

	}

	void Update ()
	{
		// Keys are read each frame, so no press or release is missed between physics steps.
		// Start the Brake System on user input
		if (Input.GetKeyDown ("space")) {
			vehicle.StepOnBrake ();
		}
		// Release the Brake on user input
		if (Input.GetKeyUp ("space")) {
			vehicle.ReleaseWheels ();
		} 
	}

	/// <summary>
	/// Fetched on first access and cached.
	/// </summary>
	public Vehicle2D vehicle {
		get {
			if (_vehicle == null) {
				_vehicle = GetComponent<Vehicle2D>();
			}
			return _vehicle;
		}
	}
}
