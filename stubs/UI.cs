// Stand-in for the outside library's XRite.UI namespace: a patch's Lab/LCh values and the
// font choices of its controls.
namespace XRite.UI
{
    /// <summary>
    /// Lab and LCh values shown for one patch.
    /// </summary>
    public class ColorLabCh
    {
        public readonly double L;
        public readonly double a;
        public readonly double b;
        public readonly double C;
        public readonly double H;

        public ColorLabCh(double dL, double da, double db, double dC, double dH)
        {
            L = dL;
            a = da;
            b = db;
            C = dC;
            H = dH;
        }
    }

    /// <summary>
    /// Font sizes, valued in points.
    /// </summary>
    public enum EFontSize
    {
        Small = 8,
        MediumXSmall = 9
    }

    /// <summary>
    /// Font styles, valued as System.Drawing.FontStyle.
    /// </summary>
    public enum EFontStyle
    {
        Regular = 0
    }

    public enum EFontType
    {
        SansSerif
    }
}
