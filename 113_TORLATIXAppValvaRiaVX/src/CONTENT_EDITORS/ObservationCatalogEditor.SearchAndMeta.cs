/*
 * Moves the editors to a text-search hit, keeps an observation parameter's data type in line with
 * its column id, writes the meta dataset to XML, and checks code-type flag edits against other
 * catalogs. TextSearchGo walks the editor chain from parent to child, because each child editor
 * only shows rows for the parent row currently selected. The code-type handler opens its own
 * catalog connection and a conflict dialog, and it restores the old flag if that dialog is
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.XML;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
	public partial class ObservationCatalogEditor : UserControl
	{
		/// <summary>
		/// TS_Table picks the editor chain, and TS_PK1 to TS_PK4 hold the keys from the outermost
		/// editor inward. Each step runs only if the editor is initialized and the Find before it
		/// succeeded, so a missed parent stops the chain. A break leaves the editors as far as they
		/// got.
		/// </summary>
		public void TextSearchGo(DataRow row)
		{
			if (row == null)
			{
				return;
			}
			string a = row["TS_Table"]?.ToString() ?? "";
			switch (a)
			{
			case "CLASS":
				if (!editorObsClass.IsInitialized)
				{
					break;
				}
				editorObsClass.Find("CLASS_PK", row["TS_PK1"]);
				return;
			case "BASECODE":
				if (!editorObsClass.IsInitialized || !editorObsClass.Find("CLASS_PK", row["TS_PK1"]) || !editorObsBC.IsInitialized)
				{
					break;
				}
				editorObsBC.Find("BC_PK", row["TS_PK2"]);
				return;
			case "CHAREXT":
				// For a CHAREXT hit with TS_PK4 set to DBNull, the chain stops after the first
				// extension editor has been positioned.
				if (!editorObsClass.IsInitialized || !editorObsClass.Find("CLASS_PK", row["TS_PK1"]) || !editorObsBC.IsInitialized || !editorObsBC.Find("BC_PK", row["TS_PK2"]) || !editorObsExt1.IsInitialized || !editorObsExt1.Find("CE_PK", row["TS_PK3"]) || !(editorObsExt2.IsInitialized && row["TS_PK4"] != DBNull.Value))
				{
					break;
				}
				editorObsExt2.Find("CE_PK", row["TS_PK4"]);
				return;
			case "PARAM":
				// The parameter editors sit on tab index 2, so the tab is switched before the
				// search, even when the search then stops.
				tabMain.SelectedIndex = 2;
				if (!editorParameter.IsInitialized)
				{
					break;
				}
				editorParameter.Find("PARAM_PK", row["TS_PK1"]);
				return;
			case "PARAMX":
				tabMain.SelectedIndex = 2;
				if (!editorParameter.IsInitialized || !editorParameter.Find("PARAM_PK", row["TS_PK1"]) || !editorObsParam.IsInitialized)
				{
					break;
				}
				editorObsParam.Find("PX_PK", row["TS_PK2"]);
				return;
			case "COL":
				// Columns need the profile tab at index 1 and the inner tab at index 1, then the
				// chain of profile, DAT and column editors.
				tabMain.SelectedIndex = 1;
				tabProfile2.SelectedIndex = 1;
				if (!editorProfile.IsInitialized || !editorProfile.Find("PRO_PK", row["TS_PK1"]) || !editorDAT.IsInitialized || !editorDAT.Find("DAT_PK", row["TS_PK2"]) || !editorColumn.IsInitialized)
				{
					break;
				}
				editorColumn.Find("COL_PK", row["TS_PK3"]);
				return;
			case "LC":
				if (!editorListClass.IsInitialized)
				{
					break;
				}
				editorListClass.Find("LC_PK", row["TS_PK1"]);
				return;
			case "LIST":
				if (!editorListClass.IsInitialized || !editorListClass.Find("LC_PK", row["TS_PK1"]) || !editorListItem.IsInitialized)
				{
					break;
				}
				editorListItem.Find("LIST_PK", row["TS_PK2"]);
				return;
			case "RATING":
				if (editorRating.IsInitialized)
				{
					// The score class is removed for the current catalog before the rating is
					// looked up; the break that follows ends the method just as a return would.
					RemoveScoreClass(remove: true);
					editorRating.Find("RAT_PK", row["TS_PK1"]);
				}
				break;
			}
		}

		public void RemoveScoreClass(bool remove)
		{
			editorRating.RemoveScoreClass(remove, m_currentCatalog);
		}

		/// <summary>
		/// Sets the data type from the spec whose ColumnId matches the entered column id. A string
		/// type gives TXT and copies MaxLength into PX_Length, bool or bool? gives BOL, and any
		/// other type gives DEC. The duplicate check runs even when no spec matches.
		/// </summary>
		private void editorObsParam_OnPX_ColumnID(object sender, string foreignKey, object parentValue)
		{
			string columnId = editorObsParam.Columns[PX_COLUMN_ID]?.Input?.Value?.ToString();
			if (!string.IsNullOrEmpty(columnId))
			{
				CatalogColumnIdHelper.ColumnIdTypeSpec columnIdTypeSpec = _columnIdSpecs.FirstOrDefault((CatalogColumnIdHelper.ColumnIdTypeSpec t) => t.ColumnId == columnId);
				if (columnIdTypeSpec != null)
				{
					BaseInput inputField_ObsParam = GetInputField_ObsParam("PARAM_DataType");
					if (columnIdTypeSpec.Type == typeof(string))
					{
						inputField_ObsParam.Value = "TXT";
						BaseInput lengthInput = GetInputField_ObsParam("PX_Length");
						if (lengthInput != null)
						{
							lengthInput.Value = columnIdTypeSpec.MaxLength;
						}
					}
					else if (columnIdTypeSpec.Type == typeof(bool) || columnIdTypeSpec.Type == typeof(bool?))
					{
						inputField_ObsParam.Value = "BOL";
					}
					else
					{
						inputField_ObsParam.Value = "DEC";
					}
				}
			}
			CheckColumnIDDuplicates(foreignKey, parentValue);
		}

		/// <summary>
		/// Returns null when no column has that name or when the column has no input.
		/// </summary>
		private BaseInput GetInputField_ObsParam(string fieldName)
		{
			return editorObsParam.Columns.FirstOrDefault((CatalogColumn t) => t.Name == fieldName)?.Input;
		}

		public void LoadMeta()
		{
		}

		public void SaveMeta()
		{
			// Writes the data to Rehab_<DatabaseName>.xml and the schema to the same path with
			// .xsd appended, giving Rehab_X.xml.xsd.
			string text = Path.Combine(MetaPath, "Rehab_" + GlobalMetaInfo.DatabaseName + ".xml");
			MetaBase.WriteXml(text);
			MetaBase.WriteXmlSchema(text + ".xsd");
		}

		private void editorCodeType_OnInputValueChanged(object sender, BaseInput input, DataRow row, bool fromInput)
		{
			// Acts only on a user edit of CT_TYPEFLAG while the default catalog connection is
			// valid. Row columns 2, 5 and 6 hold the catalog key, the stored flag and the
			// description.
			if (input != null && input.Name.ToUpper() == "CT_TYPEFLAG" && fromInput && ConnectionInfo.IsValid(DefaultCatalogInfo))
			{
				Guid guid = new Guid(row[2]?.ToString() ?? "");
				string catName = null;
				string text = row[6]?.ToString() ?? "";
				long val = CoreLib.ToLong(row[5], 0L);
				long typeFlag = CoreLib.ToLong(input.Value, 0L);
				PresetMode presetMode = PresetMode.Common;
				if (val != typeFlag)
				{
					// A negative entry means the stored flag is kept and the dialog opens in
					// Exception mode. For example, stored 3 and entered -1 searches for flag 3.
					if (typeFlag < 0)
					{
						typeFlag = val;
						presetMode = PresetMode.Exception;
					}
					List<AdvancedItem> conflictTypes = new List<AdvancedItem>();
					int num = 1;
					using (DataConnector dataConnector = new DataConnector(DefaultCatalogInfo))
					{
						CatalogDatabase catalogDatabase = new CatalogDatabase(new DataConnector(dataConnector, "WCCAT", true), false);
						foreach (CATALOG item3 in catalogDatabase.CATALOGS(null, "T0.CAT_Description", 0, 0))
						{
							// The catalog being edited only supplies its name for the caption and
							// is never checked for conflicts.
							if (guid.Equals(item3.CAT_PK))
							{
								catName = item3.CAT_Description;
								continue;
							}
							// Looks for a code type in another catalog that has the same flag but
							// a different description. Single quotes are doubled so the
							// description can sit inside the quoted filter.
							CT cT = catalogDatabase.CODETYPES("(T0.CT_Catalog_FK = GUID'" + item3.CAT_PK + "') && (T0.CT_TypeFlag = " + typeFlag + ") && (T0.CT_Description != '" + text.Replace("'", "''") + "')", "", 0, 0).FirstOrDefault();
							if (cT != null)
							{
								conflictTypes.Add(new AdvancedItem(new string[2]
								{
									item3.CAT_Description,
									cT.CT_Description
								}, cT.CT_PK, item3.CAT_Country, null, null, false));
								// num starts at 1, so the loop stops after the tenth conflict is
								// collected.
								if (++num > 10)
								{
									break;
								}
							}
						}
						CatalogEditorTypeConflicts catalogEditorTypeConflicts = new CatalogEditorTypeConflicts();
						catalogEditorTypeConflicts.CatalogDatabase = catalogDatabase;
						catalogEditorTypeConflicts.ConflictTypes = conflictTypes;
						catalogEditorTypeConflicts.CurrentCatalogPK = guid;
						catalogEditorTypeConflicts.CurrentCodeType = typeFlag;
						catalogEditorTypeConflicts.CurrentTypeCaption = CoreLib.ToString(text + " from [" + catName + "]", 100);
						CatalogEditorTypeConflicts catalogEditorTypeConflicts2 = catalogEditorTypeConflicts;
						DialogResult dialogResult = catalogEditorTypeConflicts2.ShowDialog(ShowMode.Common, presetMode, TORLATIXCommon.Application.Configuration);
						if (dialogResult == DialogResult.Cancel)
						{
							// On cancel, the input goes back to the stored flag.
							input.Value = val.ToString() ?? "";
						}
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
