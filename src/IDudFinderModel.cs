/*
 * Declares dud search over measured patches, fed by UpdateMeasuredColorRegionObjects and queried
 * from a current index.
 */
using XRite.UI.Scalable.Control.ColorRegion;
namespace ColorRegionViewer
{
    public interface IDudFinderModel
    {
        bool DoesDudExist();
        int GetNextDudIndex(int iCurrentIndex);
        void UpdateMeasuredColorRegionObjects(ColorRegionWeightedObjectArrayList arrayObj);
    }
}
