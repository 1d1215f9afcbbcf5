using UnityEngine;

/// <summary>
/// The on-screen steering wheel: a finger held on it turns it around its centre, and wheelAngle
/// follows in degrees, clockwise positive, up to 540 either way (CarController's full lock). Let
/// go, it returns to 0.
/// </summary>
public class SteeringWheel : MonoBehaviour
{
    public static float wheelAngle;

    public Vector2 centre = new Vector2(200, 200); // screen pixels
    public float radius = 150;

    void Update()
    {
        bool held = false;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            Vector2 now = touch.position - centre;
            if (now.magnitude <= radius)
            {
                held = true;
                Vector2 before = now - touch.deltaPosition;
                // Screen y points up, so turning clockwise lowers the angle of the finger.
                wheelAngle -= Mathf.DeltaAngle(Mathf.Atan2(before.y, before.x) * Mathf.Rad2Deg, Mathf.Atan2(now.y, now.x) * Mathf.Rad2Deg);
                wheelAngle = Mathf.Clamp(wheelAngle, -540, 540);
                break;
            }
        }
        if (!held)
        {
            wheelAngle = 0;
        }
        transform.localEulerAngles = new Vector3(0, 0, -wheelAngle);
    }
}
