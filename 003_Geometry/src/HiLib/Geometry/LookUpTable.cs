using System.Runtime.InteropServices;

namespace HiLib.Geometry
{
    /// <summary>
    /// One RGBA entry of a look-up table.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct LutEntry
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;
    }

    /// <summary>
    /// A look-up table of Count entries. It is allocated in one native block with its entries, which
    /// Entries points at, so one Marshal.FreeHGlobal releases both.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct LookUpTable
    {
        public int Count;
        public LutEntry* Entries;
    }
}
