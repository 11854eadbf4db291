/*
 * Gives native-layout objects (plugins, renderers, solid-model parts, messages and a CAD/CAM
 * project control) run-time type tests, adds small vector math on raw doubles and floats, and
 * links native structs to managed objects through GCHandles. Each type's Get, Is and Write helpers
 * answer type queries with IDs from the *TypeId functions, falling back to IsKindOfBase and
 * WriteBaseClassIds for the shared base. Objects are reached through fixed 32-bit word offsets,
 * and pointers and GCHandle values are stored in int slots. Managed objects such as the project
 * serializer, the progress forwarder and export strings live as GCHandle targets, so each slot
 * must hold an allocated handle before it is read and is freed once afterwards. A progress handler
 * is used in this order: an Initialize call picks the mode, ReportProgress drives the dialog, a
 * Dispose call releases the forwarder, and FreeProgressHandlerHandle frees the handle.
 */
using System;
using System.Runtime.InteropServices;
using Norvalin.Commons;
using Norvalin.IO;
using CCProjectSerializer = Norvalin.Isa.Domain.CadCam.CCProjectSerializer;

unsafe internal partial class Module1
{
    /// <summary>
    /// Returns the type's fixed ID without reading message, as every Get*ClassId helper here does,
    /// so the pointer only picks the overload.
    /// </summary>
    internal static uint GetGuardedPtrDeletingClassId(CJMsgGuardedPtrDeleting* message)
    {
        return GuardedPtrDeletingTypeId();
    }

    /// <summary>
    /// Each type has three helpers. Get returns its own ID. Is checks that ID, then the IDs of the
    /// types it answers for, then falls back to IsKindOfBase. Write adds those same IDs and
    /// ends with WriteBaseClassIds. Is and Write must list the same IDs, or a type test on the
    /// object and one on its written container would disagree.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsGuardedPtrDeletingClass(CJMsgGuardedPtrDeleting* message, uint classId)
    {
        if (classId == GuardedPtrDeletingTypeId())
        {
            return true;
        }
        return IsKindOfBase((CJObjectBase*)message, classId);
    }

    /// <summary>
    /// IDs go into the container with the most derived type first, and WriteBaseClassIds appends
    /// the shared base IDs last.
    /// </summary>
    internal static void WriteGuardedPtrDeletingClassIds(CJMsgGuardedPtrDeleting* message, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, GuardedPtrDeletingTypeId());
        WriteBaseClassIds((CJObjectBase*)message, rContainer);
    }

    /// <summary>
    /// Release for this message type only forwards to the base release through the CJObjectBase
    /// view of the same pointer.
    /// </summary>
    internal static void ReleaseGuardedPtrDeleting(CJMsgGuardedPtrDeleting* message)
    {
        ReleaseBaseObject((CJObjectBase*)message);
    }

    /// <summary>
    /// Writes the Plugin and SharedBase IDs before the base IDs, which is the same tail the
    /// renderer and project-control Write helpers repeat after their own IDs.
    /// </summary>
    internal static void WritePluginClassIds(CJPlugin* plugin, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, PluginTypeId());
        AddClassId(rContainer, SharedBaseTypeId());
        WriteBaseClassIds((CJObjectBase*)plugin, rContainer);
    }

    /// <summary>
    /// Answers true for RendererPlugin, Plugin and SharedBase before asking the base. For example,
    /// a query for PluginTypeId() returns true at the second test and never reaches IsKindOfBase.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRendererPluginClass(CJRendererPlugin* renderer, uint classId)
    {
        if (classId == RendererPluginTypeId())
        {
            return true;
        }
        if (classId == PluginTypeId())
        {
            return true;
        }
        else
        {
            bool isSharedBase = classId == SharedBaseTypeId();
            return (isSharedBase ? true : IsKindOfBase((CJObjectBase*)renderer, classId));
        }
    }

    /// <summary>
    /// Tests four IDs in order (HiRendererGL, RendererPlugin, Plugin, SharedBase), the same four
    /// that WriteHiRendererGLClassIds adds, and then falls back to the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHiRendererGLClass(CJHiRendererGL* renderer, uint classId)
    {
        if (classId == HiRendererGLTypeId())
        {
            return true;
        }
        if (classId == RendererPluginTypeId())
        {
            return true;
        }
        else
        {
            if (classId == PluginTypeId())
            {
                return true;
            }
            else
            {
                bool isSharedBase = classId == SharedBaseTypeId();
                return (isSharedBase ? true : IsKindOfBase((CJObjectBase*)renderer, classId));
            }
        }
    }

    /// <summary>
    /// The order here is most derived first, and it must stay in step with the checks in
    /// IsHiRendererGLClass.
    /// </summary>
    internal static void WriteHiRendererGLClassIds(CJHiRendererGL* renderer, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, HiRendererGLTypeId());
        AddClassId(rContainer, RendererPluginTypeId());
        AddClassId(rContainer, PluginTypeId());
        AddClassId(rContainer, SharedBaseTypeId());
        WriteBaseClassIds((CJObjectBase*)renderer, rContainer);
    }

    internal static uint GetHiRendererLandmarks3DViewClassId(VJHiRendererLandmarks3D* renderer)
    {
        return HiRendererLandmarks3DViewTypeId();
    }

    /// <summary>
    /// After its own ID and HiRendererGL, the test is handed to IsRendererPluginClass, which adds
    /// RendererPlugin, Plugin and SharedBase. For example, SharedBaseTypeId() returns true through
    /// that delegate, matching the five IDs the Write helper emits.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHiRendererLandmarks3DViewClass(VJHiRendererLandmarks3D* renderer, uint classId)
    {
        if (classId == HiRendererLandmarks3DViewTypeId())
        {
            return true;
        }
        if (classId == HiRendererGLTypeId())
        {
            return true;
        }
        else
        {
            return IsRendererPluginClass((CJRendererPlugin*)renderer, classId);
        }
    }

    /// <summary>
    /// Adds its own ID and then reuses WriteHiRendererGLClassIds, so the container holds View, GL,
    /// RendererPlugin, Plugin and SharedBase, then the base IDs.
    /// </summary>
    internal static void WriteHiRendererLandmarks3DViewClassIds(VJHiRendererLandmarks3D* renderer, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, HiRendererLandmarks3DViewTypeId());
        WriteHiRendererGLClassIds((CJHiRendererGL*)renderer, rContainer);
    }

    internal static uint GetHiRendererLandmarks3DClassId(CJHiRendererLandmarks3D* renderer)
    {
        return HiRendererLandmarks3DTypeId();
    }

    /// <summary>
    /// Checks its own ID and HiRendererLandmarks3DView, then delegates to IsHiRendererGLClass for
    /// the remaining four IDs, six in all before the base fallback.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHiRendererLandmarks3DClass(CJHiRendererLandmarks3D* renderer, uint classId)
    {
        if (classId == HiRendererLandmarks3DTypeId())
        {
            return true;
        }
        if (classId == HiRendererLandmarks3DViewTypeId())
        {
            return true;
        }
        else
        {
            return IsHiRendererGLClass((CJHiRendererGL*)renderer, classId);
        }
    }

    /// <summary>
    /// Lists the same six IDs explicitly rather than calling the View writer, so any change to the
    /// View or GL chain must be repeated here by hand.
    /// </summary>
    internal static void WriteHiRendererLandmarks3DClassIds(CJHiRendererLandmarks3D* renderer, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, HiRendererLandmarks3DTypeId());
        AddClassId(rContainer, HiRendererLandmarks3DViewTypeId());
        AddClassId(rContainer, HiRendererGLTypeId());
        AddClassId(rContainer, RendererPluginTypeId());
        AddClassId(rContainer, PluginTypeId());
        AddClassId(rContainer, SharedBaseTypeId());
        WriteBaseClassIds((CJObjectBase*)renderer, rContainer);
    }

    /// <summary>
    /// Returns true unconditionally once DestroyHiRendererLandmarks3D returns; a failure inside the
    /// destroy call can only surface as an exception.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryReleaseHiRendererLandmarks3D(CJHiRendererLandmarks3D* renderer)
    {
        DestroyHiRendererLandmarks3D(renderer);
        return true;
    }

    /// <summary>
    /// Word 17 holds an OpenGL display-list name, where 0 means none. Because the slot is reset
    /// after deletion, a second call finds 0 and does nothing.
    /// </summary>
    internal static void ClearDisplayList(CJHiRendererLandmarks3D* renderer)
    {
        uint listId = (uint)*((int*)renderer + 17);
        if (listId != 0)
        {
            // Deletes one list starting at listId. Like any GL call, this needs the renderer's GL
            // context to be current.
            glDeleteLists(listId, 1);
            *((int*)renderer + 17) = 0;
        }
    }

    /// <summary>
    /// result receives left + right and is returned for chaining. Components are doubles at byte
    /// offsets 0, 8 and 16. result is zeroed before left and right are read, so it must not overlap
    /// either input; with result == left the sum would be right alone. Example: (1,2,3) + (4,5,6)
    /// gives (5,7,9).
    /// </summary>
    internal static HiLib.Geometry.Vector3D* AddVector3(HiLib.Geometry.Vector3D* left, HiLib.Geometry.Vector3D* result, HiLib.Geometry.Vector3D* right)
    {
        *(double*)result = 0;
        *((double*)result + 1) = 0;
        *((double*)result + 2) = 0;
        *(double*)result = *(double*)right + *(double*)left;
        *((double*)result + 1) = *((double*)right + 1) + *((double*)left + 1);
        *((double*)result + 2) = *((double*)right + 2) + *((double*)left + 2);
        return result;
    }

    /// <summary>
    /// result receives left - right, under the same no-overlap rule as AddVector3. Example:
    /// (5,7,9) - (4,5,6) gives (1,2,3).
    /// </summary>
    internal static HiLib.Geometry.Vector3D* SubtractVector3(HiLib.Geometry.Vector3D* left, HiLib.Geometry.Vector3D* result, HiLib.Geometry.Vector3D* right)
    {
        *(double*)result = 0;
        *((double*)result + 1) = 0;
        *((double*)result + 2) = 0;
        *(double*)result = *(double*)left - *(double*)right;
        *((double*)result + 1) = *((double*)left + 1) - *((double*)right + 1);
        *((double*)result + 2) = *((double*)left + 2) - *((double*)right + 2);
        return result;
    }

    /// <summary>
    /// result receives vector scaled by *factor. Because result is zeroed first, it must overlap
    /// neither vector nor *factor. Example: (1,2,3) scaled by 2 gives (2,4,6).
    /// </summary>
    internal static HiLib.Geometry.Vector3D* ScaleVector3(HiLib.Geometry.Vector3D* vector, HiLib.Geometry.Vector3D* result, double* factor)
    {
        *(double*)result = 0;
        *((double*)result + 1) = 0;
        *((double*)result + 2) = 0;
        *(double*)result = *factor * *(double*)vector;
        *((double*)result + 1) = *((double*)vector + 1) * *factor;
        *((double*)result + 2) = *((double*)vector + 2) * *factor;
        return result;
    }

    /// <summary>
    /// result receives the negation of vector; with result == vector every component would come
    /// out as zero, because result is cleared first.
    /// </summary>
    internal static HiLib.Geometry.Vector3D* NegateVector3(HiLib.Geometry.Vector3D* vector, HiLib.Geometry.Vector3D* result)
    {
        *(double*)result = 0;
        *((double*)result + 1) = 0;
        *((double*)result + 2) = 0;
        *(double*)result = -*(double*)vector;
        *((double*)result + 1) = -*((double*)vector + 1);
        *((double*)result + 2) = -*((double*)vector + 2);
        return result;
    }

    internal static void ReleaseFloatVector3(HiLib.Geometry.Vector3F* vector)
    {
    }

    /// <summary>
    /// Normalizes the three floats in place. For example, (3,4,0) has length 5 and becomes
    /// (0.6,0.8,0). A vector shorter than 1e-05 is left unchanged rather than divided by a
    /// near-zero length.
    /// </summary>
    internal static void NormalizeFloatVector3(HiLib.Geometry.Point3F* point)
    {
        double x = *(float*)point;
        double y = *((float*)point + 1);
        double z = *((float*)point + 2);
        // Each partial sum is rounded to float before the next square is added, so the length
        // carries float precision even though the squares are formed in double.
        float squared = (float)((float)((float)(x * x + 0) + y * y) + z * z);
        float length = (float)Math.Sqrt(squared);
        // The early return also covers a zero vector, so no division by zero happens. Such a
        // vector stays as it is, not unit length, and callers cannot tell from the result that it
        // was skipped.
        if (length < 1e-05f)
        {
            return;
        }
        *(float*)point = (float)((double)(*(float*)point) / (double)length);
        *((float*)point + 1) = (float)((double)(*((float*)point + 1)) / (double)length);
        *((float*)point + 2) = (float)((double)(*((float*)point + 2)) / (double)length);
    }

    internal static uint GetCurveSurfaceClassId(CurveSurface* surface)
    {
        return CurveSurfaceTypeId();
    }

    /// <summary>
    /// Answers for CurveSurface and CurveBase, the same pair WriteCurveSurfaceClassIds adds.
    /// CurveEdge shares the CurveBase ID, so a CurveBase query is true for both.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCurveSurfaceClass(CurveSurface* surface, uint classId)
    {
        if (classId == CurveSurfaceTypeId())
        {
            return true;
        }
        if (classId == CurveBaseTypeId())
        {
            return true;
        }
        else
        {
            return IsKindOfBase((CJObjectBase*)surface, classId);
        }
    }

    internal static void WriteCurveSurfaceClassIds(CurveSurface* surface, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, CurveSurfaceTypeId());
        AddClassId(rContainer, CurveBaseTypeId());
        WriteBaseClassIds((CJObjectBase*)surface, rContainer);
    }

    internal static uint GetCurveEdgeClassId(CurveEdge* edge)
    {
        return CurveEdgeTypeId();
    }

    /// <summary>
    /// Answers for CurveEdge and CurveBase before the base fallback, mirroring
    /// WriteCurveEdgeClassIds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCurveEdgeClass(CurveEdge* edge, uint classId)
    {
        if (classId == CurveEdgeTypeId())
        {
            return true;
        }
        if (classId == CurveBaseTypeId())
        {
            return true;
        }
        else
        {
            return IsKindOfBase((CJObjectBase*)edge, classId);
        }
    }

    internal static void WriteCurveEdgeClassIds(CurveEdge* edge, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, CurveEdgeTypeId());
        AddClassId(rContainer, CurveBaseTypeId());
        WriteBaseClassIds((CJObjectBase*)edge, rContainer);
    }

    /// <summary>
    /// Scales four float components by *factor, forming each product in double before rounding back
    /// to float. For example, (1,2,3,4) scaled by 0.5 gives (0.5,1,1.5,2). As with the double
    /// helpers, result is zeroed first, so it must overlap neither vector nor factor.
    /// </summary>
    internal static HiLib.Geometry.Vector4F* ScaleVector4(HiLib.Geometry.Vector4F* vector, HiLib.Geometry.Vector4F* result, float* factor)
    {
        *(float*)result = 0;
        *((float*)result + 1) = 0;
        *((float*)result + 2) = 0;
        *((float*)result + 3) = 0;
        *(float*)result = (float)((double)(*factor) * (double)(*(float*)vector));
        *((float*)result + 1) = (float)((double)(*((float*)vector + 1)) * (double)(*factor));
        *((float*)result + 2) = (float)((double)(*((float*)vector + 2)) * (double)(*factor));
        *((float*)result + 3) = (float)((double)(*((float*)vector + 3)) * (double)(*factor));
        return result;
    }

    internal static uint GetSolidBodyClassId(SolidBody* body)
    {
        return SolidBodyTypeId();
    }

    /// <summary>
    /// Besides its own ID, a SolidBody also answers true for SolidFaceTypeId(), and
    /// WriteSolidBodyClassIds writes that same pair.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidBodyClass(SolidBody* body, uint classId)
    {
        if (classId == SolidBodyTypeId())
        {
            return true;
        }
        if (classId == SolidFaceTypeId())
        {
            return true;
        }
        else
        {
            return IsKindOfBase((CJObjectBase*)body, classId);
        }
    }

    internal static void WriteSolidBodyClassIds(SolidBody* body, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, SolidBodyTypeId());
        AddClassId(rContainer, SolidFaceTypeId());
        WriteBaseClassIds((CJObjectBase*)body, rContainer);
    }

    internal static uint GetSolidFaceClassId(SolidFace* face)
    {
        return SolidFaceTypeId();
    }

    /// <summary>
    /// Answers only for its own ID plus the base, so SolidFace is the end of the chain that
    /// SolidBody and SolidLoop both include.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidFaceClass(SolidFace* face, uint classId)
    {
        if (classId == SolidFaceTypeId())
        {
            return true;
        }
        return IsKindOfBase((CJObjectBase*)face, classId);
    }

    internal static void WriteSolidFaceClassIds(SolidFace* face, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, SolidFaceTypeId());
        WriteBaseClassIds((CJObjectBase*)face, rContainer);
    }

    internal static uint GetSolidLoopClassId(SolidLoop* loop)
    {
        return SolidLoopTypeId();
    }

    /// <summary>
    /// Answers for SolidLoop and SolidFace, matching the two IDs WriteSolidLoopClassIds adds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidLoopClass(SolidLoop* loop, uint classId)
    {
        if (classId == SolidLoopTypeId())
        {
            return true;
        }
        if (classId == SolidFaceTypeId())
        {
            return true;
        }
        else
        {
            return IsKindOfBase((CJObjectBase*)loop, classId);
        }
    }

    internal static void WriteSolidLoopClassIds(SolidLoop* loop, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, SolidLoopTypeId());
        AddClassId(rContainer, SolidFaceTypeId());
        WriteBaseClassIds((CJObjectBase*)loop, rContainer);
    }

    internal static uint GetSolidEdgeClassId(SolidEdge* edge)
    {
        return SolidEdgeTypeId();
    }

    /// <summary>
    /// A SolidEdge answers for SolidVertexTypeId() as well as its own ID, in step with
    /// WriteSolidEdgeClassIds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidEdgeClass(SolidEdge* edge, uint classId)
    {
        if (classId == SolidEdgeTypeId())
        {
            return true;
        }
        if (classId == SolidVertexTypeId())
        {
            return true;
        }
        else
        {
            return IsKindOfBase((CJObjectBase*)edge, classId);
        }
    }

    internal static void WriteSolidEdgeClassIds(SolidEdge* edge, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, SolidEdgeTypeId());
        AddClassId(rContainer, SolidVertexTypeId());
        WriteBaseClassIds((CJObjectBase*)edge, rContainer);
    }

    internal static uint GetSolidVertexClassId(SolidVertex* vertex)
    {
        return SolidVertexTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidVertexClass(SolidVertex* vertex, uint classId)
    {
        if (classId == SolidVertexTypeId())
        {
            return true;
        }
        return IsKindOfBase((CJObjectBase*)vertex, classId);
    }

    internal static void WriteSolidVertexClassIds(SolidVertex* vertex, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, SolidVertexTypeId());
        WriteBaseClassIds((CJObjectBase*)vertex, rContainer);
    }

    internal static uint GetSolidShellClassId(SolidShell* shell)
    {
        return SolidShellTypeId();
    }

    /// <summary>
    /// Answers for SolidShell and SolidVertex. The shell's Is and Write helpers list the same pair,
    /// as the edge's do.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidShellClass(SolidShell* shell, uint classId)
    {
        if (classId == SolidShellTypeId())
        {
            return true;
        }
        if (classId == SolidVertexTypeId())
        {
            return true;
        }
        else
        {
            return IsKindOfBase((CJObjectBase*)shell, classId);
        }
    }

    internal static void WriteSolidShellClassIds(SolidShell* shell, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, SolidShellTypeId());
        AddClassId(rContainer, SolidVertexTypeId());
        WriteBaseClassIds((CJObjectBase*)shell, rContainer);
    }

    /// <summary>
    /// Word 1 holds a handle where zero means none. This path passes it to ClearObject, while
    /// FreeCurveSurfaceBuffer passes the same slot to ReleaseObjectChildren. Neither clears the
    /// slot, so it keeps its value after either call.
    /// </summary>
    internal static void FreeCurveSurfaceHandle(CurveSurface* surface)
    {
        uint handle = (uint)(*((int*)surface + 1));
        if (handle != 0)
        {
            ClearObject(handle);
        }
    }

    /// <summary>
    /// Reads the same word-1 handle as FreeCurveSurfaceHandle and skips zero.
    /// </summary>
    internal static void FreeCurveSurfaceBuffer(CurveSurface* surface)
    {
        uint handle = (uint)(*((int*)surface + 1));
        if (handle != 0)
        {
            ReleaseObjectChildren(handle);
        }
    }

    internal static void ReleaseSolidFace(SolidFace* face)
    {
    }

    internal static void DetachSolidFace(SolidFace* face)
    {
    }

    /// <summary>
    /// Same word-1 handle pattern as the curve surface: zero is skipped, and the slot is left
    /// unchanged.
    /// </summary>
    internal static void FreeSolidBodyHandle(SolidBody* body)
    {
        uint handle = (uint)(*((int*)body + 1));
        if (handle != 0)
        {
            ClearObject(handle);
        }
    }

    internal static void FreeSolidBodyBuffer(SolidBody* body)
    {
        uint handle = (uint)(*((int*)body + 1));
        if (handle != 0)
        {
            ReleaseObjectChildren(handle);
        }
    }

    internal static void DetachSolidVertex(SolidVertex* vertex)
    {
    }

    internal static void ReleaseSolidVertex(SolidVertex* vertex)
    {
    }

    /// <summary>
    /// Same word-1 pattern again, for edges. The Handle and Buffer variants differ only in which
    /// call receives the handle.
    /// </summary>
    internal static void FreeSolidEdgeHandle(SolidEdge* edge)
    {
        uint handle = (uint)(*((int*)edge + 1));
        if (handle != 0)
        {
            ClearObject(handle);
        }
    }

    internal static void FreeSolidEdgeBuffer(SolidEdge* edge)
    {
        uint handle = (uint)(*((int*)edge + 1));
        if (handle != 0)
        {
            ReleaseObjectChildren(handle);
        }
    }

    internal static uint GetSolidRegionClassId(SolidRegion* region)
    {
        return SolidRegionTypeId();
    }

    /// <summary>
    /// Answers for SolidRegion, SolidCell and SharedBase. The last two are the whole set
    /// IsSolidCellClass checks, so a region passes every explicit cell test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidRegionClass(SolidRegion* region, uint classId)
    {
        if (classId == SolidRegionTypeId())
        {
            return true;
        }
        if (classId == SolidCellTypeId())
        {
            return true;
        }
        else
        {
            bool isSharedBase = classId == SharedBaseTypeId();
            return (isSharedBase ? true : IsKindOfBase((CJObjectBase*)region, classId));
        }
    }

    internal static void WriteSolidRegionClassIds(SolidRegion* region, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, SolidRegionTypeId());
        AddClassId(rContainer, SolidCellTypeId());
        AddClassId(rContainer, SharedBaseTypeId());
        WriteBaseClassIds((CJObjectBase*)region, rContainer);
    }

    internal static uint GetSolidCellClassId(SolidCell* cell)
    {
        return SolidCellTypeId();
    }

    /// <summary>
    /// Answers for SolidCell and SharedBase, matching WriteSolidCellClassIds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSolidCellClass(SolidCell* cell, uint classId)
    {
        if (classId == SolidCellTypeId())
        {
            return true;
        }
        if (classId == SharedBaseTypeId())
        {
            return true;
        }
        else
        {
            return IsKindOfBase((CJObjectBase*)cell, classId);
        }
    }

    internal static void WriteSolidCellClassIds(SolidCell* cell, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, SolidCellTypeId());
        AddClassId(rContainer, SharedBaseTypeId());
        WriteBaseClassIds((CJObjectBase*)cell, rContainer);
    }

    /// <summary>
    /// Returns true whatever t points to, so a visit is never refused on this path.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanSolidCellVisit(SolidCell* cell, void* t)
    {
        return true;
    }

    internal static void delete(void* block, void* place)
    {
    }

    /// <summary>
    /// An empty QString returns null, not an empty .NET string, so callers have to handle null.
    /// </summary>
    internal static string ConvertQStringToString(QString* szString)
    {
        if (IsStringEmpty(szString))
        {
            return null;
        }
        System.IntPtr intPtr;
        intPtr = new System.IntPtr(GetFirstChar(szString));
        // Copies exactly GetStringLength UTF-16 units starting at the first character, so the
        // source needs no terminating zero.
        return Marshal.PtrToStringUni(intPtr, (int)GetStringLength(szString));
    }

    internal static uint GetDataCreatedMessageClassId(CJMsgHiDataCreated* message)
    {
        return DataCreatedMessageTypeId();
    }

    /// <summary>
    /// The message types each answer only for their own ID before deferring to the base. Their
    /// Write helpers add that single ID, and their Release helpers only forward to
    /// ReleaseBaseObject.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDataCreatedMessageClass(CJMsgHiDataCreated* message, uint classId)
    {
        if (classId == DataCreatedMessageTypeId())
        {
            return true;
        }
        return IsKindOfBase((CJObjectBase*)message, classId);
    }

    internal static void WriteDataCreatedMessageClassIds(CJMsgHiDataCreated* message, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, DataCreatedMessageTypeId());
        WriteBaseClassIds((CJObjectBase*)message, rContainer);
    }

    internal static void ReleaseDataCreatedMessage(CJMsgHiDataCreated* message)
    {
        ReleaseBaseObject((CJObjectBase*)message);
    }

    internal static uint GetHiPlanGetDataProviderImportClassId(CJMsgHiPlanGetDataProviderImport* message)
    {
        return HiPlanGetDataProviderImportTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHiPlanGetDataProviderImportClass(CJMsgHiPlanGetDataProviderImport* message, uint classId)
    {
        if (classId == HiPlanGetDataProviderImportTypeId())
        {
            return true;
        }
        return IsKindOfBase((CJObjectBase*)message, classId);
    }

    internal static void WriteHiPlanGetDataProviderImportClassIds(CJMsgHiPlanGetDataProviderImport* message, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, HiPlanGetDataProviderImportTypeId());
        WriteBaseClassIds((CJObjectBase*)message, rContainer);
    }

    internal static void ReleaseHiPlanGetDataProviderImport(CJMsgHiPlanGetDataProviderImport* message)
    {
        ReleaseBaseObject((CJObjectBase*)message);
    }

    internal static uint GetHiCadCamGetDataProviderClassId(CJMsgHiCadCamGetDataProvider* message)
    {
        return HiCadCamGetDataProviderTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHiCadCamGetDataProviderClass(CJMsgHiCadCamGetDataProvider* message, uint classId)
    {
        if (classId == HiCadCamGetDataProviderTypeId())
        {
            return true;
        }
        return IsKindOfBase((CJObjectBase*)message, classId);
    }

    internal static void WriteHiCadCamGetDataProviderClassIds(CJMsgHiCadCamGetDataProvider* message, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, HiCadCamGetDataProviderTypeId());
        WriteBaseClassIds((CJObjectBase*)message, rContainer);
    }

    internal static void ReleaseHiCadCamGetDataProvider(CJMsgHiCadCamGetDataProvider* message)
    {
        ReleaseBaseObject((CJObjectBase*)message);
    }

    internal static uint GetPostCadCamPersistenceChangedClassId(CJMsgOnPostCadCamPersistenceChanged* message)
    {
        return PostCadCamPersistenceChangedTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPostCadCamPersistenceChangedClass(CJMsgOnPostCadCamPersistenceChanged* message, uint classId)
    {
        if (classId == PostCadCamPersistenceChangedTypeId())
        {
            return true;
        }
        return IsKindOfBase((CJObjectBase*)message, classId);
    }

    internal static void WritePostCadCamPersistenceChangedClassIds(CJMsgOnPostCadCamPersistenceChanged* message, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, PostCadCamPersistenceChangedTypeId());
        WriteBaseClassIds((CJObjectBase*)message, rContainer);
    }

    internal static void ReleasePostCadCamPersistenceChanged(CJMsgOnPostCadCamPersistenceChanged* message)
    {
        ReleaseBaseObject((CJObjectBase*)message);
    }

    internal static uint GetHiCadCamProjectControlViewClassId(VJHiCadCamProjectControl* control)
    {
        return HiCadCamProjectControlViewTypeId();
    }

    /// <summary>
    /// Answers for the view's own ID, Plugin and SharedBase, the three IDs
    /// WriteHiCadCamProjectControlViewClassIds writes before the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHiCadCamProjectControlViewClass(VJHiCadCamProjectControl* control, uint classId)
    {
        if (classId == HiCadCamProjectControlViewTypeId())
        {
            return true;
        }
        if (classId == PluginTypeId())
        {
            return true;
        }
        else
        {
            bool isSharedBase = classId == SharedBaseTypeId();
            return (isSharedBase ? true : IsKindOfBase((CJObjectBase*)control, classId));
        }
    }

    internal static void WriteHiCadCamProjectControlViewClassIds(VJHiCadCamProjectControl* control, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, HiCadCamProjectControlViewTypeId());
        AddClassId(rContainer, PluginTypeId());
        AddClassId(rContainer, SharedBaseTypeId());
        WriteBaseClassIds((CJObjectBase*)control, rContainer);
    }

    internal static uint GetRefreshCadCamDataMessageClassId(CJMsgHiRefreshCadCamData* message)
    {
        return RefreshCadCamDataMessageTypeId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRefreshCadCamDataMessageClass(CJMsgHiRefreshCadCamData* message, uint classId)
    {
        if (classId == RefreshCadCamDataMessageTypeId())
        {
            return true;
        }
        return IsKindOfBase((CJObjectBase*)message, classId);
    }

    internal static void WriteRefreshCadCamDataMessageClassIds(CJMsgHiRefreshCadCamData* message, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, RefreshCadCamDataMessageTypeId());
        WriteBaseClassIds((CJObjectBase*)message, rContainer);
    }

    internal static void ReleaseRefreshCadCamDataMessage(CJMsgHiRefreshCadCamData* message)
    {
        ReleaseBaseObject((CJObjectBase*)message);
    }

    /// <summary>
    /// Stores the context pointer as a 32-bit int in word 7 of the handler. The handler does not
    /// take ownership of the context, and nothing here frees it.
    /// </summary>
    internal static void SetWGExportContext(AbstractJHiWGExportHandler* handler, JHiWGExportContext* context)
    {
        *((int*)handler + 7) = (int)context;
    }

    /// <summary>
    /// Word 0 of the cache points to the item list set up by CreateTriangleMeshExportCache, and
    /// words 1 and 2 of that list are the first and end addresses. A null list or a null first
    /// address both give 0.
    /// </summary>
    internal static int GetTriangleMeshExportCount(TriangleMeshExportCache* cache)
    {
        uint itemsAddress = (uint)*((int*)cache);
        if (itemsAddress != 0)
        {
            std.TriangleMeshItemList* items = (std.TriangleMeshItemList*)itemsAddress;
            uint first = (uint)*((int*)items + 1);
            if (first != 0)
            {
                // The byte span is divided by 12. For example, first 0x1000 and end 0x1018 span 24
                // bytes, which gives 2 items.
                return (*((int*)items + 2) - (int)first) / 12;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Checks CadCamProjectControl, then the view, Plugin and SharedBase, which are the four IDs
    /// WriteCadCamProjectControlClassIds adds, before the base fallback.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCadCamProjectControlClass(CJHiCadCamProjectControl* control, uint classId)
    {
        if (classId == CadCamProjectControlTypeId())
        {
            return true;
        }
        if (classId == HiCadCamProjectControlViewTypeId())
        {
            return true;
        }
        else
        {
            if (classId == PluginTypeId())
            {
                return true;
            }
            else
            {
                bool isSharedBase = classId == SharedBaseTypeId();
                return (isSharedBase ? true : IsKindOfBase((CJObjectBase*)control, classId));
            }
        }
    }

    internal static void WriteCadCamProjectControlClassIds(CJHiCadCamProjectControl* control, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, CadCamProjectControlTypeId());
        AddClassId(rContainer, HiCadCamProjectControlViewTypeId());
        AddClassId(rContainer, PluginTypeId());
        AddClassId(rContainer, SharedBaseTypeId());
        WriteBaseClassIds((CJObjectBase*)control, rContainer);
    }

    /// <summary>
    /// Words 20 and 21 are the first and end addresses of an array of 4-byte entries, and a zero
    /// first address means empty.
    /// </summary>
    internal static int GetCadCamProjectControlItemCount(CJHiCadCamProjectControl* control)
    {
        uint first = (uint)*((int*)control + 20);
        if (first != 0)
        {
            // The shift by 2 divides by 4. For example, first 0x2000 and end 0x2010 span 16 bytes,
            // which gives 4 entries.
            return (*((int*)control + 21) - (int)first) >> 2;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Reads a single byte at byte offset 116, and any nonzero value counts as set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCadCamProjectControlFlagSet(CJHiCadCamProjectControl* control)
    {
        return *((byte*)control + 116) != 0;
    }

    /// <summary>
    /// Word 31 must already hold an allocated GCHandle, because converting a zero value throws. The
    /// serializer is created on first use and then kept as that handle's target, so later calls
    /// return the same instance.
    /// </summary>
    internal static CCProjectSerializer GetProjectSerializer(CJHiCadCamProjectControl* control)
    {
        System.IntPtr intPtr;
        GCHandle gCHandle;
        CCProjectSerializer serializer;
        intPtr = new System.IntPtr(*((int*)control + 31));
        gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        // Only an empty target gets a new serializer, so one that is already stored is never
        // replaced.
        if ((gCHandle.Target == null))
        {
            serializer = new CCProjectSerializer();
            intPtr = new System.IntPtr(*((int*)control + 31));
            gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
            gCHandle.Target = serializer;
        }
        // The handle is read from the slot again and its current target is returned, which is
        // either the existing serializer or the one just stored.
        intPtr = new System.IntPtr(*((int*)control + 31));
        gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (CCProjectSerializer)gCHandle.Target;
    }

    /// <summary>
    /// Wraps the handler itself and cadCamIO in a ProgressForwarder and stores it as the target of
    /// the GCHandle in word 2, which must already be allocated. Word 1 is then set to mode 0, which
    /// ReportProgress reads.
    /// </summary>
    internal static void InitializeProgressHandler(NewCadCamProgressHandler* handler, CadCamModelIO cadCamIO)
    {
        System.IntPtr intPtr;
        HiLib.ProgressForwarder forwarder = new HiLib.ProgressForwarder((HiLib.IProgressEventHandler*)handler, cadCamIO);
        intPtr = new System.IntPtr(*((int*)handler + 2));
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = forwarder;
        *((int*)handler + 1) = 0;
    }

    /// <summary>
    /// Disposes whatever the word-2 handle targets and skips null. The cast throws if the target is
    /// not IDisposable. The target is not cleared, so the handle still references the disposed
    /// object until FreeProgressHandlerHandle runs.
    /// </summary>
    internal static void DisposeProgressTarget(NewCadCamProgressHandler* handler)
    {
        System.IntPtr intPtr;
        System.IDisposable disposable;
        intPtr = new System.IntPtr(*((int*)handler + 2));
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        disposable = (System.IDisposable)gCHandle.Target;
        if (disposable != null)
        {
            disposable.Dispose();
        }
    }

    /// <summary>
    /// Stores the forwarder in the same way as InitializeProgressHandler, but also puts
    /// restorationCount in word 4 and 1 in word 5, and sets mode 2. The dialog pointer in word 3
    /// must be valid, because it is used right away.
    /// </summary>
    internal static void InitializeProgressHandlerWithRestoration(NewCadCamProgressHandler* handler, int restorationCount, CadCamModelIO cadCamModelIO)
    {
        System.IntPtr intPtr;
        HiLib.ProgressForwarder forwarder = new HiLib.ProgressForwarder((HiLib.IProgressEventHandler*)handler, cadCamModelIO);
        intPtr = new System.IntPtr(*((int*)handler + 2));
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = forwarder;
        *((int*)handler + 4) = restorationCount;
        *((int*)handler + 5) = 1;
        *((int*)handler + 1) = 2;
        // Starts the dialog with 1000 passed to SetProgressValue and 800 to SetProgressPosition,
        // so mode-2 reports continue upward from 800.
        SetProgressValue((QProgressDialog*)*((int*)handler + 3), 1000);
        SetProgressPosition((QProgressDialog*)*((int*)handler + 3), 800);
    }

    /// <summary>
    /// Does the same work as DisposeProgressTarget: it disposes the word-2 target if there is one
    /// and leaves the handle allocated.
    /// </summary>
    internal static void DisposeProgressHandlerTarget(NewCadCamProgressHandler* handler)
    {
        System.IntPtr intPtr;
        System.IDisposable disposable;
        intPtr = new System.IntPtr(*((int*)handler + 2));
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        disposable = (System.IDisposable)gCHandle.Target;
        if (disposable != null)
        {
            disposable.Dispose();
        }
    }

    /// <summary>
    /// Maps a count onto the dialog in word 3 according to the mode in word 1. Modes 0 and 1 reset
    /// the value to totalCount * 5 on each call, mode 2 moves only the position, and any other mode
    /// does nothing.
    /// </summary>
    internal static void ReportProgress(NewCadCamProgressHandler* handler, int currentProgress, int totalCount)
    {
        int mode = *((int*)handler + 1);
        QProgressDialog* dialog = (QProgressDialog*)*((int*)handler + 3);
        switch (mode)
        {
            // The position is twice the current count. For example, with totalCount 10 and
            // currentProgress 3, the value is 50 and the position is 6, so a full pass reaches 20
            // of 50.
            case 0:
            {
                SetProgressValue(dialog, totalCount * 5);
                SetProgressPosition(dialog, currentProgress << 1);
                break;
            }
            // Addition binds tighter than the shift, so the position is (currentProgress +
            // totalCount) * 2. For example, 3 of 10 gives (3+10)*2 = 26 of 50, which places this
            // pass between 20 and 40.
            case 1:
            {
                SetProgressValue(dialog, totalCount * 5);
                SetProgressPosition(dialog, currentProgress + totalCount << 1);
                break;
            }
            // Computes current/total * 200 * word5 / word4 + 800. For example, 5 of 10 with word 5
            // = 1 and restorationCount 2 gives 0.5*200*1/2+800 = 850. A zero totalCount or word 4
            // makes the ratio non-finite, so both must be positive.
            case 2:
            {
                SetProgressPosition(dialog, (int)((float)((double)(float)currentProgress / (double)(float)totalCount) * 200.0 * (float)(*((int*)handler + 5)) / (float)(*((int*)handler + 4)) + 800.0));
                break;
            }
        }
    }

    /// <summary>
    /// Returns whatever pointer word 28 holds, zero included, so callers must check for null.
    /// </summary>
    internal static CJHiDataCadCamSurfaceModel* GetCadCamSurfaceModel(CJHiCadCamProjectControl* control)
    {
        return (CJHiDataCadCamSurfaceModel*)*((int*)control + 28);
    }

    internal static void FreeProgressHandlerHandle(NewCadCamProgressHandler* handler)
    {
        // Byte offset 8 is the same slot as *((int*)handler + 2) read by the other progress
        // methods.
        // Free throws on a zero or already freed handle, so this runs once, after any Dispose
        // call. Zeroing the slot makes later conversions of it throw instead of reaching a
        // recycled handle.
        ProgressForwarderHandle* handle = (ProgressForwarderHandle*)((byte*)handler + 8);
        System.IntPtr intPtr;
        intPtr = new System.IntPtr(*(int*)handle);
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// ApplyWagCase runs first, and only then is word 32 read and passed to GetOffsetBase.
    /// </summary>
    internal static int ApplyWagCaseAndGetOffset(CJHiCadCamProjectControl* control, [MarshalAs(UnmanagedType.U1)] bool wagCase)
    {
        ApplyWagCase(control, wagCase);
        // Adds a fixed 1048576 to the base. For example, a base of 10 returns 1048586.
        return GetOffsetBase(*((int*)control + 32)) + 1048576;
    }

    /// <summary>
    /// Assignment-style copy. Word 0 is copied by value, but for words 1 and 2 only the strings
    /// behind the GCHandles move into destination's own handles. Copying the handle values would
    /// leave two items sharing one handle, and freeing it through either would strand the other.
    /// Both items must already hold allocated handles. Returns destination so copies can chain.
    /// </summary>
    internal static _tagTRIANGLEMESH_EXPORT_ITEM* CopyTriangleMeshExportItem(_tagTRIANGLEMESH_EXPORT_ITEM* destination, _tagTRIANGLEMESH_EXPORT_ITEM* source)
    {
        *(int*)destination = *(int*)source;
        System.String secondText;
        System.IntPtr intPtr;
        System.IntPtr intPtr1;
        System.IntPtr intPtr2;
        System.String firstText;
        // When destination and source are the same item, each handle simply receives its own
        // target again, so copying an item onto itself changes nothing.
        intPtr = new System.IntPtr(*((int*)source + 1));
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        firstText = (System.String)gCHandle.Target;
        intPtr1 = new System.IntPtr(*((int*)destination + 1));
        gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr1;
        gCHandle.Target = firstText;
        intPtr2 = new System.IntPtr(*((int*)source + 2));
        gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
        secondText = (System.String)gCHandle.Target;
        intPtr = new System.IntPtr(*((int*)destination + 2));
        gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = secondText;
        return destination;
    }

    /// <summary>
    /// Returns a container around handle 0 when the application has no widget, and otherwise around
    /// that widget's handle. The widget is looked up twice, once for the test and once to read the
    /// handle.
    /// </summary>
    internal static WindowHandleContainer GetMainWindowHandleContainer(CJHiCadCamProjectControl* control)
    {
        System.Int32 handle;
        if ((GetApplicationWidget(*__imp_qApp) != null))
        {
            handle = GetWidgetHandle(GetApplicationWidget(*__imp_qApp));
        }
        else
        {
            handle = 0;
        }
        return new WindowHandleContainer(new System.IntPtr(handle));
    }

    /// <summary>
    /// Allocates a 16-byte item list, zeroes words 1 to 3, and stores the list pointer in word 0 of
    /// cache. It returns cache so the call can be chained. If the allocation fails, word 0 gets
    /// null, which GetTriangleMeshExportCount reports as 0 items.
    /// </summary>
    internal static TriangleMeshExportCache* CreateTriangleMeshExportCache(TriangleMeshExportCache* cache)
    {
        std.TriangleMeshItemList* block;
        std.TriangleMeshItemList* items;
        bool handedOver;
        // Word 0 of the block is left as AllocateMemory returned it. Zeroing word 1 alone is
        // enough for GetTriangleMeshExportCount to report 0 for a new list.
        block = (std.TriangleMeshItemList*)AllocateMemory(16u);
        // handedOver turns true only once the block has been handed to items, so the finally frees
        // it only if something throws before then.
        handedOver = false;
        try
        {
            if ((block != null))
            {
                *((int*)block + 1) = 0;
                *((int*)block + 2) = 0;
                *((int*)block + 3) = 0;
                items = block;
                handedOver = true;
            }
            else
            {
                items = null;
                handedOver = true;
            }
        }
        finally
        {
            if (!(handedOver))
            {
                delete(block);
            }
        }
        *(int*)cache = (int)items;
        return cache;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its value in the slot. Each
    /// allocation stays in the runtime's handle table until FreeGCHandle is called on the same
    /// slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static StringHandle* AllocateGCHandle(StringHandle* handle)
    {
        System.IntPtr intPtr = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
        *(int*)handle = (int)intPtr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. It must run exactly once per AllocateGCHandle, because
    /// freeing a zero or already freed value throws.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static void FreeGCHandle(StringHandle* handle)
    {
        System.IntPtr intPtr;
        intPtr = new System.IntPtr(*(int*)handle);
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Replaces the target of the already allocated handle in place, so the slot value stays the
    /// same and any copy of it sees the new string.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static StringHandle* SetHandleTarget(StringHandle* handle, string text)
    {
        System.IntPtr intPtr;
        intPtr = new System.IntPtr(*(int*)handle);
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = text;
        return handle;
    }

    /// <summary>
    /// Returns null for a handle whose target is empty, and throws on a zero slot or on a target
    /// that is not a string.
    /// </summary>
    internal static System.String GetHandleTarget(StringHandle* handle)
    {
        System.IntPtr intPtr;
        intPtr = new System.IntPtr(*(int*)handle);
        GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (System.String)gCHandle.Target;
    }

    /// <summary>
    /// Each component is read just before its own write, so destination and source may be the same
    /// memory.
    /// </summary>
    internal static HiLib.Geometry.Vector3F* CopyFloatVector3(HiLib.Geometry.Vector3F* destination, HiLib.Geometry.Point3F* source)
    {
        *(float*)destination = *(float*)source;
        *((float*)destination + 1) = *((float*)source + 1);
        *((float*)destination + 2) = *((float*)source + 2);
        return destination;
    }
}
