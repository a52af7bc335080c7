// Stand-in for the outside library's series holder: the selection logic of one strip, and the
// base control of the strips.
using System;
using System.Drawing;
using System.Windows.Forms;
using XRite.Utility;

namespace XRite.UI.SeriesHolder
{
    /// <summary>
    /// The selected range of a list of items; one selection spans a fixed number of items.
    /// </summary>
    public class OneStepSelectorBusinessLogic
    {
        private readonly int m_iCount;
        private readonly int m_iStep;
        private int m_iStart = -1;
        private int m_iEnd = -1;

        /// <summary>
        /// Raised after each selection, so that a strip showing it can repaint.
        /// </summary>
        internal event GenericEventHandler eSelectionChanged;

        public OneStepSelectorBusinessLogic(int iCount, int iStep)
        {
            m_iCount = iCount;
            m_iStep = iStep;
        }

        /// <summary>
        /// Selects one step of items from the index, moved back where it would pass the list's end.
        /// </summary>
        public void Select(int iIndex)
        {
            m_iStart = Math.Max(0, Math.Min(iIndex, m_iCount - m_iStep));
            m_iEnd = Math.Min(m_iStart + m_iStep, m_iCount) - 1;
            GenericEventHandlerHelper.FireEvent(eSelectionChanged);
        }

        public void Select(int iBegin, int iEnd)
        {
            m_iStart = iBegin;
            m_iEnd = iEnd;
            GenericEventHandlerHelper.FireEvent(eSelectionChanged);
        }

        public int GetStartSelection()
        {
            return m_iStart;
        }

        public int GetEndSelection()
        {
            return m_iEnd;
        }

        internal bool IsSelected(int iIndex)
        {
            return iIndex >= m_iStart && iIndex <= m_iEnd;
        }
    }
}

namespace XRite.UI.SeriesHolder.UI
{
    public class SeriesHolderUserControl : UserControl
    {
        public delegate void ElementSelected();

        /// <summary>
        /// Raised when a click selects an element.
        /// </summary>
        public event ElementSelected eElementSelected;

        public Image BackGroundImageSelected { get; set; }
        public Image BackGroundImageUnSelected { get; set; }
        public bool Selected { get; set; }

        public SeriesHolderUserControl()
        {
            DoubleBuffered = true;
        }

        protected void FireElementSelected()
        {
            if (eElementSelected != null)
                eElementSelected();
        }
    }
}
