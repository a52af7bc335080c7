using System;
using System.Collections;
using System.Collections.Generic;

using XRite.Utility;
using XRite.UI.Scalable.Control.ColorRegion;
using XRite.ColorEnumerations;
using XRite.ColorEnumerations.ColorStructs;
using GenericGUI;

using NUnit.Framework;
using System.Drawing;

namespace ColorRegionViewer
{
    /// <summary>
    /// Summary description for ColorRegionViewerPresenterTest.
    /// </summary>
    [TestFixture]
    public class ColorRegionViewerPresenterTest
    {
        #region test stubs
        public class ICBRLogViewerModelMock : IColorRegionViewerModel
        {
            /// <summary>
            /// Stays null unless a test assigns it. The load-exception test never assigns either
            /// list, so the presenter passes null lists on to the view there.
            /// </summary>
            public ColorRegionWeightedObjectArrayList m_ExpectedColors;
            public ColorRegionWeightedObjectArrayList m_MeasuredColors;

            #region ICBRLogViewerModel methods

            public ColorRegionWeightedObjectArrayList GetExpectedColors()
            {
                return m_ExpectedColors;
            }

            public ColorRegionWeightedObjectArrayList GetMeasuredColors()
            {
                return m_MeasuredColors;
            }

            public event GenericEventHandler eColorBarsLoaded;

            /// <summary>
            /// Incremented only after the handlers run, and only when a handler is attached. It
            /// therefore counts deliveries to a live subscriber, and test_OnClose relies on it
            /// staying 0 once the presenter has detached.
            /// </summary>
            public int m_iFireColorBarsLoadedFired;
            public void FireColorBarsLoaded()
            {
                // With no subscriber the event is skipped silently and the counter is left
                // unchanged.
                if ( eColorBarsLoaded != null )
                {
                    eColorBarsLoaded();
                    m_iFireColorBarsLoadedFired ++;
                }
            }
            /// <summary>
            /// Raised by FireColorBarsForceReLoad. The refresh test expects this path to reload
            /// both bars but keep the view's first-visible and selected indexes, which the loaded
            /// event resets.
            /// </summary>
            public event GenericEventHandler eColorBarsForceRefresh;
            public int m_iFireColorBarsForceReLoadFired;

            public void FireColorBarsForceReLoad()
            {
                if ( eColorBarsForceRefresh != null )
                {
                    eColorBarsForceRefresh();
                    m_iFireColorBarsForceReLoadFired ++;
                }
            }

            #endregion
        }

        public class IDudFinderModelMock : IDudFinderModel
        {
            /// <summary>
            /// The tests expect the presenter to copy this value into the view's FindNextDudEnabled
            /// whenever it refreshes the buttons.
            /// </summary>
            public bool m_bDoesDudExist;

            /// <summary>
            /// Canned result of GetNextDudIndex. test_NextDud sets it to 34 and expects the same
            /// number to reach SetColorBarVisibleIndex.
            /// </summary>
            public int m_iGetNextDudIndex;
            public int m_iCurrentIndex;
            /// <summary>
            /// When non-null, GetNextDudIndex throws this exception. test_NextDud_Exception then
            /// expects this same object to be handed to the Shower.
            /// </summary>
            public Exception m_exGetNextDudIndex;
            /// <summary>
            /// Does a duplicate exist?
            /// </summary>
            /// <returns>Does a duplicate exist</returns>
            public bool DoesDudExist()
            {
                return m_bDoesDudExist;
            }

            /// <summary>
            /// Gets the index of the next dub
            /// </summary>
            /// <returns>The index of the dud patch</returns>
            public int GetNextDudIndex( int iCurrentIndex )
            {
                // The argument is stored before the optional throw, so it is captured even on the
                // failing path.
                m_iCurrentIndex = iCurrentIndex;
                if( m_exGetNextDudIndex != null )
                {
                    throw m_exGetNextDudIndex;
                }
                return m_iGetNextDudIndex;
            }

            /// <summary>
            /// Holds whatever list reference the presenter last passed to
            /// UpdateMeasuredColorRegionObjects. The list is not copied.
            /// </summary>
            public ColorRegionWeightedObjectArrayList m_ColorRegionWeightedObjectArrayList;
            /// <summary>
            /// Updates the color region weighted object array list
            /// </summary>
            /// <param name="arrayObj">Color region weighted object array list</param>
            public void UpdateMeasuredColorRegionObjects( ColorRegionWeightedObjectArrayList arrayObj )
            {
                m_ColorRegionWeightedObjectArrayList = arrayObj;
            }
        }

        public class ICBRLogViewerViewMock : IColorRegionViewerView
        {
            public ColorRegionWeightedObjectArrayList m_LoadColorBarExpected;
            public bool m_LoadColorBarExpectedAllowSelection;
            /// <summary>
            /// When set, LoadColorBarMeasured throws before storing. m_LoadColorBarMeasured then
            /// keeps its earlier value, and the test checks the Shower and button states instead.
            /// </summary>
            public Exception m_exLoadMeasured;
            public ColorRegionWeightedObjectArrayList m_LoadColorBarMeasured;
            /// <summary>
            /// Written by the MeasuredDensityPanelVisible setter. The constructor tests expect true
            /// only when the fourth constructor flag is true.
            /// </summary>
            public bool MeasuredDensityPanelVisibleParam;

            /// <summary>
            /// Loads the Expected Colorbar with the ColorRegionWeightedObjectArrayList
            /// </summary>
            /// <param name="weightedObjectArrayListList">ColorRegionWeightedObjectArrayList</param>
            /// <param name="bAllowExpectedSelection">Can you select the expected color patches</param>
            public void LoadColorBarExpected( ColorRegionWeightedObjectArrayList weightedObjectArrayListList , bool bAllowExpectedSelection)
            {
                m_LoadColorBarExpectedAllowSelection = bAllowExpectedSelection;
                m_LoadColorBarExpected = weightedObjectArrayListList;
            }

            /// <summary>
            /// Loads the measured color bar with the weight list
            /// </summary>
            /// <param name="weightedObjectArrayListList">Weighted object List</param>
            public void LoadColorBarMeasured( ColorRegionWeightedObjectArrayList weightedObjectArrayListList )
            {
                if (m_exLoadMeasured != null)
                {
                    throw m_exLoadMeasured;
                }
                m_LoadColorBarMeasured = weightedObjectArrayListList;
            }

            /// <summary>
            /// Changes the measured density panel visible state
            /// </summary>
            public bool MeasuredDensityPanelVisible
            {
                set { MeasuredDensityPanelVisibleParam = value; }
            }

			/// <summary>
			/// Counts SetMeasuredBarLabelTextToSimulated calls. The constructor tests expect 1 when
			/// the fourth flag is true and 0 when it is false.
			/// </summary>
			public int SimulatedLabelCount;
			/// <summary>
			/// Sets the Measured bar's label to the simulated value
			/// </summary>
			public void SetMeasuredBarLabelTextToSimulated()
			{
				SimulatedLabelCount++;
			}


            #region View control
            /// <summary>
            /// The view's width of the detailed view. The tests expect a global bar selection of
            /// first-visible through first-visible + 15 - 1, so a first-visible of 20 gives the
            /// range 20 to 34.
            /// </summary>
            public int m_NumberItemInDetailedView = 15;

            public int NumberItemInDetailedView
            {
                get { return m_NumberItemInDetailedView;}
            }
            /// <summary>
            /// Preset by the tests. Loads, shifts, dud searches and global selections are all
            /// expected to copy it into ShiftLeftEnabled, so the asserts compare
            /// m_bShiftLeftEnabled against it.
            /// </summary>
            public bool m_bCanShiftLeft;
            public bool CanShiftLeft
            {
                get { return m_bCanShiftLeft; }
            }
            public bool m_bCanShiftRight;
            public bool CanShiftRight
            {
                get { return m_bCanShiftRight; }
            }
            public bool m_bShiftLeftEnabled;
            public bool ShiftLeftEnabled
            {
                set { m_bShiftLeftEnabled = value; }
            }
            public bool m_bShiftRightEnabled;
            public bool ShiftRightEnabled
            {
                set { m_bShiftRightEnabled = value; }
            }
            /// <summary>
            /// Receives the dud finder's DoesDudExist answer in every test that checks buttons
            /// after an event.
            /// </summary>
            public bool m_bFindNextDudEnabled;
            public bool FindNextDudEnabled
            {
                set { m_bFindNextDudEnabled = value; }
            }
            /// <summary>
            /// The constructor tests expect false when the first flag is false, and also when the
            /// fourth flag marks measurements as simulated.
            /// </summary>
            public bool m_bExpectedLABCHPanelVisible;
            public bool ExpectedLABCHPanelVisible
            {
                set { m_bExpectedLABCHPanelVisible = value; }
            }
            /// <summary>
            /// The constructor tests expect this to follow the second flag.
            /// </summary>
            public bool m_bMeasuredLABCHPanelVisible;
            public bool MeasuredLABCHPanelVisible
            {
                set { m_bMeasuredLABCHPanelVisible = value; }
            }

            /// <summary>
            /// Expected to match MeasuredDensityPanelVisibleParam: true only in the
            /// simulated-measurement configuration.
            /// </summary>
            public bool ExpectedDensityPanelVisibleParam;
            public bool ExpectedDensityPanelVisible
            {
                set { ExpectedDensityPanelVisibleParam = value; }
            }
            
            /// <summary>
            /// Incremented before the optional throw, so a failing shift still counts as one call.
            /// </summary>
            public int m_iShiftLeftCalled;
            public Exception m_exShiftLeft;
            public void ShiftLeft()
            {
                m_iShiftLeftCalled ++;
                if( m_exShiftLeft != null)
                {
                    throw m_exShiftLeft;
                }
            }

            public Exception m_exShiftRight;
            public int m_iShiftRightCalled = 0;
            public void ShiftRight()
            {
                m_iShiftRightCalled ++;
                if( m_exShiftRight != null)
                {
                    throw m_exShiftRight;
                }
            }

            /// <summary>
            /// Holds the last index the presenter asked the view to bring into view. After a dud
            /// search this is the finder's answer, for example 34.
            /// </summary>
            public int m_iSetColorBarVisibleIndex;
            public void SetColorBarVisibleIndex(int iItemIndex)
            {
                m_iSetColorBarVisibleIndex = iItemIndex;
            }
            /// <summary>
            /// SetGlobalBarSelection keeps only the last range and counts the calls. Each shift,
            /// dud search, load or refresh test expects exactly one call, even when the shift or
            /// the dud search throws.
            /// </summary>
            public int m_iSetGlobalBarSelectionBeginIn;
            public int m_iSetGlobalBarSelectionEndIn;
            public int m_iSetGlobalBarSelectionCalled;
            public void SetGlobalBarSelection(int iSelectionBeginIndex, int iSelectionEndIndex)
            {
                m_iSetGlobalBarSelectionCalled++;
                m_iSetGlobalBarSelectionBeginIn = iSelectionBeginIndex;
                m_iSetGlobalBarSelectionEndIn = iSelectionEndIndex;
            }

            /// <summary>
            /// Given the selected index plus one. Firing selection with 99 is expected to set 100.
            /// </summary>
            public int m_iMeasuredPatchNumber;
            public int MeasuredPatchNumber
            {
                set { m_iMeasuredPatchNumber = value;}
            }

            public int m_iExpectedPatchNumber;
            public int ExpectedPatchNumber
            {
                set { m_iExpectedPatchNumber = value; }
            }
            /// <summary>
            /// The measured L, a, b, C and H setters each receive the matching field of the TLABCH
            /// the helper returned for the selected index.
            /// </summary>
            public double m_MeasuredLVal;
            public double MeasuredLval
            {
                set { m_MeasuredLVal = value; }
            }
            public double m_MeasuredaVal;
            public double Measuredaval
            {
                set { m_MeasuredaVal = value; }
            }
            public double m_MeasuredbVal;
            public double Measuredbval
            {
                set { m_MeasuredbVal = value; }
            }
            public double m_MeasuredCVal;
            public double MeasuredCval
            {
                set { m_MeasuredCVal = value; }
            }
            public double m_MeasuredHVal;
            public double MeasuredHval
            {
                set { m_MeasuredHVal = value; }
            }

            /// <summary>
            /// Filled by SetMeasuredDensities in argument order. A queued DENSITYSTRUCT(1,2,3,4) is
            /// expected to land as V=1, C=2, M=3 and Y=4.
            /// </summary>
            public double MeasuredDensitiesV;
            public double MeasuredDensitiesC;
            public double MeasuredDensitiesM;
            public double MeasuredDensitiesY;
            public void SetMeasuredDensities(double v , double c , double m , double y)
            {
                MeasuredDensitiesV = v;
                MeasuredDensitiesC = c;
                MeasuredDensitiesM = m;
                MeasuredDensitiesY = y;
            }

            public double ExpectedDensitiesV;
            public double ExpectedDensitiesC;
            public double ExpectedDensitiesM;
            public double ExpectedDensitiesY;
            public void SetExpectedDensities(double v , double c , double m, double y)
            {
                ExpectedDensitiesV = v;
                ExpectedDensitiesC = c;
                ExpectedDensitiesM = m;
                ExpectedDensitiesY = y;                
            }

            /// <summary>
            /// Read and written by the presenter. The loaded event is expected to reset it to 0, a
            /// refresh keeps it, and a global region selection overwrites it with the chosen begin
            /// index.
            /// </summary>
            public int m_iFirstVisiblePatchViewed;
            public int FirstVisibleDetailedPatchViewed
            {
                get
                {
                    return m_iFirstVisiblePatchViewed;
                }
                set
                {
                    m_iFirstVisiblePatchViewed = value;
                }
            }
            /// <summary>
            /// Expected to be reset to 0 by the loaded event and left unchanged by a refresh or a
            /// global selection.
            /// </summary>
            public int m_iSelectedMeasuredPatchIndex;
            public int SelectedMeasuredPatchIndex
            {
                get
                {
                    return m_iSelectedMeasuredPatchIndex;
                }
                set
                {
                    m_iSelectedMeasuredPatchIndex = value;
                }
            }

            public int m_iSelectedExpectedPatchIndex;
            public int SelectedExpectedPatchIndex
            {
                get
                {
                    return m_iSelectedExpectedPatchIndex;
                }
                set
                {
                    m_iSelectedExpectedPatchIndex = value;
                }
            }
            #endregion

            #region Event firing code
            /// <summary>
            /// test_OnClose fires close twice and expects 1. The first delivery must therefore
            /// leave no handler on eCloseViewEvent, so the second delivery finds none.
            /// </summary>
            public int m_iFireCloseViewEventFired = 0;
            /// <summary>
            /// Fires the CloseView event
            /// </summary>
            public event GenericEventHandler eCloseViewEvent;
            public void FireCloseViewEvent()
            {
                if( eCloseViewEvent != null )
                {
                    eCloseViewEvent();
                    m_iFireCloseViewEventFired ++;
                }
            }
            /// <summary>
            /// The expected-side L, a, b, C and H values are stored here without an Expected
            /// prefix, unlike the m_Measured fields above.
            /// </summary>
            public double m_LVal;
            public double ExpectedLval
            {
                set { m_LVal = value; }
            }
            public double m_aVal;
            public double Expectedaval
            {
                set { m_aVal = value; }
            }
            public double m_bVal;
            public double Expectedbval
            {
                set { m_bVal = value; }
            }
            public double m_CVal;
            public double ExpectedCval
            {
                set { m_CVal = value; }
            }
            public double m_HVal;
            public double ExpectedHval
            {
                set { m_HVal = value; }
            }

            /// <summary>
            /// Like every Fire method here, it counts only deliveries made while a handler is
            /// attached.
            /// </summary>
            public int m_iFireShiftLeftEventFired = 0;
            public void FireShiftLeftEvent()
            {
                if( eShiftLeftEvent != null )
                {
                    eShiftLeftEvent();
                    m_iFireShiftLeftEventFired ++;
                }
            }
            public event GenericEventHandler eShiftLeftEvent;

            public int m_iFireShiftRightEventFired = 0;
            public void FireShiftRightEvent()
            {
                if( eShiftRightEvent != null )
                {
                    eShiftRightEvent();
                    m_iFireShiftRightEventFired ++;
                }
            }
            public event GenericEventHandler eShiftRightEvent;

            public int m_iFireFindNextDudEventFired = 0;
            public void FireFindNextDudEvent()
            {
                if( eFindNextDudEvent != null )
                {
                    eFindNextDudEvent();
                    m_iFireFindNextDudEventFired ++;
                }
            }
            public event GenericEventHandler eFindNextDudEvent;
            public event GenericEventHandler eCloseRequestEvent;
            public event GenericEventHandler eShiftToExpectedEvent;

            /// <summary>
            /// Passes the patch index straight to the presenter's measured-selection handler.
            /// </summary>
            public int m_iFireMeasuredPatchSelectionEventFired = 0;
            public void FireMeasuredPatchSelectionEvent( int nIndex )
            {
                if( eMeasuredPatchSelectionEventHandler != null )
                {
                    eMeasuredPatchSelectionEventHandler( nIndex );
                    m_iFireMeasuredPatchSelectionEventFired++;
                }
            }

            public event PatchSelectionEventHandler eMeasuredPatchSelectionEventHandler;

            public int m_iFireExpectedPatchSelectionEventFired = 0;

            /// <summary>
            /// The presenter is expected to ignore this event when its third constructor flag is
            /// false, and then never queries the helper.
            /// </summary>
            public event PatchSelectionEventHandler eExpectedPatchSelectionEventHandler;

            public void FireExpectedPatchSelectionEvent( int nIndex )
            {
                if( eExpectedPatchSelectionEventHandler != null )
                {
                    eExpectedPatchSelectionEventHandler( nIndex );
                    m_iFireExpectedPatchSelectionEventFired ++;
                }
            }

            /// <summary>
            /// Carries only a begin index. The presenter is expected to use it as the new first
            /// visible patch.
            /// </summary>
            public event GlobalRegionSelectionEventHandler eGlobalRegionSelection;

            /// <summary>
            /// The tests expect this to follow the third constructor flag. It is checked right
            /// after construction, before any event fires.
            /// </summary>
            public bool SetShiftToExpectedVisible_visible;
            public void SetShiftToExpectedVisible(bool visible)
            {
                SetShiftToExpectedVisible_visible = visible;
            }
            public int m_iFireGlobalRegionsSelectionFired = 0;

            public void FireGlobalRegionsSelection(int iBeginIndex)
            {
                if(eGlobalRegionSelection != null)
                {
                    eGlobalRegionSelection(iBeginIndex);
                    m_iFireGlobalRegionsSelectionFired++;
                }
            }
            #endregion
        }

        /// <summary>
        /// Error sink. null is passed to the base constructor, and PopupErrorMessageBox is
        /// overridden to count calls and keep the last exception. This lets tests assert that a
        /// failure inside an event handler was caught and routed here.
        /// </summary>
        public class ShowerMock : Shower
        {
            public ShowerMock()
                : base(null)
            { 
                
            }
            public int m_iErrorMessageBoxCalled = 0;
            public Exception m_ex;
            public override void PopupErrorMessageBox(Exception ex)
            {
                m_iErrorMessageBoxCalled++;
                m_ex = ex;
            }
        }

		public class CBRLogWeightedObjectArrayListHelperMock : ColorRegionWeightedObjectArrayListHelper
		{
#region mock methods
			public override TLABCH GetColorPatch(XRite.UI.Scalable.Control.ColorRegion.ColorRegionWeightedObjectArrayList list, int iIndex)
			{
				m_alIndex.Add(iIndex);
				// The non-generic Queue holds objects, so the queued value is cast back to TLABCH.
				return ((TLABCH)m_GetColorPatch.Dequeue());
			}

			public override DENSITYSTRUCT GetPatchDensity(ColorRegionWeightedObjectArrayList colors, int index)
			{
				// The index is logged before dequeuing, so PatchDensityIndexes records the call
				// even if the queue is empty.
				PatchDensityIndexes.Add(index);
				return PatchDensityList.Dequeue();
			}
#endregion

			public Queue m_GetColorPatch = new Queue();
			public ArrayList m_alIndex = new ArrayList();
			public List<int> PatchDensityIndexes = new List<int>();
			public Queue<DENSITYSTRUCT> PatchDensityList = new Queue<DENSITYSTRUCT>();

			
		}

        #endregion

        /// <summary>
        /// Created anew by SetUp before each test, so presets, counters and queues never carry over
        /// from one test to the next.
        /// </summary>
        ICBRLogViewerModelMock modelCBRLoaderMock;
        IDudFinderModelMock modelDudFinderMock;
        ICBRLogViewerViewMock viewMock;
		CBRLogWeightedObjectArrayListHelperMock m_alHelperMock;
		ShowerMock showerMock;


        [SetUp]
        public void SetUp()
        {
            //Setup the mocks
            modelCBRLoaderMock = new ICBRLogViewerModelMock();
            //Setup Ddub/Dud finder Mock 
            modelDudFinderMock = new IDudFinderModelMock();
            viewMock = new ICBRLogViewerViewMock();
			m_alHelperMock = new CBRLogWeightedObjectArrayListHelperMock();
			showerMock = new ShowerMock();
        }

        #region Format test stub
        /// <summary>
        /// All four flags are true. Measurements are simulated, so both density panels should show,
        /// the expected-side panel named LABCH should hide and the measured label should be
        /// switched once.
        /// </summary>
        [Test]
        public void test_Constructor_simulatedMeasurements()
        {
            new ColorRegionViewerPresenter(modelCBRLoaderMock , modelDudFinderMock , viewMock , m_alHelperMock , true, true , true , true , showerMock);
            Assert.IsFalse(viewMock.m_bShiftLeftEnabled);
            Assert.IsFalse(viewMock.m_bShiftRightEnabled);
            Assert.IsFalse(viewMock.m_bFindNextDudEnabled);
            Assert.IsFalse(viewMock.m_bExpectedLABCHPanelVisible);
            Assert.IsTrue(viewMock.MeasuredDensityPanelVisibleParam);
            Assert.IsTrue(viewMock.ExpectedDensityPanelVisibleParam);
            Assert.AreEqual(1 , viewMock.SimulatedLabelCount);
            Assert.IsTrue(viewMock.SetShiftToExpectedVisible_visible);
        }
        #endregion

        #region ColorRegionViewerPresenter 
		
		#region Initialization tests
		/// <summary>
		/// The baseline configuration used by most tests: flags true, true, true, false. All
		/// buttons start disabled, both panels named LABCH show, the density panels hide and the
		/// label is untouched.
		/// </summary>
		[Test]
		public void test_Constructor()
		{
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true, true, false, showerMock);
			Assert.IsFalse(viewMock.m_bShiftLeftEnabled);
			Assert.IsFalse(viewMock.m_bShiftRightEnabled);
			Assert.IsFalse(viewMock.m_bFindNextDudEnabled);
            Assert.IsTrue(viewMock.m_bExpectedLABCHPanelVisible);
            Assert.IsFalse(viewMock.MeasuredDensityPanelVisibleParam);
            Assert.IsFalse(viewMock.ExpectedDensityPanelVisibleParam);
            Assert.AreEqual(0, viewMock.SimulatedLabelCount);
            Assert.IsTrue(viewMock.SetShiftToExpectedVisible_visible);        
        }

		/// <summary>
		/// The first flag false is expected to hide only the expected panel named LABCH and leave
		/// the measured one visible.
		/// </summary>
		[Test]
		public void test_Constructor_HideExpectedLABCH()
		{
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, false, true, true, false, showerMock);
			Assert.IsFalse(viewMock.m_bShiftLeftEnabled);
			Assert.IsFalse(viewMock.m_bShiftRightEnabled);
			Assert.IsFalse(viewMock.m_bFindNextDudEnabled);
            Assert.IsFalse(viewMock.m_bExpectedLABCHPanelVisible);
            Assert.IsTrue(viewMock.m_bMeasuredLABCHPanelVisible);
            Assert.IsFalse(viewMock.MeasuredDensityPanelVisibleParam);
            Assert.IsFalse(viewMock.ExpectedDensityPanelVisibleParam);
            Assert.IsTrue(viewMock.SetShiftToExpectedVisible_visible);        
        }

        /// <summary>
        /// The second flag false is expected to hide only the measured panel named LABCH.
        /// </summary>
        [Test]
        public void test_Constructor_HideMeasuredLABCH()
        {
            new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, false, true, false, showerMock);
            Assert.IsFalse(viewMock.m_bShiftLeftEnabled);
            Assert.IsFalse(viewMock.m_bShiftRightEnabled);
            Assert.IsFalse(viewMock.m_bFindNextDudEnabled);
            Assert.IsTrue(viewMock.m_bExpectedLABCHPanelVisible);
            Assert.IsFalse(viewMock.m_bMeasuredLABCHPanelVisible);
            Assert.IsFalse(viewMock.MeasuredDensityPanelVisibleParam);
            Assert.IsFalse(viewMock.ExpectedDensityPanelVisibleParam);
            Assert.IsTrue(viewMock.SetShiftToExpectedVisible_visible);        
        }

		#endregion

		#region Handle Model events 
		/// <summary>
		/// Four expected and four measured patches are loaded through the loaded event. The test
		/// checks that both lists reach the view by reference and that all three buttons are
		/// refreshed from the view and the dud finder.
		/// </summary>
		[Test]
		public void test_ColorbarsLoadedEvent()
		{
			//setup mocks
			modelCBRLoaderMock.m_ExpectedColors = new ColorRegionWeightedObjectArrayList(new ColorRegionWeightedObject[] { new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()) });
			modelCBRLoaderMock.m_MeasuredColors = new ColorRegionWeightedObjectArrayList(new ColorRegionWeightedObject[] { new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()) });

			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true, true, false, showerMock);
			// These are set after construction but before firing, so the asserts see the values
			// read while the event is handled.
			viewMock.m_bCanShiftLeft = true;
			viewMock.m_bCanShiftRight = false;
			modelDudFinderMock.m_bDoesDudExist = true;
			//Fire event
			modelCBRLoaderMock.FireColorBarsLoaded();
			Assert.AreEqual( modelCBRLoaderMock.m_ExpectedColors , viewMock.m_LoadColorBarExpected );
			Assert.AreEqual( modelCBRLoaderMock.m_MeasuredColors , viewMock.m_LoadColorBarMeasured );
			// The third constructor flag is true, so the expected bar should be loaded with
			// selection allowed.
			Assert.IsTrue( viewMock.m_LoadColorBarExpectedAllowSelection );
			Assert.AreEqual( viewMock.m_bCanShiftLeft , viewMock.m_bShiftLeftEnabled );
			Assert.AreEqual( viewMock.m_bCanShiftRight , viewMock.m_bShiftRightEnabled );
			Assert.AreEqual( modelDudFinderMock.m_bDoesDudExist , viewMock.m_bFindNextDudEnabled );
		}

		/// <summary>
		/// Same load, but with the third flag false. Expected-bar selection should be disabled both
		/// in LoadColorBarExpected and in SetShiftToExpectedVisible.
		/// </summary>
		[Test]
		public void test_ColorbarsLoadedEvent_NoExpectedSelection()
		{
			//setup mocks
			modelCBRLoaderMock.m_ExpectedColors = new ColorRegionWeightedObjectArrayList(new ColorRegionWeightedObject[] { new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()) });
			modelCBRLoaderMock.m_MeasuredColors = new ColorRegionWeightedObjectArrayList(new ColorRegionWeightedObject[] { new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()) });

			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true, false, false, showerMock);
			viewMock.m_bCanShiftLeft = true;
			viewMock.m_bCanShiftRight = false;
			modelDudFinderMock.m_bDoesDudExist = true;
			// Checked before firing because the constructor has already applied the third flag.
			Assert.IsFalse(viewMock.SetShiftToExpectedVisible_visible);
			//Fire event
			modelCBRLoaderMock.FireColorBarsLoaded();
			Assert.AreEqual( modelCBRLoaderMock.m_ExpectedColors , viewMock.m_LoadColorBarExpected );
			Assert.IsFalse( viewMock.m_LoadColorBarExpectedAllowSelection );
			Assert.AreEqual( modelCBRLoaderMock.m_MeasuredColors , viewMock.m_LoadColorBarMeasured );
			Assert.AreEqual( viewMock.m_bCanShiftLeft , viewMock.m_bShiftLeftEnabled );
			Assert.AreEqual( viewMock.m_bCanShiftRight , viewMock.m_bShiftRightEnabled );
			Assert.AreEqual( modelDudFinderMock.m_bDoesDudExist , viewMock.m_bFindNextDudEnabled );
		}
		#endregion

		#region Handle View events
		/// <summary>
		/// With two patches left
		/// </summary>
		[Test]
		public void test_ShiftLeft()
		{

			// A left shift should call ShiftLeft once, never ShiftRight, refresh both shift
			// buttons, and select the global range of the new detailed window once.
			viewMock.m_bCanShiftLeft = true;
			viewMock.m_bCanShiftRight = false;
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true , true, false, showerMock );
			// With 15 items per detailed view, a first-visible of 20 should yield a global
			// selection from 20 to 34.
			viewMock.m_iFirstVisiblePatchViewed = 20;
			viewMock.FireShiftLeftEvent();
			Assert.AreEqual( 1 , viewMock.m_iShiftLeftCalled );
			Assert.AreEqual( 0 , viewMock.m_iShiftRightCalled );
			Assert.AreEqual( viewMock.m_bCanShiftLeft , viewMock.m_bShiftLeftEnabled );
			Assert.AreEqual( viewMock.m_bCanShiftRight , viewMock.m_bShiftRightEnabled );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed , viewMock.m_iSetGlobalBarSelectionBeginIn );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed + viewMock.m_NumberItemInDetailedView -1 , viewMock.m_iSetGlobalBarSelectionEndIn );
			Assert.AreEqual( 1 , viewMock.m_iSetGlobalBarSelectionCalled );
		}

		/// <summary>
		/// Even when ShiftLeft throws, the exception is expected to reach the Shower once, and the
		/// buttons and global range are still expected to be updated afterwards.
		/// </summary>
		[Test]
		public void test_ShiftLeft_Exception()
		{

			viewMock.m_bCanShiftLeft = true;
			viewMock.m_bCanShiftRight = false;
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true , true, false, showerMock );
			viewMock.m_iFirstVisiblePatchViewed = 20;
			viewMock.m_exShiftLeft = new Exception( "SHIFT LEFT FAILED!!! AAGGHHH");
			viewMock.FireShiftLeftEvent();
			Assert.AreEqual( 1 , showerMock.m_iErrorMessageBoxCalled );
			Assert.AreEqual( viewMock.m_exShiftLeft , showerMock.m_ex );
			Assert.AreEqual( viewMock.m_bCanShiftLeft , viewMock.m_bShiftLeftEnabled );
			Assert.AreEqual( viewMock.m_bCanShiftRight , viewMock.m_bShiftRightEnabled );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed , viewMock.m_iSetGlobalBarSelectionBeginIn );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed + viewMock.m_NumberItemInDetailedView -1 , viewMock.m_iSetGlobalBarSelectionEndIn );
			Assert.AreEqual( 1 , viewMock.m_iSetGlobalBarSelectionCalled );
		}

		/// <summary>
		/// With two patches remaining
		/// </summary>
		[Test]
		public void test_ShiftRight()
		{
			// Mirrors the left shift: one ShiftRight call, no ShiftLeft, the buttons refreshed and
			// the range 20 to 34 selected once.
			viewMock.m_bCanShiftLeft = true;
			viewMock.m_bCanShiftRight = true;
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true , true, false, showerMock );
			viewMock.m_iFirstVisiblePatchViewed = 20;
			viewMock.FireShiftRightEvent();
			Assert.AreEqual( 0 , viewMock.m_iShiftLeftCalled );
			Assert.AreEqual( 1 , viewMock.m_iShiftRightCalled );
			Assert.AreEqual( viewMock.m_bCanShiftLeft , viewMock.m_bShiftLeftEnabled );
			Assert.AreEqual( viewMock.m_bCanShiftRight , viewMock.m_bShiftRightEnabled );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed , viewMock.m_iSetGlobalBarSelectionBeginIn );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed + viewMock.m_NumberItemInDetailedView -1 , viewMock.m_iSetGlobalBarSelectionEndIn );
            Assert.AreEqual(1, viewMock.m_iSetGlobalBarSelectionCalled);
		}

		/// <summary>
		/// The right-shift failure path, expected to behave like the left one: one Shower call with
		/// the thrown exception, then the usual button and range updates.
		/// </summary>
		[Test]
		public void test_ShiftRight_Exception()
		{
			viewMock.m_bCanShiftLeft = true;
			viewMock.m_bCanShiftRight = true;
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true , true, false, showerMock );
			viewMock.m_exShiftRight = new Exception( "SHIFT Right FAILED!!! AAGGHHH");
			viewMock.m_iFirstVisiblePatchViewed = 20;
			viewMock.FireShiftRightEvent();
			Assert.AreEqual( 1 , showerMock.m_iErrorMessageBoxCalled );
			Assert.AreEqual( viewMock.m_exShiftRight , showerMock.m_ex );
			Assert.AreEqual( viewMock.m_bCanShiftLeft , viewMock.m_bShiftLeftEnabled );
			Assert.AreEqual( viewMock.m_bCanShiftRight , viewMock.m_bShiftRightEnabled );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed , viewMock.m_iSetGlobalBarSelectionBeginIn );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed + viewMock.m_NumberItemInDetailedView -1 , viewMock.m_iSetGlobalBarSelectionEndIn );
			Assert.AreEqual( 1 , viewMock.m_iSetGlobalBarSelectionCalled );
		}

        /// <summary>
        /// LoadColorBarMeasured is primed to throw during a load. The Shower should be called once,
        /// and the shift buttons should still reflect CanShiftLeft and CanShiftRight.
        /// </summary>
        [Test]
        public void test_ColorbarsLoadedEventd_Exception()
        {
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true , true, false, showerMock );
            viewMock.m_exLoadMeasured = new Exception( "Crash!!!");
            viewMock.m_bCanShiftLeft = true;
            viewMock.m_bCanShiftRight = false;
            modelCBRLoaderMock.FireColorBarsLoaded();
            Assert.AreEqual( 1 , showerMock.m_iErrorMessageBoxCalled );
            Assert.AreEqual( viewMock.m_bCanShiftLeft , viewMock.m_bShiftLeftEnabled );
            Assert.AreEqual( viewMock.m_bCanShiftRight , viewMock.m_bShiftRightEnabled );
        }

		/// <summary>
		/// The finder answers 34. The presenter should scroll the view to index 34, refresh all
		/// three buttons and select the range from first-visible 20 to 34.
		/// </summary>
		[Test]
		public void test_NextDud()
		{
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true , true, false, showerMock );
			modelDudFinderMock.m_bDoesDudExist = true;
			modelDudFinderMock.m_iGetNextDudIndex = 34;
			viewMock.m_iSelectedMeasuredPatchIndex = 7;
			viewMock.m_bCanShiftLeft = true;
			viewMock.m_bCanShiftRight = true;
			viewMock.m_iFirstVisiblePatchViewed = 20;
			viewMock.FireFindNextDudEvent();
			Assert.AreEqual( viewMock.m_bCanShiftLeft , viewMock.m_bShiftLeftEnabled );
			Assert.AreEqual( viewMock.m_bCanShiftRight , viewMock.m_bShiftRightEnabled );
			Assert.AreEqual( modelDudFinderMock.m_bDoesDudExist , viewMock.m_bFindNextDudEnabled );
			Assert.AreEqual( modelDudFinderMock.m_iGetNextDudIndex , viewMock.m_iSetColorBarVisibleIndex );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed , viewMock.m_iSetGlobalBarSelectionBeginIn );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed + viewMock.m_NumberItemInDetailedView -1 , viewMock.m_iSetGlobalBarSelectionEndIn );
			Assert.AreEqual( 1 , viewMock.m_iSetGlobalBarSelectionCalled );
		}

		/// <summary>
		/// GetNextDudIndex throws. The exception should reach the Shower once, and the buttons and
		/// global range should still be updated.
		/// </summary>
		[Test]
		public void test_NextDud_Exception()
		{
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true , true, false, showerMock );
			modelDudFinderMock.m_bDoesDudExist = true;
			modelDudFinderMock.m_iGetNextDudIndex = 34;
			viewMock.m_bCanShiftLeft = true;
			viewMock.m_bCanShiftRight = true;
			modelDudFinderMock.m_exGetNextDudIndex = new Exception("CRASH WHILE FINDING DUDDY");
			viewMock.m_iFirstVisiblePatchViewed = 20;
			viewMock.FireFindNextDudEvent();
			Assert.AreEqual( modelDudFinderMock.m_exGetNextDudIndex , showerMock.m_ex );
			Assert.AreEqual( 1 , showerMock.m_iErrorMessageBoxCalled );
			Assert.AreEqual( viewMock.m_bCanShiftLeft , viewMock.m_bShiftLeftEnabled );
			Assert.AreEqual( viewMock.m_bCanShiftRight , viewMock.m_bShiftRightEnabled );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed , viewMock.m_iSetGlobalBarSelectionBeginIn );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed + viewMock.m_NumberItemInDetailedView -1 , viewMock.m_iSetGlobalBarSelectionEndIn );
			Assert.AreEqual( 1 , viewMock.m_iSetGlobalBarSelectionCalled );
		}

		/// <summary>
		/// Exactly one TLABCH and one density are queued, so the presenter may query the helper
		/// once for each. Index 99 must pass through to the helper, and the patch number shown
		/// should be 100.
		/// </summary>
		[Test]
		public void test_MeasuredPatchSelection()
		{
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true , true, false, showerMock );

			TLABCH objLABCH = new TLABCH(30.0 , 12 , 50 , 0.0 , 360.0 );
			m_alHelperMock.m_GetColorPatch.Enqueue(objLABCH );

			m_alHelperMock.PatchDensityList.Enqueue(new DENSITYSTRUCT(1,2,3,4));
			viewMock.FireMeasuredPatchSelectionEvent( 99);
			// One logged index proves that GetColorPatch was called once and with the fired index.
			Assert.AreEqual( 1 , m_alHelperMock.m_alIndex.Count );
			Assert.AreEqual( 99 , m_alHelperMock.m_alIndex[0]);
			Assert.AreEqual( objLABCH.L , viewMock.m_MeasuredLVal );
			Assert.AreEqual( objLABCH.a , viewMock.m_MeasuredaVal);
			Assert.AreEqual( objLABCH.b , viewMock.m_MeasuredbVal);
			Assert.AreEqual( objLABCH.C , viewMock.m_MeasuredCVal);
			Assert.AreEqual( objLABCH.H , viewMock.m_MeasuredHVal);
			Assert.AreEqual( 1 , viewMock.MeasuredDensitiesV);
			Assert.AreEqual( 2 , viewMock.MeasuredDensitiesC);
			Assert.AreEqual( 3 , viewMock.MeasuredDensitiesM);
			Assert.AreEqual( 4 , viewMock.MeasuredDensitiesY);
			Assert.AreEqual( 100 , viewMock.m_iMeasuredPatchNumber);
		}

		/// <summary>
		/// The expected-side counterpart. It checks the helper indexes for both lookups, the five
		/// expected colour values, the four expected densities in V, C, M, Y order and the patch
		/// number 100.
		/// </summary>
		[Test]
		public void test_ExpectedPatchSelection()
		{
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true , true, false, showerMock );
			TLABCH objLABCH = new TLABCH(50.0 , 128 , -50 , 80.0 , 300.0 );
			m_alHelperMock.m_GetColorPatch.Enqueue(objLABCH );

			m_alHelperMock.PatchDensityList.Enqueue(new DENSITYSTRUCT(1,2,3,4));
			viewMock.FireExpectedPatchSelectionEvent( 99);
			Assert.AreEqual( 1 , m_alHelperMock.m_alIndex.Count );
			Assert.AreEqual( 99 , m_alHelperMock.m_alIndex[0]);
			Assert.AreEqual( 1 , m_alHelperMock.PatchDensityIndexes.Count);
			Assert.AreEqual( 99 , m_alHelperMock.PatchDensityIndexes[0]);
			Assert.AreEqual( objLABCH.L , viewMock.m_LVal );
			Assert.AreEqual( objLABCH.a , viewMock.m_aVal);
			Assert.AreEqual( objLABCH.b , viewMock.m_bVal);
			Assert.AreEqual( objLABCH.C , viewMock.m_CVal);
			Assert.AreEqual( objLABCH.H , viewMock.m_HVal);
			Assert.AreEqual( 1 , viewMock.ExpectedDensitiesV);
			Assert.AreEqual( 2 , viewMock.ExpectedDensitiesC);
			Assert.AreEqual( 3 , viewMock.ExpectedDensitiesM);
			Assert.AreEqual( 4 , viewMock.ExpectedDensitiesY);
			Assert.AreEqual( 100 , viewMock.m_iExpectedPatchNumber);
		}

		/// <summary>
		/// The third flag is false, so firing expected selection should not reach the helper. The
		/// queued patch stays unread and no index is logged.
		/// </summary>
		[Test]
		public void test_ExpectedPatchSelection_NotEnabled()
		{
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true , false, false, showerMock );
			TLABCH objLABCH = new TLABCH(50.0 , 128 , -50 , 80.0 , 300.0 );
			m_alHelperMock.m_GetColorPatch.Enqueue(objLABCH );

			viewMock.FireExpectedPatchSelectionEvent( 99);
			Assert.AreEqual( 0 , m_alHelperMock.m_alIndex.Count );
		}

		/// <summary>
		/// The indexes are preset to -1 so that the asserted 0s prove the loaded event resets the
		/// first-visible and both selected indexes. The resulting global range is 0 to 14.
		/// </summary>
		[Test]
		public void test_OnColorBarsLoaded()
		{
			//setup mocks
			modelCBRLoaderMock.m_ExpectedColors = new ColorRegionWeightedObjectArrayList(new ColorRegionWeightedObject[] { new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()) });
			modelCBRLoaderMock.m_MeasuredColors = new ColorRegionWeightedObjectArrayList(new ColorRegionWeightedObject[] { new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()) });

			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true, true, false, showerMock);
			
			viewMock.m_bCanShiftLeft = true;
			viewMock.m_bCanShiftRight = false;
			modelDudFinderMock.m_bDoesDudExist = true;
			viewMock.m_iFirstVisiblePatchViewed = -1;
			viewMock.m_iSelectedExpectedPatchIndex = -1;
			viewMock.m_iSelectedMeasuredPatchIndex = -1;
			//Fire event
			modelCBRLoaderMock.FireColorBarsLoaded();
			Assert.AreEqual( modelCBRLoaderMock.m_ExpectedColors , viewMock.m_LoadColorBarExpected );
			Assert.AreEqual( modelCBRLoaderMock.m_MeasuredColors , viewMock.m_LoadColorBarMeasured );
			Assert.AreEqual( viewMock.m_bCanShiftLeft , viewMock.m_bShiftLeftEnabled );
			Assert.AreEqual( viewMock.m_bCanShiftRight , viewMock.m_bShiftRightEnabled );
			Assert.AreEqual( modelDudFinderMock.m_bDoesDudExist , viewMock.m_bFindNextDudEnabled );
			Assert.AreEqual( 0 , viewMock.m_iFirstVisiblePatchViewed );
			Assert.AreEqual( 0 , viewMock.m_iSelectedExpectedPatchIndex );
			Assert.AreEqual( 0 , viewMock.m_iSelectedMeasuredPatchIndex );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed , viewMock.m_iSetGlobalBarSelectionBeginIn );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed + viewMock.m_NumberItemInDetailedView -1 , viewMock.m_iSetGlobalBarSelectionEndIn );
			Assert.AreEqual( 1 , viewMock.m_iSetGlobalBarSelectionCalled );
		}

		/// <summary>
		/// A forced refresh should reload both bars but keep the preset indexes 3, 4 and 5. It
		/// selects the global range 3 to 17 once.
		/// </summary>
		[Test]
		public void test_OnColorBarsRefresh()
		{
			//setup mocks
			modelCBRLoaderMock.m_ExpectedColors = new ColorRegionWeightedObjectArrayList(new ColorRegionWeightedObject[] { new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Red, false, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()) });
			modelCBRLoaderMock.m_MeasuredColors = new ColorRegionWeightedObjectArrayList(new ColorRegionWeightedObject[] { new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()), new ColorRegionWeightedObject(2.0, System.Drawing.Color.Azure, true, new XRite.UI.ColorLabCh(100.0, 0, 0, 90.0, 340.0), new DENSITYSTRUCT()) });

			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true, true, false, showerMock);
			
			viewMock.m_bCanShiftLeft = true;
			viewMock.m_bCanShiftRight = false;
			modelDudFinderMock.m_bDoesDudExist = true;
			viewMock.m_iFirstVisiblePatchViewed = 3;
			viewMock.m_iSelectedExpectedPatchIndex = 4;
			viewMock.m_iSelectedMeasuredPatchIndex = 5;
			//Fire event
			modelCBRLoaderMock.FireColorBarsForceReLoad();
			Assert.AreEqual( modelCBRLoaderMock.m_ExpectedColors , viewMock.m_LoadColorBarExpected );
			Assert.AreEqual( modelCBRLoaderMock.m_MeasuredColors , viewMock.m_LoadColorBarMeasured );
			Assert.AreEqual( viewMock.m_bCanShiftLeft , viewMock.m_bShiftLeftEnabled );
			Assert.AreEqual( viewMock.m_bCanShiftRight , viewMock.m_bShiftRightEnabled );
			Assert.AreEqual( modelDudFinderMock.m_bDoesDudExist , viewMock.m_bFindNextDudEnabled );
			Assert.AreEqual( 3 , viewMock.m_iFirstVisiblePatchViewed );
			Assert.AreEqual( 4 , viewMock.m_iSelectedExpectedPatchIndex );
			Assert.AreEqual( 5 , viewMock.m_iSelectedMeasuredPatchIndex );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed , viewMock.m_iSetGlobalBarSelectionBeginIn );
			Assert.AreEqual( viewMock.m_iFirstVisiblePatchViewed + viewMock.m_NumberItemInDetailedView -1 , viewMock.m_iSetGlobalBarSelectionEndIn );
			Assert.AreEqual( 1 , viewMock.m_iSetGlobalBarSelectionCalled );
		}

		/// <summary>
		/// Selecting a global region at 31 should make 31 the first visible patch, keep both
		/// selected indexes at 4 and 5, and refresh all three buttons.
		/// </summary>
		[Test]
		public void test_GlobalColorbarSelection()
		{
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true, true, false, showerMock);
			modelDudFinderMock.m_bDoesDudExist = true;
			modelDudFinderMock.m_iGetNextDudIndex = 34;
			viewMock.m_iFirstVisiblePatchViewed = 3;
			viewMock.m_iSelectedExpectedPatchIndex = 4;
			viewMock.m_iSelectedMeasuredPatchIndex = 5;
			viewMock.m_bCanShiftLeft = false;
			viewMock.m_bCanShiftRight = true;
			// This overrides the 3 assigned a few lines above, so 20 is the value in place when
			// the event fires.
			viewMock.m_iFirstVisiblePatchViewed = 20;
			viewMock.FireGlobalRegionsSelection( 31 );
			Assert.AreEqual( 31 , viewMock.m_iFirstVisiblePatchViewed  );
			Assert.AreEqual( 4 , viewMock.m_iSelectedExpectedPatchIndex  );
			Assert.AreEqual( 5 , viewMock.m_iSelectedMeasuredPatchIndex  );
			Assert.AreEqual( viewMock.m_bCanShiftLeft , viewMock.m_bShiftLeftEnabled );
			Assert.AreEqual( viewMock.m_bCanShiftRight , viewMock.m_bShiftRightEnabled );
			Assert.AreEqual( modelDudFinderMock.m_bDoesDudExist , viewMock.m_bFindNextDudEnabled );
		}

		#endregion

		/// <summary>
		/// After a close event, every later event from the view or the model should find no handler
		/// attached. Each counter stays 0, except the close counter, which the first delivery
		/// raises to 1.
		/// </summary>
		[Test]
        public void test_OnClose()
        {
            
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, viewMock, m_alHelperMock, true, true , true, false, showerMock );
            viewMock.m_iFireCloseViewEventFired = 0;
            viewMock.m_iFireExpectedPatchSelectionEventFired = 0;
            viewMock.m_iFireFindNextDudEventFired = 0;
            viewMock.m_iFireGlobalRegionsSelectionFired = 0;
            viewMock.m_iFireMeasuredPatchSelectionEventFired = 0;
            viewMock.m_iFireShiftLeftEventFired = 0;
            viewMock.m_iFireShiftRightEventFired = 0;
            viewMock.m_iFirstVisiblePatchViewed = 0;
            modelCBRLoaderMock.m_iFireColorBarsForceReLoadFired = 0;
            modelCBRLoaderMock.m_iFireColorBarsLoadedFired = 0;
            // The second close is fired deliberately. It must find no subscriber, which keeps
            // m_iFireCloseViewEventFired at 1.
            viewMock.FireCloseViewEvent();
            viewMock.FireCloseViewEvent();
            viewMock.FireExpectedPatchSelectionEvent(0);
            viewMock.FireFindNextDudEvent();
            viewMock.FireGlobalRegionsSelection(0);
            viewMock.FireMeasuredPatchSelectionEvent(0);
            viewMock.FireShiftLeftEvent();							
            viewMock.FireShiftRightEvent();
            modelCBRLoaderMock.FireColorBarsForceReLoad();
            modelCBRLoaderMock.FireColorBarsLoaded();

            Assert.AreEqual( 1 , viewMock.m_iFireCloseViewEventFired );
            Assert.AreEqual( 0 , viewMock.m_iFireExpectedPatchSelectionEventFired );
            Assert.AreEqual( 0 , viewMock.m_iFireFindNextDudEventFired );
            Assert.AreEqual( 0 , viewMock.m_iFireMeasuredPatchSelectionEventFired );
            Assert.AreEqual( 0 , viewMock.m_iFireGlobalRegionsSelectionFired );
            Assert.AreEqual( 0 , viewMock.m_iFireShiftLeftEventFired );	
            Assert.AreEqual( 0 , viewMock.m_iFireShiftRightEventFired );	
            Assert.AreEqual( 0 , viewMock.m_iFirstVisiblePatchViewed );	
            Assert.AreEqual( 0 , modelCBRLoaderMock.m_iFireColorBarsForceReLoadFired );
            Assert.AreEqual( 0 , modelCBRLoaderMock.m_iFireColorBarsLoadedFired );
        }
        #endregion

		/// <summary>
		/// Builds n patches in which patch i carries colour values i to i+4 and densities i to i+3.
		/// Any value read back therefore identifies which index was used.
		/// </summary>
		static ColorRegionWeightedObjectArrayList Bar(int n)
		{
			ColorRegionWeightedObject[] a = new ColorRegionWeightedObject[n];
			for (int i = 0; i < n; i++)
				a[i] = new ColorRegionWeightedObject(1, Color.Red, true, new XRite.UI.ColorLabCh(i, i + 1, i + 2, i + 3, i + 4), new DENSITYSTRUCT(i, i + 1, i + 2, i + 3));
			return new ColorRegionWeightedObjectArrayList(a);
		}

		/// <summary>
		/// Runs the real helper. For Bar(3) and index 2, patch 2 holds colour values 2, 3, 4, 5, 6
		/// and densities 2, 3, 4, 5. Equal results show that each lookup reads the requested entry
		/// and keeps the field order.
		/// </summary>
		[Test]
		public void test_Helper()
		{
			ColorRegionWeightedObjectArrayListHelper helper = new ColorRegionWeightedObjectArrayListHelper();
			Assert.AreEqual(new TLABCH(2, 3, 4, 5, 6), helper.GetColorPatch(Bar(3), 2));
			Assert.AreEqual(new DENSITYSTRUCT(2, 3, 4, 5), helper.GetPatchDensity(Bar(3), 2));
		}

		// The real panel and helper, joined as a host joins them
		[Test]
		public void test_Panel()
		{
			// A single 20-patch list serves as both the expected and the measured bar.
			modelCBRLoaderMock.m_ExpectedColors = modelCBRLoaderMock.m_MeasuredColors = Bar(20);
			PnlColorRegionViewerMinimal panel = new PnlColorRegionViewerMinimal();
			// The fourth flag is true, so the measured label should switch to its simulated text.
			new ColorRegionViewerPresenter(modelCBRLoaderMock, modelDudFinderMock, panel, new ColorRegionWeightedObjectArrayListHelper(), true, true, true, true, showerMock);
			modelCBRLoaderMock.FireColorBarsLoaded();
			// A fresh load should leave the first measured patch selected.
			Assert.AreEqual(0, panel.SelectedMeasuredPatchIndex);
			// At first-visible 0 of 20 patches, the panel is expected to allow only a right shift.
			Assert.IsFalse(panel.CanShiftLeft);
			Assert.IsTrue(panel.CanShiftRight);
			// One right shift should move the detailed window by one patch, from 0 to 1.
			panel.ShiftRight();
			Assert.AreEqual(1, panel.FirstVisibleDetailedPatchViewed);
			// Bringing index 7 into view is expected to also select measured patch 7.
			panel.SetColorBarVisibleIndex(7);
			Assert.AreEqual(7, panel.SelectedMeasuredPatchIndex);
			// The measured label should hold the simulated-measurement text from the viewer's
			// resource bundle.
			Assert.AreEqual(UI.ResourceBundleColorRegionViewer.GetResourceBundle().GetString("simulatedMeasurementLabelText"), panel.Controls["m_lblMeasured1"].Text);
			// The whole real-panel sequence should complete without anything being routed to the
			// Shower.
			Assert.AreEqual(0, showerMock.m_iErrorMessageBoxCalled);
		}
    }
}
