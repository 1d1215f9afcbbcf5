using UnityEngine;

/// <summary>
/// Trails the target from behind and above each frame, using the back or top-down distances chosen
/// by the static TopCamera flag.
/// </summary>
public class CameraControl : MonoBehaviour
{
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float perspectiveZoomSpeed = 0.1f;
	public float orthoZoomSpeed = 0.1f;
  public Transform target;        // The thing we're looking at
  public Transform cameraPoint;   // The position we move towards    
  public int backCameraHeight;
  public int backCameraDistance;
  public int topCameraHeight;
  public int topCameraDistance;
  public static bool TopCamera;

  private float rotVal;
  private Rect rectTouch;
  public float m_XSpeed = 250.0f;
  private bool isOrbit = true;
  private float m_OrbitSpeedDelayTime;

  void Start()
  {
    // TopCamera is static and outlives scene reloads, so each new camera starts in the back view.
    TopCamera = false;
    if (!target)
    {
      // Falls back to the object tagged "Player"; if none exists this throws a
      // NullReferenceException.
      target = GameObject.FindGameObjectWithTag("Player").transform;
    }
  }

  void LateUpdate()
  {
    // Height and distance are overwritten here every frame, so only the back and top fields change
    // the view.
    if ( TopCamera ) // top down camera
    {
      height = topCameraHeight;
      distance = topCameraDistance;
    }
    else
    {
      height = backCameraHeight;
      distance = backCameraDistance;
    }
    // Calculate the current rotation angles
    float wantedRotationAngle = target.eulerAngles.y;
    float wantedHeight = target.position.y + height;
    float currentRotationAngle = transform.eulerAngles.y;
    float currentHeight = transform.position.y;
    // Damp the rotation around the y-axis
    currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
    // Damp the height
    currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
    // Convert the angle into a rotation
    Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

    // Set the position of the camera on the x-z plane to:
    // distance meters behind the target
    transform.position = target.position;
    // With distance 10 and a yaw of 0, the camera sits 10 units behind the target along -z.
    transform.position -= currentRotation * Vector3.forward * distance;

    // Set the height of the camera
    transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

    // Always look at the target
    transform.LookAt(target);
  }

	public void Update()
	{
		if (Input.touchCount == 2)
		{
			Touch touchZero = Input.GetTouch (0);
			Touch touchOne = Input.GetTouch (1);

			// Both fingers must be above 400 pixels from the bottom of the screen to zoom.
			if (touchZero.position.y > 400f)
			{
				if (touchOne.position.y > 400f) {
					isOrbit = false;

					// Find the position in the previous frame of each touch.
					Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
					Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

					// Find the magnitude of the vector (the distance) between the touches in each frame.
					float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
					// Fingers spreading from 100 to 150 pixels give a difference of -50, so the
					// field of view drops by 5 and the view zooms in.
					float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

					// Find the difference in the distances between each frame.
					float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

					// ... change the field of view based on the change in distance between the touches.
					GetComponent<Camera>().fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

					// Keep the field of view between 20 and 60.
					GetComponent<Camera>().fieldOfView = Mathf.Clamp(GetComponent<Camera>().fieldOfView, 20f, 60f);
				}
			}
		}
		else{
			isOrbit = true;
		}
	}
}
