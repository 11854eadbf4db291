/// <summary>
/// The class ids of this module: one fixed, distinct id per class, above the framework's own ids.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// SharedBaseTypeId and PluginTypeId are the two ids IsDataPluginClass accepts directly for the
    /// optical impression, restoration and landmarks classes alike, before it falls back to
    /// IsKindOfBase.
    /// </summary>
    internal static uint SharedBaseTypeId()
    {
        // The values rise by exactly 1 per method in the order the methods appear, from 0x100 here
        // to 0x160 for SliceInteractorTypeId.
        return 0x100;
    }

    internal static uint PluginTypeId()
    {
        return 0x101;
    }

    internal static uint RendererPluginTypeId()
    {
        return 0x102;
    }

    internal static uint GuardedPtrDeletingTypeId()
    {
        return 0x103;
    }

    internal static uint HiRendererGLTypeId()
    {
        return 0x104;
    }

    internal static uint HiRendererLandmarks3DViewTypeId()
    {
        return 0x105;
    }

    internal static uint HiRendererLandmarks3DTypeId()
    {
        return 0x106;
    }

    internal static uint CurveBaseTypeId()
    {
        return 0x107;
    }

    internal static uint CurveSurfaceTypeId()
    {
        return 0x108;
    }

    internal static uint CurveEdgeTypeId()
    {
        return 0x109;
    }

    internal static uint SolidBodyTypeId()
    {
        return 0x10A;
    }

    internal static uint SolidFaceTypeId()
    {
        return 0x10B;
    }

    internal static uint SolidLoopTypeId()
    {
        return 0x10C;
    }

    internal static uint SolidEdgeTypeId()
    {
        return 0x10D;
    }

    internal static uint SolidVertexTypeId()
    {
        return 0x10E;
    }

    internal static uint SolidShellTypeId()
    {
        return 0x10F;
    }

    internal static uint SolidRegionTypeId()
    {
        return 0x110;
    }

    internal static uint SolidCellTypeId()
    {
        return 0x111;
    }

    internal static uint DataCreatedMessageTypeId()
    {
        return 0x112;
    }

    internal static uint HiPlanGetDataProviderImportTypeId()
    {
        return 0x113;
    }

    internal static uint HiCadCamGetDataProviderTypeId()
    {
        return 0x114;
    }

    internal static uint PostCadCamPersistenceChangedTypeId()
    {
        return 0x115;
    }

    internal static uint HiCadCamProjectControlViewTypeId()
    {
        return 0x116;
    }

    internal static uint RefreshCadCamDataMessageTypeId()
    {
        return 0x117;
    }

    internal static uint CadCamProjectControlTypeId()
    {
        return 0x118;
    }

    /// <summary>
    /// IsOpticalImpressionClass, IsRestorationClass and IsLandmarksClass each test their own id
    /// first, and a match returns true without reaching IsDataPluginClass.
    /// </summary>
    internal static uint OpticalImpressionTypeId()
    {
        return 0x119;
    }

    internal static uint RestorationTypeId()
    {
        return 0x11A;
    }

    internal static uint LandmarksTypeId()
    {
        return 0x11B;
    }

    /// <summary>
    /// GetClassId(BaseObject*) returns this id, and ProcessAttribute accepts and writes it as its
    /// second id.
    /// </summary>
    internal static uint BaseObjectClassId()
    {
        return 0x11C;
    }

    internal static uint PointcloudClassId()
    {
        return 0x11D;
    }

    /// <summary>
    /// Pointcloud, BooleanField and IndexField accept this id directly as their second, beside
    /// ContainerObject itself.
    /// </summary>
    internal static uint ContainerObjectClassId()
    {
        return 0x11E;
    }

    internal static uint ProjectAttributeManagerClassId()
    {
        return 0x11F;
    }

    /// <summary>
    /// ProjectAttributeManager and ZMapOptionsAttribute take this id as their second, so IsKindOf
    /// with 0x120 is true for them too.
    /// </summary>
    internal static uint LayersForABCAttributeClassId()
    {
        return 0x120;
    }

    internal static uint ZMapOptionsAttributeClassId()
    {
        return 0x121;
    }

    internal static uint AbsZMapAttributeClassId()
    {
        return 0x122;
    }

    /// <summary>
    /// AbsZMapAttribute and SimpleTransRotAttribute both answer true for this id, 0x123.
    /// </summary>
    internal static uint SimpleTransAttributeClassId()
    {
        return 0x123;
    }

    internal static uint SimpleTransRotAttributeClassId()
    {
        return 0x124;
    }

    internal static uint ABCGTransAttributeClassId()
    {
        return 0x125;
    }

    internal static uint CoatingFunctionAttributeClassId()
    {
        // ABCGTransAttribute accepts and writes this id as its second.
        return 0x126;
    }

    internal static uint AbsCompensationAttributeClassId()
    {
        return 0x127;
    }

    /// <summary>
    /// AbsCompensationAttribute accepts and writes this id as its second.
    /// </summary>
    internal static uint CompensationBaseClassId()
    {
        return 0x128;
    }

    internal static uint CoatingInfoAttributeClassId()
    {
        return 0x129;
    }

    internal static uint ABCGAttributeClassId()
    {
        // CoatingInfoAttribute accepts and writes this id as its second.
        return 0x12A;
    }

    internal static uint UsedsetupAttributeClassId()
    {
        return 0x12B;
    }

    internal static uint ProjectAttributesClassId()
    {
        // UsedsetupAttribute accepts and writes this id as its second.
        return 0x12C;
    }

    internal static uint NotchAttributeClassId()
    {
        return 0x12D;
    }

    /// <summary>
    /// NotchAttribute and EdgeDeviationAttribute share this id, 0x12E, as their second.
    /// </summary>
    internal static uint AttributeBaseClassId()
    {
        return 0x12E;
    }

    internal static uint SourceFsAttributeClassId()
    {
        return 0x12F;
    }

    /// <summary>
    /// SourceFsAttribute and AbsTransAttribute both take this id, 0x130, as their second.
    /// </summary>
    internal static uint SpinlayersAttributeClassId()
    {
        return 0x130;
    }

    internal static uint TransAttributeClassId()
    {
        return 0x131;
    }

    /// <summary>
    /// TransAttribute and SubstrateAttribute both take this id, 0x132, as their second, while
    /// TransRotAttribute's own check accepts only this id directly.
    /// </summary>
    internal static uint TransRotAttributeClassId()
    {
        return 0x132;
    }

    internal static uint AbsTransAttributeClassId()
    {
        return 0x133;
    }

    internal static uint SubstrateAttributeClassId()
    {
        return 0x134;
    }

    internal static uint ProcessAttributeClassId()
    {
        return 0x135;
    }

    internal static uint LayerAttributeClassId()
    {
        return 0x136;
    }

    internal static uint BooleanAttributeClassId()
    {
        // LayerAttribute accepts and writes this id as its second.
        return 0x137;
    }

    internal static uint EdgeDeviationAttributeClassId()
    {
        return 0x138;
    }

    internal static uint BooleanFieldClassId()
    {
        return 0x139;
    }

    internal static uint IndexFieldClassId()
    {
        return 0x13A;
    }

    internal static uint MatrixFieldClassId()
    {
        return 0x13B;
    }

    /// <summary>
    /// MatrixField accepts and writes this id as its second.
    /// </summary>
    internal static uint StrFieldClassId()
    {
        return 0x13C;
    }

    internal static uint RealFieldClassId()
    {
        return 0x13D;
    }

    /// <summary>
    /// RealField accepts and writes this id as its second.
    /// </summary>
    internal static uint RealVectorFieldClassId()
    {
        return 0x13E;
    }

    internal static uint PositionFieldClassId()
    {
        return 0x13F;
    }

    internal static uint RealOrdinateFieldClassId()
    {
        // PositionField accepts and writes this id as its second.
        return 0x140;
    }

    internal static uint DerivedFieldClassId()
    {
        return 0x141;
    }

    /// <summary>
    /// DerivedField accepts and writes this id as its second.
    /// </summary>
    internal static uint BaseFieldClassId()
    {
        return 0x142;
    }

    internal static uint OtherFieldClassId()
    {
        return 0x143;
    }

    internal static uint ObjectRecordLgTypeId()
    {
        return 0x144;
    }

    internal static uint ObjectRecordLhTypeId()
    {
        return 0x145;
    }

    internal static uint ObjectRecordLjTypeId()
    {
        return 0x146;
    }

    internal static uint ObjectRecordLjBaseTypeId()
    {
        return 0x147;
    }

    internal static uint SliceBaseInteractorTypeId()
    {
        return 0x148;
    }

    /// <summary>
    /// IsInstanceOfStandardInteractor answers true for this id and for InteractorTypeId and
    /// ObjectTypeId, 0x149 to 0x14B, before it calls IsKindOfBase.
    /// </summary>
    internal static uint StandardInteractorTypeId()
    {
        return 0x149;
    }

    internal static uint InteractorTypeId()
    {
        return 0x14A;
    }

    internal static uint ObjectTypeId()
    {
        return 0x14B;
    }

    internal static uint PanSliceInteractorTypeId()
    {
        return 0x14C;
    }

    internal static uint ObjectRecordLrTypeId()
    {
        return 0x14D;
    }

    internal static uint ObjectRecordLrBaseTypeId()
    {
        return 0x14E;
    }

    internal static uint ObjectRecordLsTypeId()
    {
        return 0x14F;
    }

    internal static uint ObjectRecordLtTypeId()
    {
        return 0x150;
    }

    internal static uint ObjectRecordLuTypeId()
    {
        return 0x151;
    }

    internal static uint ObjectRecordHsTypeId()
    {
        return 0x152;
    }

    internal static uint ObjectRecordMsTypeId()
    {
        return 0x153;
    }

    internal static uint ObjectRecordMtTypeId()
    {
        return 0x154;
    }

    internal static uint PluginFactoryServerBaseTypeId()
    {
        return 0x155;
    }

    internal static uint PluginFactoryServerTypeId()
    {
        return 0x156;
    }

    internal static uint OpticalImpressionFactoryTypeId()
    {
        return 0x157;
    }

    internal static uint PluginFactoryTypeId()
    {
        return 0x158;
    }

    internal static uint RestorationFactoryTypeId()
    {
        return 0x159;
    }

    internal static uint LandmarksFactoryTypeId()
    {
        return 0x15A;
    }

    internal static uint Landmarks3DFactoryTypeId()
    {
        return 0x15B;
    }

    internal static uint ObjectRecordMiTypeId()
    {
        return 0x15C;
    }

    internal static uint ObjectRecordMiBaseTypeId()
    {
        return 0x15D;
    }

    internal static uint ObjectRecordMkTypeId()
    {
        return 0x15E;
    }

    internal static uint ObjectRecordMlTypeId()
    {
        return 0x15F;
    }

    internal static uint SliceInteractorTypeId()
    {
        // Every check against these ids compares exact values, so a changed or repeated number
        // changes which IsKindOf queries match.
        return 0x160;
    }
}
