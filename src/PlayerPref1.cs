/*
 * When the player enters this trigger, sets the pref named in Key to 1, for example "Lock5", which
 * LevelsLockCode reads to unlock that level.
 */
using UnityEngine;

public class PlayerPref1 : MonoBehaviour
{
    public string Key;

    void OnTriggerEnter(Collider col) //Trigger Event
    {
        if (col.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt(Key, 1);
        }
    }
}
