// Stand-in for SmoothLookAt (the standard camera script): the transform the camera looks at.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour {
	public Transform target;
}
