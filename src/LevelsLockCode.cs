/*
 * Hides each level's lock icon whose "LockN" pref is 1. PlayerPref1 triggers write these keys.
 * Level 1 has no lock, and a key that was never set reads as 0, so its lock stays visible.
 */
using UnityEngine;

public class LevelsLockCode : MonoBehaviour
{
    /// <summary>
    /// LockN pairs with pref key "LockN", from 2 through 15.
    /// </summary>
    public GameObject Lock2, Lock3, Lock4, Lock5, Lock6, Lock7, Lock8, Lock9, Lock10, Lock11, Lock12, Lock13, Lock14, Lock15;
    bool checkLevels;

    void Start()
    {
        checkLevels = true;
    }

    void Update()
    {

        // The prefs are scanned every frame until T1 clears the flag. This catches unlocks written
        // just after the scene starts.
        if (checkLevels == true)
        {

            if (PlayerPrefs.GetInt("Lock2") == 1)
            {
                Lock2.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock3") == 1)
            {
                Lock3.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock4") == 1)
            {
                Lock4.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock5") == 1)
            {
                Lock5.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock6") == 1)
            {
                Lock6.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock7") == 1)
            {
                Lock7.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock8") == 1)
            {
                Lock8.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock9") == 1)
            {
                Lock9.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock10") == 1)
            {
                Lock10.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock11") == 1)
            {
                Lock11.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock12") == 1)
            {
                Lock12.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock13") == 1)
            {
                Lock13.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock14") == 1)
            {
                Lock14.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock15") == 1)
            {
                Lock15.SetActive(false);
            }
        }

        // Each frame queues another call. The first one fires about one second of scaled time
        // after start and ends the scan, though with the time scale at 0 it never fires.
        Invoke("T1", 1);


    }
    void T1()
    {
        checkLevels = false;
    }
}
