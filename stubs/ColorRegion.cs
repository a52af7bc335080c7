// Stand-in for the outside library's XRite.UI.Scalable.Control.ColorRegion namespace: the
// patches of a color bar, their painter, the detailed strip and the zoomed-out overview.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using XRite.ColorEnumerations.ColorStructs;
using XRite.UI.SeriesHolder;
using XRite.UI.SeriesHolder.UI;

namespace XRite.UI.Scalable.Control.ColorRegion
{
    /// <summary>
    /// One patch of a color bar. No caller of this stand-in reads the weight or the flag.
    /// </summary>
    public class ColorRegionWeightedObject
    {
        internal readonly Color m_color;
        private readonly ColorLabCh m_labCh;
        private readonly DENSITYSTRUCT m_density;

        public ColorRegionWeightedObject(double dWeight, Color color, bool bFlag, ColorLabCh labCh, DENSITYSTRUCT density)
        {
            m_color = color;
            m_labCh = labCh;
            m_density = density;
        }

        public ColorLabCh GetLabCH
        {
            get { return m_labCh; }
        }

        public DENSITYSTRUCT GetDensity
        {
            get { return m_density; }
        }
    }

    public class ColorRegionWeightedObjectArrayList
    {
        private readonly ArrayList m_alObjects;

        public ColorRegionWeightedObjectArrayList(ColorRegionWeightedObject[] objects)
        {
            m_alObjects = new ArrayList(objects);
        }

        public ArrayList GetArrayList()
        {
            return m_alObjects;
        }
    }

    public class ColorRegionSeriesPainter
    {
        /// <summary>
        /// Paints one patch in its color; a selected patch is framed in black.
        /// </summary>
        internal void Paint(Graphics g, Rectangle bounds, ColorRegionWeightedObject obj, bool bSelected)
        {
            if (bSelected)
                g.FillRectangle(Brushes.Black, bounds);
            bounds.Inflate(bSelected ? -2 : -3, bSelected ? -2 : -3);
            using (SolidBrush brush = new SolidBrush(obj.m_color))
                g.FillRectangle(brush, bounds);
        }
    }

    /// <summary>
    /// The detailed strip: 15 patches from the first visible one. A click on a patch selects it
    /// where selection is allowed.
    /// </summary>
    public class ColorRegionSeriesHolderUserControl : SeriesHolderUserControl
    {
        protected ArrayList m_alObjects = new ArrayList();
        private ColorRegionSeriesPainter m_painter;
        private OneStepSelectorBusinessLogic m_selector;
        private bool m_bAllowSelection;
        private int m_iFirstVisible;

        protected virtual int VisibleCount
        {
            get { return 15; }
        }

        public void LoadColorBar(ColorRegionWeightedObjectArrayList list, ColorRegionSeriesPainter painter, OneStepSelectorBusinessLogic selector, bool bAllowSelection)
        {
            m_alObjects = list.GetArrayList();
            m_painter = painter;
            m_selector = selector;
            m_selector.eSelectionChanged += Invalidate;
            m_bAllowSelection = bAllowSelection;
            ShowSelection(m_iFirstVisible);
        }

        public bool CanShiftLeft()
        {
            return m_iFirstVisible > 0;
        }

        public bool CanShiftRight()
        {
            return m_iFirstVisible + VisibleCount < m_alObjects.Count;
        }

        public void ShiftLeft()
        {
            ShowSelection(m_iFirstVisible - 1);
        }

        public void ShiftRight()
        {
            ShowSelection(m_iFirstVisible + 1);
        }

        public int FirstVisibleIndex()
        {
            return m_iFirstVisible;
        }

        /// <summary>
        /// Scrolls so that the patch at this index is the first visible, as far as the bar goes.
        /// </summary>
        public void ShowSelection(int iIndex)
        {
            m_iFirstVisible = Math.Max(0, Math.Min(iIndex, m_alObjects.Count - VisibleCount));
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < VisibleCount && m_iFirstVisible + i < m_alObjects.Count; i++)
            {
                int iLeft = i * Width / VisibleCount;
                Rectangle bounds = new Rectangle(iLeft, 0, (i + 1) * Width / VisibleCount - iLeft, Height);
                m_painter.Paint(e.Graphics, bounds, (ColorRegionWeightedObject)m_alObjects[m_iFirstVisible + i], m_selector.IsSelected(m_iFirstVisible + i));
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int iIndex = m_iFirstVisible + e.X * VisibleCount / Math.Max(Width, 1);
            if (m_bAllowSelection && iIndex < m_alObjects.Count)
            {
                m_selector.Select(iIndex);
                FireElementSelected();
            }
        }
    }

    /// <summary>
    /// The overview: every patch across the width, with the selector's range marked. A click
    /// selects the range at that patch.
    /// </summary>
    public class ColorRegionZoomedOutSeriesUserControl : ColorRegionSeriesHolderUserControl
    {
        protected override int VisibleCount
        {
            get { return m_alObjects.Count; }
        }

        public void LoadColorBar(ColorRegionWeightedObjectArrayList list, ColorRegionSeriesPainter painter, OneStepSelectorBusinessLogic selector)
        {
            LoadColorBar(list, painter, selector, true);
        }
    }
}
