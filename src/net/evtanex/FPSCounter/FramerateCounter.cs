using UnityEngine;
using net.evtanex.Singleton;

namespace net.evtanex.FPSCounter
{
    /// <summary>
    /// Measures frames per second over unscaled time, so a paused game still counts.
    /// </summary>
    public class FramerateCounter : SingletonBase
    {
        public float currentFrameRate;

        const float measurePeriod = 0.5f;

        int frames;
        float elapsed;

        public override void Elect()
        {
            DontDestroyOnLoad(gameObject);
        }

        void Update()
        {
            frames++;
            elapsed += Time.unscaledDeltaTime;
            if (elapsed >= measurePeriod)
            {
                currentFrameRate = frames / elapsed;
                frames = 0;
                elapsed = 0;
            }
        }
    }
}
