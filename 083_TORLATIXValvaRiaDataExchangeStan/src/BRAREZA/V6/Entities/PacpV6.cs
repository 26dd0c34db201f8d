/*
 * Holds one PACP version 6 import with pipe (PACP) and lateral (LACP) data side by side, as
 * thirteen lists for versions, inspections, conditions, media and custom fields and labels.
 * PacpName attributes give the table name for most lists, while PacpVersions, Inspections and
 * Conditions carry none. The constructor fills all thirteen lists with empty ones. GetProjectName
 * looks for a project name first in the pipe inspections and then in the lateral ones.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities
{
	public class PacpV6
	{
		/// <summary>
		/// Starting every list empty lets GetProjectName and callers enumerate a fresh model
		/// without null checks.
		/// </summary>
		public PacpV6()
		{
			PacpVersions = new List<XacpVersion>();
			Inspections = new List<InspectionsV6>();
			MediaConditions = new List<PacpMediaConditions>();
			Conditions = new List<ConditionsV6>();
			MediaInspections = new List<PacpMediaInspections>();
			PacpCustomFields = new List<PacpCustomField>();
			PacpCustomLabels = new List<PacpCustomLabel>();
			LacpInspections = new List<LacpInspectionsV6>();
			LacpMediaConditions = new List<LacpMediaConditions>();
			LacpConditions = new List<LacpConditionsV6>();
			LacpMediaInspections = new List<LacpMediaInspections>();
			LacpCustomFields = new List<LacpCustomField>();
			LacpCustomLabels = new List<LacpCustomLabel>();
		}

		public ICollection<XacpVersion> PacpVersions {get;set;}

		public ICollection<InspectionsV6> Inspections {get;set;}
		[PacpName ("Media_Inspections")]
		public ICollection<PacpMediaInspections> MediaInspections {get;set;}

		public ICollection<ConditionsV6> Conditions {get;set;}
		[PacpName ("Media_Conditions")]
		public ICollection<PacpMediaConditions> MediaConditions {get;set;}

		[PacpName ("Custom_Fields")]
		public ICollection<PacpCustomField> PacpCustomFields {get;set;}
		[PacpName ("Custom_Labels")]
		public ICollection<PacpCustomLabel> PacpCustomLabels { get; set; }

		[PacpName ("LACP_Inspections")]
		public ICollection<LacpInspectionsV6> LacpInspections {get;set;}

		[PacpName ("LACP_Conditions")]
		public ICollection<LacpConditionsV6> LacpConditions {get;set;}

		[PacpName ("LACP_Media_Conditions")]
		public ICollection<LacpMediaConditions> LacpMediaConditions {get;set;}

		[PacpName ("LACP_Media_Inspections")]
		public ICollection<LacpMediaInspections> LacpMediaInspections {get;set;}

		[PacpName ("LACP_Custom_Fields")]
		public ICollection<LacpCustomField> LacpCustomFields {get;set;}

		[PacpName ("LACP_Custom_Labels")]
		public ICollection<LacpCustomLabel> LacpCustomLabels {get;set;}

		internal string GetProjectName()
		{
			var res = Inspections.FirstOrDefault (x => !string.IsNullOrWhiteSpace (x.Project))?.Project;

			// Reached when no pipe inspection has a non-blank Project, including when Inspections
			// is empty; only then are lateral inspections searched.
			if (res == null)
			{
				var lacp = LacpInspections.FirstOrDefault (x => !string.IsNullOrWhiteSpace (x.Project));

				// With no lateral inspection carrying a non-blank Project either, the model has no
				// project name and null is returned; for example, pipe projects "" and " " with
				// lateral project "East" give "East".
				if (lacp == null)
				{
					return null;
				}

				res = lacp.Project;
			}

			return res;
		}
	}
}
