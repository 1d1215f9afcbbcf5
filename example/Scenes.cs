// The host's part: the game's two scenes built in code, each object with the scripts and
// references that the Unity editor's scenes give it.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Both Start's load and the builder registered for it use this name, so the two must match.
    /// </summary>
    public const string First = "Loading";

    /// <summary>
    /// These fields point into the latest Scene01 build and are replaced each time it runs; before
    /// the first build, or once that scene's objects are dropped, they test false.
    /// </summary>
    public static ButtonsCode Buttons;
    public static CarController Car;
    public static CameraControl Follow;
    public static GameObject EndCamera, Steering, Control, GameOver, Complete, N1, N15;
    public static ParticleSystem Particles;
    /// <summary>
    /// There are sixteen slots so that index n is level n: Levels, Barriers and Finishes fill 1 to
    /// 15, Locks fill 2 to 15, and the rest stay null.
    /// </summary>
    public static GameObject[] Locks = new GameObject[16], Levels = new GameObject[16], Barriers = new GameObject[16], Finishes = new GameObject[16];

    // Starts the game afresh on its first scene.
    public static void Start()
    {
        // Reset comes first so that objects, prefs, pending calls and input from an earlier run
        // don't leak into this one.
        Host.Reset();
        Host.Scenes[First] = () => Make("LoadingAssets").AddComponent<LoadingAssets>();
        Host.Scenes["Scene01"] = Scene01;
        // LoadScene only records the name; the zero-length frame then builds the loading scene at
        // its end without moving time, and its scripts wake in the next frame.
        SceneManager.LoadScene(First);
        Host.Frame(0);
    }

    // Frames at 60 a second for the given seconds.
    public static void Wait(float seconds)
    {
        // The frame count is seconds times 60, rounded: 0.5 gives 30 frames, 0.01 gives 1, and 0
        // gives none.
        for (int i = 0; i < System.Math.Round(seconds * 60); i++)
        {
            Host.Frame(1 / 60f);
        }
    }

    // Fingers on the screen at these pixels, x and y each, every one moved from where it was.
    public static void Touch(params float[] xy)
    {
        // Numbers are read two at a time; an odd last number is dropped by the integer division.
        Touch[] touches = new Touch[xy.Length / 2];
        for (int i = 0; i < touches.Length; i++)
        {
            touches[i].position = new Vector2(xy[2 * i], xy[2 * i + 1]);
            // Fingers are matched to the earlier ones by index: a finger already down gets its
            // move since its last spot, and a new one gets a zero move. Host.Frame zeroes the
            // moves after each frame, so a move counts in one frame only.
            if (i < Input.touchCount)
            {
                touches[i].deltaPosition = touches[i].position - Input.touches[i].position;
            }
        }
        Input.touches = touches;
    }

    // The number of the level shown, 0 for none.
    public static int Shown()
    {
        // The first of levels 1 to 15 whose own active flag is on wins; level objects have no
        // parent, so this matches what is shown.
        for (int n = 1; n <= 15; n++)
        {
            if (Levels[n].activeSelf)
            {
                return n;
            }
        }
        return 0;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent ? parent.transform : null;
        // An object made inactive runs no Awake or Start until it and its parents are active
        // during a frame.
        g.SetActive(active);
        return g;
    }

    static T Part<T>(string name, GameObject parent) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    // An inspector's assignment of a field by its name.
    static void Set(object script, string field, GameObject value)
    {
        // The field must be public, on the instance, and named exactly, or GetField finds nothing.
        script.GetType().GetField(field).SetValue(script, value);
    }

    static void Scene01()
    {
        // This builder runs from Host.Frame while the load of Scene01 is pending, after every
        // object not kept has been dropped, so each build starts from new objects.
        Buttons = Make("ButtonsCode").AddComponent<ButtonsCode>();
        Buttons.Click = new AudioClip { name = "Click" };
        Buttons.volumeAudio = Part<AudioSource>("Music", null);
        Buttons.volumeAudio.Play();
        Buttons.MainMenuPannel = Make("MainMenu");
        // Only the main menu starts shown; the other panels stay hidden until the scripts show
        // them.
        Buttons.LevelsPannel = Make("Levels", null, false);
        Buttons.PausePannel = Make("Pause", null, false);
        Buttons.ExitPannel = Make("Exit", null, false);
        Buttons.VolumePannel = Make("Volume", null, false);
        // The slider sits under the Volume panel, so it is active only while that panel is.
        Buttons.volumeSlider = Part<Slider>("VolumeSlider", Buttons.VolumePannel);
        Buttons.Loading = Make("Loading", null, false);
        GameOver = Make("GameOver", null, false);
        Complete = Make("LevelComplete", null, false);
        N1 = Make("N1", Complete);
        // Under LevelComplete, N1 starts shown and N15 hidden; CheckLast on level 15 gets both.
        N15 = Make("N15", Complete, false);
        LevelsLockCode locks = Buttons.LevelsPannel.AddComponent<LevelsLockCode>();
        // Level 1 has no lock; Lock2 to Lock15 go into LevelsLockCode's fields of the same names.
        for (int n = 2; n <= 15; n++)
        {
            Locks[n] = Make("Lock" + n, Buttons.LevelsPannel);
            Set(locks, "Lock" + n, Locks[n]);
        }

        // The car, the cameras and the levels start inactive, so their scripts' Awake and Start
        // wait until something shows them; the Player tag lets scripts find the car by tag.
        GameObject car = Make("Car", null, false);
        car.tag = "Player";
        // This Collider is the one that the finish command hands to OnTriggerEnter.
        car.AddComponent<Collider>();
        Car = car.AddComponent<CarController>();
        Car.thisrb = car.AddComponent<Rigidbody>();
        Car.crashSound = car.AddComponent<AudioSource>();
        Car.crashSound.enabled = false;
        Car.engineSound = Part<AudioSource>("Engine", car);
        Car.engineSound.Play();
        Car.reverseBeep = Part<AudioSource>("ReverseBeep", car);
        Car.frontWheel = Part<WheelCollider>("FrontWheelCollider", car);
        Car.frontWheel2 = Part<WheelCollider>("FrontWheelCollider2", car);
        Car.rearWheel = Part<WheelCollider>("RearWheelCollider", car);
        Car.rearWheel2 = Part<WheelCollider>("RearWheelCollider2", car);
        Car.flParent = Make("FrontLeftParent", car);
        Car.frParent = Make("FrontRightParent", car);
        // Each front wheel sits under its parent, so turning a parent turns its wheel.
        Car.wheelLeft = Make("WheelLeft", Car.flParent);
        Car.wheelRight = Make("WheelRight", Car.frParent);
        Car.wheelBackLeft = Make("WheelBackLeft", car);
        Car.WheelBackRight = Make("WheelBackRight", car);
        Car.brakeLight01 = Part<Light>("BrakeLight01", car);
        Car.brakeLight02 = Part<Light>("BrakeLight02", car);
        Car.revereLight01 = Part<Light>("ReverseLight01", car);
        Car.reverseLight02 = Part<Light>("ReverseLight02", car);

        GameObject camera = Make("GameCamera", null, false);
        camera.AddComponent<Camera>();
        // The camera starts 3 up and 7 back from the car at the origin, the same as the back
        // camera height and distance set below.
        camera.transform.position = new Vector3(0, 3, -7);
        Follow = camera.AddComponent<CameraControl>();
        Follow.target = car.transform;
        Follow.backCameraHeight = 3;
        Follow.backCameraDistance = 7;
        Follow.topCameraHeight = 12;
        Follow.topCameraDistance = 2;
        Buttons.RCCMainCamera = camera;
        EndCamera = Make("EndCamera", null, false);
        EndCamera.AddComponent<Camera>();
        // General's Awake fills General.Instance in the first frame it runs, which the press and
        // release commands need.
        Make("General").AddComponent<General>();
        Steering = Make("Steering");
        Steering.AddComponent<SteeringWheel>();
        Control = Make("Control");
        GameObject particles = Make("Particles");
        Particles = particles.AddComponent<ParticleSystem>();
        particles.AddComponent<ParticleAmountIncreaser>();

        // CheckObstacles sits on the car itself, so the hit command's message to the car reaches
        // it.
        CheckObstacles obstacles = car.AddComponent<CheckObstacles>();
        obstacles.GameOver_Pannel = GameOver;
        // Ending fills fields by name, so CheckObstacles and LevelComplete must each declare
        // public TopCamera, EndCamera, PlayerCar, Steering and Control fields.
        Ending(obstacles, camera, car);
        RestartCode restart = Make("RestartCode").AddComponent<RestartCode>();
        restart.PlayerCar = car;
        restart.MainCam = camera;
        for (int n = 1; n <= 15; n++)
        {
            // Each level is an inactive root named Lev n that holds its barrier and finish, and
            // RestartCode's field of the same name gets it.
            Levels[n] = Make("Lev" + n, null, false);
            Set(restart, "Lev" + n, Levels[n]);
            Barriers[n] = Make("Barrier" + n, Levels[n]);
            Barriers[n].tag = "Barrier";
            Barriers[n].AddComponent<Animator>();
            Barriers[n].AddComponent<CheckBarrier>();
            Finishes[n] = Make("Finish" + n, Levels[n]);
            Finishes[n].AddComponent<Collider>();
            LevelComplete complete = Finishes[n].AddComponent<LevelComplete>();
            // All fifteen finishes share the one LevelComplete panel.
            complete.Level_Complete_Pannel = Complete;
            Ending(complete, camera, car);
            if (n < 15)
            {
                // Every finish but level 15's gets a PlayerPref1 keyed to the next lock: Finish3
                // gets "Lock4".
                Finishes[n].AddComponent<PlayerPref1>().Key = "Lock" + (n + 1);
            }
        }
        CheckLast last = Levels[15].AddComponent<CheckLast>();
        last.N1 = N1;
        last.N15 = N15;
    }

    // The cameras, car and controls that a crash or a finish freezes and hides.
    static void Ending(MonoBehaviour script, GameObject camera, GameObject car)
    {
        Set(script, "TopCamera", camera);
        Set(script, "EndCamera", EndCamera);
        Set(script, "PlayerCar", car);
        Set(script, "Steering", Steering);
        Set(script, "Control", Control);
    }
}
