/*
 * Reads a single patch from a weighted-object color list by zero-based index and returns either
 * its Lab/LCh values or its density.
 */
using XRite.UI.Scalable.Control.ColorRegion;
using XRite.ColorEnumerations.ColorStructs;

namespace ColorRegionViewer
{
    public class ColorRegionWeightedObjectArrayListHelper
    {
        public virtual TLABCH GetColorPatch(ColorRegionWeightedObjectArrayList list, int iIndex)
        {
            // The cast throws if the element is not a ColorRegionWeightedObject. The five
            // components are copied into a new TLABCH.
            ColorRegionWeightedObject obj = (ColorRegionWeightedObject)list.GetArrayList()[iIndex];
			return new TLABCH(obj.GetLabCH.L, obj.GetLabCH.a, obj.GetLabCH.b, obj.GetLabCH.C, obj.GetLabCH.H);
        }
		public virtual DENSITYSTRUCT GetPatchDensity(ColorRegionWeightedObjectArrayList colors, int index)
		{
			ColorRegionWeightedObject obj = (ColorRegionWeightedObject)colors.GetArrayList()[index];
			return obj.GetDensity;
		}
    }
}
