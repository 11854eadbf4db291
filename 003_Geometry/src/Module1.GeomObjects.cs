/*
 * Works on native objects through raw pointers at fixed byte offsets: three-float point
 * arithmetic, a translation that moves a geometry buffer's points together with its stored box,
 * size and release helpers for begin/end vectors, GCHandle slot helpers, and one class-identity
 * triple per object type. Every IsKindOf here accepts its own id and at most one further id
 * directly, and passes any other id to IsKindOfBase. The matching WriteClassIds adds exactly those
 * ids, own id first, and then calls WriteBaseClassIds. Addresses are read and written as 32-bit
 * integers throughout. The point helpers return their result pointer so calls nest, and FreeHandle
 * zeroes its slot after freeing.
 */
using System;
using HiLib.Geometry;
using HiLib.GeomObjects;
using std;
internal unsafe partial class Module1{
    /// <summary>
    /// Adds the points component by component and returns result, so calls can be nested. For
    /// example, (1,2,3) plus (4,5,6) gives (5,7,9). The three floats sit at byte offsets 0, 4 and
    /// 8. result is cleared before the inputs are read, so it must not be the same point as left or
    /// right.
    /// </summary>
    internal static Pnt3dSingle* Add(Pnt3dSingle* left, Pnt3dSingle* result, Pnt3dSingle* right){
        *((float*)result + 0) = default;
        *((float*)result + 1) = default;
        *((float*)result + 2) = default;
        *((float*)result + 0) = *((float*)right + 0) + *((float*)left + 0);
        *((float*)result + 1) = *((float*)right + 1) + *((float*)left + 1);
        *((float*)result + 2) = *((float*)right + 2) + *((float*)left + 2);
        // The three zero stores change the outcome only when result aliases an input: Add(p, p, q)
        // with p (1,2,3) and q (4,5,6) clears p first and so yields (4,5,6), not (5,7,9).
        return result;
    }

    /// <summary>
    /// Computes left minus right, component by component. For example, (5,7,9) minus (4,5,6) gives
    /// (1,2,3). result is cleared first, so it must not be the same point as either input.
    /// </summary>
    internal static Pnt3dSingle* Subtract(Pnt3dSingle* left, Pnt3dSingle* result, Pnt3dSingle* right){
        *((float*)result + 0) = default;
        *((float*)result + 1) = default;
        *((float*)result + 2) = default;
        *((float*)result + 0) = *((float*)left + 0) - *((float*)right + 0);
        *((float*)result + 1) = *((float*)left + 1) - *((float*)right + 1);
        *((float*)result + 2) = *((float*)left + 2) - *((float*)right + 2);
        // Operand order decides the sign: Subtract(a, r, b) is a minus b, and swapping left and
        // right gives the negation of that, the same as passing it through Negate.
        return result;
    }

    /// <summary>
    /// Multiplies each component by the value factor points to. For example, (1,2,3) scaled by 2
    /// gives (2,4,6). result is cleared first, so it must not overlap point or the float behind
    /// factor.
    /// </summary>
    internal static Pnt3dSingle* Scale(Pnt3dSingle* point, Pnt3dSingle* result, float* factor){
        *((float*)result + 0) = default;
        *((float*)result + 1) = default;
        *((float*)result + 2) = default;
        *((float*)result + 0) = *factor * *((float*)point + 0);
        *((float*)result + 1) = *((float*)point + 1) * *factor;
        *((float*)result + 2) = *((float*)point + 2) * *factor;
        // Each product reads *factor again, so if factor pointed at result's x, the zeroing would
        // turn it into 0 and all three components would come out 0.
        return result;
    }

    /// <summary>
    /// Flips the sign of each component. For example, (1,-2,3) becomes (-1,2,-3). result is cleared
    /// first, so it must not be the same point as point.
    /// </summary>
    internal static Pnt3dSingle* Negate(Pnt3dSingle* point, Pnt3dSingle* result){
        *((float*)result + 0) = default;
        *((float*)result + 1) = default;
        *((float*)result + 2) = default;
        *((float*)result + 0) = -*((float*)point + 0);
        *((float*)result + 1) = -*((float*)point + 1);
        *((float*)result + 2) = -*((float*)point + 2);
        // Called in place, the zeroing runs before the reads, so Negate(p, p) leaves all three
        // components as negative zero whatever p held.
        return result;
    }

    /// <summary>
    /// The object is never read; the id depends only on which overload is chosen.
    /// </summary>
    internal static UInt32 GetClassId(BaseObject* obj){
        // BaseObjectClassId gives 0x11C; ProcessAttribute's IsKindOf and WriteClassIds also use
        // this id, as their second one.
        return BaseObjectClassId();
    }

    /// <summary>
    /// MarshalAs U1 passes the bool to native callers as one byte, 1 or 0, instead of the default
    /// four-byte Win32 BOOL; every IsKindOf overload here carries the same attribute.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(BaseObject* obj, UInt32 classId){
        // The own id is answered before obj is used, so this path returns true even for a null
        // obj.
        if (classId == BaseObjectClassId()){
            return true;
        }
        
        // The pointer cast only reinterprets the address; obj must start with the layout
        // IsKindOfBase reads as a CJObjectBase.
        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    /// <summary>
    /// Writes the own id first, then lets WriteBaseClassIds add the rest. The ids written here
    /// must match the ids IsKindOf accepts outright, so change both together.
    /// </summary>
    internal static void WriteClassIds(BaseObject* obj, ClassIdContainer* rContainer){
        // The own id is added before WriteBaseClassIds runs, the same order every WriteClassIds
        // overload in this file keeps.
        AddClassId(rContainer, BaseObjectClassId());
        // obj is passed on only here, through the same reinterpreting cast IsKindOf uses.
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    /// <summary>
    /// Moves every point of the buffer by the vector and shifts the stored bounding box by the same
    /// amount, so the box still encloses the points without being recomputed. The box minimum sits
    /// at byte offsets 4, 8 and 12 and the maximum at 16, 20 and 24. For example, a minimum of
    /// (0,0,0) and a maximum of (1,1,1) moved by (2,0,0) become (2,0,0) and (3,1,1). If the point
    /// vector has a null begin or holds no whole point, neither the points nor the box change.
    /// </summary>
    internal static void Translate(GeometryBuffer* buffer, Vector3F* vTranslation){
        // The point vector lives 32 bytes into the buffer, with its begin address at +4 and its
        // end address at +8. Addresses are read as 32-bit integers, so this layout holds only in a
        // 32-bit process.
        vectorPoint* points = (vectorPoint*)((byte*)buffer + 32);
        // The begin address is read as UInt32 for the null test and cast back to Int32 for the
        // byte span below, so both use the same 32 bits.
        UInt32 first = (UInt32)(*(Int32*)((byte*)points + 4));
        // The point count is the byte span divided by the 12-byte point size. For example, a begin
        // of 1000 and an end of 1036 give 3 points.
        if (first != 0 && (*(Int32*)((byte*)points + 8) - (Int32)first) / 12 > 0){
            // The box update below depends only on the outer test, so a non-empty vector whose
            // GetPointCount is 0 or below still has its box shifted while no point moves.
            Int32 index = 0;
            // The loop runs up to GetPointCount rather than the vector size, and it reads that
            // count again after every point.
            if (0 < GetPointCount(buffer)){
                // offset is added to the begin address as an Int32, so each point address is
                // formed in 32-bit arithmetic like every other address here.
                Int32 offset = 0;
                // A do-while fits only because the test just above has shown GetPointCount above 0
                // before the first pass runs.
                do{
                    // Worked pass: a begin of 1000, an end of 1036 and a GetPointCount of 3 give
                    // indices 0, 1 and 2 at addresses 1000, 1012 and 1024, each index below the
                    // size of 3.
                    UInt32 begin = (UInt32)(*(Int32*)((byte*)points + 4));
                    // This check runs on every pass because the loop bound comes from
                    // GetPointCount, not from the vector. An index at or past the vector's size is
                    // reported as an invalid parameter before anything is written.
                    if (begin == 0 || (UInt32)index >= (UInt32)((*(Int32*)((byte*)points + 8) - (Int32)begin) / 12)){
                        // This is the C runtime's invalid-parameter report; the test above sends a
                        // null begin here in the same way as an index at or past the vector's
                        // size.
                        _invalid_parameter_noinfo();
                    }
                    
                    // offset grows by 12 per point, so it always equals index times 12 from the
                    // vector's begin. The begin is read again on each pass.
                    Pnt3dSingle* point = (Pnt3dSingle*)(offset + *(Int32*)((byte*)points + 4));
                    *((float*)point + 0) = *((float*)point + 0) + *((float*)vTranslation + 0);
                    *((float*)point + 1) = *((float*)point + 1) + *((float*)vTranslation + 1);
                    *((float*)point + 2) = *((float*)vTranslation + 2) + *((float*)point + 2);
                    // Both counters advance only after the point has been written, so the loop
                    // test below compares the next index with a freshly read GetPointCount.
                    index = index + 1;
                    // This 12 and the 12 in the span division above must agree, since one forms
                    // the point address and the other the point count.
                    offset = offset + 12;
                } while (index < GetPointCount(buffer));
            }
            
            *(float*)((byte*)buffer + 4) = *((float*)vTranslation + 0) + *(float*)((byte*)buffer + 4);
            *(float*)((byte*)buffer + 8) = *(float*)((byte*)buffer + 8) + *((float*)vTranslation + 1);
            *(float*)((byte*)buffer + 12) = *(float*)((byte*)buffer + 12) + *((float*)vTranslation + 2);
            *(float*)((byte*)buffer + 16) = *(float*)((byte*)buffer + 16) + *((float*)vTranslation + 0);
            *(float*)((byte*)buffer + 20) = *((float*)vTranslation + 1) + *(float*)((byte*)buffer + 20);
            *(float*)((byte*)buffer + 24) = *((float*)vTranslation + 2) + *(float*)((byte*)buffer + 24);
        }
        
    }

    /// <summary>
    /// Copies the box minimum, stored as three floats at byte offsets 4, 8 and 12 of the mesh.
    /// Because the values are copied, later changes to the mesh do not reach result.
    /// </summary>
    internal static Vector3F* GetBoundsMin(SurfaceMesh* mesh, Vector3F* result){
        *((float*)result + 0) = *(float*)((byte*)mesh + 4);
        *((float*)result + 1) = *(float*)((byte*)mesh + 8);
        *((float*)result + 2) = *(float*)((byte*)mesh + 12);
        // Offsets 4, 8 and 12 are the same ones Translate shifts as a GeometryBuffer's box
        // minimum.
        return result;
    }

    /// <summary>
    /// Copies the box maximum, stored as three floats at byte offsets 16, 20 and 24, directly after
    /// the minimum.
    /// </summary>
    internal static Vector3F* GetBoundsMax(SurfaceMesh* mesh, Vector3F* result){
        *((float*)result + 0) = *(float*)((byte*)mesh + 16);
        *((float*)result + 1) = *(float*)((byte*)mesh + 20);
        *((float*)result + 2) = *(float*)((byte*)mesh + 24);
        // Together with GetBoundsMin this yields the box extent through Subtract: a minimum of
        // (2,0,0) and a maximum of (3,1,1) give (1,1,1).
        return result;
    }

    /// <summary>
    /// Returns the element count for a vector of 12-byte elements, computed as (end - begin) / 12,
    /// with begin at +4 and end at +8. A null begin means an empty vector and gives 0 without
    /// reading end. For example, 1000 and 1036 give 3.
    /// </summary>
    internal static UInt32 Size(vectorbase* vector){
        // Begin at +4 and end at +8 are the same offsets Translate reads from its point vector,
        // and the element size is the same 12 bytes.
        UInt32 first = (UInt32)(*(Int32*)((byte*)vector + 4));
        if (first == 0){
            return 0;
        }
        else{
            // The division works on a signed Int32 and truncates, so only whole elements count: a
            // 40-byte span gives 3.
            return (UInt32)((*(Int32*)((byte*)vector + 8) - (Int32)first) / 12);
        }
    }

    /// <summary>
    /// Deletes the float storage if there is any, then zeroes begin, end and the slot at +12 so the
    /// vector reads as empty. A second Release then finds a null begin and deletes nothing.
    /// </summary>
    internal static void Release(vectorFloat* vector){
        // This is the same begin test Size makes, so once Release has run, Size(vectorFloat*) on
        // this vector returns 0.
        UInt32 first = (UInt32)(*(Int32*)((byte*)vector + 4));
        if (first != 0){
            // Only the begin address goes to delete; end and the +12 slot are not read before they
            // are zeroed below.
            delete((void*)first);
        }
        
        *(Int32*)((byte*)vector + 4) = 0;
        *(Int32*)((byte*)vector + 8) = 0;
        *(Int32*)((byte*)vector + 12) = 0;
    }

    /// <summary>
    /// Returns the float count: the byte span shifted right by 2, which divides it by the 4-byte
    /// float size. For example, a begin of 1000 and an end of 1016 give 4. A null begin gives 0.
    /// </summary>
    internal static UInt32 Size(vectorFloat* vector){
        UInt32 first = (UInt32)(*(Int32*)((byte*)vector + 4));
        // A null begin gives 0 without reading end, as in the 12-byte Size overload.
        if (first == 0)
        {
            return 0;
        }
        else
        {
            // Subtraction binds tighter than >>, so the whole span is shifted: 1016 minus 1000 is
            // 16, and 16 >> 2 is 4.
            return (UInt32)(*(Int32*)((byte*)vector + 8) - (Int32)first >> 2);
        }
    }

    /// <summary>
    /// PointcloudClassId gives 0x11D; as in every GetClassId here, the overload alone picks the id
    /// and obj is not read.
    /// </summary>
    internal static UInt32 GetClassId(Pointcloud* obj){
        return PointcloudClassId();
    }

    /// <summary>
    /// The same one-byte bool marshaling as the BaseObject overload.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(Pointcloud* obj, UInt32 classId){
        if (classId == PointcloudClassId()){
            return true;
        }

        // ContainerObject's id is accepted directly, so IsKindOf with 0x11E is true for a
        // Pointcloud without IsKindOfBase being called.
        if (classId == ContainerObjectClassId()){
            return true;
        }
        else{
            // Only ids other than 0x11D and 0x11E reach IsKindOfBase.
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    /// <summary>
    /// Writes the same two ids that IsKindOf accepts outright, own id first, before the base object
    /// handle.
    /// </summary>
    internal static void WriteClassIds(Pointcloud* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, PointcloudClassId());
        AddClassId(rContainer, ContainerObjectClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    /// <summary>
    /// ContainerObjectClassId gives 0x11E, the id four types in this file accept.
    /// </summary>
    internal static UInt32 GetClassId(ContainerObject* obj){
        return ContainerObjectClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ContainerObject* obj, UInt32 classId){
        // Pointcloud, BooleanField and IndexField accept this same id directly as their second
        // one, so a query with 0x11E is true for all four types.
        if (classId == ContainerObjectClassId()){
            return true;
        }
        
        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(ContainerObject* obj, ClassIdContainer* rContainer){
        // A ContainerObject writes only its own id before the base ids, matching the single direct
        // test in its IsKindOf.
        AddClassId(rContainer, ContainerObjectClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    /// <summary>
    /// The slot holds a GCHandle as a 32-bit integer. Freeing it releases the project to the
    /// collector. The slot is then zeroed, so a later conversion of it throws
    /// InvalidOperationException instead of reaching a freed handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeHandle(ProjectHandle* handle){
        // The slot's Int32 becomes an IntPtr; the conversion on the next line throws
        // InvalidOperationException when that value is 0.
        IntPtr pointer = new IntPtr(*(Int32*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        // Free acts on the handle, not on the slot; gcHandle is a struct copy, so the slot keeps
        // the old integer until the zero store below.
        gcHandle.Free();
        *(Int32*)handle = 0;
    }

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over this helper rather than into it, as on the
    /// FreeHandle overloads.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static ProjectHandle* Assign(ProjectHandle* handle, Norvalin.Isa.Domain.CadCam.CCProject project){
        // The slot must already hold a live handle; Assign changes only that handle's target and
        // leaves the integer in the slot as it was.
        IntPtr pointer = new IntPtr(*(Int32*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        // Setting Target makes the handle keep project reachable in place of the previous target;
        // a null project clears it, and GetProject then returns null.
        gcHandle.Target = project;
        // Returning handle lets a caller use the assigned slot within the same expression.
        return handle;
    }

    /// <summary>
    /// Returns the handle's current target. A cleared target yields null, and a target that is not
    /// a CCProject throws InvalidCastException.
    /// </summary>
    internal static Norvalin.Isa.Domain.CadCam.CCProject GetProject(ProjectHandle* handle){
        // GetProject only reads: the handle stays in the slot and still has to be released through
        // FreeHandle.
        IntPtr pointer = new IntPtr(*(Int32*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        // The target is read at the time of the call, so a later Assign changes what a new call
        // returns, not an object already returned.
        return (Norvalin.Isa.Domain.CadCam.CCProject)gcHandle.Target;
    }

    /// <summary>
    /// Follows the same rule as the project handle: the slot is zeroed after Free, so it cannot be
    /// freed twice through the same slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeHandle(DictionaryHandle* handle){
        // The same steps as the ProjectHandle overload, here for a DictionaryHandle slot.
        IntPtr pointer = new IntPtr(*(Int32*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        // Freeing twice through this slot is prevented by the zero store after this call, not by
        // Free itself.
        gcHandle.Free();
        *(Int32*)handle = 0;
    }

    /// <summary>
    /// Follows the same rule as the project handle: the slot is zeroed after Free.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeHandle(ParameterDictionaryHandle* handle){
        // The same steps again, for a ParameterDictionaryHandle slot.
        IntPtr pointer = new IntPtr(*(Int32*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        // Without the zero store that follows, the slot would still hold the freed handle's
        // integer and a second call would reach it.
        gcHandle.Free();
        *(Int32*)handle = 0;
    }

    /// <summary>
    /// ProjectAttributeManagerClassId gives 0x11F.
    /// </summary>
    internal static UInt32 GetClassId(ProjectAttributeManager* obj){
        return ProjectAttributeManagerClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ProjectAttributeManager* obj, UInt32 classId){
        if (classId == ProjectAttributeManagerClassId()){
            return true;
        }
        
        // ZMapOptionsAttribute also accepts LayersForABCAttribute's id, so a query with 0x120 is
        // true for three types: this one, ZMapOptionsAttribute and LayersForABCAttribute.
        if (classId == LayersForABCAttributeClassId()){
            return true;
        }
        else{
            // The extra id is matched by value only; LayersForABCAttribute's own IsKindOf is not
            // consulted, so any further ids come only through IsKindOfBase.
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(ProjectAttributeManager* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, ProjectAttributeManagerClassId());
        // The second id, kept in step with the second test in IsKindOf above; changing one without
        // the other makes the written list and the answers disagree.
        AddClassId(rContainer, LayersForABCAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(LayersForABCAttribute* obj){
        return LayersForABCAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(LayersForABCAttribute* obj, UInt32 classId){
        if (classId == LayersForABCAttributeClassId()){
            return true;
        }
        
        // LayersForABCAttribute accepts only its own id directly and passes everything else to
        // IsKindOfBase.
        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(LayersForABCAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, LayersForABCAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    /// <summary>
    /// ZMapOptionsAttributeClassId gives 0x121.
    /// </summary>
    internal static UInt32 GetClassId(ZMapOptionsAttribute* obj){
        return ZMapOptionsAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ZMapOptionsAttribute* obj, UInt32 classId){
        if (classId == ZMapOptionsAttributeClassId()){
            return true;
        }
        
        // The same second id as ProjectAttributeManager.
        if (classId == LayersForABCAttributeClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(ZMapOptionsAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, ZMapOptionsAttributeClassId());
        AddClassId(rContainer, LayersForABCAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    /// <summary>
    /// AbsZMapAttributeClassId gives 0x122.
    /// </summary>
    internal static UInt32 GetClassId(AbsZMapAttribute* obj){
        return AbsZMapAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(AbsZMapAttribute* obj, UInt32 classId){
        if (classId == AbsZMapAttributeClassId()){
            return true;
        }
        
        // AbsZMapAttribute and SimpleTransRotAttribute both take SimpleTransAttribute's id, 0x123,
        // as their second.
        if (classId == SimpleTransAttributeClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(AbsZMapAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, AbsZMapAttributeClassId());
        AddClassId(rContainer, SimpleTransAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(SimpleTransAttribute* obj){
        return SimpleTransAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(SimpleTransAttribute* obj, UInt32 classId){
        // SimpleTransAttribute itself accepts only 0x123 directly.
        if (classId == SimpleTransAttributeClassId()){
            return true;
        }
        
        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(SimpleTransAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, SimpleTransAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(SimpleTransRotAttribute* obj){
        return SimpleTransRotAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(SimpleTransRotAttribute* obj, UInt32 classId){
        if (classId == SimpleTransRotAttributeClassId()){
            return true;
        }
        
        // A query with 0x123 returns true here before IsKindOfBase is called, just as for
        // AbsZMapAttribute.
        if (classId == SimpleTransAttributeClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(SimpleTransRotAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, SimpleTransRotAttributeClassId());
        AddClassId(rContainer, SimpleTransAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    /// <summary>
    /// ABCGTransAttributeClassId gives 0x125.
    /// </summary>
    internal static UInt32 GetClassId(ABCGTransAttribute* obj){
        return ABCGTransAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ABCGTransAttribute* obj, UInt32 classId){
        if (classId == ABCGTransAttributeClassId()){
            return true;
        }
        
        // Among these overloads only ABCGTransAttribute takes CoatingFunctionAttribute's id,
        // 0x126, as its second.
        if (classId == CoatingFunctionAttributeClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(ABCGTransAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, ABCGTransAttributeClassId());
        AddClassId(rContainer, CoatingFunctionAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(CoatingFunctionAttribute* obj){
        return CoatingFunctionAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(CoatingFunctionAttribute* obj, UInt32 classId){
        // CoatingFunctionAttribute accepts only its own id directly.
        if (classId == CoatingFunctionAttributeClassId()){
            return true;
        }

        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(CoatingFunctionAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, CoatingFunctionAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(AbsCompensationAttribute* obj){
        return AbsCompensationAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(AbsCompensationAttribute* obj, UInt32 classId){
        if (classId == AbsCompensationAttributeClassId()){
            return true;
        }
        
        // AbsCompensationAttribute accepts CompensationBase's id, 0x128, directly as its second.
        if (classId == CompensationBaseClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(AbsCompensationAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, AbsCompensationAttributeClassId());
        // Written second, matching the CompensationBase test in IsKindOf.
        AddClassId(rContainer, CompensationBaseClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(CoatingInfoAttribute* obj){
        return CoatingInfoAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(CoatingInfoAttribute* obj, UInt32 classId){
        if (classId == CoatingInfoAttributeClassId()){
            return true;
        }
        
        // CoatingInfoAttribute takes ABCGAttribute's id, 0x12A, as its second, while ABCGAttribute
        // accepts only its own.
        if (classId == ABCGAttributeClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(CoatingInfoAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, CoatingInfoAttributeClassId());
        AddClassId(rContainer, ABCGAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(ABCGAttribute* obj){
        return ABCGAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ABCGAttribute* obj, UInt32 classId){
        if (classId == ABCGAttributeClassId()){
            return true;
        }

        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(ABCGAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, ABCGAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(UsedsetupAttribute* obj){
        return UsedsetupAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(UsedsetupAttribute* obj, UInt32 classId){
        if (classId == UsedsetupAttributeClassId()){
            return true;
        }
        
        // UsedsetupAttribute answers to ProjectAttributes' id, 0x12C; ProjectAttributes itself
        // accepts only that id directly.
        if (classId == ProjectAttributesClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(UsedsetupAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, UsedsetupAttributeClassId());
        AddClassId(rContainer, ProjectAttributesClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(ProjectAttributes* obj){
        return ProjectAttributesClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ProjectAttributes* obj, UInt32 classId){
        if (classId == ProjectAttributesClassId()){
            return true;
        }
        
        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(ProjectAttributes* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, ProjectAttributesClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(NotchAttribute* obj){
        return NotchAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(NotchAttribute* obj, UInt32 classId){
        if (classId == NotchAttributeClassId()){
            return true;
        }
        
        // NotchAttribute and EdgeDeviationAttribute share AttributeBase's id, 0x12E, as their
        // second.
        if (classId == AttributeBaseClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(NotchAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, NotchAttributeClassId());
        AddClassId(rContainer, AttributeBaseClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(SourceFsAttribute* obj){
        return SourceFsAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(SourceFsAttribute* obj, UInt32 classId){
        if (classId == SourceFsAttributeClassId()){
            return true;
        }
        
        // SourceFsAttribute and AbsTransAttribute both take SpinlayersAttribute's id, 0x130, as
        // their second.
        if (classId == SpinlayersAttributeClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(SourceFsAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, SourceFsAttributeClassId());
        AddClassId(rContainer, SpinlayersAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(SpinlayersAttribute* obj){
        return SpinlayersAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(SpinlayersAttribute* obj, UInt32 classId){
        if (classId == SpinlayersAttributeClassId()){
            return true;
        }
        
        // SpinlayersAttribute accepts only 0x130 directly.
        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(SpinlayersAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, SpinlayersAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(TransAttribute* obj){
        return TransAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(TransAttribute* obj, UInt32 classId){
        if (classId == TransAttributeClassId()){
            return true;
        }
        
        // TransAttribute and SubstrateAttribute both take TransRotAttribute's id, 0x132, as their
        // second; TransRotAttribute accepts only its own.
        if (classId == TransRotAttributeClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(TransAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, TransAttributeClassId());
        AddClassId(rContainer, TransRotAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(TransRotAttribute* obj){
        return TransRotAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(TransRotAttribute* obj, UInt32 classId){
        if (classId == TransRotAttributeClassId()){
            return true;
        }

        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(TransRotAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, TransRotAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    /// <summary>
    /// AbsTransAttributeClassId gives 0x133.
    /// </summary>
    internal static UInt32 GetClassId(AbsTransAttribute* obj){
        return AbsTransAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(AbsTransAttribute* obj, UInt32 classId){
        if (classId == AbsTransAttributeClassId()){
            return true;
        }
        
        // The same second id as SourceFsAttribute.
        if (classId == SpinlayersAttributeClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(AbsTransAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, AbsTransAttributeClassId());
        AddClassId(rContainer, SpinlayersAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(SubstrateAttribute* obj){
        return SubstrateAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(SubstrateAttribute* obj, UInt32 classId){
        if (classId == SubstrateAttributeClassId()){
            return true;
        }
        
        // The same second id as TransAttribute.
        if (classId == TransRotAttributeClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(SubstrateAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, SubstrateAttributeClassId());
        AddClassId(rContainer, TransRotAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(ProcessAttribute* obj){
        return ProcessAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ProcessAttribute* obj, UInt32 classId){
        if (classId == ProcessAttributeClassId()){
            return true;
        }
        
        // ProcessAttribute's second id is BaseObject's, 0x11C, the id GetClassId(BaseObject*)
        // returns.
        if (classId == BaseObjectClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(ProcessAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, ProcessAttributeClassId());
        AddClassId(rContainer, BaseObjectClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(LayerAttribute* obj){
        return LayerAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(LayerAttribute* obj, UInt32 classId){
        if (classId == LayerAttributeClassId()){
            return true;
        }
        
        // LayerAttribute takes BooleanAttribute's id, 0x137, as its second.
        if (classId == BooleanAttributeClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(LayerAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, LayerAttributeClassId());
        AddClassId(rContainer, BooleanAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(BooleanAttribute* obj){
        return BooleanAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(BooleanAttribute* obj, UInt32 classId){
        if (classId == BooleanAttributeClassId()){
            return true;
        }

        // BooleanAttribute accepts only 0x137 directly.
        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(BooleanAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, BooleanAttributeClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(EdgeDeviationAttribute* obj){
        return EdgeDeviationAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(EdgeDeviationAttribute* obj, UInt32 classId){
        if (classId == EdgeDeviationAttributeClassId()){
            return true;
        }
        
        // The same second id as NotchAttribute.
        if (classId == AttributeBaseClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(EdgeDeviationAttribute* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, EdgeDeviationAttributeClassId());
        AddClassId(rContainer, AttributeBaseClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(BooleanField* obj){
        return BooleanFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(BooleanField* obj, UInt32 classId){
        if (classId == BooleanFieldClassId()){
            return true;
        }
        
        // The same second id as Pointcloud: ContainerObject's 0x11E.
        if (classId == ContainerObjectClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(BooleanField* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, BooleanFieldClassId());
        AddClassId(rContainer, ContainerObjectClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(IndexField* obj){
        return IndexFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(IndexField* obj, UInt32 classId){
        if (classId == IndexFieldClassId()){
            return true;
        }
        
        // The same second id as BooleanField.
        if (classId == ContainerObjectClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(IndexField* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, IndexFieldClassId());
        AddClassId(rContainer, ContainerObjectClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(MatrixField* obj){
        return MatrixFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(MatrixField* obj, UInt32 classId){
        if (classId == MatrixFieldClassId()){
            return true;
        }
        
        // MatrixField takes StrField's id, 0x13C, as its second.
        if (classId == StrFieldClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(MatrixField* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, MatrixFieldClassId());
        AddClassId(rContainer, StrFieldClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(StrField* obj){
        return StrFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(StrField* obj, UInt32 classId){
        if (classId == StrFieldClassId()){
            return true;
        }
        
        // StrField accepts only its own id directly.
        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(StrField* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, StrFieldClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(RealField* obj){
        return RealFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(RealField* obj, UInt32 classId){
        if (classId == RealFieldClassId()){
            return true;
        }
        
        // RealField takes RealVectorField's id, 0x13E, as its second.
        if (classId == RealVectorFieldClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(RealField* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, RealFieldClassId());
        AddClassId(rContainer, RealVectorFieldClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(RealVectorField* obj){
        return RealVectorFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(RealVectorField* obj, UInt32 classId){
        if (classId == RealVectorFieldClassId()){
            return true;
        }
        
        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(RealVectorField* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, RealVectorFieldClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(PositionField* obj){
        return PositionFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(PositionField* obj, UInt32 classId){
        if (classId == PositionFieldClassId()){
            return true;
        }
        
        // PositionField takes RealOrdinateField's id, 0x140, as its second.
        if (classId == RealOrdinateFieldClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(PositionField* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, PositionFieldClassId());
        AddClassId(rContainer, RealOrdinateFieldClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(RealOrdinateField* obj){
        return RealOrdinateFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(RealOrdinateField* obj, UInt32 classId){
        if (classId == RealOrdinateFieldClassId()){
            return true;
        }

        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(RealOrdinateField* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, RealOrdinateFieldClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(DerivedField* obj){
        return DerivedFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(DerivedField* obj, UInt32 classId){
        if (classId == DerivedFieldClassId()){
            return true;
        }
        
        // DerivedField takes BaseField's id, 0x142, as its second.
        if (classId == BaseFieldClassId()){
            return true;
        }
        else{
            return IsKindOfBase((CJObjectBase*)obj, classId);
        }
    }

    internal static void WriteClassIds(DerivedField* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, DerivedFieldClassId());
        AddClassId(rContainer, BaseFieldClassId());
        // As in every WriteClassIds here, the base ids come after the two accepted directly.
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(BaseField* obj){
        return BaseFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(BaseField* obj, UInt32 classId){
        if (classId == BaseFieldClassId()){
            return true;
        }

        // BaseField accepts only 0x142 directly.
        return IsKindOfBase((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(BaseField* obj, ClassIdContainer* rContainer){
        AddClassId(rContainer, BaseFieldClassId());
        WriteBaseClassIds((CJObjectBase*)obj, rContainer);
    }

    /// <summary>
    /// OtherFieldClassId gives 0x143; obj is not read.
    /// </summary>
    internal static UInt32 GetClassId(OtherField* obj){
        return OtherFieldClassId();
    }
}
