using ATSIICore;
using XRite.ColorEnumerations;

namespace ColorRegionViewer
{
    /// <summary>
    /// Turns measured densities into Lab values under the expected measurement conditions.
    /// </summary>
    public interface IDensityToLabBuilder
    {
        /// <summary>
        /// Builds simulated Lab values from a set of measured densities and associated measurement conditions
        /// </summary>
        /// <param name="densityCds">Set of normalized densities to convert into simulated equivalents</param>
        /// <param name="cdExpectedPaper">Paper to use when simulating... useful for correcting conditions and compensating for
        ///     different substrates across different measured values.</param>
        /// <returns>Set of simulated equivalents matching the expected set of measurement conditions</returns>
        ColorData[] Build(ColorData[] densityCds, ColorData cdExpectedPaper, EIllumObs eIllumObs, EDensityStatus eDensityStatus);
    }
}
