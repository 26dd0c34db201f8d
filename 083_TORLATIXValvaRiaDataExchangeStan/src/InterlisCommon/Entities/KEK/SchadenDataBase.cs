using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK
{
    /// <summary>
    /// Schadensbeschreibung
    /// </summary>
    [XmlType(AnonymousType = true)]
    public abstract class SchadenDataBase : ObjIdBase
    {
        /// <summary>
        /// Values longer than 100 characters are cut to 100. Null and shorter values are stored as
        /// given, so the getter can return null.
        /// </summary>
        private string _anmerkung;
        public string Anmerkung
        {
            get => _anmerkung;
            set
            {
                //VSA.05.085 Schadenanmerkung keine Tonaufnahme
                if (value != null && value.Length > 100)
                {
                    _anmerkung = value.Substring(0,100);
                    return;
                }
                _anmerkung = value;
            }
        }

        public string Ansichtsparameter { get; set; }

        /// <summary>
        /// Von Kamera angefügte Schadenklasse in GEP file
        /// </summary>
        public string Einzelschadenklasse { get; set; }

        /// <summary>
        /// Standard Streckenschadensart in Hj-Bereich, Hj2 nur falls Wert sich gändert hat
        /// </summary>
        private string _cdCode1;
        /// <summary>
        /// These elements always get an empty string instead of null, so they are never written as
        /// nil.
        /// </summary>
        [XmlElement(ElementName = "Streckenschaden", IsNullable = true)]
        public string CdCode1
        {
            get => _cdCode1 ?? (_cdCode1 = string.Empty);
            set => _cdCode1 = value;
        }

        /// <summary>
        /// Schadenverbindung, Standard Streckenschaden auf Nachfolge- oder Vorgängerhaltung
        /// </summary>
        private string _atJoint;
        [XmlElement(ElementName = "Verbindung", IsNullable = true)]
        public string AtJoint
        {
            get => _atJoint ?? (_atJoint = string.Empty);
            set => _atJoint = value;
        }

        /// <summary>
        /// time in sec for jump to clip
        /// </summary>
        private string _timeCtr;
        [XmlElement(ElementName = "Videozaehlerstand", IsNullable = true)]
        public string TimeCtr
        {
            get => _timeCtr ?? (_timeCtr = string.Empty);
            set => _timeCtr = value;
        }
    }
}
