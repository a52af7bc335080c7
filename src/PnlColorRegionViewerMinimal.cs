using System;
using System.Text;
using ColorRegionViewer.UI;
using XRite.Utility;
using XRite.UI.Scalable.Control;
using XRite.UI.SeriesHolder;
using XRite.UI.SeriesHolder.UI;
using ColorRegionViewer.ShiftToExpected;
using XRite.UI.Scalable.Control.ColorRegion;
using ATSIICore;

namespace ColorRegionViewer
{
    public partial class PnlColorRegionViewerMinimal : ScalablePanel, IShiftToExpectedView
    {
        #region Events

        /// <summary>
        /// Event raised when the view has been closed
        /// </summary>
        public event GenericEventHandler eCloseViewEvent;

        /// <summary>
        /// Event raised when a shift to the left is requested
        /// </summary>
        public event GenericEventHandler eShiftLeftEvent;

        /// <summary>
        /// Event raised when a shift to the right is requested
        /// </summary>
        public event GenericEventHandler eShiftRightEvent;

        /// <summary>
        /// Event raised when finding the next dud is requested
        /// </summary>
        public event GenericEventHandler eFindNextDudEvent;

        /// <summary>
        /// Event raised when the close of the view is requested
        /// </summary>
        public event GenericEventHandler eCloseRequestEvent;

        /// <summary>
        /// Event raised when shift to expected is requested
        /// </summary>
        public event GenericEventHandler ShiftToExpectedRequest;

        /// <summary>
        /// Event raised when request to save is requested
        /// </summary>
        public event GenericEventHandler SaveRequest;

        /// <summary>
        /// Event raised when expected selections has changed
        /// </summary>
        public event GenericEventHandler ExpectedSelectionChanged;

        /// <summary>
        /// A patch has been selected in the measured color bar
        /// </summary>
        public event PatchSelectionEventHandler eMeasuredPatchSelectionEventHandler;

        /// <summary>
        /// A patch has been selected in the expected color bar
        /// </summary>
        public event PatchSelectionEventHandler eExpectedPatchSelectionEventHandler;

        /// <summary>
        /// An element has been selected in the global view
        /// </summary>
        public event GlobalRegionSelectionEventHandler eGlobalRegionSelection;

        #endregion

        #region Constructors, Destructor and Disposer

        /// <summary>
        /// Default constructor
        /// </summary>
        public PnlColorRegionViewerMinimal()
        {
            // The child controls must exist before any load call, because the load methods and the
            // shift members use them directly.
            InitializeComponent();

            // One painter instance is shared by the measured detailed strip and both overview
            // strips. The expected detailed strip gets its own painter in LoadColorBarExpected.
            m_cbrRegionPainter = new ColorRegionSeriesPainter();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hide the LABCH panel on expected.
        /// </summary>
        public bool ExpectedLABCHPanelVisible
        {
            set
            {
            }
        }


        /// <summary>
        /// Hide the LABCH panel on measured.
        /// </summary>
        public bool MeasuredLABCHPanelVisible
        {
            set
            {
            }
        }


        /// <summary>
        /// Hide the density panel
        /// </summary>
        public bool ExpectedDensityPanelVisible
        {
            set
            {

            }
        }


        /// <summary>
        /// Hide the density panel
        /// </summary>
        public bool MeasuredDensityPanelVisible
        {
            set
            {
            }
        }

        public void SetMeasuredBarLabelTextToSimulated()
        {
            // The label text comes from the resource bundle, so it follows the current
            // localization.
            m_lblMeasured1.Text = ResourceBundleColorRegionViewer.GetResourceBundle().GetString(@"simulatedMeasurementLabelText");
        }

        /// <summary>
        /// Load colors in the expected color bar
        /// </summary>
        /// <param name="weightedObjectArrayListList">List of colors</param>
        /// <param name="bAllowSelection">True if selection is allowed</param>
        public void LoadColorBarExpected(ColorRegionWeightedObjectArrayList weightedObjectArrayListList, bool bAllowSelection)
        {
            // The detailed selector works in steps of 1, so a click in the detailed strip selects
            // a single patch. Both selectors are sized from the same list count, so every index is
            // valid in both strips.
            m_expectedBL = new OneStepSelectorBusinessLogic(weightedObjectArrayListList.GetArrayList().Count, 1);
            m_cbrRegionExpected.LoadColorBar(weightedObjectArrayListList, new ColorRegionSeriesPainter(), m_expectedBL, bAllowSelection);

            // The overview selector works in steps of 15, the same count NumberItemInDetailedView
            // reports. A selection picked in the overview therefore spans as many patches as the
            // detailed strip shows at once.
            m_expectedGlobalBL = new OneStepSelectorBusinessLogic(weightedObjectArrayListList.GetArrayList().Count, NumberItemInDetailedView);
            m_cbrGlobalExpected.LoadColorBar(weightedObjectArrayListList, m_cbrRegionPainter, m_expectedGlobalBL);
        }

        /// <summary>
        /// Load colors in the measured color bar
        /// </summary>
        /// <param name="weightedObjectArrayListList">List of colors</param>
        public void LoadColorBarMeasured(ColorRegionWeightedObjectArrayList weightedObjectArrayListList)
        {
            m_measuredBL = new OneStepSelectorBusinessLogic(weightedObjectArrayListList.GetArrayList().Count, 1);
            m_cbrRegionMeasured.LoadColorBar(weightedObjectArrayListList, m_cbrRegionPainter, m_measuredBL, true);

            // Get current selection
            bool bIsGlobalSelectionSet = false;
            int iGlobalSelectionBeginIndex = 0;
            int iGlobalSelectionEndIndex = 0;
            // A non-null m_measuredGlobalBL means measured colors were loaded before. Its range is
            // read here, before the selector is replaced just below, because the new selector
            // starts without that range.
            if (m_measuredGlobalBL != null)
            {
                bIsGlobalSelectionSet = true;
                iGlobalSelectionBeginIndex = m_measuredGlobalBL.GetStartSelection();
                iGlobalSelectionEndIndex = m_measuredGlobalBL.GetEndSelection();
            }

            // This replaces the selector, so the previous range survives only in the two local
            // variables read above.
            m_measuredGlobalBL = new OneStepSelectorBusinessLogic(weightedObjectArrayListList.GetArrayList().Count, NumberItemInDetailedView);
            m_cbrGlobalMeasured.LoadColorBar(weightedObjectArrayListList, m_cbrRegionPainter, m_measuredGlobalBL);

            // Reset and apply the old selection
            if (bIsGlobalSelectionSet)
            {
                SetGlobalBarSelection(iGlobalSelectionBeginIndex, iGlobalSelectionEndIndex);
                // Listeners get the restored start index again, so the detailed strips can follow
                // the overview after the data changes.
                FireGlobalRegionSelectionFromMeasured();
            }
        }

        /// <summary>
        /// Get the number of items in the detailed view
        /// </summary>
        public int NumberItemInDetailedView
        {
            get
            {
                // This is a fixed count, matching the step of 15 used for the overview selectors.
                return 15;
            }
        }

        /// <summary>
        /// Is it possible to shift the detailled view to the left?
        /// </summary>
        public bool CanShiftLeft
        {
            get
            {
                // A shift is possible only when both detailed strips allow it, so the two strips
                // cannot drift apart by one shifting alone.
                return (m_cbrRegionMeasured.CanShiftLeft() && m_cbrRegionExpected.CanShiftLeft());
            }
        }

        /// <summary>
        /// Is it possible to shift the detailled view to the right?
        /// </summary>
        public bool CanShiftRight
        {
            get
            {
                return (m_cbrRegionMeasured.CanShiftRight() && m_cbrRegionExpected.CanShiftRight());
            }
        }

        /// <summary>
        /// Left
        /// </summary>
        public bool ShiftLeftEnabled
        {
            set
            {
                // Only the scroll button's Enabled state changes. Whether a shift is possible is
                // left to the caller, through CanShiftLeft.
                m_btnScrollLeft.Enabled = value;
            }
        }

        /// <summary>
        /// Right
        /// </summary>
        public bool ShiftRightEnabled
        {
            set
            {
                m_btnScrollRight.Enabled = value;
            }
        }

        /// <summary>
        /// Next dud
        /// </summary>
        public bool FindNextDudEnabled
        {
            set
            {
            }
        }

        /// <summary>
        /// Shift left in the color regions
        /// </summary>
        public void ShiftLeft()
        {
            // Both strips shift together so the measured and expected patches at the same position
            // keep matching.
            m_cbrRegionMeasured.ShiftLeft();
            m_cbrRegionExpected.ShiftLeft();
        }

        /// <summary>
        /// Shift right in the color regions
        /// </summary>
        public void ShiftRight()
        {
            m_cbrRegionMeasured.ShiftRight();
            m_cbrRegionExpected.ShiftRight();
        }

        /// <summary>
        /// Force the selection to the specified index
        /// This triggers the appropriate events.
        /// </summary>
        /// <param name="iItemIndex">Item index to show and select.</param>
        public void SetColorBarVisibleIndex(int iItemIndex)
        {
            // Layout is held back while the first visible patch and both selections change, so the
            // strips show no in-between state.
            SuspendLayout();
            // The scroll position is set first so the selected patch is inside the visible window.
            // The two property setters then raise the expected and measured patch selection
            // events.
            FirstVisibleDetailedPatchViewed = iItemIndex;
            SelectedExpectedPatchIndex = iItemIndex;
            SelectedMeasuredPatchIndex = iItemIndex;

            // Each strip is refreshed and then Select is called again with the same index. The
            // selection is therefore in place after the redraw as well as before it.
            m_cbrRegionExpected.Refresh();
            m_expectedBL.Select(iItemIndex);

            m_cbrRegionMeasured.Refresh();
            m_measuredBL.Select(iItemIndex);

            ResumeLayout();
        }

        /// <summary>
        /// Set the global bar selection
        /// </summary>
        /// <param name="iSelectionBeginIndex">Selection begin index</param>
        /// <param name="iSelectionEndIndex">Selection end index</param>
        public void SetGlobalBarSelection(int iSelectionBeginIndex, int iSelectionEndIndex)
        {
            // Both overview bars always get the same range, so the expected and measured overviews
            // never show different regions. A bar that has never loaded has no selector yet and is
            // skipped, since the presenter also resyncs after a failed first load.
            if (m_expectedGlobalBL != null)
                m_expectedGlobalBL.Select(iSelectionBeginIndex, iSelectionEndIndex);
            m_cbrGlobalExpected.Refresh();
            if (m_measuredGlobalBL != null)
                m_measuredGlobalBL.Select(iSelectionBeginIndex, iSelectionEndIndex);
            m_cbrGlobalMeasured.Refresh();
        }

        /// <summary>
        /// Programmatically close the view
        /// </summary>
        public void NotifyOfClose()
        {
            // Raised only when a handler is attached. An event with no subscribers is null, and
            // calling it would throw.
            if (null != eCloseViewEvent)
                eCloseViewEvent();
        }

        /// <summary>
        /// Set the expected patch number
        /// </summary>
        public int ExpectedPatchNumber
        {
            set
            {
            }
        }

        /// <summary>
        /// Set the measured patch number
        /// </summary>
        public int MeasuredPatchNumber
        {
            set
            {
            }
        }

        /// <summary>
        /// Set the expected Lval
        /// </summary>
        public double ExpectedLval
        {
            set
            {
            }
        }

        /// <summary>
        /// Set the expected aval
        /// </summary>
        public double Expectedaval
        {
            set
            {
            }
        }

        /// <summary>
        /// Set the expected bval
        /// </summary>
        public double Expectedbval
        {
            set
            {
            }
        }

        /// <summary>
        /// Set the expected Cval
        /// </summary>
        public double ExpectedCval
        {
            set
            {
            }
        }

        /// <summary>
        /// Set the expected Hval
        /// </summary>
        public double ExpectedHval
        {
            set
            {
            }
        }

        /// <summary>
        /// Set the measured Lval
        /// </summary>
        public double MeasuredLval
        {
            set
            {
            }
        }

        /// <summary>
        /// Set the measured aval
        /// </summary>
        public double Measuredaval
        {
            set
            {
            }
        }

        /// <summary>
        /// Set the measured bval
        /// </summary>
        public double Measuredbval
        {
            set
            {
            }
        }

        /// <summary>
        /// Set the measured Cval
        /// </summary>
        public double MeasuredCval
        {
            set
            {
            }
        }

        /// <summary>
        /// Set the measured Hval
        /// </summary>
        public double MeasuredHval
        {
            set
            {
            }
        }

        /// <summary>
        /// Update the measured densities
        /// </summary>
        /// <param name="v">V value</param>
        /// <param name="c">C value</param>
        /// <param name="m">M value</param>
        /// <param name="y">Y value</param>
        public void SetMeasuredDensities(double v, double c, double m, double y)
        {
        }

        /// <summary>
        /// Update the expected densities
        /// </summary>
        /// <param name="v">V value</param>
        /// <param name="c">C value</param>
        /// <param name="m">M value</param>
        /// <param name="y">Y value</param>
        public void SetExpectedDensities(double v, double c, double m, double y)
        {
        }

        /// <summary>
        /// Get/Set the selected patch of the first displayed patch.
        ///
        /// If getting the property, value will always be the same as the one for
        /// the measured color bar.
        ///
        /// If setting the property, it will be set for both measured and expected
        /// color bars.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int FirstVisibleDetailedPatchViewed
        {
            get
            {
                // Only the measured strip is read. The setter moves both strips together, so it
                // stands for both.
                return m_cbrRegionMeasured.FirstVisibleIndex();
            }
            set
            {
                // Marshals the work to the thread that created the panel, so callers on other
                // threads can set the value. Both strips are moved to the same index so they stay
                // aligned.
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new System.Windows.Forms.MethodInvoker(delegate()
                                                                         {
                                                                             if (m_cbrRegionMeasured != null)
                                                                                 m_cbrRegionMeasured.ShowSelection(value);
                                                                             if (m_cbrRegionExpected != null)
                                                                                 m_cbrRegionExpected.ShowSelection(value);
                                                                             Refresh();
                                                                         }));
            }
        }

        /// <summary>
        /// Index of the path selected in the measured color bar
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int SelectedMeasuredPatchIndex
        {
            get
            {
                return m_measuredBL.GetStartSelection();
            }
            set
            {
                // Selecting the patch and raising the measured patch event happen together on the
                // control's thread. The event handler then reads back the start of the new
                // selection.
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new System.Windows.Forms.MethodInvoker(delegate()
                                                                         {
                                                                             m_measuredBL.Select(value);
                                                                             OnCBRMeasuredElementSelected();
                                                                         }));
            }
        }

        /// <summary>
        /// Index of the path selected in the expected color bar
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int SelectedExpectedPatchIndex
        {
            get
            {
                return m_expectedBL.GetStartSelection();
            }
            set
            {
                // Like the measured setter, but OnCBRExpectedElementSelected also raises
                // ExpectedSelectionChanged.
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new System.Windows.Forms.MethodInvoker(delegate()
                                                                         {
                                                                             m_expectedBL.Select(value);
                                                                             OnCBRExpectedElementSelected();
                                                                         }));
            }
        }

        /// <summary>
        /// Shift to expected enabled
        /// </summary>
        public bool ShiftToExpectedEnabled
        {
            set
            {
            }
        }

        /// <summary>
        /// Save button enabled
        /// </summary>
        public bool SaveEnabled
        {
            set
            {
            }
        }

        /// <summary>
        /// Request the close of the view.
        /// </summary>
        public void RequestClose(){
            // Fired through GenericEventHandlerHelper rather than by the null-checked call pattern
            // the other events use here.
            GenericEventHandlerHelper.FireEvent(eCloseRequestEvent);
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// The scroll left button has been clicked
        /// </summary>
        private void FireShiftLeftEvent(Object obj, EventArgs e)
        {
            // The button click is passed on as a request only. The view does not shift itself
            // until ShiftLeft is called.
            if (null != eShiftLeftEvent)
                eShiftLeftEvent();
        }

        /// <summary>
        /// The scroll right button has been clicked
        /// </summary>
        private void FireShiftRightEvent(Object obj, EventArgs e)
        {
            if (null != eShiftRightEvent)
                eShiftRightEvent();
        }

        /// <summary>
        /// An element has been selected in the detailed view of the expected cbr
        /// </summary>
        private void OnCBRExpectedElementSelected()
        {
            if (null != eExpectedPatchSelectionEventHandler)
                eExpectedPatchSelectionEventHandler(m_expectedBL.GetStartSelection());

            // ExpectedSelectionChanged is raised only for the expected strip, after the
            // patch-index event. The measured handler raises no such event.
            GenericEventHandlerHelper.FireEvent(ExpectedSelectionChanged);
        }

        /// <summary>
        /// An element has been selected in the detailed view of the measured cbr
        /// </summary>
        private void OnCBRMeasuredElementSelected()
        {
            if (null != eMeasuredPatchSelectionEventHandler)
                eMeasuredPatchSelectionEventHandler(m_measuredBL.GetStartSelection());
        }

        /// <summary>
        /// An element has been selected in the expected global view
        /// </summary>
        private void OnGlobalExpectedElementSelected()
        {
            // A pick in one overview is copied to the other. The event then carries the start
            // index of the selection, not the end.
            SetGlobalBarSelection(m_expectedGlobalBL.GetStartSelection(),
                                    m_expectedGlobalBL.GetEndSelection());

            FireGlobalRegionSelection(m_expectedGlobalBL.GetStartSelection());
        }

        /// <summary>
        /// An element has been selected in the measured global view
        /// </summary>
        private void OnGlobalMeasuredElementSelected()
        {
            // This mirrors the expected-side handler. The start index is taken from the measured
            // selector through FireGlobalRegionSelectionFromMeasured, which LoadColorBarMeasured
            // also calls.
            SetGlobalBarSelection(m_measuredGlobalBL.GetStartSelection(),
                                    m_measuredGlobalBL.GetEndSelection());

            FireGlobalRegionSelectionFromMeasured();
        }

        /// <summary>
        /// Force to fire the global measured selection event
        /// </summary>
        private void FireGlobalRegionSelectionFromMeasured()
        {
            FireGlobalRegionSelection(m_measuredGlobalBL.GetStartSelection());
        }

        /// <summary>
        /// Fire the event associated to the global region selection
        /// </summary>
        /// <param name="iSelectionBeginIndex">Index</param>
        private void FireGlobalRegionSelection(int iSelectionBeginIndex)
        {
            // The event passes only the start index of the global region.
            if (eGlobalRegionSelection != null)
                eGlobalRegionSelection(iSelectionBeginIndex);
        }

        /// <summary>
        /// Is the shift to expected sub view visible?
        /// </summary>
        /// <param name="visible">True if visible, false if not.</param>
        public void SetShiftToExpectedVisible(bool visible) { }

        #endregion

        #region Attributes

        private ColorRegionSeriesHolderUserControl m_cbrRegionExpected;
        private ColorRegionSeriesHolderUserControl m_cbrRegionMeasured;
        private BtnMoveLeft m_btnScrollLeft;
        private BtnMoveRight m_btnScrollRight;
        private readonly ColorRegionSeriesPainter m_cbrRegionPainter;
        private ScalableLabel m_lblTarget1;
        private ScalableLabel m_lblMeasured1;
        private ColorRegionZoomedOutSeriesUserControl m_cbrGlobalExpected;
        private ColorRegionZoomedOutSeriesUserControl m_cbrGlobalMeasured;
        private OneStepSelectorBusinessLogic m_measuredBL;
        private OneStepSelectorBusinessLogic m_measuredGlobalBL;
        private OneStepSelectorBusinessLogic m_expectedBL;
        private OneStepSelectorBusinessLogic m_expectedGlobalBL;

        #endregion
    }
}
