/*
 * Describes a treatment unit for the XmlSerializer. Each decimal dimension is written only when
 * its ...Specified flag is true, and each carries a "0.00" DecimalFormatter pattern. The
 * kind-specific parts, such as Fettabscheider or Stapelbecken, are plain references. Any left null
 * is not written, so a caller fills just the parts that apply.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable()]
    public class AnlageType
	{
		[XmlElement(DataType = "integer")]
		public string Behandlungsart { get; set; }

		[XmlElement(DataType = "integer")]
		public string Aufstellungsart { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Breite { get; set; }

		/// <summary>
		/// Because decimal is a value type, a Breite of 0 and a Breite that is absent look the
		/// same; this flag is what tells them apart on output.
		/// </summary>
		[XmlIgnoreAttribute()]
		public bool BreiteSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Laenge { get; set; }

		[XmlIgnoreAttribute()]
		public bool LaengeSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal Hoehe { get; set; }

		[XmlIgnoreAttribute()]
		public bool HoeheSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal HoeheZulauf { get; set; }

		[XmlIgnoreAttribute()]
		public bool HoeheZulaufSpecified { get; set; }

		[DecimalFormatter("0.00")]
		public decimal HoeheAblauf { get; set; }

		[XmlIgnoreAttribute()]
		public bool HoeheAblaufSpecified { get; set; }

		public string MaterialAnlage { get; set; }

		[XmlElement(DataType = "integer")]
		public string AnzahlDeckel { get; set; }

		public EmulsionsspaltanlageType Emulsionspaltanlage { get; set; }

		public FettabscheiderType Fettabscheider { get; set; }

		public LfAbscheiderType LfAbscheider { get; set; }

        public NeutralisationsanlageType Neutralisationsanlage { get; set; }

		public SchlammfangType Schlammfang { get; set; }

        public StaerkeabscheiderType Staerkeabscheider { get; set; }

        public StapelbeckenType Stapelbecken { get; set; }

		/// <summary>
		/// Unlike Abdeckungen.Deckels, this list has no initializer and stays null until assigned.
		/// Its items are written as repeated Deckel elements without a wrapper.
		/// </summary>
		[XmlElementAttribute("Deckel")]
		public List<DeckelType> Deckel { get; set; }
	}
}
