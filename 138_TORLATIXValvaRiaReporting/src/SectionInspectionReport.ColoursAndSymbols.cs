/*
 * Prepares the per-inspection display settings that the section inspection report reads from
 * instance fields. It sets three fixed rehabilitation code, colour and description entries. It
 * splits the template's working symbols into node and section arrays. It turns the pipe material's
 * list colour into a fill and stroke colour string. It copies print option flags from one of two
 * option sets. Each method reads the inspection's TemplatePK through m_generalPrintSettings.
 * GetPipeColour also reads the first row of m_tblSectionInspection when the pipe material column
 * has a list source, so that table must have a row by then.
 */
using System;
using System.Drawing;
using System.Linq;

using System.Data;

using TORLATIX.ValvaRia.Database;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.Reporting
{
	public partial class SectionInspectionReport
	{
		#region protected void GetRehabColour()
		//#################################################################################################################
		//#################################################################################################################
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void GetRehabColour()
		{
			//get sysclass for rehabilitation section
			SysTemplate template = m_generalPrintSettings.CommonSystemDatabase.FindSysTemplateByPK(m_inspection.TemplatePK);
			// The class name stays "Rehabilitation" when the template is not found or its default
			// section class name is null or empty; otherwise the template's name replaces it.
			String sectionClassName = "Rehabilitation";
			if (BaseObjects.IsValid(template))
			{
				if (!String.IsNullOrEmpty(template.Data.TPL_DefaultSecClassName))
				{
					sectionClassName = template.Data.TPL_DefaultSecClassName;
				}
			}
			SysClass sysClass = m_generalPrintSettings.CommonSystemDatabase.FindSysClassByTemplateAndKeyAndOrTypeAndOrNumber(m_inspection.TemplatePK, sectionClassName, "TblSecInsp", (Decimal)91);

			// ***** Rehab 1 *****
			m_rehab1.code = 91;
			// Each of the three entries gets a fixed code, colour, description and type. Its start
			// and end positions are reset to 0 and both flags to false, which clears any state
			// left by an earlier call. Entries 1 and 3 use type 0, and entry 2 uses type 1.
			m_rehab1.colour = "blue";
			m_rehab1.description = "Rehabilitation 01";
			m_rehab1.type = 0;
			m_rehab1.startAt = 0;
			m_rehab1.endAt = 0;
			m_rehab1.started = false;
			m_rehab1.ended = false;

			// ***** Rehab 2 *****
			m_rehab2.code = 92;
			m_rehab2.colour = "orange";
			m_rehab2.description = "Rehabilitation 02";
			m_rehab2.type = 1;
			m_rehab2.startAt = 0;
			m_rehab2.endAt = 0;
			m_rehab2.started = false;
			m_rehab2.ended = false;

			// ***** Rehab 3 *****
			m_rehab3.code = 93;
			m_rehab3.colour = "red";
			m_rehab3.description = "Rehabilitation 03";
			m_rehab3.type = 0;
			m_rehab3.startAt = 0;
			m_rehab3.endAt = 0;
			m_rehab3.started = false;
			m_rehab3.ended = false;

			// These scalar fields repeat the codes 91, 92 and 93 already stored in the structs, so
			// a changed code has to be changed in both places.
			m_rehabCode1 = 91;
			m_rehabCode2 = 92;
			m_rehabCode3 = 93;

			// The colours match the struct entries in order: 91 is blue, 92 is orange and 93 is
			// red.
			m_rehabColour1 = "blue";
			m_rehabColour2 = "orange";
			m_rehabColour3 = "red";

			m_rehabCode1Description = "Rehabilitation 01";
			m_rehabCode2Description = "Rehabilitation 02";
			m_rehabCode3Description = "Rehabilitation 03";
		}

		#endregion

		#region protected void GetSymbolLists()
		//#################################################################################################################
		//#################################################################################################################
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void GetSymbolLists()
		{
			SysTemplate template = m_generalPrintSettings.CommonSystemDatabase.FindSysTemplateByPK(m_inspection.TemplatePK);

			String obsSymbolField = BaseObjects.IsValid(template) ? template.Data.TPL_DefaultSecSymbolField : null;
			String obsNodeSymbolField = BaseObjects.IsValid(template) ? template.Data.TPL_DefaultNodSymbolField : null;

			// The working symbol set for the template is read through both the system and the user
			// database, and all four arrays below are filtered from this one result.
			USRSYMBOL[] symbolList = m_generalPrintSettings.CommonSystemDatabase.GetWorkingSymbols(m_inspection.TemplatePK, m_generalPrintSettings.CommonUserDatabase);

			// Node symbols, sorted by default symbol field
			m_nodeSymbolListByField = symbolList
				.Where(symb => symb.SYM_ObsOrNode == false)
				.OrderBy(symb => symb.SYM_DefaultDBField)
				.ToArray();

			// Node symbols, sorted by pre-configured system set obs. code
			m_nodeSymbolListByObscode = symbolList
				.Where(symb => symb.SYM_ObsOrNode == false)
				.Where(symb => symb.SYM_PreconfigurableCode != null)
				.OrderBy(symb => symb.SYM_PreconfigurableCode)
				.ToArray();

			// Section symbols, sorted by default symbol field
			m_obsSymbolListByField = symbolList
				.Where(symb => symb.SYM_ObsOrNode == true)
				.OrderBy(symb => symb.SYM_DefaultDBField)
				.ToArray();

			// Section symbols, sorted by pre-configured system set obs. code
			m_obsSymbolListByObscode = symbolList
				.Where(symb => symb.SYM_ObsOrNode == true)
				.Where(symb => symb.SYM_PreconfigurableCode != null)
				.OrderBy(symb => symb.SYM_PreconfigurableCode)
				.ToArray();
		}

		#endregion
		
		#region protected String GetPipeColour()
		//#################################################################################################################
		//#################################################################################################################
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected String GetPipeColour()
		{
			SysTemplate template;
			USRCOL[] lstUsrCol;

			String pipeDefaultColour;
			String field;
			String source;

			// This default string is returned unchanged if there is no matching column, no list
			// source, no matching list item, or a matching item without a colour.
			pipeDefaultColour = "fillColor=F0F000;strokeColor=F0F000";

			template = m_generalPrintSettings.GetTemplate(m_inspection.TemplatePK);
			field = "SEC_Pipematerial";

			lstUsrCol = null;
			// With a cache, the template's columns are filtered to this field and the table
			// TblSecInsp; without one they are fetched directly. The Length check below needs
			// either path to return an array rather than null.
			if (m_cache != null)
			{
				lstUsrCol = m_cache.GetTemplateUSRCOL(m_inspection.TemplatePK)
								.Where(a => a.COL_Field == field && a.COL_Table == "TblSecInsp")
								.ToArray();
			}
			else
			{
				lstUsrCol = m_generalPrintSettings.GetTemplateColumn(m_inspection.TemplatePK, "TblSecInsp", field);
			}

			source = "";
			// -1 means no colour has been found, and it decides at the end whether the default
			// string is kept.
			Int32 col = -1;


			if (lstUsrCol.Length > 0)
			{
				// Only the first matching column is used. Its data source type is cast through
				// Int64 into the flag enum so that single bits can be tested.
				ListClassTypeFlag dataSourceType = (ListClassTypeFlag)(Int64)lstUsrCol[0].COL_DataSourceType;

				if ((dataSourceType & ListClassTypeFlag.LIST) == ListClassTypeFlag.LIST ||
					(dataSourceType & ListClassTypeFlag.LIST) == ListClassTypeFlag.LIST)
				{
					source = lstUsrCol[0].COL_DataSource;

					// The list table name is the column's data source with the prefix "TL_", so a
					// source named Material is read from TL_Material.
					SYSLIST[] colours = m_generalPrintSettings.CommonSystemDatabase.SYSLISTS("TL_" + source, "LIST_Item", 0, 0);
					foreach (SYSLIST col_lst in colours)
					{
						// With the CODEREMARK flag, the stored pipe material is compared with each
						// item's LIST_Internal value; otherwise it is compared with the LIST_Item
						// text. Comparison is by string, and the first match ends the loop.
						if ((dataSourceType & ListClassTypeFlag.CODEREMARK) == ListClassTypeFlag.CODEREMARK)
						{
							if (m_tblSectionInspection.Rows[0]["SEC_Pipematerial"].ToString() == col_lst.LIST_Internal.ToString())
							{
								// A matched item whose LIST_Color has no value gives -1, so the
								// default colour is kept even though an item matched.
								col = col_lst.LIST_Item == null ? -1
										: !col_lst.LIST_Color.HasValue ? -1
										: col_lst.LIST_Color.Value;
								break;
							}
						}
						else
						{
							if (col_lst.LIST_Item != null)
							{
								if (m_tblSectionInspection.Rows[0]["SEC_Pipematerial"].ToString() == col_lst.LIST_Item.ToString())
								{
									col = col_lst.LIST_Item == null ? -1
											: !col_lst.LIST_Color.HasValue ? -1
											: col_lst.LIST_Color.Value;
									break;
								}
							}
						}
					}
				}
			}

			if (col != -1)
			{
				// The stored integer is read as ARGB and the alpha byte is dropped. For example,
				// 0x00F0F000 gives R=240, G=240 and B=0, which are written as two-digit hex numbers.
				Color c = Color.FromArgb(col);
				var td_redc = String.Format("{0:X2}", c.R);
				var td_greenc = String.Format("{0:X2}", c.G);
				var td_bluec = String.Format("{0:X2}", c.B);

				// The same six-digit hex value fills both keys, in the same layout as the default
				// string.
				pipeDefaultColour = "fillColor=" + td_redc + td_greenc + td_bluec + ";strokeColor=" + td_redc + td_greenc + td_bluec;
			}
			return pipeDefaultColour;
		}
		#endregion


		#region public void SetPrintingOptions(bool callFromLAT = false)
		//#################################################################################################################
		//#################################################################################################################
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetPrintingOptions(Boolean callFromLAT = false)
		{
			// A true callFromLAT reads OptSatelliteInspection, and otherwise OptSectionInspection
			// is read. Both branches set the same fields, so a new print option has to be added to
			// each.
			if (callFromLAT == true)
			{
				// Paper size comes from the shared PaperA4 setting in both branches rather than
				// from either option set.
				m_printOptions.printA4						= m_generalPrintSettings.PaperA4;
				m_printOptions.printScale					= m_generalPrintSettings.OptSatelliteInspection.Scale;
				m_printOptions.printPipeStartAtNodeCentre	= m_generalPrintSettings.OptSatelliteInspection.PipeStatAtNodeCenter;
				m_printOptions.printGraphicalLayout			= m_generalPrintSettings.OptSatelliteInspection.GraphicalLayout;
				m_printOptions.printGrade					= m_generalPrintSettings.OptSatelliteInspection.ShowGrade;
				m_printOptions.printOpcode					= m_generalPrintSettings.OptSatelliteInspection.ShowObsCode;
				m_printOptions.printObsremarks				= m_generalPrintSettings.OptSatelliteInspection.ShowObsremarks;
				m_printOptions.printTimecode				= m_generalPrintSettings.OptSatelliteInspection.ShowTimecode;
				m_printOptions.printTimecodeMPEG			= m_generalPrintSettings.OptSatelliteInspection.TimecodeMPEG;
				m_printOptions.printPicture					= m_generalPrintSettings.OptSatelliteInspection.ShowPicture;
				m_printOptions.printPictureName				= m_generalPrintSettings.OptSatelliteInspection.PictureName;
				m_printOptions.printSmallPictures			= m_generalPrintSettings.OptSatelliteInspection.PrintSmallPic;
				m_printOptions.printWRCColour				= m_generalPrintSettings.OptSatelliteInspection.PrintWRCColour;
				m_printOptions.specialFormat				= m_generalPrintSettings.OptSatelliteInspection.SpecialFormat;
				m_printOptions.duplex						= m_generalPrintSettings.OptSatelliteInspection.Duplex;
			}
			else
			{
				m_printOptions.printA4						= m_generalPrintSettings.PaperA4;
				m_printOptions.printScale					= m_generalPrintSettings.OptSectionInspection.Scale;
				m_printOptions.printPipeStartAtNodeCentre	= m_generalPrintSettings.OptSectionInspection.PipeStatAtNodeCenter;
				m_printOptions.printGraphicalLayout			= m_generalPrintSettings.OptSectionInspection.GraphicalLayout;
				m_printOptions.printGrade					= m_generalPrintSettings.OptSectionInspection.ShowGrade;
				m_printOptions.printOpcode					= m_generalPrintSettings.OptSectionInspection.ShowObsCode;
				m_printOptions.printObsremarks				= m_generalPrintSettings.OptSectionInspection.ShowObsremarks;
				m_printOptions.printTimecode				= m_generalPrintSettings.OptSectionInspection.ShowTimecode;
				m_printOptions.printTimecodeMPEG			= m_generalPrintSettings.OptSectionInspection.TimecodeMPEG;
				m_printOptions.printPicture					= m_generalPrintSettings.OptSectionInspection.ShowPicture;
				m_printOptions.printPictureName				= m_generalPrintSettings.OptSectionInspection.PictureName;
				m_printOptions.printSmallPictures			= m_generalPrintSettings.OptSectionInspection.PrintSmallPic;
				m_printOptions.printWRCColour				= m_generalPrintSettings.OptSectionInspection.PrintWRCColour;
				m_printOptions.specialFormat				= m_generalPrintSettings.OptSectionInspection.SpecialFormat;
				m_printOptions.duplex						= m_generalPrintSettings.OptSectionInspection.Duplex;
			}
		}
		#endregion
	}
}
