using UnityEngine;

/// <summary>
/// The pressed states of the pedal and arrow buttons, read by CarController through Instance.
/// The buttons' press and release events set them.
/// </summary>
public class General : MonoBehaviour
{
    public static General Instance;

    public bool Accelerate { get; set; }
    public bool Brake { get; set; }
    public bool Left { get; set; }
    public bool Right { get; set; }

    /// <summary>
    /// True while the "Sound" pref is 1 (muted by ButtonsCode), so the car's engine and reverse beep
    /// stay silent too.
    /// </summary>
    public static bool soundsOff
    {
        get { return PlayerPrefs.GetInt("Sound") == 1; }
    }

    void Awake()
    {
        Instance = this;
    }
}
