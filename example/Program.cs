using System;
using System.Drawing;
using System.Windows.Forms;
using GenericGUI;
using XRite.ColorEnumerations.ColorStructs;
using XRite.UI;
using XRite.UI.Scalable.Control.ColorRegion;
using XRite.Utility;

namespace ColorRegionViewer.Example
{
    /// <summary>
    /// The host program's part: a bar of patches around the hue circle as expected, the same bar
    /// as measured with a few patches off, and a window that shows them in the panel.
    /// </summary>
    public class ExampleModel : IColorRegionViewerModel, IDudFinderModel
    {
        private const int PATCH_COUNT = 40;
        private readonly ColorRegionWeightedObjectArrayList m_expected = MakeBar(false);
        private readonly ColorRegionWeightedObjectArrayList m_measured = MakeBar(true);

        public event GenericEventHandler eColorBarsLoaded;
        public event GenericEventHandler eColorBarsForceRefresh;

        /// <summary>
        /// Every seventh measured patch is a dud: its hue is off by 40 degrees.
        /// </summary>
        private static bool IsDud(int iIndex)
        {
            return iIndex % 7 == 3;
        }

        private static ColorRegionWeightedObjectArrayList MakeBar(bool bMeasured)
        {
            ColorRegionWeightedObject[] patches = new ColorRegionWeightedObject[PATCH_COUNT];
            for (int i = 0; i < PATCH_COUNT; i++)
            {
                double dHue = (i * 9 + (bMeasured && IsDud(i) ? 40 : 0)) * Math.PI / 180;
                Color color = Color.FromArgb((int)(128 + 100 * Math.Cos(dHue)), (int)(128 + 100 * Math.Cos(dHue - 2.094)), (int)(128 + 100 * Math.Cos(dHue + 2.094)));
                ColorLabCh labCh = new ColorLabCh(60, 50 * Math.Cos(dHue), 50 * Math.Sin(dHue), 50, dHue * 180 / Math.PI);
                patches[i] = new ColorRegionWeightedObject(1, color, bMeasured, labCh, new DENSITYSTRUCT(1.2, color.R / 200.0, color.G / 200.0, color.B / 200.0));
            }
            return new ColorRegionWeightedObjectArrayList(patches);
        }

        public ColorRegionWeightedObjectArrayList GetExpectedColors()
        {
            return m_expected;
        }

        public ColorRegionWeightedObjectArrayList GetMeasuredColors()
        {
            return m_measured;
        }

        public void FireColorBarsLoaded()
        {
            GenericEventHandlerHelper.FireEvent(eColorBarsLoaded);
        }

        public bool DoesDudExist()
        {
            return true;
        }

        public int GetNextDudIndex(int iCurrentIndex)
        {
            int iIndex = iCurrentIndex + 1;
            while (!IsDud(iIndex % PATCH_COUNT))
                iIndex++;
            return iIndex % PATCH_COUNT;
        }

        /// <summary>
        /// The duds are fixed in this example, so a new measured bar changes nothing.
        /// </summary>
        public void UpdateMeasuredColorRegionObjects(ColorRegionWeightedObjectArrayList arrayObj)
        {
        }

        [STAThread]
        public static void Main()
        {
            PnlColorRegionViewerMinimal panel = new PnlColorRegionViewerMinimal();
            Form form = new Form();
            form.Text = "Color Region Viewer";
            form.ClientSize = panel.Size;
            form.Controls.Add(panel);

            ExampleModel model = new ExampleModel();
            new ColorRegionViewerPresenter(model, model, panel, new ColorRegionWeightedObjectArrayListHelper(), true, true, true, false, new Shower(form));
            model.FireColorBarsLoaded();
            form.FormClosed += delegate { panel.NotifyOfClose(); };
            Application.Run(form);
        }
    }
}
