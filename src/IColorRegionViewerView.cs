/*
 * Declares the color-bar viewer window. Callers push expected and measured bars, patch numbers,
 * Lab, LCh and density values, and panel visibility into it through setters. The window reports
 * closing, shifting, dud search and patch or region picks back through events.
 */
using XRite.UI.Scalable.Control.ColorRegion;
using XRite.Utility;

namespace ColorRegionViewer
{
    public interface IColorRegionViewerView
    {
        /// <summary>
        /// bAllowSelection controls whether the expected bar accepts picks; the measured loader
        /// takes no such flag.
        /// </summary>
        void LoadColorBarExpected(ColorRegionWeightedObjectArrayList weightedObjectArrayListList, bool bAllowSelection);
        void LoadColorBarMeasured(ColorRegionWeightedObjectArrayList weightedObjectArrayListList);

        int NumberItemInDetailedView
        {
            get;
        }

        /// <summary>
        /// CanShiftLeft and CanShiftRight can only be read, while the ShiftLeftEnabled and
        /// ShiftRightEnabled setters below can only be written, so a caller reads one pair to
        /// decide the other.
        /// </summary>
        bool CanShiftLeft
        {
            get;
        }

        bool CanShiftRight
        {
            get;
        }

        bool ShiftLeftEnabled
        {
            set;
        }

        bool ShiftRightEnabled
        {
            set;
        }
        
        bool FindNextDudEnabled
        {
            set;
        }

        bool ExpectedLABCHPanelVisible
        {
            set;
        }

        bool MeasuredLABCHPanelVisible
        {
            set;
        }

        bool ExpectedDensityPanelVisible
        {
            set;
        }

        bool MeasuredDensityPanelVisible
        {
            set;
        }
        
        // Notifies the view that we are switching to displaying a new bar density in the bar label
        void SetMeasuredBarLabelTextToSimulated();

        /// <summary>
        /// These methods move the detailed view, while eShiftLeftEvent and eShiftRightEvent only
        /// report the user's request.
        /// </summary>
        void ShiftLeft();
        void ShiftRight();
        void SetColorBarVisibleIndex(int iItemIndex);

        /// <summary>
        /// Takes both ends of a range, while eGlobalRegionSelection reports only the begin index.
        /// </summary>
        void SetGlobalBarSelection(int iSelectionBeginIndex, int iSelectionEndIndex);

        int MeasuredPatchNumber { set; }
        int ExpectedPatchNumber { set; }

        /// <summary>
        /// Each side gets five setters, L, a and b followed by C and H, with no getters.
        /// </summary>
        double ExpectedLval { set; }
        double Expectedaval { set; }
        double Expectedbval { set; }
        double ExpectedCval { set; }
        double ExpectedHval { set; }

        double MeasuredLval { set; }
        double Measuredaval { set; }
        double Measuredbval { set; }
        double MeasuredCval { set; }
        double MeasuredHval { set; }

        /// <summary>
        /// Both density setters take their arguments in the same order: v, c, m, y.
        /// </summary>
        void SetMeasuredDensities(double v, double c, double m, double y);
        void SetExpectedDensities(double v, double c, double m, double y);

        /// <summary>
        /// These three are readable and writable, so a caller can query them as well as restore
        /// them.
        /// </summary>
        int FirstVisibleDetailedPatchViewed { get; set; }
        int SelectedMeasuredPatchIndex { get; set; }
        int SelectedExpectedPatchIndex { get; set; }

        event GenericEventHandler eCloseViewEvent;
        event GenericEventHandler eShiftLeftEvent;
        event GenericEventHandler eShiftRightEvent;
        event GenericEventHandler eFindNextDudEvent;

        event PatchSelectionEventHandler eMeasuredPatchSelectionEventHandler;
        event PatchSelectionEventHandler eExpectedPatchSelectionEventHandler;

        event GlobalRegionSelectionEventHandler eGlobalRegionSelection;

        void SetShiftToExpectedVisible(bool visible);
    }

    public delegate void MeasuredPatchSelectionEventHandler(int nIndex);
    public delegate void PatchSelectionEventHandler(int nIndex);
    /// <summary>
    /// Carries the first patch index of the range picked in an overview.
    /// </summary>
    public delegate void GlobalRegionSelectionEventHandler(int iSelectionBeginIndex);
}
