/*
 * These tests play the game's scenes through a scripted host instead of a running engine.
 * Scenes.Start begins a fresh run, Scenes.Wait and Host.Frame advance game time, and Host.Lines
 * records what the game did as text lines: scene loads, clips played, analytics events, opened
 * URLs and quitting. Assertions read those lines, PlayerPrefs, and engine statics such as
 * Time.timeScale and AudioListener.pause. Static flags such as CarController.reverse and
 * CameraControl.TopCamera are global as well. Most tests follow one order: start, reach a panel or
 * level, act, wait for timed effects, then check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game played through the example's scenes, as the host and a player would.
public class GameTests
{
    /// <summary>
    /// The properties read Scenes on every access instead of keeping a reference, so after a scene
    /// reload the tests use whatever Scenes holds at that point.
    /// </summary>
    static ButtonsCode Buttons { get { return Scenes.Buttons; } }
    static CarController Car { get { return Scenes.Car; } }

    /// <summary>
    /// The 0.2 s wait moves past the moment Scene01 loads. The first test shows it is not loaded at
    /// 0.05 s but is loaded by 0.15 s.
    /// </summary>
    static void Launch()
    {
        Scenes.Start();
        Scenes.Wait(0.2f);
    }

    // The level panel's Next, as if level n - 1 was the last one played.
    static void Level(int n)
    {
        Launch();
        Buttons.Play();
        // CLevel is written only after Launch, because startup resets it to 0. Next then moves one
        // level on, so Level(3) stores 2 and Scenes.Shown() reports 3.
        PlayerPrefs.SetInt("CLevel", n - 1);
        Buttons.Next();
        Scenes.Wait(0.1f);
    }

    /// <summary>
    /// Counts exact matches only, so a line with extra text after it is not counted.
    /// </summary>
    static int Count(string line)
    {
        return Host.Lines.Count(l => l == line);
    }

    /// <summary>
    /// The floats are x, y pairs, one pair per finger. The single frame at 60 fps makes each touch
    /// set reach the game in its own frame, which the pinch and steering wheel code compare from
    /// frame to frame.
    /// </summary>
    static void Touch(params float[] xy)
    {
        Scenes.Touch(xy);
        Host.Frame(1 / 60f);
    }

    [Fact]
    public void LaunchOpensScene01OnTheMainMenu()
    {
        Scenes.Start();
        // These values are set before startup has run, and the assertion below checks that startup
        // overwrites each of them.
        QualitySettings.vSyncCount = 1;
        Time.timeScale = 0.5f;
        PlayerPrefs.SetInt("CLevel", 4);
        PlayerPrefs.SetInt("Levels", 1);
        Scenes.Wait(0.05f);
        // At 0.05 s the scene has not been loaded yet. By 0.15 s it has, exactly once.
        Assert.Equal(0, Count("scene loaded: Scene01"));
        Assert.Equal((0, 60, 1f, 1, 0), (QualitySettings.vSyncCount, Application.targetFrameRate, Time.timeScale, PlayerPrefs.GetInt("Check_Sound"), PlayerPrefs.GetInt("CLevel")));
        Scenes.Wait(0.1f);
        Assert.Equal(1, Count("scene loaded: Scene01"));
        Assert.True(Buttons.MainMenuPannel.activeSelf);
        Assert.False(Buttons.RCCMainCamera.activeSelf);
        Assert.False(Buttons.LevelsPannel.activeSelf);
    }

    [Fact]
    public void PlayShowsLevelsAndMainMenuReloadsTheMenu()
    {
        Launch();
        Buttons.Play();
        Scenes.Wait(0.1f);
        Assert.False(Buttons.MainMenuPannel.activeSelf);
        Assert.True(Buttons.LevelsPannel.activeSelf);
        Assert.Equal(1, Count("scene loaded: Scene01"));
        // CLevel and timeScale are given non-default values so the assertions can show that
        // MainMenu resets them.
        PlayerPrefs.SetInt("CLevel", 3);
        Time.timeScale = 0;
        Buttons.MainMenu();
        // The loading screen appears at once, before the reload that the wait below lets happen.
        Assert.True(Buttons.Loading.activeSelf);
        Scenes.Wait(0.1f);
        Assert.Equal(2, Count("scene loaded: Scene01"));
        Assert.Equal((1, 0, 0, 1f), (PlayerPrefs.GetInt("Main"), PlayerPrefs.GetInt("Levels"), PlayerPrefs.GetInt("CLevel"), Time.timeScale));
        Assert.True(Buttons.MainMenuPannel.activeSelf);
        Assert.False(Buttons.LevelsPannel.activeSelf);
        // Two clicks: one for Play and one for MainMenu.
        Assert.Equal(2, Count("clip played: Click"));
    }

    [Fact]
    public void ClickSoundsStayQuietWhileMuted()
    {
        Launch();
        // A Sound value of 1 means muted, as the sound test further down shows through
        // Sound_ON_OFF.
        PlayerPrefs.SetInt("Sound", 1);
        Buttons.Play();
        Assert.Equal(0, Count("clip played: Click"));
    }

    [Fact]
    public void LocksHideForTheirPrefsAndAFinishUnlocksTheNextLevel()
    {
        Launch();
        PlayerPrefs.SetInt("Lock3", 1);
        Buttons.Play();
        Scenes.Wait(0.1f);
        // Only lock 3 is hidden, because only Lock3 is set. Lock 2 stays visible.
        Assert.False(Scenes.Locks[3].activeSelf);
        Assert.True(Scenes.Locks[2].activeSelf);
        Scenes.Wait(1.5f);
        // Setting Lock4 about 1.6 s after the panel opened leaves lock 4 visible. The locks follow
        // the prefs as they were read near opening, not as they change later.
        PlayerPrefs.SetInt("Lock4", 1);
        Scenes.Wait(0.1f);
        Assert.True(Scenes.Locks[4].activeSelf);

        Level(5);
        Scenes.Finishes[5].SendMessage("OnTriggerEnter", Car.GetComponent<Collider>());
        // Finishing level 5 writes Lock6, which unlocks the next level.
        Assert.Equal(1, PlayerPrefs.GetInt("Lock6"));
    }

    [Fact]
    public void AFinishIgnoresWhatIsNotThePlayer()
    {
        Level(1);
        // The finish receives its own collider, which is not the player's car, so nothing is
        // unlocked.
        Scenes.Finishes[1].SendMessage("OnTriggerEnter", Scenes.Finishes[1].GetComponent<Collider>());
        Assert.Equal(0, PlayerPrefs.GetInt("Lock2"));
    }

    [Fact]
    public void LevelStartShowsOnlyItsLevelForAboutTwoSeconds()
    {
        // The lowered volume lets the test show that starting a level sets it back to 1.
        AudioListener.volume = 0.2f;
        Level(3);
        Assert.Equal(3, Scenes.Shown());
        Assert.Single(Scenes.Levels, l => l != null && l.activeSelf);
        Assert.True(Car.gameObject.activeSelf);
        Assert.True(Scenes.Follow.gameObject.activeSelf);
        Assert.Equal(1f, AudioListener.volume);
        // Turning level 3 off soon after it starts does not last. It is shown again within 0.1 s.
        Scenes.Levels[3].SetActive(false);
        Scenes.Wait(0.1f);
        Assert.True(Scenes.Levels[3].activeSelf);
        Scenes.Wait(2);
        Assert.Equal(1, Count("analytics: LevelStart_v1 L_Index=3"));
        // After about two seconds the start event has been sent once. This count then lets the
        // test check that no further lines appear.
        int sent = Host.Lines.Count;
        Scenes.Levels[3].SetActive(false);
        Scenes.Wait(0.5f);
        // From this point the level stays hidden when turned off, so the re-showing stops after
        // the start period.
        Assert.False(Scenes.Levels[3].activeSelf);
        Assert.Equal(sent, Host.Lines.Count);
    }

    [Fact]
    public void LevelZeroShowsNoLevel()
    {
        Launch();
        // After a plain Launch, CLevel is 0, so no level is shown and the car stays inactive.
        Assert.Equal(0, Scenes.Shown());
        Assert.False(Car.gameObject.activeSelf);
    }

    [Fact]
    public void PedalsAndArrowsDriveTheCar()
    {
        Level(1);
        General.Instance.Accelerate = true;
        General.Instance.Right = true;
        // A speed and a wheel rpm are set so the engine pitch and wheel spin have non-zero inputs
        // to work from.
        Car.thisrb.velocity = new Vector3(0, 0, 10);
        Car.frontWheel.rpm = 60;
        Scenes.Wait(0.25f);
        Assert.All(new[] { Car.frontWheel, Car.frontWheel2, Car.rearWheel, Car.rearWheel2 }, w => Assert.Equal((1200f, 0f), (w.motorTorque, w.brakeTorque)));
        // After 0.25 s of holding Right, the steer angle has reached 20 degrees. The front-left
        // pivot copies that angle.
        Assert.Equal(20, Car.frontWheel.steerAngle, 0.5);
        Assert.Equal(Car.frontWheel.steerAngle, Car.flParent.transform.localEulerAngles.y, 0.01);
        Assert.Equal(30, Car.wheelLeft.transform.localEulerAngles.x, 0.5);
        Assert.Equal(3.85f, Car.engineSound.pitch, 0.01);
        General.Instance.Brake = true;
        Scenes.Wait(0.1f);
        // Braking sets 5000 on all four wheels, even with the accelerator still held, and turns
        // the brake lights on.
        Assert.All(new[] { Car.frontWheel, Car.frontWheel2, Car.rearWheel, Car.rearWheel2 }, w => Assert.Equal(5000f, w.brakeTorque));
        Assert.True(Car.brakeLight01.enabled && Car.brakeLight02.enabled);
    }

    [Fact]
    public void ReverseGearDrivesBackWithLightsAndBeep()
    {
        Level(1);
        General.Instance.Accelerate = true;
        // A static flag, so it stays set for the rest of the run.
        CarController.reverse = true;
        Scenes.Wait(0.1f);
        Assert.Equal(-1200f, Car.rearWheel2.motorTorque);
        Assert.True(Car.reverseBeep.isPlaying && Car.revereLight01.enabled && Car.reverseLight02.enabled);
    }

    [Fact]
    public void CoastingBrakesTheRearWheelsOnly()
    {
        Level(1);
        General.Instance.Brake = true;
        Scenes.Wait(0.1f);
        General.Instance.Brake = false;
        Scenes.Wait(0.1f);
        // With no pedal pressed after braking, only the rear wheels keep a 300 hold, the fronts
        // have no torque, and the brake lights go off.
        Assert.Equal((0f, 0f, 300f, 300f), (Car.frontWheel.brakeTorque, Car.frontWheel.motorTorque, Car.rearWheel.brakeTorque, Car.rearWheel2.brakeTorque));
        Assert.False(Car.brakeLight01.enabled);
    }

    [Fact]
    public void TheSteeringWheelSteersWhileHeld()
    {
        Level(1);
        Car.thisController = CarController.ControllerType.steering;
        Touch(200, 350);
        Touch(350, 200);
        // A second finger far from the wheel is added and moved, and the asserted angle shows it
        // does not change the wheel.
        Touch(350, 200, 700, 700);
        Touch(350, 200, 900, 650);
        Scenes.Wait(0.2f);
        Assert.Equal(90, SteeringWheel.wheelAngle, 0.01);
        // 540 degrees of wheel map to 50 degrees of steer, so 90 degrees of wheel gives 90 / 540 ×
        // 50 ≈ 8.33.
        Assert.Equal(90 / 540f * 50, Car.frontWheel.steerAngle, 0.01);
        Input.touches = new Touch[0];
        Scenes.Wait(0.2f);
        // With no touches, the steer angle returns to 0 within 0.2 s.
        Assert.Equal(0, Car.frontWheel.steerAngle);
    }

    [Fact]
    public void TiltSteersByTheSidewaysAcceleration()
    {
        Level(1);
        Car.thisController = CarController.ControllerType.tilt;
        Input.acceleration = new Vector3(-0.5f, 0, 0);
        Scenes.Wait(0.5f);
        // The same scale of 50 degrees per unit applies to tilt: −0.5 × 50 = −25 on both front
        // wheels.
        Assert.Equal((-25f, -25f), (Car.frontWheel.steerAngle, Car.frontWheel2.steerAngle));
    }

    [Fact]
    public void MutingSilencesTheEngineAndBeep()
    {
        Level(1);
        Buttons.Sound_ON_OFF();
        CarController.reverse = true;
        Scenes.Wait(0.1f);
        // Muting stops the engine and also stops the reverse beep from starting.
        Assert.False(Car.engineSound.isPlaying || Car.reverseBeep.isPlaying);
    }

    [Fact]
    public void TheCameraTrailsTheCarAndPinchZooms()
    {
        Level(1);
        Car.transform.position = new Vector3(10, 0, 10);
        Scenes.Wait(3);
        Vector3 back = Scenes.Follow.transform.position;
        // The camera settles 7 units behind the car and 3 above it. atan(3 / 7) ≈ 23.2 degrees,
        // which is the pitch checked next.
        Assert.Equal((10, 3, 3), (System.Math.Round(back.x), System.Math.Round(back.y), System.Math.Round(back.z)));
        Assert.Equal(23.2, Scenes.Follow.transform.eulerAngles.x, 0.1);
        Camera camera = Scenes.Follow.GetComponent<Camera>();
        Touch(100, 500, 200, 500);
        Touch(50, 500, 250, 500);
        // Spreading the fingers from 100 to 200 apart narrows the view to 50. Spreading them much
        // further stops at 20.
        Assert.Equal(50f, camera.fieldOfView, 0.01);
        Touch(0, 500, 1000, 500);
        Assert.Equal(20f, camera.fieldOfView);
        CameraControl found = new GameObject("Camera").AddComponent<CameraControl>();
        Scenes.Wait(0.1f);
        // A CameraControl added later finds the car as its target without being given one.
        Assert.Same(Car.transform, found.target);
    }

    [Fact]
    public void TheTopViewAndALowPinch()
    {
        Level(1);
        CameraControl.TopCamera = true;
        Scenes.Wait(3);
        Assert.Equal(-2, Scenes.Follow.transform.position.z, 0.01);
        Assert.Equal(12, Scenes.Follow.transform.position.y, 0.1);
        Touch(100, 300, 200, 500);
        Touch(50, 300, 250, 500);
        // The fingers spread here too, yet fieldOfView reads 60, unlike the 50 reached with
        // fingers at y 500.
        Assert.Equal(60f, Scenes.Follow.GetComponent<Camera>().fieldOfView);
    }

    [Fact]
    public void HittingABarrierEndsInGameOver()
    {
        Level(2);
        Scenes.Wait(2);
        GameObject car = Car.gameObject;
        // Both sides of the crash get the collision message, as they would in the engine.
        car.SendMessage("OnCollisionEnter", new Collision { gameObject = Scenes.Barriers[2] });
        Scenes.Barriers[2].SendMessage("OnCollisionEnter", new Collision { gameObject = car });
        Host.Frame(1 / 60f);
        Assert.True(Car.crashSound.enabled && Scenes.EndCamera.activeSelf && Car.thisrb.isKinematic);
        Assert.False(Scenes.Follow.gameObject.activeSelf || Scenes.Steering.activeSelf || Scenes.Control.activeSelf);
        Assert.False(Scenes.Barriers[2].GetComponent<Animator>().enabled);
        // Each crash adds one to the death count.
        Assert.Equal(1, PlayerPrefs.GetInt("death"));
        Scenes.Wait(3.8f);
        Assert.False(Scenes.GameOver.activeSelf);
        Scenes.Wait(0.3f);
        // The game-over panel appears between 3.8 s and 4.1 s after the crash. By then the car is
        // hidden and time is frozen.
        Assert.True(Scenes.GameOver.activeSelf);
        Assert.False(car.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void AFinishCompletesTheLevelAndNextPlaysTheNextOne()
    {
        Level(2);
        PlayerPrefs.SetInt("death", 2);
        Scenes.Wait(2);
        Scenes.Finishes[2].SendMessage("OnTriggerEnter", Car.GetComponent<Collider>());
        Assert.True(Scenes.EndCamera.activeSelf && Car.thisrb.isKinematic);
        Assert.False(Scenes.Follow.gameObject.activeSelf || Scenes.Steering.activeSelf || Scenes.Control.activeSelf);
        // The win event reports the death count stored so far, and the count is then cleared for
        // the next level.
        Assert.Contains("analytics: LevelWin_v1 L_Index=2 death=2", Host.Lines);
        Assert.Equal(0, PlayerPrefs.GetInt("death"));
        Scenes.Wait(4.1f);
        Assert.True(Scenes.Complete.activeSelf && Scenes.N1.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Buttons.Next();
        Scenes.Wait(0.1f);
        Assert.Equal((3, 1f), (Scenes.Shown(), Time.timeScale));
        General.Instance.Accelerate = true;
        Scenes.Wait(0.1f);
        // After Next, the car drives again with full torque. This shows the kinematic state left
        // by the finish does not carry over.
        Assert.Equal(1200f, Car.frontWheel.motorTorque);
    }

    [Fact]
    public void TheLastLevelLeadsBackToTheFirst()
    {
        Level(15);
        // On the last level, N15 is shown in place of N1.
        Assert.False(Scenes.N1.activeSelf);
        Assert.True(Scenes.N15.activeSelf);
        Scenes.Finishes[15].SendMessage("OnTriggerEnter", Car.GetComponent<Collider>());
        Scenes.Wait(4.1f);
        // NextLast wraps around to level 1 and restarts time.
        Buttons.NextLast();
        Scenes.Wait(0.1f);
        Assert.Equal((1, 1f), (Scenes.Shown(), Time.timeScale));
    }

    [Fact]
    public void PauseResumeAndRestart()
    {
        Level(4);
        Buttons.Pause();
        Assert.True(Buttons.PausePannel.activeSelf && AudioListener.pause);
        Assert.Equal(0f, Time.timeScale);
        Buttons.Resume();
        Assert.False(Buttons.PausePannel.activeSelf || AudioListener.pause);
        Assert.Equal(1f, Time.timeScale);
        Buttons.Restart();
        Scenes.Wait(0.1f);
        // Three loads: one from Launch, one from Next and one from Restart. Restart keeps level 4
        // and goes straight to the driving camera.
        Assert.Equal(3, Count("scene loaded: Scene01"));
        Assert.Equal(4, Scenes.Shown());
        Assert.True(Buttons.RCCMainCamera.activeSelf);
        Assert.False(Buttons.MainMenuPannel.activeSelf || Buttons.LevelsPannel.activeSelf);
    }

    [Fact]
    public void SoundMutesUnmutesAndTheVolumePanelSetsTheMusic()
    {
        Launch();
        Buttons.Sound_ON_OFF();
        Assert.Equal((1, true), (PlayerPrefs.GetInt("Sound"), AudioListener.pause));
        Buttons.Sound_ON_OFF();
        Assert.Equal((0, false), (PlayerPrefs.GetInt("Sound"), AudioListener.pause));
        Buttons.Sound_ON_OFF();
        Buttons.MainMenu();
        AudioListener.pause = false;
        Scenes.Wait(0.1f);
        // The test unpauses audio by hand, and the reload pauses it again because Sound is still
        // 1.
        Assert.True(AudioListener.pause);
        Buttons.Setting();
        Assert.True(Buttons.VolumePannel.activeSelf);
        Buttons.volumeSlider.value = 0.3f;
        Buttons.VolumeController();
        // The slider's value is copied straight into the music source's volume.
        Assert.Equal(0.3f, Buttons.volumeAudio.volume);
        Buttons.SoundClose();
        Assert.False(Buttons.VolumePannel.activeSelf);
    }

    [Fact]
    public void ExitAsksAndYesQuits()
    {
        Launch();
        Buttons.Pause();
        Buttons.Exit();
        Assert.True(Buttons.ExitPannel.activeSelf);
        Buttons.NO();
        // NO closes the panel and also undoes the pause that came before it.
        Assert.False(Buttons.ExitPannel.activeSelf || AudioListener.pause);
        Assert.Equal(1f, Time.timeScale);
        Buttons.Game_Exit();
        Assert.True(Buttons.ExitPannel.activeSelf);
        // Game_Exit only asks. Nothing quits until Yes.
        Assert.DoesNotContain("application quit", Host.Lines);
        Buttons.Yes();
        Assert.Contains("application quit", Host.Lines);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Launch();
        Buttons.RateUS();
        Buttons.MoreGames();
        Buttons.Privacy();
        Buttons.Back_Internet();
        Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.example.parking.game", "https://play.google.com/store/apps/developer?id=Example+Studio", "https://privacy.example/privacy-policy/" },
            Host.Lines.Where(l => l.StartsWith("url opened: ")).Select(l => l.Substring(12)));
        // All four buttons still play a click.
        Assert.Equal(4, Count("clip played: Click"));
    }

    [Fact]
    public void ParticlesRiseWhileTheFrameRateHolds()
    {
        Launch();
        Scenes.Wait(1.5f);
        // After 1.5 s at the normal frame rate, the emission rate has climbed into this range.
        Assert.InRange(Scenes.Particles.emissionRate, 9, 13);
    }

    [Fact]
    public void ParticlesDoNotRiseAtALowFrameRate()
    {
        Launch();
        float before = 0;
        for (int i = 0; i < 30; i++)
        {
            // The rate is read at frame 15, after startup, and compared with the rate at the end.
            // At 15 fps it must not grow in between.
            before = i == 15 ? Scenes.Particles.emissionRate : before;
            Host.Frame(1 / 15f);
        }
        Assert.Equal(before, Scenes.Particles.emissionRate);
    }
}
