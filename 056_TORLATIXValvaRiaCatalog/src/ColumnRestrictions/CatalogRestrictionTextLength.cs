/*
 * A text length range whose property setters clamp input: Min never goes below zero, and Max never
 * goes below the current Min.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog.ColumnRestrictions;

public class CatalogRestrictionTextLength : CatalogRestriction
{
    private int _min;
    private int _max;

    public CatalogRestrictionTextLength()
    {
    }

    public CatalogRestrictionTextLength(int max)
    {
        _max = max;
    }

    public CatalogRestrictionTextLength(int min, int max)
    {
        _min = min;
        _max = max;
    }

    [XmlAttribute]
    public int Min
    {
        get => _min;
        set => _min = value < 0 ? 0 : value;
    }

    [XmlAttribute]
    public int Max
    {
        get => _max;
        // Max is compared with the Min held at assignment time, so setting Max = 5 and then Min =
        // 10 leaves Max at 5.
        set => _max = value < _min ? _min : value;
    }
}
