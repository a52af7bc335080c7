// Stand-in for the outside library's XRite.Utility namespace: only the members that
// ColorRegionViewer calls.
using System;
using System.Windows.Forms;

namespace XRite.Utility
{
    public delegate void GenericEventHandler();

    public static class GenericEventHandlerHelper
    {
        /// <summary>
        /// Raises the event when it has a handler.
        /// </summary>
        public static void FireEvent(GenericEventHandler handler)
        {
            if (handler != null)
                handler();
        }
    }

    public static class SynchronizedInvokeHelper
    {
        /// <summary>
        /// Runs the method on the thread that created the control.
        /// </summary>
        public static void ExecuteOnCreateThread(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
                control.Invoke(method);
            else
                method();
        }
    }

    public static class MathEx
    {
        /// <summary>
        /// Rounds to the given number of decimals, halves away from zero.
        /// </summary>
        public static double Round(double value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }
    }
}
