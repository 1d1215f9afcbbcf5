/*
 * When the player enters this trigger, it freezes the car, swaps cameras and hides the controls.
 * It then sends an analytics event with the level index from "CLevel" and the stored death count.
 * After four seconds it stops time and shows the level-complete panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class LevelComplete : MonoBehaviour
{
    public GameObject TopCamera, EndCamera, PlayerCar, Steering, Control, Level_Complete_Pannel;

    void OnTriggerEnter(Collider col) //Trigger Event
    {
        if (col.gameObject.tag == "Player")
        {
            TopCamera.SetActive(false); EndCamera.SetActive(true);
            PlayerCar.GetComponent<Rigidbody>().isKinematic = true;
            Steering.SetActive(false); Control.SetActive(false);

            Dictionary<string, object> eventData = new Dictionary<string, object>();

            eventData.Add("L_Index", PlayerPrefs.GetInt("CLevel"));
            eventData.Add("death", PlayerPrefs.GetInt("death"));

            AnalyticsEvent.Custom("LevelWin_v1", eventData);

            // The count is cleared only after it is reported, so each win reports the deaths since
            // the previous win.
            PlayerPrefs.SetInt("death", 0);
            Invoke("Display_LC_Pannel", 4);
        }
    }

    void Display_LC_Pannel()
    {
        Time.timeScale = 0;
        PlayerCar.SetActive(false);
        Level_Complete_Pannel.SetActive(true);

    }
}
