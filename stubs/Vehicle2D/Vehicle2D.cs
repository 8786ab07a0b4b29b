// Stand-in for the Vehicle2D package (2D vehicle physics): the members the scripts use, with a plain motion
// model along x. Torque over mass accelerates, drag slows, speed stays within maxSpeed, held wheels stop it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Vehicle2D : MonoBehaviour {
	public float torque, currentTorgue, speed, mass = 1, drag, angularDrag, tiltPower, maxSpeed, maxWheelsRotationSpeed;
	public float currentTilt;
	public bool wheelsHeld;
	public Parts parts;

	public class Parts {
		public List<Wheel2D> wheels = new List<Wheel2D>();
		Vehicle2D vehicle;

		public Parts(Vehicle2D vehicle) { this.vehicle = vehicle; }

		/// <summary>
		/// Collects the vehicle's wheels again, leaving out destroyed ones.
		/// </summary>
		public void Refresh() { wheels = new List<Wheel2D>(vehicle.gameObject.GetComponentsInChildren<Wheel2D>()); }
	}

	public Vehicle2D() { parts = new Parts(this); }

	void Awake() { parts.Refresh(); }

	public void SetTorque(float input) { currentTorgue = input * torque; }

	public void SetTilt(float input) { currentTilt = input * tiltPower; }

	public void StepOnBrake() { wheelsHeld = true; }

	public void ReleaseWheels() { wheelsHeld = false; }

	void FixedUpdate() {
		speed += (currentTorgue / mass - speed * drag) * Time.deltaTime;
		speed = wheelsHeld ? 0 : Math.Max(-maxSpeed, Math.Min(maxSpeed, speed));
		transform.position = transform.position + new Vector3(speed * Time.deltaTime, 0, 0);
		foreach (Wheel2D wheel in parts.wheels) {
			if (wheel != null) wheel.angularSpeed = speed / wheel.size;
		}
	}
}

public class Wheel2D : MonoBehaviour {
	public float size = 1, mass = 1, tenacity, angularSpeed;
	public Suspension suspension;
	public float suspensionCompressionDistance;

	public struct Suspension {
		public float Stroke, Damper, Limit, Spring, maximumForce;
	}

	/// <summary>
	/// The compression distance as a whole percent of the stroke.
	/// </summary>
	public int suspensionCompressionPercentage {
		get { return Mathf.RoundToInt(suspensionCompressionDistance / suspension.Stroke * 100); }
	}
}
