/*
 * Starts or stops this object's music on load from the MusicMuted pref, which MainMenuPause
 * shares. A small top-right Music button toggles playback and saves the choice.
 */
using UnityEngine;

public class Mute : MonoBehaviour {

    private int Muted;
    static bool pauseEnabled;
   
    
    void Awake()
    {
        Muted = PlayerPrefs.GetInt("MusicMuted", 0);

        if (Muted == 1)
            audio.Stop();
        else
            audio.Play();
    }

    void OnGUI()
    {
        if(GUI.Button(new Rect(Screen.width - 55, 5, 45, 20), "Music")){
            if (audio.isPlaying)
            {
                audio.Stop();
                PlayerPrefs.SetInt("MusicMuted", 1);
            }
            else
            {
                audio.Play();
                PlayerPrefs.SetInt("MusicMuted", 0);
            }
        }
    }
}
