/*
 * Supplies the per-type glue for a set of records, interactors and plugin factories: class-ID
 * queries, class-ID registration, creators that allocate and construct objects, and helpers over
 * two ordered trees of slice pointers. An IsInstanceOf method answers true for its own ID, then
 * for any extra IDs it claims, and passes other IDs to IsKindOfBase or a parent check. The
 * matching Write method adds its own ID first, then the other IDs, and ends with
 * WriteBaseClassIds, either directly or through a parent's Write method. The tree helpers read
 * nodes at fixed offsets: left link 0, parent 4, right 8, value 12, color byte 20, nil byte 21.
 * Each set keeps a header node pointer at offset 4. Creators free the raw block if construction
 * throws, and return null when a parent-view check or the allocation fails.
 */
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
    internal unsafe static bool IsInstanceOfLgClass(ObjectRecordLg* record, uint classId)
    {
        // An exact match on the type's own ID returns true at once, so IsKindOfBase is asked only
        // about IDs the type does not claim for itself.
        if (classId == ObjectRecordLgTypeId())
        {
            return true;
        }
        // ObjectRecordLhTypeId is also what GetLhClassId returns, so an Lg record answers true for
        // the Lh ID as well.
        return classId == ObjectRecordLhTypeId() || IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteLgClassIds(ObjectRecordLg* record, ClassIdContainer* rContainer)
    {
        // The three calls set the order of IDs in rContainer: the Lg ID, then the Lh ID, then
        // whatever WriteBaseClassIds appends.
        AddClassId(rContainer, ObjectRecordLgTypeId());
        AddClassId(rContainer, ObjectRecordLhTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    /// <summary>
    /// The result depends only on the type. The record's contents never change it.
    /// </summary>
    internal unsafe static uint GetLhClassId(ObjectRecordLh* record)
    {
        return ObjectRecordLhTypeId();
    }
    internal unsafe static bool IsInstanceOfLhClass(ObjectRecordLh* record, uint classId)
    {
        if (classId == ObjectRecordLhTypeId())
        {
            return true;
        }
        // Lh claims no extra ID, so any ID other than its own goes straight to IsKindOfBase.
        return IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteLhClassIds(ObjectRecordLh* record, ClassIdContainer* rContainer)
    {
        // Writes the Lh ID and then the base IDs, the same two sources IsInstanceOfLhClass
        // consults.
        AddClassId(rContainer, ObjectRecordLhTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    /// <summary>
    /// Always returns the Lj type ID, whatever record is passed.
    /// </summary>
    internal unsafe static uint GetLjClassId(ObjectRecordLj* record)
    {
        return ObjectRecordLjTypeId();
    }
    internal unsafe static bool IsInstanceOfLjClass(ObjectRecordLj* record, uint classId)
    {
        if (classId == ObjectRecordLjTypeId())
        {
            return true;
        }
        // ObjectRecordLjBaseTypeId is accepted here and also written by WriteLjClassIds; the two
        // lists must change together.
        return classId == ObjectRecordLjBaseTypeId() || IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteLjClassIds(ObjectRecordLj* record, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, ObjectRecordLjTypeId());
        AddClassId(rContainer, ObjectRecordLjBaseTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    internal unsafe static CJHiInteractor* CreatePanoramaInteractor(PanoramaInteractorCreator* creator, CJHiVis* pParentVis)
    {
        // No interactor is built unless AcceptsPanoramaParent accepts the parent view. Callers get
        // null in that case, and also when the allocation returns null.
        if (AcceptsPanoramaParent(pParentVis))
        {
            CJHiInteractorSurfaceModelPanorama* _Result;
            // The constructor builds the object inside this 224-byte block. A null return skips
            // construction below.
            CJHiInteractorSurfaceModelPanorama* _Ptr = (CJHiInteractorSurfaceModelPanorama*)AllocateMemory(224u);
            bool constructed = false;
            // If ConstructPanoramaInteractor throws, constructed is still false and the finally
            // block frees the raw block. Once constructed is set, the block belongs to the new
            // object and is not freed here.
            try
            {
                // A null allocation skips the constructor and still sets constructed, so the
                // finally block frees nothing and the method goes on with a null result.
                if (_Ptr != null)
                {
                    _Result = ConstructPanoramaInteractor(_Ptr, pParentVis);
                }
                else
                {
                    _Result = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(_Ptr);
                }
            }
            // ReleaseObjectChildren is reached only when construction did not throw, and it is
            // also called when _Result is null after a failed allocation.
            ReleaseObjectChildren((CJObject*)_Result);
            return (CJHiInteractor*)_Result;
        }
        return null;
    }
    /// <summary>
    /// ResetScopeLf and FinalizeScopeLf have empty bodies, so calling either leaves scope
    /// untouched.
    /// </summary>
    internal unsafe static void ResetScopeLf(ScopeLf* scope)
    {
    }
    internal unsafe static void FinalizeScopeLf(ScopeLf* scope)
    {
    }
    /// <summary>
    /// Reads a pointer pair from the header at offsets 4 and 8 and passes it to LinkObjects. When
    /// the first pointer is null, the second is never read and nothing happens.
    /// </summary>
    internal unsafe static void ReleaseArrayLe(ArrayHeaderLe* header)
    {
        CJObject* first = *(CJObject**)((nint)header + 4);
        if (first != null)
        {
            LinkObjects(first, *(CJObject**)((nint)header + 8));
        }
    }
    /// <summary>
    /// Reads the same pair as ReleaseArrayLe, offsets 4 and 8 with a null first pointer skipping
    /// the call, but passes it to SetObjectFlag with true instead of LinkObjects.
    /// </summary>
    internal unsafe static void FreeArrayLe(ArrayHeaderLe* header)
    {
        CJObject* first = *(CJObject**)((nint)header + 4);
        if (first != null)
        {
            SetObjectFlag(first, *(CJObject**)((nint)header + 8), true);
        }
    }
    /// <summary>
    /// ResetLh and FinalizeLh have empty bodies, so neither changes the record.
    /// </summary>
    internal unsafe static void ResetLh(ObjectRecordLh* record)
    {
    }
    internal unsafe static void FinalizeLh(ObjectRecordLh* record)
    {
    }
    /// <summary>
    /// Applies the ReleaseArrayLe steps to an Lg record: it reads the pointers at offsets 4 and 8
    /// of the record and links them unless the first is null.
    /// </summary>
    internal unsafe static void ReleaseArrayLg(ObjectRecordLg* record)
    {
        CJObject* first = *(CJObject**)((nint)record + 4);
        if (first != null)
        {
            LinkObjects(first, *(CJObject**)((nint)record + 8));
        }
    }
    /// <summary>
    /// Applies the FreeArrayLe steps to an Lg record: it sets the flag over the pair at offsets 4
    /// and 8 unless the first pointer is null.
    /// </summary>
    internal unsafe static void FreeArrayLg(ObjectRecordLg* record)
    {
        CJObject* first = *(CJObject**)((nint)record + 4);
        if (first != null)
        {
            SetObjectFlag(first, *(CJObject**)((nint)record + 8), true);
        }
    }
    /// <summary>
    /// Adds the SliceBase, StandardInteractor, Interactor and Object IDs in that order, then the
    /// base IDs. WritePanSliceClassIds and WriteSliceClassIds put their own ID first and then call
    /// this method, so both get this whole list.
    /// </summary>
    internal unsafe static void WriteSliceBaseClassIds(CJHiInteractorSurfaceModelSliceBase* interactor, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, SliceBaseInteractorTypeId());
        AddClassId(rContainer, StandardInteractorTypeId());
        AddClassId(rContainer, InteractorTypeId());
        AddClassId(rContainer, ObjectTypeId());
        WriteBaseClassIds((CJObjectBase*)interactor, rContainer);
    }
    internal unsafe static bool IsInstanceOfPanSlice(CJHiInteractorSurfaceModelPanSlice* interactor, uint classId)
    {
        if (classId == PanSliceInteractorTypeId())
        {
            return true;
        }
        // Besides its own ID, SliceBaseInteractorTypeId is accepted directly; every other ID is
        // left to IsInstanceOfStandardInteractor.
        return classId == SliceBaseInteractorTypeId() || IsInstanceOfStandardInteractor((CJHiStandardInteractor*)interactor, classId);
    }
    internal unsafe static void WritePanSliceClassIds(CJHiInteractorSurfaceModelPanSlice* interactor, ClassIdContainer* rContainer)
    {
        // The resulting container order is PanSlice, SliceBase, StandardInteractor, Interactor,
        // Object, then the IDs from WriteBaseClassIds.
        AddClassId(rContainer, PanSliceInteractorTypeId());
        WriteSliceBaseClassIds((CJHiInteractorSurfaceModelSliceBase*)interactor, rContainer);
    }
    /// <summary>
    /// Returns false for any interactor, without reading it.
    /// </summary>
    internal unsafe static bool IsPanSliceHidden(CJHiInteractorSurfaceModelPanSlice* interactor)
    {
        return false;
    }
    /// <summary>
    /// Writes the component-wise sum of other and vector into result and returns result. For
    /// example, (1, 2) + (3, 4) gives (4, 6).
    /// </summary>
    internal unsafe static Vector2D* AddVector2D(Vector2D* vector, Vector2D* result, Vector2D* other)
    {
        *(double*)result = 0d;
        *(double*)((nint)result + 8) = 0d;
        *(double*)result = *(double*)other + *(double*)vector;
        *(double*)((nint)result + 8) = *(double*)((nint)other + 8) + *(double*)((nint)vector + 8);
        return result;
    }
    /// <summary>
    /// The iterator pairs the owning container, which SliceSetConstIteratorEquals checks, with the
    /// node pointer held at offset 4 of that container.
    /// </summary>
    internal unsafe static std.SliceSet.iterator* MakeSliceSetIterator(std.SliceSet* set, std.SliceSet.iterator* result)
    {
        *(nint*)((nint)result + 4) = *(nint*)((nint)set + 4);
        *(std.SliceSet**)result = set;
        // The node copied from offset 4 of the set is the header node. GetTreeRootPointer and
        // GetTreeRightmostPointer read their links from this node, so the iterator starts there
        // and not on a stored slice.
        return result;
    }
    internal unsafe static std.SliceSet.iterator* AdvanceSliceSetIterator(std.SliceSet.iterator* iterator)
    {
        // Increments in place and returns the same pointer. The cast works because both iterator
        // kinds are read with the same layout: container pointer at offset 0 and node pointer at
        // offset 4.
        IncrementSliceSetConstIterator((std.SliceSet.const_iterator*)iterator);
        return iterator;
    }
    internal unsafe static uint GetLrClassId(ObjectRecordLr* record)
    {
        // Always returns the Lr type ID, whatever record is passed.
        return ObjectRecordLrTypeId();
    }
    internal unsafe static bool IsInstanceOfLrClass(ObjectRecordLr* record, uint classId)
    {
        if (classId == ObjectRecordLrTypeId())
        {
            return true;
        }
        // Lr also answers true for ObjectRecordLrBaseTypeId, which WriteLrClassIds writes second.
        // The two lists change together.
        return classId == ObjectRecordLrBaseTypeId() || IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteLrClassIds(ObjectRecordLr* record, ClassIdContainer* rContainer)
    {
        // The container order is the Lr ID, the Lr base ID, then the base IDs.
        AddClassId(rContainer, ObjectRecordLrTypeId());
        AddClassId(rContainer, ObjectRecordLrBaseTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    internal unsafe static uint GetLsClassId(ObjectRecordLs* record)
    {
        // Always returns the Ls type ID, whatever record is passed.
        return ObjectRecordLsTypeId();
    }
    internal unsafe static bool IsInstanceOfLsClass(ObjectRecordLs* record, uint classId)
    {
        if (classId == ObjectRecordLsTypeId())
        {
            return true;
        }
        // Ls claims ObjectTypeId directly, before IsKindOfBase is asked. WriteLsClassIds writes
        // that ID second, to match.
        return classId == ObjectTypeId() || IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteLsClassIds(ObjectRecordLs* record, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, ObjectRecordLsTypeId());
        AddClassId(rContainer, ObjectTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    internal unsafe static uint GetLtClassId(ObjectRecordLt* record)
    {
        // Always returns the Lt type ID, whatever record is passed.
        return ObjectRecordLtTypeId();
    }
    internal unsafe static bool IsInstanceOfLtClass(ObjectRecordLt* record, uint classId)
    {
        if (classId == ObjectRecordLtTypeId())
        {
            return true;
        }
        // An Lt record answers true for ObjectRecordLuTypeId, the ID GetLuClassId returns.
        // WriteLtClassIds writes that ID second, so the query and the container agree.
        return classId == ObjectRecordLuTypeId() || IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteLtClassIds(ObjectRecordLt* record, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, ObjectRecordLtTypeId());
        AddClassId(rContainer, ObjectRecordLuTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    internal unsafe static uint GetLuClassId(ObjectRecordLu* record)
    {
        // Always returns the Lu type ID, whatever record is passed.
        return ObjectRecordLuTypeId();
    }
    internal unsafe static bool IsInstanceOfLuClass(ObjectRecordLu* record, uint classId)
    {
        if (classId == ObjectRecordLuTypeId())
        {
            return true;
        }
        // Lu claims no extra ID. Every ID other than its own goes to IsKindOfBase.
        return IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteLuClassIds(ObjectRecordLu* record, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, ObjectRecordLuTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    internal unsafe static VJHiRendererPanExactPolymeshSlice** GetTreeNodeValuePointer(std.SliceTree._Node* _Pnode)
    {
        // The slice pointer sits at offset 12, after the left, parent and right links at 0, 4 and
        // 8. IsSliceLess compares values from this slot.
        return (VJHiRendererPanExactPolymeshSlice**)((nint)_Pnode + 12);
    }
    internal unsafe static void DestroyTreeNodes(std.SliceSet* set, std.SliceTree._Node* _Rootnode)
    {
        // Example: root A with leaf children B on the left and C on the right. The recursive call
        // on C deletes C. Then _Node becomes B and A is deleted. The next pass recurses on B's nil
        // right link, deletes B, and stops at B's nil left link.
        std.SliceTree._Node* _Node = _Rootnode;
        // A nonzero byte at offset 21 marks the nil node. The walk stops at it and never deletes
        // it, so a call on an empty subtree does nothing.
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                // Only right links recurse, and the left spine is walked by the loop. Recursion
                // depth therefore grows with right steps along a path, not with the subtree's
                // size.
                DestroyTreeNodes(set, *(std.SliceTree._Node**)((nint)_Node + 8));
                // The left link is read before the node is deleted, because the freed node can't
                // be read afterwards.
                _Node = *(std.SliceTree._Node**)_Node;
                delete(_Rootnode);
                _Rootnode = _Node;
            }
            while (*(sbyte*)((nint)_Node + 21) == 0);
        }
    }
    internal unsafe static std.SliceTree._Node** GetTreeRightmostPointer(std.SliceSet* set)
    {
        // Returns the address of the right link (offset 8) of the header node held at offset 4 of
        // the set, so a caller can read or replace it in place.
        return (std.SliceTree._Node**)(*(nint*)((nint)set + 4) + 8);
    }
    internal unsafe static std.SliceTree._Node** GetTreeRootPointer(std.SliceSet* set)
    {
        // Returns the address of the header node's parent link (offset 4), which holds the tree's
        // root.
        return (std.SliceTree._Node**)(*(nint*)((nint)set + 4) + 4);
    }
    internal unsafe static bool IsSliceLess(std.SliceLess* comparer, VJHiRendererPanExactPolymeshSlice** _Left, VJHiRendererPanExactPolymeshSlice** _Right)
    {
        // Orders slots by pointer value, taking the first 4 bytes of each as unsigned. Example: 16
        // against 2147483648 gives true, where a signed compare would give false because the
        // second value is negative as int.
        return (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
    }
    internal unsafe static bool SliceSetConstIteratorEquals(std.SliceSet.const_iterator* iterator, std.SliceSet.const_iterator* _Right)
    {
        // Offset 0 of each iterator holds its owning set. A zero set, or two different sets, is
        // reported through _invalid_parameter_noinfo before the node pointers at offset 4 are
        // compared.
        nint container = *(nint*)iterator;
        if (container == 0 || container != *(nint*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(nint*)((nint)iterator + 4) == *(nint*)((nint)_Right + 4);
    }
    internal unsafe static std.SliceTree._Node* GetSliceSetConstIteratorNode(std.SliceSet.const_iterator* iterator)
    {
        // The node pointer at offset 4 is the same field MakeSliceSetIterator fills from the set.
        return *(std.SliceTree._Node**)((nint)iterator + 4);
    }
    internal unsafe static CJHiInteractor* CreatePanSliceInteractor(PanSliceInteractorCreator* creator, CJHiVis* pParentVis)
    {
        // The same allocate, construct and free-on-throw sequence as CreatePanoramaInteractor,
        // gated by AcceptsPanSliceParent instead of AcceptsPanoramaParent.
        if (AcceptsPanSliceParent(pParentVis))
        {
            CJHiInteractorSurfaceModelPanSlice* _Result;
            // The pan-slice interactor block is 240 bytes, and ConstructPanSliceInteractor builds
            // the object inside it.
            CJHiInteractorSurfaceModelPanSlice* _Ptr = (CJHiInteractorSurfaceModelPanSlice*)AllocateMemory(240u);
            bool constructed = false;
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
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(_Ptr);
                }
            }
            // As in CreatePanoramaInteractor, this call is reached only when construction did not
            // throw, including when _Result is null.
            ReleaseObjectChildren((CJObject*)_Result);
            return (CJHiInteractor*)_Result;
        }
        return null;
    }
    internal unsafe static sbyte* GetTreeNodeNilFlag(std.SliceTree._Node* _Pnode)
    {
        // Returns the address of the nil byte at offset 21, the byte DestroyTreeNodes tests to
        // stop a branch.
        return (sbyte*)((nint)_Pnode + 21);
    }
    internal unsafe static std.SliceTree._Node** GetTreeNodeLeftLink(std.SliceTree._Node* _Pnode)
    {
        // The left link is at offset 0 of the node, so the node pointer itself serves as its
        // address. DestroyTreeNodes follows this link in its loop.
        return (std.SliceTree._Node**)_Pnode;
    }
    internal unsafe static std.SliceTree._Node** GetTreeNodeParentLink(std.SliceTree._Node* _Pnode)
    {
        // Returns the address of the parent link at offset 4. On the header node this link holds
        // the root, as GetTreeRootPointer shows.
        return (std.SliceTree._Node**)((nint)_Pnode + 4);
    }
    internal unsafe static std.SliceTree._Node** GetTreeNodeRightLink(std.SliceTree._Node* _Pnode)
    {
        // Returns the address of the right link at offset 8, the link DestroyTreeNodes recurses
        // into.
        return (std.SliceTree._Node**)((nint)_Pnode + 8);
    }
    internal unsafe static VJHiRendererPanExactPolymeshSlice** GetSliceFromValue(std.SliceValue* _Val)
    {
        // The stored value starts with the slice pointer, so the value's address is returned
        // unchanged.
        return (VJHiRendererPanExactPolymeshSlice**)_Val;
    }
    internal unsafe static void DeallocateTreeNode(std.SliceNodeAllocator* allocator, std.SliceTree._Node* _Ptr, uint count)
    {
        // Frees a single node with delete, the same release DestroyTreeNodes applies to each node.
        delete(_Ptr);
    }
    internal unsafe static std.SliceSet.iterator* DecrementSliceSetIterator(std.SliceSet.iterator* iterator)
    {
        // Steps back in place through the const iterator, which shares the same layout, and
        // returns the same pointer.
        DecrementSliceSetConstIterator((std.SliceSet.const_iterator*)iterator);
        return iterator;
    }
    internal unsafe static sbyte* GetTreeNodeColor(std.SliceTree._Node* _Pnode)
    {
        // Returns the address of the color byte at offset 20, just before the nil byte at 21.
        return (sbyte*)((nint)_Pnode + 20);
    }
    /// <summary>
    /// Bounds are inclusive on each axis. With box (0,0,0) to (1,1,1), the point (1, 0.5, 0) is
    /// inside and (1.1, 0.5, 0) is not. A NaN coordinate makes its comparisons false, so the point
    /// counts as outside, and a box with min above max on any axis contains no point.
    /// </summary>
    internal unsafe static bool IsPointInsideBox(Vector3F* vPoint, Vector3F* vPBoxMin, Vector3F* vPBoxMax)
    {
        // The non-short-circuit & evaluates all six comparisons.
        return *(float*)vPoint >= *(float*)vPBoxMin & *(float*)vPoint <= *(float*)vPBoxMax & *(float*)((nint)vPoint + 4) >= *(float*)((nint)vPBoxMin + 4) & *(float*)((nint)vPoint + 4) <= *(float*)((nint)vPBoxMax + 4) & *(float*)((nint)vPoint + 8) >= *(float*)((nint)vPBoxMin + 8) & *(float*)((nint)vPoint + 8) <= *(float*)((nint)vPBoxMax + 8);
    }
    /// <summary>
    /// Returns true for any candidate, null included, without reading the record.
    /// </summary>
    internal unsafe static bool AcceptAnyCandidate(ObjectRecordLs* record, void* candidate)
    {
        return true;
    }
    /// <summary>
    /// ResetLu and FinalizeLu have empty bodies, so neither changes the record.
    /// </summary>
    internal unsafe static void ResetLu(ObjectRecordLu* record)
    {
    }
    internal unsafe static void FinalizeLu(ObjectRecordLu* record)
    {
    }
    internal unsafe static bool IsInstanceOfSlice(CJHiInteractorSurfaceModelSlice* interactor, uint classId)
    {
        if (classId == SliceInteractorTypeId())
        {
            return true;
        }
        // Accepts SliceInteractorTypeId and SliceBaseInteractorTypeId directly, like
        // IsInstanceOfPanSlice, and leaves the rest to IsInstanceOfStandardInteractor.
        return classId == SliceBaseInteractorTypeId() || IsInstanceOfStandardInteractor((CJHiStandardInteractor*)interactor, classId);
    }
    internal unsafe static void WriteSliceClassIds(CJHiInteractorSurfaceModelSlice* interactor, ClassIdContainer* rContainer)
    {
        // The container order is Slice, then SliceBase, StandardInteractor, Interactor and Object
        // from WriteSliceBaseClassIds, then the base IDs.
        AddClassId(rContainer, SliceInteractorTypeId());
        WriteSliceBaseClassIds((CJHiInteractorSurfaceModelSliceBase*)interactor, rContainer);
    }
    /// <summary>
    /// Returns false for any interactor, without reading it.
    /// </summary>
    internal unsafe static bool IsSliceHidden(CJHiInteractorSurfaceModelSlice* interactor)
    {
        return false;
    }
    internal unsafe static uint GetMiClassId(ObjectRecordMi* record)
    {
        // Always returns the Mi type ID, whatever record is passed.
        return ObjectRecordMiTypeId();
    }
    internal unsafe static bool IsInstanceOfMiClass(ObjectRecordMi* record, uint classId)
    {
        if (classId == ObjectRecordMiTypeId())
        {
            return true;
        }
        // Mi also answers true for ObjectRecordMiBaseTypeId, which WriteMiClassIds writes second.
        return classId == ObjectRecordMiBaseTypeId() || IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteMiClassIds(ObjectRecordMi* record, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, ObjectRecordMiTypeId());
        AddClassId(rContainer, ObjectRecordMiBaseTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    /// <summary>
    /// Builds the same two-field iterator as MakeSliceSetIterator, for a MeshSliceSet: the set at
    /// offset 0 and the header node from offset 4 of the set at offset 4.
    /// </summary>
    internal unsafe static std.MeshSliceSet.iterator* MakeSetIterator(std.MeshSliceSet* set, std.MeshSliceSet.iterator* result)
    {
        *(nint*)((nint)result + 4) = *(nint*)((nint)set + 4);
        *(std.MeshSliceSet**)result = set;
        return result;
    }
    internal unsafe static std.MeshSliceSet.iterator* AdvanceSetIterator(std.MeshSliceSet.iterator* iterator)
    {
        // Increments in place through the const iterator, which is read with the same layout, and
        // returns the same pointer.
        IncrementSetConstIterator((std.MeshSliceSet.const_iterator*)iterator);
        return iterator;
    }
    internal unsafe static uint GetMkClassId(ObjectRecordMk* record)
    {
        // Always returns the Mk type ID, whatever record is passed.
        return ObjectRecordMkTypeId();
    }
    internal unsafe static bool IsInstanceOfMkClass(ObjectRecordMk* record, uint classId)
    {
        if (classId == ObjectRecordMkTypeId())
        {
            return true;
        }
        // An Mk record answers true for ObjectRecordMlTypeId, the ID GetMlClassId returns.
        // WriteMkClassIds writes it second.
        return classId == ObjectRecordMlTypeId() || IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteMkClassIds(ObjectRecordMk* record, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, ObjectRecordMkTypeId());
        AddClassId(rContainer, ObjectRecordMlTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    internal unsafe static uint GetMlClassId(ObjectRecordMl* record)
    {
        // Always returns the Ml type ID, whatever record is passed.
        return ObjectRecordMlTypeId();
    }
    internal unsafe static bool IsInstanceOfMlClass(ObjectRecordMl* record, uint classId)
    {
        if (classId == ObjectRecordMlTypeId())
        {
            return true;
        }
        // Ml claims no extra ID. Every ID other than its own goes to IsKindOfBase.
        return IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteMlClassIds(ObjectRecordMl* record, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, ObjectRecordMlTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    internal unsafe static VJHiRendererTriangleMeshSlice** GetSetTreeNodeValuePointer(std.MeshSliceTree._Node* _Pnode)
    {
        // The mesh slice pointer sits at offset 12, after the three links, and IsMeshSliceLess
        // compares values from this slot.
        return (VJHiRendererTriangleMeshSlice**)((nint)_Pnode + 12);
    }
    /// <summary>
    /// Same walk as DestroyTreeNodes, for std.MeshSliceTree nodes. Recursion follows offset 8, the
    /// loop follows offset 0, and a nonzero byte at offset 21 stops a branch.
    /// </summary>
    internal unsafe static void DestroySetTreeNodes(std.MeshSliceSet* set, std.MeshSliceTree._Node* _Rootnode)
    {
        std.MeshSliceTree._Node* _Node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                DestroySetTreeNodes(set, *(std.MeshSliceTree._Node**)((nint)_Node + 8));
                // The left link is read before delete, because the node can't be read once freed.
                _Node = *(std.MeshSliceTree._Node**)_Node;
                delete(_Rootnode);
                _Rootnode = _Node;
            }
            while (*(sbyte*)((nint)_Node + 21) == 0);
        }
    }
    internal unsafe static std.MeshSliceTree._Node** GetSetRightmostPointer(std.MeshSliceSet* set)
    {
        // Returns the address of the header node's right link, offset 8 of the node held at offset
        // 4 of the set.
        return (std.MeshSliceTree._Node**)(*(nint*)((nint)set + 4) + 8);
    }
    internal unsafe static std.MeshSliceTree._Node** GetSetRootPointer(std.MeshSliceSet* set)
    {
        // Returns the address of the header node's parent link (offset 4), which holds the root.
        return (std.MeshSliceTree._Node**)(*(nint*)((nint)set + 4) + 4);
    }
    internal unsafe static bool IsMeshSliceLess(std.MeshSliceLess* comparer, VJHiRendererTriangleMeshSlice** _Left, VJHiRendererTriangleMeshSlice** _Right)
    {
        // Mesh slices are ordered by pointer value read as unsigned, the same rule IsSliceLess
        // applies to slices.
        return (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
    }
    internal unsafe static bool SetConstIteratorEquals(std.MeshSliceSet.const_iterator* iterator, std.MeshSliceSet.const_iterator* _Right)
    {
        // A zero owning set, or iterators from two sets, goes to _invalid_parameter_noinfo before
        // the node pointers are compared.
        nint container = *(nint*)iterator;
        if (container == 0 || container != *(nint*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(nint*)((nint)iterator + 4) == *(nint*)((nint)_Right + 4);
    }
    internal unsafe static std.MeshSliceTree._Node* GetSetConstIteratorNode(std.MeshSliceSet.const_iterator* iterator)
    {
        // Reads the node pointer at offset 4, the field MakeSetIterator fills.
        return *(std.MeshSliceTree._Node**)((nint)iterator + 4);
    }
    internal unsafe static CJHiInteractor* CreateSliceInteractor(SliceInteractorCreator* creator, CJHiVis* pParentVis)
    {
        // The same sequence again, gated by AcceptsSliceParent and constructed by
        // ConstructSliceInteractor.
        if (AcceptsSliceParent(pParentVis))
        {
            CJHiInteractorSurfaceModelSlice* _Result;
            // The slice interactor block is 240 bytes, the same size CreatePanSliceInteractor asks
            // for.
            CJHiInteractorSurfaceModelSlice* _Ptr = (CJHiInteractorSurfaceModelSlice*)AllocateMemory(240u);
            bool constructed = false;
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
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(_Ptr);
                }
            }
            // As in the other interactor creators, this call is reached only when construction did
            // not throw.
            ReleaseObjectChildren((CJObject*)_Result);
            return (CJHiInteractor*)_Result;
        }
        return null;
    }
    internal unsafe static sbyte* GetSetNodeNilFlag(std.MeshSliceTree._Node* _Pnode)
    {
        // Returns the address of the nil byte at offset 21, which DestroySetTreeNodes tests.
        return (sbyte*)((nint)_Pnode + 21);
    }
    internal unsafe static std.MeshSliceTree._Node** GetSetNodeLeftLink(std.MeshSliceTree._Node* _Pnode)
    {
        // The left link is at offset 0, so the node pointer is its address.
        return (std.MeshSliceTree._Node**)_Pnode;
    }
    internal unsafe static std.MeshSliceTree._Node** GetSetNodeParentLink(std.MeshSliceTree._Node* _Pnode)
    {
        // Returns the address of the parent link at offset 4. On the header node this link holds
        // the root.
        return (std.MeshSliceTree._Node**)((nint)_Pnode + 4);
    }
    internal unsafe static std.MeshSliceTree._Node** GetSetNodeRightLink(std.MeshSliceTree._Node* _Pnode)
    {
        // Returns the address of the right link at offset 8, the link DestroySetTreeNodes recurses
        // into.
        return (std.MeshSliceTree._Node**)((nint)_Pnode + 8);
    }
    internal unsafe static VJHiRendererTriangleMeshSlice** GetMeshSliceFromValue(std.MeshSliceValue* _Val)
    {
        // The value starts with the mesh slice pointer, so its address is returned unchanged.
        return (VJHiRendererTriangleMeshSlice**)_Val;
    }
    internal unsafe static void DeallocateSetTreeNode(std.MeshSliceNodeAllocator* allocator, std.MeshSliceTree._Node* _Ptr, uint count)
    {
        // Frees one node with delete, the same release DestroySetTreeNodes applies.
        delete(_Ptr);
    }
    internal unsafe static std.MeshSliceSet.iterator* DecrementSetIterator(std.MeshSliceSet.iterator* iterator)
    {
        // Steps back in place and returns the same pointer.
        DecrementSetConstIterator((std.MeshSliceSet.const_iterator*)iterator);
        return iterator;
    }
    internal unsafe static sbyte* GetSetNodeColor(std.MeshSliceTree._Node* _Pnode)
    {
        // Returns the address of the color byte at offset 20.
        return (sbyte*)((nint)_Pnode + 20);
    }
    /// <summary>
    /// ResetMl and FinalizeMl have empty bodies.
    /// </summary>
    internal unsafe static void ResetMl(ObjectRecordMl* record)
    {
    }
    internal unsafe static void FinalizeMl(ObjectRecordMl* record)
    {
    }
    internal unsafe static uint GetSliceBaseClassId(CJHiInteractorSurfaceModelSliceBase* interactor)
    {
        // Always returns the SliceBase interactor ID, whatever interactor is passed.
        return SliceBaseInteractorTypeId();
    }
    internal unsafe static bool IsInstanceOfSliceBase(CJHiInteractorSurfaceModelSliceBase* interactor, uint classId)
    {
        if (classId == SliceBaseInteractorTypeId())
        {
            return true;
        }
        // Only the own ID is checked before IsInstanceOfStandardInteractor. IsInstanceOfSlice and
        // IsInstanceOfPanSlice add SliceBase on top of their own ID.
        return IsInstanceOfStandardInteractor((CJHiStandardInteractor*)interactor, classId);
    }
    internal unsafe static bool IsSliceBaseHidden(CJHiInteractorSurfaceModelSliceBase* interactor)
    {
        // Returns false for any interactor, without reading it.
        return false;
    }
    internal unsafe static uint GetHsClassId(ObjectRecordHs* record)
    {
        // Always returns the Hs type ID, whatever record is passed.
        return ObjectRecordHsTypeId();
    }
    internal unsafe static bool IsInstanceOfHsClass(ObjectRecordHs* record, uint classId)
    {
        if (classId == ObjectRecordHsTypeId())
        {
            return true;
        }
        // Hs claims no extra ID, so other IDs go to IsKindOfBase.
        return IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteHsClassIds(ObjectRecordHs* record, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, ObjectRecordHsTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    /// <summary>
    /// Copies element index of a buffer of 12-byte entries into result and returns result. The
    /// buffer's begin pointer is at offset 36 of buffer and its end pointer at offset 40.
    /// </summary>
    internal unsafe static Vector3F* GetGeometryVertex(GeometryBuffer* buffer, Vector3F* result, int index)
    {
        Vector3F* element;
        // The + 32 + 4 reads offset 36. A zero begin means there is no storage, and it is reported
        // the same way as an index out of range.
        uint begin = (uint)(*(int*)((nint)buffer + 32 + 4));
        // Count is (end - begin) / 12. Casting index to uint turns negative values into large
        // ones, so -1 fails like an index past the end. Example: begin 1000 and end 1036 give 3;
        // index 2 passes and index 3 fails.
        if (begin == 0u || (uint)index >= (uint)((*(int*)((nint)buffer + 32 + 8) - (int)begin) / 12))
        {
            _invalid_parameter_noinfo();
        }
        // The element address is begin + index * 12. For begin 1000 and index 2 that is 1024, and
        // the floats at offsets 0, 4 and 8 there are copied.
        element = (Vector3F*)(nint)(index * 12 + *(int*)((nint)buffer + 32 + 4));
        *(float*)result = *(float*)element;
        *(float*)((nint)result + 4) = *(float*)((nint)element + 4);
        *(float*)((nint)result + 8) = *(float*)((nint)element + 8);
        return result;
    }
    internal unsafe static uint GetMsClassId(ObjectRecordMs* record)
    {
        // Always returns the Ms type ID, whatever record is passed.
        return ObjectRecordMsTypeId();
    }
    internal unsafe static bool IsInstanceOfMsClass(ObjectRecordMs* record, uint classId)
    {
        if (classId == ObjectRecordMsTypeId())
        {
            return true;
        }
        // An Ms record answers true for ObjectRecordHsTypeId, the ID GetHsClassId returns.
        // WriteMsClassIds writes it second.
        return classId == ObjectRecordHsTypeId() || IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteMsClassIds(ObjectRecordMs* record, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, ObjectRecordMsTypeId());
        AddClassId(rContainer, ObjectRecordHsTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    internal unsafe static uint GetMtClassId(ObjectRecordMt* record)
    {
        // Always returns the Mt type ID, whatever record is passed.
        return ObjectRecordMtTypeId();
    }
    internal unsafe static bool IsInstanceOfMtClass(ObjectRecordMt* record, uint classId)
    {
        if (classId == ObjectRecordMtTypeId())
        {
            return true;
        }
        // Mt accepts ObjectRecordLhTypeId too, so it answers true for the Lh ID just as Lg does.
        return classId == ObjectRecordLhTypeId() || IsKindOfBase((CJObjectBase*)record, classId);
    }
    internal unsafe static void WriteMtClassIds(ObjectRecordMt* record, ClassIdContainer* rContainer)
    {
        // Writes the Mt ID, then the Lh ID that IsInstanceOfMtClass accepts, then the base IDs.
        AddClassId(rContainer, ObjectRecordMtTypeId());
        AddClassId(rContainer, ObjectRecordLhTypeId());
        WriteBaseClassIds((CJObjectBase*)record, rContainer);
    }
    /// <summary>
    /// ResetHs and FinalizeHs have empty bodies.
    /// </summary>
    internal unsafe static void ResetHs(ObjectRecordHs* record)
    {
    }
    internal unsafe static void FinalizeHs(ObjectRecordHs* record)
    {
    }
    internal unsafe static void WritePluginFactoryBaseClassIds(CJPluginFactoryServerBase* server, ClassIdContainer* rContainer)
    {
        // Adds the base server ID and then ObjectTypeId, ahead of the IDs from WriteBaseClassIds.
        AddClassId(rContainer, PluginFactoryServerBaseTypeId());
        AddClassId(rContainer, ObjectTypeId());
        WriteBaseClassIds((CJObjectBase*)server, rContainer);
    }
    internal unsafe static uint GetPluginFactoryServerClassId(_CJPluginFactoryServer* server)
    {
        // Always returns the plugin factory server ID, whatever server is passed.
        return PluginFactoryServerTypeId();
    }
    internal unsafe static bool IsInstanceOfPluginFactoryServer(_CJPluginFactoryServer* server, uint classId)
    {
        if (classId == PluginFactoryServerTypeId())
        {
            return true;
        }
        // Accepts the server ID, the base server ID and ObjectTypeId. These are the three IDs
        // WritePluginFactoryServerClassIds adds before the base IDs, by way of
        // WritePluginFactoryBaseClassIds.
        return classId == PluginFactoryServerBaseTypeId() || classId == ObjectTypeId() || IsKindOfBase((CJObjectBase*)server, classId);
    }
    internal unsafe static void WritePluginFactoryServerClassIds(_CJPluginFactoryServer* server, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, PluginFactoryServerTypeId());
        // The container order is server ID, base server ID, ObjectTypeId, then the base IDs.
        WritePluginFactoryBaseClassIds((CJPluginFactoryServerBase*)server, rContainer);
    }
    internal unsafe static bool HasNoPluginFactoryChildren(_CJPluginFactoryServer* server)
    {
        // Returns false for any server, without reading it.
        return false;
    }
    internal unsafe static bool IsPluginFactoryServerReady(_CJPluginFactoryServer* server)
    {
        // Returns true for any server, without reading it.
        return true;
    }
    internal unsafe static bool IsInstanceOfOpticalImpressionFactory(Plugins.__l3._CJPluginFactoryCJHiDataOpticalImpression* factory, uint classId)
    {
        if (classId == OpticalImpressionFactoryTypeId())
        {
            return true;
        }
        // Accepts its own ID and the shared PluginFactoryTypeId and ObjectTypeId, matching what
        // WriteOpticalImpressionFactoryClassIds registers.
        return classId == PluginFactoryTypeId() || classId == ObjectTypeId() || IsKindOfBase((CJObjectBase*)factory, classId);
    }
    internal unsafe static void WriteOpticalImpressionFactoryClassIds(Plugins.__l3._CJPluginFactoryCJHiDataOpticalImpression* factory, ClassIdContainer* rContainer)
    {
        // Container order: own factory ID, PluginFactoryTypeId, ObjectTypeId, then the base IDs.
        AddClassId(rContainer, OpticalImpressionFactoryTypeId());
        AddClassId(rContainer, PluginFactoryTypeId());
        AddClassId(rContainer, ObjectTypeId());
        WriteBaseClassIds((CJObjectBase*)factory, rContainer);
    }
    internal unsafe static CJPlugin* CreateOpticalImpressionPlugin(Plugins.__l3._CJPluginFactoryCJHiDataOpticalImpression* factory)
    {
        CJHiDataOpticalImpression* _Result;
        // The factory itself is passed to the constructor. If ConstructOpticalImpression throws,
        // the raw block is freed in the finally block, and a null allocation gives a null plugin.
        CJHiDataOpticalImpression* _Ptr = (CJHiDataOpticalImpression*)AllocateMemory(472u);
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                _Result = ConstructOpticalImpression(_Ptr, (CJPluginFactory*)factory);
            }
            else
            {
                _Result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(_Ptr);
            }
        }
        // No ReleaseObjectChildren call follows here, unlike the interactor creators. The
        // constructed object, or null, is returned as CJPlugin*.
        return (CJPlugin*)_Result;
    }
    internal unsafe static bool SupportsOpticalImpressionClass(Plugins.__l3._CJPluginFactoryCJHiDataOpticalImpression* factory, uint classId)
    {
        // Which class IDs this factory can create is decided by IsOpticalImpressionClass alone; the
        // factory instance is not consulted.
        return IsOpticalImpressionClass(classId);
    }
    internal unsafe static bool IsInstanceOfRestorationFactory(Plugins.__l5._CJPluginFactoryCJHiDataRestoration* factory, uint classId)
    {
        if (classId == RestorationFactoryTypeId())
        {
            return true;
        }
        // Accepts its own ID and the shared PluginFactoryTypeId and ObjectTypeId, matching
        // WriteRestorationFactoryClassIds.
        return classId == PluginFactoryTypeId() || classId == ObjectTypeId() || IsKindOfBase((CJObjectBase*)factory, classId);
    }
    internal unsafe static void WriteRestorationFactoryClassIds(Plugins.__l5._CJPluginFactoryCJHiDataRestoration* factory, ClassIdContainer* rContainer)
    {
        // Container order: own factory ID, PluginFactoryTypeId, ObjectTypeId, then the base IDs.
        AddClassId(rContainer, RestorationFactoryTypeId());
        AddClassId(rContainer, PluginFactoryTypeId());
        AddClassId(rContainer, ObjectTypeId());
        WriteBaseClassIds((CJObjectBase*)factory, rContainer);
    }
    internal unsafe static CJPlugin* CreateRestorationPlugin(Plugins.__l5._CJPluginFactoryCJHiDataRestoration* factory)
    {
        CJHiDataRestoration* _Result;
        // The same free-on-throw pattern, with ConstructRestoration as constructor; the factory is
        // passed in as the plugin's creator.
        CJHiDataRestoration* _Ptr = (CJHiDataRestoration*)AllocateMemory(216u);
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                _Result = ConstructRestoration(_Ptr, (CJPluginFactory*)factory);
            }
            else
            {
                _Result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(_Ptr);
            }
        }
        // The result is returned as CJPlugin* with no further call, null when the allocation
        // failed.
        return (CJPlugin*)_Result;
    }
    internal unsafe static bool SupportsRestorationClass(Plugins.__l5._CJPluginFactoryCJHiDataRestoration* factory, uint classId)
    {
        // Support is decided by IsRestorationClass from the class ID only.
        return IsRestorationClass(classId);
    }
    internal unsafe static bool IsInstanceOfLandmarksFactory(Plugins.__l7._CJPluginFactoryCJHiDataLandmarks* factory, uint classId)
    {
        if (classId == LandmarksFactoryTypeId())
        {
            return true;
        }
        // Accepts its own ID and the shared PluginFactoryTypeId and ObjectTypeId, matching
        // WriteLandmarksFactoryClassIds.
        return classId == PluginFactoryTypeId() || classId == ObjectTypeId() || IsKindOfBase((CJObjectBase*)factory, classId);
    }
    internal unsafe static void WriteLandmarksFactoryClassIds(Plugins.__l7._CJPluginFactoryCJHiDataLandmarks* factory, ClassIdContainer* rContainer)
    {
        // Container order: own factory ID, PluginFactoryTypeId, ObjectTypeId, then the base IDs.
        AddClassId(rContainer, LandmarksFactoryTypeId());
        AddClassId(rContainer, PluginFactoryTypeId());
        AddClassId(rContainer, ObjectTypeId());
        WriteBaseClassIds((CJObjectBase*)factory, rContainer);
    }
    internal unsafe static CJPlugin* CreateLandmarksPlugin(Plugins.__l7._CJPluginFactoryCJHiDataLandmarks* factory)
    {
        CJHiDataLandmarks* _Result;
        // The same free-on-throw pattern, with ConstructLandmarks as constructor.
        CJHiDataLandmarks* _Ptr = (CJHiDataLandmarks*)AllocateMemory(168u);
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                _Result = ConstructLandmarks(_Ptr, (CJPluginFactory*)factory);
            }
            else
            {
                _Result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(_Ptr);
            }
        }
        // The result is returned as CJPlugin* with no further call, null when the allocation
        // failed.
        return (CJPlugin*)_Result;
    }
    internal unsafe static bool SupportsLandmarksClass(Plugins.__l7._CJPluginFactoryCJHiDataLandmarks* factory, uint classId)
    {
        // Support is decided by IsLandmarksClass from the class ID only.
        return IsLandmarksClass(classId);
    }
    internal unsafe static bool IsInstanceOfLandmarks3DFactory(Plugins.__l9._CJPluginFactoryCJHiRendererLandmarks3D* factory, uint classId)
    {
        if (classId == Landmarks3DFactoryTypeId())
        {
            return true;
        }
        // Accepts its own ID and the shared PluginFactoryTypeId and ObjectTypeId, matching
        // WriteLandmarks3DFactoryClassIds.
        return classId == PluginFactoryTypeId() || classId == ObjectTypeId() || IsKindOfBase((CJObjectBase*)factory, classId);
    }
    internal unsafe static void WriteLandmarks3DFactoryClassIds(Plugins.__l9._CJPluginFactoryCJHiRendererLandmarks3D* factory, ClassIdContainer* rContainer)
    {
        // Container order: own factory ID, PluginFactoryTypeId, ObjectTypeId, then the base IDs.
        AddClassId(rContainer, Landmarks3DFactoryTypeId());
        AddClassId(rContainer, PluginFactoryTypeId());
        AddClassId(rContainer, ObjectTypeId());
        WriteBaseClassIds((CJObjectBase*)factory, rContainer);
    }
    internal unsafe static CJPlugin* CreateLandmarks3DPlugin(Plugins.__l9._CJPluginFactoryCJHiRendererLandmarks3D* factory)
    {
        CJHiRendererLandmarks3D* _Result;
        // The same free-on-throw pattern, with ConstructLandmarks3DRenderer as constructor.
        CJHiRendererLandmarks3D* _Ptr = (CJHiRendererLandmarks3D*)AllocateMemory(72u);
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                _Result = ConstructLandmarks3DRenderer(_Ptr, (CJPluginFactory*)factory);
            }
            else
            {
                _Result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(_Ptr);
            }
        }
        // The renderer is returned as CJPlugin*, or null when the allocation failed.
        return (CJPlugin*)_Result;
    }
}
