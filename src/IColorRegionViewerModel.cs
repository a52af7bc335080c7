/*
 * Declares the viewer's data source: expected and measured weighted bar lists, plus events for
 * bars loaded and for a forced refresh.
 */
using XRite.UI.Scalable.Control.ColorRegion;
using XRite.Utility;

namespace ColorRegionViewer
{
    public interface IColorRegionViewerModel
    {
        ColorRegionWeightedObjectArrayList GetExpectedColors();
        ColorRegionWeightedObjectArrayList GetMeasuredColors();
        event GenericEventHandler eColorBarsLoaded;
        event GenericEventHandler eColorBarsForceRefresh;
    }
}
