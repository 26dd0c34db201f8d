/*
 * Moves the rehabilitation catalog held in CatalogBase between this editor and two kinds of store:
 * a meta database, which LoadCatalog reads and SaveCatalog writes back, and a DataSet, which
 * ExportCatalog fills and ImportCatalog reads. SaveCatalog, ExportCatalog and ImportCatalog each
 * walk a fixed list of tables and pass one table at a time to SaveTable, ExportTable or
 * ImportTable. Failures are collected as bit flags in errCode, and the result is true only when no
 * flag is set. SaveTable matches each source row to a target record by primary key, or for link
 * tables by their foreign key columns through FindSecondaryKey, and uses the TimeStamp columns to
 * decide whether to insert, update, delete or skip. LoadCatalog and ImportCatalog clear the editor
 * first and end with the same run of text box, tree, statistics and log refreshes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.XML;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS {
	public partial class RehabCatalogEditor : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Load DB content...
		/// </summary>
		public Boolean LoadCatalog(TORLATIX.ValvaRia.Data.EF.REHABILITATION catalogDirectory)
		{
			// Without CatalogBase nothing is cleared or loaded and the method returns false.
			if (CatalogBase != null)
			{
				// The editor is cleared and LoadedCatalogInfo is replaced before the load is
				// tried, so a failed load still leaves the editor empty.
				ClearEditor();
				// A fresh ConnectionInfo is built from DefaultCatalogInfo, and its
				// ConnectionString is then taken from the connection that DataConnector opens for
				// it.
				LoadedCatalogInfo = new ConnectionInfo(DefaultCatalogInfo, null);
				DataConnector dbInfo = new DataConnector(LoadedCatalogInfo);
				LoadedCatalogInfo.ConnectionString = dbInfo.Connection.ConnectionString;
				// The MetaDatabase works through a DataConnector derived from dbInfo with the
				// "WCMETA" argument.
				TORLATIX.ValvaRia.Database.MetaDatabase db = new TORLATIX.ValvaRia.Database.MetaDatabase(new DataConnector(dbInfo, "WCMETA", true), false);
				// The key of the catalog to load comes from the V_REHA_Key of the passed directory
				// entry.
				String REHA_PK = catalogDirectory.V_REHA_Key;
				// The server and database are set on CatalogBase before LoadFromDatabase is called
				// with that key.
				CatalogBase.CatalogServer = LoadedCatalogInfo.ConnectionString;
				CatalogBase.CatalogDatabase = db;
				if (CatalogBase.LoadFromDatabase(REHA_PK))
				{
					// This flag can only switch constraints on after a successful load; it never
					// switches them off.
					if (m_loadEnforceConstraints)
						CatalogBase.EnforceConstraints = true;
					// The first row returned by Version() supplies the schema version, date and
					// memo shown below.
					DataRow ver = CatalogBase.Version()[0];
					textFileName.Text = LoadedCatalogInfo.ToString();
					// The schema file path is passed through CoreLib.MaxStringR with a limit of
					// 50.
					textSchemaFileName.Text = CoreLib.MaxStringR(System.IO.Path.Combine(CatalogBase.SchemaPath, CatalogBase.DefaultSchema), 50);
					textSchemaVersion.Text = ver[ValvaRiaData.VER_VERSION_COLUMN] == null ? "" : ver[ValvaRiaData.VER_VERSION_COLUMN].ToString();
					textSchemaDate.Text = ver[ValvaRiaData.VER_DATE_COLUMN] == null ? "" : ver[ValvaRiaData.VER_DATE_COLUMN].ToString();
					// A WinForms TextBox needs "\r\n" to break lines, so bare "\n" in the memo is
					// widened.
					textSchemaMemo.Text = (ver[ValvaRiaData.VER_MEMO_COLUMN] == null ? "" : ver[ValvaRiaData.VER_MEMO_COLUMN].ToString()).Replace("\n", "\r\n");
					// LoadedFrom is 1 for a database load and 2 for a DataSet import.
					LoadedFrom = 1;
					RefreshCurrentCatalog();
					// Calling the tab handler directly refreshes the current tab as if the user
					// had selected it.
					tabMain_SelectedIndexChanged(tabMain, new EventArgs());
					methodTree.BuildTree(true);
					Statistics();
					BindLogAndTrash();
					methodTree.SetAutoExpand(TREE_AUTO_EXPAND, TREE_HIDE_BUTTON);
					TreeButtonHandler(0);
					// The assignment sets CatalogLoaded and returns true in one step.
					return (CatalogLoaded = true);
				}
			}
			return false;
		}

		/// <summary>
		/// Save user entered data to database...
		/// </summary>
		public Boolean SaveCatalog(TORLATIX.ValvaRia.Database.MetaDatabase targetDatabase, Boolean fromExport, Boolean ignoreTimeStamps)
		{
			// Each table below adds its own power of two, so the sum shows which tables failed.
			// For example, failures in REHABILITATION and MGSMX give 4 + 64 = 68.
			Int32 errCode = 0;
			if (CatalogBase != null && targetDatabase != null)
			{
				// The editor content is written into CatalogBase before any table is saved.
				UpdateEditor(false);
				// Only for an export is the target checked for catalogs that share a primary key
				// but have another caption. If the user answers No, the method returns before any
				// table is written.
				if (fromExport && !String.IsNullOrEmpty(CheckCatalog(targetDatabase)) &&
					TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MsgSamePrimaryKey", "Catalog with same primary key has different captions!\nSave anyway?"), EditorText, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return false;
				// The group and method tables are saved before the link tables MGMGX, MGSMX, SMDGX
				// and REATX, whose _FK columns point to them.
				if (!SaveTable<TORLATIX.ValvaRia.Business.MetaVers>(targetDatabase, ValvaRiaData.TT.METAVER, "VER_", "FindMetaVersByPK", null, ignoreTimeStamps)) errCode += 1;
				if (!SaveTable<TORLATIX.ValvaRia.Business.MetaTrash>(targetDatabase, ValvaRiaData.TT.METATRASH, "T_", "FindMetaTrashByPK", null, ignoreTimeStamps)) errCode += 2;
				if (!SaveTable<TORLATIX.ValvaRia.Business.Rehabilitation>(targetDatabase, ValvaRiaData.TT.REHABILITATION, "REHA_", "FindRehabilitationByPK", null, ignoreTimeStamps)) errCode += 4;
				if (!SaveTable<TORLATIX.ValvaRia.Business.MethodGroup>(targetDatabase, ValvaRiaData.TT.METHODGROUP, "MG_", "FindMethodGroupByPK", null, ignoreTimeStamps)) errCode += 8;
				if (!SaveTable<TORLATIX.ValvaRia.Business.SingleMethod>(targetDatabase, ValvaRiaData.TT.SINGLEMETHOD, "SM_", "FindSingleMethodByPK", null, ignoreTimeStamps)) errCode += 16;
				if (!SaveTable<TORLATIX.ValvaRia.Business.MgMgX>(targetDatabase, ValvaRiaData.TT.MGMGX, "MMX_", "FindMgMgXByPK", null, ignoreTimeStamps)) errCode += 32;
				if (!SaveTable<TORLATIX.ValvaRia.Business.MgSmX>(targetDatabase, ValvaRiaData.TT.MGSMX, "MSX_", "FindMgSmXByPK", null, ignoreTimeStamps)) errCode += 64;
				if (!SaveTable<TORLATIX.ValvaRia.Business.SmDgX>(targetDatabase, ValvaRiaData.TT.SMDGX, "SDX_", "FindSmDgXByPK", null, ignoreTimeStamps)) errCode += 128;
				if (!SaveTable<TORLATIX.ValvaRia.Business.RehabAttr>(targetDatabase, ValvaRiaData.TT.REHABATTR, "RA_", "FindRehabAttrByPK", null, ignoreTimeStamps)) errCode += 256;
				if (!SaveTable<TORLATIX.ValvaRia.Business.ReAtX>(targetDatabase, ValvaRiaData.TT.REATX, "RAX_", "FindReAtXByPK", null, ignoreTimeStamps)) errCode += 512;
				ShowProgress("", -1);
				if (m_loggingSave)
				{
					if (errCode == 0)
						editor_CreateLog(this, "Save [" + CatalogName + "]", ValvaRiaData.CC.LOG, "OK!", "Catalog sucessfully saved!");
					else
						editor_CreateLog(this, "Save [" + CatalogName + "]", ValvaRiaData.CC.LOG, "ERR", "Catalog save failed or Catalog only partially saved!");
				}
				// METALOG is saved after the log entry above has been created, so that entry is
				// written in the same pass. Its result is ignored and never changes errCode; it
				// also uses the default ignoreTimeStamps of false.
				SaveTable<TORLATIX.ValvaRia.Business.MetaLog>(targetDatabase, ValvaRiaData.TT.METALOG, "L_", "FindMetaLogByPK", null); // System defined table, will be saved all the time...
				ShowProgress("", -1);
				// Subscribers are told the editor state with 0 once a save has run, whether or not
				// every table succeeded.
				OnDirty?.Invoke(this, 0);
			}
			return (errCode == 0);
		}

		/// <summary>
		/// Writes every row of one CatalogBase table to targetDatabase. findPKMethod is the name of
		/// a public MetaDatabase method that takes a Guid and returns the record. prefix is the
		/// column prefix, such as "REHA_", used to reach the Deleted and TimeStamp columns. Any
		/// exception stops the rest of the table and makes the result false.
		/// </summary>
		private Boolean SaveTable<T>(TORLATIX.ValvaRia.Database.MetaDatabase targetDatabase, String table, String prefix, String findPKMethod, String sourceSort = null, Boolean ignoreTimeStamps = false) 
			where T : TORLATIX.ValvaRia.Business.BaseObjects, new()
		{
			Boolean result = true;
			ShowProgress(table, 0);
			try
			{
				// The lookup method is resolved by name through reflection on the runtime type of
				// targetDatabase, so a renamed method only fails here, at run time.
				System.Reflection.MethodInfo mi = targetDatabase.GetType().GetMethod(findPKMethod);
				if (mi == null)
					throw new Exception("Find primary key method [" + findPKMethod + "] not found!");
				// The table's key in the table directory selects its column definitions below.
				Guid table_pk = TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.TABLEDIRList.Where(r => r.TDIR_Key == table).Select(r => r.TDIR_PK).FirstOrDefault();
				// Only persistent columns are copied, in creation order. The first column in that
				// order is treated as the record key.
				TORLATIX.ValvaRia.Data.EF.VXCOLUMN[] columns = this.SystemDatabase.VXCOLUMNS("(T0.VX_Table_FK = GUID'" + table_pk.ToString() + "') AND (T0.VX_IsPersistent = true)", "T0.VX_CreationOrder", 0, 0);
				if (columns == null)
					throw new Exception("No columns found for table [" + table + "]!");

				// metaLogFK, the REHA_PK of the current catalog when there is one, is passed to
				// every Delete call.
				Guid? metaLogFK = null;
				if (m_currentCatalog != null)
					metaLogFK = (Guid?)m_currentCatalog["REHA_PK"];

				// For the METALOG table only, 8 is OR-ed into the flags of the delete calls below.
				Int32 fromLog = table == ValvaRiaData.TT.METALOG ? 8 : 0;
				// Select returns an array, so removing rows from the table inside the loop does
				// not disturb this iteration.
				DataRow[] sourceRows = CatalogBase.Tables[table].Select(null, sourceSort);
				if (sourceRows != null && sourceRows.Length > 0)
				{
					// Progress is reported in percent of the rows processed. For example, with 250
					// rows, row 125 reports 50.
					Int32 stepValue = sourceRows.Length >= 100 ? (sourceRows.Length / 100) : 1;
					Int32 i = 0;
					foreach (DataRow row in sourceRows)
					{
						// Determine if to save as deleted in target!
						bool saveAsDeleted;
						// METAVER and METATRASH rows are never saved as deleted. For every other
						// table, a non-null Deleted column marks the row as deleted.
						if (table == ValvaRiaData.TT.METAVER || table == ValvaRiaData.TT.METATRASH)
							saveAsDeleted = false;
						else
							saveAsDeleted = row[prefix + "Deleted"] != System.DBNull.Value;

						// Try find record in target
						if (Guid.TryParse((row[columns[0].VX_Column] == null ? "" : row[columns[0].VX_Column].ToString()), out Guid rowKey))
						{
							// The reflected lookup is invoked with the parsed key, and its result
							// is used as a BaseObjects.
							var data = (TORLATIX.ValvaRia.Business.BaseObjects)mi.Invoke(targetDatabase, new object[] { rowKey });
							bool alreadyExists = false;
							bool mustSave = true;
							if (TORLATIX.ValvaRia.Business.BaseObjects.IsFound(data))
							{
								// A missing timestamp counts as DateTime.MinValue. When the source
								// is not newer, the row is skipped unless ignoreTimeStamps is set.
								// For example, source 10:00 against target 10:00 is skipped, while
								// 10:05 against 10:00 is saved.
								alreadyExists = true;
								DateTime sourceTimeStamp = CoreLib.ToDateTime(row[prefix + "TimeStamp"], DateTime.MinValue).Value;
								DateTime targetTimeStamp = CoreLib.ToDateTime(data[prefix + "TimeStamp"], DateTime.MinValue).Value;
								// A deleted target record that is about to be overwritten is first
								// restored with UndoDelete.
								if (!ignoreTimeStamps && sourceTimeStamp <= targetTimeStamp)
									mustSave = false;
								else if (data.Deleted != null)
									targetDatabase.UndoDelete(data);
							}
							else
							{
								// if record with primary key was not found, try to find record with composite primary key!
								data = this.FindSecondaryKey(targetDatabase, table, row);
								// Here a record was found by FindSecondaryKey, so it has another
								// primary key than the source row, and the same timestamp rule
								// applies.
								if (TORLATIX.ValvaRia.Business.BaseObjects.IsFound(data))
								{
									alreadyExists = true;
									DateTime sourceTimeStamp = CoreLib.ToDateTime(row[prefix + "TimeStamp"], DateTime.MinValue).Value;
									DateTime targetTimeStamp = CoreLib.ToDateTime(data[prefix + "TimeStamp"], DateTime.MinValue).Value;
									if (!ignoreTimeStamps && sourceTimeStamp <= targetTimeStamp)
										mustSave = false;
									else if (data.Deleted != null && !saveAsDeleted)
									{
										// The matched record is removed and alreadyExists is
										// cleared, so the branch below inserts a new record under
										// the source key.
										alreadyExists = false;                  // The same record already exists and is marked as deleted,
										data.BypassValidation = true;           // but export catalog says it shouldn't be deleted.
										targetDatabase.Delete(data, TORLATIX.ValvaRia.Database.Database.dfChild, metaLogFK);
									}
									else if (data.Deleted != null)
										mustSave = false;
								}
							}
							// Detect to save or not
							if (mustSave)
							{
								// Protection against save deleted (hide from user)
								if (saveAsDeleted)
								{
									// A deleted source row with no matching target record causes
									// no write.
									if (alreadyExists)
									{
										// When m_deleteImmediately is set, the record is deleted
										// with dfChild and the source row is also removed from
										// CatalogBase. Otherwise it is deleted with dfForced and
										// the source row stays.
										if (m_deleteImmediately)
										{
											data.BypassValidation = true;
											targetDatabase.Delete(data, TORLATIX.ValvaRia.Database.Database.dfChild | fromLog, metaLogFK);
											if (CatalogBase.Tables[table].Rows != null)
												CatalogBase.Tables[table].Rows.Remove(row);
										}
										else
											targetDatabase.Delete(data, TORLATIX.ValvaRia.Database.Database.dfForced | fromLog, metaLogFK);
									}
								}
								else
								{
									// Is not found, add it now!
									if (!alreadyExists)
									{
										// T has a public parameterless constructor by its
										// constraint. The new record takes the source key, so
										// source and target share the primary key.
										data = (TORLATIX.ValvaRia.Business.BaseObjects)Activator.CreateInstance(typeof(T));
										data.PrimaryKey = rowKey;
									}
									// Construct data instance and save it.
									if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(data))
									{
										foreach (TORLATIX.ValvaRia.Data.EF.VXCOLUMN c in columns)
										{
											// Primary key columns are skipped because the key is
											// already set on the record.
											if (!TORLATIX.Core.CoreLib.ToBool(c.VX_IsPrimaryKey))
											{
												try
												{
													Object value = row[c.VX_Column];
													// DBNull in the DataRow becomes null on the business
													// object.
													if (value == System.DBNull.Value)
														value = null;
													data[c.VX_Column] = value;
												}
												catch (Exception ex)
												{
													// A failed column is reported and the result becomes
													// false, but the other columns are still copied and
													// the record is still written.
													result = false;
													ShowError(ex, CLASS_NAME, "SaveTable<T>()");
												}
											}
										}
										// BypassSortOrder is set on every record written here,
										// whether it is inserted or updated.
										data.BypassSortOrder = true;

										if (alreadyExists)
											targetDatabase.Update(data, TORLATIX.ValvaRia.Database.Database.dfForced);
										else
											targetDatabase.Insert(data, TORLATIX.ValvaRia.Database.Database.dfForced);
									}
								}
								// Every row is committed on its own, so a failed row is rolled
								// back without undoing rows already saved.
								targetDatabase.Commit(true, false);
								if (!targetDatabase.CurrentState.Executed)
								{
									// An INSERT that fails on a foreign key constraint is rolled
									// back but does not make the result false; any other failure
									// does.
									if (!targetDatabase.CurrentState.InnerException.ContainsCaseLess("The INSERT statement conflicted with the FOREIGN KEY constraint"))
										result = false;
									targetDatabase.Rollback(null);
								}
							}
						}
						else
						{
							// A row whose key column does not parse as a Guid, including an empty
							// or DBNull key, stops the whole table through the outer catch.
							result = false;
							throw new Exception("Incorrect record, break!");
						}
						ShowProgress(table, ++i * 100 / sourceRows.Length);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are reported and false is returned; the progress is still driven to 100
				// below.
				result = false;
				ShowError(ex, CLASS_NAME, "SaveTable<T>()");
			}
			ShowProgress(table, 100);
			return result;
		}

		/// <summary>
		/// Finds a target record that matches byRow on its natural key instead of its primary key.
		/// This is done only for the link tables MGMGX, MGSMX, SMDGX, REATX and REHABATTR. Every
		/// other table gets null, which makes SaveTable insert a new record.
		/// </summary>
		private TORLATIX.ValvaRia.Business.BaseObjects FindSecondaryKey(TORLATIX.ValvaRia.Database.MetaDatabase targetDatabase, String table, DataRow byRow)
		{
			TORLATIX.ValvaRia.Business.BaseObjects result = null;
			String strWhere;
			// The table name is upper-cased before it is compared with the TT constants.
			switch (table.ToUpperInvariant())
			{
				// A parent and child group pair identifies an MGMGX link.
				case ValvaRiaData.TT.MGMGX: // "MGMGX":
					strWhere = "(T0." + ValvaRiaData.MMX + "Parent_FK = GUID'" + SqlText(byRow[ValvaRiaData.MMX + "Parent_FK"])
						+ "') AND (T0." + ValvaRiaData.MMX + "Child_FK = GUID'" + SqlText(byRow[ValvaRiaData.MMX + "Child_FK"]) + "')";
					// Only the first match is used, and it is turned into a BaseObjects by Cast.
					TORLATIX.ValvaRia.Data.EF.MGMGX[] m_MGMGX = targetDatabase.MGMGXS(strWhere, null, -1, -1);
					if (m_MGMGX != null && m_MGMGX.Length > 0)
						result = targetDatabase.Cast(m_MGMGX[0]);
					break;
				case ValvaRiaData.TT.MGSMX: // "MGSMX":
					// A group and single method pair identifies an MGSMX link.
					strWhere = "(T0." + ValvaRiaData.MSX + "MethodGroup_FK = GUID'" + SqlText(byRow[ValvaRiaData.MSX + "MethodGroup_FK"])
						+ "') AND (T0." + ValvaRiaData.MSX + "SingleMethod_FK = GUID'" + SqlText(byRow[ValvaRiaData.MSX + "SingleMethod_FK"]) + "')";
					TORLATIX.ValvaRia.Data.EF.MGSMX[] m_MGSMX = targetDatabase.MGSMXS(strWhere, null, -1, -1);
					if (m_MGSMX != null && m_MGSMX.Length > 0)
						result = targetDatabase.Cast(m_MGSMX[0]);
					break;
				case ValvaRiaData.TT.SMDGX: // "SMDGX":
					// An SMDGX link needs five columns to match: method, rehab, type, catalog
					// reference and defect code.
					strWhere = "(T0." + ValvaRiaData.SDX + "SingleMethod_FK = GUID'" + SqlText(byRow[ValvaRiaData.SDX + "SingleMethod_FK"])
						+ "') AND (T0." + ValvaRiaData.SDX + "Rehab_FK = GUID'" + SqlText(byRow[ValvaRiaData.SDX + "Rehab_FK"])
						+ "') AND (T0." + ValvaRiaData.SDX + "Type = '" + SqlText(byRow[ValvaRiaData.SDX + "Type"])
						+ "') AND (T0." + ValvaRiaData.SDX + "Catalog_REF = GUID'" + SqlText(byRow[ValvaRiaData.SDX + "Catalog_REF"])
						+ "') AND (T0." + ValvaRiaData.SDX + "DefectCode = '" + SqlText(byRow[ValvaRiaData.SDX + "DefectCode"]) + "')";
					TORLATIX.ValvaRia.Data.EF.SMDGX[] m_SMDGX = targetDatabase.SMDGXS(strWhere, null, -1, -1);
					if (m_SMDGX != null && m_SMDGX.Length > 0)
						result = targetDatabase.Cast(m_SMDGX[0]);
					break;
				case ValvaRiaData.TT.REHABATTR: // "REHABATTR":
					// TypeFlag is placed into the string without quotes and without SqlText, so
					// its text is used as it is.
					strWhere = "(T0." + ValvaRiaData.RA + "Rehab_FK = GUID'" + SqlText(byRow[ValvaRiaData.RA + "Rehab_FK"])
						+ "') AND (T0." + ValvaRiaData.RA + "TypeFlag = " + byRow[ValvaRiaData.RA + "TypeFlag"]?.ToString()
						+ ") AND (T0." + ValvaRiaData.RA + "Type = '" + SqlText(byRow[ValvaRiaData.RA + "Type"]) + "')";
					TORLATIX.ValvaRia.Data.EF.REHABATTR[] m_REHABATTR = targetDatabase.REHABATTRS(strWhere, null, -1, -1);
					if (m_REHABATTR != null && m_REHABATTR.Length > 0)
						result = targetDatabase.Cast(m_REHABATTR[0]);
					break;
				case ValvaRiaData.TT.REATX: // "REATX":
					// A method and attribute pair identifies an REATX link.
					strWhere = "(T0." + ValvaRiaData.RAX + "Method_FK = GUID'" + SqlText(byRow[ValvaRiaData.RAX + "Method_FK"])
						+ "') AND (T0." + ValvaRiaData.RAX + "Attribute_FK = GUID'" + SqlText(byRow[ValvaRiaData.RAX + "Attribute_FK"]) + "')";
					TORLATIX.ValvaRia.Data.EF.REATX[] m_REATX = targetDatabase.REATXS(strWhere, null, -1, -1);
					if (m_REATX != null && m_REATX.Length > 0)
						result = targetDatabase.Cast(m_REATX[0]);
					break;
			}
			// Null is returned when nothing matched or the table has no secondary key.
			return result;
		}

		/// <summary>
		/// Quotes inside a value are doubled for use in a where string.
		/// </summary>
		private static String SqlText(Object value)
		{
			// For example, it's becomes it''s. A null value gives null, which string concatenation
			// treats as empty.
			return value?.ToString().Replace("'", "''");
		}

		/// <summary>
		/// Control catalog (basis key) for same primary key (catalog id) with different caption...
		/// </summary>
		private string CheckCatalog(TORLATIX.ValvaRia.Database.MetaDatabase targetDatabase)
		{
			// An empty result means no conflicts. Otherwise there is one line per catalog, in the
			// form "Catalog: source -> target".
			String result = "";
			// Each REHABILITATION row in CatalogBase is looked up in the target by REHA_PK, which
			// must hold a Guid for the cast.
			foreach (DataRow row in CatalogBase.Tables[ValvaRiaData.TT.REHABILITATION].Select())
			{
				var catalog = targetDatabase.FindRehabilitationByPK((Guid)row["REHA_PK"]);
				if (TORLATIX.ValvaRia.Business.BaseObjects.IsFound(catalog))
				{
					// The caption is the concatenation of base type, custom type, country and
					// language, compared without regard to case. So "RehabXDEde" and "REHABXDEDE"
					// count as equal.
					String srcCaption = row["REHA_BaseType"].ToString() + row["REHA_CustomType"].ToString() + row["REHA_Country"].ToString() + row["REHA_Language"].ToString();
					String dstCaption = catalog.Data.REHA_BaseType + catalog.Data.REHA_CustomType + catalog.Data.REHA_Country + catalog.Data.REHA_Language;
					if (srcCaption.ToUpperInvariant() != dstCaption.ToUpperInvariant())
						result += "Catalog: " + srcCaption + " -> " + dstCaption + "\n";
				}
			}
			return result;
		}

		/// <summary>
		/// Save user interface data and transfer them to target data set...
		/// </summary>
		/// <param name="targetDataSet">Target DataSet</param>
		/// <param name="catalogName">Catalog name</param>
		/// <param name="encrypt">Do encrypt on export?</param>
		/// <param name="quickSave">FALSE - SAVE button click, TRUE - do not save user interface</param>
		public Boolean ExportCatalog(DataSet targetDataSet, Int32 version, out String catalogName, Boolean encrypt = false, Boolean quickSave = false)
		{
			// Failures are flagged with OR in the same bit positions that SaveCatalog uses.
			Int32 errCode = 0;
			catalogName = null;
			// catalogName stays null unless both CatalogBase and the target DataSet are present.
			if (CatalogBase != null && targetDataSet != null)
			{
				// quickSave is passed on so that UpdateEditor can skip saving the user interface.
				UpdateEditor(quickSave);
				Int32 iCount = 0;
				// METATRASH is not exported, so bit 2 is never set. The method returns true only
				// when errCode is 0.
				if (!ExportTable(targetDataSet, ValvaRiaData.TT.METAVER, encrypt, out iCount)) errCode |= 1;
				if (!ExportTable(targetDataSet, ValvaRiaData.TT.REHABILITATION, encrypt, out iCount)) errCode |= 4;
				if (!ExportTable(targetDataSet, ValvaRiaData.TT.METHODGROUP, encrypt, out iCount)) errCode |= 8;
				if (!ExportTable(targetDataSet, ValvaRiaData.TT.SINGLEMETHOD, encrypt, out iCount)) errCode |= 16;
				if (!ExportTable(targetDataSet, ValvaRiaData.TT.MGMGX, encrypt, out iCount)) errCode |= 32;
				if (!ExportTable(targetDataSet, ValvaRiaData.TT.MGSMX, encrypt, out iCount)) errCode |= 64;
				if (!ExportTable(targetDataSet, ValvaRiaData.TT.SMDGX, encrypt, out iCount)) errCode |= 128;
				if (!ExportTable(targetDataSet, ValvaRiaData.TT.REHABATTR, encrypt, out iCount)) errCode |= 256;
				if (!ExportTable(targetDataSet, ValvaRiaData.TT.REATX, encrypt, out iCount)) errCode |= 512;
				ShowProgress("", -1);
				if (m_loggingExports)
				{
					if (errCode == 0)
						editor_CreateLog(this, "Export [" + CatalogName + "]", ValvaRiaData.CC.LOG, "OK!", Translation.Msg(CLASS_NAME, "MsgExpXMLOk", "XML Catalog successfully exported!"));
					else
						editor_CreateLog(this, "Export [" + CatalogName + "]", ValvaRiaData.CC.LOG, "ERR", Translation.Msg(CLASS_NAME, "MsgExpXMLErr", "Catalog export failed or Catalog only partially exported!"));
				}
				// The name is handed back even when some tables failed to export.
				catalogName = CatalogName;
			}
			return (errCode == 0);
		}

		/// <summary>
		/// Copies rows from a CatalogBase table into the same-named table of targetDataSet. count
		/// holds the number of rows actually added. If the target table is missing, the DataSet
		/// indexer returns null, the exception is caught and false is returned.
		/// </summary>
		private Boolean ExportTable(DataSet targetDataSet, String table, Boolean encrypt, out Int32 count, String sourceSort = null)
		{
			Boolean result = true;
			count = 0;
			ShowProgress(table, 0);
			try
			{
				DataTable targetTable = targetDataSet.Tables[table];
				// The columns come from the target table, so only columns defined there are
				// copied, and the first one is treated as the key.
				DataColumn[] columns = targetTable.Columns.Cast<DataColumn>().ToArray();
				if (columns.Length > 0)
				{
					String whereStr = null;
					// When deleted rows are hidden, only tables with a Deleted column are
					// filtered. Version, trash and link tables are exported in full.
					if (!m_viewDeletedShow)
						switch (table)
						{
							case ValvaRiaData.TT.METAVER:
							case ValvaRiaData.TT.METATRASH:
							case ValvaRiaData.TT.MGMGX:
							case ValvaRiaData.TT.MGSMX:
							case ValvaRiaData.TT.SMDGX:
							case ValvaRiaData.TT.REATX:
								break;
							default:
								// The prefix is the first column name up to and including its
								// first underscore. For example, "REHA_PK" gives "(REHA_Deleted Is
								// Null)".
								whereStr = "(" + columns[0].ColumnName.Substring(0, columns[0].ColumnName.IndexOf('_') + 1) + "Deleted Is Null)";
								break;
						}
					DataRow[] sourceRows = CatalogBase.Tables[table].Select(whereStr, sourceSort);
					Int32 stepValue = sourceRows.Length >= 100 ? (sourceRows.Length / 100) : 1;
					Int32 i = 0;
					foreach (DataRow row in sourceRows)
					{
						// Rows whose key does not parse as a Guid are skipped without changing the
						// result.
						if (Guid.TryParse((row[columns[0].ColumnName] == null ? "" : row[columns[0].ColumnName].ToString()), out Guid rowKey))
						{
							DataRow newRow = targetTable.NewRow();
							try
							{
								foreach (DataColumn c in columns)
								{
									try
									{
										// Columns ending in CONTROL_SUFIX are left at their
										// default in the exported row.
										if (!c.ColumnName.EndsWith(ValvaRiaData.CONTROL_SUFIX))
										{
											Object value = row[c.ColumnName];
											newRow[c.ColumnName] = value;
										}
									}
									catch (Exception ex)
									{
										result = false;
										ShowError(ex, CLASS_NAME, "ExportTable()");
									}
								}
								// A constraint or argument error at any point here drops only this
								// row, leaves the result true and does not increase count.
								targetTable.Rows.Add(newRow);
								count++;
							}
							catch (System.Data.ConstraintException)
							{
								// Same primary key for REHABILITATION records with other BaseType or Code,... will be will be skiped from export!!!
							}
							catch (System.ArgumentException)
							{
								// Records with too long strings are skipped from export...
							}
							catch (Exception ex)
							{
								result = false;
								ShowError(ex, CLASS_NAME, "ExportTable()");
							}
						}
						ShowProgress(table, ++i * 100 / sourceRows.Length);
					}
					// The exported rows are marked unchanged, so the target DataSet holds no
					// pending additions.
					targetTable.AcceptChanges();
				}
			}
			catch (Exception ex)
			{
				result = false;
				ShowError(ex, CLASS_NAME, "ExportTable()");
			}
			ShowProgress(table, 100);
			return result;
		}

		/// <summary>
		/// Save received DataSet to user interface in this editor...
		/// </summary>
		/// <param name="sourceFilePath">Path shown as source of the catalog</param>
		public Boolean ImportCatalog(DataSet sourceDataSet, Boolean decrypt = true, String sourceFilePath = "")
		{
			// Failures are flagged with OR in the same bit positions as the export. METATRASH is
			// not read.
			Int32 errCode = 0;
			if (CatalogBase != null && sourceDataSet != null)
			{
				// The editor is cleared first, so imported rows replace the current catalog rather
				// than merging with it.
				ClearEditor();
				if (!ImportTable(sourceDataSet, ValvaRiaData.TT.METAVER, ref decrypt)) errCode |= 1;
				if (!ImportTable(sourceDataSet, ValvaRiaData.TT.REHABILITATION, ref decrypt)) errCode |= 4;
				if (!ImportTable(sourceDataSet, ValvaRiaData.TT.METHODGROUP, ref decrypt)) errCode |= 8;
				if (!ImportTable(sourceDataSet, ValvaRiaData.TT.SINGLEMETHOD, ref decrypt)) errCode |= 16;
				if (!ImportTable(sourceDataSet, ValvaRiaData.TT.MGMGX, ref decrypt)) errCode |= 32;
				if (!ImportTable(sourceDataSet, ValvaRiaData.TT.MGSMX, ref decrypt)) errCode |= 64;
				if (!ImportTable(sourceDataSet, ValvaRiaData.TT.SMDGX, ref decrypt)) errCode |= 128;
				if (!ImportTable(sourceDataSet, ValvaRiaData.TT.REHABATTR, ref decrypt)) errCode |= 256;
				if (!ImportTable(sourceDataSet, ValvaRiaData.TT.REATX, ref decrypt)) errCode |= 512;
				ShowProgress("", -1);
				DataRow ver = CatalogBase.Version()[0];
				// The passed path is shown as the source in place of connection information.
				textFileName.Text = sourceFilePath;
				textSchemaFileName.Text = CoreLib.MaxStringR(System.IO.Path.Combine(CatalogBase.SchemaPath, CatalogBase.DefaultSchema), 50);
				textSchemaVersion.Text = ver[ValvaRiaData.VER_VERSION_COLUMN] == null ? "" : ver[ValvaRiaData.VER_VERSION_COLUMN].ToString();
				textSchemaDate.Text = ver[ValvaRiaData.VER_DATE_COLUMN] == null ? "" : ver[ValvaRiaData.VER_DATE_COLUMN].ToString();
				textSchemaMemo.Text = (ver[ValvaRiaData.VER_MEMO_COLUMN] == null ? "" : ver[ValvaRiaData.VER_MEMO_COLUMN].ToString()).Replace("\n", "\r\n");
				LoadedFrom = 2;
				RefreshCurrentCatalog();
				tabMain_SelectedIndexChanged(tabMain, new EventArgs());
				methodTree.BuildTree(true);
				Statistics();
				BindLogAndTrash();
				methodTree.SetAutoExpand(TREE_AUTO_EXPAND, TREE_HIDE_BUTTON);
				TreeButtonHandler(0);
				// The catalog counts as loaded even when some tables failed; only the return value
				// reports the failures.
				CatalogLoaded = true;
			}
			return (errCode == 0);
		}

		/// <summary>
		/// Copies every row of one sourceDataSet table into the same CatalogBase table. A table
		/// missing from the source is skipped and still counts as a success.
		/// </summary>
		private Boolean ImportTable(DataSet sourceDataSet, String table, ref Boolean decrypt, String sourceSort = null)
		{
			Boolean result = true;
			ShowProgress(table, 0);
			try
			{
				if (sourceDataSet.Tables.Contains(table))
				{
					DataTable sourceTable = sourceDataSet.Tables[table];
					DataTable targetTable = CatalogBase.Tables[table];
					// Columns come from the source table, and each one must also exist in the
					// CatalogBase table. A missing column is reported per row and makes the result
					// false.
					DataColumn[] columns = sourceTable.Columns.Cast<DataColumn>().ToArray();
					DataRow[] sourceRows = sourceTable.Select();
					Int32 stepValue = sourceRows.Length >= 100 ? (sourceRows.Length / 100) : 1;
					Int32 i = 0;
					foreach (DataRow row in sourceRows)
					{
						// Rows whose key does not parse as a Guid are skipped without changing the
						// result.
						if (Guid.TryParse((row[columns[0].ColumnName] == null ? "" : row[columns[0].ColumnName].ToString()), out Guid rowKey))
						{
							DataRow newRow = targetTable.NewRow();
							foreach (DataColumn c in columns)
							{
								try
								{
									Object value;
									// REHA_BaseType is always set to "Rehab", whatever value the
									// source row holds.
									if (c.ColumnName == "REHA_BaseType")
										value = "Rehab";
									else
										value = row[c.ColumnName];
									newRow[c.ColumnName] = value;
								}
								catch (Exception ex)
								{
									result = false;
									ShowError(ex, CLASS_NAME, "ImportTable()");
								}
							}
							// An exception from Add, such as a duplicate key, is not caught per
							// row and stops the rest of the table through the outer catch.
							targetTable.Rows.Add(newRow);
						}
						ShowProgress(table, ++i / stepValue);
					}
					// AcceptChanges marks the imported rows as unchanged rather than added.
					targetTable.AcceptChanges();
				}
			}
			catch (Exception ex)
			{
				result = false;
				ShowError(ex, CLASS_NAME, "ImportTable()");
			}
			ShowProgress(table, 100);
			return result;
		}
	}
}
