/*
 * Maps a company entry in the DanDas schema namespace for XmlSerializer. Firmanavn is read from an
 * attribute, and the other properties come from child elements.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
public class LedningGroupFirmaGroupFirma
{

    private string adresseField;

    private string bynavnField;

    /// <summary>
    /// Postnr is numeric, so leading zeros are not kept. Values above 65535 or non-digit text make
    /// deserialization throw.
    /// </summary>
    private ushort postnrField;

    /// <summary>
    /// Telefon must hold digits only, up to 4294967295. Spaces, a plus sign or other text make the
    /// whole Deserialize call throw.
    /// </summary>
    private uint telefonField;

    private string emailField;

    private string firmanavnField;

    public string Adresse
    {
        get
        {
            return this.adresseField;
        }
        set
        {
            this.adresseField = value;
        }
    }

    public string Bynavn
    {
        get
        {
            return this.bynavnField;
        }
        set
        {
            this.bynavnField = value;
        }
    }

    public ushort Postnr
    {
        get
        {
            return this.postnrField;
        }
        set
        {
            this.postnrField = value;
        }
    }

    public uint Telefon
    {
        get
        {
            return this.telefonField;
        }
        set
        {
            this.telefonField = value;
        }
    }

    public string Email
    {
        get
        {
            return this.emailField;
        }
        set
        {
            this.emailField = value;
        }
    }

    /// <summary>
    /// Firmanavn is an attribute, not a child element.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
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
}
}
