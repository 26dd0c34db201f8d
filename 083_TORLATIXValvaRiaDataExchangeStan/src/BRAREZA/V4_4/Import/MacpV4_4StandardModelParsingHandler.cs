/*
 * Builds the in-memory MACP 4.4 model for an import by reading five manhole tables from the import
 * file, turning each row into a typed entity and storing the result on the shared context.
 * HandleRequestInternal first checks the context against the allowed standard name, then leaves
 * without touching the context unless the file standard contains "macp". A provider is opened from
 * the import config, checked for a valid connection, and disposed once all tables are read. The
 * finished model is handed to the context last, so it is set only after every table has been
 * mapped.
 */
using System;
using System.Data;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using MacpCondition = TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities.MacpConditionMedia;
using MacpInspection = TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities.MacpInspectionMedia;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Import
{
	public class MacpV4_4StandardModelParsingHandler : DataExchangeHandler
	{
		protected const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Import.MacpV4_4StandardModelParsingHandler";
		/// <summary>
		/// Created once per handler and reused for every row of every table, so it has to work for
		/// all five entity types.
		/// </summary>
		private readonly DataRowToStandardModelConverter m_converter;

		public MacpV4_4StandardModelParsingHandler(DataExchangeHandler successor) : base(successor)
		{
			m_converter = new DataRowToStandardModelConverter();
		}

		protected override void HandleRequestInternal(DataExchangeContext context)
		{
			// Runs before the MACP check, so a context with a standard outside this list is
			// handled by the base check whatever its file standard is.
			base.EnsureStandardIsValid(context, new[] { "PACP / LACP / MACP 4.4" });

			// PACP and LACP files pass the check above too, so this handler only acts on MACP
			// files and leaves the context unchanged for the others.
			if (!context.FileStandard.ContainsCaseLess("macp"))
			{
				return;
			}

			var configImport = context.GetConfig<DataExchangeImportConfig>();

			var macpModel = new MacpV4_4();
			using (IMdbAccessProvider provider = MdbAccessProviderFactory.GetProvider(configImport.DefaultAccessConnection, configImport.ImportFileName))
			{
				Ensure.Required(provider.IsConnectionValid(),
					Translation.Txt(CLASS_NAME, "ProviderConnectionIsNotValid", "Unable connect to import data"),
					(Action)null);

				var inspections = provider.ReadSingleTable("MH_Inspections");
				// ToList builds each list at once while the provider is still open, so the model
				// holds no deferred queries over the tables.
				macpModel.Inspections = inspections.Rows.Cast<DataRow>().Select(m_converter.MapToPacpModel<MacpInspectionsV4_4>).ToList();

				// The variable is reused for the media table, which is safe because the inspection
				// list above is already built.
				inspections = provider.ReadSingleTable("MH_Inspections_Media");
				macpModel.InspectionsMedias = inspections.Rows.Cast<DataRow>().Select(m_converter.MapToPacpModel<MacpInspection>).ToList();

				var conditions = provider.ReadSingleTable("MH_Conditions");
				macpModel.Conditions = conditions.Rows.Cast<DataRow>().Select(m_converter.MapToPacpModel<MacpConditionsV4_4>).ToList();

				conditions = provider.ReadSingleTable("MH_Conditions_Media");
				macpModel.ConditionsMedia = conditions.Rows.Cast<DataRow>().Select(m_converter.MapToPacpModel<MacpCondition>).ToList();

				var connections = provider.ReadSingleTable("MH_Connections");
				macpModel.Connections = connections.Rows.Cast<DataRow>().Select(m_converter.MapToPacpModel<MacpConnectionsV4_4>).ToList();
			}

			// Called after the using block, so the provider is disposed before the model is
			// published.
			context.SetStandardModel(macpModel);
		}
	}
}
