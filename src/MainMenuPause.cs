/*
 * Handles the menu scene's pause overlay, music state and launch counter. Awake restores music on
 * or off from the MusicMuted pref, and Start advances TimesPlayed and picks a hint for UIText.
 * Escape pauses by zeroing Time.timeScale and AudioListener.volume, and a second Escape while
 * paused quits. While paused, OnGUI draws Resume, music, sound, graphics and quit controls, and
 * each toggle writes straight to PlayerPrefs.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
public class MainMenuPause : MonoBehaviour
{
    private int Muted;
    public string mainMenuSceneName;
    public Font pauseMenuFont;
    bool pauseEnabled;
    int Sound;
    public GUISkin skin;
    public UILabel UIText;
    private bool showGraphicsDropDown;
    /// <summary>
    /// Launch count read at Start; the stored value cycles from 1 to 9 and selects the hint text.
    /// </summary>
    private int TimesPlayed;
    void Awake()
    {
        Muted = PlayerPrefs.GetInt("MusicMuted", 0);

        if (Muted == 1)
            audio.Stop();
        else
            audio.Play();
    }

    void Start()
    {
        TimesPlayed = PlayerPrefs.GetInt("TimesPlayed", 0);
        
        pauseEnabled = false;
        // timeScale and listener volume persist across scene loads, so they are reset here to make
        // the scene start unpaused.
        Time.timeScale = 1.0f;
        AudioListener.volume = 1;
        Sound = PlayerPrefs.GetInt("SoundOff", 0);

        // Past 8 the stored count wraps to 1. Example: a stored 9 shows no new hint and stores 1,
        // so the next launch reads 1 and shows the welcome text.
        if (TimesPlayed > 8)
        {
            PlayerPrefs.SetInt("TimesPlayed", 1);
        }
        else
        {
            PlayerPrefs.SetInt("TimesPlayed", TimesPlayed + 1);
        }


        // The checks overlap: a count of 3 matches this block and the next, and the later
        // assignment wins, so 3 shows the screenshot message. Counts above 8 match none and leave
        // UIText unchanged.
        if (TimesPlayed == 0 || TimesPlayed == 1)
        {
            UIText.text = "Welcome! If this is your first time playing, wait a sec. for the sign in dialog. If you choose not to sign in, you wont get achievements for your hard work!";
        }

        if (TimesPlayed == 2 || TimesPlayed == 3)
        {
            UIText.text = "If the game seems to not run smooth, pause while playing and change the Graphics to be lower!";
        }

        if (TimesPlayed == 3 || TimesPlayed == 4)
        {
            UIText.text = "Im glad you're back! Did you Know by Sharing a Screenshot, you help us out so much? Just push the Camera Icon while playing and pick a Social Media you like!";
        }

        if (TimesPlayed == 5 || TimesPlayed == 6)
        {
            UIText.text = "If the sign in dialog keeps bothering you and you dont wish to sign in, push the Controller button to turn off Play Services, you should leave it on though!";
        }

        if (TimesPlayed == 7 || TimesPlayed == 8)
        {
            UIText.text = "Back for more eh? You must be pretty awesome if you really like indie games like this one! Tell your friends about it and compete with them!";
        }
    }

    void pauseGame()
    {
        if (pauseEnabled)
        {
            pauseEnabled = false;
            Time.timeScale = 1.0f;
            AudioListener.volume = 1;
            Screen.showCursor = true;
        }
        else if (!pauseEnabled)
        {
            pauseEnabled = true;
            AudioListener.volume = 0;
            Time.timeScale = 0;
            Screen.showCursor = true;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Escape exits in two steps: the first press pauses, and a press while paused quits. Only
        // the Resume button unpauses.
        if (Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevel >= 0)
        {
            if (pauseEnabled)
            {

                Application.Quit();
           
            }
            else if (!pauseEnabled)
            {
                pauseEnabled = true;
                AudioListener.volume = 0;
                Time.timeScale = 0;
                Screen.showCursor = true;
            }





        }
    }

    void OnGUI()
    {

        // With no skin set, the default skin is used, and its box and button fonts are still
        // replaced below.
        if (skin != null)
        {
            GUI.skin = skin;
 
        }

        GUI.skin.box.font = pauseMenuFont;
        GUI.skin.button.font = pauseMenuFont;

        if (pauseEnabled)
        {


            GUI.Box(new Rect(Screen.width * 1.9f / 19, Screen.height * 2f / 29f, Screen.width * 1f / 1.2f, Screen.height * 1f / 1.4f), "Paused");
           
                // Rects are fractions of the screen size, so the layout scales. Button columns
                // start at about 11%, 38% and 65% of the width, each about 27% wide; on an
                // 1800-pixel-wide screen x is 200, 684 and about 1169, with width 480.
                if (GUI.Button(new Rect(Screen.width * 2.5f / 3.85f, Screen.height * 2f / 20f, Screen.width * 0.26666668f, (Screen.height * .85f) / 6.3f), "Resume"))
                {
                    pauseEnabled = false;
                    Time.timeScale = 1.0f;
                    AudioListener.volume = 1;
                }

                


                GUI.Box(new Rect(Screen.width * 1.9f / 5, Screen.height * 2f / 20f, (Screen.width * 0.26666668f), (Screen.height * .85f) / 3), "Hint:\n Share a first Screenshot\n with the camera\n Icon for 50,000 Coins! !");
                GUI.Box(new Rect(Screen.width * 1.9f / 5, Screen.height * 2f / 6f, (Screen.width * 0.26666668f), (Screen.height * .85f) / 3), "Hint:\n The Screenshot\n Button Shares with\n almost any app\n Twitter, Facebook\n hangouts ect.\n Try it out !");


                if (GUI.Button(new Rect(Screen.width * 2f / 18f, Screen.height * 2f / 20f, Screen.width * 0.26666668f, (Screen.height * .85f) / 6.3f), "Music Toggle"))
                {
                   
                    // The toggle follows whether the AudioSource is playing, not the stored pref.
                    // It saves the new state, and Awake here and in Mute restore it on the next
                    // load.
                    if (audio.isPlaying)
                    {
                        audio.Stop();
                        PlayerPrefs.SetInt("MusicMuted", 1);
                    }
                    else
                    {
                        // Volume was zeroed by the pause, so it is set back to 1 to make the music
                        // audible while the game stays paused.
                        AudioListener.volume = 1;
                        audio.Play();
                        PlayerPrefs.SetInt("MusicMuted", 0);
                    }
                }

                if (GUI.Button(new Rect(Screen.width * 2f / 18f, Screen.height * 2 / 8.5f, Screen.width * 0.26666668f, (Screen.height * .85f) / 6.3f), "Sound Toggle"))
                {
                    // Only the field and pref change here. A stored value other than 0 or 1
                    // matches neither branch, so the button does nothing.
                    if (Sound == 0)
                    {
                        Sound = 1;
                        PlayerPrefs.SetInt("SoundOff", 1);
                    }
                    else if (Sound == 1)
                    {
                        Sound = 0;
                        PlayerPrefs.SetInt("SoundOff", 0);
                    }
                }

                if (GUI.Button(new Rect(Screen.width * 2f / 18f, Screen.height * 2 / 5.4f, Screen.width * 0.26666668f, (Screen.height * .85f) / 6.3f), "Graphics"))
                {
                    if (!showGraphicsDropDown)
                    {
                        showGraphicsDropDown = true;
                    }
                    else
                    {
                        showGraphicsDropDown = false;
                    }
                }

                if (showGraphicsDropDown)
                {
                    // Labels map to legacy QualityLevel values: Low to Fastest, Fast to Fast,
                    // Normal to Simple, High to Good.
                    if (GUI.Button(new Rect(Screen.width * 2.5f / 3.85f, Screen.height * 2 / 8.5f, Screen.width * 0.26666668f, (Screen.height * .85f) / 6.3f), "Low(Fastest)"))
                    {
                        QualitySettings.currentLevel = QualityLevel.Fastest;
                    }

                    if (GUI.Button(new Rect(Screen.width * 2.5f / 3.85f, Screen.height * 2 / 5.4f, Screen.width * 0.26666668f, (Screen.height * .85f) / 6.3f), "Fast"))
                    {
                        QualitySettings.currentLevel = QualityLevel.Fast;
                    }

                    if (GUI.Button(new Rect(Screen.width * 2.5f / 3.85f, Screen.height * 2 / 3.99f, Screen.width * 0.26666668f, (Screen.height * .85f) / 6.3f), "Normal"))
                    {
                        QualitySettings.currentLevel = QualityLevel.Simple;
                    }
                    if (GUI.Button(new Rect(Screen.width * 2.5f / 3.85f, Screen.height * 2 / 3.17f, Screen.width * 0.26666668f, (Screen.height * .85f) / 6.3f), "High(Slow)"))
                    {
                        QualitySettings.currentLevel = QualityLevel.Good;
                    }

                    // The same Escape press also reaches Update, which quits because the drop-down
                    // shows only while paused.
                    if (Input.GetKeyDown(KeyCode.Escape))
                    {
                        showGraphicsDropDown = false;
                    }

                }


                if (GUI.Button(new Rect(Screen.width * 1.9f / 5, Screen.height * 2 / 3.17f, Screen.width * 0.26666668f, (Screen.height * .85f) / 6.3f), "Quit Game"))
                {
                    
                        Application.Quit();

                }

            }
        
    }

  
}
