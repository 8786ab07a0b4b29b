/*
 * Plays wheel suspension sounds for each Wheel2D under the Vehicles object, polling once a second
 * rather than every frame. Each pass rereads the SoundOff setting, where 0 means sound on, then
 * checks the wheels in turn.
 */
using UnityEngine;
using System.Collections;

public class BumpSoundManager : MonoBehaviour {
	
	public Component[] Script; 
	public AudioClip BumpSound;
	public AudioClip ReboundSound;	
	public AudioClip RoadSound;
	private bool GroundCheck;
	private int Sound;
	
	public AudioSource gravel; 
	public AudioSource bump;
	
	void Start() {
		StartCoroutine(RepeatingFunction());
		Script = GameObject.Find("Vehicles").GetComponentsInChildren<Wheel2D>();
		Sound = PlayerPrefs.GetInt("SoundOff", 0);
	}
	
	IEnumerator RepeatingFunction() {
		while(true) {
			Sound = PlayerPrefs.GetInt("SoundOff", 0);
			// All wheels share one gravel source, so the last wheel checked decides whether it
			// keeps playing.
			foreach (Wheel2D wheel in Script)
			{
				// Compression of 11 or more plays the gravel loop unless it already plays; 10 or less
				// stops it even with sound off.
				if(wheel.suspensionCompressionPercentage >= 11){
					GroundCheck = true;
					if(Sound == 0 && !gravel.audio.isPlaying){
						gravel.audio.clip = RoadSound;
						gravel.audio.Play();
					}
				}else if(wheel.suspensionCompressionPercentage <= 10){
					GroundCheck = false;
					gravel.audio.clip = RoadSound;
					gravel.audio.Stop();
				}
					
				// A bump plays near full travel: with a stroke of 0.5 it fires at 0.45.
				if(wheel.suspensionCompressionDistance >= wheel.suspension.Stroke * 0.9 && Sound == 0) {
					bump.audio.clip = BumpSound;		
					bump.audio.Play();
				}
				
				// Zero compression plays the rebound at four times volume.
				if(wheel.suspensionCompressionPercentage == 0 && Sound == 0) {
					bump.audio.clip = ReboundSound;		
					bump.audio.PlayOneShot(ReboundSound, 4f);
				}
			}
			yield return new WaitForSeconds(1f);
		}
	}
}
