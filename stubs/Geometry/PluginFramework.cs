// Stand-in for the host application's plugin framework (its object base classes, class-id
// container and native heap), which loads this module and is not part of it.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Every framework object starts with this header: a reference count in slot 0, the handle of a
/// child object in slot 1 (0 for none) and a flag word in slot 2. A handle is the object's address.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct CJObjectBase
{
    /// <summary>The root class id every framework object answers for.</summary>
    internal const uint RootClassId = 1u;
}

[NativeCppClass]
internal struct CJObject
{
}

[NativeCppClass]
internal struct CJPlugin
{
}

[NativeCppClass]
internal struct CJPluginFactory
{
}

[NativeCppClass]
internal struct CJRendererPlugin
{
}

[NativeCppClass]
internal struct CJPluginFactoryServerBase
{
}

[NativeCppClass]
internal struct _CJPluginFactoryServer
{
}

[NativeCppClass]
internal struct CJMsgGuardedPtrDeleting
{
}

/// <summary>
/// The ids written into it: a count followed by up to Capacity ids.
/// </summary>
[NativeCppClass]
internal unsafe struct ClassIdContainer
{
    internal const int Capacity = 31;
    internal int Count;
    internal fixed uint Ids[Capacity];

    internal bool Contains(uint classId)
    {
        for (int i = 0; i < Count; i++)
        {
            if (Ids[i] == classId)
            {
                return true;
            }
        }
        return false;
    }
}

internal unsafe partial class Module1
{
    internal static void AddClassId(ClassIdContainer* rContainer, uint classId)
    {
        if (rContainer->Contains(classId))
        {
            return;
        }
        if (rContainer->Count == ClassIdContainer.Capacity)
        {
            throw new InvalidOperationException("The class id container is full.");
        }
        rContainer->Ids[rContainer->Count++] = classId;
    }

    internal static void WriteBaseClassIds(CJObjectBase* obj, ClassIdContainer* rContainer)
    {
        AddClassId(rContainer, CJObjectBase.RootClassId);
    }

    internal static bool IsKindOfBase(CJObjectBase* obj, uint classId)
    {
        return classId == CJObjectBase.RootClassId;
    }

    /// <summary>
    /// The base part's destructor: releases the child and clears the reference count.
    /// </summary>
    internal static void ReleaseBaseObject(CJObjectBase* obj)
    {
        ReleaseObjectChildren((uint)obj);
        *(int*)obj = 0;
    }

    internal static void ReleaseObjectChildren(CJObject* obj)
    {
        ReleaseObjectChildren((uint)obj);
    }

    /// <summary>
    /// Drops the child of the object behind the handle and clears its child slot.
    /// </summary>
    internal static void ReleaseObjectChildren(uint handle)
    {
        int* header = (int*)handle;
        if (header[1] != 0)
        {
            ClearObject((uint)header[1]);
            header[1] = 0;
        }
    }

    /// <summary>
    /// Drops one reference to the object behind the handle; the last one frees it with its child.
    /// </summary>
    internal static void ClearObject(uint handle)
    {
        int* header = (int*)handle;
        header[0] = header[0] - 1;
        if (header[0] <= 0)
        {
            ReleaseObjectChildren(handle);
            delete((void*)header);
        }
    }

    /// <summary>
    /// Makes last the child of first, which then holds a reference to it.
    /// </summary>
    internal static void LinkObjects(CJObject* first, CJObject* last)
    {
        *((int*)first + 1) = (int)last;
        if (last != null)
        {
            *(int*)last = *(int*)last + 1;
        }
    }

    internal static void SetObjectFlag(CJObject* first, CJObject* last, bool flag)
    {
        *((int*)first + 2) = flag ? 1 : 0;
        if (last != null)
        {
            *((int*)last + 2) = flag ? 1 : 0;
        }
    }

    /// <summary>
    /// The framework's native heap.
    /// </summary>
    internal static void* AllocateMemory(uint size)
    {
        return Marshal.AllocHGlobal((int)size).ToPointer();
    }

    internal static void delete(void* block)
    {
        if (block != null)
        {
            Marshal.FreeHGlobal((IntPtr)block);
        }
    }
}
