/*
 * Keeps an AutoQualityChooserSettings on a singleton component whose GameObject, once Elect runs,
 * survives scene loads.
 */
using net.evtanex.Singleton;

namespace net.evtanex.AutoQualityChooser
{
    public class AutoQualityChooser : SingletonBase
    {
        public AutoQualityChooserSettings settings = new AutoQualityChooserSettings();

        public override void Elect()
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
