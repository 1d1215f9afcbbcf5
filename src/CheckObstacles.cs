/*
 * When this object hits something tagged Barrier, it enables its sound, swaps to the end camera,
 * freezes the car and hides the controls. It also adds one to the "death" pref. Four seconds later
 * it stops time and shows the game-over panel.
 */
using UnityEngine;

public class CheckObstacles : MonoBehaviour
{
    public GameObject TopCamera, EndCamera, PlayerCar, Steering, Control, GameOver_Pannel;

    void OnCollisionEnter(Collision col) //Collision Event
    {
        if (col.gameObject.tag == "Barrier")
        {
            GetComponent<AudioSource>().enabled = true;
            TopCamera.SetActive(false); EndCamera.SetActive(true);
            PlayerCar.GetComponent<Rigidbody>().isKinematic = true;
            Steering.SetActive(false); Control.SetActive(false);
            PlayerPrefs.SetInt("death", PlayerPrefs.GetInt("death") + 1);
            Invoke("Display_GO_Pannel", 4);

        }
    }

    void Display_GO_Pannel()
    {
        Time.timeScale = 0;
        PlayerCar.SetActive(false);
        GameOver_Pannel.SetActive(true);

    }
}
