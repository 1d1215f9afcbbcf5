// The host's part, as a console: starts the game, runs frames at 60 a second and turns typed
// commands, one a line, into the clicks, touches and collisions a player causes. The README lists
// the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        string line;
        // The loop ends when input runs out or when Host.quit is set, which Application.Quit does,
        // so a quit button stops the reading of further commands.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            bool done;
            try
            {
                // A blank line counts as done and runs no frame.
                done = words.Length == 0 || Command(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                // A bad number, a missing second word (w[1] past the end of the array) or a name
                // that Enum.Parse rejects is reported as an unknown command instead of ending the
                // program.
                done = false;
            }
            if (!done)
            {
                Console.WriteLine("unknown command: " + line.Trim());
            }
        }
    }

    static float Number(string word)
    {
        // InvariantCulture makes "0.5" parse with a dot whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    // The commands that act on Scene01's buttons, pedals or car, which don't exist while it loads.
    static readonly string[] InScene = { "click", "slider", "press", "release", "control", "speed", "hit", "finish" };

    // Acts as the player, then runs one frame, in which the player's act lands.
    static bool Command(string[] w)
    {
        // Buttons converts to false while it is null or after its scene was dropped, so during
        // loading these commands are refused and no frame runs.
        if (!Scenes.Buttons && InScene.Contains(w[0]))
        {
            return false;
        }
        switch (w[0])
        {
            case "click":
                // Instance and DeclaredOnly limit "click X" to ButtonsCode's own public method
                // named exactly X, not inherited ones such as Invoke; a method that takes
                // parameters is refused below.
                MethodInfo button = typeof(ButtonsCode).GetMethod(w[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (button == null || button.GetParameters().Length > 0)
                {
                    return false;
                }
                button.Invoke(Scenes.Buttons, null);
                break;
            case "slider":
                Scenes.Buttons.volumeSlider.value = Number(w[1]);
                // Slider here raises no change event of its own, so the handler is called by hand
                // after the value is set.
                Scenes.Buttons.VolumeController();
                break;
            case "press":
            case "release":
                // Any public property of General named by the word, such as Accelerate or Left, is
                // set true by press and false by release; the name is case-sensitive.
                PropertyInfo pedal = typeof(General).GetProperty(w[1]);
                if (pedal == null)
                {
                    return false;
                }
                pedal.SetValue(General.Instance, w[0] == "press");
                break;
            case "gear":
                // Each gear command flips between forward and reverse.
                CarController.reverse = !CarController.reverse;
                break;
            case "view":
                CameraControl.TopCamera = !CameraControl.TopCamera;
                break;
            case "control":
                Scenes.Car.thisController = Enum.Parse<CarController.ControllerType>(w[1]);
                break;
            case "touch":
                // One finger takes two numbers and two fingers take four: "touch 200 250" is one
                // finger at x 200, y 250.
                if (w.Length != 3 && w.Length != 5)
                {
                    return false;
                }
                Scenes.Touch(w.Skip(1).Select(Number).ToArray());
                break;
            case "lift":
                // Lift takes every finger off, and SteeringWheel then sets its angle back to 0 in
                // the next frame.
                Input.touches = new Touch[0];
                break;
            case "tilt":
                // Only the x of the device's acceleration is set; y and z are 0.
                Input.acceleration = new Vector3(Number(w[1]), 0, 0);
                break;
            case "speed":
                // The car's velocity is replaced by one along world z only.
                Scenes.Car.thisrb.velocity = new Vector3(0, 0, Number(w[1]));
                break;
            case "hit":
            case "finish":
                // Hit and finish act on the first level shown; with none, a note is printed and no
                // frame runs.
                int level = Scenes.Shown();
                if (level == 0)
                {
                    Console.WriteLine("no level is shown");
                    return true;
                }
                GameObject car = Scenes.Car.gameObject;
                if (w[0] == "hit")
                {
                    // A crash is delivered to both sides, first to the car's scripts with the
                    // barrier, then to the barrier's scripts with the car, so each sees the other
                    // object in Collision.gameObject.
                    car.SendMessage("OnCollisionEnter", new Collision { gameObject = Scenes.Barriers[level] });
                    Scenes.Barriers[level].SendMessage("OnCollisionEnter", new Collision { gameObject = car });
                }
                else
                {
                    // A finish hands the car's Collider to the finish's scripts, as a trigger
                    // entry would.
                    Scenes.Finishes[level].SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
                }
                break;
            case "wait":
                // Wait runs its own frames, so it skips the single frame at the end.
                Scenes.Wait(Number(w[1]));
                return true;
            case "show":
                // Show only reports and runs no frame.
                Show();
                return true;
            default:
                return false;
        }
        // Every other command lands in one frame of 1/60 s, after the player's act above.
        Host.Frame(1 / 60f);
        return true;
    }

    static void Show()
    {
        if (!Scenes.Buttons)
        {
            Console.WriteLine("screen: loading");
            return;
        }
        ButtonsCode b = Scenes.Buttons;
        CarController car = Scenes.Car;
        // The screen line names, in this order, each of these objects that is active along with
        // all its parents.
        GameObject[] screen = { b.MainMenuPannel, b.LevelsPannel, b.PausePannel, b.ExitPannel, b.VolumePannel, b.Loading, Scenes.GameOver, Scenes.Complete, Scenes.N1, Scenes.N15, b.RCCMainCamera, Scenes.EndCamera, car.gameObject, Scenes.Steering, Scenes.Control };
        // Range(2, 14) gives locks 2 to 15, since level 1 has no lock.
        Console.WriteLine("screen: " + string.Join(" ", screen.Where(g => g.activeInHierarchy).Select(g => g.name)) + "; locks shown:" + string.Concat(Enumerable.Range(2, 14).Where(n => Scenes.Locks[n].activeInHierarchy).Select(n => " " + n)) + "; level " + Scenes.Shown() + "; time scale " + Time.timeScale);
        string[] keys = { "CLevel", "Main", "Levels", "Sound", "death" };
        // An unset pref reads as 0; a level counts as unlocked only when its Lock pref is exactly
        // 1.
        Console.WriteLine("prefs: " + string.Join(" ", keys.Select(k => k + "=" + PlayerPrefs.GetInt(k))) + " unlocked:" + string.Concat(Enumerable.Range(2, 14).Where(n => PlayerPrefs.GetInt("Lock" + n) == 1).Select(n => " " + n)));
        WheelCollider[] wheels = { car.frontWheel, car.frontWheel2, car.rearWheel, car.rearWheel2 };
        // Torques are listed front, second front, rear, second rear.
        Console.WriteLine("car: motor " + string.Join("/", wheels.Select(w => w.motorTorque)) + ", brake " + string.Join("/", wheels.Select(w => w.brakeTorque)) + ", steer " + car.frontWheel.steerAngle.ToString("0.0") + "/" + car.frontWheel2.steerAngle.ToString("0.0") + ", " + car.thisController + ", reverse " + CarController.reverse + ", kinematic " + car.thisrb.isKinematic);
        Console.WriteLine("car: brake lights " + car.brakeLight01.enabled + ", reverse lights " + car.revereLight01.enabled + ", beep " + car.reverseBeep.isPlaying + ", engine " + car.engineSound.isPlaying + " pitch " + car.engineSound.pitch.ToString("0.00") + ", front wheels " + car.flParent.transform.localEulerAngles.y.ToString("0.0") + ", steering wheel " + SteeringWheel.wheelAngle.ToString("0.0"));
        Console.WriteLine("camera: position " + Scenes.Follow.transform.position + ", field of view " + Scenes.Follow.GetComponent<Camera>().fieldOfView.ToString("0.0") + ", top " + CameraControl.TopCamera + "; particles " + Scenes.Particles.emissionRate.ToString("0.0"));
        Console.WriteLine("audio: paused " + AudioListener.pause + ", volume " + AudioListener.volume + ", music " + b.volumeAudio.volume.ToString("0.00") + ", crash sound " + car.crashSound.enabled);
    }
}
