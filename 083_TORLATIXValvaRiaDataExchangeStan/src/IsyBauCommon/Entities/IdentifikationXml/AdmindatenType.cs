/*
 * Holds the administrative data for XML output. Liegenschaft and Ordnungseinheiten use
 * ShouldSerialize methods, which the XmlSerializer consults before writing each element.
 * Ordnungseinheiten is created on first read, so callers can add to it without a null check.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
	[Serializable()]
    public class AdmindatenType
    {
        private OrdnungseinheitenType _ordnungseinheiten;

		public LiegenschaftType Liegenschaft { get; set; }
        public VerwaltungType Verwaltung { get; set; }
        public AllgGeometrieType Geometrie { get; set; }

        public OrdnungseinheitenType Ordnungseinheiten
        {
            get
            {
                // Assigns through the property setter. The getter therefore never returns null,
                // even when the field was set to null.
                if (_ordnungseinheiten == null)
                {
                    Ordnungseinheiten = new OrdnungseinheitenType();
                }
                return _ordnungseinheiten;
            }
            set { _ordnungseinheiten = value; }
        }

        /// <summary>
        /// Reading the property here creates the empty instance as a side effect. The element is
        /// written only when its inner list has at least one entry.
        /// </summary>
        public bool ShouldSerializeOrdnungseinheiten()
        {
            return Ordnungseinheiten?.Ordnungseinheiten.Count > 0;
        }

        public bool ShouldSerializeLiegenschaft()
        {
            return LiegenschaftSpecified;
        }

        /// <summary>
        /// Defaults to true, so Liegenschaft is written unless a caller turns this off.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool LiegenschaftSpecified { get; set; } = true;
    }
}
