using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.XmlModels;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    /// <summary>
    /// One camera-inspection observation; every value is kept in the base class's property store
    /// under its own property name, and each ShouldSerialize method leaves an unset value out of
    /// the XML.
    /// </summary>
    public class TVObs : XmlModelBaseType
    {
        #region Properties

        /// <summary>
        /// The key string passed to GetPropValue and SetPropValue must match the property name
        /// exactly, because the matching ShouldSerialize method looks the value up by the same
        /// string.
        /// </summary>
        public virtual decimal? MaaltStationStart
        {
            get { return GetPropValue<decimal?>("MaaltStationStart"); }
            set { SetPropValue(value, "MaaltStationStart"); }
        }

        public virtual decimal? MaaltStationSlut
        {
            get { return GetPropValue<decimal?>("MaaltStationSlut"); }
            set { SetPropValue(value, "MaaltStationSlut"); }
        }

        /// <summary>
        /// A null string reads as unset and is omitted from the XML, whereas an empty string counts
        /// as set.
        /// </summary>
        public virtual string Bemaerkning
        {
            get { return GetPropValue<string>("Bemaerkning"); }
            set { SetPropValue(value, "Bemaerkning"); }
        }

        /// <summary>
        /// Nullable so that a missing date stays absent in the XML rather than being written as the
        /// DateTime minimum value.
        /// </summary>
        public virtual DateTime? DatoOpdateret
        {
            get { return GetPropValue<DateTime?>("DatoOpdateret"); }
            set { SetPropValue(value, "DatoOpdateret"); }
        }

        public virtual DateTime? DatoOprettet
        {
            get { return GetPropValue<DateTime?>("DatoOprettet"); }
            set { SetPropValue(value, "DatoOprettet"); }
        }

        public virtual decimal? Tekstfaktor
        {
            get { return GetPropValue<decimal?>("Tekstfaktor"); }
            set { SetPropValue(value, "Tekstfaktor"); }
        }

        public virtual string Initialer
        {
            get { return GetPropValue<string>("Initialer"); }
            set { SetPropValue(value, "Initialer"); }
        }

        public virtual decimal? MaaltXSlut
        {
            get { return GetPropValue<decimal?>("MaaltXSlut"); }
            set { SetPropValue(value, "MaaltXSlut"); }
        }

        public virtual decimal? MaaltXStart
        {
            get { return GetPropValue<decimal?>("MaaltXStart"); }
            set { SetPropValue(value, "MaaltXStart"); }
        }

        public virtual decimal? MaaltYSlut
        {
            get { return GetPropValue<decimal?>("MaaltYSlut"); }
            set { SetPropValue(value, "MaaltYSlut"); }
        }

        public virtual decimal? MaaltYStart
        {
            get { return GetPropValue<decimal?>("MaaltYStart"); }
            set { SetPropValue(value, "MaaltYStart"); }
        }

        /// <summary>
        /// Nullable int, so a code of 0 still counts as set and is written; only null is omitted.
        /// </summary>
        public virtual int? TekstjusteringKode
        {
            get { return GetPropValue<int?>("TekstjusteringKode"); }
            set { SetPropValue(value, "TekstjusteringKode"); }
        }

        public virtual decimal? Tekstvinkel
        {
            get { return GetPropValue<decimal?>("Tekstvinkel"); }
            set { SetPropValue(value, "Tekstvinkel"); }
        }

        public virtual decimal? XLabel
        {
            get { return GetPropValue<decimal?>("XLabel"); }
            set { SetPropValue(value, "XLabel"); }
        }

        public virtual decimal? YLabel
        {
            get { return GetPropValue<decimal?>("YLabel"); }
            set { SetPropValue(value, "YLabel"); }
        }

        /// <summary>
        /// LednFormKode down to MaalBSTKode are declared here in a different order from their
        /// ShouldSerialize methods; pairing is by name, so either order can change without effect.
        /// </summary>
        public virtual string LednFormKode
        {
            get { return GetPropValue<string>("LednFormKode"); }
            set { SetPropValue(value, "LednFormKode"); }
        }

        /// <summary>
        /// Only null suppresses the element; a dimension of 0 is written as a value.
        /// </summary>
        public virtual int? LednDimension
        {
            get { return GetPropValue<int?>("LednDimension"); }
            set { SetPropValue(value, "LednDimension"); }
        }

        public virtual string DimBSTKode
        {
            get { return GetPropValue<string>("DimBSTKode"); }
            set { SetPropValue(value, "DimBSTKode"); }
        }

        public virtual int? MaterialeKode
        {
            get { return GetPropValue<int?>("MaterialeKode"); }
            set { SetPropValue(value, "MaterialeKode"); }
        }

        public virtual string MatBSTKode
        {
            get { return GetPropValue<string>("MatBSTKode"); }
            set { SetPropValue(value, "MatBSTKode"); }
        }

        public virtual int? Maaling
        {
            get { return GetPropValue<int?>("Maaling"); }
            set { SetPropValue(value, "Maaling"); }
        }

        public virtual string MaalBSTKode
        {
            get { return GetPropValue<string>("MaalBSTKode"); }
            set { SetPropValue(value, "MaalBSTKode"); }
        }

        /// <summary>
        /// Stored as text, so whatever string is set is written unchanged.
        /// </summary>
        public virtual string Position
        {
            get { return GetPropValue<string>("Position"); }
            set { SetPropValue(value, "Position"); }
        }

        /// <summary>
        /// Nullable int; 0 is a set value and appears in the output, unlike null.
        /// </summary>
        public virtual int? Foto
        {
            get { return GetPropValue<int?>("Foto"); }
            set { SetPropValue(value, "Foto"); }
        }

        public virtual string FotoFilnavn
        {
            get { return GetPropValue<string>("FotoFilnavn"); }
            set { SetPropValue(value, "FotoFilnavn"); }
        }

        public virtual string TVObsKode
        {
            get { return GetPropValue<string>("TVObsKode"); }
            set { SetPropValue(value, "TVObsKode"); }
        }

        public virtual int? TVObsKlasse
        {
            get { return GetPropValue<int?>("TVObsKlasse"); }
            set { SetPropValue(value, "TVObsKlasse"); }
        }

        /// <summary>
        /// Nullable int; a value of 0 is written, because only a missing value is dropped.
        /// </summary>
        public virtual int? Kontinuert
        {
            get { return GetPropValue<int?>("Kontinuert"); }
            set { SetPropValue(value, "Kontinuert"); }
        }

        /// <summary>
        /// Ur1 and Ur2 are independent; either can be written without the other.
        /// </summary>
        public virtual int? Ur1
        {
            get { return GetPropValue<int?>("Ur1"); }
            set { SetPropValue(value, "Ur1"); }
        }

        public virtual int? Ur2
        {
            get { return GetPropValue<int?>("Ur2"); }
            set { SetPropValue(value, "Ur2"); }
        }

        public virtual string Type1
        {
            get { return GetPropValue<string>("Type1"); }
            set { SetPropValue(value, "Type1"); }
        }

        public virtual string Type2
        {
            get { return GetPropValue<string>("Type2"); }
            set { SetPropValue(value, "Type2"); }
        }

        public virtual string TVBemaerk
        {
            get { return GetPropValue<string>("TVBemaerk"); }
            set { SetPropValue(value, "TVBemaerk"); }
        }

        #endregion

        #region Should serialize methods

        /// <summary>
        /// Should MaaltStationStart be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeMaaltStationStart()
        {
            // XmlSerializer calls ShouldSerialize plus the property name to decide whether to
            // write an element; renaming a property without renaming its method makes the element
            // always written.
            return !IsPropValueNull("MaaltStationStart");
        }

        /// <summary>
        /// Should MaaltStationSlut be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeMaaltStationSlut()
        {
            // The key string here must equal the one used by the property, otherwise the check
            // reads a different slot and the element is written or omitted regardless of the real
            // value.
            return !IsPropValueNull("MaaltStationSlut");
        }

        /// <summary>
        /// Should Bemaerkning be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeBemaerkning()
        {
            // Tests for null only, so an empty remark string is still written as an empty element.
            return !IsPropValueNull("Bemaerkning");
        }

        /// <summary>
        /// Should DatoOpdateret be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeDatoOpdateret()
        {
            // Both dates are checked separately, so a record may carry a creation date with no
            // update date, or the reverse.
            return !IsPropValueNull("DatoOpdateret");
        }

        /// <summary>
        /// Should DatoOprettet be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeDatoOprettet()
        {
            return !IsPropValueNull("DatoOprettet");
        }

        /// <summary>
        /// Should Tekstfaktor be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeTekstfaktor()
        {
            return !IsPropValueNull("Tekstfaktor");
        }

        /// <summary>
        /// Should Initialer be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeInitialer()
        {
            return !IsPropValueNull("Initialer");
        }

        /// <summary>
        /// Should MaaltXSlut be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeMaaltXSlut()
        {
            return !IsPropValueNull("MaaltXSlut");
        }

        /// <summary>
        /// Should MaaltXStart be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeMaaltXStart()
        {
            return !IsPropValueNull("MaaltXStart");
        }

        /// <summary>
        /// Should MaaltYSlut be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeMaaltYSlut()
        {
            return !IsPropValueNull("MaaltYSlut");
        }

        /// <summary>
        /// Should MaaltYStart be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeMaaltYStart()
        {
            return !IsPropValueNull("MaaltYStart");
        }

        /// <summary>
        /// Should TekstjusteringKode be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeTekstjusteringKode()
        {
            // Tests for null and not for zero, so a code of 0 is still written.
            return !IsPropValueNull("TekstjusteringKode");
        }

        /// <summary>
        /// Should Tekstvinkel be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeTekstvinkel()
        {
            return !IsPropValueNull("Tekstvinkel");
        }

        /// <summary>
        /// Should XLabel be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeXLabel()
        {
            return !IsPropValueNull("XLabel");
        }

        /// <summary>
        /// Should YLabel be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeYLabel()
        {
            return !IsPropValueNull("YLabel");
        }

        /// <summary>
        /// Should Position be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializePosition()
        {
            // Checks for null only; a blank position string is still written.
            return !IsPropValueNull("Position");
        }

        /// <summary>
        /// Should Foto be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeFoto()
        {
            return !IsPropValueNull("Foto");
        }

        /// <summary>
        /// Should FotoFilnavn be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeFotoFilnavn()
        {
            return !IsPropValueNull("FotoFilnavn");
        }

        /// <summary>
        /// Should LednFormKode be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeLednFormKode()
        {
            return !IsPropValueNull("LednFormKode");
        }

        /// <summary>
        /// Should LednDimension be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeLednDimension()
        {
            // A dimension of 0 passes this check and is written.
            return !IsPropValueNull("LednDimension");
        }

        /// <summary>
        /// Should DimBSTKode be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeDimBSTKode()
        {
            return !IsPropValueNull("DimBSTKode");
        }

        /// <summary>
        /// Should MaterialeKode be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeMaterialeKode()
        {
            return !IsPropValueNull("MaterialeKode");
        }

        /// <summary>
        /// Should MatBSTKode be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeMatBSTKode()
        {
            return !IsPropValueNull("MatBSTKode");
        }

        /// <summary>
        /// Should Maaling be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeMaaling()
        {
            return !IsPropValueNull("Maaling");
        }

        /// <summary>
        /// Should MaalBSTKode be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeMaalBSTKode()
        {
            return !IsPropValueNull("MaalBSTKode");
        }

        /// <summary>
        /// Should TVObsKode be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeTVObsKode()
        {
            // The observation code is optional at this level; an unset code is simply left out of
            // the XML.
            return !IsPropValueNull("TVObsKode");
        }

        /// <summary>
        /// Should TVObsKlasse be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeTVObsKlasse()
        {
            return !IsPropValueNull("TVObsKlasse");
        }

        /// <summary>
        /// Should Kontinuert be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeKontinuert()
        {
            // Null is the only value left out; 0 is written.
            return !IsPropValueNull("Kontinuert");
        }

        /// <summary>
        /// Should Ur1 be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeUr1()
        {
            return !IsPropValueNull("Ur1");
        }

        /// <summary>
        /// Should Ur2 be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeUr2()
        {
            return !IsPropValueNull("Ur2");
        }

        /// <summary>
        /// Should Type1 be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeType1()
        {
            return !IsPropValueNull("Type1");
        }

        /// <summary>
        /// Should Type2 be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeType2()
        {
            return !IsPropValueNull("Type2");
        }

        /// <summary>
        /// Should TVBemaerk be serialized Method
        /// </summary>
        /// <returns>Return true if set.</returns>
        public bool ShouldSerializeTVBemaerk()
        {
            return !IsPropValueNull("TVBemaerk");
        }

        #endregion

    }
}
