// Stand-in for the outside library's color enumerations and structures, and for
// ATSIICore.ColorData, which IDensityToLabBuilder only names.
namespace XRite.ColorEnumerations
{
    public enum EIllumObs
    {
    }

    public enum EDensityStatus
    {
    }
}

namespace XRite.ColorEnumerations.ColorStructs
{
    /// <summary>
    /// Lab and LCh values of one color.
    /// </summary>
    public struct TLABCH
    {
        public double L;
        public double a;
        public double b;
        public double C;
        public double H;

        public TLABCH(double dL, double da, double db, double dC, double dH)
        {
            L = dL;
            a = da;
            b = db;
            C = dC;
            H = dH;
        }
    }

    /// <summary>
    /// Visual, cyan, magenta and yellow densities of one color.
    /// </summary>
    public struct DENSITYSTRUCT
    {
        public double v;
        public double c;
        public double m;
        public double y;

        public DENSITYSTRUCT(double dv, double dc, double dm, double dy)
        {
            v = dv;
            c = dc;
            m = dm;
            y = dy;
        }
    }
}

namespace ATSIICore
{
    public class ColorData
    {
    }
}
