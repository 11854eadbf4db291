using System;
using System.Runtime.InteropServices;
using Norvalin.Commons;
using Norvalin.IO;
using CCProjectSerializer = Norvalin.Isa.Domain.CadCam.CCProjectSerializer;

unsafe internal partial class Module1
{
    internal static uint GetGuardedPtrDeletingClassId(CJMsgGuardedPtrDeleting* l)
    {
        return GuardedPtrDeletingTypeId();
    }

    /// <summary>
    /// Each type has three helpers. Get returns its own ID. Is checks that ID, then the IDs of the
    /// types it answers for, then falls back to IsBaseObjectFlagged. Write adds those same IDs and
    /// ends with SetBaseObjectHandle. Is and Write must list the same IDs, or a type test on the
    /// object and one on its written container would disagree.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsGuardedPtrDeletingClass(CJMsgGuardedPtrDeleting* l, uint classId)
    {
        if (classId == GuardedPtrDeletingTypeId())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }

    internal static void WriteGuardedPtrDeletingClassIds(CJMsgGuardedPtrDeleting* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, GuardedPtrDeletingTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static void ReleaseGuardedPtrDeleting(CJMsgGuardedPtrDeleting* l)
    {
        ReleaseBaseObject((CJObjectBase*)l);
    }

    internal static void WritePluginClassIds(CJPlugin* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, PluginTypeId());
        SetHandleFlags(rContainer, SharedBaseTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRendererPluginClass(CJRendererPlugin* l, uint classId)
    {
        if (classId == RendererPluginTypeId())
        {
            return true;
        }
        bool flag;
        if (classId == PluginTypeId())
        {
            flag = true;
        }
        else
        {
            bool isSharedBase = classId == SharedBaseTypeId();
            flag = (isSharedBase ? true : IsBaseObjectFlagged((CJObjectBase*)l, classId));
        }
        return flag;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHiRendererGLClass(CJHiRendererGL* l, uint classId)
    {
        if (classId == HiRendererGLTypeId())
        {
            return true;
        }
        bool flag;
        bool flag1;
        if (classId == RendererPluginTypeId())
        {
            flag1 = true;
        }
        else
        {
            if (classId == PluginTypeId())
            {
                flag = true;
            }
            else
            {
                bool isSharedBase = classId == SharedBaseTypeId();
                flag = (isSharedBase ? true : IsBaseObjectFlagged((CJObjectBase*)l, classId));
            }
            flag1 = flag;
        }
        return flag1;
    }

    internal static void WriteHiRendererGLClassIds(CJHiRendererGL* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, HiRendererGLTypeId());
        SetHandleFlags(rContainer, RendererPluginTypeId());
        SetHandleFlags(rContainer, PluginTypeId());
        SetHandleFlags(rContainer, SharedBaseTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static uint GetHiRendererLandmarks3DViewClassId(VJHiRendererLandmarks3D* l)
    {
        return HiRendererLandmarks3DViewTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHiRendererLandmarks3DViewClass(VJHiRendererLandmarks3D* l, uint classId)
    {
        if (classId == HiRendererLandmarks3DViewTypeId())
        {
            return true;
        }
        bool flag;
        if (classId == HiRendererGLTypeId())
        {
            flag = true;
        }
        else
        {
            // Delegating to the RendererPlugin check with the same pointer covers RendererPlugin,
            // Plugin, SharedBase and the base fallback, matching what WriteHiRendererGLClassIds
            // adds below.
            flag = IsRendererPluginClass((CJRendererPlugin*)l, classId);
        }
        return flag;
    }

    internal static void WriteHiRendererLandmarks3DViewClassIds(VJHiRendererLandmarks3D* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, HiRendererLandmarks3DViewTypeId());
        // Reusing the HiRendererGL writer adds HiRendererGL, RendererPlugin, Plugin, SharedBase
        // and the base handle, the same chain the Is method checks.
        WriteHiRendererGLClassIds((CJHiRendererGL*)l, rContainer);
    }

    internal static uint GetHiRendererLandmarks3DClassId(CJHiRendererLandmarks3D* l)
    {
        return HiRendererLandmarks3DTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHiRendererLandmarks3DClass(CJHiRendererLandmarks3D* l, uint classId)
    {
        if (classId == HiRendererLandmarks3DTypeId())
        {
            return true;
        }
        bool flag;
        if (classId == HiRendererLandmarks3DViewTypeId())
        {
            flag = true;
        }
        else
        {
            // The HiRendererGL check covers HiRendererGL through SharedBase plus the fallback,
            // matching the six IDs written below.
            flag = IsHiRendererGLClass((CJHiRendererGL*)l, classId);
        }
        return flag;
    }

    internal static void WriteHiRendererLandmarks3DClassIds(CJHiRendererLandmarks3D* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, HiRendererLandmarks3DTypeId());
        SetHandleFlags(rContainer, HiRendererLandmarks3DViewTypeId());
        SetHandleFlags(rContainer, HiRendererGLTypeId());
        SetHandleFlags(rContainer, RendererPluginTypeId());
        SetHandleFlags(rContainer, PluginTypeId());
        SetHandleFlags(rContainer, SharedBaseTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    /// <summary>
    /// Always reports true, whatever DestroyHiRendererLandmarks3D did.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryReleaseHiRendererLandmarks3D(CJHiRendererLandmarks3D* l)
    {
        DestroyHiRendererLandmarks3D(l);
        return true;
    }

    /// <summary>
    /// The display list name lives in int slot 17 (byte offset 68), and 0 means none, since OpenGL
    /// never hands out list 0. Resetting it to 0 after the delete stops a second call from deleting
    /// a name that may have been reused. The renderer's GL context must be current.
    /// </summary>
    internal static void ClearDisplayList(CJHiRendererLandmarks3D* l)
    {
        uint listId = (uint)*((int*)l + 17);
        if (listId != 0)
        {
            glDeleteLists(listId, 1);
            *((int*)l + 17) = 0;
        }
    }

    /// <summary>
    /// t receives l + V and is returned for chaining. Components are doubles at byte offsets 0, 8
    /// and 16. t is zeroed before l and V are read, so it must not overlap either input; with t ==
    /// l the result would be V alone. Example: (1,2,3) + (4,5,6) gives (5,7,9).
    /// </summary>
    internal static HiLib.Geometry.Vector3D* AddVector3(HiLib.Geometry.Vector3D* l, HiLib.Geometry.Vector3D* t, HiLib.Geometry.Vector3D* V)
    {
        *(double*)t = 0;
        *(double*)((long)t + (long)8) = 0;
        *(double*)((long)t + (long)16) = 0;
        *(double*)t = *(double*)V + *(double*)l;
        *(double*)((long)t + (long)8) = *(double*)((long)V + (long)8) + *(double*)((long)l + (long)8);
        *(double*)((long)t + (long)16) = *(double*)((long)V + (long)16) + *(double*)((long)l + (long)16);
        return t;
    }

    /// <summary>
    /// t receives l - V, under the same no-overlap rule as AddVector3. Example: (5,7,9) - (4,5,6)
    /// gives (1,2,3).
    /// </summary>
    internal static HiLib.Geometry.Vector3D* SubtractVector3(HiLib.Geometry.Vector3D* l, HiLib.Geometry.Vector3D* t, HiLib.Geometry.Vector3D* V)
    {
        *(double*)t = 0;
        *(double*)((long)t + (long)8) = 0;
        *(double*)((long)t + (long)16) = 0;
        *(double*)t = *(double*)l - *(double*)V;
        *(double*)((long)t + (long)8) = *(double*)((long)l + (long)8) - *(double*)((long)V + (long)8);
        *(double*)((long)t + (long)16) = *(double*)((long)l + (long)16) - *(double*)((long)V + (long)16);
        return t;
    }

    /// <summary>
    /// t receives l scaled by *tVal. Because t is zeroed first, it must overlap neither l nor
    /// *tVal. Example: (1,2,3) scaled by 2 gives (2,4,6).
    /// </summary>
    internal static HiLib.Geometry.Vector3D* ScaleVector3(HiLib.Geometry.Vector3D* l, HiLib.Geometry.Vector3D* t, double* tVal)
    {
        *(double*)t = 0;
        *(double*)((long)t + (long)8) = 0;
        *(double*)((long)t + (long)16) = 0;
        *(double*)t = *tVal * *(double*)l;
        *(double*)((long)t + (long)8) = *(double*)((long)l + (long)8) * *tVal;
        *(double*)((long)t + (long)16) = *(double*)((long)l + (long)16) * *tVal;
        return t;
    }

    /// <summary>
    /// t receives the negation of l; with t == l every component would come out as zero, because t
    /// is cleared first.
    /// </summary>
    internal static HiLib.Geometry.Vector3D* NegateVector3(HiLib.Geometry.Vector3D* l, HiLib.Geometry.Vector3D* t)
    {
        *(double*)t = 0;
        *(double*)((long)t + (long)8) = 0;
        *(double*)((long)t + (long)16) = 0;
        *(double*)t = -*(double*)l;
        *(double*)((long)t + (long)8) = -*(double*)((long)l + (long)8);
        *(double*)((long)t + (long)16) = -*(double*)((long)l + (long)16);
        return t;
    }

    internal static void ReleaseFloatVector3(HiLib.Geometry.Vector3F* l)
    {
    }

    /// <summary>
    /// Normalizes in place. The squared length is summed in double and rounded to float before the
    /// root is taken. Lengths under 1e-5 leave the vector unchanged rather than dividing by a
    /// near-zero value. Example: (3,4,0) has length 5 and becomes (0.6,0.8,0).
    /// </summary>
    internal static void NormalizeFloatVector3(HiLib.Geometry.Point3F* l)
    {
        float length;
        double y;
        double z;
        double x = (double)(*(float*)l);
        y = (double)(*((float*)l + 1));
        z = (double)(*((float*)l + 2));
        float squared = (float)((float)((float)(x * x + 0) + y * y) + z * z);
        length = (float)Math.Sqrt((double)squared);
        if (length < 1e-05f)
        {
            return;
        }
        *(float*)l = (float)((double)(*(float*)l) / (double)length);
        *((float*)l + 1) = (float)((double)(*((float*)l + 1)) / (double)length);
        *((float*)l + 2) = (float)((double)(*((float*)l + 2)) / (double)length);
    }

    internal static uint GetCurveSurfaceClassId(CurveSurface* l)
    {
        return CurveSurfaceTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCurveSurfaceClass(CurveSurface* l, uint classId)
    {
        if (classId == CurveSurfaceTypeId())
        {
            return true;
        }
        bool flag;
        if (classId == CurveBaseTypeId())
        {
            flag = true;
        }
        else
        {
            flag = IsBaseObjectFlagged((CJObjectBase*)l, classId);
        }
        return flag;
    }

    internal static void WriteCurveSurfaceClassIds(CurveSurface* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, CurveSurfaceTypeId());
        SetHandleFlags(rContainer, CurveBaseTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static uint GetCurveEdgeClassId(CurveEdge* l)
    {
        return CurveEdgeTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCurveEdgeClass(CurveEdge* l, uint classId)
    {
        if (classId == CurveEdgeTypeId())
        {
            return true;
        }
        bool flag;
        if (classId == CurveBaseTypeId())
        {
            flag = true;
        }
        else
        {
            flag = IsBaseObjectFlagged((CJObjectBase*)l, classId);
        }
        return flag;
    }

    internal static void WriteCurveEdgeClassIds(CurveEdge* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, CurveEdgeTypeId());
        SetHandleFlags(rContainer, CurveBaseTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    /// <summary>
    /// Four-float counterpart of ScaleVector3 with the same no-overlap rule. Each product is formed
    /// in double and rounded back to float.
    /// </summary>
    internal static HiLib.Geometry.Vector4F* ScaleVector4(HiLib.Geometry.Vector4F* l, HiLib.Geometry.Vector4F* t, float* tVal)
    {
        *(float*)t = 0;
        *((float*)t + 1) = 0;
        *((float*)t + 2) = 0;
        *((float*)t + 3) = 0;
        *(float*)t = (float)((double)(*tVal) * (double)(*(float*)l));
        *((float*)t + 1) = (float)((double)(*((float*)l + 1)) * (double)(*tVal));
        *((float*)t + 2) = (float)((double)(*((float*)l + 2)) * (double)(*tVal));
        *((float*)t + 3) = (float)((double)(*((float*)l + 3)) * (double)(*tVal));
        return t;
    }

    internal static uint GetSolidBodyClassId(SolidBody* l)
    {
        return SolidBodyTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidBodyClass(SolidBody* l, uint classId)
    {
        if (classId == SolidBodyTypeId())
        {
            return true;
        }
        bool flag;
        if (classId == SolidFaceTypeId())
        {
            flag = true;
        }
        else
        {
            flag = IsBaseObjectFlagged((CJObjectBase*)l, classId);
        }
        return flag;
    }

    internal static void WriteSolidBodyClassIds(SolidBody* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, SolidBodyTypeId());
        SetHandleFlags(rContainer, SolidFaceTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static uint GetSolidFaceClassId(SolidFace* l)
    {
        return SolidFaceTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidFaceClass(SolidFace* l, uint classId)
    {
        if (classId == SolidFaceTypeId())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }

    internal static void WriteSolidFaceClassIds(SolidFace* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, SolidFaceTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static uint GetSolidLoopClassId(SolidLoop* l)
    {
        return SolidLoopTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidLoopClass(SolidLoop* l, uint classId)
    {
        if (classId == SolidLoopTypeId())
        {
            return true;
        }
        bool flag;
        if (classId == SolidFaceTypeId())
        {
            flag = true;
        }
        else
        {
            flag = IsBaseObjectFlagged((CJObjectBase*)l, classId);
        }
        return flag;
    }

    internal static void WriteSolidLoopClassIds(SolidLoop* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, SolidLoopTypeId());
        SetHandleFlags(rContainer, SolidFaceTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static uint GetSolidEdgeClassId(SolidEdge* l)
    {
        return SolidEdgeTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidEdgeClass(SolidEdge* l, uint classId)
    {
        if (classId == SolidEdgeTypeId())
        {
            return true;
        }
        bool flag;
        if (classId == SolidVertexTypeId())
        {
            flag = true;
        }
        else
        {
            flag = IsBaseObjectFlagged((CJObjectBase*)l, classId);
        }
        return flag;
    }

    internal static void WriteSolidEdgeClassIds(SolidEdge* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, SolidEdgeTypeId());
        SetHandleFlags(rContainer, SolidVertexTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static uint GetSolidVertexClassId(SolidVertex* l)
    {
        return SolidVertexTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidVertexClass(SolidVertex* l, uint classId)
    {
        if (classId == SolidVertexTypeId())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }

    internal static void WriteSolidVertexClassIds(SolidVertex* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, SolidVertexTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static uint GetSolidShellClassId(SolidShell* l)
    {
        return SolidShellTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidShellClass(SolidShell* l, uint classId)
    {
        if (classId == SolidShellTypeId())
        {
            return true;
        }
        bool flag;
        if (classId == SolidVertexTypeId())
        {
            flag = true;
        }
        else
        {
            flag = IsBaseObjectFlagged((CJObjectBase*)l, classId);
        }
        return flag;
    }

    internal static void WriteSolidShellClassIds(SolidShell* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, SolidShellTypeId());
        SetHandleFlags(rContainer, SolidVertexTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    /// <summary>
    /// Slot 1 (byte offset 4) holds the handle, and 0 means none, so nothing is called. The other
    /// Free*Handle and Free*Buffer methods read the same slot the same way.
    /// </summary>
    internal static void FreeCurveSurfaceHandle(CurveSurface* l)
    {
        uint handle = (uint)(*((int*)l + 1));
        if (handle != 0)
        {
            ClearObject(handle);
        }
    }

    internal static void FreeCurveSurfaceBuffer(CurveSurface* l)
    {
        uint handle = (uint)(*((int*)l + 1));
        if (handle != 0)
        {
            ReleaseObjectChildren(handle);
        }
    }

    internal static void ReleaseSolidFace(SolidFace* l)
    {
    }

    internal static void DetachSolidFace(SolidFace* l)
    {
    }

    internal static void FreeSolidBodyHandle(SolidBody* l)
    {
        uint handle = (uint)(*((int*)l + 1));
        if (handle != 0)
        {
            ClearObject(handle);
        }
    }

    internal static void FreeSolidBodyBuffer(SolidBody* l)
    {
        uint handle = (uint)(*((int*)l + 1));
        if (handle != 0)
        {
            ReleaseObjectChildren(handle);
        }
    }

    internal static void DetachSolidVertex(SolidVertex* l)
    {
    }

    internal static void ReleaseSolidVertex(SolidVertex* l)
    {
    }

    internal static void FreeSolidEdgeHandle(SolidEdge* l)
    {
        uint handle = (uint)(*((int*)l + 1));
        if (handle != 0)
        {
            ClearObject(handle);
        }
    }

    internal static void FreeSolidEdgeBuffer(SolidEdge* l)
    {
        uint handle = (uint)(*((int*)l + 1));
        if (handle != 0)
        {
            ReleaseObjectChildren(handle);
        }
    }

    internal static uint GetSolidRegionClassId(SolidRegion* l)
    {
        return SolidRegionTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidRegionClass(SolidRegion* l, uint classId)
    {
        if (classId == SolidRegionTypeId())
        {
            return true;
        }
        bool flag;
        if (classId == SolidCellTypeId())
        {
            flag = true;
        }
        else
        {
            bool isSharedBase = classId == SharedBaseTypeId();
            flag = (isSharedBase ? true : IsBaseObjectFlagged((CJObjectBase*)l, classId));
        }
        return flag;
    }

    internal static void WriteSolidRegionClassIds(SolidRegion* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, SolidRegionTypeId());
        SetHandleFlags(rContainer, SolidCellTypeId());
        SetHandleFlags(rContainer, SharedBaseTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static uint GetSolidCellClassId(SolidCell* l)
    {
        return SolidCellTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidCellClass(SolidCell* l, uint classId)
    {
        if (classId == SolidCellTypeId())
        {
            return true;
        }
        bool flag;
        if (classId == SharedBaseTypeId())
        {
            flag = true;
        }
        else
        {
            flag = IsBaseObjectFlagged((CJObjectBase*)l, classId);
        }
        return flag;
    }

    internal static void WriteSolidCellClassIds(SolidCell* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, SolidCellTypeId());
        SetHandleFlags(rContainer, SharedBaseTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanSolidCellVisit(SolidCell* l, void* t)
    {
        return true;
    }

    internal static void delete(void* l, void* t)
    {
    }

    /// <summary>
    /// An empty QString yields null, not an empty string, so callers must handle null. The length
    /// is passed explicitly, so exactly that many UTF-16 units are copied and no terminator is
    /// needed.
    /// </summary>
    internal static string ConvertQStringToString(QString* szString)
    {
        if (IsStringEmpty(szString))
        {
            return null;
        }
        System.IntPtr intPtr;
        intPtr = new System.IntPtr(GetFirstChar(szString));
        return Marshal.PtrToStringUni(intPtr, (int)GetStringLength(szString));
    }

    internal static uint GetDataCreatedMessageClassId(CJMsgHiDataCreated* l)
    {
        return DataCreatedMessageTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDataCreatedMessageClass(CJMsgHiDataCreated* l, uint classId)
    {
        if (classId == DataCreatedMessageTypeId())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }

    internal static void WriteDataCreatedMessageClassIds(CJMsgHiDataCreated* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, DataCreatedMessageTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static void ReleaseDataCreatedMessage(CJMsgHiDataCreated* l)
    {
        ReleaseBaseObject((CJObjectBase*)l);
    }

    internal static uint GetHiPlanGetDataProviderImportClassId(CJMsgHiPlanGetDataProviderImport* l)
    {
        return HiPlanGetDataProviderImportTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHiPlanGetDataProviderImportClass(CJMsgHiPlanGetDataProviderImport* l, uint classId)
    {
        if (classId == HiPlanGetDataProviderImportTypeId())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }

    internal static void WriteHiPlanGetDataProviderImportClassIds(CJMsgHiPlanGetDataProviderImport* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, HiPlanGetDataProviderImportTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static void ReleaseHiPlanGetDataProviderImport(CJMsgHiPlanGetDataProviderImport* l)
    {
        ReleaseBaseObject((CJObjectBase*)l);
    }

    internal static uint GetHiCadCamGetDataProviderClassId(CJMsgHiCadCamGetDataProvider* l)
    {
        return HiCadCamGetDataProviderTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHiCadCamGetDataProviderClass(CJMsgHiCadCamGetDataProvider* l, uint classId)
    {
        if (classId == HiCadCamGetDataProviderTypeId())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }

    internal static void WriteHiCadCamGetDataProviderClassIds(CJMsgHiCadCamGetDataProvider* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, HiCadCamGetDataProviderTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static void ReleaseHiCadCamGetDataProvider(CJMsgHiCadCamGetDataProvider* l)
    {
        ReleaseBaseObject((CJObjectBase*)l);
    }

    internal static uint GetPostCadCamPersistenceChangedClassId(CJMsgOnPostCadCamPersistenceChanged* l)
    {
        return PostCadCamPersistenceChangedTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPostCadCamPersistenceChangedClass(CJMsgOnPostCadCamPersistenceChanged* l, uint classId)
    {
        if (classId == PostCadCamPersistenceChangedTypeId())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }

    internal static void WritePostCadCamPersistenceChangedClassIds(CJMsgOnPostCadCamPersistenceChanged* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, PostCadCamPersistenceChangedTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static void ReleasePostCadCamPersistenceChanged(CJMsgOnPostCadCamPersistenceChanged* l)
    {
        ReleaseBaseObject((CJObjectBase*)l);
    }

    internal static uint GetHiCadCamProjectControlViewClassId(VJHiCadCamProjectControl* l)
    {
        return HiCadCamProjectControlViewTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHiCadCamProjectControlViewClass(VJHiCadCamProjectControl* l, uint classId)
    {
        if (classId == HiCadCamProjectControlViewTypeId())
        {
            return true;
        }
        bool flag;
        if (classId == PluginTypeId())
        {
            flag = true;
        }
        else
        {
            bool isSharedBase = classId == SharedBaseTypeId();
            flag = (isSharedBase ? true : IsBaseObjectFlagged((CJObjectBase*)l, classId));
        }
        return flag;
    }

    internal static void WriteHiCadCamProjectControlViewClassIds(VJHiCadCamProjectControl* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, HiCadCamProjectControlViewTypeId());
        SetHandleFlags(rContainer, PluginTypeId());
        SetHandleFlags(rContainer, SharedBaseTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static uint GetRefreshCadCamDataMessageClassId(CJMsgHiRefreshCadCamData* l)
    {
        return RefreshCadCamDataMessageTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRefreshCadCamDataMessageClass(CJMsgHiRefreshCadCamData* l, uint classId)
    {
        if (classId == RefreshCadCamDataMessageTypeId())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }

    internal static void WriteRefreshCadCamDataMessageClassIds(CJMsgHiRefreshCadCamData* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, RefreshCadCamDataMessageTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    internal static void ReleaseRefreshCadCamDataMessage(CJMsgHiRefreshCadCamData* l)
    {
        ReleaseBaseObject((CJObjectBase*)l);
    }

    /// <summary>
    /// Stores the context pointer as a 32-bit int in slot 7 (byte offset 28). Like every pointer
    /// slot here, this layout holds only in a 32-bit process.
    /// </summary>
    internal static void SetWGExportContext(AbstractJHiWGExportHandler* l, JHiWGExportContext* context)
    {
        *((int*)l + 7) = (int)context;
    }

    /// <summary>
    /// Reads the list pointer from slot 0, then its begin and end pointers at byte offsets 4 and 8.
    /// Elements are 12 bytes, so begin 0x1000 and end 0x1024 give 36 / 12 = 3. A null list or a
    /// null begin pointer counts as 0.
    /// </summary>
    internal static int GetTriangleMeshExportCount(TriangleMeshExportCache* l)
    {
        uint count;
        uint itemsAddress = (uint)*((int*)l);
        if (itemsAddress != 0)
        {
            std.TriangleMeshItemList* items = (std.TriangleMeshItemList*)itemsAddress;
            uint first = (uint)*((int*)items + 1);
            if (first != 0)
            {
                count = (uint)((*((int*)items + 2) - (int)first) / 12);
            }
            else
            {
                count = 0;
            }
        }
        else
        {
            count = 0;
        }
        return (int)count;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCadCamProjectControlClass(CJHiCadCamProjectControl* l, uint classId)
    {
        if (classId == CadCamProjectControlTypeId())
        {
            return true;
        }
        bool flag;
        bool flag1;
        if (classId == HiCadCamProjectControlViewTypeId())
        {
            flag1 = true;
        }
        else
        {
            if (classId == PluginTypeId())
            {
                flag = true;
            }
            else
            {
                bool isSharedBase = classId == SharedBaseTypeId();
                flag = (isSharedBase ? true : IsBaseObjectFlagged((CJObjectBase*)l, classId));
            }
            flag1 = flag;
        }
        return flag1;
    }

    internal static void WriteCadCamProjectControlClassIds(CJHiCadCamProjectControl* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, CadCamProjectControlTypeId());
        SetHandleFlags(rContainer, HiCadCamProjectControlViewTypeId());
        SetHandleFlags(rContainer, PluginTypeId());
        SetHandleFlags(rContainer, SharedBaseTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }

    /// <summary>
    /// Slots 20 and 21 (byte offsets 80 and 84) are begin and end pointers over 4-byte elements,
    /// and the shift divides the byte span by 4. Example: 0x2000 to 0x2010 gives 4. A null begin
    /// pointer gives 0.
    /// </summary>
    internal static int GetCadCamProjectControlItemCount(CJHiCadCamProjectControl* l)
    {
        int count;
        uint first = (uint)*((int*)l + 20);
        if (first != 0)
        {
            count = (*((int*)l + 21) - (int)first) >> 2;
        }
        else
        {
            count = 0;
        }
        return count;
    }

    /// <summary>
    /// A single byte at offset 116; any nonzero value counts as set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCadCamProjectControlFlagSet(CJHiCadCamProjectControl* l)
    {
        return *((byte*)l + 116) != 0;
    }

    /// <summary>
    /// Creates the serializer lazily on the first call and keeps it in the GCHandle at slot 31
    /// (byte offset 124), so later calls return the same instance. That handle must be allocated
    /// beforehand; a zero slot makes the conversion throw.
    /// </summary>
    internal static CCProjectSerializer GetProjectSerializer(CJHiCadCamProjectControl* l)
    {
        System.IntPtr intPtr;
        GCHandle gCHandle;
        CCProjectSerializer target;
        intPtr = new System.IntPtr(*((int*)l + 31));
        gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        if ((gCHandle.Target == null))
        {
            target = new CCProjectSerializer();
            intPtr = new System.IntPtr(*((int*)l + 31));
            gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
            gCHandle.Target = target;
        }
        intPtr = new System.IntPtr(*((int*)l + 31));
        gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        target = (CCProjectSerializer)gCHandle.Target;
        return target;
    }

    /// <summary>
    /// Mode 0 reporting. The handle at slot 2 must already be allocated; its previous target is
    /// overwritten, not disposed.
    /// </summary>
    internal static void InitializeProgressHandler(NewCadCamProgressHandler* l, CadCamModelIO cadCamIO)
    {
        System.IntPtr intPtr;
        HiLib.ProgressForwarder forwarder = new HiLib.ProgressForwarder((HiLib.IProgressEventHandler*)l, cadCamIO);
        intPtr = new System.IntPtr(*((int*)l + 2));
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = forwarder;
        *((int*)l + 1) = 0;
    }

    /// <summary>
    /// Disposes the forwarder but leaves it and its handle in slot 2; a null target is skipped.
    /// </summary>
    internal static void DisposeProgressTarget(NewCadCamProgressHandler* l)
    {
        System.IntPtr intPtr;
        System.IDisposable disposable;
        intPtr = new System.IntPtr(*((int*)l + 2));
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        disposable = (System.IDisposable)gCHandle.Target;
        if (disposable != null)
        {
            disposable.Dispose();
        }
    }

    /// <summary>
    /// Stores the forwarder in the handle at slot 2, the restoration count in slot 4, a factor of 1
    /// in slot 5 and mode 2 in slot 1. It then starts the dialog at 800 of 1000, so restoration
    /// reports fill the last fifth.
    /// </summary>
    internal static void InitializeProgressHandlerWithRestoration(NewCadCamProgressHandler* l, int restorationCount, CadCamModelIO cadCamModelIO)
    {
        System.IntPtr intPtr;
        HiLib.ProgressForwarder forwarder = new HiLib.ProgressForwarder((HiLib.IProgressEventHandler*)l, cadCamModelIO);
        intPtr = new System.IntPtr(*((int*)l + 2));
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = forwarder;
        *((int*)l + 4) = restorationCount;
        *((int*)l + 5) = 1;
        *((int*)l + 1) = 2;
        SetProgressValue((QProgressDialog*)*((int*)l + 3), 1000);
        SetProgressPosition((QProgressDialog*)*((int*)l + 3), 800);
    }

    /// <summary>
    /// Same steps as DisposeProgressTarget; calling both disposes the same forwarder twice.
    /// </summary>
    internal static void DisposeProgressHandlerTarget(NewCadCamProgressHandler* l)
    {
        System.IntPtr intPtr;
        System.IDisposable disposable;
        intPtr = new System.IntPtr(*((int*)l + 2));
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        disposable = (System.IDisposable)gCHandle.Target;
        if (disposable != null)
        {
            disposable.Dispose();
        }
    }

    /// <summary>
    /// The mode is int slot 1 and the dialog pointer is slot 3. InitializeProgressHandler sets mode
    /// 0 and the restoration initializer sets mode 2. Any other mode leaves the dialog untouched.
    /// </summary>
    internal static void ReportProgress(NewCadCamProgressHandler* l, int currentProgress, int totalCount)
    {
        int progressModel = *((int*)l + 1);
        QProgressDialog* dialog = (QProgressDialog*)*((int*)l + 3);
        switch (progressModel)
        {
            case 0:
            {
                // With totalCount 50 the first call gets 250 and the second 0..100, so this mode
                // fills only the first 40% of that value.
                SetProgressValue(dialog, totalCount * 5);
                SetProgressPosition(dialog, currentProgress << 1);
                break;
            }
            case 1:
            {
                SetProgressValue(dialog, totalCount * 5);
                // Shift binds looser than addition, so this is (currentProgress + totalCount) * 2.
                // With totalCount 50 the position runs 100..200 against 250, the 40% to 80%
                // stretch that follows mode 0.
                SetProgressPosition(dialog, currentProgress + totalCount << 1);
                break;
            }
            case 2:
            {
                // Maps onto the 800..1000 window set up by
                // InitializeProgressHandlerWithRestoration, with slot 5 over slot 4 scaling one
                // report's 200 points. Example: 5 of 10 with slot 5 = 1 and slot 4 = 4 gives 0.5 *
                // 200 * 1 / 4 + 800 = 825. A totalCount or slot 4 of 0 divides by zero in float,
                // giving infinity or NaN rather than an exception, and the int cast of that value
                // is unspecified.
                SetProgressPosition(dialog, (int)((float)((double)(float)currentProgress / (double)(float)totalCount) * 200.0 * (float)(*((int*)l + 5)) / (float)(*((int*)l + 4)) + 800.0));
                break;
            }
        }
    }

    /// <summary>
    /// Slot 28 (byte offset 112) is returned without a check, so an unset slot comes back as null.
    /// </summary>
    internal static CJHiDataCadCamSurfaceModel* GetCadCamSurfaceModel(CJHiCadCamProjectControl* l)
    {
        return (CJHiDataCadCamSurfaceModel*)*((int*)l + 28);
    }

    internal static void FreeProgressHandlerHandle(NewCadCamProgressHandler* l)
    {
        // Byte offset 8 is the same slot as *((int*)l + 2) read by the other progress methods.
        // Free throws on a zero or already freed handle, so this runs once, after any Dispose
        // call. Zeroing the slot makes later conversions of it throw instead of reaching a
        // recycled handle.
        ProgressForwarderHandle* handle = (ProgressForwarderHandle*)((long)l + (long)8);
        System.IntPtr intPtr;
        intPtr = new System.IntPtr(*(int*)handle);
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// ApplyWagCase runs before slot 32 is read. The result is GetOffsetBase of that slot plus
    /// 1048576, so a base of 5 returns 1048581.
    /// </summary>
    internal static int ApplyWagCaseAndGetOffset(CJHiCadCamProjectControl* l, [MarshalAs(UnmanagedType.U1)] bool wagCase)
    {
        ApplyWagCase(l, wagCase);
        return GetOffsetBase(*((int*)l + 32)) + ((int)(1048576));
    }

    /// <summary>
    /// Assignment-style copy. Word 0 is copied by value, but for words 1 and 2 only the strings
    /// behind the GCHandles move into l's own handles. Copying the handle values would leave two
    /// items sharing one handle, and freeing it through either would strand the other. Both items
    /// must already hold allocated handles. Returns l so copies can chain.
    /// </summary>
    internal static _tagTRIANGLEMESH_EXPORT_ITEM* CopyTriangleMeshExportItem(_tagTRIANGLEMESH_EXPORT_ITEM* l, _tagTRIANGLEMESH_EXPORT_ITEM* t)
    {
        *(int*)l = *(int*)t;
        System.String target;
        System.IntPtr intPtr;
        System.IntPtr intPtr1;
        System.IntPtr intPtr2;
        System.String target1;
        intPtr = new System.IntPtr(*((int*)t + 1));
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        target1 = (System.String)gCHandle.Target;
        intPtr1 = new System.IntPtr(*((int*)l + 1));
        gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr1;
        gCHandle.Target = target1;
        intPtr2 = new System.IntPtr(*((int*)t + 2));
        gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
        target = (System.String)gCHandle.Target;
        intPtr = new System.IntPtr(*((int*)l + 2));
        gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = target;
        return l;
    }

    /// <summary>
    /// When GetApplicationWidget returns null, the container wraps IntPtr.Zero.
    /// </summary>
    internal static WindowHandleContainer GetMainWindowHandleContainer(CJHiCadCamProjectControl* l)
    {
        System.Int32 handle;
        System.IntPtr intPtr;
        if ((GetApplicationWidget((QApplication*)*(int*)__imp_qApp) != null))
        {
            handle = GetWidgetHandle(GetApplicationWidget((QApplication*)*(int*)__imp_qApp));
        }
        else
        {
            handle = 0;
        }
        intPtr = new System.IntPtr(handle);
        return new WindowHandleContainer(intPtr);
    }

    /// <summary>
    /// Allocates the 16-byte list header and zeroes words 1 to 3, so GetTriangleMeshExportCount
    /// sees an empty list; word 0 is left as allocated. If allocation returns null, slot 0 stays
    /// null, which the count also reads as 0.
    /// </summary>
    internal static TriangleMeshExportCache* CreateTriangleMeshExportCache(TriangleMeshExportCache* l)
    {
        std.TriangleMeshItemList* local;
        std.TriangleMeshItemList* items;
        bool flag;
        local = (std.TriangleMeshItemList*)AllocateMemory(16u);
        // flag turns true only once the block has been handed to items, so the finally frees it
        // only if something throws before then.
        flag = false;
        try
        {
            if ((local != null))
            {
                *((int*)local + 1) = 0;
                *((int*)local + 2) = 0;
                *((int*)local + 3) = 0;
                items = local;
                flag = true;
            }
            else
            {
                items = null;
                flag = true;
            }
        }
        finally
        {
            if (!(flag))
            {
                delete((void*)local);
            }
        }
        *(int*)l = (int)items;
        return l;
    }

    /// <summary>
    /// Allocates a Normal handle with no target. GetHandleTarget returns null until SetHandleTarget
    /// fills it. Each allocation needs a matching FreeGCHandle, or the handle is never released.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static StringHandle* AllocateGCHandle(StringHandle* l)
    {
        System.IntPtr intPtr = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
        *(int*)l = (int)intPtr.ToPointer();
        return l;
    }

    /// <summary>
    /// Zeroing after Free means a second call throws at the conversion rather than freeing the
    /// handle twice.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void FreeGCHandle(StringHandle* l)
    {
        System.IntPtr intPtr;
        intPtr = new System.IntPtr(*(int*)l);
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)l = 0;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    internal static StringHandle* SetHandleTarget(StringHandle* l, string t)
    {
        System.IntPtr intPtr;
        intPtr = new System.IntPtr(*(int*)l);
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = t;
        return l;
    }

    internal static System.String GetHandleTarget(StringHandle* l)
    {
        System.IntPtr intPtr;
        intPtr = new System.IntPtr(*(int*)l);
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (System.String)gCHandle.Target;
    }

    /// <summary>
    /// Each component is read just before its own write, so l and V may be the same memory.
    /// </summary>
    internal static HiLib.Geometry.Vector3F* CopyFloatVector3(HiLib.Geometry.Vector3F* l, HiLib.Geometry.Point3F* V)
    {
        *(float*)l = *(float*)V;
        *((float*)l + 1) = *((float*)V + 1);
        *((float*)l + 2) = *((float*)V + 2);
        return l;
    }
}
