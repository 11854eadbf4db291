/*
 * Builds the look-up tables and surface parameters that configure a volume renderer for four
 * display modes: bone, bone with contours, soft tissue and surface. VolumeRenderSettings owns one
 * instance of each SpecificVRSettings subclass. All of them share one VolumeCLI, whose
 * VolumeDataProperties holds the bone and soft-tissue gray values. A UseBoneRendering,
 * UseSurfaceRendering or UseGradientsRendering call picks the active setting, links any follow-up
 * pass through NextSetting and calls Initialize. Initialize rebuilds fresh settings objects from
 * the current property values and walks the chain. Setters only store values, so changes take
 * effect at the next Initialize; Activate then hands the built settings to a native technique.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using A10Proto.DataLayerCLI;

namespace A10Proto.VisualizationCommon
{
    /// <summary>
    /// Base class for PreIntegrationRenderer
    /// </summary>
    partial class PreIntegrationRenderSettings
    {
        #region Properties

        /// <summary>
        /// Definitions of the look-up table with scales.
        /// </summary>
        protected List<LutElement> m_LutDefinition;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public PreIntegrationRenderSettings()
        {
            // The list starts empty and the Initialize methods fill it. BoneContourVRSettings
            // copies element references from one list into another, so the same LutElement object
            // can sit in several lists.
            m_LutDefinition = new List<LutElement>();
        }

        #region Public methods

        /// <summary>
        /// Property to access the look up table definition.
        /// </summary>
        public List<LutElement> LutDefinition
        {
            // Returns the live list, not a copy, so callers add elements to it directly. With no
            // setter, the list object stays the one created in the constructor.
            get { return m_LutDefinition; }
        }
        #endregion
    }

    /// <summary>
    /// Base class for GradientRenderer.
    /// </summary>
    class GradientRenderSettings : PreIntegrationRenderSettings
    {
        #region Properties

        /// <summary>
        /// Definitions of the look-up table for the gradient alphas.
        /// </summary>
        private List<LutElement> m_GradientLutDefinition;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public GradientRenderSettings()
        {
            // Kept apart from the inherited LutDefinition. Color elements go to LutDefinition,
            // while elements whose color packs gradient parameters go here.
            m_GradientLutDefinition = new List<LutElement>();
        }

        #region Public methods

        /// <summary>
        /// Property to access the look up table definition.
        /// </summary>
        public List<LutElement> GradientLutDefinition
        {
            get { return m_GradientLutDefinition; }
        }

        /// <summary>
        /// Packs four gradient parameters into one Color, scaling each by a fixed factor and
        /// truncating toward zero: alpha = exponent*25.5, red = min*255, green = max*25.5, blue =
        /// scale*2.55. The BoneContourVRSettings defaults (0.01, 10.0, 8.0, 0.5) give A=12, R=2,
        /// G=255, B=20. Color.FromArgb throws ArgumentException when any channel leaves 0 to 255;
        /// for example, a max length of 10.1 gives 257 and throws.
        /// </summary>
        public static Color CreateLutElementColor(double minGradientLength, double maxGradientLength,
            double gradientLengthScale, double gradientLengthExponent)
        {
            return Color.FromArgb(
                (int)(gradientLengthExponent * 25.5),
                (int)(minGradientLength * 255.0),
                (int)(maxGradientLength * 25.5),
                (int)(gradientLengthScale * 2.55));
        }

        #endregion
    }
}

/// <summary>
/// Holds the two gray values read by the settings classes in their Initialize methods.
/// BoneGrayValue anchors the bone look-up tables and the surface iso value, and SoftTissueGrayValue
/// centers the soft-tissue elements.
/// </summary>
public class VolumeDataProperties
{
    private Int32 m_BoneGrayValue;
    private Int32 m_SoftTissueGrayValue;

    public VolumeDataProperties()
    {
        // With these defaults, BoneVRSettings centers its three Gauss elements at 1900, 2200 and
        // 3400, and SoftTissueVRSettings centers its element at 1250.
        m_BoneGrayValue = 1600;
        m_SoftTissueGrayValue = 1250;
    }

    public Int32 BoneGrayValue
    {
        get { return m_BoneGrayValue; }
        // No range check. The value is read only at the next Initialize of a setting, so tables
        // that are already built keep the old value.
        set { m_BoneGrayValue = value; }
    }

    public Int32 SoftTissueGrayValue
    {
        get { return m_SoftTissueGrayValue; }
        set { m_SoftTissueGrayValue = value; }
    }
}

namespace A10Proto.DataLayerCLI
{
    /// <summary>
    /// Every settings object created by VolumeRenderSettings gets this same VolumeCLI, so a gray
    /// value changed through it is seen by all of them.
    /// </summary>
    public class VolumeCLI
    {
        #region privateFields

        /// <summary>
        /// Temporary storage for the gray values to use to render bone, soft tissue, etc.
        /// </summary>
        private readonly VolumeDataProperties m_DataProperties;
        #endregion

        public VolumeCLI()
        {
            // The field is readonly, so this properties object is created once and never replaced;
            // every holder of this VolumeCLI keeps pointing at the same values.
            m_DataProperties = new VolumeDataProperties();
        }

        public VolumeDataProperties DataProperties
        {
            get { return m_DataProperties; }
        }
    }
}

namespace A10Proto.VisualizationCommon
{
    /// <summary>
    /// HiPlan-specific settings
    /// </summary>
    abstract class SpecificVRSettings
    {
        /// <summary>
        /// Data dependent properties of the rendered volume.
        /// </summary>
        protected VolumeCLI m_Volume;

        /// <summary>
        /// The next setting in the update process
        /// </summary>
        protected SpecificVRSettings m_NextSetting;

        /// <summary>
        /// Link to the next pass. The Initialize methods of BoneVRSettings, BoneContourVRSettings
        /// and SoftTissueVRSettings call Initialize on it, while SurfaceVRSettings ignores it.
        /// </summary>
        public SpecificVRSettings NextSetting
        {
            get { return m_NextSetting; }
            set { m_NextSetting = value; }
        }

        /// <summary>
        /// Set to true if the volume has to be rendered front-to-back
        /// </summary>
        public virtual bool IsFrontToBack
        {
            // Default for the look-up-table based settings; only SurfaceVRSettings overrides it.
            get { return false; }
        }

        /// <summary>
        /// Apply the current settings to the render configuration, then update the next pass in the chain
        /// </summary>
        public abstract void Initialize();

        /// <summary>
        /// Implementations pass the settings built by Initialize to the technique, so Initialize
        /// must have run at least once before this is called.
        /// </summary>
        public unsafe abstract void Activate(VolumeRenderingTechniqueBase* pTechnique);

        /// <summary>
        /// Both gradient-based settings return the same string, while SurfaceVRSettings picks its
        /// name from its transparency.
        /// </summary>
        public abstract string GetTechniqueName();

    }

    /// <summary>
    /// For the representation of tooth.
    /// </summary>
    class BoneVRSettings : SpecificVRSettings, IPreIntegrationRenderer, IDisposable
    {
        #region Properties

        /// <summary>
        /// Rendering parameters
        /// </summary>
        protected PreIntegrationRenderSettings m_RenderSettings;
        #endregion

        #region Constructor and destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public BoneVRSettings(VolumeCLI volume)
        {
            // defaults for bone rendering
            m_Volume = volume;
            // The center values below are offsets that Initialize adds to BoneGrayValue, not
            // absolute gray values. The radii go to the Gauss elements unchanged.
            m_NextSetting = null;

            SoftBoneCenterOffset = 300;
            SoftBoneRadius = 50;
            SoftBoneColor = Color.Salmon;

            HardBoneCenterOffset = 600;
            HardBoneRadius = 300;
            HardBoneColor = Color.BurlyWood;

            HardToothCenterOffset = 1800;
            HardToothRadius = 600;
            HardToothColor = Color.White;

            // These become the start and end alpha of the linear bone-alpha ramp.
            // SetBoneTransparency overwrites both.
            LowerTransparency = 20;
            UpperTransparency = 200;

            // Stays null until the first Initialize, so PreIntegrationSettings returns null before
            // then.
            m_RenderSettings = null;
        }

        private void DoDispose()
        {
        }

        #endregion

        #region HiPlan3d api methods

        /// <summary>
        /// Creates a new PreIntegrationRenderSettings on every call, so elements from an earlier
        /// call are dropped rather than duplicated. It then initializes the next setting in the
        /// chain without merging that setting's tables.
        /// </summary>
        public override void Initialize()
        {
            m_RenderSettings = new PreIntegrationRenderSettings();

            // Read once per call; all three Gauss centers and the ramp start are relative to this
            // value.
            Int32 boneGrayValue = m_Volume.DataProperties.BoneGrayValue;

            // create look up table
            GaussLutElement GaussLutElementSoftBone = new GaussLutElement();
            GaussLutElementSoftBone.CenterColor = SoftBoneColor;
            // Center is offset plus gray value: 300 + 1600 = 1900 with the defaults.
            GaussLutElementSoftBone.Center = SoftBoneCenterOffset + boneGrayValue;
            GaussLutElementSoftBone.Radius = SoftBoneRadius;
            GaussLutElementSoftBone.Name = "Soft bone";
            GaussLutElementSoftBone.Operation = LutOperation.LutOpMaximum;

            GaussLutElement GaussLutElementHardBone = new GaussLutElement();
            GaussLutElementHardBone.CenterColor = HardBoneColor;
            GaussLutElementHardBone.Center = HardBoneCenterOffset + boneGrayValue;
            GaussLutElementHardBone.Radius = HardBoneRadius;
            GaussLutElementHardBone.Name = "Hard bone";
            GaussLutElementHardBone.Operation = LutOperation.LutOpMaximum;

            GaussLutElement GaussLutElementHardTooth = new GaussLutElement();
            GaussLutElementHardTooth.CenterColor = HardToothColor;
            GaussLutElementHardTooth.Center = HardToothCenterOffset + boneGrayValue;
            GaussLutElementHardTooth.Radius = HardToothRadius;
            GaussLutElementHardTooth.Name = "Hard tooth";
            GaussLutElementHardTooth.Operation = LutOperation.LutOpMaximum;

            LinearLutElement LinearLutElementBonesAlpha = new LinearLutElement();
            // The color is black at both ends, so only alpha changes along the ramp, from
            // LowerTransparency (20) at BoneGrayValue to UpperTransparency (200) at the fixed end
            // 4095.
            LinearLutElementBonesAlpha.Start = boneGrayValue;
            LinearLutElementBonesAlpha.StartAlpha = LowerTransparency;
            LinearLutElementBonesAlpha.StartColor = Color.Black;
            LinearLutElementBonesAlpha.End = 4095;
            LinearLutElementBonesAlpha.EndAlpha = UpperTransparency;
            LinearLutElementBonesAlpha.EndColor = Color.Black;
            LinearLutElementBonesAlpha.Name = "Bone alpha";
            LinearLutElementBonesAlpha.Operation = LutOperation.LutOpMaximum;

            // The list keeps this insertion order, and BoneContourVRSettings copies it in the same
            // order.
            m_RenderSettings.LutDefinition.Add(GaussLutElementSoftBone);
            m_RenderSettings.LutDefinition.Add(GaussLutElementHardBone);
            m_RenderSettings.LutDefinition.Add(GaussLutElementHardTooth);
            m_RenderSettings.LutDefinition.Add(LinearLutElementBonesAlpha);

            // The next pass builds and keeps its own settings; nothing from it is added to this
            // pass's list.
            SpecificVRSettings pNextSetting = m_NextSetting;
            if (pNextSetting != null)
            {
                pNextSetting.Initialize();
            }
        }

        public unsafe override void Activate(VolumeRenderingTechniqueBase* pTechnique)
        {
            // Uses the object created by the latest Initialize.
            m_RenderSettings.Activate(pTechnique);
        }

        public override string GetTechniqueName()
        {
            return "pre-integration";
        }
        #endregion

        #region Properties

        /// <summary>
        /// Property to access the rendering parameters.
        /// </summary>
        public virtual PreIntegrationRenderSettings PreIntegrationSettings
        {
            // A new object is created on each Initialize, so a reference kept from an earlier call
            // no longer reflects the current settings.
            get { return m_RenderSettings; }
        }

        /// <summary>
        /// Added to BoneGrayValue to place the soft-bone center; there is no range check.
        /// </summary>
        public int SoftBoneCenterOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Passed unchanged as the Gauss element's Radius, which is a double there.
        /// </summary>
        public int SoftBoneRadius
        {
            get;
            set;
        }

        public Color SoftBoneColor
        {
            get;
            set;
        }

        public int HardBoneCenterOffset
        {
            get;
            set;
        }

        public int HardBoneRadius
        {
            get;
            set;
        }

        public Color HardBoneColor
        {
            get;
            set;
        }

        public int HardToothCenterOffset
        {
            get;
            set;
        }

        public int HardToothRadius
        {
            get;
            set;
        }

        public Color HardToothColor
        {
            get;
            set;
        }

        /// <summary>
        /// Start alpha of the bone-alpha ramp. SetBoneTransparency stores its clamped 0 to 255
        /// value here.
        /// </summary>
        public int LowerTransparency
        {
            get;
            set;
        }

        public int UpperTransparency
        {
            get;
            set;
        }
        #endregion

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoDispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// For the representation of tooth with local gradients for lighting.
    /// </summary>
    class BoneContourVRSettings : SpecificVRSettings, IPreIntegrationRenderer, IGradientRenderer, IDisposable
    {
        /// <summary>
        /// Rendering parameters
        /// </summary>
        protected BoneVRSettings m_BonePreIntSettings;

        #region Properties

        /// <summary>
        /// Rendering parameters
        /// </summary>
        protected GradientRenderSettings m_GradientSettings;
        #endregion

        /// <summary>
        /// These four values feed CreateLutElementColor, so each scaled channel must stay within 0
        /// to 255 or Initialize throws.
        /// </summary>
        public double MinGradientLength
        {
            get;
            set;
        }

        public double MaxGradientLength
        {
            get;
            set;
        }

        public double GradientLengthScale
        {
            get;
            set;
        }

        public double GradientLengthExponent
        {
            get;
            set;
        }

        public double GradientStrength;
        /// <summary>
        /// Constructor.
        /// </summary>
        public BoneContourVRSettings(VolumeCLI volume)
        {
            m_Volume = volume;
            MinGradientLength = 0.01;
            MaxGradientLength = 10.0;
            GradientLengthScale = 8.0;
            GradientLengthExponent = 0.5;

            // Owns a separate BoneVRSettings instance, distinct from the one in
            // VolumeRenderSettings. Bone properties for this pass must therefore be set through
            // BoneSettings.
            m_BonePreIntSettings = new BoneVRSettings(volume);
        }

        private void DoDispose()
        {
        }

        #region HiPlan3d api methods

        /// <summary>
        /// Builds a GradientRenderSettings from three sources: the bone color elements, one
        /// gradient element and, when chained, the next pass's elements. With soft tissue chained,
        /// LutDefinition ends as soft bone, hard bone, hard tooth, bone alpha, soft tissue color,
        /// and GradientLutDefinition ends as bone gradients, soft tissue gradients.
        /// </summary>
        public override void Initialize()
        {
            Int32 boneGrayValue = m_Volume.DataProperties.BoneGrayValue;

            // The inner bone pass is initialized first because its fresh LutDefinition is copied
            // just below.
            m_BonePreIntSettings.Initialize();
            m_GradientSettings = new GradientRenderSettings();

            // add look up table
            foreach (var lut in m_BonePreIntSettings.PreIntegrationSettings.LutDefinition)
            {
                // Copies references, so these elements are shared with the inner bone settings.
                m_GradientSettings.LutDefinition.Add(lut);
            }

            // create look up table

            LinearLutElement LinearLutElementBonesGradients = new LinearLutElement();
            // The gradient ramp spans BoneGrayValue to 4095, the same range as the bone-alpha
            // ramp.
            LinearLutElementBonesGradients.Start = boneGrayValue;
            Color gstartColor = GradientRenderSettings.CreateLutElementColor(
                MinGradientLength, MaxGradientLength,
                GradientLengthScale, GradientLengthExponent
                );
            LinearLutElementBonesGradients.StartColor = gstartColor;
            // Alpha is taken from the packed color's A channel, exponent*25.5, which is 12 for the
            // default 0.5.
            LinearLutElementBonesGradients.StartAlpha = LinearLutElementBonesGradients.StartColor.A;
            LinearLutElementBonesGradients.End = 4095;
            Color gendColor = GradientRenderSettings.CreateLutElementColor(
                MinGradientLength, MaxGradientLength,
                GradientLengthScale, GradientLengthExponent
                );
            // Start and end are built from identical inputs, so the ramp carries the same packed
            // value over its whole range.
            LinearLutElementBonesGradients.EndColor = gendColor;
            LinearLutElementBonesGradients.EndAlpha = LinearLutElementBonesGradients.EndColor.A;
            LinearLutElementBonesGradients.Name = "Bone gradients";
            LinearLutElementBonesGradients.Operation = LutOperation.LutOpMaximum;


            m_GradientSettings.GradientLutDefinition.Add(LinearLutElementBonesGradients);

            // update all chained rendering passes
            SpecificVRSettings pNextSetting = m_NextSetting;
            if (pNextSetting != null)
            {
                // The next pass is initialized before its lists are read, so the lists merged
                // below are freshly built.
                pNextSetting.Initialize();

                // add other look up tables
                var br = pNextSetting as IGradientRenderer;
                // Only IGradientRenderer passes are merged. A chained pass of another kind is
                // initialized but adds nothing here, and passes further down appear only if the
                // next pass merged them itself.
                if (br != null)
                {
                    foreach (var lut in br.GradientSettings.LutDefinition)
                    {
                        m_GradientSettings.LutDefinition.Add(lut);
                    }
                    foreach (var lut in br.GradientSettings.GradientLutDefinition)
                    {
                        m_GradientSettings.GradientLutDefinition.Add(lut);
                    }
                }
            }
        }

        public unsafe override void Activate(VolumeRenderingTechniqueBase* pTechnique)
        {
            // Activates the merged settings, which already hold the bone elements and any chained
            // elements.
            m_GradientSettings.Activate(pTechnique);
        }

        public override string GetTechniqueName()
        {
            return "pre-integration with gradients";
        }
        #endregion

        public virtual PreIntegrationRenderSettings PreIntegrationSettings
        {
            // Delegates to the inner bone pass, so this is the bone-only list, not the merged one
            // in GradientSettings.
            get { return m_BonePreIntSettings.PreIntegrationSettings; }
        }

        /// <summary>
        /// Property to access the rendering parameters.
        /// </summary>
        public virtual GradientRenderSettings GradientSettings
        {
            get { return m_GradientSettings; }
        }

        public BoneVRSettings BoneSettings
        {
            get { return m_BonePreIntSettings; }
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// For soft tissue rendering with gradients.
    /// </summary>
    class SoftTissueVRSettings : SpecificVRSettings, IGradientRenderer, IDisposable
    {
        private double m_MinGradientLength;
        private double m_MaxGradientLength;
        private double m_GradientLengthScale;
        private double m_GradientLengthExponent;
        private int m_Transparency;
        private int m_Radius;
        private Color m_Color;
        private GradientRenderSettings m_GradientSettings;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SoftTissueVRSettings(VolumeCLI volume)
        {
            m_Volume = volume;
            m_MinGradientLength = 0.02;
            m_MaxGradientLength = 10.0;
            m_GradientLengthScale = 8.0;
            m_GradientLengthExponent = 0.5;
            // Becomes the Gauss element's CenterAlpha; 0x1e is 30.
            m_Transparency = 0x1e;
            // Used as the Gauss radius and also to size the gradient ramp, which spans Radius*5 on
            // each side of the tissue gray value.
            m_Radius = 80;
            m_Color = Color.LightSkyBlue;
        }

        private void DoDispose()
        {
        }

        #region HiPlan3d api methods

        /// <summary>
        /// Builds one color element and one gradient element around SoftTissueGrayValue. It then
        /// initializes the next pass but does not merge that pass's tables.
        /// </summary>
        public override void Initialize()
        {
            Int32 tissueGrayValue = m_Volume.DataProperties.SoftTissueGrayValue;

            m_GradientSettings = new GradientRenderSettings();

            // create look up table
            GaussLutElement GaussLutElementSoftTissue = new GaussLutElement();
            GaussLutElementSoftTissue.CenterColor = m_Color;
            // The byte cast keeps only the low eight bits, so a Transparency of 300 becomes 44
            // unless checked arithmetic is on.
            GaussLutElementSoftTissue.CenterAlpha = (byte)m_Transparency;
            GaussLutElementSoftTissue.Center = tissueGrayValue;
            GaussLutElementSoftTissue.Radius = m_Radius;
            GaussLutElementSoftTissue.Name = "Soft tissue color";
            GaussLutElementSoftTissue.Operation = LutOperation.LutOpMaximum;

            LinearLutElement linearLutElementTissueGradients = new LinearLutElement();
            // Integer math: with the defaults, 1250 - 80*10/2 = 850, and End below is 1250 + 400 =
            // 1650.
            linearLutElementTissueGradients.Start = tissueGrayValue - m_Radius * 10 / 2;
            // With the defaults this packs A=12, R=5 (0.02*255 = 5.1), G=255 and B=20.
            Color gstartColor = GradientRenderSettings.CreateLutElementColor(
                m_MinGradientLength, m_MaxGradientLength,
                m_GradientLengthScale, m_GradientLengthExponent
                );
            linearLutElementTissueGradients.StartColor = gstartColor;
            linearLutElementTissueGradients.StartAlpha = linearLutElementTissueGradients.StartColor.A;
            linearLutElementTissueGradients.End = m_Radius * 10 / 2 + tissueGrayValue;
            Color gendColor = GradientRenderSettings.CreateLutElementColor(
                m_MinGradientLength, m_MaxGradientLength,
                m_GradientLengthScale, m_GradientLengthExponent
                );
            linearLutElementTissueGradients.EndColor = gendColor;
            linearLutElementTissueGradients.EndAlpha = linearLutElementTissueGradients.EndColor.A;
            linearLutElementTissueGradients.Operation = LutOperation.LutOpMaximum;
            linearLutElementTissueGradients.Name = "Soft tissue gradients";

            // The color element goes to LutDefinition and the ramp to GradientLutDefinition.
            // BoneContourVRSettings merges both lists when this pass is chained after it.
            m_GradientSettings.LutDefinition.Add(GaussLutElementSoftTissue);
            m_GradientSettings.GradientLutDefinition.Add(linearLutElementTissueGradients);

            // update all chained rendering passes
            SpecificVRSettings pNextSetting = m_NextSetting;
            if (pNextSetting != null)
            {
                pNextSetting.Initialize();
            }
        }

        public unsafe override void Activate(VolumeRenderingTechniqueBase* pTechnique)
        {
            m_GradientSettings.Activate(pTechnique);
        }

        public override string GetTechniqueName()
        {
            return "pre-integration with gradients";
        }
        #endregion

        /// <summary>
        /// Property to access the rendering parameters.
        /// </summary>
        public virtual GradientRenderSettings GradientSettings
        {
            get { return m_GradientSettings; }
        }



        #region Properties

        public double MinGradientLength
        {
            get { return m_MinGradientLength; }
            set { m_MinGradientLength = value; }
        }

        public double MaxGradientLength
        {
            get { return m_MaxGradientLength; }
            set { m_MaxGradientLength = value; }
        }

        public double GradientLengthScale
        {
            get { return m_GradientLengthScale; }
            set { m_GradientLengthScale = value; }
        }

        public double GradientLengthExponent
        {
            get { return m_GradientLengthExponent; }
            set { m_GradientLengthExponent = value; }
        }

        public int Transparency
        {
            get { return m_Transparency; }
            set { m_Transparency = value; }
        }

        public int Radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
        #endregion

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The minimal render configuration.
    /// </summary>
    partial class SurfaceRenderSettings
    {
        #region Properties

        /// <summary>
        /// Maximum gray value of a ray before the isosurface is reached.
        /// </summary>
        private int m_Isovalue;

        /// <summary>
        /// Base color of the raycasting shader.
        /// </summary>
        private Color m_Color;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public SurfaceRenderSettings()
        {
        }


        #region Public methods

        /// <summary>
        /// Set from BoneGrayValue by SurfaceVRSettings.Initialize.
        /// </summary>
        public int IsoValue
        {
            get { return m_Isovalue; }
            set { m_Isovalue = value; }
        }

        /// <summary>
        /// Holds the transparency-scaled color computed in SurfaceVRSettings.Initialize, not the
        /// raw surface color.
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
        #endregion
    }

    /// <summary>
    /// The minimal render configuration.
    /// </summary>
    class TransparentSurfaceRenderSettings : SurfaceRenderSettings
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TransparentSurfaceRenderSettings()
        {
        }
        #endregion
    }


    /// <summary>
    /// The minimal render configuration.
    /// </summary>
    class SurfaceVRSettings : SpecificVRSettings, IDisposable
    {
        #region Public fields

        /// <summary>
        /// transparency of the surface
        /// </summary>
        private float m_Transparency;

        /// <summary>
        /// Rendering parameters
        /// </summary>
        protected SurfaceRenderSettings m_RenderSettings;

        /// <summary>
        /// Base color of the surface.
        /// </summary>
        private Color m_Color;
        #endregion


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SurfaceVRSettings(VolumeCLI volume)
        {
            // defaults for transparent config
            m_Volume = volume;
            m_NextSetting = null;

            m_RenderSettings = null;

            // Argument order is alpha, red, green, blue: fully opaque, with blue at 0xe8.
            m_Color = Color.FromArgb(0xff, 0xff, 0xff, 0xe8);
            // 0.85 is not above 0.99, so the default surface counts as front-to-back and gets the
            // transparent technique name.
            m_Transparency = 0.85f;
        }

        private void DoDispose()
        {
        }
        #endregion

        #region HiPlan3d api methods

        /// <summary>
        /// Creates new surface settings on each call and does not follow NextSetting.
        /// </summary>
        public override void Initialize()
        {
            m_RenderSettings = new SurfaceRenderSettings();
            // The iso value follows the bone gray value, 1600 by default.
            m_RenderSettings.IsoValue = m_Volume.DataProperties.BoneGrayValue;

            Color backgroundColor = m_Color;
            Color baseColor = m_Color;
            Color baseColor2 = m_Color;

            float turbidFactor = m_Transparency;
            float transparencyFactor = m_Transparency;
            float metallicFactor = m_Transparency;
            float lightFactor = m_Transparency;
            // Every channel is scaled by the same transparency and truncated. The default color
            // (255,255,255,232) at 0.85 gives A=216, R=216, G=216, B=197. A Transparency above 1
            // or below 0 can push a channel out of range, and then FromArgb throws.
            Color displayColor = Color.FromArgb((int)(baseColor2.A * (double)lightFactor),
                (int)(baseColor.R * (double)metallicFactor),
                (int)(backgroundColor.G * (double)transparencyFactor),
                (int)(m_Color.B * (double)turbidFactor));

            m_RenderSettings.Color = displayColor;
        }

        public unsafe override void Activate(VolumeRenderingTechniqueBase* pTechnique)
        {
            m_RenderSettings.Activate(pTechnique);
        }

        public override string GetTechniqueName()
        {
            // Uses the same threshold as IsFrontToBack. Through SetBoneTransparency, 253 gives
            // 0.992 and the opaque name, while 252 gives 0.988 and the transparent one.
            if (m_Transparency > 0.99f)
            {
                return "surface with light";
            }
            else
            {
                return "transparent surface with light";
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Property to access the rendering parameters.
        /// </summary>
        public virtual SurfaceRenderSettings SurfaceSettings
        {
            get { return m_RenderSettings; }
        }

        /// <summary>
        /// return true if this instance is rendered with front-to-back, and false if back-to-front
        /// </summary>
        public override bool IsFrontToBack
        {
            get { return m_Transparency <= 0.99f; }
        }

        public float Transparency
        {
            get { return m_Transparency; }
            set { m_Transparency = value; }
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
        #endregion

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Splits the interface with the projection renderer from the interface with the gui.
    /// </summary>
    public class VolumeRenderSettings : IDisposable
    {
        /// <summary>
        /// Data dependent properties of the rendered volume.
        /// </summary>
        private protected VolumeCLI m_Volume;

        /// <summary>
        /// Configuration for bone and tooth rendering.
        /// </summary>
        private protected BoneVRSettings m_BoneSettings;

        /// <summary>
        /// Configuration for tooth contour rendering, uses gradients to enhance shading of tooth surfaces.
        /// </summary>
        private protected BoneContourVRSettings m_BoneContourSettings;

        /// <summary>
        /// Configuration for tissue rendering, uses gradient to artificially enhance shading of tissue.
        /// </summary>
        private protected SoftTissueVRSettings m_SoftTissueSettings;

        /// <summary>
        /// Configuration for surface rendering only.
        /// </summary>
        private protected SurfaceVRSettings m_SurfaceSetttings;

        /// <summary>
        /// The currently active (bound) render settings
        /// </summary>
        private protected SpecificVRSettings m_ActiveRenderSettings;

        /// <summary>
        /// Unmanaged wrapper.
        /// </summary>
        unsafe private protected VolumeRenderSettingsNative* m_pNativeWrapper;

        /// <summary>
        /// Constructor
        /// </summary>
        unsafe public VolumeRenderSettings(VolumeCLI volume)
        {
            // The wrapper lives in unmanaged memory sized for VolumeRenderSettingsNative. Wrap
            // binds it to this object, and the pointer it returns is what ClearManaged later
            // frees.
            VolumeRenderSettingsNative* pWrapper = (VolumeRenderSettingsNative*)Marshal.AllocHGlobal(sizeof(VolumeRenderSettingsNative));
            bool constructed = false;
            try
            {
                if (pWrapper != null)
                {
                    m_pNativeWrapper = pWrapper->Wrap(this);
                }
                else
                {
                    m_pNativeWrapper = null;
                }
                // Reached only when Wrap did not throw, which tells the finally block to keep the
                // memory.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    // Runs only when Wrap threw, so the block is released before the exception
                    // propagates.
                    Marshal.FreeHGlobal((IntPtr)pWrapper);
                }
            }

            // Must be set before Initialize, which passes m_Volume to every settings constructor.
            m_Volume = volume;


            // No setting is active after construction until one of the Use methods runs.
            Initialize();
        }

        #region Initialize methods

        /// <summary>
        /// Replaces all four settings objects with new default-valued ones, discarding earlier
        /// property changes. m_ActiveRenderSettings keeps referring to the old object until the
        /// next Use call.
        /// </summary>
        public void Initialize()
        {
            m_BoneSettings = new BoneVRSettings(m_Volume);
            m_BoneContourSettings = new BoneContourVRSettings(m_Volume);
            m_SoftTissueSettings = new SoftTissueVRSettings(m_Volume);
            m_SurfaceSetttings = new SurfaceVRSettings(m_Volume);
        }

        #region Disposal

        private void DoDispose()
        {
            ClearManaged();
        }

        unsafe private void ClearManaged()
        {
            VolumeRenderSettingsNative* pNativeWrapper = m_pNativeWrapper;
            if (pNativeWrapper != null)
            {
                // Reads the first 32-bit value of the native block as a GCHandle value and frees
                // that handle before the block itself is released.
                IntPtr h = new IntPtr(*(int*)pNativeWrapper);
                GCHandle gc = GCHandle.FromIntPtr(h);
                gc.Free();

                *(int*)pNativeWrapper = 0;
                Marshal.FreeHGlobal((IntPtr)pNativeWrapper);
                // Nulling the field makes a second call a no-op, so Dispose can run more than
                // once.
                m_pNativeWrapper = null;
            }
        }
        #endregion
        #endregion

        #region API methods

        /// <summary>
        /// Discard the currently bound setting and initialize the bone configuration.
        /// </summary>
        public void UseBoneRendering()
        {
            // Clears any link so bone rendering runs alone.
            m_BoneSettings.NextSetting = null;
            SpecificVRSettings pRenderSetting = m_BoneSettings;
            m_ActiveRenderSettings = pRenderSetting;
            // The setting is initialized after it becomes active, so its tables reflect the
            // current transparency and gray values.
            pRenderSetting.Initialize();
        }

        /// <summary>
        /// Discard the currently bound setting and initialize the surface configuration which does not differentiate between bone and tissue.
        /// </summary>
        public void UseSurfaceRendering()
        {
            // The surface setting never follows a chain, so no link reset is needed.
            SpecificVRSettings pRenderSetting = m_SurfaceSetttings;
            m_ActiveRenderSettings = pRenderSetting;;
            pRenderSetting.Initialize();
        }

        /// <summary>
        /// Configure gradient rendering of bones and soft tissue.
        /// </summary>
        /// <param name="showSoftTissue">If false, soft tissue won't be rendered</param>
        /// <param name="showBones">If false, bones and their contours won't be rendered</param>
        public void UseGradientsRendering(bool showSoftTissue, bool showBones)
        {
            // set the chained passes
            m_BoneContourSettings.NextSetting = null;
            // Both links are cleared first, so an earlier combination cannot leave soft tissue
            // chained behind the bone pass.
            m_SoftTissueSettings.NextSetting = null;

            // is bone rendering enabled?
            if (showBones)
            {
                // Outcomes: bones only gives the contour pass alone; both flags chain soft tissue
                // after it; tissue only gives the soft-tissue pass alone. With neither flag set,
                // the previously active setting is kept and re-initialized.
                SpecificVRSettings pRenderSetting = m_BoneContourSettings;
                m_ActiveRenderSettings = pRenderSetting;

                // is tissue rendering combined with bone rendering?
                if (showSoftTissue)
                {
                    // chain up after bone rendering
                    pRenderSetting.NextSetting = m_SoftTissueSettings;
                }
            }
            // no bone rendering
            else if (showSoftTissue)
            {
                SpecificVRSettings pRenderSetting = m_SoftTissueSettings;
                m_ActiveRenderSettings = pRenderSetting;
            }

            // update the whole chain of settings and the corresponding rendering operations
            this.m_ActiveRenderSettings.Initialize();
        }

        /// <summary>
        /// Maps one slider value to the surface transparency and to the alpha ends of both bone
        /// passes. For 10: Transparency 10/255 ≈ 0.039, LowerTransparency 10, UpperTransparency
        /// min(255, 10*8+20) = 100. A value of 0 gives 0 throughout, and 30 or more gives an
        /// UpperTransparency of 255 (30*8+20 = 260). Nothing is re-initialized here, so the new
        /// values apply only after a Use call.
        /// </summary>
        public void SetBoneTransparency(Int32 value)
        {
            // Clamping to 0 to 255 keeps Transparency within 0 to 1, so the channel scaling in
            // SurfaceVRSettings.Initialize stays in range.
            Int32 clampedValue = Math.Max(Math.Min(0xff, value), 0);
            m_SurfaceSetttings.Transparency = (float)(clampedValue / 255.0);

            Int32 lower;
            if (clampedValue == 0)
            {
                lower = 0;
            }
            else
            {
                lower = Math.Min(0xff, clampedValue * 8 + 20);
            }

            m_BoneSettings.LowerTransparency = clampedValue;
            m_BoneSettings.UpperTransparency = lower;

            // The contour pass owns its own BoneVRSettings, so the same values are set on it
            // separately.
            m_BoneContourSettings.BoneSettings.LowerTransparency = clampedValue;
            m_BoneContourSettings.BoneSettings.UpperTransparency = lower;
        }

        public void SetSoftTissueTransparency(Int32 value)
        {
            // Stored unclamped and later cast to byte when the soft-tissue Gauss element is built.
            m_SoftTissueSettings.Transparency = value;
        }

        public void SetBoneValue(Int32 value)
        {
            // Changes the shared gray value seen by all passes; it takes effect at the next
            // Initialize.
            m_Volume.DataProperties.BoneGrayValue = value;
        }

        public void SetSoftTissueValue(Int32 value)
        {
            m_Volume.DataProperties.SoftTissueGrayValue = value;
        }
        #endregion

        #region Attribute access

        /// <summary>
        /// Null until one of the Use methods has run.
        /// </summary>
        internal SpecificVRSettings ActiveSetting
        {
            get { return m_ActiveRenderSettings; }
        }

        /// <summary>
        /// Null once ClearManaged has run.
        /// </summary>
        unsafe internal VolumeRenderSettingsNative* NativeWrapper
        {
            get { return m_pNativeWrapper; }
        }
        #endregion

        protected virtual void Dispose(bool disposing)
        {
            // Frees the native wrapper whether or not disposing is true.
            ClearManaged();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
