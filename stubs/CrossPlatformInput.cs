// Stand-in for CrossPlatformInput (the touch-and-keyboard input package): hands on to Input.GetAxis.
using UnityEngine;

public static class CrossPlatformInput {
	public static float GetAxis(string name) {
		return Input.GetAxis(name);
	}
}
