/*
 * Declares the shift-to-expected window. It raises shift, save and selection-change requests,
 * exposes the chosen expected patch, and accepts enable flags, a measured bar and a close request.
 */
using XRite.UI.Scalable.Control.ColorRegion;
using XRite.Utility;

namespace ColorRegionViewer.ShiftToExpected
{
    public interface IShiftToExpectedView
    {
        event GenericEventHandler ShiftToExpectedRequest;
        event GenericEventHandler SaveRequest;
        event GenericEventHandler ExpectedSelectionChanged;
        
        int SelectedExpectedPatchIndex { get; }

        bool ShiftToExpectedEnabled { set; }
        bool SaveEnabled { set; }
        
        void RequestClose();
        void LoadColorBarMeasured(ColorRegionWeightedObjectArrayList colorRegionWeightedObjectArrayList);
    }
}
