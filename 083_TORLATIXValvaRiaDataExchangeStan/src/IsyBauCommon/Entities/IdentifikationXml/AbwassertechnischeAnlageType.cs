/*
 * Describes one wastewater object for the XmlSerializer, with optional nested parts such as Kante,
 * Knoten, Lage, Sanierung and documents. Strang is shared with the Kante and Knoten parts. A value
 * read from them wins over the local field, and a value set here is copied only into parts that
 * are already assigned and still have no Strang of their own.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable]
	public class AbwassertechnischeAnlageType
	{
		/// <summary>
		/// String codes meant for comparison with Objektart, which is itself a string, so "1" and
		/// "2" are compared as text.
		/// </summary>
		public class ObjektartConsts
		{
			public const string Kante = "1";
			public const string Knoten = "2";
		}

		public string Objektbezeichnung { get; set; }

		[XmlElement(DataType = "integer")]
		public string Objektart { get; set; }

		private string m_strang;

		public string Strang
		{
			// The lookup order is Kante, then Knoten, then the local field. If Kante.Strang is "A"
			// and the field holds "B", the getter returns "A".
			get
			{
				if (Kante != null && !string.IsNullOrEmpty(Kante.Strang))
					return Kante.Strang;

				if (Knoten != null && !string.IsNullOrEmpty(Knoten.Strang))
					return Knoten.Strang;

				return m_strang;
			}
			// Setting Strang before Kante or Knoten is assigned leaves the value only in m_strang.
			// A part assigned later keeps its own Strang and does not receive this one.
			set
			{
				m_strang = value;

				if (Kante != null && string.IsNullOrEmpty(Kante.Strang))
					Kante.Strang = value;

				if (Knoten != null && string.IsNullOrEmpty(Knoten.Strang))
					Knoten.Strang = value;
			}
		}

		public string AlteObjektbezeichnung { get; set; }

		[XmlElement("LISA-GUID")]
		public string LISAGUID { get; set; }

		[XmlElement(DataType = "integer")]
		public string ReihenfolgeID { get; set; }

		[XmlElement(DataType = "integer")]
		public string Status { get; set; }

		[XmlElement(DataType = "gYear")]
		public string Baujahr { get; set; }

		public string Entwaesserungsart { get; set; }

		[XmlElement(DataType = "token")]
		public string Kommentar { get; set; }

		public StammKanteType Kante { get; set; }
		public StammKnotenType Knoten { get; set; }

		public StammLageType Lage { get; set; }

		public UmweltparameterType Umweltparameter { get; set; }

		public GeometrieType Geometrie { get; set; }

		public AbwassertechnischeAnlageTypeSanierung Sanierung { get; set; }

		/// <summary>
		/// Items are written inside a Dokumente element as Dokument children, and null entries are
		/// skipped rather than written as nil elements.
		/// </summary>
		[XmlArrayItem("Dokument", IsNullable = false)]
		public List<DokumentType> Dokumente { get; set; }

		[XmlElement(DataType = "integer")]
		public string Eigentum { get; set; }
	}

    /// <summary>
    /// The measures list has no wrapper, so each item is a repeated Massnahme element next to
    /// ArtMassnahme.
    /// </summary>
    [System.Serializable()]
    public class AbwassertechnischeAnlageTypeSanierung
    {
        [System.Xml.Serialization.XmlElement(DataType = "integer")]
        public string ArtMassnahme { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Massnahme")]
        public List<SanierungType> Massnahme { get; set; }
    }
}
