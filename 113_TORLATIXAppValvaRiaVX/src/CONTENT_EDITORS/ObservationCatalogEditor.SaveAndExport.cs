/*
 * Writes the catalog held in the editor's DataSet (CatalogBase) into a CatalogDatabase, and copies
 * it into another DataSet for export. SaveCatalog calls SaveTable<T> once per table in a fixed
 * order and records each failing table as its own bit in an int. For each source row, SaveTable
 * looks up the target record by primary key through a method found by name with reflection. If
 * that finds nothing, it tries a natural-key query built by FindSecondaryKey, then compares
 * timestamps to decide whether to insert, update, delete, undelete or skip, and commits each
 * record. ExportCatalog calls ExportTable per table and writes per-table row counts into the
 * CAT_Check field of the first CATALOG row, encrypted or plain. Both methods read the shared
 * fields m_currentCatalog, m_deleteImmediately, m_loggingSave and m_loggingExports.
 */
namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS;

using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.SharedResources;
using TORLATIX.ValvaRia.Standards;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Section;
using Infragistics.Win;
using Infragistics.Win.SupportDialogs.MsgBoxEx;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Catalog = TORLATIX.ValvaRia.Business.Catalog;
using ParamType = TORLATIX.ValvaRia.Business.ParamType;
using CodeType = TORLATIX.ValvaRia.Business.CodeType;
using DataArrayType = TORLATIX.ValvaRia.Business.DataArrayType;
using BaseCode = TORLATIX.ValvaRia.Business.BaseCode;
using CharExt = TORLATIX.ValvaRia.Business.CharExt;
using Param = TORLATIX.ValvaRia.Business.Param;
using ListClass = TORLATIX.ValvaRia.Business.ListClass;
using ListItem = TORLATIX.ValvaRia.Business.ListItem;
using Column = TORLATIX.ValvaRia.Business.Column;
using Rating = TORLATIX.ValvaRia.Business.Rating;
using RatingObject = TORLATIX.ValvaRia.Business.RatingObject;
using RatingOverall = TORLATIX.ValvaRia.Business.RatingOverall;
using RatingParam = TORLATIX.ValvaRia.Business.RatingParam;


public partial class ObservationCatalogEditor : UserControl

{
    #region ' Methods '

    /// <summary>
    /// Save Catalog to a database
    /// </summary>
    /// <param name="targetDatabase">Database to store Catalog</param>
    /// <param name="fromExport">True if save from Export for check</param>
    /// <param name="ignoreTimeStamps">Whether to ignore TimeStamps</param>
    /// <returns>True if save was successfull, else false</returns>
    public bool SaveCatalog(CatalogDatabase targetDatabase, bool fromExport, bool ignoreTimeStamps)
    {
        // Bitmask of failed tables, one bit per table; for example, CATALOG and PARAM failing give
        // 4 | 4096 = 4100, and any non-zero value makes the method return false.
        int result = 0;

        // When either the catalog or the target is null, nothing is written and the method returns
        // true, since result is still 0.
        if ((this.CatalogBase != null) && (targetDatabase != null))
        {
            this.UpdateEditor(false);

            if (fromExport)
            {
                // Runs only for saves started from an export; a non-empty result is shown to the
                // user, and answering No returns false before any table is written.
                string check = this.CheckCatalogAndProfiles(targetDatabase);
                if (!string.IsNullOrEmpty(check))
                {
                    if (TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("Catalog and/or profile(s) with same primary key has different captions!\n" + check + "Save anyway?", "Catalog Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return false;
                }
            }

            // Parent tables come before the tables whose foreign-key columns point at them
            // (CATALOG before CLASS, CLASS before BASECODE, BASECODE before CHAREXT, PARAM before
            // PARAMX), so an inserted child finds its parent already committed; moving a table
            // earlier can make its inserts fail the foreign-key check.
            if (!this.SaveTable<CatVers>(targetDatabase, "CATVER", "VER_", "FindCatVersByPK", null, ignoreTimeStamps)) result |= 1;
            if (!this.SaveTable<CatTrash>(targetDatabase, "CATTRASH", "T_", "FindCatalogTrashByPK", null, ignoreTimeStamps)) result |= 2;
            if (!this.SaveTable<Catalog>(targetDatabase, "CATALOG", "CAT_", "FindCatalogByPK", null, ignoreTimeStamps)) result |= 4;
            if (!this.SaveTable<ParamType>(targetDatabase, "PT", "PT_", "FindParamTypeByPK", null, ignoreTimeStamps)) result |= 8;
            if (!this.SaveTable<CodeType>(targetDatabase, "CT", "CT_", "FindCodeTypeByPK", null, ignoreTimeStamps)) result |= 16;
            if (!this.SaveTable<CatPro>(targetDatabase, "CATPRO", "PRO_", "FindCatProByPK", null, ignoreTimeStamps)) result |= 32;
            if (!this.SaveTable<CpX>(targetDatabase, "CPX", "CPX_", "FindCpXByPK", null, ignoreTimeStamps)) result |= 64;
            if (!this.SaveTable<TORLATIX.ValvaRia.Business.ColumnType>(targetDatabase, "COLT", "COLT_", "FindColumnTypeByPK", null, ignoreTimeStamps)) result |= 128;
            if (!this.SaveTable<DataArrayType>(targetDatabase, "DAT", "DAT_", "FindDataArrayTypeByPK", null, ignoreTimeStamps)) result |= 256;
            if (!this.SaveTable<Class>(targetDatabase, "CLASS", "CLASS_", "FindClassByPK", null, ignoreTimeStamps)) result |= 512;
            if (!this.SaveTable<BaseCode>(targetDatabase, "BASECODE", "BC_", "FindBaseCodeByPK", null, ignoreTimeStamps)) result |= 1024;
            // CHAREXT rows are selected in ascending CE_CharExt_REF order, and a DataTable sort
            // puts DBNull first, so rows without a reference are written before rows that carry
            // one.
            if (!this.SaveTable<CharExt>(targetDatabase, "CHAREXT", "CE_", "FindCharExtByPK", "CE_CharExt_REF", ignoreTimeStamps)) result |= 2048;
            if (!this.SaveTable<Param>(targetDatabase, "PARAM", "PARAM_", "FindParamByPK", null, ignoreTimeStamps)) result |= 4096;
            if (!this.SaveTable<ListClass>(targetDatabase, "LC", "LC_", "FindListClassByPK", null, ignoreTimeStamps)) result |= 8192;
            if (!this.SaveTable<ListItem>(targetDatabase, "LIST", "LIST_", "FindListItemByPK", null, ignoreTimeStamps)) result |= 16384;
            if (!this.SaveTable<ParamX>(targetDatabase, "PARAMX", "PX_", "FindParamXByPK", null, ignoreTimeStamps)) result |= 32768;
            if (!this.SaveTable<Column>(targetDatabase, "COL", "COL_", "FindColumnByPK", null, ignoreTimeStamps)) result |= 65536;
            if (!this.SaveTable<ClX>(targetDatabase, "CLX", "CLX_", "FindClXByPK", null, ignoreTimeStamps)) result |= 131072;
            // ratings
            if (!this.SaveTable<Rating>(targetDatabase, "RATING", "RAT_", "FindRatingByPK", null, ignoreTimeStamps)) result |= 262144;
            // Rating tables are saved last among the content tables, after the objects they can
            // refer to.
            if (!this.SaveTable<RatingObject>(targetDatabase, "RATOBJ", "RAO_", "FindRatingObjectByPK", null, ignoreTimeStamps)) result |= 524288;
            if (!this.SaveTable<RatingOverall>(targetDatabase, "RATOVR", "RAV_", "FindRatingOverallByPK", null, ignoreTimeStamps)) result |= 1048576;
            if (!this.SaveTable<RatingParam>(targetDatabase, "RATPARAM", "RAP_", "FindRatingParamByPK", null, ignoreTimeStamps)) result |= 2097152;

            this.ShowProgress("", -1);

            this.UpdateDirectory(targetDatabase);

            // The log entry is created before CATLOG is saved below. That save always compares
            // timestamps (ignoreTimeStamps false), and its outcome is not added to result, so a
            // failed log save does not change the return value.
            if (m_loggingSave)
                if (result == 0)
                    editor_CreateLog(this, "Save [" + CatalogName + "]", "LOG", "OK!", "Catalog sucessfully saved!");
                else
                    editor_CreateLog(this, "Save [" + CatalogName + "]", "LOG", "ERR", "Catalog save failed or Catalog only partially saved!");
            // Logs to last position in Catalog
            this.SaveTable<CatLog>(targetDatabase, "CATLOG", "L_", "FindCatalogLogByPK", null, false);                                                            

            this.ShowProgress("", -1);
            // Raised with 0 after every completed save, whether or not all tables succeeded, and
            // only when a handler is attached.
            if (this.OnDirty != null)
            {
                this.OnDirty(this, 0);
            }
        }

        // True only when no SaveTable call above reported a failure.
        return (result == 0);
    }

    /// <summary>
    /// Save a part of a Catalog to a database
    /// </summary>
    /// <typeparam name="T">Type of DB summs to save</typeparam>
    /// <param name="targetDatabase">Database to store Catalog</param>
    /// <param name="table">Table name</param>
    /// <param name="prefix">Column prefix name</param>
    /// <param name="findPKMethod">Find by primary key method name</param>
    /// <param name="sourceSort">Sort expression for DataTable.Select()</param>
    /// <param name="ignoreTimeStamps">Whether to ignore TimeStamps</param>
    /// <returns>True if save was successfull, else false</returns>
    private bool SaveTable<T>(CatalogDatabase targetDatabase, string table, string prefix, string findPKMethod, string sourceSort = null, bool ignoreTimeStamps = false) where T : BaseObjects, new()

    {
        // Goes false on any failure, but only an exception ends the loop; failed properties or
        // commits let the remaining rows continue.
        bool result = true;
        BaseObjects item = null;
        DateTime sourceTimeStamp = DateTime.Now;
        DateTime targetTimeStamp = DateTime.Now;

        // Progress starts at 0 for this table and is always set to 100 at the end, even after an
        // exception.
        this.ShowProgress(table, 0);
        try
        {
            // Get find method
            MethodInfo findMethod = targetDatabase.GetType().GetMethod(findPKMethod);
            // The method is resolved by name on the runtime type of targetDatabase and invoked
            // with a single Guid; a missing name throws here, so the outer catch marks the table
            // failed before any row is touched.
            if (findMethod == null)
            {
                throw new Exception("Find primary key method [" + findPKMethod + "] not found!");
            }

            // Get propertys of table
            List<UniSchemaProperty> properties = DataDescriptor.SchemaWCCAT.GetSchemaObject(table).SchemaProperties.Where(t => t.Name.StartsWith(DataDescriptor.Instance.GetPropertyNamePrefix(table))).ToList();
            // Only schema properties whose names start with the table's property prefix from
            // DataDescriptor are copied later; if none match, the table fails before any row is
            // processed.
            if (properties?.Count <= 0)
            {
                throw new Exception("No columns found for table [" + table + "]!");
            }

            // Get version for LOGS
            Guid? version = null;
            // The current catalog's key is passed to every Delete call below; it stays null when
            // no catalog is current.
            if (m_currentCatalog != null) version = (Guid)m_currentCatalog["CAT_PK"];

            // Handle logs special
            int logFlag = 0;
            if (table == "CATLOG")
            {
                // Combined with the 1 or 2 passed to Delete below, so CATLOG deletions use 9 or 10
                // instead of 1 or 2.
                logFlag = 8;
            }

            // Handle CATPRO special (ignore deleted)
            string filter = null;
            if (table == "CATPRO")
            {
                // Profiles already marked deleted in the source are not selected, so they are
                // neither deleted nor updated in the target.
                filter = "PRO_Deleted Is Null";
            }

            // Get catalog table
            DataRow[] catalogTable = ((DataSet)this.CatalogBase).Tables[table].Select(filter, sourceSort);
            // An empty or fully filtered table writes nothing and leaves result true.
            if ((catalogTable != null) && (catalogTable.Length > 0))
            {
                // Progress advances by counter / steps; for example, 250 rows give steps = 3, and
                // fewer than 100 rows give steps = 1.
                int steps = ((catalogTable.Length < 100) ? 1 : ((catalogTable.Length + 99) / 100));
                int counter = 0;

                // Iterate catalog table
                foreach (DataRow row in catalogTable)
                {
                    // isDeleted comes from the source row, isFound says whether a target record
                    // was matched, and save says whether the row is written at all.
                    bool isDeleted;
                    bool isFound;
                    bool save;

                    // CATVER is special (ignore deleted)
                    if (table == "CATVER" || table == "CATTRASH")
                    {
                        isDeleted = false;
                    }
                    else
                    {
                        // Any non-null value in the prefixed Deleted column, for example
                        // PARAM_Deleted, counts as deleted.
                        isDeleted = row[prefix + "Deleted"] != DBNull.Value;
                    }

                    // Find record in database
                    Guid pk;
                    // A DBNull key becomes "" and fails to parse; the throw ends the whole table,
                    // while rows already committed stay in the target.
                    if (!Guid.TryParse(row[DataDescriptor.Instance.GetPropertyNamePrimaryKey(table)]?.ToString() ?? "", out pk))
                    {
                        result = false;
                        throw new Exception("Incorrect record, break!");
                    }
                    // The find method's result is cast to T, so it must return T or null.
                    item = (T)findMethod.Invoke(targetDatabase, new object[] { pk });

                    isFound = false;
                    save = true;

                    // Primary-key match: the row is written only when its timestamp is newer or
                    // timestamps are ignored.
                    if (BaseObjects.IsFound(item))
                    {
                        isFound = true;
                        // Check TimeStamp
                        if (!DateTime.TryParse(row[prefix + "TimeStamp"]?.ToString() ?? "", out sourceTimeStamp))
                        {
                            // An unparseable timestamp becomes the current time. If only the
                            // source fails to parse, it is later than a valid target stamp and the
                            // row is saved. If both fail, the target's Now is taken later, so
                            // source <= target and the row is skipped unless timestamps are
                            // ignored.
                            sourceTimeStamp = DateTime.Now;
                        }
                        if (!DateTime.TryParse(item[prefix + "TimeStamp"]?.ToString() ?? "", out targetTimeStamp))
                        {
                            targetTimeStamp = DateTime.Now;
                        }

                        // Equal timestamps count as not newer, so an unchanged row is skipped.
                        if (!ignoreTimeStamps && (sourceTimeStamp <= targetTimeStamp))
                        {
                            save = false;
                        }
                        else
                        {
                            // Object was deleted, undo this deletion
                            if (item.Deleted != null)
                            {
                                // A deleted target record is restored before writing, even when
                                // the source row is itself deleted; in that case the deletion
                                // branch below deletes it again.
                                targetDatabase.UndoDelete(item);
                            }
                        }

                    }
                    else
                    {
                        // Try to find by secondary key 
                        item = this.FindSecondaryKey(targetDatabase, table, row);
                        // Secondary-key match; tables with no case in FindSecondaryKey get null
                        // back and go straight to insertion.
                        if (BaseObjects.IsFound(item))
                        {
                            isFound = true;
                            // Check TimeStamp
                            if (!DateTime.TryParse(row[prefix + "TimeStamp"]?.ToString() ?? "", out sourceTimeStamp))
                            {
                                sourceTimeStamp = DateTime.Now;
                            }
                            if (!DateTime.TryParse(item[prefix + "TimeStamp"]?.ToString() ?? "", out targetTimeStamp))
                            {
                                targetTimeStamp = DateTime.Now;
                            }

                            if (!ignoreTimeStamps && (sourceTimeStamp <= targetTimeStamp))
                            {
                                save = false;
                            }
                            // Deleted in database but not in catalog: remove it from index and insert anew
                            else if (item.Deleted != null && !isDeleted)
                            {
                                // The target record matched by natural key is deleted but the
                                // source row is live: that record is deleted with flag 2, and
                                // isFound is cleared so the row is inserted as a new object under
                                // its own primary key.
                                isFound = false;
                                item.BypassValidation = true;
                                targetDatabase.Delete(item, 2, version);
                            }
                            else if (item.Deleted != null)
                            {
                                // Both sides deleted: nothing to write.
                                save = false;
                            }
                        }
                    }

                    if (save)
                    {
                        if (isDeleted)
                        {
                            // A deleted source row with no matching target writes nothing, but
                            // Commit below still runs.
                            if (isFound)
                            {
                                // With immediate deletion, flag 2 is used and the row is removed
                                // from CatalogBase. The loop walks the array returned by Select,
                                // not the Rows collection, so the removal does not change which
                                // rows are still visited. Otherwise flag 1 is used and the row
                                // stays.
                                if (m_deleteImmediately)
                                {
                                    item.BypassValidation = true;
                                    targetDatabase.Delete(item, 2 | logFlag, version);
                                    if (((DataSet)this.CatalogBase).Tables[table].Rows != null)
                                    {
                                        ((DataSet)this.CatalogBase).Tables[table].Rows.Remove(row);
                                    }
                                }
                                else
                                {
                                    targetDatabase.Delete(item, 1 | logFlag, version);
                                }
                            }
                        }
                        else
                        {
                            if (!isFound)
                            {
                                // A new record takes the source row's primary key, so later saves
                                // of the same catalog find it by primary key.
                                item = new T();
                                item.PrimaryKey = pk;
                            }

                            // When IsValid rejects the item, no properties are copied and nothing
                            // is inserted or updated, but Commit still runs.
                            if (BaseObjects.IsValid(item))
                            {
                                // DBNull becomes null. A property that fails to copy reports an
                                // error and marks the table failed, but the other properties are
                                // still copied and the record is still written.
                                foreach (UniSchemaProperty property in properties)
                                {
                                    if (!property.IsPrimaryKey)
                                    {
                                        try
                                        {
                                            object propertyValue = row[property.Name];
                                            if (propertyValue == DBNull.Value)
                                            {
                                                propertyValue = null;
                                            }
                                            item[property.Name] = propertyValue;
                                        }
                                        catch (Exception ex)
                                        {
                                            result = false;
                                            this.ShowError(ex, ObservationCatalogEditor.CLASS_NAME, "SaveTable<T>()");
                                        }
                                    }
                                }

                                // Set on every item right before Update or Insert.
                                item.BypassSortOrder = true;

                                if (isFound)
                                {
                                    targetDatabase.Update(item, 1);
                                }
                                else
                                {
                                    targetDatabase.Insert(item, 1);
                                }
                            }
                        }

                        // Commit every record change
                        targetDatabase.Commit(true, false);
                        // Each record is committed alone, so a failed commit rolls back only that
                        // record. A foreign-key insert conflict is rolled back without failing the
                        // table; any other failure is rolled back and also fails it.
                        if (!targetDatabase.CurrentState.Executed)
                        {// Ignore INSERT failed due to FK not exist, used for ratings where missing XS/... could be provisioned for usage in other parts   
                            if (!TORLATIX.Core.StringExtensions.ContainsCaseLess(targetDatabase.CurrentState.InnerException, "The INSERT statement conflicted with the FOREIGN KEY constraint"))
                            {
                                result = false;
                            }
                            // Undo latest commit
                            targetDatabase.Rollback();
                        }

                    }
                    // Counted for every row, including skipped ones; with 250 rows and steps 3,
                    // the last value here is 250 / 3 = 83 before the final 100.
                    this.ShowProgress(table, ++counter / (int)steps);
                }
            }
        }
        catch (Exception ex)
        {
            // Rows committed before the exception remain in the target.
            result = false;
            this.ShowError(ex, ObservationCatalogEditor.CLASS_NAME, "SaveTable<T>()");
        }

        this.ShowProgress(table, 100);

        return result;
    }

    /// <summary>
    /// Escape a value for use inside a quoted filter literal
    /// </summary>
    /// <param name="value">Value to escape</param>
    /// <returns>Escaped text</returns>
    private static string EscapeFilterValue(object value)
    {
        // Doubles single quotes so a value can sit inside a quoted literal, for example O'Neil
        // becomes O''Neil; null becomes an empty string.
        return (value?.ToString() ?? "").Replace("'", "''");
    }

    /// <summary>
    /// Find an secondary key for object with a given row
    /// </summary>
    /// <param name="targetDatabase">Database where to search</param>
    /// <param name="table">Table name</param>
    /// <param name="byRow">Row where to take criterias</param>
    /// <returns>null or found business object</returns>
    private BaseObjects FindSecondaryKey(CatalogDatabase targetDatabase, string table, DataRow byRow)
    {
        // Stays null when the table has no case here or the query returns nothing; when several
        // records match, the first one is used.
        BaseObjects result = null;
        string filter;

        // Table names are matched case-insensitively.
        switch (table.ToUpperInvariant())
        {
            case "CLASS":
                // Filters use the alias T0 and GUID'...' literals for key columns, such as
                // (T0.CLASS_Catalog_FK = GUID'...') AND (T0.CLASS_Item = 'text'); a class is
                // matched by its catalog and item text.
                filter = "(T0." + "CLASS_Catalog_FK = GUID'" + byRow["CLASS_Catalog_FK"] + "')";
                filter += " AND (T0." + "CLASS_Item" + " = '" + EscapeFilterValue(byRow["CLASS_Item"]) + "')";

                var classes = targetDatabase.CLASSES(filter, null);
                if ((classes != null) && (classes.Length != 0))
                {
                    // The typed result is converted to BaseObjects so SaveTable can handle all
                    // tables the same way.
                    result = targetDatabase.Cast(classes[0]);
                }
                break;

            case "BASECODE":
                // A base code is matched by its class and item text.
                filter = "(T0." + "BC_Class_FK = GUID'" + byRow["BC_Class_FK"] + "')";
                filter += " AND (T0." + "BC_Item" + " = '" + EscapeFilterValue(byRow["BC_Item"]) + "')";

                var baseCodes = targetDatabase.BASECODES(filter, null);
                if ((baseCodes != null) && (baseCodes.Length != 0))
                {
                    result = targetDatabase.Cast(baseCodes[0]);
                }
                break;

            case "CHAREXT":
                // A null reference needs "Is Null", because an equality test against null would
                // not match a target row whose reference is also null.
                if (byRow["CE_CharExt_REF"] == DBNull.Value)
                {
                    filter = "(T0." + "CE_BaseCode_FK = GUID'" + byRow["CE_BaseCode_FK"] + "') AND (T0." + "CE_CharExt_REF Is Null)";
                    filter += " AND (T0." + "CE_Item" + " = '" + EscapeFilterValue(byRow["CE_Item"]) + "')";
                }
                else
                {
                    filter = "(T0." + "CE_BaseCode_FK = GUID'" + byRow["CE_BaseCode_FK"] + "') AND (T0." + "CE_CharExt_REF = GUID'" + byRow["CE_CharExt_REF"] + "')";
                    filter += " AND (T0." + "CE_Item" + " = '" + EscapeFilterValue(byRow["CE_Item"]) + "')";
                }

                var charExts = targetDatabase.CHAREXTS(filter, null);
                if ((charExts != null) && (charExts.Length != 0))
                {
                    result = targetDatabase.Cast(charExts[0]);
                }
                break;

            case "PARAM":
                // A parameter is matched by catalog and placeholder plus prefix, unit and suffix.
                // Each of these is compared for equality or required to be null, so a parameter
                // without a unit matches only targets without a unit.
                filter = "(T0." + "PARAM_Catalog_FK = GUID'" + byRow["PARAM_Catalog_FK"] + "')";
                filter += " AND (T0." + "PARAM_Placeholder" + " = '" + EscapeFilterValue(byRow["PARAM_Placeholder"]) + "')";

                if (byRow["PARAM_Prefix"] != DBNull.Value)
                {
                    filter += " AND (T0." + "PARAM_Prefix" + " = '" + EscapeFilterValue(byRow["PARAM_Prefix"]) + "')";
                }
                else
                {
                    filter += " AND (T0." + "PARAM_Prefix" + " Is Null)";
                }

                if (byRow["PARAM_Unit"] != DBNull.Value)
                {
                    filter += " AND (T0." + "PARAM_Unit" + " = '" + EscapeFilterValue(byRow["PARAM_Unit"]) + "')";
                }
                else
                {
                    filter += " AND (T0." + "PARAM_Unit" + " Is Null)";
                }

                if (byRow["PARAM_Suffix"] != DBNull.Value)
                {
                    filter += " AND (T0." + "PARAM_Suffix" + " = '" + EscapeFilterValue(byRow["PARAM_Suffix"]) + "')";
                }
                else
                {
                    filter += " AND (T0." + "PARAM_Suffix" + " Is Null)";
                }

                var paramTypes = targetDatabase.PARAMS(filter, null);
                if ((paramTypes != null) && (paramTypes.Length != 0))
                {
                    result = targetDatabase.Cast(paramTypes[0]);
                }
                break;

            case "PARAMX":
                // A parameter link is matched by its parameter and by its base code and char
                // extension, each compared for equality or required to be null.
                filter = "(T0." + "PX_Param_FK = GUID'" + byRow["PX_Param_FK"] + "')";

                if (byRow["PX_BaseCode_FK"] != DBNull.Value)
                {
                    filter += " AND (T0." + "PX_BaseCode_FK = GUID'" + byRow["PX_BaseCode_FK"] + "')";
                }
                else
                {
                    filter += " AND (T0." + "PX_BaseCode_FK Is Null)";
                }

                if (byRow["PX_CharExt_FK"] != DBNull.Value)
                {
                    filter += " AND (T0." + "PX_CharExt_FK = GUID'" + byRow["PX_CharExt_FK"] + "')";
                }
                else
                {
                    filter += " AND (T0." + "PX_CharExt_FK Is Null)";
                }


                var paramXs = targetDatabase.PARAMXS(filter, null);
                if ((paramXs != null) && (paramXs.Length != 0))
                {
                    result = targetDatabase.Cast(paramXs[0]);
                }
                break;

            case "PT":
                // Numeric flags are placed unquoted. Parameter types are matched by type flag
                // alone, regardless of catalog.
                filter = "(T0." + "PT_TypeFlag" + " = " + byRow["PT_TypeFlag"] + ")";

                var paramTypess = targetDatabase.PARAMTYPES(filter, null);
                if ((paramTypess != null) && (paramTypess.Length != 0))
                {
                    result = targetDatabase.Cast(paramTypess[0]);
                }
                break;

            case "CPX":
                // A catalog-profile link is matched by its catalog and profile pair.
                filter = "(T0." + "CPX_Catalog_FK = GUID'" + byRow["CPX_Catalog_FK"] + "')";
                filter += " AND (T0." + "CPX_Profile_FK = GUID'" + byRow["CPX_Profile_FK"] + "')";

                var cpXs = targetDatabase.CPXS(filter, null);
                if ((cpXs != null) && (cpXs.Length != 0))
                {
                    result = targetDatabase.Cast(cpXs[0]);
                }
                break;

            case "CT":
                // Code types are matched by catalog and numeric type flag.
                filter = "(T0." + "CT_Catalog_FK = GUID'" + byRow["CT_Catalog_FK"] + "')";
                filter += " AND (T0." + "CT_TypeFlag" + " = " + byRow["CT_TypeFlag"] + ")";

                var codeTypes = targetDatabase.CODETYPES(filter, null);
                if ((codeTypes != null) && (codeTypes.Length != 0))
                {
                    result = targetDatabase.Cast(codeTypes[0]);
                }
                break;

            case "DAT":
                // Data array types are matched by their numeric type alone.
                filter = "(T0." + "DAT_Type" + " = " + byRow["DAT_Type"] + ")";

                var dataArrayTypes = targetDatabase.DATAARRAYTYPES(filter, null);
                if ((dataArrayTypes != null) && (dataArrayTypes.Length != 0))
                {
                    result = targetDatabase.Cast(dataArrayTypes[0]);
                }
                break;

            case "COL":
                // Columns are matched by profile, numeric data array type and column ID text.
                filter = "(T0." + "COL_Profile_FK = GUID'" + byRow["COL_Profile_FK"] + "')";
                filter += " AND (T0." + "COL_DataArrayType" + " = " + byRow["COL_DataArrayType"] + ")";
                filter += " AND (T0." + "COL_Column_ID" + " = '" + EscapeFilterValue(byRow["COL_Column_ID"]) + "')";

                var columns = targetDatabase.COLUMNS(filter, null);
                if ((columns != null) && (columns.Length != 0))
                {
                    result = targetDatabase.Cast(columns[0]);
                }
                break;

            case "LC":
                // List classes are matched by profile and class ID text.
                filter = "(T0." + "LC_Profile_FK = GUID'" + byRow["LC_Profile_FK"] + "')";
                filter += " AND (T0." + "LC_Class_ID" + " = '" + EscapeFilterValue(byRow["LC_Class_ID"]) + "')";

                var listClasses = targetDatabase.LISTCLASSES(filter, null);
                if ((listClasses != null) && (listClasses.Length != 0))
                {
                    result = targetDatabase.Cast(listClasses[0]);
                }
                break;

            case "LIST":
                filter = "(T0." + "LIST_Class_FK = GUID'" + byRow["LIST_Class_FK"] + "')";
                filter += " AND (T0." + "LIST_Caption" + " = '" + EscapeFilterValue(byRow["LIST_Caption"]) + "')";

                // DBNull plus "" is "", so a null or empty item drops this condition and the item
                // is matched by class and caption only.
                if ((byRow["LIST_Item"]+"" != "")) 
                {
                    filter += " AND (T0." + "LIST_Item" + " = '" + EscapeFilterValue(byRow["LIST_Item"]) + "')";
                }

                var listItems = targetDatabase.LISTITEMS(filter, null);
                if ((listItems != null) && (listItems.Length != 0))
                {
                    result = targetDatabase.Cast(listItems[0]);
                }
                break;
        }

        return result;
    }

    /// <summary>
    /// Export Catalog to a DataSet
    /// </summary>
    /// <param name="targetDataSet">DataSet to store Catalog</param>
    /// <param name="version">Catalog version</param>
    /// <param name="catalogName">Catalog name</param>
    /// <param name="encrypt">True for encryption</param>
    /// <param name="quickSave"></param>
    /// <param name="silent"></param>
    /// <returns>True if save was successfull, else false</returns>
    public bool ExportCatalog(DataSet targetDataSet, int version, out string catalogName, bool encrypt = true, bool quickSave = false, bool silent = false)
    {
        // Uses the same bit values as SaveCatalog; no table here sets 2.
        int result = 0;
        // Stays null when the guard below fails.
        catalogName = null;

        if ((this.CatalogBase != null) && (targetDataSet != null))
        {
            // Silent exports skip the editor update.
            if (silent==false)
            {
                this.UpdateEditor(quickSave);
            }

            int count = 0;
            // Each token is replaced by the row count of its table in targetDataSet after that
            // table's export; for example, 12 CLASS rows turn "CLS=@CLS;" into "CLS=12;". CATVER,
            // CATALOG, CATPRO and PARAM have no token.
            string check = "CPX=@CPX;CT_=@CT_;DAT=@DAT;CLS=@CLS;BC_=@BC_;CE_=@CE_;PX_=@PX_;LC_=@LC_;LST=@LST;COL=@COL;ED_=@ED_;CLX=@CLX;RAT=@RAT;PT_=@PT_;CLT=@CLT;";
            // new ratings            
            if (version > 3)
            {
                // For version 3 or lower, the RAO, RAV and RAP tokens are absent, so their
                // replacements below do nothing, although the rating tables are still exported.
                check += "RAO=@RAO;RAV=@RAV;RAP=@RAP;";
                // add column for enhanced check
                targetDataSet.Tables["CATALOG"].Columns.Add(new DataColumn("CAT_Check", typeof(string)));
                // Adding the column requires that CATALOG does not already have CAT_Check.
                // Encryption is switched off for every table and for the check text. For version 3
                // or lower, CATALOG must already contain a CAT_Check column for the assignment
                // below.
                encrypt = false;
            }
            
            // Same table order and bit values as SaveCatalog, without CATTRASH.
            if (!this.ExportTable(targetDataSet, "CATVER", encrypt, out count)) result |= 1;    // only CATVER
            if (!this.ExportTable(targetDataSet, "CATALOG", encrypt, out count)) result |= 4;   // only CATALOG
            if (!this.ExportTable(targetDataSet, "PT", encrypt, out count)) result |= 8;                // only PT
            // Counts are taken from targetDataSet.Tables, so any rows the DataSet already held are
            // included.
            check = check.Replace("@PT_", targetDataSet.Tables["PT"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "CT", encrypt, out count)) result |= 16;                // only CT
            check = check.Replace("@CT_", targetDataSet.Tables["CT"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "CATPRO", encrypt, out count)) result |= 32;              // only CP
            if (!this.ExportTable(targetDataSet, "CPX", encrypt, out count)) result |= 64; // only CPX
            check = check.Replace("@CPX", targetDataSet.Tables["CPX"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "COLT", encrypt, out count)) result |= 128;            // only CLT
            check = check.Replace("@CLT", targetDataSet.Tables["COLT"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "DAT", encrypt, out count)) result |= 256;          // only DAT
            check = check.Replace("@DAT", targetDataSet.Tables["DAT"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "CLASS", encrypt, out count)) result |= 512;                // only CLS
            check = check.Replace("@CLS", targetDataSet.Tables["CLASS"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "BASECODE", encrypt, out count)) result |= 1024;          // only BC
            check = check.Replace("@BC_", targetDataSet.Tables["BASECODE"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "CHAREXT", encrypt, out count, "CE_CharExt_REF")) result |= 2048;       // only CE
            check = check.Replace("@CE_", targetDataSet.Tables["CHAREXT"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "PARAM", encrypt, out count)) result |= 4096;                // only PARAM
            if (!this.ExportTable(targetDataSet, "LC", encrypt, out count)) result |= 8192;               // only LC
            check = check.Replace("@LC_", targetDataSet.Tables["LC"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "LIST", encrypt, out count)) result |= 16384;             // only LIST
            check = check.Replace("@LST", targetDataSet.Tables["LIST"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "PARAMX", encrypt, out count)) result |= 32768;             // only PX
            check = check.Replace("@PX_", targetDataSet.Tables["PARAMX"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "COL", encrypt, out count)) result |= 65536;                  // only COL
            check = check.Replace("@COL", targetDataSet.Tables["COL"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "CLX", encrypt, out count)) result |= 131072;                 // only CLX
            check = check.Replace("@CLX", targetDataSet.Tables["CLX"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "RATING", encrypt, out count)) result |= 262144;                 // only RATING
            check = check.Replace("@RAT", targetDataSet.Tables["RATING"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "RATOBJ", encrypt, out count)) result |= 524288;                 // only RATOBJ
            check = check.Replace("@RAO", targetDataSet.Tables["RATOBJ"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "RATOVR", encrypt, out count)) result |= 1048576;                 // only RATOVR
            check = check.Replace("@RAV", targetDataSet.Tables["RATOVR"].Rows.Count + "");
            if (!this.ExportTable(targetDataSet, "RATPARAM", encrypt, out count)) result |= 2097152;                 // only RATPARAM
            check = check.Replace("@RAP", targetDataSet.Tables["RATPARAM"].Rows.Count + "");
            
            
            this.ShowProgress("", -1);

            // This token has no table and is always 0.
            check = check.Replace("@ED_", "0");
            if (encrypt)
            {
                // Requires at least one row in CATALOG; only the first row receives the check.
                targetDataSet.Tables["CATALOG"].Rows[0]["CAT_Check"] = CatalogCrypto.EnCrypt(check);
            }
            else
            {
                targetDataSet.Tables["CATALOG"].Rows[0]["CAT_Check"] = check;
            }
            // Marks the CATALOG rows unchanged, so the CAT_Check assignment is not left as a
            // pending modification.
            targetDataSet.Tables["CATALOG"].AcceptChanges();

            if (silent==false)
            {
                this.ShowProgress("", -1);
            }

            // Logged only when export logging is on and the export is not silent.
            if (m_loggingExports && !silent)
                if (result == 0)
                    editor_CreateLog(this, "Export [" + CatalogName + "]", "LOG", "OK!", "XML Catalog successfully exported!");
                else
                    editor_CreateLog(this, "Export [" + CatalogName + "]", "LOG", "ERR", "Catalog export failed or Catalog only partially exported!");

                

            // Set whenever the guard passes, even when some tables failed.
            catalogName = this.CatalogName;
        }

        // True only when every ExportTable call succeeded.
        return (result == 0); 
    }
    #endregion

}
