/*
 * Defines XML-serializable look-up-table elements, one Gauss-shaped and one linear, which the
 * render settings collect into lists. It also provides a factory that creates them by type name.
 * Both element types expose their colors twice: as Color values for code and as HTML strings for
 * XML. Every element carries a combine operation defaulting to LutOpMaximum, plus fixed Scale and
 * LutSize values.
 */
using HiLib.Geometry;

/// <summary>
/// Explicit numeric values. Every element the settings classes build uses LutOpMaximum.
/// </summary>
public enum LutOperation
{
    LutOpMinimum = 0,
    LutOpMaximum = 1,
    LutOpSum     = 2
}

/// <summary>
/// The base class for look-up table elements.
/// </summary>
[System.Xml.Serialization.XmlInclude(typeof(LinearLutElement))]
[System.Xml.Serialization.XmlInclude(typeof(GaussLutElement))]
public abstract class LutElement
{
    private LutOperation m_Operation;
    private string m_Name;
    private readonly int m_Scale;
    private readonly int m_LutSize;

    /// <summary>
    /// Scale and LutSize are readonly and set only here, so every element reports 16 and 256.
    /// </summary>
    public LutElement() : base()
    {
        m_Scale = 16; // 4 bits
        m_LutSize = 256; // 8 bits
        m_Operation = LutOperation.LutOpMaximum;
    }

    public LutOperation Operation
    {
        get { return m_Operation; }
        set { m_Operation = value; }
    }

    public string Name
    {
        get { return m_Name; }
        set { m_Name = value; }
    }

    public int Scale
    {
        get{ return m_Scale; }
    }

    public int LutSize
    {
        get { return m_LutSize; }
    }

    /// <summary>
    /// Each concrete element builds a native LookUpTable from the supplied color-scale entries and
    /// returns a pointer to it.
    /// </summary>
    public abstract unsafe LookUpTable* CreateLut(LutEntry* colorScale);

}

/// <summary>
/// The Gauss function element.
/// </summary>
public partial class GaussLutElement : LutElement
{
    private int m_Center;
    private double m_Radius;
    private System.Drawing.Color m_CenterColor;
    private byte m_CenterAlpha;

    public GaussLutElement() : base()
    {
        // The settings classes overwrite center, radius and color. Only the soft-tissue element
        // changes CenterAlpha, so bone Gauss elements keep 0.
        m_Center = 1600; // gray value
        m_Radius = 20;
        m_CenterColor = System.Drawing.Color.Red;
        m_CenterAlpha = 0;
    }

    public int Center
    {
        get { return m_Center; }
        set { m_Center = value; }
    }

    public double Radius
    {
        get { return m_Radius; }
        set { m_Radius = value; }
    }

    [System.Xml.Serialization.XmlIgnore]
    public System.Drawing.Color CenterColor
    {
        get { return m_CenterColor; }
        set { m_CenterColor = value; }
    }

    /// <summary>
    /// Serialized in place of CenterColor under the same element name. ColorTranslator.ToHtml
    /// writes no alpha, so alpha survives XML only through CenterAlpha.
    /// </summary>
    [System.Xml.Serialization.XmlElement("CenterColor")]
    public string CenterColorHtml
    {
        get { return System.Drawing.ColorTranslator.ToHtml(m_CenterColor); }
        // FromHtml throws on a string it cannot parse, so a malformed XML value fails
        // deserialization.
        set { m_CenterColor = System.Drawing.ColorTranslator.FromHtml(value); }
    }

    public byte CenterAlpha
    {
        get { return m_CenterAlpha; }
        set { m_CenterAlpha = value; }
    }
}

/// <summary>
/// The linear function element.
/// </summary>
public partial class LinearLutElement : LutElement
{
    private int m_Start;
    private System.Drawing.Color m_StartColor;
    /// <summary>
    /// Alpha is an int here, unlike the byte in GaussLutElement, so assignments are not truncated.
    /// </summary>
    private int m_StartAlpha;
    private int m_End;
    private System.Drawing.Color m_EndColor;
    private int m_EndAlpha;

    public LinearLutElement() : base()
    {
        // The defaults span 1600 to 4095 with alpha rising from 15 to 255. The settings classes
        // replace the range, colors and alphas.
        m_Start = 1600; // gray value
        m_StartColor = System.Drawing.Color.DarkGray;
        m_StartAlpha = 15;
        m_End = 4095; // gray value
        m_EndColor = System.Drawing.Color.White;
        m_EndAlpha = 255;
    }

    public int Start
    {
        get { return m_Start; }
        set { m_Start = value; }
    }

    [System.Xml.Serialization.XmlIgnore]
    public System.Drawing.Color StartColor
    {
        get { return m_StartColor; }
        set { m_StartColor = value; }
    }

    [System.Xml.Serialization.XmlElement("StartColor")]
    public string StartColorHtml
    {
        get { return System.Drawing.ColorTranslator.ToHtml(m_StartColor); }
        set { m_StartColor = System.Drawing.ColorTranslator.FromHtml(value); }
    }

    public int StartAlpha
    {
        get { return m_StartAlpha; }
        set { m_StartAlpha = value; }
    }

    public int End
    {
        get { return m_End; }
        set { m_End = value; }
    }

    [System.Xml.Serialization.XmlIgnore]
    public System.Drawing.Color EndColor
    {
        get { return m_EndColor; }
        set { m_EndColor = value; }
    }

    [System.Xml.Serialization.XmlElement("EndColor")]
    public string EndColorHtml
    {
        get { return System.Drawing.ColorTranslator.ToHtml(m_EndColor); }
        set { m_EndColor = System.Drawing.ColorTranslator.FromHtml(value); }
    }

    public int EndAlpha
    {
        get { return m_EndAlpha; }
        set { m_EndAlpha = value; }
    }
}

/// <summary>
/// Factory class for lut elements.
/// </summary>
class LutElementFactory
{
    /// <summary>
    /// Returns the strings CreateLutElement accepts, in a new array on each call.
    /// </summary>
    static public string[] GetAvailableLutElements()
    {
        return new string[] { "GaussLutElement", "LinearLutElement" };
    }

    /// <summary>
    /// Exact, case-sensitive match on the type name. Any other string, null included, returns null,
    /// so callers must check the result.
    /// </summary>
    static public LutElement CreateLutElement(string name)
    {
        if (name == "GaussLutElement")
        {
            return new GaussLutElement();
        }
        else if (name == "LinearLutElement")
        {
            return new LinearLutElement();
        }

        return null;
    }
}
