/*
 * One pipe in a LedningGroup, mapped for XmlSerializer. Its two node-name attributes are what the
 * coordinates import uses to find the model section. Its DelLedning parts supply the section
 * length, and only the first part is read.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
public class LedningGroupLedning
{

    /// <summary>
    /// These codes are bytes, so each must be 0 to 255. A missing element leaves 0.
    /// </summary>
    private byte kategoriAfloebKodeField;

    private byte lednfunktionKodeField;

    private byte typeAfloebKodeField;

    private string ejerfordelingsnavnField;

    private LedningGroupLedningDelLedning[] delLedningItemsField;

    private LedningGroupLedningStikTilslutning[] stikTilslutningItemsField;

    private string opstroemKnudenavnField;

    private string nedstroemKnudenavnField;

    private byte dobbeltlednNrField;

    public byte KategoriAfloebKode
    {
        get
        {
            return this.kategoriAfloebKodeField;
        }
        set
        {
            this.kategoriAfloebKodeField = value;
        }
    }

    public byte LednfunktionKode
    {
        get
        {
            return this.lednfunktionKodeField;
        }
        set
        {
            this.lednfunktionKodeField = value;
        }
    }

    public byte TypeAfloebKode
    {
        get
        {
            return this.typeAfloebKodeField;
        }
        set
        {
            this.typeAfloebKodeField = value;
        }
    }

    public string Ejerfordelingsnavn
    {
        get
        {
            return this.ejerfordelingsnavnField;
        }
        set
        {
            this.ejerfordelingsnavnField = value;
        }
    }

    /// <summary>
    /// With XmlArrayItem and no XmlArray name, the parts sit in a wrapper element named
    /// DelLedningItems that holds DelLedning children. A missing wrapper leaves the array null.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("DelLedning", IsNullable = false)]
    public LedningGroupLedningDelLedning[] DelLedningItems
    {
        get
        {
            return this.delLedningItemsField;
        }
        set
        {
            this.delLedningItemsField = value;
        }
    }

    /// <summary>
    /// Same wrapper layout as DelLedningItems, with StikTilslutning children.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("StikTilslutning", IsNullable = false)]
    public LedningGroupLedningStikTilslutning[] StikTilslutningItems
    {
        get
        {
            return this.stikTilslutningItemsField;
        }
        set
        {
            this.stikTilslutningItemsField = value;
        }
    }

    /// <summary>
    /// Matched to model node keys as the from node, ignoring case; NedstroemKnudenavn is matched as
    /// the to node.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string OpstroemKnudenavn
    {
        get
        {
            return this.opstroemKnudenavnField;
        }
        set
        {
            this.opstroemKnudenavnField = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string NedstroemKnudenavn
    {
        get
        {
            return this.nedstroemKnudenavnField;
        }
        set
        {
            this.nedstroemKnudenavnField = value;
        }
    }

    /// <summary>
    /// Attribute of type byte, so a missing attribute reads as 0.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public byte DobbeltlednNr
    {
        get
        {
            return this.dobbeltlednNrField;
        }
        set
        {
            this.dobbeltlednNrField = value;
        }
    }
}
}
