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
        *((float*)(*(byte**)&result + 4)) = default;
        *((float*)(*(byte**)&result + 8)) = default;
        *((float*)result + 0) = ((float)(*((float*)right + 0) + *((float*)left + 0)));
        *((float*)(*(byte**)&result + 4)) = ((float)(*((float*)(*(byte**)&right + 4)) + *((float*)(*(byte**)&left + 4))));
        *((float*)(*(byte**)&result + 8)) = ((float)(*((float*)(*(byte**)&right + 8)) + *((float*)(*(byte**)&left + 8))));
        return result;
    }

    /// <summary>
    /// Computes left minus right, component by component. For example, (5,7,9) minus (4,5,6) gives
    /// (1,2,3). result is cleared first, so it must not be the same point as either input.
    /// </summary>
    internal static Pnt3dSingle* Subtract(Pnt3dSingle* left, Pnt3dSingle* result, Pnt3dSingle* right){
        *((float*)result + 0) = default;
        *((float*)(*(byte**)&result + 4)) = default;
        *((float*)(*(byte**)&result + 8)) = default;
        *((float*)result + 0) = ((float)(*((float*)left + 0) - *((float*)right + 0)));
        *((float*)(*(byte**)&result + 4)) = ((float)(*((float*)(*(byte**)&left + 4)) - *((float*)(*(byte**)&right + 4))));
        *((float*)(*(byte**)&result + 8)) = ((float)(*((float*)(*(byte**)&left + 8)) - *((float*)(*(byte**)&right + 8))));
        return result;
    }

    /// <summary>
    /// Multiplies each component by the value tVal points to. For example, (1,2,3) scaled by 2
    /// gives (2,4,6). result is cleared first, so it must not overlap point or the float behind
    /// tVal.
    /// </summary>
    internal static Pnt3dSingle* Scale(Pnt3dSingle* point, Pnt3dSingle* result, float* tVal){
        *((float*)result + 0) = default;
        *((float*)(*(byte**)&result + 4)) = default;
        *((float*)(*(byte**)&result + 8)) = default;
        *((float*)result + 0) = ((float)(*tVal * *((float*)point + 0)));
        *((float*)(*(byte**)&result + 4)) = ((float)(*((float*)(*(byte**)&point + 4)) * *tVal));
        *((float*)(*(byte**)&result + 8)) = ((float)(*((float*)(*(byte**)&point + 8)) * *tVal));
        return result;
    }

    /// <summary>
    /// Flips the sign of each component. For example, (1,-2,3) becomes (-1,2,-3). result is cleared
    /// first, so it must not be the same point as point.
    /// </summary>
    internal static Pnt3dSingle* Negate(Pnt3dSingle* point, Pnt3dSingle* result){
        *((float*)result + 0) = default;
        *((float*)(*(byte**)&result + 4)) = default;
        *((float*)(*(byte**)&result + 8)) = default;
        *((float*)result + 0) = -*((float*)point + 0);
        *((float*)(*(byte**)&result + 4)) = -*((float*)(*(byte**)&point + 4));
        *((float*)(*(byte**)&result + 8)) = -*((float*)(*(byte**)&point + 8));
        return result;
    }

    /// <summary>
    /// The object is never read; the id depends only on which overload is chosen.
    /// </summary>
    internal static UInt32 GetClassId(BaseObject* obj){
        return BaseObjectClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(BaseObject* obj, UInt32 classId){
        if (classId == BaseObjectClassId()){
            return true;
        }
        
        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    /// <summary>
    /// Writes the own id first, then lets SetBaseObjectHandle add the rest. The ids written here
    /// must match the ids IsKindOf accepts outright, so change both together.
    /// </summary>
    internal static void WriteClassIds(BaseObject* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, BaseObjectClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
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
        UInt32 first = (UInt32)(*(Int32*)((byte*)points + 4));
        // The point count is the byte span divided by the 12-byte point size. For example, a begin
        // of 1000 and an end of 1036 give 3 points.
        if (first != 0 && (*(Int32*)((byte*)points + 8) - (Int32)first) / 12 > 0){
            Int32 index = 0;
            // The loop runs up to GetPointCount rather than the vector size, and it reads that
            // count again after every point.
            if (0 < GetPointCount(buffer)){
                Vector3F* translationY = (Vector3F*)((byte*)vTranslation + 4);
                Vector3F* translationZ = (Vector3F*)((byte*)vTranslation + 8);
                Int32 offset = 0;
                do{
                    UInt32 begin = (UInt32)(*(Int32*)((byte*)points + 4));
                    // This check runs on every pass because the loop bound comes from
                    // GetPointCount, not from the vector. An index at or past the vector's size is
                    // reported as an invalid parameter before anything is written.
                    if (begin == 0 || (UInt32)index >= (UInt32)((*(Int32*)((byte*)points + 8) - (Int32)begin) / 12)){
                        _invalid_parameter_noinfo();
                    }
                    
                    // offset grows by 12 per point, so it always equals index times 12 from the
                    // vector's begin. The begin is read again on each pass.
                    Pnt3dSingle* point = (Pnt3dSingle*)(offset + *(Int32*)((byte*)points + 4));
                    *((float*)point + 0) = ((float)(*((float*)point + 0) + *((float*)vTranslation + 0)));
                    *((float*)point + 1) = ((float)(*((float*)point + 1) + *(float*)translationY));
                    *((float*)point + 2) = ((float)(*(float*)translationZ + *((float*)point + 2)));
                    index = index + 1;
                    offset = offset + 12;
                } while (index < GetPointCount(buffer));
            }
            
            *((float*)(*(byte**)&buffer + 4)) = ((float)(*((float*)vTranslation + 0) + *((float*)(*(byte**)&buffer + 4))));
            *((float*)(*(byte**)&buffer + 4 + 4)) = ((float)(*((float*)(*(byte**)&buffer + 4 + 4)) + *((float*)(*(byte**)&vTranslation + 4))));
            *((float*)(*(byte**)&buffer + 4 + 8)) = ((float)(*((float*)(*(byte**)&buffer + 4 + 8)) + *((float*)(*(byte**)&vTranslation + 8))));
            *((float*)(*(byte**)&buffer + 16)) = ((float)(*((float*)(*(byte**)&buffer + 16)) + *((float*)vTranslation + 0)));
            *((float*)(*(byte**)&buffer + 16 + 4)) = ((float)(*((float*)(*(byte**)&vTranslation + 4)) + *((float*)(*(byte**)&buffer + 16 + 4))));
            *((float*)(*(byte**)&buffer + 16 + 8)) = ((float)(*((float*)(*(byte**)&vTranslation + 8)) + *((float*)(*(byte**)&buffer + 16 + 8))));
        }
        
    }

    /// <summary>
    /// Copies the box minimum, stored as three floats at byte offsets 4, 8 and 12 of the mesh.
    /// Because the values are copied, later changes to the mesh do not reach result.
    /// </summary>
    internal static Vector3F* GetBoundsMin(SurfaceMesh* mesh, Vector3F* result){
        *((float*)result + 0) = *((float*)(*(byte**)&mesh + 4));
        *((float*)(*(byte**)&result + 4)) = *((float*)(*(byte**)&mesh + 8));
        *((float*)(*(byte**)&result + 8)) = *((float*)(*(byte**)&mesh + 12));
        return result;
    }

    /// <summary>
    /// Copies the box maximum, stored as three floats at byte offsets 16, 20 and 24, directly after
    /// the minimum.
    /// </summary>
    internal static Vector3F* GetBoundsMax(SurfaceMesh* mesh, Vector3F* result){
        *((float*)result + 0) = *((float*)(*(byte**)&mesh + 16));
        *((float*)(*(byte**)&result + 4)) = *((float*)(*(byte**)&mesh + 20));
        *((float*)(*(byte**)&result + 8)) = *((float*)(*(byte**)&mesh + 24));
        return result;
    }

    /// <summary>
    /// Returns the element count for a vector of 12-byte elements, computed as (end - begin) / 12,
    /// with begin at +4 and end at +8. A null begin means an empty vector and gives 0 without
    /// reading end. For example, 1000 and 1036 give 3.
    /// </summary>
    internal static UInt32 Size(vectorbase* vector){
        UInt32 first = (UInt32)(*(Int32*)((byte*)vector + 4));
        Int32 count;
        if (first == 0){
            count = 0;
        }
        else{
            count = (Int32)((*(Int32*)((byte*)vector + 8) - (Int32)first) / 12);
        }
        
        return (UInt32)count;
    }

    /// <summary>
    /// Deletes the float storage if there is any, then zeroes begin, end and the slot at +12 so the
    /// vector reads as empty. A second Release then finds a null begin and deletes nothing.
    /// </summary>
    internal static void Release(vectorFloat* vector){
        UInt32 first = (UInt32)(*(Int32*)((byte*)vector + 4));
        if (first != 0){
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
        Int32 count;
        if (first == 0)
        {
            count = 0;
        }
        else
        {
            count = (*(Int32*)((byte*)vector + 8) - (Int32)first >> 2);
        }
        
        return (UInt32)count;
    }

    internal static UInt32 GetClassId(Pointcloud* obj){
        return PointcloudClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(Pointcloud* obj, UInt32 classId){
        if (classId == PointcloudClassId()){
            return true;
        }

        bool result;        
        if (classId == ContainerObjectClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    /// <summary>
    /// Writes the same two ids that IsKindOf accepts outright, own id first, before the base object
    /// handle.
    /// </summary>
    internal static void WriteClassIds(Pointcloud* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, PointcloudClassId());
        SetHandleFlags(rContainer, ContainerObjectClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(ContainerObject* obj){
        return ContainerObjectClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ContainerObject* obj, UInt32 classId){
        if (classId == ContainerObjectClassId()){
            return true;
        }
        
        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(ContainerObject* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, ContainerObjectClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    /// <summary>
    /// The slot holds a GCHandle as a 32-bit integer. Freeing it releases the project to the
    /// collector. The slot is then zeroed, so a later conversion of it throws
    /// InvalidOperationException instead of reaching a freed handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeHandle(ProjectHandle* handle){
        IntPtr pointer = new IntPtr(*(Int32*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Free();
        *(Int32*)handle = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static ProjectHandle* Assign(ProjectHandle* handle, Norvalin.Isa.Domain.CadCam.CCProject project){
        IntPtr pointer = new IntPtr(*(Int32*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Target = project;
        return handle;
    }

    /// <summary>
    /// Returns the handle's current target. A cleared target yields null, and a target that is not
    /// a CCProject throws InvalidCastException.
    /// </summary>
    internal static Norvalin.Isa.Domain.CadCam.CCProject GetProject(ProjectHandle* handle){
        IntPtr pointer = new IntPtr(*(Int32*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (Norvalin.Isa.Domain.CadCam.CCProject)gcHandle.Target;
    }

    /// <summary>
    /// Follows the same rule as the project handle: the slot is zeroed after Free, so it cannot be
    /// freed twice through the same slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeHandle(DictionaryHandle* handle){
        IntPtr pointer = new IntPtr(*(Int32*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Free();
        *(Int32*)handle = 0;
    }

    /// <summary>
    /// Follows the same rule as the project handle: the slot is zeroed after Free.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeHandle(ParameterDictionaryHandle* handle){
        IntPtr pointer = new IntPtr(*(Int32*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Free();
        *(Int32*)handle = 0;
    }

    internal static UInt32 GetClassId(ProjectAttributeManager* obj){
        return ProjectAttributeManagerClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ProjectAttributeManager* obj, UInt32 classId){
        if (classId == ProjectAttributeManagerClassId()){
            return true;
        }
        
        bool result;
        if (classId == LayersForABCAttributeClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(ProjectAttributeManager* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, ProjectAttributeManagerClassId());
        SetHandleFlags(rContainer, LayersForABCAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(LayersForABCAttribute* obj){
        return LayersForABCAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(LayersForABCAttribute* obj, UInt32 classId){
        if (classId == LayersForABCAttributeClassId()){
            return true;
        }
        
        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(LayersForABCAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, LayersForABCAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(ZMapOptionsAttribute* obj){
        return ZMapOptionsAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ZMapOptionsAttribute* obj, UInt32 classId){
        if (classId == ZMapOptionsAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == LayersForABCAttributeClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(ZMapOptionsAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, ZMapOptionsAttributeClassId());
        SetHandleFlags(rContainer, LayersForABCAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(AbsZMapAttribute* obj){
        return AbsZMapAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(AbsZMapAttribute* obj, UInt32 classId){
        if (classId == AbsZMapAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == SimpleTransAttributeClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(AbsZMapAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, AbsZMapAttributeClassId());
        SetHandleFlags(rContainer, SimpleTransAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(SimpleTransAttribute* obj){
        return SimpleTransAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(SimpleTransAttribute* obj, UInt32 classId){
        if (classId == SimpleTransAttributeClassId()){
            return true;
        }
        
        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(SimpleTransAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, SimpleTransAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(SimpleTransRotAttribute* obj){
        return SimpleTransRotAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(SimpleTransRotAttribute* obj, UInt32 classId){
        if (classId == SimpleTransRotAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == SimpleTransAttributeClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(SimpleTransRotAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, SimpleTransRotAttributeClassId());
        SetHandleFlags(rContainer, SimpleTransAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(ABCGTransAttribute* obj){
        return ABCGTransAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ABCGTransAttribute* obj, UInt32 classId){
        if (classId == ABCGTransAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == CoatingFunctionAttributeClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(ABCGTransAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, ABCGTransAttributeClassId());
        SetHandleFlags(rContainer, CoatingFunctionAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(CoatingFunctionAttribute* obj){
        return CoatingFunctionAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(CoatingFunctionAttribute* obj, UInt32 classId){
        if (classId == CoatingFunctionAttributeClassId()){
            return true;
        }

        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(CoatingFunctionAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, CoatingFunctionAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(AbsCompensationAttribute* obj){
        return AbsCompensationAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(AbsCompensationAttribute* obj, UInt32 classId){
        if (classId == AbsCompensationAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == CompensationBaseClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(AbsCompensationAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, AbsCompensationAttributeClassId());
        SetHandleFlags(rContainer, CompensationBaseClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(CoatingInfoAttribute* obj){
        return CoatingInfoAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(CoatingInfoAttribute* obj, UInt32 classId){
        if (classId == CoatingInfoAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == ABCGAttributeClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(CoatingInfoAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, CoatingInfoAttributeClassId());
        SetHandleFlags(rContainer, ABCGAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(ABCGAttribute* obj){
        return ABCGAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ABCGAttribute* obj, UInt32 classId){
        if (classId == ABCGAttributeClassId()){
            return true;
        }

        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(ABCGAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, ABCGAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(UsedsetupAttribute* obj){
        return UsedsetupAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(UsedsetupAttribute* obj, UInt32 classId){
        if (classId == UsedsetupAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == ProjectAttributesClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(UsedsetupAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, UsedsetupAttributeClassId());
        SetHandleFlags(rContainer, ProjectAttributesClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(ProjectAttributes* obj){
        return ProjectAttributesClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ProjectAttributes* obj, UInt32 classId){
        if (classId == ProjectAttributesClassId()){
            return true;
        }
        
        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(ProjectAttributes* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, ProjectAttributesClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(NotchAttribute* obj){
        return NotchAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(NotchAttribute* obj, UInt32 classId){
        if (classId == NotchAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == AttributeBaseClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(NotchAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, NotchAttributeClassId());
        SetHandleFlags(rContainer, AttributeBaseClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(SourceFsAttribute* obj){
        return SourceFsAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(SourceFsAttribute* obj, UInt32 classId){
        if (classId == SourceFsAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == SpinlayersAttributeClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(SourceFsAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, SourceFsAttributeClassId());
        SetHandleFlags(rContainer, SpinlayersAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(SpinlayersAttribute* obj){
        return SpinlayersAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(SpinlayersAttribute* obj, UInt32 classId){
        if (classId == SpinlayersAttributeClassId()){
            return true;
        }
        
        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(SpinlayersAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, SpinlayersAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(TransAttribute* obj){
        return TransAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(TransAttribute* obj, UInt32 classId){
        if (classId == TransAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == TransRotAttributeClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(TransAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, TransAttributeClassId());
        SetHandleFlags(rContainer, TransRotAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(TransRotAttribute* obj){
        return TransRotAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(TransRotAttribute* obj, UInt32 classId){
        if (classId == TransRotAttributeClassId()){
            return true;
        }

        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(TransRotAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, TransRotAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(AbsTransAttribute* obj){
        return AbsTransAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(AbsTransAttribute* obj, UInt32 classId){
        if (classId == AbsTransAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == SpinlayersAttributeClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(AbsTransAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, AbsTransAttributeClassId());
        SetHandleFlags(rContainer, SpinlayersAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(SubstrateAttribute* obj){
        return SubstrateAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(SubstrateAttribute* obj, UInt32 classId){
        if (classId == SubstrateAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == TransRotAttributeClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(SubstrateAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, SubstrateAttributeClassId());
        SetHandleFlags(rContainer, TransRotAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(ProcessAttribute* obj){
        return ProcessAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(ProcessAttribute* obj, UInt32 classId){
        if (classId == ProcessAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == BaseObjectClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(ProcessAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, ProcessAttributeClassId());
        SetHandleFlags(rContainer, BaseObjectClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(LayerAttribute* obj){
        return LayerAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(LayerAttribute* obj, UInt32 classId){
        if (classId == LayerAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == BooleanAttributeClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(LayerAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, LayerAttributeClassId());
        SetHandleFlags(rContainer, BooleanAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(BooleanAttribute* obj){
        return BooleanAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(BooleanAttribute* obj, UInt32 classId){
        if (classId == BooleanAttributeClassId()){
            return true;
        }

        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(BooleanAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, BooleanAttributeClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(EdgeDeviationAttribute* obj){
        return EdgeDeviationAttributeClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(EdgeDeviationAttribute* obj, UInt32 classId){
        if (classId == EdgeDeviationAttributeClassId()){
            return true;
        }
        
        bool result;
        if (classId == AttributeBaseClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(EdgeDeviationAttribute* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, EdgeDeviationAttributeClassId());
        SetHandleFlags(rContainer, AttributeBaseClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(BooleanField* obj){
        return BooleanFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(BooleanField* obj, UInt32 classId){
        if (classId == BooleanFieldClassId()){
            return true;
        }
        
        bool result;
        if (classId == ContainerObjectClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(BooleanField* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, BooleanFieldClassId());
        SetHandleFlags(rContainer, ContainerObjectClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(IndexField* obj){
        return IndexFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(IndexField* obj, UInt32 classId){
        if (classId == IndexFieldClassId()){
            return true;
        }
        
        bool result;
        if (classId == ContainerObjectClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(IndexField* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, IndexFieldClassId());
        SetHandleFlags(rContainer, ContainerObjectClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(MatrixField* obj){
        return MatrixFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(MatrixField* obj, UInt32 classId){
        if (classId == MatrixFieldClassId()){
            return true;
        }
        
        bool result;
        if (classId == StrFieldClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(MatrixField* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, MatrixFieldClassId());
        SetHandleFlags(rContainer, StrFieldClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(StrField* obj){
        return StrFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(StrField* obj, UInt32 classId){
        if (classId == StrFieldClassId()){
            return true;
        }
        
        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(StrField* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, StrFieldClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(RealField* obj){
        return RealFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(RealField* obj, UInt32 classId){
        if (classId == RealFieldClassId()){
            return true;
        }
        
        bool result;
        if (classId == RealVectorFieldClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(RealField* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, RealFieldClassId());
        SetHandleFlags(rContainer, RealVectorFieldClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(RealVectorField* obj){
        return RealVectorFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(RealVectorField* obj, UInt32 classId){
        if (classId == RealVectorFieldClassId()){
            return true;
        }
        
        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(RealVectorField* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, RealVectorFieldClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(PositionField* obj){
        return PositionFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(PositionField* obj, UInt32 classId){
        if (classId == PositionFieldClassId()){
            return true;
        }
        
        bool result;
        if (classId == RealOrdinateFieldClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(PositionField* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, PositionFieldClassId());
        SetHandleFlags(rContainer, RealOrdinateFieldClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(RealOrdinateField* obj){
        return RealOrdinateFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(RealOrdinateField* obj, UInt32 classId){
        if (classId == RealOrdinateFieldClassId()){
            return true;
        }

        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(RealOrdinateField* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, RealOrdinateFieldClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(DerivedField* obj){
        return DerivedFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(DerivedField* obj, UInt32 classId){
        if (classId == DerivedFieldClassId()){
            return true;
        }
        
        bool result;
        if (classId == BaseFieldClassId()){
            result = true;
        }
        else{
            result = IsBaseObjectFlagged((CJObjectBase*)obj, classId);
        }

        return result;
    }

    internal static void WriteClassIds(DerivedField* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, DerivedFieldClassId());
        SetHandleFlags(rContainer, BaseFieldClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(BaseField* obj){
        return BaseFieldClassId();
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsKindOf(BaseField* obj, UInt32 classId){
        if (classId == BaseFieldClassId()){
            return true;
        }

        return IsBaseObjectFlagged((CJObjectBase*)obj, classId);
    }

    internal static void WriteClassIds(BaseField* obj, ClassIdContainer* rContainer){
        SetHandleFlags(rContainer, BaseFieldClassId());
        SetBaseObjectHandle((CJObjectBase*)obj, rContainer);
    }

    internal static UInt32 GetClassId(OtherField* obj){
        return OtherFieldClassId();
    }
}
