using System.Resources;

namespace ColorRegionViewer.UI
{
    /// <summary>
    /// The localized strings of the color region viewer.
    /// </summary>
    public class ResourceBundleColorRegionViewer
    {
        private static readonly ResourceManager m_resourceManager = new ResourceManager(typeof(ResourceBundleColorRegionViewer));

        public static ResourceManager GetResourceBundle()
        {
            return m_resourceManager;
        }
    }
}
