using System.Collections.Generic;
using System.Runtime.InteropServices;
using HiLib.Geometry;

namespace A10Proto.VisualizationCommon
{
    partial class PreIntegrationRenderSettings
    {
        /// <summary>
        /// Composes the look-up table definition, element after element, and hands the table to
        /// the technique; gradient settings hand their composed gradient table with it.
        /// </summary>
        public unsafe void Activate(VolumeRenderingTechniqueBase* pTechnique)
        {
            GradientRenderSettings gradientSettings = this as GradientRenderSettings;
            pTechnique->SetLookUpTables(Compose(m_LutDefinition),
                gradientSettings != null ? Compose(gradientSettings.GradientLutDefinition) : null);
        }

        /// <summary>
        /// The table of all elements in order, or null for an empty definition.
        /// </summary>
        private static unsafe LookUpTable* Compose(List<LutElement> definition)
        {
            LookUpTable* table = null;
            foreach (LutElement element in definition)
            {
                LookUpTable* next = element.CreateLut(table != null ? table->Entries : null);
                Marshal.FreeHGlobal((System.IntPtr)table);
                table = next;
            }
            return table;
        }
    }

    partial class SurfaceRenderSettings
    {
        public unsafe void Activate(VolumeRenderingTechniqueBase* pTechnique)
        {
            pTechnique->SetSurface(m_Isovalue, m_Color);
        }
    }

    /// <summary>
    /// The native wrapper of VolumeRenderSettings: its first 4 bytes hold a GC handle to the
    /// settings, which VolumeRenderSettings.ClearManaged frees from there.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public unsafe struct VolumeRenderSettingsNative
    {
        private int m_Settings;

        public VolumeRenderSettingsNative* Wrap(VolumeRenderSettings settings)
        {
            m_Settings = GCHandle.ToIntPtr(GCHandle.Alloc(settings)).ToInt32();
            fixed (VolumeRenderSettingsNative* self = &this)
            {
                return self;
            }
        }

        /// <summary>
        /// The renderer's call: activates the settings' active pass on its technique.
        /// </summary>
        public void Activate(VolumeRenderingTechniqueBase* pTechnique)
        {
            VolumeRenderSettings settings = (VolumeRenderSettings)GCHandle.FromIntPtr(new System.IntPtr(m_Settings)).Target;
            settings.ActiveSetting.Activate(pTechnique);
        }
    }
}
