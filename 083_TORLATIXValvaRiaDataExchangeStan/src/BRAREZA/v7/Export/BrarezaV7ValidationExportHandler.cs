/*
 * Chooses an XML validation file for a version 7 export and then runs the inherited validation
 * with it. The choice depends on which catalogs the exported model's inspections reference: it
 * tests five catalog GUIDs in a fixed priority order, and the first one found decides the file
 * name. That name is joined onto the inherited `_validationFile` path.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export
{
    public class BrarezaV7ValidationExportHandler : BrarezaValidationExportBase
    {
        public BrarezaV7ValidationExportHandler(DataExchangeHandler successor) : base(successor) { }

        /// <summary>
        /// The model has to be loaded before `SetValidationFile` runs, because that method reads
        /// the model's inspections. `Validate` is only called once `_validationFile` holds the
        /// chosen file name.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            SetValidationFile();
            Validate(context, null);
        }

        /// <summary>
        /// The order of the checks below sets the priority. Imperial LACP wins, then imperial PACP,
        /// metric LACP, metric PACP and MACP. For example, a model holding both metric LACP and
        /// imperial PACP inspections gets the imperial PACP file.
        /// </summary>
        private void SetValidationFile()
        {
            var catImperial = Guid.Parse("3F418A8C-05C5-46A2-A844-AC3754757F43");
            var catMetric = Guid.Parse("091E6689-E9A4-4BB9-962C-DC716582D0B1");
            var catImperialLacp = Guid.Parse("B1B7367E-9DFF-4B78-89F0-0BAEE4F7458B");
            var catMetricLacp = Guid.Parse("3A41E936-4D60-4A75-830C-8FCF8634E346");
            var catImperialMacp = Guid.Parse("A703B57E-D33A-413D-9FAD-120DADCE9182");
            // An inspection counts only while `INS_Deleted` has no value, so deleted inspections
            // never affect which file is chosen.
            var containsImperialLatInsp = m_model.SectionInspections.Any(t => t.INS_Catalog_REF == catImperial && !t.INS_Deleted.HasValue);
            var containsMetricLatInsp = m_model.SectionInspections.Any(t => t.INS_Catalog_REF == catMetric && !t.INS_Deleted.HasValue);
            var containsImperialHydInsp = m_model.SectionInspections.Any(t => t.INS_Catalog_REF == catImperialLacp && !t.INS_Deleted.HasValue);
            var containsMetricHydInsp = m_model.SectionInspections.Any(t => t.INS_Catalog_REF == catMetricLacp && !t.INS_Deleted.HasValue);
            // Unlike the four checks above, the MACP catalog is looked up in node inspections
            // rather than section inspections.
            var containsMhInsp = m_model.NodeInspections.Any(t => t.INS_Catalog_REF == catImperialMacp && !t.INS_Deleted.HasValue);
            if (containsImperialHydInsp)
            {
                _validationFile = Path.Combine(_validationFile, @"Validation_BRAREZA_LACP-7_USA_ENG_LAT.xml");
                return;
            }

            if (containsImperialLatInsp)
            {
                _validationFile = Path.Combine(_validationFile, @"Validation_BRAREZA_PACP-7_USA_ENG_SEC.xml");
                return;
            }

            if (containsMetricHydInsp)
            {
                _validationFile = Path.Combine(_validationFile, @"Validation_BRAREZA_LACP-7m_USA_ENG_LAT.xml");
                return;
            }

            if (containsMetricLatInsp)
            {
                _validationFile = Path.Combine(_validationFile, @"Validation_BRAREZA_PACP-7m_USA_ENG_SEC.xml");
                return;
            }

            if (containsMhInsp)
            {
                _validationFile = Path.Combine(_validationFile, @"Validation_BRAREZA_MACP-7_USA_ENG_NOD.xml");
                return;
            }

            // When none of the five catalogs is present, including an empty model, the imperial
            // PACP file is used.
            _validationFile = Path.Combine(_validationFile, @"Validation_BRAREZA_PACP-7_USA_ENG_SEC.xml");
        }
    }
}
