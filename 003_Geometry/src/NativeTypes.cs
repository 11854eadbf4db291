// Native classes of this module that the managed code reaches only through pointers and raw
// offsets. Sizes are the ones the allocations and comments give.
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Without a StructLayout size an empty struct has a sizeof of 1 in C#. So this type and the other
/// unsized ones here can serve only as pointer targets, never as the size of an allocation or the
/// step of pointer arithmetic. NativeCppClass marks each of them as an unmanaged C++ type.
/// </summary>
[NativeCppClass]
internal struct AbstractJHiWGExportHandler
{
}

[NativeCppClass]
internal struct JHiWGExportContext
{
}

/// <summary>
/// The size is fixed at 132 bytes, which is 33 four-byte slots. The example frees a GC handle held
/// in slot 31, at byte offset 124, so that slot's 4 bytes end at 128, inside the block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 132)]
[NativeCppClass]
internal struct CJHiCadCamProjectControl
{
}

[NativeCppClass]
internal struct CJHiDataCadCamSurfaceModel
{
}

[NativeCppClass]
internal struct CJHiRendererGL
{
}

/// <summary>
/// At 72 bytes and with no fields declared, the managed side has nothing to check an offset
/// against, so a read past byte 71 is not caught.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct CJHiRendererLandmarks3D
{
}

[NativeCppClass]
internal struct CJMsgHiCadCamGetDataProvider
{
}

[NativeCppClass]
internal struct CJMsgHiDataCreated
{
}

[NativeCppClass]
internal struct CJMsgHiPlanGetDataProviderImport
{
}

[NativeCppClass]
internal struct CJMsgHiRefreshCadCamData
{
}

[NativeCppClass]
internal struct CJMsgOnPostCadCamPersistenceChanged
{
}

[NativeCppClass]
internal struct CurveEdge
{
}

[NativeCppClass]
internal struct CurveSurface
{
}

/// <summary>
/// The type takes 24 bytes, six four-byte slots. The example backs it with stackalloc int[6], puts
/// the dialog's address in slot 3 and passes slot 2, at byte offset 8, on as a StringHandle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct NewCadCamProgressHandler
{
}

/// <summary>
/// A single four-byte slot, the same size as StringHandle, so it holds exactly one 32-bit value.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct ProgressForwarderHandle
{
}

[NativeCppClass]
internal struct SolidBody
{
}

[NativeCppClass]
internal struct SolidCell
{
}

[NativeCppClass]
internal struct SolidEdge
{
}

[NativeCppClass]
internal struct SolidFace
{
}

[NativeCppClass]
internal struct SolidLoop
{
}

[NativeCppClass]
internal struct SolidRegion
{
}

[NativeCppClass]
internal struct SolidShell
{
}

[NativeCppClass]
internal struct SolidVertex
{
}

/// <summary>
/// Four bytes, so a StringHandle pointer made from one slot of a larger block covers exactly that
/// slot. The example makes one from slot 31 of the project control and one from slot 2 of the
/// progress handler.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct StringHandle
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct TriangleMeshExportCache
{
}

[NativeCppClass]
internal struct VJHiCadCamProjectControl
{
}

[NativeCppClass]
internal struct VJHiRendererLandmarks3D
{
}

/// <summary>
/// The item is 12 bytes, while TriangleMeshItemList in the std namespace is 16. A list of items is
/// therefore not a bare array of this type, and sizeof of one cannot size the other.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct _tagTRIANGLEMESH_EXPORT_ITEM
{
}

[NativeCppClass]
internal struct ArrayHeaderLe
{
}

/// <summary>
/// sizeof reports 168 bytes here, 472 for the optical impression and 216 for the restoration. An
/// allocation made with sizeof gets exactly these counts, so a size that is too small here gives a
/// buffer that is too short.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 168)]
[NativeCppClass]
internal struct CJHiDataLandmarks
{
}

[StructLayout(LayoutKind.Sequential, Size = 472)]
[NativeCppClass]
internal struct CJHiDataOpticalImpression
{
}

[StructLayout(LayoutKind.Sequential, Size = 216)]
[NativeCppClass]
internal struct CJHiDataRestoration
{
}

[NativeCppClass]
internal struct CJHiInteractor
{
}

/// <summary>
/// The PanSlice and Slice interactors both take 240 bytes and the Panorama interactor 224. Their
/// base, CJHiInteractorSurfaceModelSliceBase, has no size and gives sizeof 1, so it cannot size an
/// allocation of any of them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 240)]
[NativeCppClass]
internal struct CJHiInteractorSurfaceModelPanSlice
{
}

[StructLayout(LayoutKind.Sequential, Size = 224)]
[NativeCppClass]
internal struct CJHiInteractorSurfaceModelPanorama
{
}

[StructLayout(LayoutKind.Sequential, Size = 240)]
[NativeCppClass]
internal struct CJHiInteractorSurfaceModelSlice
{
}

[NativeCppClass]
internal struct CJHiInteractorSurfaceModelSliceBase
{
}

[NativeCppClass]
internal struct CJHiStandardInteractor
{
}

[NativeCppClass]
internal struct CJHiVis
{
}

[NativeCppClass]
internal struct PanSliceInteractorCreator
{
}

[NativeCppClass]
internal struct SliceInteractorCreator
{
}

[NativeCppClass]
internal struct ObjectRecordHs
{
}

[NativeCppClass]
internal struct ObjectRecordLg
{
}

[NativeCppClass]
internal struct ObjectRecordLh
{
}

[NativeCppClass]
internal struct ObjectRecordLj
{
}

[NativeCppClass]
internal struct PanoramaInteractorCreator
{
}

[NativeCppClass]
internal struct ObjectRecordLr
{
}

[NativeCppClass]
internal struct ObjectRecordLs
{
}

[NativeCppClass]
internal struct ObjectRecordLt
{
}

[NativeCppClass]
internal struct ObjectRecordLu
{
}

[NativeCppClass]
internal struct ObjectRecordMi
{
}

[NativeCppClass]
internal struct ObjectRecordMk
{
}

[NativeCppClass]
internal struct ObjectRecordMl
{
}

[NativeCppClass]
internal struct ObjectRecordMs
{
}

[NativeCppClass]
internal struct ObjectRecordMt
{
}

[NativeCppClass]
internal struct ScopeLf
{
}

[NativeCppClass]
internal struct VJHiRendererPanExactPolymeshSlice
{
}

[NativeCppClass]
internal struct VJHiRendererTriangleMeshSlice
{
}

namespace HiLib
{
    [NativeCppClass]
    internal struct IProgressEventHandler
    {
    }
}

namespace HiLib.Geometry
{
    /// <summary>
    /// Point3F has the same 12-byte size as Pnt3dSingle in GeomObjects, so a buffer sized by sizeof
    /// for either one fits the other. Nothing in the empty types ties their layouts together.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    internal struct Point3F
    {
    }

    /// <summary>
    /// Vector4F and Vector2D are both 16 bytes, so equal size does not mean the two layouts are
    /// alike.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct Vector4F
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct Vector2D
    {
    }
}

namespace HiLib.GeomObjects
{
    [NativeCppClass]
    internal struct ABCGAttribute
    {
    }

    [NativeCppClass]
    internal struct ABCGTransAttribute
    {
    }

    [NativeCppClass]
    internal struct AbsCompensationAttribute
    {
    }

    [NativeCppClass]
    internal struct AbsTransAttribute
    {
    }

    [NativeCppClass]
    internal struct AbsZMapAttribute
    {
    }

    [NativeCppClass]
    internal struct BaseField
    {
    }

    [NativeCppClass]
    internal struct BaseObject
    {
    }

    [NativeCppClass]
    internal struct BooleanAttribute
    {
    }

    [NativeCppClass]
    internal struct BooleanField
    {
    }

    [NativeCppClass]
    internal struct CoatingFunctionAttribute
    {
    }

    [NativeCppClass]
    internal struct CoatingInfoAttribute
    {
    }

    [NativeCppClass]
    internal struct ContainerObject
    {
    }

    [NativeCppClass]
    internal struct DerivedField
    {
    }

    /// <summary>
    /// DictionaryHandle, ParameterDictionaryHandle and ProjectHandle are each one four-byte slot,
    /// like StringHandle.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    internal struct DictionaryHandle
    {
    }

    [NativeCppClass]
    internal struct EdgeDeviationAttribute
    {
    }

    /// <summary>
    /// The buffer is 48 bytes and SurfaceMesh 28, and code that allocates either one by sizeof gets
    /// these counts.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct GeometryBuffer
    {
    }

    [NativeCppClass]
    internal struct IndexField
    {
    }

    [NativeCppClass]
    internal struct LayerAttribute
    {
    }

    [NativeCppClass]
    internal struct LayersForABCAttribute
    {
    }

    [NativeCppClass]
    internal struct MatrixField
    {
    }

    [NativeCppClass]
    internal struct NotchAttribute
    {
    }

    [NativeCppClass]
    internal struct OtherField
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    internal struct ParameterDictionaryHandle
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    internal struct Pnt3dSingle
    {
    }

    [NativeCppClass]
    internal struct Pointcloud
    {
    }

    [NativeCppClass]
    internal struct PositionField
    {
    }

    [NativeCppClass]
    internal struct ProcessAttribute
    {
    }

    [NativeCppClass]
    internal struct ProjectAttributeManager
    {
    }

    [NativeCppClass]
    internal struct ProjectAttributes
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    internal struct ProjectHandle
    {
    }

    [NativeCppClass]
    internal struct RealField
    {
    }

    [NativeCppClass]
    internal struct RealOrdinateField
    {
    }

    [NativeCppClass]
    internal struct RealVectorField
    {
    }

    [NativeCppClass]
    internal struct SimpleTransAttribute
    {
    }

    [NativeCppClass]
    internal struct SimpleTransRotAttribute
    {
    }

    [NativeCppClass]
    internal struct SourceFsAttribute
    {
    }

    [NativeCppClass]
    internal struct SpinlayersAttribute
    {
    }

    [NativeCppClass]
    internal struct StrField
    {
    }

    [NativeCppClass]
    internal struct SubstrateAttribute
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    internal struct SurfaceMesh
    {
    }

    [NativeCppClass]
    internal struct TransAttribute
    {
    }

    [NativeCppClass]
    internal struct TransRotAttribute
    {
    }

    [NativeCppClass]
    internal struct UsedsetupAttribute
    {
    }

    [NativeCppClass]
    internal struct ZMapOptionsAttribute
    {
    }
}

namespace std
{
    /// <summary>
    /// Each of the four sized std types here is 16 bytes. Because none declares a field, a pointer
    /// to one can be cast to another without any check catching a mismatch.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct vectorFloat
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct vectorPoint
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct vectorbase
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct TriangleMeshItemList
    {
    }

    [NativeCppClass]
    internal struct SliceLess
    {
    }

    [NativeCppClass]
    internal struct SliceValue
    {
    }

    [NativeCppClass]
    internal struct SliceNodeAllocator
    {
    }

    [NativeCppClass]
    internal struct MeshSliceLess
    {
    }

    [NativeCppClass]
    internal struct MeshSliceValue
    {
    }

    [NativeCppClass]
    internal struct MeshSliceNodeAllocator
    {
    }

    /// <summary>
    /// The set and both of its nested iterator types are 8 bytes each. Being nested, they are named
    /// std.SliceSet.iterator and std.SliceSet.const_iterator.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct SliceSet
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct iterator
        {
        }

        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct const_iterator
        {
        }
    }

    [NativeCppClass]
    internal struct SliceTree
    {
        /// <summary>
        /// The node is 24 bytes while SliceTree itself has no size. So sizeof(std.SliceTree._Node)
        /// is usable, but sizeof(std.SliceTree) gives 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct _Node
        {
        }
    }

    /// <summary>
    /// The mesh-slice set, its iterators and the node of MeshSliceTree below have the same sizes as
    /// the slice-set types above: 8, 8, 8 and 24 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct MeshSliceSet
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct iterator
        {
        }

        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct const_iterator
        {
        }
    }

    [NativeCppClass]
    internal struct MeshSliceTree
    {
        [StructLayout(LayoutKind.Sequential, Size = 24)]
        [NativeCppClass]
        internal struct _Node
        {
        }
    }
}

namespace Plugins
{
    namespace __l3
    {
        /// <summary>
        /// Each plugin factory sits in its own nested namespace, so that namespace is part of its
        /// full name.
        /// </summary>
        [NativeCppClass]
        internal struct _CJPluginFactoryCJHiDataOpticalImpression
        {
        }
    }

    namespace __l5
    {
        [NativeCppClass]
        internal struct _CJPluginFactoryCJHiDataRestoration
        {
        }
    }

    namespace __l7
    {
        [NativeCppClass]
        internal struct _CJPluginFactoryCJHiDataLandmarks
        {
        }
    }

    namespace __l9
    {
        [NativeCppClass]
        internal struct _CJPluginFactoryCJHiRendererLandmarks3D
        {
        }
    }

    namespace __l11
    {
        /// <summary>
        /// The factory has no size, so the example allocates 16 raw bytes for it instead of using
        /// sizeof, which would give 1.
        /// </summary>
        [NativeCppClass]
        internal struct _CJPluginFactoryCJHiCadCamProjectControl
        {
        }
    }
}
