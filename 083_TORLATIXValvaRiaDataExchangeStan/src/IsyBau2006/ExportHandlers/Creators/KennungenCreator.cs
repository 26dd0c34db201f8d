/*
 * Produces the list of collective headers (KollektivType) that describe what the export contains.
 * A master-data block is added when the model has sections or nodes, and a condition-data block
 * when it has section or node inspections. Each block takes its timestamp and memo from a job
 * chosen by a fallback order, and its rule-set code from the catalog flags in the config. An empty
 * model gives an empty list, while a populated block with no usable job makes the whole method
 * return null.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers.Creators
{
	class KennungenCreator
	{
		private readonly ValvariaModelExport m_model;
		private DataExchangeExportConfigIsyBauXml m_config;

		public KennungenCreator(DataExchangeContext context)
		{
			m_model = context.GetValvariaModel<ValvariaModelExport>();
			m_config = context.GetConfig<DataExchangeExportConfigIsyBauXml>();
		}

		internal List<KollektivType> GetKennungen()
		{
			var kennungen = new List<KollektivType>();

			if (m_model.Sections.Any() || m_model.Nodes.Any())
			{
				// Jobs of type 1, 2 or 3 are preferred, then TVI, then any job that is not REH; at
				// each step the first match in model order is taken.
				var job = m_model.Jobs.FirstOrDefault(x => x.JOB_Type == "1" || x.JOB_Type == "2" || x.JOB_Type == "3")
				          ?? m_model.Jobs.FirstOrDefault(x => x.JOB_Type == "TVI")
					      ?? m_model.Jobs.FirstOrDefault(x => x.JOB_Type != "REH");

				if (job == null)
					return null;

				var kennung = new KollektivType();
				kennungen.Add(kennung);

				kennung.Kennung = "STA01";
				kennung.Kollektivart = "1";
				// Geometrie is true if any section, node or observation carries non-empty WKT
				// shape text; Bautechnik is always true, and Sanierung and Umfeld are always
				// false.
				kennung.Kollektiveigenschaft = new KollektivTypeKollektiveigenschaft
					                               {
					                               	Stammdaten = new StammType
					                               		             {
					                               		             	Stammdatentyp = "1",
					                               		             	Bautechnik = true.ToIsyBauBooleanString(),
					                               		             	Geometrie =
					                               		             		(m_model.Sections.Any(
					                               		             			x => !string.IsNullOrEmpty(x.OBJ_Shape_WKT)) ||
					                               		             		 m_model.Nodes.Any(
					                               		             		 	x => !string.IsNullOrEmpty(x.OBJ_Shape_WKT)) ||
					                               		             		 m_model.SectionObservations.Any(
					                               		             		 	x => !string.IsNullOrEmpty(x.OBS_Shape_WKT)) ||
					                               		             		 m_model.NodeObservations.Any(
					                               		             		 	x => !string.IsNullOrEmpty(x.OBS_Shape_WKT)))
					                               		             		.ToIsyBauBooleanString(),
					                               		             	Sanierung = false.ToIsyBauBooleanString(),
					                               		             	Umfeld = false.ToIsyBauBooleanString()
					                               		             }
					                               };

				kennung.Regelwerk = GetRegelwerk();
				// A job without a timestamp falls back to today's local date.
				kennung.Bearbeitungsstand = job.JOB_TimeStamp ?? System.DateTime.Today;
				kennung.Kommentar = job.JOB_Memo;
			}

			if (m_model.SectionInspections.Any() || m_model.NodeInspections.Any())
			{
				// The condition block skips the type 1–3 preference and takes the first TVI job,
				// else any job that is not REH.
				var job = m_model.Jobs.FirstOrDefault(x => x.JOB_Type == "TVI")
				          ?? m_model.Jobs.FirstOrDefault(x => x.JOB_Type != "REH");

				// This null also discards a master-data block already built above.
				if (job == null)
					return null;

				var kennung = new KollektivType();
				kennungen.Add(kennung);

				kennung.Kennung = "ZUS01";
				kennung.Kollektivart = "2";
				// Film is true only when some section or node observation media has type CLI;
				// Inspektion is always true and Dichtheit always false.
				kennung.Kollektiveigenschaft = new KollektivTypeKollektiveigenschaft
				                               {
				                               	Zustandsdaten = new ZustandType
				                               	                {
				                               	                	Inspektion = true.ToIsyBauBooleanString(),
				                               	                	Dichtheit = false.ToIsyBauBooleanString(),
				                               	                	Film =
				                               	                		(m_model.SectionObservationMedias.Any(t => t.OMM_Type == "CLI") ||
				                               	                		 m_model.NodeObservationMedias.Any(t => t.OMM_Type == "CLI"))
				                               	                		.ToIsyBauBooleanString(),
				                               	                }
				                               };

				kennung.Regelwerk = GetRegelwerk();
				kennung.Bearbeitungsstand = job.JOB_TimeStamp ?? System.DateTime.Today;
				kennung.Kommentar = job.JOB_Memo;
			}

			return kennungen;
		}

		private string GetRegelwerk()
		{
			// The flags are checked in the order 2006, 2013, 2017 and the first true one wins;
			// with none set, the code is "1".
			if (m_config.IsIsybau2006Catalog)
				return "2";

			if (m_config.IsIsybau2013Catalog)
				return "5";

			if (m_config.IsIsybau2017Catalog)
				return "6";

			return "1";
		}
	}
}
