/*
 * Drives the menu and in-game buttons, with the "Sound", "Main", "Levels" and "CLevel" prefs as
 * shared state across scene loads. Buttons write these prefs and, where needed, reload Scene01.
 * Update then reads the prefs back to choose which panels and camera are active. The "Sound" pref
 * is 0 for sound on and 1 for muted, so most buttons play the click clip only when it is 0. Pause
 * sets time to a standstill, and the other buttons that leave a screen set Time.timeScale back to
 * 1.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class ButtonsCode : MonoBehaviour
{
    public Slider volumeSlider;
    public AudioSource volumeAudio;
    public GameObject VolumePannel;
    public AudioClip Click;


    /// <summary>
    /// Check_Sound makes Update apply the stored "Sound" pref to the listener once. count mirrors
    /// that pref so that Sound_ON_OFF can flip it.
    /// </summary>
    bool Check_Sound, Ads;
    int count;
    /// <summary>
    /// Static, so every instance shares these and they keep their values through scene loads. While
    /// one is true, Update keeps re-applying the matching pref.
    /// </summary>
    public static bool Check_MainMenu, Check_Levels;

    public GameObject Loading;

    //  ******  Camera  *****
    public GameObject RCCMainCamera;

    public GameObject ExitPannel, MainMenuPannel, LevelsPannel, PausePannel;

    void Start()
    {
        Ads = true; count = PlayerPrefs.GetInt("Sound");
        Check_Sound = true; Check_MainMenu = true; Check_Levels = true;
    }


    public void VolumeController()// Volume Button.... 
    {
        volumeAudio.volume = volumeSlider.value;
    }
    public void Setting()// Volume Button....
    {
        VolumePannel.SetActive(true);
    }
    public void SoundClose() // Volume_Cross Button....
    {
        VolumePannel.SetActive(false);
    }

    public void Play() // Play Button....
    {
        // The click plays only when "Sound" is 0, meaning sound is on. The other buttons repeat
        // this check.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        // Re-arming the flags lets Update apply the new prefs on the next frame without reloading.
        // With Main 0 the menu hides and the camera turns on, and with Levels 1 the level panel
        // shows.
        Check_MainMenu = true; Check_Levels = true;
        PlayerPrefs.SetInt("Main", 0); PlayerPrefs.SetInt("Levels", 1);
    }

    public void RateUS() // RateUS Button....
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.parking.game");
    }

    public void MoreGames() // MoreGames Button....
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void Privacy() // Privacy Button....
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }

        Application.OpenURL("https://privacy.example/privacy-policy/");
    }

    /// <summary>
    /// count starts from the stored "Sound" pref in every scene, so a press toggles from the saved
    /// state.
    /// </summary>
    public void Sound_ON_OFF() // Sound Button....
    {
        // Example: count 0 writes "Sound" 1, pauses the listener and moves to 1, and the next
        // press reverses that. Any other stored value matches neither branch, so the press does
        // nothing.
        if (count == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            AudioListener.pause = true;
            count++;
        }
        else if (count == 1)
        {
            PlayerPrefs.SetInt("Sound", 0);
            AudioListener.pause = false;
            count = 0;
        }
    }

    public void Exit() // Exit Button....
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        ExitPannel.SetActive(true);
    }

    public void Yes() // Exit Pannel Yes Button....
    {
        // Time is restored first, since the exit panel may have been opened while paused.
        Time.timeScale = 1;

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = false;
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }



        Application.Quit();
    }

    public void NO() // Exit Pannel NO Button....
    {
        Time.timeScale = 1;

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = false;
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        ExitPannel.SetActive(false);
    }

    public void Pause() // Pause Button....
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {

            // The listener is paused together with time, and Resume unpauses it.
            AudioListener.pause = true;
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        PausePannel.SetActive(true);


        // Scaled time stops, which halts physics and pending Invoke calls until a button sets the
        // scale back to 1.
        Time.timeScale = 0;
    }

    public void Resume() // Resume Button....
    {
        Ads = true;
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = false;
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        PausePannel.SetActive(false);
        Time.timeScale = 1;
    }
    public void Restart() // Restart Button....
    {

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = false;
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        Check_MainMenu = true; Check_Levels = true;
        // Main 0 and Levels 0 make the reloaded Scene01 start straight into play with the camera
        // on, and CLevel is kept, so the same level restarts.
        PlayerPrefs.SetInt("Main", 0); PlayerPrefs.SetInt("Levels", 0);
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("Sound") == 1)
        {

        }

        SceneManager.LoadScene("Scene01");




    }

    public void MainMenu() // MainMenu Button....
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        Loading.SetActive(true);
        Check_MainMenu = true; Check_Levels = true;
        // CLevel 0 and Main 1 make the reloaded scene open on the main menu with the driving
        // camera off.
        PlayerPrefs.SetInt("Main", 1); PlayerPrefs.SetInt("Levels", 0); PlayerPrefs.SetInt("CLevel", 0);
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.pause = false;

        }

        Check_MainMenu = true; Check_Levels = true;
        SceneManager.LoadScene("Scene01");

    }


    public void Game_Exit() // Main Menu Exit Button....
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        ExitPannel.SetActive(true);

    }

    private void Update()
    {


        if (Check_Sound == true)
        {

            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                AudioListener.pause = true;
                Check_Sound = false;
            }
            else if (PlayerPrefs.GetInt("Sound") == 0)
            {
                AudioListener.pause = false;
                Check_Sound = false;
            }
        }

        // Each frame the flag stays true, another Invoke is queued. The first one fires after one
        // second of scaled time and stops this re-check.
        if (Check_MainMenu == true)
        {

            if (PlayerPrefs.GetInt("Main") == 1)
            {
                MainMenuPannel.SetActive(true);
                RCCMainCamera.SetActive(false);
            }
            else
            {
                MainMenuPannel.SetActive(false);
                RCCMainCamera.SetActive(true);
            }

            Invoke("CheckMainMenu", 1);
        }

        if (Check_Levels == true)
        {

            if (PlayerPrefs.GetInt("Levels") == 1)
            {
                LevelsPannel.SetActive(true);
            }
            else
            {
                LevelsPannel.SetActive(false);
            }

            Invoke("CheckLevels", 1);
        }
    }


    void CheckMainMenu()
    {
        Check_MainMenu = false;
    }

    void CheckLevels()
    {
        Check_Levels = false;
    }

    public void Back_Internet()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
    }


    public void Next() // Next Button....
    {
        // Example: CLevel 3 becomes 4, while Main keeps its value so the reload goes straight into
        // play.
        PlayerPrefs.SetInt("Levels", 0); PlayerPrefs.SetInt("CLevel", PlayerPrefs.GetInt("CLevel") + 1);
        // The level-complete panel stopped time; the next level runs with it going again.
        Time.timeScale = 1;
        SceneManager.LoadScene("Scene01");
    }
    public void NextLast() // Next_Last Button....
    {
        // Sets CLevel back to 1 instead of advancing it.
        PlayerPrefs.SetInt("Levels", 0); PlayerPrefs.SetInt("CLevel", 1);
        Time.timeScale = 1;
        SceneManager.LoadScene("Scene01");
    }

}
