/*
 * Declares one callback to run after a shift-to-expected save.
 */
namespace ColorRegionViewer.ShiftToExpected
{
    public interface IShiftToExpectedUpdater
    {
        void OnShiftToExpectedSaved();
    }
}
