/*
 * Maps an anonymous XML type in the DanDas schema namespace for XmlSerializer. Journalnr comes
 * from an attribute, and every other property comes from a child element of the same name.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
public class KnudeGroupOprindelseGroupOprindelse
{

    private string bemaerkningField;

    /// <summary>
    /// DateTime is a value type, so a missing DatoOprettet element leaves DateTime.MinValue instead
    /// of null. Text that is not in XML date-time format makes the whole Deserialize call throw.
    /// </summary>
    private System.DateTime datoOprettetField;

    private System.DateTime datoOpdateretField;

    private string firmanavnField;

    private string journalnrField;

    public string Bemaerkning
    {
        get
        {
            return this.bemaerkningField;
        }
        set
        {
            this.bemaerkningField = value;
        }
    }

    public System.DateTime DatoOprettet
    {
        get
        {
            return this.datoOprettetField;
        }
        set
        {
            this.datoOprettetField = value;
        }
    }

    public System.DateTime DatoOpdateret
    {
        get
        {
            return this.datoOpdateretField;
        }
        set
        {
            this.datoOpdateretField = value;
        }
    }

    public string Firmanavn
    {
        get
        {
            return this.firmanavnField;
        }
        set
        {
            this.firmanavnField = value;
        }
    }

    /// <summary>
    /// Journalnr is an attribute on the element, not a child element, and it is null when absent.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Journalnr
    {
        get
        {
            return this.journalnrField;
        }
        set
        {
            this.journalnrField = value;
        }
    }
}
}
