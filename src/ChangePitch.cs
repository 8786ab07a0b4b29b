/*
 * Sets engine pitch from the sibling Vehicle2D's torque each physics step and mutes the clip
 * according to the SoundOff setting.
 */
using UnityEngine;
using System.Collections;

public class ChangePitch : MonoBehaviour {
	
	GameObject Particles;
	public float speed;
	public float minSpeed;
	public float maxSpeed = 2.0f;
	public float animationSoundRatio = 1.0f;
	private Vehicle2D script;
	private float currentTorque;
	private float torque;
	private int Sound;	
	
	void Awake() {
		script = gameObject.GetComponent<Vehicle2D>();
	}
	
	void Start () {
		StartCoroutine(RepeatingFunction());
		Sound = PlayerPrefs.GetInt("SoundOff", 0);
		if (Sound == 1){
			audio.mute = true;
		}
	}

	
	IEnumerator RepeatingFunction()
	{
		while(true) {
			Sound = PlayerPrefs.GetInt("SoundOff", 0);
		 	// The setting applied after this wait is the one read before it.
		 	yield return new WaitForSeconds(2f);
			if (Sound == 1){
				audio.mute = true;
			}else if (Sound == 0){
				audio.mute = false;
			}
		}
	}
	
	void FixedUpdate () {
		currentTorque = script.currentTorgue;
		torque = script.torque;
		// Pitch is |currentTorque/torque + 1|, floored at 1: 50 of 100 gives 1.5, while -150 gives
		// 0.5 and so 1.
		audio.pitch = Mathf.Abs(currentTorque / torque + 1);
		if(audio.pitch <= 1){
			audio.pitch = 1;
		}
	}
}
