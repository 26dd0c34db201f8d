/*
 * Reads DanDas XML import files into a single standard model supplied by a subclass and stores
 * that model on the context. The files in ImportFilesNames are deserialized in order. Manhole
 * reports are appended to the Broendrapport2010 group. Inspection groups go to the Stik group when
 * any inspection has a lateral-only field set, and to the Ledning group otherwise.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ImportHandlers
{
    public abstract class DanDasModelParsingHandler : DataExchangeHandler
    {
        public DanDasModelParsingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        public DataExchangeImportConfig ImportConfig { get; private set; }

        /// <summary>
        /// The returned model must already have its three groups and their inspection and Firma
        /// lists created, because the import calls GetType and AddRange on them without null
        /// checks.
        /// </summary>
        public abstract DanDasModelCommon CreateStandardModel();

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            ImportConfig = context.GetConfig<DataExchangeImportConfig>();
            
            var standardModel = DeserializeInputFiles();
            context.SetStandardModel(standardModel);
        }

        private DanDasModelCommon DeserializeInputFiles()
        {
            var standardModel = CreateStandardModel();
            // All files add to the same model, so each group ends up with one list holding the
            // inspections of every file, in file order.
            foreach (var filename in ImportConfig.ImportFilesNames)
            {
                DeserializeInputFile(filename, standardModel);
            }

            return standardModel;
        }

        private void DeserializeInputFile(string filename, DanDasModelCommon standardModel)
        {
            using (var reader = new StreamReader(filename))
            {
                var document = XDocument.Load(reader);

                // Only the root name Broendrapport2010Group selects the manhole type; any other
                // root is read with the Ledning group's type, which serves both section and
                // lateral files.
                var serializerType = document.Root.Name.LocalName == "Broendrapport2010Group"
                    ? standardModel.Broendrapport2010Group.GetType()
                    : standardModel.TVInspektionLedningGroup.GetType();
                var serializer = new XmlSerializer(serializerType);

                using (var xmlReader = document.Root.CreateReader())
                {
                    var result = serializer.Deserialize(xmlReader);

                    // A result of neither common type adds nothing to the model.
                    if (result is Broendrapport2010GroupCommon manholeGroup)
                    {
                        AddManholeInspectionsToStandardModel(manholeGroup, standardModel);
                    }
                    else if (result is TVInspektionGroupCommon inspectionGroup)
                    {
                        // One lateral field on any inspection sends the whole file to the Stik
                        // group; a file with no inspections matches nothing and goes to the
                        // Ledning group, which still receives its Firma entries.
                        if (inspectionGroup.TVInspektion.Any(t =>
                            t.Stikafstand.HasValue || t.StikLedningsnr.HasValue || t.StikSlutpunktnr != null ||
                            t.StikStartpunktnr != null || t.StikUr6Slutpunktnr != null || t.StikUrref.HasValue))
                        {
                            AddLateralInspectionsToStandardModel(inspectionGroup, standardModel);
                        }
                        else
                        {
                            AddSectionInspectionsToStandardModel(inspectionGroup, standardModel);
                        }
                    }
                }
            }
        }

        private static void AddManholeInspectionsToStandardModel(Broendrapport2010GroupCommon instance, DanDasModelCommon standardModel)
        {
            standardModel.Broendrapport2010Group.Broendrapport2010.AddRange(instance.Broendrapport2010);
            standardModel.Broendrapport2010Group.FirmaGroup.Firma.AddRange(instance.FirmaGroup.Firma);

            // The first non-null Referencesys read is kept, and later files cannot replace it; the
            // section and lateral groups below follow the same rule.
            standardModel.Broendrapport2010Group.Referencesys = standardModel.Broendrapport2010Group.Referencesys ??
                                                                instance.Referencesys;
        }

        private static void AddSectionInspectionsToStandardModel(TVInspektionGroupCommon instance, DanDasModelCommon standardModel)
        {
            standardModel.TVInspektionLedningGroup.TVInspektion.AddRange(instance.TVInspektion);
            standardModel.TVInspektionLedningGroup.FirmaGroup.Firma.AddRange(instance.FirmaGroup.Firma);

            standardModel.TVInspektionLedningGroup.Referencesys = standardModel.TVInspektionLedningGroup.Referencesys ?? instance.Referencesys;
        }

        private static void AddLateralInspectionsToStandardModel(TVInspektionGroupCommon instance, DanDasModelCommon standardModel)
        {
            standardModel.TVInspektionStikGroup.TVInspektion.AddRange(instance.TVInspektion);
            standardModel.TVInspektionStikGroup.FirmaGroup.Firma.AddRange(instance.FirmaGroup.Firma);

            standardModel.TVInspektionStikGroup.Referencesys = standardModel.TVInspektionStikGroup.Referencesys ?? instance.Referencesys;
        }
    }
}
