/*
 * Stops this object's Animator once something tagged Player collides with it.
 */
using UnityEngine;

public class CheckBarrier : MonoBehaviour
{


    void OnCollisionEnter(Collision col) //Collision Event
    {
        if (col.gameObject.tag == "Player")
        {
            this.gameObject.GetComponent<Animator>().enabled = false;
        }
    }
}
