/*
 * Turns vsync off and targets 60 frames per second, then resets time and the navigation prefs.
 * With Main at 1, ButtonsCode opens Scene01 on the main menu, which loads after 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingAssets : MonoBehaviour
{
    void Start()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;

        Time.timeScale = 1;

        PlayerPrefs.SetInt("CLevel", 0);
        PlayerPrefs.SetInt("Levels", 0);

        PlayerPrefs.SetInt("Main", 1);

        PlayerPrefs.SetInt("Restart1", 0);
        PlayerPrefs.SetInt("Check_Sound", 1);

        Invoke("T1", 0.1f);
    }

    void T1()
    {
        SceneManager.LoadScene("Scene01");
    }

    void Update()
    {

    }
}
