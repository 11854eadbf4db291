using System;
using System.Drawing;
using System.Runtime.InteropServices;
using HiLib.Geometry;

public partial class GaussLutElement
{
    /// <summary>
    /// Entry i is gray value i*Scale: CenterColor and CenterAlpha weighted by the Gauss curve of
    /// (gray - Center) / Radius, then combined with colorScale by Operation.
    /// </summary>
    public override unsafe LookUpTable* CreateLut(LutEntry* colorScale)
    {
        return LutTable.Create(this, colorScale, gray =>
        {
            double x = (gray - m_Center) / m_Radius;
            return LutTable.Entry(m_CenterColor, m_CenterAlpha, Math.Exp(-0.5 * x * x));
        });
    }
}

public partial class LinearLutElement
{
    /// <summary>
    /// Entry i is gray value i*Scale: from Start to End the colour and alpha run linearly from the
    /// start values to the end values; outside that range the entry is empty.
    /// </summary>
    public override unsafe LookUpTable* CreateLut(LutEntry* colorScale)
    {
        return LutTable.Create(this, colorScale, gray =>
        {
            if (gray < m_Start || gray > m_End)
            {
                return new LutEntry();
            }
            double t = m_End == m_Start ? 0.0 : (double)(gray - m_Start) / (m_End - m_Start);
            return new LutEntry
            {
                R = (byte)Math.Round(m_StartColor.R + t * (m_EndColor.R - m_StartColor.R)),
                G = (byte)Math.Round(m_StartColor.G + t * (m_EndColor.G - m_StartColor.G)),
                B = (byte)Math.Round(m_StartColor.B + t * (m_EndColor.B - m_StartColor.B)),
                A = (byte)Math.Round(m_StartAlpha + t * (m_EndAlpha - m_StartAlpha))
            };
        });
    }
}

static class LutTable
{
    public static LutEntry Entry(Color color, byte alpha, double weight)
    {
        return new LutEntry
        {
            R = (byte)Math.Round(color.R * weight),
            G = (byte)Math.Round(color.G * weight),
            B = (byte)Math.Round(color.B * weight),
            A = (byte)Math.Round(alpha * weight)
        };
    }

    /// <summary>
    /// Builds the element's LutSize entries and combines each channel with the same entry of
    /// previous, the table of the elements before it (null for the first).
    /// </summary>
    public static unsafe LookUpTable* Create(LutElement element, LutEntry* previous, Func<int, LutEntry> entryAt)
    {
        int size = element.LutSize;
        LookUpTable* table = (LookUpTable*)Marshal.AllocHGlobal(sizeof(LookUpTable) + size * sizeof(LutEntry));
        table->Count = size;
        table->Entries = (LutEntry*)(table + 1);
        for (int i = 0; i < size; i++)
        {
            LutEntry entry = entryAt(i * element.Scale);
            if (previous != null)
            {
                entry.R = Combine(element.Operation, entry.R, previous[i].R);
                entry.G = Combine(element.Operation, entry.G, previous[i].G);
                entry.B = Combine(element.Operation, entry.B, previous[i].B);
                entry.A = Combine(element.Operation, entry.A, previous[i].A);
            }
            table->Entries[i] = entry;
        }
        return table;
    }

    static byte Combine(LutOperation operation, byte value, byte previous)
    {
        switch (operation)
        {
            case LutOperation.LutOpMinimum:
                return Math.Min(value, previous);
            case LutOperation.LutOpMaximum:
                return Math.Max(value, previous);
            default:
                return (byte)Math.Min(value + previous, 255);
        }
    }
}
