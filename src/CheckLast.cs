/*
 * On start, hides N1 and shows N15.
 */
using UnityEngine;

public class CheckLast : MonoBehaviour
{
    public GameObject N1;
    public GameObject N15;

    void Start()
    {
        N1.SetActive(false);
        N15.SetActive(true);
    }
}
