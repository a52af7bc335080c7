/*
 * Declares shift-to-expected state. Selection can only be written, while ShiftEnabled, SaveEnabled
 * and LockPatchIndex can only be read, and events announce changes and close requests.
 */
using XRite.UI.Scalable.Control.ColorRegion;
using XRite.Utility;

namespace ColorRegionViewer.ShiftToExpected
{
    public interface IShiftToExpectedModel
    {
        event GenericEventHandler EnabledChangedEvent;
        event GenericEventHandler LockIndexChangedEvent;
        event GenericEventHandler RequestCloseEvent;
        bool ShiftEnabled { get; }
        bool SaveEnabled { get; }
        int Selection { set; }
        int LockPatchIndex { get; }
        ColorRegionWeightedObjectArrayList DisplayedMeasuredBar { get; }
        void Initialize();
        void ShiftToExpected();
        void Save();
    }
}
