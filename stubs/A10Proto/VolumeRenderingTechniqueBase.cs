// Stand-in for the volume renderer's technique (a native class of the renderer, not part of this
// program): it holds what the render settings hand it.
using System.Drawing;
using System.Runtime.InteropServices;
using HiLib.Geometry;

namespace A10Proto.VisualizationCommon
{
    public unsafe struct VolumeRenderingTechniqueBase
    {
        public LookUpTable* Lut;
        public LookUpTable* GradientLut;
        public int IsoValue;
        public int Color;

        /// <summary>
        /// Takes the tables, releasing the ones it held before.
        /// </summary>
        public void SetLookUpTables(LookUpTable* lut, LookUpTable* gradientLut)
        {
            Marshal.FreeHGlobal((System.IntPtr)Lut);
            Marshal.FreeHGlobal((System.IntPtr)GradientLut);
            Lut = lut;
            GradientLut = gradientLut;
        }

        public void SetSurface(int isoValue, Color color)
        {
            IsoValue = isoValue;
            Color = color.ToArgb();
        }
    }
}
