/*
 * A point on a DelLedning, with X and Y coordinates and a Bundloebskote level as decimal child
 * elements, mapped for XmlSerializer. Decimals use invariant XML format, so a comma separator
 * makes deserialization throw.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
public class LedningGroupLedningDelLedningKnaekpunkt
{

    private decimal yKoordinatField;

    private decimal xKoordinatField;

    private decimal bundloebskoteField;

    private byte sorteringField;

    public decimal YKoordinat
    {
        get
        {
            return this.yKoordinatField;
        }
        set
        {
            this.yKoordinatField = value;
        }
    }

    public decimal XKoordinat
    {
        get
        {
            return this.xKoordinatField;
        }
        set
        {
            this.xKoordinatField = value;
        }
    }

    public decimal Bundloebskote
    {
        get
        {
            return this.bundloebskoteField;
        }
        set
        {
            this.bundloebskoteField = value;
        }
    }

    /// <summary>
    /// Sortering is a byte attribute ranging from 0 to 255, and a missing attribute reads as 0.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public byte Sortering
    {
        get
        {
            return this.sorteringField;
        }
        set
        {
            this.sorteringField = value;
        }
    }
}
}
