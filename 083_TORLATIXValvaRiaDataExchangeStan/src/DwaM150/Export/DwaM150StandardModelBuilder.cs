/*
 * Builds the model's single output file in a fixed order. The FD part comes first, then one HG
 * build per filtered section, then the KG and RT parts. Last comes a rewrite of two GP010 codes in
 * the GP records under both HG and KG items.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
	/// <summary>
	/// Assembles the DWA-M 150 export model from the filtered Valvaria export data, using the de-DE
	/// culture for formatting.
	/// </summary>
	public class DwaM150StandardModelBuilder
	{
		private readonly HgBuilder m_hgBuilder;
		private readonly KgBuilder m_kgBuilder;
		private readonly FdBuilder m_fdBuilder;
		private readonly RtBuilder m_rtBuilder;

		/// <summary>
		/// Created once per builder instance and passed only to the HG builder.
		/// </summary>
		private readonly CultureInfo m_culture = new CultureInfo("de-DE");

		public DwaM150StandardModelBuilder()
		{
			m_hgBuilder = new HgBuilder();
			m_kgBuilder = new KgBuilder();
			m_fdBuilder = new FdBuilder();
			m_rtBuilder = new RtBuilder();
		}

		public DwaM150StandardModel DwaM150StandardModelBuild(DataExchangeContext context)
		{
			var dwaM150StandardModel = new DwaM150StandardModel();

			var valvariaModelExport = context.GetValvariaModel<ValvariaModelExport>();
			var exportConfig = context.GetConfig<DataExchangeExportConfig>();

			// Only ItemsHg is initialized here, not ItemsKg. The KG rewrite at the end therefore
			// depends on the KG build having filled ItemsKg.
			var fileZ = new DATA
			{
				ItemsHg = new List<DATAHG>()
			};
			dwaM150StandardModel.InputFiles.Add(fileZ);

			m_fdBuilder.BuildFd(dwaM150StandardModel, valvariaModelExport, context);

			// HG items are built in the order in which FilteredSections yields the sections.
			foreach (SECTION section in valvariaModelExport.FilteredSections)
			{
				m_hgBuilder.BuildHg(section, dwaM150StandardModel, valvariaModelExport, m_culture, context);
			}

			m_kgBuilder.Build(dwaM150StandardModel, valvariaModelExport, exportConfig);
			m_rtBuilder.Build(dwaM150StandardModel, valvariaModelExport, exportConfig);

			// Runs after all builders so that every GP record is reached, and ToList is needed to
			// call List.ForEach. HN becomes NHN before the NN pass runs; since NHN and mNN match
			// neither filter, no value is rewritten twice.
			fileZ.ItemsHg.SelectMany(t=>t.GO).SelectMany(t=>t.GP).Where(t=> t.GP010 == "HN").ToList().ForEach(t=> t.GP010 = "NHN");

			fileZ.ItemsHg.SelectMany(t => t.GO).SelectMany(t => t.GP).Where(t => t.GP010 == "NN").ToList().ForEach(t => t.GP010 = "mNN");

			fileZ.ItemsKg.SelectMany(t => t.GO).SelectMany(t => t.GP).Where(t => t.GP010 == "HN").ToList().ForEach(t => t.GP010 = "NHN");

			fileZ.ItemsKg.SelectMany(t => t.GO).SelectMany(t => t.GP).Where(t => t.GP010 == "NN").ToList().ForEach(t => t.GP010 = "mNN");

			return dwaM150StandardModel;
		}
	}
}
