/*
 * Reads an INFOR import database file into an InforModel and stores it on the exchange context as
 * the standard model. HandleRequestInternal first checks the context's standard against "INFOR"
 * and takes the import config. It then opens an access provider for the configured connection and
 * file and reads a fixed series of named tables. One shared converter turns each table's rows into
 * entity lists or values on the model. The provider is disposed once reading ends, and only after
 * that is the finished model set on the context.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using System.Linq;
using System.Data;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Entities;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Import
{
    public class InforStandardModelCreatingHandler : TORLATIX.ValvaRia.DataExchange.Base.Infrastructure.DataExchangeHandler
    {
        protected const string CLASS_NAME =
            "TORLATIX.ValvaRia.DataExchange.Exchange.BRAREZA.Infor.InforStandardModelCreatingHandler";

        /// <summary>
        /// Created once in the constructor and reused for every table and row of each request
        /// handled by this instance.
        /// </summary>
        private readonly DataRowToStandardModelConverter m_converter;


        /// <summary>
        /// The successor is handed to the base handler.
        /// </summary>
        public InforStandardModelCreatingHandler(
            TORLATIX.ValvaRia.DataExchange.Base.Infrastructure.DataExchangeHandler successor) : base(successor)
        {
            m_converter = new DataRowToStandardModelConverter();
        }

        protected override void HandleRequestInternal(
            TORLATIX.ValvaRia.DataExchange.Base.Infrastructure.DataExchangeContext context)
        {
            // Runs before the config is read or the file opened, so a request for another standard
            // never touches the import file.
            EnsureStandardIsValid(context, new string[] { "INFOR" });

            DataExchangeImportConfig config = context.GetConfig<DataExchangeImportConfig>();

            InforModel inforModel = new InforModel();

            // The using block disposes the provider even when a read or row conversion throws; in
            // that case SetStandardModel is never reached.
            using (IMdbAccessProvider accessProvider =
                   MdbAccessProviderFactory.GetProvider(config.DefaultAccessConnection, config.ImportFileName))
            {
                // The connection is checked before the first table read, failing with the
                // translated message rather than on a table read.
                Ensure.Required(
                    accessProvider.IsConnectionValid(),
                    Translation.Txt(CLASS_NAME, "ProviderConnectionIsNotValid", "Unable connect to import data"),
                    (Action)null);


                // Each row becomes one InforInspection in row order; an empty table gives an empty
                // list, not null.
                DataTable data = accessProvider.ReadSingleTable("Infor_MH_Inspection_Project");
                inforModel.InforInspections = data.Rows.Cast<DataRow>()
                    .Select(m_converter.MapToPacpModel<InforInspection>).ToList();
                
                data = accessProvider.ReadSingleTable("Infor_Pipes");
                inforModel.InforPipes = data.Rows.Cast<DataRow>()
                    .Select(m_converter.MapToPacpModel<InforPipe>).ToList();

                data = accessProvider.ReadSingleTable("Infor_Operator");
                inforModel.InforOperators = data.Rows.Cast<DataRow>()
                    .Select(m_converter.MapToPacpModel<InforOperator>).ToList();

                data = accessProvider.ReadSingleTable("INFO");
                // Only the first converted row's Country is kept, and any later rows are converted
                // but ignored; if INFO has no rows, indexing [0] on the empty list throws
                // ArgumentOutOfRangeException and no model is set.
                inforModel.Country = data.Rows.Cast<DataRow>().Select(
                        m_converter.MapToPacpModel<InforInfo>)
                    .ToList()[0].Country;

                data = accessProvider.ReadSingleTable("Infor_Operator");
                inforModel.InforOperators = data.Rows.Cast<DataRow>()
                    .Select(m_converter.MapToPacpModel<InforOperator>).ToList();

                // The seven Valid_ tables all convert to InforValidTable, so they share one row
                // shape and differ only in which model property holds them.
                data = accessProvider.ReadSingleTable("Valid_MH_Purposes");
                inforModel.InforValidMHPurposes = data.Rows.Cast<DataRow>()
                    .Select(m_converter.MapToPacpModel<InforValidTable>).ToList();

                data = accessProvider.ReadSingleTable("Valid_Pre-Cleaning");
                inforModel.InforValidPreCleaning = data.Rows.Cast<DataRow>()
                    .Select(m_converter.MapToPacpModel<InforValidTable>).ToList();

                data = accessProvider.ReadSingleTable("Valid_Weather");
                inforModel.InforValidWeather = data.Rows.Cast<DataRow>()
                    .Select(m_converter.MapToPacpModel<InforValidTable>).ToList();

                data = accessProvider.ReadSingleTable("Valid_MH_Potential_Runoff");
                inforModel.InforValidMHPotentialRunoff = data.Rows.Cast<DataRow>()
                    .Select(m_converter.MapToPacpModel<InforValidTable>).ToList();

                data = accessProvider.ReadSingleTable("Valid_MH_Inspection_Status");
                inforModel.InforValidMHInspectionStatus = data.Rows.Cast<DataRow>()
                    .Select(m_converter.MapToPacpModel<InforValidTable>).ToList();

                data = accessProvider.ReadSingleTable("Valid_CI_EOS");
                inforModel.InforValidEvidenceSurcharge = data.Rows.Cast<DataRow>()
                    .Select(m_converter.MapToPacpModel<InforValidTable>).ToList();

                data = accessProvider.ReadSingleTable("Valid_Inspection_Level");
                inforModel.InforValidInspectionLevel = data.Rows.Cast<DataRow>()
                    .Select(m_converter.MapToPacpModel<InforValidTable>).ToList();
            }

            // Set after the using block closes, so the context only ever receives a model whose
            // table reads all completed.
            context.SetStandardModel(inforModel);
        }
        
    }
}
