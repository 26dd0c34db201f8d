/*
 * Has the same members and XML mapping as KnudeGroupOprindelseGroupOprindelse, but as a separate
 * anonymous type. Journalnr is an attribute, and the rest are child elements in the DanDas schema
 * namespace.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
public class LedningGroupOprindelseGroupOprindelse
{

    private string bemaerkningField;

    /// <summary>
    /// A missing date element leaves DateTime.MinValue, because the field cannot be null. Text that
    /// is not an XML date-time makes deserialization throw.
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
    /// Journalnr is read from an attribute on the element, and it is null when absent.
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
