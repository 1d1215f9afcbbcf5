/*
 * Starts this particle system at zero emission. The rate then rises by 10 per second while the
 * measured frame rate stays at least 90% of the quality chooser's minimum. With the default of 20,
 * that threshold is 18.
 */
using UnityEngine;
using net.evtanex.Singleton;
using net.evtanex.AutoQualityChooser;
using net.evtanex.FPSCounter;

public class ParticleAmountIncreaser : MonoBehaviour
{
    private ParticleSystem particles;

    void Start()
    {
        particles = GetComponent<ParticleSystem>();
        particles.emissionRate = 0;
    }

    void Update()
    {
        if (Singleton<FramerateCounter>.Instance.currentFrameRate >= 0.9 * Singleton<AutoQualityChooser>.Instance.settings.minAcceptableFramerate)
        {
            particles.emissionRate += Time.deltaTime * 10;
        }
    }
}
