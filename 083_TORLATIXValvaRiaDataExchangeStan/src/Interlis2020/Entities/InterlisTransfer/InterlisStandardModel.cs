/*
 * Root TRANSFER element for this INTERLIS version, holding one header section and one data
 * section. Merge folds a second transfer of the same type into this one. Header aliases, header
 * models and each KEK array are combined through Merge extension calls, each SIA405 list is
 * appended, and the basket id is adopted only when this one lacks it. IsDATAVER and
 * HasAliasesTagEntries are flags derived from the header, and the serializer ignores them.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer
{
    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    [XmlRootAttribute(Namespace = "http://www.interlis.ch/INTERLIS2.3", IsNullable = false, ElementName = "TRANSFER")]
    public class InterlisStandardModel : InterlisStandardModelBase
    {
        /// <summary>
        /// Explicit override for IsDATAVER; while it is null, the flag is derived from the header
        /// comment.
        /// </summary>
        private bool? m_isDataVer;

        [XmlElement(ElementName = "HEADERSECTION")]
        public HeaderSection HeaderSectionModel { get; set; } = new HeaderSection();

        [XmlElement(ElementName = "DATASECTION")]
        public DataSection DataSectionModel { get; set; } = new DataSection();

        public override void Merge(InterlisStandardModelBase model)
        {
            // The argument must be this same type or the cast throws; a null argument passes the
            // cast and then fails on the first member access.
            var dataModel = (InterlisStandardModel)model;

            // The arrays are reassigned because Merge returns the combined array instead of
            // changing it in place.
            HeaderSectionModel.AliasModel.EntriesModel = HeaderSectionModel.AliasModel.EntriesModel.Merge(dataModel.HeaderSectionModel.AliasModel.EntriesModel);
            HeaderSectionModel.Models = HeaderSectionModel.Models.Merge(dataModel.HeaderSectionModel.Models);
            // Einleitstelle is carried over here as well, so discharge points from the other transfer
            // are kept.
            DataSectionModel.Abwasser.Abwasserknoten.AddRange(dataModel.DataSectionModel.Abwasser.Abwasserknoten);
            DataSectionModel.Abwasser.Einleitstelle.AddRange(dataModel.DataSectionModel.Abwasser.Einleitstelle);
            // List AddRange appends without checking for duplicates, so an object present in both
            // transfers ends up in the list twice.
            DataSectionModel.Abwasser.Deckel.AddRange(dataModel.DataSectionModel.Abwasser.Deckel);
            DataSectionModel.Abwasser.Haltung.AddRange(dataModel.DataSectionModel.Abwasser.Haltung);
            DataSectionModel.Abwasser.Haltungspunkt.AddRange(dataModel.DataSectionModel.Abwasser.Haltungspunkt);
            DataSectionModel.Abwasser.Kanal.AddRange(dataModel.DataSectionModel.Abwasser.Kanal);
            DataSectionModel.Abwasser.Normschacht.AddRange(dataModel.DataSectionModel.Abwasser.Normschacht);
            DataSectionModel.Abwasser.Rohrprofil.AddRange(dataModel.DataSectionModel.Abwasser.Rohrprofil);

            // The first non-empty BID wins: empty here and "B1" in the other transfer gives "B1",
            // while "B0" here and "B1" there keeps "B0".
            if (string.IsNullOrEmpty(DataSectionModel.VsaKekModel.Bid) &&
                !string.IsNullOrEmpty(dataModel.DataSectionModel.VsaKekModel?.Bid))
            {
                DataSectionModel.VsaKekModel.Bid = dataModel.DataSectionModel.VsaKekModel.Bid;
            }

            DataSectionModel.VsaKekModel.FileDataModel =
                DataSectionModel.VsaKekModel.FileDataModel.Merge(dataModel.DataSectionModel.VsaKekModel.FileDataModel);
            DataSectionModel.VsaKekModel.InspectionDataModel =
                DataSectionModel.VsaKekModel.InspectionDataModel.Merge(
                    dataModel.DataSectionModel.VsaKekModel.InspectionDataModel);
            DataSectionModel.VsaKekModel.ManholeDataModel =
                DataSectionModel.VsaKekModel.ManholeDataModel.Merge(dataModel.DataSectionModel.VsaKekModel
                    .ManholeDataModel);
            DataSectionModel.VsaKekModel.MediumDataModel =
                DataSectionModel.VsaKekModel.MediumDataModel.Merge(dataModel.DataSectionModel.VsaKekModel
                    .MediumDataModel);
            DataSectionModel.VsaKekModel.ObservationDataModel = DataSectionModel.VsaKekModel.ObservationDataModel
                .Merge(dataModel.DataSectionModel.VsaKekModel.ObservationDataModel);
        }

        /// <summary>
        /// Base-typed views of the two sections; assigning a value of another concrete type stores
        /// null.
        /// </summary>
        internal override HeaderSectionBase HeaderSectionBaseModel
        {
            get => HeaderSectionModel;
            set => HeaderSectionModel = value as HeaderSection;
        }

        internal override DataSectionBase DataSectionBaseModel
        {
            get => DataSectionModel;
            set => DataSectionModel = value as DataSection;
        }

        [XmlIgnore]
        public override bool IsDATAVER
        {
            // An explicitly set value wins. Otherwise the flag is true only when the header
            // comment contains DATAVER, and a missing header or comment gives false.
            get => m_isDataVer ??
                   (HeaderSectionModel?.Comment?.Contains("DATAVER") == true);
            set => m_isDataVer = value;
        }

        [XmlIgnore]
        public override bool HasAliasesTagEntries
        {
            get
            {
                var result = false;

                // A null header, alias or entries array leaves the result false. Otherwise the
                // result is true when at least one entry has a non-empty TagEntry, so an empty
                // array gives false.
                if (HeaderSectionModel != null && HeaderSectionModel.AliasModel != null &&
                    HeaderSectionModel.AliasModel.EntriesModel != null)
                {
                    result = HeaderSectionModel.AliasModel.EntriesModel.Count(t =>
                                 t.TagEntry != null && t.TagEntry.Length != 0) > 0;
                }

                return result;
            }
        }
    }
}
