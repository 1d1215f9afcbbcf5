/*
 * Serializable tuning values for the quality chooser. ParticleAmountIncreaser reads
 * minAcceptableFramerate to limit how much its particles emit.
 */
using System;

namespace net.evtanex.AutoQualityChooser
{
    [Serializable]
    public class AutoQualityChooserSettings
    {
        public bool disableAfterManualQualityChange = true;

        public bool forceBestQualityOnStart = true;

        public float minAcceptableFramerate = 20f;

        public int timeBeforeQualityDowngrade = 5;
    }
}
