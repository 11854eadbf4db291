using System;
using HiLib.Geometry;
using HiLib.GeomObjects;
internal unsafe partial class Module1
{
    /// <summary>
    /// The IDs accepted here must match the ones WriteLgClassIds registers (eip, eiq, then the base
    /// object's). Otherwise a class-ID query and the written container disagree.
    /// </summary>
    internal unsafe static bool IsInstanceOfLgClass(ObjectRecordLg* l, uint classId)
    {
        if (classId == eip())
        {
            return true;
        }
        // eiq is also what GetLhClassId returns, so an Lg record answers true for the Lh ID as
        // well.
        return classId == eiq() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLgClassIds(ObjectRecordLg* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, eip());
        SetHandleFlags(rContainer, eiq());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetLhClassId(ObjectRecordLh* l)
    {
        return eiq();
    }
    internal unsafe static bool IsInstanceOfLhClass(ObjectRecordLh* l, uint classId)
    {
        if (classId == eiq())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLhClassIds(ObjectRecordLh* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, eiq());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetLjClassId(ObjectRecordLj* l)
    {
        return eir();
    }
    internal unsafe static bool IsInstanceOfLjClass(ObjectRecordLj* l, uint classId)
    {
        if (classId == eir())
        {
            return true;
        }
        // eim is accepted here and also written by WriteLjClassIds; the two lists must change
        // together.
        return classId == eim() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLjClassIds(ObjectRecordLj* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, eir());
        SetHandleFlags(rContainer, eim());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static CJHiInteractor* CreatePanoramaInteractor(ObjectRecordLk* l, CJHiVis* pParentVis)
    {
        // No interactor is built unless ehp accepts the parent view. Callers get null in that
        // case, and also when the allocation returns null.
        if (ehp(pParentVis))
        {
            CJHiInteractorSurfaceModelPanorama* _Result;
            CJHiInteractorSurfaceModelPanorama* _Ptr = (CJHiInteractorSurfaceModelPanorama*)AllocateMemory(224u);
            bool flag = false;
            // If ehm throws, flag is still false and the finally block frees the raw block. Once
            // flag is set, the block belongs to the constructed object and is not freed here.
            try
            {
                if (_Ptr != null)
                {
                    _Result = ehm(_Ptr, pParentVis);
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
        SetHandleFlags(rContainer, eky());
        SetHandleFlags(rContainer, egz());
        SetHandleFlags(rContainer, egt());
        SetHandleFlags(rContainer, ckb());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static bool IsInstanceOfPanSlice(CJHiInteractorSurfaceModelPanSlice* l, uint classId)
    {
        if (classId == elc())
        {
            return true;
        }
        // Besides its own ID, eky is accepted directly; every other ID is left to eha.
        return classId == eky() || eha((CJHiStandardInteractor*)l, classId);
    }
    internal unsafe static void WritePanSliceClassIds(CJHiInteractorSurfaceModelPanSlice* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, elc());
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
    /// The iterator pairs the owning container, which ListConstIteratorEquals checks, with the node
    /// pointer held at offset 4 of that container.
    /// </summary>
    internal unsafe static std.lm.iterator* MakeListIterator(std.lm* l, std.lm.iterator* t)
    {
        *(nint*)((nint)t + 4) = *(nint*)((nint)l + 4);
        *(std.lm**)t = l;
        return t;
    }
    internal unsafe static std.lm.iterator* AdvanceListIterator(std.lm.iterator* l)
    {
        enk((std.lm.const_iterator*)l);
        return l;
    }
    internal unsafe static uint GetLrClassId(ObjectRecordLr* l)
    {
        return emt();
    }
    internal unsafe static bool IsInstanceOfLrClass(ObjectRecordLr* l, uint classId)
    {
        if (classId == emt())
        {
            return true;
        }
        return classId == dkn() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLrClassIds(ObjectRecordLr* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, emt());
        SetHandleFlags(rContainer, dkn());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetLsClassId(ObjectRecordLs* l)
    {
        return emu();
    }
    internal unsafe static bool IsInstanceOfLsClass(ObjectRecordLs* l, uint classId)
    {
        if (classId == emu())
        {
            return true;
        }
        return classId == ckb() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLsClassIds(ObjectRecordLs* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, emu());
        SetHandleFlags(rContainer, ckb());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetLtClassId(ObjectRecordLt* l)
    {
        return emv();
    }
    internal unsafe static bool IsInstanceOfLtClass(ObjectRecordLt* l, uint classId)
    {
        if (classId == emv())
        {
            return true;
        }
        return classId == emw() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLtClassIds(ObjectRecordLt* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, emv());
        SetHandleFlags(rContainer, emw());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetLuClassId(ObjectRecordLu* l)
    {
        return emw();
    }
    internal unsafe static bool IsInstanceOfLuClass(ObjectRecordLu* l, uint classId)
    {
        if (classId == emw())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLuClassIds(ObjectRecordLu* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, emw());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static VJHiRendererPanExactPolymeshSlice** GetTreeNodeValuePointer(std.lw._Node* _Pnode)
    {
        return (VJHiRendererPanExactPolymeshSlice**)((nint)_Pnode + 12);
    }
    /// <summary>
    /// Frees every node below _Rootnode. A node whose byte at offset 21 is nonzero marks the end of
    /// a branch and is never deleted here, so a root already marked that way returns at once. The
    /// child at offset 8 is handled by recursion and the one at offset 0 by the loop, so stack
    /// depth grows only along offset-8 links.
    /// </summary>
    internal unsafe static void DestroyTreeNodes(std.lm* l, std.lw._Node* _Rootnode)
    {
        std.lw._Node* _Node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                DestroyTreeNodes(l, *(std.lw._Node**)((nint)_Node + 8));
                // The next node is read before the current one is deleted, because reading it
                // afterwards would touch freed memory.
                _Node = *(std.lw._Node**)_Node;
                // Deletes the node just left, not _Node, which now holds the next node to visit.
                delete((void*)_Rootnode);
                _Rootnode = _Node;
            }
            while (*(sbyte*)((nint)_Node + 21) == 0);
        }
    }
    internal unsafe static std.lw._Node** GetTreeHeadNodePointer(std.lm* l)
    {
        return (std.lw._Node**)(*(nint*)((nint)l + 4) + 8);
    }
    internal unsafe static std.lw._Node** GetTreeSentinelNodePointer(std.lm* l)
    {
        return (std.lw._Node**)(*(nint*)((nint)l + 4) + 4);
    }
    /// <summary>
    /// Compares the two stored slice pointers themselves as unsigned 32-bit values, so the tree is
    /// ordered by object address. Two entries holding the same slice compare equal in both
    /// directions, which is what makes them duplicates. Without the unsigned cast, addresses at or
    /// above 0x80000000 would sort before lower ones.
    /// </summary>
    internal unsafe static bool IsSliceLess(std.ln* l, VJHiRendererPanExactPolymeshSlice** _Left, VJHiRendererPanExactPolymeshSlice** _Right)
    {
        return (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
    }
    internal unsafe static bool ListConstIteratorEquals(std.lm.const_iterator* l, std.lm.const_iterator* _Right)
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
    internal unsafe static std.lw._Node* GetListConstIteratorNode(std.lm.const_iterator* l)
    {
        return *(std.lw._Node**)((nint)l + 4);
    }
    internal unsafe static CJHiInteractor* CreatePanSliceInteractor(InteractorParentLv* l, CJHiVis* pParentVis)
    {
        // The same allocate, construct and free-on-throw sequence as CreatePanoramaInteractor,
        // gated by elo instead of ehp.
        if (elo(pParentVis))
        {
            CJHiInteractorSurfaceModelPanSlice* _Result;
            CJHiInteractorSurfaceModelPanSlice* _Ptr = (CJHiInteractorSurfaceModelPanSlice*)AllocateMemory(240u);
            bool flag = false;
            try
            {
                if (_Ptr != null)
                {
                    _Result = ell(_Ptr, pParentVis);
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
    internal unsafe static sbyte* GetTreeNodeLeafFlag(std.lw._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }
    internal unsafe static std.lw._Node** GetTreeNodeHeadLink(std.lw._Node* _Pnode)
    {
        return (std.lw._Node**)_Pnode;
    }
    internal unsafe static std.lw._Node** GetTreeNodeLeftLink(std.lw._Node* _Pnode)
    {
        return (std.lw._Node**)((nint)_Pnode + 4);
    }
    internal unsafe static std.lw._Node** GetTreeNodeRightLink(std.lw._Node* _Pnode)
    {
        return (std.lw._Node**)((nint)_Pnode + 8);
    }
    internal unsafe static VJHiRendererPanExactPolymeshSlice** GetSliceFromValue(std.lq* _Val)
    {
        return (VJHiRendererPanExactPolymeshSlice**)_Val;
    }
    internal unsafe static void DeallocateTreeNode(std.ly* l, std.lw._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal unsafe static std.lm.iterator* DecrementListIterator(std.lm.iterator* l)
    {
        enz((std.lm.const_iterator*)l);
        return l;
    }
    internal unsafe static sbyte* GetTreeNodeNilFlag(std.lw._Node* _Pnode)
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
        if (classId == epl())
        {
            return true;
        }
        // Accepts epl and eky directly, like IsInstanceOfPanSlice, and leaves the rest to eha.
        return classId == eky() || eha((CJHiStandardInteractor*)l, classId);
    }
    internal unsafe static void WriteSliceClassIds(CJHiInteractorSurfaceModelSlice* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, epl());
        WriteSliceBaseClassIds((CJHiInteractorSurfaceModelSliceBase*)l, rContainer);
    }
    internal unsafe static bool IsSliceHidden(CJHiInteractorSurfaceModelSlice* l)
    {
        return false;
    }
    internal unsafe static uint GetMiClassId(ObjectRecordMi* l)
    {
        return eqq();
    }
    internal unsafe static bool IsInstanceOfMiClass(ObjectRecordMi* l, uint classId)
    {
        if (classId == eqq())
        {
            return true;
        }
        return classId == eqp() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteMiClassIds(ObjectRecordMi* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, eqq());
        SetHandleFlags(rContainer, eqp());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    /// <summary>
    /// Builds the iterator the same way: container at offset 0 and the container's offset-4 node
    /// pointer at offset 4.
    /// </summary>
    internal unsafe static std.mc.iterator* MakeSetIterator(std.mc* l, std.mc.iterator* t)
    {
        *(nint*)((nint)t + 4) = *(nint*)((nint)l + 4);
        *(std.mc**)t = l;
        return t;
    }
    internal unsafe static std.mc.iterator* AdvanceSetIterator(std.mc.iterator* l)
    {
        erp((std.mc.const_iterator*)l);
        return l;
    }
    internal unsafe static uint GetMkClassId(ObjectRecordMk* l)
    {
        return eqz();
    }
    internal unsafe static bool IsInstanceOfMkClass(ObjectRecordMk* l, uint classId)
    {
        if (classId == eqz())
        {
            return true;
        }
        return classId == era() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteMkClassIds(ObjectRecordMk* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, eqz());
        SetHandleFlags(rContainer, era());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetMlClassId(ObjectRecordMl* l)
    {
        return era();
    }
    internal unsafe static bool IsInstanceOfMlClass(ObjectRecordMl* l, uint classId)
    {
        if (classId == era())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteMlClassIds(ObjectRecordMl* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, era());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static VJHiRendererTriangleMeshSlice** GetSetTreeNodeValuePointer(std.mn._Node* _Pnode)
    {
        return (VJHiRendererTriangleMeshSlice**)((nint)_Pnode + 12);
    }
    /// <summary>
    /// Same walk as DestroyTreeNodes, for std.mn nodes. Recursion follows offset 8, the loop
    /// follows offset 0, and a nonzero byte at offset 21 stops a branch.
    /// </summary>
    internal unsafe static void DestroySetTreeNodes(std.mc* l, std.mn._Node* _Rootnode)
    {
        std.mn._Node* _Node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                DestroySetTreeNodes(l, *(std.mn._Node**)((nint)_Node + 8));
                // The next node must be read before the delete below.
                _Node = *(std.mn._Node**)_Node;
                delete((void*)_Rootnode);
                _Rootnode = _Node;
            }
            while (*(sbyte*)((nint)_Node + 21) == 0);
        }
    }
    internal unsafe static std.mn._Node** GetSetHeadNodePointer(std.mc* l)
    {
        return (std.mn._Node**)(*(nint*)((nint)l + 4) + 8);
    }
    internal unsafe static std.mn._Node** GetSetSentinelNodePointer(std.mc* l)
    {
        return (std.mn._Node**)(*(nint*)((nint)l + 4) + 4);
    }
    /// <summary>
    /// Orders mesh slices by pointer address as unsigned values, in the same way as IsSliceLess.
    /// </summary>
    internal unsafe static bool IsMeshSliceLess(std.md* l, VJHiRendererTriangleMeshSlice** _Left, VJHiRendererTriangleMeshSlice** _Right)
    {
        return (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
    }
    internal unsafe static bool SetConstIteratorEquals(std.mc.const_iterator* l, std.mc.const_iterator* _Right)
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
    internal unsafe static std.mn._Node* GetSetConstIteratorNode(std.mc.const_iterator* l)
    {
        return *(std.mn._Node**)((nint)l + 4);
    }
    internal unsafe static CJHiInteractor* CreateSliceInteractor(InteractorParentMm* l, CJHiVis* pParentVis)
    {
        // The same sequence again, gated by epx and constructed by epu.
        if (epx(pParentVis))
        {
            CJHiInteractorSurfaceModelSlice* _Result;
            CJHiInteractorSurfaceModelSlice* _Ptr = (CJHiInteractorSurfaceModelSlice*)AllocateMemory(240u);
            bool flag = false;
            try
            {
                if (_Ptr != null)
                {
                    _Result = epu(_Ptr, pParentVis);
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
    internal unsafe static sbyte* GetSetNodeLeafFlag(std.mn._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }
    internal unsafe static std.mn._Node** GetSetNodeHeadLink(std.mn._Node* _Pnode)
    {
        return (std.mn._Node**)_Pnode;
    }
    internal unsafe static std.mn._Node** GetSetNodeLeftLink(std.mn._Node* _Pnode)
    {
        return (std.mn._Node**)((nint)_Pnode + 4);
    }
    internal unsafe static std.mn._Node** GetSetNodeRightLink(std.mn._Node* _Pnode)
    {
        return (std.mn._Node**)((nint)_Pnode + 8);
    }
    internal unsafe static VJHiRendererTriangleMeshSlice** GetMeshSliceFromValue(std.mj* _Val)
    {
        return (VJHiRendererTriangleMeshSlice**)_Val;
    }
    internal unsafe static void DeallocateSetTreeNode(std.mp* l, std.mn._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }
    internal unsafe static std.mc.iterator* DecrementSetIterator(std.mc.iterator* l)
    {
        esc((std.mc.const_iterator*)l);
        return l;
    }
    internal unsafe static sbyte* GetSetNodeNilFlag(std.mn._Node* _Pnode)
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
        return eky();
    }
    internal unsafe static bool IsInstanceOfSliceBase(CJHiInteractorSurfaceModelSliceBase* l, uint classId)
    {
        if (classId == eky())
        {
            return true;
        }
        return eha((CJHiStandardInteractor*)l, classId);
    }
    internal unsafe static bool IsSliceBaseHidden(CJHiInteractorSurfaceModelSliceBase* l)
    {
        return false;
    }
    internal unsafe static uint GetHsClassId(ObjectRecordHs* l)
    {
        return eub();
    }
    internal unsafe static bool IsInstanceOfHsClass(ObjectRecordHs* l, uint classId)
    {
        if (classId == eub())
        {
            return true;
        }
        return IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteHsClassIds(ObjectRecordHs* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, eub());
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
        return euc();
    }
    internal unsafe static bool IsInstanceOfMsClass(ObjectRecordMs* l, uint classId)
    {
        if (classId == euc())
        {
            return true;
        }
        return classId == eub() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteMsClassIds(ObjectRecordMs* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, euc());
        SetHandleFlags(rContainer, eub());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetMtClassId(ObjectRecordMt* l)
    {
        return eud();
    }
    internal unsafe static bool IsInstanceOfMtClass(ObjectRecordMt* l, uint classId)
    {
        if (classId == eud())
        {
            return true;
        }
        // Mt accepts eiq too, so it answers true for the Lh ID just as Lg does.
        return classId == eiq() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteMtClassIds(ObjectRecordMt* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, eud());
        SetHandleFlags(rContainer, eiq());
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
        SetHandleFlags(rContainer, euz());
        SetHandleFlags(rContainer, ckb());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static uint GetPluginFactoryServerClassId(_CJPluginFactoryServer* l)
    {
        return ewh();
    }
    internal unsafe static bool IsInstanceOfPluginFactoryServer(_CJPluginFactoryServer* l, uint classId)
    {
        if (classId == ewh())
        {
            return true;
        }
        // Accepts its own ID plus the two that WritePluginFactoryBaseClassIds writes, which keeps
        // the query and the written IDs in step.
        return classId == euz() || classId == ckb() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WritePluginFactoryServerClassIds(_CJPluginFactoryServer* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ewh());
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
        if (classId == ewr())
        {
            return true;
        }
        // Accepts its own ID and the shared euw and ckb, matching what
        // WriteOpticalImpressionFactoryClassIds registers.
        return classId == euw() || classId == ckb() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteOpticalImpressionFactoryClassIds(Plugins.__l3._CJPluginFactoryCJHiDataOpticalImpression* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ewr());
        SetHandleFlags(rContainer, euw());
        SetHandleFlags(rContainer, ckb());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static CJPlugin* CreateOpticalImpressionPlugin(Plugins.__l3._CJPluginFactoryCJHiDataOpticalImpression* l)
    {
        CJHiDataOpticalImpression* _Result;
        // The factory itself is passed to the constructor. If edp throws, the raw block is freed
        // in the finally block, and a null allocation gives a null plugin.
        CJHiDataOpticalImpression* _Ptr = (CJHiDataOpticalImpression*)AllocateMemory(472u);
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                _Result = edp(_Ptr, (CJPluginFactory*)l);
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
        // Which class IDs this factory can create is decided by ewd alone; the factory instance is
        // not consulted.
        return ewd(classId);
    }
    internal unsafe static bool IsInstanceOfRestorationFactory(Plugins.__l5._CJPluginFactoryCJHiDataRestoration* l, uint classId)
    {
        if (classId == exf())
        {
            return true;
        }
        // Accepts its own ID and the shared euw and ckb, matching WriteRestorationFactoryClassIds.
        return classId == euw() || classId == ckb() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteRestorationFactoryClassIds(Plugins.__l5._CJPluginFactoryCJHiDataRestoration* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, exf());
        SetHandleFlags(rContainer, euw());
        SetHandleFlags(rContainer, ckb());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static CJPlugin* CreateRestorationPlugin(Plugins.__l5._CJPluginFactoryCJHiDataRestoration* l)
    {
        CJHiDataRestoration* _Result;
        // The same free-on-throw pattern, with efz as constructor; the factory is passed in as the
        // plugin's creator.
        CJHiDataRestoration* _Ptr = (CJHiDataRestoration*)AllocateMemory(216u);
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                _Result = efz(_Ptr, (CJPluginFactory*)l);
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
        // Support is decided by ewf from the class ID only.
        return ewf(classId);
    }
    internal unsafe static bool IsInstanceOfLandmarksFactory(Plugins.__l7._CJPluginFactoryCJHiDataLandmarks* l, uint classId)
    {
        if (classId == ext())
        {
            return true;
        }
        // Accepts its own ID and the shared euw and ckb, matching WriteLandmarksFactoryClassIds.
        return classId == euw() || classId == ckb() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLandmarksFactoryClassIds(Plugins.__l7._CJPluginFactoryCJHiDataLandmarks* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, ext());
        SetHandleFlags(rContainer, euw());
        SetHandleFlags(rContainer, ckb());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static CJPlugin* CreateLandmarksPlugin(Plugins.__l7._CJPluginFactoryCJHiDataLandmarks* l)
    {
        CJHiDataLandmarks* _Result;
        // The same free-on-throw pattern, with eaj as constructor.
        CJHiDataLandmarks* _Ptr = (CJHiDataLandmarks*)AllocateMemory(168u);
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                _Result = eaj(_Ptr, (CJPluginFactory*)l);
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
        // Support is decided by evg from the class ID only.
        return evg(classId);
    }
    internal unsafe static bool IsInstanceOfLandmarks3DFactory(Plugins.__l9._CJPluginFactoryCJHiRendererLandmarks3D* l, uint classId)
    {
        if (classId == eyh())
        {
            return true;
        }
        // Accepts its own ID and the shared euw and ckb, matching WriteLandmarks3DFactoryClassIds.
        return classId == euw() || classId == ckb() || IsBaseObjectFlagged((CJObjectBase*)l, classId);
    }
    internal unsafe static void WriteLandmarks3DFactoryClassIds(Plugins.__l9._CJPluginFactoryCJHiRendererLandmarks3D* l, ClassIdContainer* rContainer)
    {
        SetHandleFlags(rContainer, eyh());
        SetHandleFlags(rContainer, euw());
        SetHandleFlags(rContainer, ckb());
        SetBaseObjectHandle((CJObjectBase*)l, rContainer);
    }
    internal unsafe static CJPlugin* CreateLandmarks3DPlugin(Plugins.__l9._CJPluginFactoryCJHiRendererLandmarks3D* l)
    {
        CJHiRendererLandmarks3D* _Result;
        // The same free-on-throw pattern, with cmr as constructor.
        CJHiRendererLandmarks3D* _Ptr = (CJHiRendererLandmarks3D*)AllocateMemory(72u);
        bool flag = false;
        try
        {
            if (_Ptr != null)
            {
                _Result = cmr(_Ptr, (CJPluginFactory*)l);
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
