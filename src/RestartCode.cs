/*
 * Sets up a race from the level number stored in PlayerPrefs under "CLevel": it switches on the
 * player car and main camera, sets the global listener volume to 1, and leaves one of fifteen
 * level objects active for a level from 1 to 15. Start sends a single analytics event and arms the
 * Check_Level flag. Update then reapplies the same setup on each frame while the flag holds and
 * schedules T11 by name on each of those frames. T11 clears the flag about two seconds after the
 * first Update, after which Update does nothing. The static Cam flag is only ever set to true
 * here.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;
using UnityEngine;

/// <summary>
/// Unity calls Start and Update only while this component is enabled on an active GameObject, and
/// Start runs before the first Update, so the flag and Cam are set before any level is applied.
/// </summary>
public class RestartCode : MonoBehaviour {

    /// <summary>
    /// Switched on by every matching branch in Update and never switched off in this class. When
    /// CLevel is outside 1 to 15, its scene state is left as it was.
    /// </summary>
    public GameObject PlayerCar;
    /// <summary>
    /// Activated right after the car in each branch. Nothing here deactivates it, so turning the
    /// camera off is left to other code.
    /// </summary>
    public GameObject MainCam;
    /// <summary>
    /// One root object per level, matched by the number in the field name: a CLevel of N keeps LevN
    /// active and deactivates the other fourteen. These are GameObjects, so the .gameObject used in
    /// Update returns the same object. If any field is left unassigned, the SetActive call on it
    /// throws. That ends the frame's Update before the Invoke is reached.
    /// </summary>
    public GameObject Lev1 ,Lev2, Lev3, Lev4, Lev5, Lev6, Lev7, Lev8, Lev9, Lev10, Lev11, Lev12, Lev13, Lev14, Lev15;
    /// <summary>
    /// While this is true, Update reapplies the level selection.
    /// Start sets it to true and T11 sets it to false, which ends the per-frame work.
    /// </summary>
    bool Check_Level;
    /// <summary>
    /// Static, so a single value is shared by every instance and is readable as RestartCode.Cam
    /// without a reference. Statics outlive scene loads, so each Start resets it to true even if
    /// other code cleared it.
    /// </summary>
    public static bool Cam;
    // Use this for initialization
    void Start () {
        
        Cam = true;
        // The field defaults to false. Without this line Update would never apply a level or
        // schedule T11.
        Check_Level = true;
        // Sent here rather than in Update, which repeats for about two seconds, so there is one
        // "LevelStart_v1" per race.
        AnalyticsEvent.Custom("LevelStart_v1", new Dictionary<string, object>
       {
              { "L_Index",PlayerPrefs.GetInt("CLevel")}
       });

    }
    void T1()
    {
        
    }

    // Update is called once per frame
    void Update () {
       
        // Once T11 has cleared the flag, this test fails on every frame. None of the block runs
        // after that, including the Invoke, so no further T11 calls are queued.
        if (Check_Level)
        {
            // "CLevel" is read from PlayerPrefs and compared against 1 to 15. GetInt returns 0
            // when the key is missing, and 0 matches no branch. For 0 or any value outside 1 to
            // 15, the car and camera are not turned on, the volume is not set, and every LevN
            // keeps the state it had in the scene. Only the Invoke still runs.
            if (PlayerPrefs.GetInt("CLevel") == 1) { // Leveeelllllllllllll1
               
                // Each of the fifteen branches repeats the same three lines for car, camera and
                // volume, then toggles all fifteen LevN objects. A change to this sequence has to
                // be made in every branch.
                PlayerCar.SetActive(true);                                          //player
                MainCam.SetActive(true);                                        
                // AudioListener.volume is the global master volume from 0 to 1, and 1 means full.
                // Because it is reassigned each frame, a mute set elsewhere during the first two
                // seconds is undone on the next frame. After T11 it is no longer forced.
                AudioListener.volume = 1;
                // Lev1 is the only level enabled here. Any other code that switches a LevN during
                // the two-second window is overridden on the next frame.
                Lev1.gameObject.SetActive(true);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);


            }
            else if (PlayerPrefs.GetInt("CLevel") == 2) { //Leveeelllllllllllll2
                
                // Same sequence as the level 1 branch. The only difference is which index gets
                // true, here Lev2.
                PlayerCar.SetActive(true);                                          //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(true);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);

            }else if(PlayerPrefs.GetInt("CLevel") == 3){ //Leveeelllllllllllll3
                
                PlayerCar.SetActive(true);                                          //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(true);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);
               
            }else if(PlayerPrefs.GetInt("CLevel") == 4)
                { //Leveeelllllllllllll4
                
                PlayerCar.SetActive(true);                                          //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(true);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);
            }else if(PlayerPrefs.GetInt("CLevel") == 5)
                { //Leveeelllllllllllll5
                
                PlayerCar.SetActive(true);                                          //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(true);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);
            }else if(PlayerPrefs.GetInt("CLevel") == 6)
                { //Leveeelllllllllllll6
                
                PlayerCar.SetActive(true);                                          //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(true);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);
            }else if(PlayerPrefs.GetInt("CLevel") == 7)
                { //Leveeelllllllllllll7
                
                PlayerCar.SetActive(true);                                          //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(true);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);
            }else if(PlayerPrefs.GetInt("CLevel") == 8)
                { //Leveeelllllllllllll8
                
                // Example for CLevel 8: the tests for 1 to 7 fail and this branch runs. Lev8 stays
                // on and the other fourteen are switched off. The second chain below then tests 11
                // to 15 and matches none.
                PlayerCar.SetActive(true);                                          //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(true);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);
            }else if(PlayerPrefs.GetInt("CLevel") == 9)
                { //Leveeelllllllllllll9
                
                PlayerCar.SetActive(true);                                          //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(true);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);
            }else if(PlayerPrefs.GetInt("CLevel") == 10)
                { //Leveeelllllllllllll10
                
                PlayerCar.SetActive(true);                                          //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(true);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);
            }
            // This test opens a second if/else chain instead of continuing the first, so it is
            // evaluated even after a branch above has run. A single value can equal at most one
            // constant, so at most one branch of either chain runs each frame. CLevel 12 fails ten
            // tests above and matches the second test here. PlayerPrefs.GetInt is called once per
            // comparison, so each frame makes between 11 and 15 reads.
            if (PlayerPrefs.GetInt("CLevel") == 11) {

                PlayerCar.SetActive(true);  //11                                        //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                // Lev1 to Lev10 are switched off here as well, so a level above 10 hides every
                // lower level, just as the first chain does.
                Lev11.gameObject.SetActive(true);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);


            }
            else if (PlayerPrefs.GetInt("CLevel") == 12) { //Leveeelllllllllllll12

                PlayerCar.SetActive(true);  //12                                        //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(true);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);

            }
            else if (PlayerPrefs.GetInt("CLevel") == 13)
            { //Leveeelllllllllllll13

                PlayerCar.SetActive(true);  //13                                        //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(true);
                Lev14.gameObject.SetActive(false);
                Lev15.gameObject.SetActive(false);

            }
            else if (PlayerPrefs.GetInt("CLevel") == 14) { //Leveeelllllllllllll14

                PlayerCar.SetActive(true);  //14                                        //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(true);
                Lev15.gameObject.SetActive(false);


            }
            else if (PlayerPrefs.GetInt("CLevel") == 15) {

                // Last branch. For a value such as 16 or -1, every test in both chains fails and
                // only the Invoke below runs.
                PlayerCar.SetActive(true);  //15                                        //player
                MainCam.SetActive(true);
                AudioListener.volume = 1;
                Lev1.gameObject.SetActive(false);
                Lev2.gameObject.SetActive(false);
                Lev3.gameObject.SetActive(false);
                Lev4.gameObject.SetActive(false);
                Lev5.gameObject.SetActive(false);
                Lev6.gameObject.SetActive(false);
                Lev7.gameObject.SetActive(false);
                Lev8.gameObject.SetActive(false);
                Lev9.gameObject.SetActive(false);
                Lev10.gameObject.SetActive(false);
                Lev11.gameObject.SetActive(false);
                Lev12.gameObject.SetActive(false);
                Lev13.gameObject.SetActive(false);
                Lev14.gameObject.SetActive(false);
                // Adding a sixteenth level needs a new field, a new branch, and a new false line
                // in every existing branch. Otherwise the new object could stay active alongside
                // the chosen level.
                Lev15.gameObject.SetActive(true);


            }

            // This call runs on every frame while the flag is true, so a pending T11 call is added
            // each frame. At 60 frames per second, roughly 2 × 60 = 120 are queued before the
            // first one fires. Invoke counts scaled game time, so with Time.timeScale at 0 none
            // come due and the setup keeps repeating. T11 is found by the name string, so renaming
            // the method without changing this text keeps Check_Level true forever.
            Invoke("T11",2f);
        }



 
    }
    /// <summary>
    /// Stops the per-frame level setup once the delay passes. Objects stay in
    /// whatever state the last Update left them.
    /// </summary>
    void T11()
    {
        // The calls scheduled in later frames arrive after this one and assign the same false
        // value, so the order in which they fire does not matter. Setting Check_Level back to true
        // would restart both the per-frame setup and the scheduling of T11.
        Check_Level = false;
    }

}
