/*
 * Root TRANSFER element holding a header and a data section, plus the logic that folds a second
 * transfer into this one. Merge combines header entries and models, appends each data list, fills
 * a missing BID and merges the five record arrays. The DATAVER and alias-tag flags are derived
 * from the header and kept out of the XML.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;
using ValvaRia.Core.Models;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
    [Serializable]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    [XmlRootAttribute(Namespace = "http://www.interlis.ch/INTERLIS2.3", IsNullable = false, ElementName = "TRANSFER")]
    public class InterlisStandardModel : InterlisStandardModelBase
    {
        /// <summary>
        /// Null until IsDATAVER is assigned; while it is null, the flag is worked out from the
        /// header comment on every read.
        /// </summary>
        private bool? m_isDataVer;

        public override void Merge(InterlisStandardModelBase model)
        {
            // Direct cast, so model must be an InterlisStandardModel or an InvalidCastException
            // follows; its sections are then read without null checks.
            var tmp = (InterlisStandardModel)model;

            // Each Merge result is assigned back, replacing the current entries and models with
            // the combined set.
            HeaderSectionModel.AliasModel.EntriesModel = HeaderSectionModel.AliasModel.EntriesModel.Merge(tmp.HeaderSectionModel.AliasModel.EntriesModel);

            HeaderSectionModel.Models = HeaderSectionModel.Models.Merge(tmp.HeaderSectionModel.Models);

            // AddRange appends with no id check here, keeping this model's objects first and then
            // tmp's.
            DataSectionModel.Abwasser.Abwasserknoten.AddRange(tmp.DataSectionModel.Abwasser.Abwasserknoten);
            DataSectionModel.Abwasser.Einleitstelle.AddRange(tmp.DataSectionModel.Abwasser.Einleitstelle);
            DataSectionModel.Abwasser.Deckel.AddRange(tmp.DataSectionModel.Abwasser.Deckel);
            DataSectionModel.Abwasser.Haltung.AddRange(tmp.DataSectionModel.Abwasser.Haltung);
            DataSectionModel.Abwasser.Haltungspunkt.AddRange(tmp.DataSectionModel.Abwasser.Haltungspunkt);
            DataSectionModel.Abwasser.Kanal.AddRange(tmp.DataSectionModel.Abwasser.Kanal);
            DataSectionModel.Abwasser.Normschacht.AddRange(tmp.DataSectionModel.Abwasser.Normschacht);
            DataSectionModel.Abwasser.Rohrprofil.AddRange(tmp.DataSectionModel.Abwasser.Rohrprofil);

            // BID is copied only when this model has none, so the first non-empty BID wins. The
            // array merges below need tmp's VsaKekModel to be non-null, although this check
            // tolerates null.
            if (string.IsNullOrEmpty(DataSectionModel.VsaKekModel.Bid) && !string.IsNullOrEmpty(tmp.DataSectionModel.VsaKekModel?.Bid))
            {
                DataSectionModel.VsaKekModel.Bid = tmp.DataSectionModel.VsaKekModel.Bid;
            }

            DataSectionModel.VsaKekModel.FileDataModel = DataSectionModel.VsaKekModel.FileDataModel.Merge(tmp.DataSectionModel.VsaKekModel.FileDataModel);
            DataSectionModel.VsaKekModel.InspectionDataModel = DataSectionModel.VsaKekModel.InspectionDataModel.Merge(tmp.DataSectionModel.VsaKekModel.InspectionDataModel);
            DataSectionModel.VsaKekModel.ManholeDataModel = DataSectionModel.VsaKekModel.ManholeDataModel.Merge(tmp.DataSectionModel.VsaKekModel.ManholeDataModel); ;
            DataSectionModel.VsaKekModel.MediumDataModel = DataSectionModel.VsaKekModel.MediumDataModel.Merge(tmp.DataSectionModel.VsaKekModel.MediumDataModel);
            DataSectionModel.VsaKekModel.ObservationDataModel = DataSectionModel.VsaKekModel.ObservationDataModel.Merge(tmp.DataSectionModel.VsaKekModel.ObservationDataModel);
        }

        [XmlIgnore]
        public override bool IsDATAVER
        {
            // An assigned value overrides detection. Otherwise the result is true when the header
            // Comment contains DATAVER and false when the header or comment is null. For example,
            // comment "x DATAVER y" with nothing assigned gives true.
            get => m_isDataVer ?? HeaderSectionModel?.Comment?.Contains("DATAVER") ?? false;
            set => m_isDataVer = value;
        }

        [XmlIgnore]
        public override bool HasAliasesTagEntries
        {
            get
            {
                var hasTagEntry = false;
                if (HeaderSectionModel != null
                    && HeaderSectionModel.AliasModel != null
                    && HeaderSectionModel.AliasModel.EntriesModel != null)
                {
                    // True when at least one entry has a non-empty TagEntry; a null header, alias
                    // or entry list yields false.
                    hasTagEntry = HeaderSectionModel.AliasModel.EntriesModel.Count(t => t.TagEntry != null && t.TagEntry.Length > 0) > 0;
                }

                return hasTagEntry;
            }
        }

        internal override HeaderSectionBase HeaderSectionBaseModel
        {
            get => HeaderSectionModel;
            // The as cast makes a section of another type set the property to null instead of
            // throwing.
            set => HeaderSectionModel = value as HeaderSection;
        }

        internal override DataSectionBase DataSectionBaseModel
        {
            get => DataSectionModel;
            set => DataSectionModel = value as DataSection;
        }

        [XmlElement(ElementName = "HEADERSECTION")]
        public HeaderSection HeaderSectionModel { get; set; } = new HeaderSection();

        [XmlElement(ElementName = "DATASECTION")]
        public DataSection DataSectionModel { get; set; } = new DataSection();
    }
}
