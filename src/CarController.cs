/*
 * Drives a four-wheel vehicle from shared input flags in General.Instance and the static reverse
 * flag, and keeps its lights, wheel meshes and sounds in step with them. FixedUpdate turns those
 * flags into motor torque, steering angle and brake torque on the four WheelColliders, then copies
 * the front collider's steer angle and rpm onto the visible wheels. Update handles per-frame
 * feedback: the reverse beep and lights, and the engine pitch taken from the rigidbody's speed.
 * Start clears reverse so each scene begins driving forward.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{

  public AudioSource engineSound;
  public AudioSource crashSound;
  public AudioSource reverseBeep;
  public Rigidbody thisrb;
  /// <summary>
  /// Shared by every instance and read each physics step; it decides whether accelerating pushes
  /// the car forward or backward.
  /// </summary>
  public static bool reverse = false;
  public ControllerType thisController;
  public enum ControllerType { buttons, steering, tilt };
  public GameObject frParent;
  public GameObject flParent;
  public GameObject wheelRight;
  public GameObject wheelLeft;
  public GameObject WheelBackRight;
  public GameObject wheelBackLeft;
  public WheelCollider frontWheel;
  public WheelCollider frontWheel2;
  public WheelCollider rearWheel;
  public WheelCollider rearWheel2;
  public Light brakeLight01;
  public Light brakeLight02;
  public Light revereLight01;
  public Light reverseLight02;
  private bool col01;
  private bool col02;
  private bool col03;
  private bool col04;
  private float currentSpeed;
  private float engineSoundPitch;
  public static MeshRenderer collisionObject;

  void Start()
  {
    reverse = false;
  }

  void FixedUpdate()
  {

    if (General.Instance.Accelerate)
    {
      // The same 1200 torque goes to all four wheels, only its sign changes with reverse, so the
      // car drives on all wheels either way.
      if (!reverse)
      {
        frontWheel.motorTorque = 1200;
        frontWheel2.motorTorque = 1200;
        rearWheel.motorTorque = 1200;
        rearWheel2.motorTorque = 1200;
      }
      else
      {
        frontWheel.motorTorque = -1200;
        frontWheel2.motorTorque = -1200;
        rearWheel.motorTorque = -1200;
        rearWheel2.motorTorque = -1200;
      }
    }
    else
    {
      frontWheel.motorTorque = 0;
      frontWheel2.motorTorque = 0;
      rearWheel.motorTorque = 0;
      rearWheel2.motorTorque = 0;
    }

    if (thisController == ControllerType.buttons)
    {
      if (General.Instance.Right)
      {
        // Turning eases toward 50 degrees at 80 degrees per second, so a full turn from straight
        // takes about 0.625 s, while releasing the buttons recentres at the faster 150 per second.
        frontWheel.steerAngle = Mathf.MoveTowards(frontWheel.steerAngle, 50, Time.deltaTime * 80);
        frontWheel2.steerAngle = Mathf.MoveTowards(frontWheel2.steerAngle, 50, Time.deltaTime * 80);
      }
      else if (General.Instance.Left)
      {
        frontWheel.steerAngle = Mathf.MoveTowards(frontWheel.steerAngle, -50, Time.deltaTime * 80);
        frontWheel2.steerAngle = Mathf.MoveTowards(frontWheel2.steerAngle, -50, Time.deltaTime * 80);
      }
      else
      {
        frontWheel.steerAngle = Mathf.MoveTowards(frontWheel.steerAngle, 0, Time.deltaTime * 150);
        frontWheel2.steerAngle = Mathf.MoveTowards(frontWheel2.steerAngle, 0, Time.deltaTime * 150);
      }
    }
    else if (thisController == ControllerType.steering)
    {
      // Scales the steering wheel's angle onto the 50 degree range, e.g. a wheelAngle of 270 gives
      // 0.5 and a target of 25 degrees, so 540 reaches full lock.
      float wheelSteeringAngle = SteeringWheel.wheelAngle / 540;
      frontWheel.steerAngle = Mathf.MoveTowards(frontWheel.steerAngle, wheelSteeringAngle * 50, Time.deltaTime * 150);
      frontWheel2.steerAngle = Mathf.MoveTowards(frontWheel2.steerAngle, wheelSteeringAngle * 50, Time.deltaTime * 150);
    }
    else
    {
      // Tilt mode follows the device's sideways acceleration, so an x reading of 0.4 steers toward
      // 20 degrees.
      frontWheel.steerAngle = Mathf.MoveTowards(frontWheel.steerAngle, Input.acceleration.x * 50, Time.deltaTime * 100);
      frontWheel2.steerAngle = Mathf.MoveTowards(frontWheel2.steerAngle, Input.acceleration.x * 50, Time.deltaTime * 100);
    }


    if (General.Instance.Brake)
    {
      frontWheel.brakeTorque = 5000;
      frontWheel2.brakeTorque = 5000;
      rearWheel.brakeTorque = 5000;
      rearWheel2.brakeTorque = 5000;
      brakeLight01.enabled = true;
      brakeLight02.enabled = true;
    }
    else
    {
      // Without brake input, the brake torque depends on whether the driver is accelerating.
      if (General.Instance.Accelerate)
      {
        frontWheel.brakeTorque = 0;
        frontWheel2.brakeTorque = 0;
        rearWheel.brakeTorque = 0;
        rearWheel2.brakeTorque = 0;
      }
      else
      {
        // When coasting, the front wheels are released and only the rear wheels get a light brake
        // torque to slow the car.
        frontWheel.brakeTorque = 0;
        frontWheel2.brakeTorque = 0;
        rearWheel.brakeTorque = 300;
        rearWheel2.brakeTorque = 300;
      }
      brakeLight01.enabled = false;
      brakeLight02.enabled = false;
    }

    // Both steering pivots follow frontWheel's angle and all four meshes spin by frontWheel's rpm,
    // so every visible wheel is driven by that one collider.
    flParent.transform.localEulerAngles = new Vector3(0, frontWheel.steerAngle, 0);
    frParent.transform.localEulerAngles = new Vector3(0, frontWheel.steerAngle, 0);
    wheelLeft.transform.Rotate(frontWheel.rpm * Time.deltaTime * 2, 0, 0);
    wheelRight.transform.Rotate(frontWheel.rpm * Time.deltaTime * 2, 0, 0);
    wheelBackLeft.transform.Rotate(frontWheel.rpm * Time.deltaTime * 2, 0, 0);
    WheelBackRight.transform.Rotate(frontWheel.rpm * Time.deltaTime * 2, 0, 0);
  }


  public void Update()
  {

    // The beep is started only when it is not already playing, so it carries on instead of
    // restarting each frame.
    if (reverse)
    {
      if (!General.soundsOff)
      {
        if (!reverseBeep.isPlaying)
        {
          reverseBeep.Play();
        }
      }
      else
      {
        reverseBeep.Stop();
      }
      revereLight01.enabled = true;
      reverseLight02.enabled = true;
    }
    else
    {
      if (reverseBeep.isPlaying)
      {
        reverseBeep.Stop();
      }
      revereLight01.enabled = false;
      reverseLight02.enabled = false;
    }
    // Rigidbody speed in metres per second times 3.6 gives km/h.
    currentSpeed = thisrb.velocity.magnitude * 3.6f;
    if (!General.soundsOff)
    {
      if (General.Instance.Accelerate)
      {
        // Pitch grows with speed: at 10 m/s the speed is 36 km/h and the pitch 3.6 plus 0.25,
        // which is 3.85, while coasting sets a fixed 0.2.
        engineSoundPitch = currentSpeed / 10;
        engineSound.pitch = engineSoundPitch + 0.25f;
      }
      else
      {
        engineSound.pitch = 0.2f;

      }
    }
    else
    {
      engineSound.Stop();
    }
  }
}
