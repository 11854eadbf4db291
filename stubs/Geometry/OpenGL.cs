// Stand-in for OpenGL's glDeleteLists. There is no GL context here: it records the display lists
// it deletes.
using System.Collections.Generic;

internal partial class Module1
{
    internal static readonly List<uint> DeletedDisplayLists = new List<uint>();

    internal static void glDeleteLists(uint list, int range)
    {
        for (int i = 0; i < range; i++)
        {
            DeletedDisplayLists.Add(list + (uint)i);
        }
    }
}
