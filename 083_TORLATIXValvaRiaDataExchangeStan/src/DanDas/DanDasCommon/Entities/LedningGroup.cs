/*
 * Root type that the coordinates import deserializes from each LedningGroup XML file. It holds the
 * Ledning entries along with reference-system, origin and company sub-elements.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102", IsNullable = false)]
public class LedningGroup
{

    private LedningGroupReferencesys referencesysField;

    private LedningGroupLedning[] ledningField;

    private LedningGroupOprindelseGroup oprindelseGroupField;

    private LedningGroupFirmaGroup firmaGroupField;

    public LedningGroupReferencesys Referencesys
    {
        get
        {
            return this.referencesysField;
        }
        set
        {
            this.referencesysField = value;
        }
    }

    /// <summary>
    /// Ledning elements repeat directly under the root with no wrapper element. With none present
    /// the array stays null, which the import checks for.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Ledning")]
    public LedningGroupLedning[] Ledning
    {
        get
        {
            return this.ledningField;
        }
        set
        {
            this.ledningField = value;
        }
    }

    public LedningGroupOprindelseGroup OprindelseGroup
    {
        get
        {
            return this.oprindelseGroupField;
        }
        set
        {
            this.oprindelseGroupField = value;
        }
    }

    public LedningGroupFirmaGroup FirmaGroup
    {
        get
        {
            return this.firmaGroupField;
        }
        set
        {
            this.firmaGroupField = value;
        }
    }
}
}
