/*
 * One part of a pipe, mapped for XmlSerializer. The coordinates import takes the Laengde of the
 * first part as the section length when the section has none. The part also carries its own
 * node-name attributes and an optional list of Knaekpunkt points.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.danva.dk/xml/schemas/dandas/20120102")]
public class LedningGroupLedningDelLedning
{

    /// <summary>
    /// Unsigned 16-bit value, so it ranges from 0 to 65535.
    /// </summary>
    private ushort diameterIndvField;

    /// <summary>
    /// Decimals are read in invariant XML format, so "12.5" parses and "12,5" makes deserialization
    /// throw. A missing element leaves 0, which the import then writes as the length.
    /// </summary>
    private decimal laengdeField;

    private byte materialeKodeField;

    private byte tvaersnitKodeField;

    /// <summary>
    /// Value type, so a missing element reads as 0, not null.
    /// </summary>
    private decimal bundloebskoteOpstField;

    private decimal bundloebskoteNedstField;

    private string oprindDimJournalnrField;

    private string oprNedstroemKoteJournalnrField;

    private string oprOpstroemskoteJournalnrField;

    private LedningGroupLedningDelLedningKnaekpunkt[] knaekpunktItemsField;

    private string opstroemKnudenavnField;

    private string nedstroemKnudenavnField;

    public ushort DiameterIndv
    {
        get
        {
            return this.diameterIndvField;
        }
        set
        {
            this.diameterIndvField = value;
        }
    }

    public decimal Laengde
    {
        get
        {
            return this.laengdeField;
        }
        set
        {
            this.laengdeField = value;
        }
    }

    public byte MaterialeKode
    {
        get
        {
            return this.materialeKodeField;
        }
        set
        {
            this.materialeKodeField = value;
        }
    }

    public byte TvaersnitKode
    {
        get
        {
            return this.tvaersnitKodeField;
        }
        set
        {
            this.tvaersnitKodeField = value;
        }
    }

    public decimal BundloebskoteOpst
    {
        get
        {
            return this.bundloebskoteOpstField;
        }
        set
        {
            this.bundloebskoteOpstField = value;
        }
    }

    public decimal BundloebskoteNedst
    {
        get
        {
            return this.bundloebskoteNedstField;
        }
        set
        {
            this.bundloebskoteNedstField = value;
        }
    }

    public string OprindDimJournalnr
    {
        get
        {
            return this.oprindDimJournalnrField;
        }
        set
        {
            this.oprindDimJournalnrField = value;
        }
    }

    public string OprNedstroemKoteJournalnr
    {
        get
        {
            return this.oprNedstroemKoteJournalnrField;
        }
        set
        {
            this.oprNedstroemKoteJournalnrField = value;
        }
    }

    public string OprOpstroemskoteJournalnr
    {
        get
        {
            return this.oprOpstroemskoteJournalnrField;
        }
        set
        {
            this.oprOpstroemskoteJournalnrField = value;
        }
    }

    /// <summary>
    /// Points sit in a wrapper element named KnaekpunktItems with Knaekpunkt children. A missing
    /// wrapper leaves the array null.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("Knaekpunkt", IsNullable = false)]
    public LedningGroupLedningDelLedningKnaekpunkt[] KnaekpunktItems
    {
        get
        {
            return this.knaekpunktItemsField;
        }
        set
        {
            this.knaekpunktItemsField = value;
        }
    }

    /// <summary>
    /// These attributes belong to the part itself. The coordinates import reads the pipe-level
    /// names on LedningGroupLedning instead.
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
}
}
