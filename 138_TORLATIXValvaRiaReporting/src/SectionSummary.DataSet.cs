/*
 * Gathers the project, the chosen section inspections and their flagged observations into one
 * DataSet linked by two relations, and adds up to three multimedia keys and file names to each
 * observation row. It also builds a class table with a packed colour column and hands it to the
 * shared print settings. It then picks the section and project template columns, depending on
 * whether a template is being designed and whether the first listed ID names an inspection.
 * Finally it gathers a second set of inspections from each entry's nested list and passes both
 * sets, with sections and observations, to CalculateSummary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Standards;
using System.Data.Objects;
using System.Drawing;
using TORLATIX.ValvaRia.Inclination;

using combit.ListLabel18;

namespace TORLATIX.ValvaRia.Reporting
{
	public partial class SectionSummary
	{
		#region Functions  ==================================================================================================================
		/// <summary>
		/// Initialize the DataSets that will be used in the summary listing
		/// </summary>
		/// <remarks>Designtemplate designates calling the function for designing templates,
		/// as opposed to printing data</remarks>
		private bool PrepareDataSet(bool designTemplate = false)
		{
			// Generate project table
			PROJECT[] projects = m_generalPrintSettings.CommonUserDatabase.PROJECTS("it.PRJ_PK='" + m_generalPrintSettings.ProjectID + "'", "", 0, 0);
			// A null result becomes an empty array so the copy below always receives an array; the
			// project table may then have no rows.
			if (projects == null)
			{
				projects = new PROJECT[0];
			}
			m_tblProject = projects.CopyEntityObjectToDataTable<PROJECT>("TORLATIX.ValvaRia.Data.PROJECT", new string[] { "RowGuid" });

			// Generate Inspection table
			SECINSP[] sectionInspections = new SECINSP[this.m_listOfID.Count];
			SECINSP[] inspections = new SECINSP[0];
			SECINSP chapter2;
			// sectionInspections keeps one slot per entry of m_listOfID at the same index; only
			// the first row of each INS_PK query is kept, and a slot stays null when the query
			// finds nothing.
			for (int i = 0; i < m_listOfID.Count; i++)
			{
				inspections = m_generalPrintSettings.CommonUserDatabase.SECINSPS("INS_PK ='" + m_listOfID[i].InspID + "'", "", 0, 0);

				if (inspections.Count() > 0)
				{
					chapter2 = inspections[0];
					sectionInspections[i] = chapter2;
				}
			}

			// Null slots in sectionInspections (an ID that found no inspection) are skipped
			// before the join.
			SECTION[] sections = m_generalPrintSettings.Project.SECTIONS();
			// Each section is paired with every selected inspection whose SEC_REF equals its
			// SEC_PK, so sections without an inspection and inspections of sections outside the
			// project both drop out.
			var inSec = sections.Join(sectionInspections.Where(x => x != null), sec => sec.SEC_PK, insp => insp.SEC_REF, (sec, insp) => new { sec, insp }).Where(x => x.insp != null);

			var inSec2 = inSec.Select(x => new { x.sec, x.insp });

			// Rows are ordered by INS_Sortierung; the listed column names are left out of the
			// copied table.
			m_tblInspection = inSec2.OrderBy(x => x.insp.INS_Sortierung).CopyEntityObjectToDataTable("TORLATIX.ValvaRia.Data.SECINSP", new string[] { "RowGuid", "SEC_VALUES_U", "INS_VALUES_U" });

			// Generate Observation table
			SECOBS[] observations = m_generalPrintSettings.CommonUserDatabase.SECOBSS("", "", 0, 0);
			if (observations == null)
			{
				observations = new SECOBS[0];
			}
			// The empty filter above loads every observation; this join keeps only those belonging
			// to the selected inspections whose OBS_CharVal2 is exactly "1", one row per
			// observation.
			var allObs = sectionInspections.Where(x => x != null).Join(observations, insp => insp.INS_PK, ob => ob.INS_REF, (insp, ob) => new { insp, ob }).Where(x => x.ob.OBS_CharVal2 == "1");
			var allObs2 = allObs.Select(x => new { x.insp, x.ob });
			m_tblObservations = allObs2.CopyEntityObjectToDataTable("TORLATIX.ValvaRia.Data.SECOBS", new string[] { "OBS_VALUES_U" });

			// These six string columns stay DBNull on any row for which the matching multimedia
			// query below returns nothing.
			m_tblObservations.Columns.Add(new DataColumn { ColumnName = "OMM_GIF_key1", DataType = Type.GetType("System.String") });
			m_tblObservations.Columns.Add(new DataColumn { ColumnName = "OMM_GIF_key2", DataType = Type.GetType("System.String") });
			m_tblObservations.Columns.Add(new DataColumn { ColumnName = "OMM_GIF_filename1", DataType = Type.GetType("System.String") });
			m_tblObservations.Columns.Add(new DataColumn { ColumnName = "OMM_GIF_filename2", DataType = Type.GetType("System.String") });
			m_tblObservations.Columns.Add(new DataColumn { ColumnName = "OMM_GIF_key3", DataType = Type.GetType("System.String") });
			m_tblObservations.Columns.Add(new DataColumn { ColumnName = "OMM_GIF_filename3", DataType = Type.GetType("System.String") });
			
			// Each observation row gets three queries, by OMM_DataType 248, 249 and 250, filling
			// slots 1, 2 and 3; only the first record of each is used, and a null key or file name
			// is stored as "". OBS_PK must parse as a Guid.
			for (int i = 0; i < m_tblObservations.Rows.Count; i++)
			{
				Guid obs_pk = new Guid(m_tblObservations.Rows[i]["OBS_PK"].ToString());

				SECOBSMM[] mm;
				mm = new SECOBSMM[0];
				mm = m_generalPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_REF='" + obs_pk + "' AND OMM_DataType='248'", "", 0, 0);
				if (mm.Count() > 0)
				{
					m_tblObservations.Rows[i]["OMM_GIF_key1"] = mm[0].OMM_Key == null ? "" : mm[0].OMM_Key;
					m_tblObservations.Rows[i]["OMM_GIF_filename1"] = mm[0].OMM_FileName == null ? "" : mm[0].OMM_FileName;
				}

				mm = m_generalPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_REF='" + obs_pk + "' AND OMM_DataType='249'", "", 0, 0);
				if (mm.Count() > 0)
				{
					m_tblObservations.Rows[i]["OMM_GIF_key2"] = mm[0].OMM_Key == null ? "" : mm[0].OMM_Key;
					m_tblObservations.Rows[i]["OMM_GIF_filename2"] = mm[0].OMM_FileName == null ? "" : mm[0].OMM_FileName;
				}

				mm = m_generalPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_OBS_REF='" + obs_pk + "' AND OMM_DataType='250'", "", 0, 0);
				if (mm.Count() > 0)
				{
					m_tblObservations.Rows[i]["OMM_GIF_key3"] = mm[0].OMM_Key == null ? "" : mm[0].OMM_Key;
					m_tblObservations.Rows[i]["OMM_GIF_filename3"] = mm[0].OMM_FileName == null ? "" : mm[0].OMM_FileName;
				}


			}
			
			
			// Combine into the dataset
			m_dsSummary = new DataSet();
			// The relations are created with createConstraints false, so no unique or foreign-key
			// constraints are added; an observation without a matching inspection row, or a
			// repeated parent key, does not stop the DataSet from being built.
			m_dsSummary.Tables.Add(m_tblProject);
			m_dsSummary.Tables.Add(m_tblInspection);
			m_dsSummary.Tables.Add(m_tblObservations);


			m_dsSummary.Relations.Add(new DataRelation("ProjectProjects", m_tblProject.Columns["PRJ_PK"], m_tblInspection.Columns["PRJ_PK"], false));


			m_dsSummary.Relations.Add(new DataRelation("InspectionProject", m_tblInspection.Columns["INS_PK"], m_tblObservations.Columns["INS_REF"], false));
						
			// The class template comes from the first slot only; if the list is empty or that slot
			// is null, Guid.Empty is passed to FindSysTemplateByPK and the default class table
			// name is kept.
			Guid default_template = Guid.Empty;
			
			if (sectionInspections.Length > 0 && sectionInspections[0] != null)
			{
				default_template = sectionInspections[0].INS_Template_REF == null ? Guid.Empty : new Guid(sectionInspections[0].INS_Template_REF.ToString());
			}
			SysTemplate tpl = m_generalPrintSettings.CommonSystemDatabase.FindSysTemplateByPK(default_template);
			string tablename = Standards.ASSETTYPE.TABLE_CLASSES_SEC;

			if (BaseObjects.IsValid(tpl))
			{
				if (!String.IsNullOrEmpty(tpl.Data.TPL_DefaultSecClassName))
				{
					tablename = tpl.Data.TPL_DefaultSecClassName;
				}
			}

			USRCLASS[] classes = m_generalPrintSettings.CommonSystemDatabase.GetWorkingClasses(default_template, m_generalPrintSettings.CommonUserDatabase, tablename);
			// m_classColours and m_tblClass use the same filter and order over the same array, so
			// element j and row j describe the same class.
			m_classColours = (from s in classes where s.CLAU_Unit == m_generalPrintSettings.GetBaseUnitForSewerClass() orderby s.CLAU_ValFrom ascending select s).ToArray<USRCLASS>();

			
			m_tblClass = (from s in classes where s.CLAU_Unit == m_generalPrintSettings.GetBaseUnitForSewerClass() orderby s.CLAU_ValFrom ascending select new { s }).CopyEntityObjectToDataTable("TORLATIX.ValvaRia.Data.USRCLASS", new string[] { "CLAU_ValFrom_U" });
			m_tblClass.Columns.Add(new DataColumn { ColumnName = "CLA_Col_OLEDB", DataType = Type.GetType("System.Int32") });
			
			// The ARGB colour is repacked with red in the lowest byte and alpha dropped: R + G*256
			// + B*65536. Red 0xFFFF0000 gives 255, blue 0xFF0000FF gives 16711680. White is first
			// swapped for black, giving 0, and a missing colour is also stored as 0.
			for (int j = 0; j < m_tblClass.Rows.Count; j++)
			{
				if (m_tblClass.Rows[j]["CLA_Colour"] != null && m_tblClass.Rows[j]["CLA_Colour"] != DBNull.Value)
				{
					int t = (int) m_tblClass.Rows[j]["CLA_Colour"];
					if (t == Color.White.ToArgb())
					{
						t = Color.Black.ToArgb();
						Color clr = Color.FromArgb(t);
						int red = (clr.B * 256 * 256) + (clr.G * 256) + clr.R;
						m_tblClass.Rows[j]["CLA_Col_OLEDB"] = red;
					}
					else
					{

						Color clr = Color.FromArgb(t);
						int red = (clr.B * 256 * 256) + (clr.G * 256 ) + clr.R;
						m_tblClass.Rows[j]["CLA_Col_OLEDB"] = red;
					}
				}
				else
				{
					m_tblClass.Rows[j]["CLA_Col_OLEDB"] = 0;
				}
			}


			// The finished class table is shared through the print settings.
			m_generalPrintSettings.TblClass = m_tblClass;

			// In design mode an empty ID list is allowed and falls back to the first JOB's default
			// section template; without a JOB, SectionTemplateColumns is left unchanged.
			if (designTemplate)
			{
				if (m_listOfID.Count == 0)
				{
					var jobs = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
					if (jobs != null)
					{
						m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(jobs.JOB_DefSectionTpl_REF.Value, m_generalPrintSettings.CommonUserDatabase);
					}
				}
				else
				{
					// An empty first InspID uses the same JOB fallback; otherwise the template is
					// looked up for that inspection as a section object.
					if ((m_listOfID[0].InspID == Guid.Empty) || (m_listOfID[0].InspID == null))
					{
						var jobs = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
						if (jobs != null)
						{
							m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(jobs.JOB_DefSectionTpl_REF.Value, m_generalPrintSettings.CommonUserDatabase);
						}
					}
					else
					{
						m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_listOfID[0].InspID, Standards.ASSETTYPE.SEC);
					}
				}
			}
			else
			{
				// The printing path reads m_listOfID[0] without checking the count, so it requires
				// at least one entry.
				if ((m_listOfID[0].InspID == Guid.Empty) || (m_listOfID[0].InspID == null))
				{
					var jobs = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
					if (jobs != null)
					{
						m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(jobs.JOB_DefSectionTpl_REF.Value, m_generalPrintSettings.CommonUserDatabase);
					}
				}
				else
				{
					m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_listOfID[0].InspID, Standards.ASSETTYPE.SEC);
				}
			}
			
			

			// Reads the first project row, so the project query must have found the project and
			// PRJ_TPL_Section_REF must parse as a Guid.
			Guid tpl_prj = new Guid(m_tblProject.Rows[0]["PRJ_TPL_Section_REF"].ToString());
            m_generalPrintSettings.ProjectTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(tpl_prj, m_generalPrintSettings.CommonUserDatabase);

            //Grabs the superflous as well.
            List<Guid> idListForSecCAD = new List<Guid>();
            // Only non-empty InspIDs from each entry's LsinspList are collected; empty lists
            // contribute nothing.
            for (int i = 0; i < m_listOfID.Count; i++)
            {
                if (m_listOfID[i].LsinspList.Count > 0)
                {
                    for (int j = 0; j < m_listOfID[i].LsinspList.Count; j++)
                    {
                        if (m_listOfID[i].LsinspList[j].InspID != Guid.Empty)
                        {
                            idListForSecCAD.Add(m_listOfID[i].LsinspList[j].InspID);
                        }
                    }
                }
            }

            SECINSP[] insps_for_cad = new SECINSP[idListForSecCAD.Count];
            SECINSP[] inspections_for_cad = new SECINSP[0];
            SECINSP chapter;

            // Same lookup as for sectionInspections: the slot keeps the index of idListForSecCAD
            // and stays null when no inspection is found.
            for (int i = 0; i < idListForSecCAD.Count; i++)
            {
                inspections_for_cad = m_generalPrintSettings.CommonUserDatabase.SECINSPS("INS_PK ='" + idListForSecCAD[i] + "'", "", 0, 0);

                if (inspections_for_cad.Count() > 0)
                {
                    chapter = inspections_for_cad[0];
                    insps_for_cad[i] = chapter;
                }
            }

			
            // Take from the database two tables regarding  SECTION AND SECTIONS OBSERVATIONS
            SECTION[] sections_for_cad = m_generalPrintSettings.Project.SECTIONS();

            // Sections and all observations are loaded again for the second set, with the same
            // null-to-empty handling as before.
            SECOBS[] observ_for_cad = m_generalPrintSettings.CommonUserDatabase.SECOBSS("", "", 0, 0);
            if (observ_for_cad == null)
            {
                observ_for_cad = new SECOBS[0];
            }

            // Both inspection arrays may still contain null slots when passed on; the method
            // returns true on every path that reaches this point.
            this.CalculateSummary(sections, sectionInspections, observations, sections_for_cad, insps_for_cad, observ_for_cad);
			return true;
		}
		#endregion // Functions
	}
}
