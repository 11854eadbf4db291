using System;
using HiLib.Geometry;
using HiLib.GeomObjects;
internal unsafe partial class Module1
{
    /// <summary>
    /// The IDs accepted here must match the ones WriteLgClassIds registers (ObjectRecordLgTypeId,
    /// ObjectRecordLhTypeId, then the base object's). Otherwise a class-ID query and the written
    /// container disagree.
    /// </summary>
    internal unsafe static bool IsInstanceOfLgClass(ObjectRecordLg* l, uint classId)
    {
        if (classId == ObjectRecordLgTypeId())
        {
            return true;
        }
        // ObjectRecordLhTypeId is also what GetLhClassId returns, so an Lg record answers true for
        // the Lh ID as well.
        return classId == ObjectRecordLhTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLgClassIds(ObjectRecordLg* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordLgTypeId());
        SetHandleFlags(rContainer, ObjectRecordLhTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetLhClassId(ObjectRecordLh* l)
    {
        return ObjectRecordLhTypeId();
    }
    internal unsafe static bool IsInstanceOfLhClass(ObjectRecordLh* l, uint classId)
    {
        if (classId == ObjectRecordLhTypeId())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLhClassIds(ObjectRecordLh* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordLhTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetLjClassId(ObjectRecordLj* l)
    {
        return ObjectRecordLjTypeId();
    }
    internal unsafe static bool IsInstanceOfLjClass(ObjectRecordLj* l, uint classId)
    {
        if (classId == ObjectRecordLjTypeId())
        {
            return true;
        }
        // ObjectRecordLjBaseTypeId is accepted here and also written by WriteLjClassIds; the two
        // lists must change together.
        return classId == ObjectRecordLjBaseTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLjClassIds(ObjectRecordLj* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordLjTypeId());
        SetHandleFlags(rContainer, ObjectRecordLjBaseTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static CJHiInteractor* CreatePanoramaInteractor(PanoramaInteractorCreator* l, CJHiVis* pParentVis)
    {
        // No interactor is built unless AcceptsPanoramaParent accepts the parent view. Callers get
        // null in that case, and also when the allocation returns null.
        if (AcceptsPanoramaParent(pParentVis))
        {
            CJHiInteractorSurfaceModelPanorama* _Result;
            CJHiInteractorSurfaceModelPanorama* _Ptr = (CJHiInteractorSurfaceModelPanorama*)AllocateMemory(224u);
            bool flag = false;
            // If ConstructPanoramaInteractor throws, flag is still false and the finally block
            // frees the raw block. Once flag is set, the block belongs to the constructed object
            // and is not freed here.
            try
            {
                if (_Ptr != null)
                {
                    _Result = ConstructPanoramaInteractor(_Ptr, pParentVis);
                }
                else
                {
                    _Result = null;
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete((void*)_Ptr);
                }
            }
            ReleaseObjectChildren((CJObject*)_Result);
            return (CJHiInteractor*)_Result;
        }
        return null;
    }
    internal unsafe static void ResetScopeLf(ScopeLf* l)
    {
    }
    internal unsafe static void FinalizeScopeLf(ScopeLf* l)
    {
    }
    internal unsafe static void ReleaseArrayLe(ArrayHeaderLe* l)
    {
        // Acts only when the pointer at offset 4 is set, so a header with no first object is left
        // untouched. The pointer at offset 8 is passed along as the second argument.
        CJObject* first = *(CJObject**)((nint)l + 4);
        if (first != null)
        {
            LinkObjects(first, *(CJObject**)((nint)l + 8));
        }
    }
    internal unsafe static void FreeArrayLe(ArrayHeaderLe* l)
    {
        // The same null check as ReleaseArrayLe. The object at offset 4 and the one at offset 8
        // are flagged with true.
        CJObject* first = *(CJObject**)((nint)l + 4);
        if (first != null)
        {
            SetObjectFlag(first, *(CJObject**)((nint)l + 8), true);
        }
    }
    internal unsafe static void ResetLh(ObjectRecordLh* l)
    {
    }
    internal unsafe static void FinalizeLh(ObjectRecordLh* l)
    {
    }
    internal unsafe static void ReleaseArrayLg(ObjectRecordLg* l)
    {
        CJObject* first = *(CJObject**)((nint)l + 4);
        if (first != null)
        {
            LinkObjects(first, *(CJObject**)((nint)l + 8));
        }
    }
    internal unsafe static void FreeArrayLg(ObjectRecordLg* l)
    {
        CJObject* first = *(CJObject**)((nint)l + 4);
        if (first != null)
        {
            SetObjectFlag(first, *(CJObject**)((nint)l + 8), true);
        }
    }
    /// <summary>
    /// Shared by WritePanSliceClassIds and WriteSliceClassIds, which each add only their own ID
    /// before calling this.
    /// </summary>
    internal unsafe static void WriteSliceBaseClassIds(CJHiInteractorSurfaceModelSliceBase* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, SliceBaseInteractorTypeId());
        SetHandleFlags(rContainer, StandardInteractorTypeId());
        SetHandleFlags(rContainer, InteractorTypeId());
        SetHandleFlags(rContainer, ObjectTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static bool IsInstanceOfPanSlice(CJHiInteractorSurfaceModelPanSlice* l, uint classId)
    {
        if (classId == PanSliceInteractorTypeId())
        {
            return true;
        }
        // Besides its own ID, SliceBaseInteractorTypeId is accepted directly; every other ID is
        // left to IsInstanceOfStandardInteractor.
        return classId == SliceBaseInteractorTypeId() || IsInstanceOfStandardInteractor((CJHiStandardInteractor*)l, classId);
    }
    internal unsafe static void WritePanSliceClassIds(CJHiInteractorSurfaceModelPanSlice* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, PanSliceInteractorTypeId());
        WriteSliceBaseClassIds((CJHiInteractorSurfaceModelSliceBase*)l, rContainer);
    }
    internal unsafe static bool IsPanSliceHidden(CJHiInteractorSurfaceModelPanSlice* l)
    {
        return false;
    }
    /// <summary>
    /// Writes the component-wise sum of V and l into t and returns t. For example, (1, 2) + (3, 4)
    /// gives (4, 6).
    /// </summary>
    internal unsafe static Vector2D* AddVector2D(Vector2D* l, Vector2D* t, Vector2D* V)
    {
        *(double*)t = 0d;
        *(double*)((nint)t + 8) = 0d;
        *(double*)t = *(double*)V + *(double*)l;
        *(double*)((nint)t + 8) = *(double*)((nint)V + 8) + *(double*)((nint)l + 8);
        return t;
    }
    /// <summary>
    /// The iterator pairs the owning container, which SliceSetConstIteratorEquals checks, with the
    /// node pointer held at offset 4 of that container.
    /// </summary>
    internal unsafe static std.SliceSet.iterator* MakeSliceSetIterator(std.SliceSet* l, std.SliceSet.iterator* t)
    {
        *(nint*)((nint)t + 4) = *(nint*)((nint)l + 4);
        *(std.SliceSet**)t = l;
        return t;
    }
    internal unsafe static std.SliceSet.iterator* AdvanceSliceSetIterator(std.SliceSet.iterator* l)
    {
        IncrementSliceSetConstIterator((std.SliceSet.const_iterator*)l);
        return l;
    }
    internal unsafe static uint GetLrClassId(ObjectRecordLr* l)
    {
        return ObjectRecordLrTypeId();
    }
    internal unsafe static bool IsInstanceOfLrClass(ObjectRecordLr* l, uint classId)
    {
        if (classId == ObjectRecordLrTypeId())
        {
            return true;
        }
        return classId == ObjectRecordLrBaseTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLrClassIds(ObjectRecordLr* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordLrTypeId());
        SetHandleFlags(rContainer, ObjectRecordLrBaseTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetLsClassId(ObjectRecordLs* l)
    {
        return ObjectRecordLsTypeId();
    }
    internal unsafe static bool IsInstanceOfLsClass(ObjectRecordLs* l, uint classId)
    {
        if (classId == ObjectRecordLsTypeId())
        {
            return true;
        }
        return classId == ObjectTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLsClassIds(ObjectRecordLs* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordLsTypeId());
        SetHandleFlags(rContainer, ObjectTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetLtClassId(ObjectRecordLt* l)
    {
        return ObjectRecordLtTypeId();
    }
    internal unsafe static bool IsInstanceOfLtClass(ObjectRecordLt* l, uint classId)
    {
        if (classId == ObjectRecordLtTypeId())
        {
            return true;
        }
        return classId == ObjectRecordLuTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLtClassIds(ObjectRecordLt* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordLtTypeId());
        SetHandleFlags(rContainer, ObjectRecordLuTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetLuClassId(ObjectRecordLu* l)
    {
        return ObjectRecordLuTypeId();
    }
    internal unsafe static bool IsInstanceOfLuClass(ObjectRecordLu* l, uint classId)
    {
        if (classId == ObjectRecordLuTypeId())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLuClassIds(ObjectRecordLu* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordLuTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static VJHiRendererPanExactPolymeshSlice** GetTreeNodeValuePointer(std.SliceTree._Node* _Pnode)
    {
        return (VJHiRendererPanExactPolymeshSlice**)((nint)_Pnode + 12);
    }
    /// <summary>
    /// Frees every node below _Rootnode. A node whose byte at offset 21 is nonzero marks the end of
    /// a branch and is never deleted here, so a root already marked that way returns at once. The
    /// child at offset 8 is handled by recursion and the one at offset 0 by the loop, so stack
    /// depth grows only along offset-8 links.
    /// </summary>
    internal unsafe static void DestroyTreeNodes(std.SliceSet* l, std.SliceTree._Node* _Rootnode)
    {
        std.SliceTree._Node* _Node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                DestroyTreeNodes(l, *(std.SliceTree._Node**)((nint)_Node + 8));
                // The next node is read before the current one is deleted, because reading it
                // afterwards would touch freed memory.
                _Node = *(std.SliceTree._Node**)_Node;
                // Deletes the node just left, not _Node, which now holds the next node to visit.
                delete((void*)_Rootnode);
                _Rootnode = _Node;
            }
            while (*(sbyte*)((nint)_Node + 21) == 0);
        }
    }
    internal unsafe static std.SliceTree._Node** GetTreeHeadNodePointer(std.SliceSet* l)
    {
        return (std.SliceTree._Node**)(*(nint*)((nint)l + 4) + 8);
    }
    internal unsafe static std.SliceTree._Node** GetTreeSentinelNodePointer(std.SliceSet* l)
    {
        return (std.SliceTree._Node**)(*(nint*)((nint)l + 4) + 4);
    }
    /// <summary>
    /// Compares the two stored slice pointers themselves as unsigned 32-bit values, so the tree is
    /// ordered by object address. Two entries holding the same slice compare equal in both
    /// directions, which is what makes them duplicates. Without the unsigned cast, addresses at or
    /// above 0x80000000 would sort before lower ones.
    /// </summary>
    internal unsafe static bool IsSliceLess(std.SliceLess* l, VJHiRendererPanExactPolymeshSlice** _Left, VJHiRendererPanExactPolymeshSlice** _Right)
    {
        return (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
    }
    internal unsafe static bool SliceSetConstIteratorEquals(std.SliceSet.const_iterator* l, std.SliceSet.const_iterator* _Right)
    {
        nint container = *(nint*)l;
        // Iterators from different containers, or one not attached to any container, are reported
        // as an invalid parameter before the node pointers are compared.
        if (container == 0 || container != *(nint*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(nint*)((nint)l + 4) == *(nint*)((nint)_Right + 4);
    }
    internal unsafe static std.SliceTree._Node* GetSliceSetConstIteratorNode(std.SliceSet.const_iterator* l)
    {
        return *(std.SliceTree._Node**)((nint)l + 4);
    }
    internal unsafe static CJHiInteractor* CreatePanSliceInteractor(PanSliceInteractorCreator* l, CJHiVis* pParentVis)
    {
        // The same allocate, construct and free-on-throw sequence as CreatePanoramaInteractor,
        // gated by AcceptsPanSliceParent instead of AcceptsPanoramaParent.
        if (AcceptsPanSliceParent(pParentVis))
        {
            CJHiInteractorSurfaceModelPanSlice* _Result;
            CJHiInteractorSurfaceModelPanSlice* _Ptr = (CJHiInteractorSurfaceModelPanSlice*)AllocateMemory(240u);
            bool flag = false;
            try
            {
                if (_Ptr != null)
                {
                    _Result = ConstructPanSliceInteractor(_Ptr, pParentVis);
                }
                else
                {
                    _Result = null;
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete((void*)_Ptr);
                }
            }
            ReleaseObjectChildren((CJObject*)_Result);
            return (CJHiInteractor*)_Result;
        }
        return null;
    }
    internal unsafe static sbyte* GetTreeNodeLeafFlag(std.SliceTree._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }
    internal unsafe static std.SliceTree._Node** GetTreeNodeHeadLink(std.SliceTree._Node* _Pnode)
    {
        return (std.SliceTree._Node**)_Pnode;
    }
    internal unsafe static std.SliceTree._Node** GetTreeNodeLeftLink(std.SliceTree._Node* _Pnode)
    {
        return (std.SliceTree._Node**)((nint)_Pnode + 4);
    }
    internal unsafe static std.SliceTree._Node** GetTreeNodeRightLink(std.SliceTree._Node* _Pnode)
    {
        return (std.SliceTree._Node**)((nint)_Pnode + 8);
    }
    internal unsafe static VJHiRendererPanExactPolymeshSlice** GetSliceFromValue(std.SliceValue* _Val)
    {
        return (VJHiRendererPanExactPolymeshSlice**)_Val;
    }
    internal unsafe static void DeallocateTreeNode(std.SliceNodeAllocator* l, std.SliceTree._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal unsafe static std.SliceSet.iterator* DecrementSliceSetIterator(std.SliceSet.iterator* l)
    {
        DecrementSliceSetConstIterator((std.SliceSet.const_iterator*)l);
        return l;
    }
    internal unsafe static sbyte* GetTreeNodeNilFlag(std.SliceTree._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }
    /// <summary>
    /// Bounds are inclusive on all three axes, so a point on a face, edge or corner counts as
    /// inside. A NaN coordinate fails every comparison and is outside. A box whose min is above its
    /// max on any axis contains no point.
    /// </summary>
    internal unsafe static bool IsPointInsideBox(Vector3F* vPoint, Vector3F* vPBoxMin, Vector3F* vPBoxMax)
    {
        int num;
        // The non-short-circuit & evaluates all six comparisons. Widening the floats to double
        // does not change any result.
        if ((double)(*(float*)vPoint) >= (double)(*(float*)vPBoxMin) & (double)(*(float*)vPoint) <= (double)(*(float*)vPBoxMax) & (double)(*(float*)((nint)vPoint + 4)) >= (double)(*(float*)((nint)vPBoxMin + 4)) & (double)(*(float*)((nint)vPoint + 4)) <= (double)(*(float*)((nint)vPBoxMax + 4)) & (double)(*(float*)((nint)vPoint + 8)) >= (double)(*(float*)((nint)vPBoxMin + 8)) & (double)(*(float*)((nint)vPoint + 8)) <= (double)(*(float*)((nint)vPBoxMax + 8)))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return num != 0;
    }
    internal unsafe static bool AcceptAnyCandidate(ObjectRecordLs* l, void* t)
    {
        return true;
    }
    internal unsafe static void ResetLu(ObjectRecordLu* l)
    {
    }
    internal unsafe static void FinalizeLu(ObjectRecordLu* l)
    {
    }
    internal unsafe static bool IsInstanceOfSlice(CJHiInteractorSurfaceModelSlice* l, uint classId)
    {
        if (classId == SliceInteractorTypeId())
        {
            return true;
        }
        // Accepts SliceInteractorTypeId and SliceBaseInteractorTypeId directly, like
        // IsInstanceOfPanSlice, and leaves the rest to IsInstanceOfStandardInteractor.
        return classId == SliceBaseInteractorTypeId() || IsInstanceOfStandardInteractor((CJHiStandardInteractor*)l, classId);
    }
    internal unsafe static void WriteSliceClassIds(CJHiInteractorSurfaceModelSlice* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, SliceInteractorTypeId());
        WriteSliceBaseClassIds((CJHiInteractorSurfaceModelSliceBase*)l, rContainer);
    }
    internal unsafe static bool IsSliceHidden(CJHiInteractorSurfaceModelSlice* l)
    {
        return false;
    }
    internal unsafe static uint GetMiClassId(ObjectRecordMi* l)
    {
        return ObjectRecordMiTypeId();
    }
    internal unsafe static bool IsInstanceOfMiClass(ObjectRecordMi* l, uint classId)
    {
        if (classId == ObjectRecordMiTypeId())
        {
            return true;
        }
        return classId == ObjectRecordMiBaseTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteMiClassIds(ObjectRecordMi* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordMiTypeId());
        SetHandleFlags(rContainer, ObjectRecordMiBaseTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    /// <summary>
    /// Builds the iterator the same way: container at offset 0 and the container's offset-4 node
    /// pointer at offset 4.
    /// </summary>
    internal unsafe static std.MeshSliceSet.iterator* MakeSetIterator(std.MeshSliceSet* l, std.MeshSliceSet.iterator* t)
    {
        *(nint*)((nint)t + 4) = *(nint*)((nint)l + 4);
        *(std.MeshSliceSet**)t = l;
        return t;
    }
    internal unsafe static std.MeshSliceSet.iterator* AdvanceSetIterator(std.MeshSliceSet.iterator* l)
    {
        IncrementSetConstIterator((std.MeshSliceSet.const_iterator*)l);
        return l;
    }
    internal unsafe static uint GetMkClassId(ObjectRecordMk* l)
    {
        return ObjectRecordMkTypeId();
    }
    internal unsafe static bool IsInstanceOfMkClass(ObjectRecordMk* l, uint classId)
    {
        if (classId == ObjectRecordMkTypeId())
        {
            return true;
        }
        return classId == ObjectRecordMlTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteMkClassIds(ObjectRecordMk* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordMkTypeId());
        SetHandleFlags(rContainer, ObjectRecordMlTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetMlClassId(ObjectRecordMl* l)
    {
        return ObjectRecordMlTypeId();
    }
    internal unsafe static bool IsInstanceOfMlClass(ObjectRecordMl* l, uint classId)
    {
        if (classId == ObjectRecordMlTypeId())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteMlClassIds(ObjectRecordMl* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordMlTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static VJHiRendererTriangleMeshSlice** GetSetTreeNodeValuePointer(std.MeshSliceTree._Node* _Pnode)
    {
        return (VJHiRendererTriangleMeshSlice**)((nint)_Pnode + 12);
    }
    /// <summary>
    /// Same walk as DestroyTreeNodes, for std.MeshSliceTree nodes. Recursion follows offset 8, the
    /// loop follows offset 0, and a nonzero byte at offset 21 stops a branch.
    /// </summary>
    internal unsafe static void DestroySetTreeNodes(std.MeshSliceSet* l, std.MeshSliceTree._Node* _Rootnode)
    {
        std.MeshSliceTree._Node* _Node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                DestroySetTreeNodes(l, *(std.MeshSliceTree._Node**)((nint)_Node + 8));
                // The next node must be read before the delete below.
                _Node = *(std.MeshSliceTree._Node**)_Node;
                delete((void*)_Rootnode);
                _Rootnode = _Node;
            }
            while (*(sbyte*)((nint)_Node + 21) == 0);
        }
    }
    internal unsafe static std.MeshSliceTree._Node** GetSetHeadNodePointer(std.MeshSliceSet* l)
    {
        return (std.MeshSliceTree._Node**)(*(nint*)((nint)l + 4) + 8);
    }
    internal unsafe static std.MeshSliceTree._Node** GetSetSentinelNodePointer(std.MeshSliceSet* l)
    {
        return (std.MeshSliceTree._Node**)(*(nint*)((nint)l + 4) + 4);
    }
    /// <summary>
    /// Orders mesh slices by pointer address as unsigned values, in the same way as IsSliceLess.
    /// </summary>
    internal unsafe static bool IsMeshSliceLess(std.MeshSliceLess* l, VJHiRendererTriangleMeshSlice** _Left, VJHiRendererTriangleMeshSlice** _Right)
    {
        return (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
    }
    internal unsafe static bool SetConstIteratorEquals(std.MeshSliceSet.const_iterator* l, std.MeshSliceSet.const_iterator* _Right)
    {
        nint container = *(nint*)l;
        // Both iterators must belong to the same non-null container before their nodes are
        // compared.
        if (container == 0 || container != *(nint*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(nint*)((nint)l + 4) == *(nint*)((nint)_Right + 4);
    }
    internal unsafe static std.MeshSliceTree._Node* GetSetConstIteratorNode(std.MeshSliceSet.const_iterator* l)
    {
        return *(std.MeshSliceTree._Node**)((nint)l + 4);
    }
    internal unsafe static CJHiInteractor* CreateSliceInteractor(SliceInteractorCreator* l, CJHiVis* pParentVis)
    {
        // The same sequence again, gated by AcceptsSliceParent and constructed by
        // ConstructSliceInteractor.
        if (AcceptsSliceParent(pParentVis))
        {
            CJHiInteractorSurfaceModelSlice* _Result;
            CJHiInteractorSurfaceModelSlice* _Ptr = (CJHiInteractorSurfaceModelSlice*)AllocateMemory(240u);
            bool flag = false;
            try
            {
                if (_Ptr != null)
                {
                    _Result = ConstructSliceInteractor(_Ptr, pParentVis);
                }
                else
                {
                    _Result = null;
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete((void*)_Ptr);
                }
            }
            ReleaseObjectChildren((CJObject*)_Result);
            return (CJHiInteractor*)_Result;
        }
        return null;
    }
    internal unsafe static sbyte* GetSetNodeLeafFlag(std.MeshSliceTree._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }
    internal unsafe static std.MeshSliceTree._Node** GetSetNodeHeadLink(std.MeshSliceTree._Node* _Pnode)
    {
        return (std.MeshSliceTree._Node**)_Pnode;
    }
    internal unsafe static std.MeshSliceTree._Node** GetSetNodeLeftLink(std.MeshSliceTree._Node* _Pnode)
    {
        return (std.MeshSliceTree._Node**)((nint)_Pnode + 4);
    }
    internal unsafe static std.MeshSliceTree._Node** GetSetNodeRightLink(std.MeshSliceTree._Node* _Pnode)
    {
        return (std.MeshSliceTree._Node**)((nint)_Pnode + 8);
    }
    internal unsafe static VJHiRendererTriangleMeshSlice** GetMeshSliceFromValue(std.MeshSliceValue* _Val)
    {
        return (VJHiRendererTriangleMeshSlice**)_Val;
    }
    internal unsafe static void DeallocateSetTreeNode(std.MeshSliceNodeAllocator* l, std.MeshSliceTree._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal unsafe static std.MeshSliceSet.iterator* DecrementSetIterator(std.MeshSliceSet.iterator* l)
    {
        DecrementSetConstIterator((std.MeshSliceSet.const_iterator*)l);
        return l;
    }
    internal unsafe static sbyte* GetSetNodeNilFlag(std.MeshSliceTree._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }
    internal unsafe static void ResetMl(ObjectRecordMl* l)
    {
    }
    internal unsafe static void FinalizeMl(ObjectRecordMl* l)
    {
    }
    internal unsafe static uint GetSliceBaseClassId(CJHiInteractorSurfaceModelSliceBase* l)
    {
        return SliceBaseInteractorTypeId();
    }
    internal unsafe static bool IsInstanceOfSliceBase(CJHiInteractorSurfaceModelSliceBase* l, uint classId)
    {
        if (classId == SliceBaseInteractorTypeId())
        {
            return true;
        }
        return IsInstanceOfStandardInteractor((CJHiStandardInteractor*)l, classId);
    }
    internal unsafe static bool IsSliceBaseHidden(CJHiInteractorSurfaceModelSliceBase* l)
    {
        return false;
    }
    internal unsafe static uint GetHsClassId(ObjectRecordHs* l)
    {
        return ObjectRecordHsTypeId();
    }
    internal unsafe static bool IsInstanceOfHsClass(ObjectRecordHs* l, uint classId)
    {
        if (classId == ObjectRecordHsTypeId())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteHsClassIds(ObjectRecordHs* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordHsTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    /// <summary>
    /// Copies element index of a buffer of 12-byte entries into t and returns t. The buffer's begin
    /// pointer is at offset 36 of l and its end pointer at offset 40.
    /// </summary>
    internal unsafe static Vector3F* GetGeometryVertex(GeometryBuffer* l, Vector3F* t, int index)
    {
        Vector3F* _Result;
        // A zero begin pointer means there is no storage, so every index is rejected.
        uint num = (uint)(*(int*)((nint)l + 32 + 4));
        // Casting index to uint turns a negative index into a large value, so one comparison
        // rejects both negative and too-large indices. For example, begin 1000 and end 1036 give
        // (1036 - 1000) / 12 = 3 elements, so indices 0 to 2 pass and 3 is rejected.
        if (num == 0u || (uint)index >= (uint)((*(int*)((nint)l + 32 + 8) - (int)num) / 12))
        {
            _invalid_parameter_noinfo();
        }
        // The element address is begin plus index * 12; with begin 1000 and index 2 that is 1024.
        _Result = (Vector3F*)(nint)(index * 12 + *(int*)((nint)l + 32 + 4));
        *(float*)t = *(float*)_Result;
        *(float*)((nint)t + 4) = *(float*)((nint)_Result + 4);
        *(float*)((nint)t + 8) = *(float*)((nint)_Result + 8);
        return t;
    }
    internal unsafe static uint GetMsClassId(ObjectRecordMs* l)
    {
        return ObjectRecordMsTypeId();
    }
    internal unsafe static bool IsInstanceOfMsClass(ObjectRecordMs* l, uint classId)
    {
        if (classId == ObjectRecordMsTypeId())
        {
            return true;
        }
        return classId == ObjectRecordHsTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteMsClassIds(ObjectRecordMs* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordMsTypeId());
        SetHandleFlags(rContainer, ObjectRecordHsTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetMtClassId(ObjectRecordMt* l)
    {
        return ObjectRecordMtTypeId();
    }
    internal unsafe static bool IsInstanceOfMtClass(ObjectRecordMt* l, uint classId)
    {
        if (classId == ObjectRecordMtTypeId())
        {
            return true;
        }
        // Mt accepts ObjectRecordLhTypeId too, so it answers true for the Lh ID just as Lg does.
        return classId == ObjectRecordLhTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteMtClassIds(ObjectRecordMt* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ObjectRecordMtTypeId());
        SetHandleFlags(rContainer, ObjectRecordLhTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static void ResetHs(ObjectRecordHs* l)
    {
    }
    internal unsafe static void FinalizeHs(ObjectRecordHs* l)
    {
    }
    internal unsafe static void WritePluginFactoryBaseClassIds(CJPluginFactoryServerBase* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, PluginFactoryServerBaseTypeId());
        SetHandleFlags(rContainer, ObjectTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetPluginFactoryServerClassId(_CJPluginFactoryServer* l)
    {
        return PluginFactoryServerTypeId();
    }
    internal unsafe static bool IsInstanceOfPluginFactoryServer(_CJPluginFactoryServer* l, uint classId)
    {
        if (classId == PluginFactoryServerTypeId())
        {
            return true;
        }
        // Accepts its own ID plus the two that WritePluginFactoryBaseClassIds writes, which keeps
        // the query and the written IDs in step.
        return classId == PluginFactoryServerBaseTypeId() || classId == ObjectTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WritePluginFactoryServerClassIds(_CJPluginFactoryServer* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, PluginFactoryServerTypeId());
        WritePluginFactoryBaseClassIds((CJPluginFactoryServerBase*)l, rContainer);
    }
    internal unsafe static bool HasNoPluginFactoryChildren(_CJPluginFactoryServer* l)
    {
        return false;
    }
    internal unsafe static bool IsPluginFactoryServerReady(_CJPluginFactoryServer* l)
    {
        return true;
    }
    internal unsafe static bool IsInstanceOfOpticalImpressionFactory(Plugins.__l3._CJPluginFactoryCJHiDataOpticalImpression* l, uint classId)
    {
        if (classId == OpticalImpressionFactoryTypeId())
        {
            return true;
        }
        // Accepts its own ID and the shared PluginFactoryTypeId and ObjectTypeId, matching what
        // WriteOpticalImpressionFactoryClassIds registers.
        return classId == PluginFactoryTypeId() || classId == ObjectTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteOpticalImpressionFactoryClassIds(Plugins.__l3._CJPluginFactoryCJHiDataOpticalImpression* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, OpticalImpressionFactoryTypeId());
        SetHandleFlags(rContainer, PluginFactoryTypeId());
        SetHandleFlags(rContainer, ObjectTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static CJPlugin* CreateOpticalImpressionPlugin(Plugins.__l3._CJPluginFactoryCJHiDataOpticalImpression* l)
    {
        CJHiDataOpticalImpression* _Result;
        // The factory itself is passed to the constructor. If ConstructOpticalImpression throws,
        // the raw block is freed in the finally block, and a null allocation gives a null plugin.
        CJHiDataOpticalImpression* _Ptr = (CJHiDataOpticalImpression*)AllocateMemory(472u);
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                _Result = ConstructOpticalImpression(_Ptr, (CJPluginFactory*)l);
            }
            else
            {
                _Result = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)_Ptr);
            }
        }
        return (CJPlugin*)_Result;
    }
    internal unsafe static bool SupportsOpticalImpressionClass(Plugins.__l3._CJPluginFactoryCJHiDataOpticalImpression* l, uint classId)
    {
        // Which class IDs this factory can create is decided by IsOpticalImpressionClass alone; the
        // factory instance is not consulted.
        return IsOpticalImpressionClass(classId);
    }
    internal unsafe static bool IsInstanceOfRestorationFactory(Plugins.__l5._CJPluginFactoryCJHiDataRestoration* l, uint classId)
    {
        if (classId == RestorationFactoryTypeId())
        {
            return true;
        }
        // Accepts its own ID and the shared PluginFactoryTypeId and ObjectTypeId, matching
        // WriteRestorationFactoryClassIds.
        return classId == PluginFactoryTypeId() || classId == ObjectTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteRestorationFactoryClassIds(Plugins.__l5._CJPluginFactoryCJHiDataRestoration* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, RestorationFactoryTypeId());
        SetHandleFlags(rContainer, PluginFactoryTypeId());
        SetHandleFlags(rContainer, ObjectTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static CJPlugin* CreateRestorationPlugin(Plugins.__l5._CJPluginFactoryCJHiDataRestoration* l)
    {
        CJHiDataRestoration* _Result;
        // The same free-on-throw pattern, with ConstructRestoration as constructor; the factory is
        // passed in as the plugin's creator.
        CJHiDataRestoration* _Ptr = (CJHiDataRestoration*)AllocateMemory(216u);
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                _Result = ConstructRestoration(_Ptr, (CJPluginFactory*)l);
            }
            else
            {
                _Result = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)_Ptr);
            }
        }
        return (CJPlugin*)_Result;
    }
    internal unsafe static bool SupportsRestorationClass(Plugins.__l5._CJPluginFactoryCJHiDataRestoration* l, uint classId)
    {
        // Support is decided by IsRestorationClass from the class ID only.
        return IsRestorationClass(classId);
    }
    internal unsafe static bool IsInstanceOfLandmarksFactory(Plugins.__l7._CJPluginFactoryCJHiDataLandmarks* l, uint classId)
    {
        if (classId == LandmarksFactoryTypeId())
        {
            return true;
        }
        // Accepts its own ID and the shared PluginFactoryTypeId and ObjectTypeId, matching
        // WriteLandmarksFactoryClassIds.
        return classId == PluginFactoryTypeId() || classId == ObjectTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLandmarksFactoryClassIds(Plugins.__l7._CJPluginFactoryCJHiDataLandmarks* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, LandmarksFactoryTypeId());
        SetHandleFlags(rContainer, PluginFactoryTypeId());
        SetHandleFlags(rContainer, ObjectTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static CJPlugin* CreateLandmarksPlugin(Plugins.__l7._CJPluginFactoryCJHiDataLandmarks* l)
    {
        CJHiDataLandmarks* _Result;
        // The same free-on-throw pattern, with ConstructLandmarks as constructor.
        CJHiDataLandmarks* _Ptr = (CJHiDataLandmarks*)AllocateMemory(168u);
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                _Result = ConstructLandmarks(_Ptr, (CJPluginFactory*)l);
            }
            else
            {
                _Result = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)_Ptr);
            }
        }
        return (CJPlugin*)_Result;
    }
    internal unsafe static bool SupportsLandmarksClass(Plugins.__l7._CJPluginFactoryCJHiDataLandmarks* l, uint classId)
    {
        // Support is decided by IsLandmarksClass from the class ID only.
        return IsLandmarksClass(classId);
    }
    internal unsafe static bool IsInstanceOfLandmarks3DFactory(Plugins.__l9._CJPluginFactoryCJHiRendererLandmarks3D* l, uint classId)
    {
        if (classId == Landmarks3DFactoryTypeId())
        {
            return true;
        }
        // Accepts its own ID and the shared PluginFactoryTypeId and ObjectTypeId, matching
        // WriteLandmarks3DFactoryClassIds.
        return classId == PluginFactoryTypeId() || classId == ObjectTypeId() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLandmarks3DFactoryClassIds(Plugins.__l9._CJPluginFactoryCJHiRendererLandmarks3D* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, Landmarks3DFactoryTypeId());
        SetHandleFlags(rContainer, PluginFactoryTypeId());
        SetHandleFlags(rContainer, ObjectTypeId());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static CJPlugin* CreateLandmarks3DPlugin(Plugins.__l9._CJPluginFactoryCJHiRendererLandmarks3D* l)
    {
        CJHiRendererLandmarks3D* _Result;
        // The same free-on-throw pattern, with ConstructLandmarks3DRenderer as constructor.
        CJHiRendererLandmarks3D* _Ptr = (CJHiRendererLandmarks3D*)AllocateMemory(72u);
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                _Result = ConstructLandmarks3DRenderer(_Ptr, (CJPluginFactory*)l);
            }
            else
            {
                _Result = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)_Ptr);
            }
        }
        return (CJPlugin*)_Result;
    }
}
