// Stand-in for the C++ standard library the module is built against: the tree iterator steps and
// the 28-byte string records (size at byte 20, capacity at 24, characters inline at byte 4 while
// the capacity is under 16, else behind a pointer there).
internal unsafe partial class Module1
{
    // Tree nodes: left link at byte 0, parent at 4, right at 8, nil flag at 21.
    private static byte* Link(byte* node, int offset)
    {
        return *(byte**)(node + offset);
    }

    private static void StepForward(void* iterator)
    {
        byte* node = *(byte**)((byte*)iterator + 4);
        if (node[21] != 0)
        {
            _invalid_parameter_noinfo();
        }
        byte* next = Link(node, 8);
        if (next[21] == 0)
        {
            while (Link(next, 0)[21] == 0)
            {
                next = Link(next, 0);
            }
        }
        else
        {
            while ((next = Link(node, 4))[21] == 0 && node == Link(next, 8))
            {
                node = next;
            }
        }
        *(byte**)((byte*)iterator + 4) = next;
    }

    private static void StepBack(void* iterator)
    {
        byte* node = *(byte**)((byte*)iterator + 4);
        byte* next;
        if (node[21] != 0)
        {
            next = Link(node, 8);
        }
        else if ((next = Link(node, 0))[21] == 0)
        {
            while (Link(next, 8)[21] == 0)
            {
                next = Link(next, 8);
            }
        }
        else
        {
            while ((next = Link(node, 4))[21] == 0 && node == Link(next, 0))
            {
                node = next;
            }
            if (next[21] != 0)
            {
                _invalid_parameter_noinfo();
            }
        }
        *(byte**)((byte*)iterator + 4) = next;
    }

    internal static void IncrementSliceSetConstIterator(std.SliceSet.const_iterator* iterator)
    {
        StepForward(iterator);
    }

    internal static void DecrementSliceSetConstIterator(std.SliceSet.const_iterator* iterator)
    {
        StepBack(iterator);
    }

    internal static void IncrementSetConstIterator(std.MeshSliceSet.const_iterator* iterator)
    {
        StepForward(iterator);
    }

    internal static void DecrementSetConstIterator(std.MeshSliceSet.const_iterator* iterator)
    {
        StepBack(iterator);
    }

    private static void CopyRecord(byte* target, byte* source)
    {
        if (target == source)
        {
            return;
        }
        FreeRecord(target);
        int size = *(int*)(source + 20);
        byte* from = *(int*)(source + 24) < 16 ? source + 4 : *(byte**)(source + 4);
        byte* to = target + 4;
        if (size >= 16)
        {
            to = (byte*)AllocateMemory((uint)size + 1);
            *(byte**)(target + 4) = to;
        }
        System.Buffer.MemoryCopy(from, to, size + 1, size + 1);
        *(int*)(target + 20) = size;
        *(int*)(target + 24) = size < 16 ? 15 : size;
    }

    private static void FreeRecord(byte* target)
    {
        if (*(int*)(target + 24) >= 16)
        {
            delete(*(byte**)(target + 4));
        }
        target[4] = 0;
        *(int*)(target + 20) = 0;
        *(int*)(target + 24) = 15;
    }

    internal static void CopyBuffer(std.BufferRecord* target, std.BufferRecord* source)
    {
        CopyRecord((byte*)target, (byte*)source);
    }

    internal static void DisposeBuffer(std.BufferRecord* target)
    {
        FreeRecord((byte*)target);
    }

    internal static void CopyStateRecord(std.StateRecord* target, std.StateRecord* source)
    {
        CopyRecord((byte*)target, (byte*)source);
    }

    internal static void DisposeStateRecord(std.StateRecord* target)
    {
        FreeRecord((byte*)target);
    }

    internal static void CopyHandle(NativeHandle* target, NativeHandle* source)
    {
        *(int*)target = *(int*)source;
    }
}
