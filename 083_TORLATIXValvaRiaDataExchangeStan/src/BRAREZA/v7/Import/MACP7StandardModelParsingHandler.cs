/*
 * Reads a MACP 7.0 Access database into an MACP7Model and stores it on the exchange context, as
 * one link in a handler chain that is built from a successor. HandleRequestInternal first
 * validates the context's standard and does nothing more unless the file standard mentions MACP.
 * It then opens a provider on the configured connection and import file, reads five manhole
 * tables, maps every row through one shared converter, and finally hands the finished model to the
 * context.
 */
#region Usings

using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using static TORLATIX.Core.StringExtensions;
using static TORLATIX.Core.Translation;

#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Import
{
    public class MACP7StandardModelParsingHandler : DataExchangeHandler
    {
        #region Constructors

        public MACP7StandardModelParsingHandler(DataExchangeHandler successor) : base(successor)
        {
            // One converter is built per handler and reused for every table and row.
            m_converter = new DataRowToStandardModelConverter();
        }

        #endregion
        
        #region Protected & Internal & Private Fields

        protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.BRAREZA.Macp.Import." +
                                            nameof(MACP7StandardModelParsingHandler);

        private readonly DataRowToStandardModelConverter m_converter;

        #endregion
        
        #region Protected & Internal & Private Methods
        
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "PACP / LACP / MACP 7.0");

            // The match ignores case, so a PACP or LACP file returns here and no model is set.
            if(!context.FileStandard.ContainsCaseLess("macp"))
                return;
            
            var config = context.GetConfig<DataExchangeImportConfig>();
            var model = new MACP7Model();
            
            using (var provider = MdbAccessProviderFactory.GetProvider(config.DefaultAccessConnection, config.ImportFileName))
            {
                // The connection must be valid before any table is read.
                Ensure.Required(
                    provider.IsConnectionValid(), 
                    Txt(CLASS_NAME, "ProviderConnectionIsNotValid", "Unable connect to import data"));
                
                var table = provider.ReadSingleTable("MH_Inspections");
                // Rows are mapped in table order, so each list keeps the row order of its source
                // table.
                model.Inspections = table.Rows.Cast<System.Data.DataRow>().Select(m_converter.MapToPacpModel<MacpInspection>).ToList();

                table = provider.ReadSingleTable("MH_Inspections_Media");
                model.InspectionsMedias = table.Rows.Cast<System.Data.DataRow>().Select(m_converter.MapToPacpModel<MacpInspectionMedia>).ToList();
                
                table = provider.ReadSingleTable("MH_Conditions");
                model.Conditions = table.Rows.Cast<System.Data.DataRow>().Select(m_converter.MapToPacpModel<MacpCondition>).ToList();

                table = provider.ReadSingleTable("MH_Conditions_Media");
                model.ConditionsMedia = table.Rows.Cast<System.Data.DataRow>().Select(m_converter.MapToPacpModel<MacpConditionMedia>).ToList();

                table = provider.ReadSingleTable("MH_Connections");
                model.Connections = table.Rows.Cast<System.Data.DataRow>().Select(m_converter.MapToPacpModel<MacpConnection>).ToList();
            }
            
            
            // Reached only after every table has been mapped and the provider disposed.
            context.SetStandardModel(model);
        }
        
        #endregion
    }
}
