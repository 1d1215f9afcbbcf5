// Stand-in for the Unity engine: the built-in components the game's scripts touch, as plain values.
// No physics, renderer or sound device is rebuilt; a clip played leaves as a line on standard output.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Host.Print("clip played: " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class WheelCollider : Component
    {
        public float motorTorque, steerAngle, brakeTorque, rpm;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Light : Behaviour
    {
    }

    public class Animator : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
    }

    public class MeshRenderer : Component
    {
    }
}
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value = 1;
    }
}
