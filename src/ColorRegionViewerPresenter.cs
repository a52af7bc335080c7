/*
 * Connects a color-region view to a region model and a dud-finder model. It sets panel visibility
 * from the constructor flags and subscribes to view events and to the model's load and refresh
 * events. In response it loads the expected and measured color bars, shifts or jumps the detailed
 * view, and fills the readout fields for a clicked patch. Every handler catches exceptions and
 * shows them through the Shower, then in a finally block recomputes the global bar selection and
 * the enabled state of the shift and find-next-dud buttons, so the controls match the view even
 * after a failure. Closing the view detaches every handler from both the view and the model.
 */
using System;
using GenericGUI;
using XRite.ColorEnumerations;
using nunit = NUnit.Framework;
using XRite.Utility;
using XRite.UI.Scalable.Control;
using XRite.UI.Scalable.Control.ColorRegion;
using XRite.ColorEnumerations.ColorStructs;

namespace ColorRegionViewer
{
    public class ColorRegionViewerPresenter
    {               
        private readonly IColorRegionViewerModel m_regionViewerModel;
        private readonly IDudFinderModel m_modelDudFinder;
        private readonly IColorRegionViewerView m_view;
        private readonly Shower m_shower;
        private readonly ColorRegionWeightedObjectArrayListHelper m_alHelper;
        /// <summary>
        /// When false, the expected-patch selection event is neither subscribed nor unsubscribed.
        /// The expected bar is then loaded with selection turned off.
        /// </summary>
        private readonly bool m_bAllowExpectedSelection;

		public ColorRegionViewerPresenter(IColorRegionViewerModel regionViewerModel, IDudFinderModel modelDudFinder, IColorRegionViewerView view, ColorRegionWeightedObjectArrayListHelper alHelper, bool bDisplayExpectedLab, bool bDisplayMeasuredLab, 
			bool bAllowExpectedSelection, bool bSimulatedMeasurement, Shower shower)
        {
			m_regionViewerModel = regionViewerModel;
			m_modelDudFinder = modelDudFinder;
            m_view = view;

			// A simulated measurement overrides both Lab display flags, so only the density panels
			// show. Otherwise the density panels are hidden and the Lab panels follow their flags.
			if (bSimulatedMeasurement)
			{
				// by default you should hide them when they're not available
				m_view.ExpectedLABCHPanelVisible = false;
				m_view.MeasuredLABCHPanelVisible = false;
				m_view.ExpectedDensityPanelVisible = true;
				m_view.MeasuredDensityPanelVisible = true;
			}
			else
			{
				m_view.ExpectedLABCHPanelVisible = bDisplayExpectedLab;
				m_view.MeasuredLABCHPanelVisible = bDisplayMeasuredLab;
				m_view.ExpectedDensityPanelVisible = false;
				m_view.MeasuredDensityPanelVisible = false;
			}

			if (bSimulatedMeasurement)
				m_view.SetMeasuredBarLabelTextToSimulated();

            // These fields must be assigned before InitializeView, because it reads
            // m_bAllowExpectedSelection; assigning them later would wire the view as if the flag
            // were false.
            m_alHelper = alHelper;
            m_shower = shower;
            m_bAllowExpectedSelection = bAllowExpectedSelection;
            InitializeView();
            InitializeModelListeners();
		}

        /// <summary>
        /// Loads happen only in response to these model events; until one fires, the bars stay
        /// empty.
        /// </summary>
        private void InitializeModelListeners()
        {
            // we want to know when these events happen so we can safely get rid of our items and
            // enable the shifts again
			m_regionViewerModel.eColorBarsLoaded += new GenericEventHandler(OnColorBarsLoaded);
			m_regionViewerModel.eColorBarsForceRefresh += new GenericEventHandler(OnColorBarsRefresh);
        }
        /// <summary>
        /// The three buttons start disabled; the first load sets them from the view's actual state.
        /// </summary>
        private void InitializeView()
        {
            m_view.eCloseViewEvent += new GenericEventHandler(OnCloseViewEvent);
            m_view.eShiftLeftEvent += new GenericEventHandler(OnShiftLeftEvent);
            m_view.eShiftRightEvent += new GenericEventHandler(OnShiftRightEvent);
            m_view.eFindNextDudEvent += new GenericEventHandler(OnFindNextDudEvent);
            m_view.SetShiftToExpectedVisible(m_bAllowExpectedSelection);

            if (m_bAllowExpectedSelection)
            {
                m_view.eExpectedPatchSelectionEventHandler += new PatchSelectionEventHandler(OnExpectedPatchSelectionClick);
            }

            m_view.eMeasuredPatchSelectionEventHandler += new PatchSelectionEventHandler(OnMeasurePatchSelectionClick);
            m_view.eGlobalRegionSelection += new GlobalRegionSelectionEventHandler(OnGlobalRegionSelectionClick);
                       
            // default values
            m_view.FindNextDudEnabled = false;
            m_view.ShiftLeftEnabled = false;
            m_view.ShiftRightEnabled = false;                       
        }
        /// <summary>
        /// C# removes a delegate by matching its target and method, so the new instances built here
        /// remove the ones added in InitializeView and InitializeModelListeners. The same
        /// m_bAllowExpectedSelection test keeps the expected-selection subscribe and unsubscribe
        /// paired.
        /// </summary>
        private void RemoveAllListeners()
        {                     
            m_view.eCloseViewEvent -= new GenericEventHandler(OnCloseViewEvent);
            m_view.eShiftLeftEvent -= new GenericEventHandler(OnShiftLeftEvent);
            m_view.eShiftRightEvent -= new GenericEventHandler(OnShiftRightEvent);
            m_view.eFindNextDudEvent -= new GenericEventHandler(OnFindNextDudEvent);

            if (m_bAllowExpectedSelection)
            {                
                m_view.eExpectedPatchSelectionEventHandler -= new PatchSelectionEventHandler(OnExpectedPatchSelectionClick);
            }

            m_view.eMeasuredPatchSelectionEventHandler -= new PatchSelectionEventHandler(OnMeasurePatchSelectionClick);
            m_view.eGlobalRegionSelection -= new GlobalRegionSelectionEventHandler(OnGlobalRegionSelectionClick);

            m_regionViewerModel.eColorBarsLoaded -= new GenericEventHandler(OnColorBarsLoaded);
			m_regionViewerModel.eColorBarsForceRefresh -= new GenericEventHandler(OnColorBarsRefresh);
        }

        private void UpdateViewShifters()
        {
            // Enabled state comes straight from the view's own CanShiftLeft and CanShiftRight
            // checks.
            m_view.ShiftLeftEnabled = m_view.CanShiftLeft;
            m_view.ShiftRightEnabled = m_view.CanShiftRight;
        }
        private void UpdateNextDudView()
        {
            m_view.FindNextDudEnabled = m_modelDudFinder.DoesDudExist();
        }
        private void UpdateGlobalView()
        {
            // The global selection spans the detailed window inclusively. For example, first
            // visible 10 with 5 items gives a range of 10 to 14, hence the minus one.
            m_view.SetGlobalBarSelection(m_view.FirstVisibleDetailedPatchViewed, (m_view.FirstVisibleDetailedPatchViewed + m_view.NumberItemInDetailedView) - 1);                        
        }

        private void OnColorBarsLoaded()
        {
            // A fresh load resets the scroll position and both patch selections to index 0.
            LoadColorBars(0, 0, 0);
        }
        private void LoadColorBars(int iFirstVisibleDetailedPatch, int iSelectedMeasuredPatch, int iSelectedExpectedPatch)
        {
            try
            {
                m_view.LoadColorBarExpected(m_regionViewerModel.GetExpectedColors(), m_bAllowExpectedSelection);
                m_view.LoadColorBarMeasured(m_regionViewerModel.GetMeasuredColors());

                // The dud finder gets the same measured list, so DoesDudExist in the finally block
                // reflects the newly loaded bars.
                m_modelDudFinder.UpdateMeasuredColorRegionObjects(m_regionViewerModel.GetMeasuredColors());
                // The position and selections are applied only after both bars are loaded. If a
                // load throws, they are left as they were.
                m_view.FirstVisibleDetailedPatchViewed = iFirstVisibleDetailedPatch;
                m_view.SelectedMeasuredPatchIndex = iSelectedMeasuredPatch;
                m_view.SelectedExpectedPatchIndex = iSelectedExpectedPatch;
            }
            catch (Exception e)
            {
                m_shower.PopupErrorMessageBox(e);
            }
            finally
            {
                // This runs even when loading failed, so the buttons and global range describe
                // whatever the view now holds.
                UpdateGlobalView();
                UpdateViewShifters();
                UpdateNextDudView();
            }
        }
        private void OnColorBarsRefresh()
        {
            // A refresh keeps the user's place by caching the scroll position and both selections,
            // because LoadColorBars overwrites them.
            int iCachedFirstViewed = m_view.FirstVisibleDetailedPatchViewed;
            int iCachedSelectedMeasureIndex = m_view.SelectedMeasuredPatchIndex;
            int iCachedSelectedExpectedIndex = m_view.SelectedExpectedPatchIndex;
            LoadColorBars(iCachedFirstViewed, iCachedSelectedMeasureIndex, iCachedSelectedExpectedIndex);
        }

        /// <summary>
        /// Shifting moves the visible window, so the global range and shift buttons are recomputed.
        /// The dud button is left unchanged.
        /// </summary>
        private void OnShiftLeftEvent()
        {
            try
            {                               
                m_view.ShiftLeft();
            }
            catch (Exception e)
            {
                m_shower.PopupErrorMessageBox(e);
            }
            finally
            {                  
                UpdateGlobalView();
                UpdateViewShifters();
            }          
        }
        private void OnShiftRightEvent()
        {              
            try
            {                
                m_view.ShiftRight();                
            }
            catch (Exception e)
            {
                m_shower.PopupErrorMessageBox(e);
            }
            finally
            {
                UpdateGlobalView();
                UpdateViewShifters();
            }
        }
        private void OnFindNextDudEvent()
        {            
            try
            {                         
                // The search starts from the currently selected measured patch, and the returned
                // index is scrolled into view. All three derived states are then recomputed.
                int iSelectedIndex = m_modelDudFinder.GetNextDudIndex(m_view.SelectedMeasuredPatchIndex);
                m_view.SetColorBarVisibleIndex(iSelectedIndex);
            }
            catch (Exception e)
            {
                m_shower.PopupErrorMessageBox(e);
            }
            finally
            {
                UpdateNextDudView();
                UpdateGlobalView();
                UpdateViewShifters();
            }            
        }

        private void OnMeasurePatchSelectionClick(int iIndex)
        {
            try
            {
                // The patch is looked up by zero-based index in the model's measured list. An
                // out-of-range index throws and ends up in the error box.
                TLABCH tLabCh = m_alHelper.GetColorPatch(m_regionViewerModel.GetMeasuredColors(), iIndex);
                DENSITYSTRUCT density = m_alHelper.GetPatchDensity(m_regionViewerModel.GetMeasuredColors(), iIndex);
                // Lab, LCh and the v, c, m, y densities are all rounded to two decimals for
                // display.
                m_view.MeasuredLval = MathEx.Round(tLabCh.L, 2);
                m_view.Measuredaval = MathEx.Round(tLabCh.a, 2);
                m_view.Measuredbval = MathEx.Round(tLabCh.b, 2);				
				m_view.MeasuredCval = MathEx.Round(tLabCh.C, 2);
				m_view.MeasuredHval = MathEx.Round(tLabCh.H, 2);

				m_view.SetMeasuredDensities(MathEx.Round(density.v, 2), MathEx.Round(density.c, 2),
					MathEx.Round(density.m, 2), MathEx.Round(density.y, 2));

                // Patch numbers are shown one-based: index 0 displays as patch 1.
                m_view.MeasuredPatchNumber = iIndex + 1;	
            }
            catch (Exception e)
            {
                m_shower.PopupErrorMessageBox(e);
            }
            finally
            {
                UpdateNextDudView();
            }
        }
        /// <summary>
        /// Mirrors the measured handler but reads the expected list. It is only subscribed when
        /// expected selection is allowed.
        /// </summary>
        private void OnExpectedPatchSelectionClick(int iIndex)
        {            
            try
            {
                TLABCH tLabCh = m_alHelper.GetColorPatch(m_regionViewerModel.GetExpectedColors(), iIndex);
				DENSITYSTRUCT density = m_alHelper.GetPatchDensity(m_regionViewerModel.GetExpectedColors(), iIndex);
                m_view.ExpectedLval = MathEx.Round(tLabCh.L, 2);
                m_view.Expectedaval = MathEx.Round(tLabCh.a, 2);
                m_view.Expectedbval = MathEx.Round(tLabCh.b, 2);		
				m_view.ExpectedCval = MathEx.Round(tLabCh.C, 2);
                m_view.ExpectedHval = MathEx.Round(tLabCh.H, 2);

				m_view.SetExpectedDensities(MathEx.Round(density.v, 2), MathEx.Round(density.c, 2),
					MathEx.Round(density.m, 2), MathEx.Round(density.y, 2));

                m_view.ExpectedPatchNumber = iIndex + 1;
            }
            catch (Exception e)
            {
                m_shower.PopupErrorMessageBox(e);
            }
            finally
            {
                UpdateNextDudView();
            }
        }
        private void OnGlobalRegionSelectionClick(int iSelectionBeginIndex)
        {
            try
            {
                // A global-bar click sets the start of the detailed window. Unlike the shift
                // handlers, this one does not call UpdateGlobalView.
                m_view.FirstVisibleDetailedPatchViewed = iSelectionBeginIndex;
            }
            catch (Exception e)
            {
                m_shower.PopupErrorMessageBox(e);
            }
            finally
            {
                UpdateViewShifters();
                UpdateNextDudView();
            }
        }
        private void OnCloseViewEvent()
        {                      
            // After this no model event reaches the presenter, so a closed view is not reloaded.
            RemoveAllListeners();
        }
    }
}
