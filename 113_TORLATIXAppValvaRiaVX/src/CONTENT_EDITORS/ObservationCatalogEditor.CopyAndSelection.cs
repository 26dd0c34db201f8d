/*
 * Copies rows of the catalog DataSet (CatalogBase) together with their child rows, and keeps this
 * control's editor panels in step with the row selected in each. Every copy routine clones a row's
 * values, gives it a new Guid key, points its foreign keys at the target parents, prefixes its
 * label with "Copy of ", stamps it, adds and accepts it, and then calls the next routine for each
 * undeleted child. Failures are counted in m_copyErrCounter instead of being thrown. The
 * OnCurrentChanged handlers store the chosen row in an m_current… field and requery the
 * initialized child editors, and RequeryObsParam points the parameter editor at the deepest
 * selected code level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ctr=TORLATIX.Core.CoreLib;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.DialogHelper;
using TORLATIX.ValvaRia.Unfolding.UI;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Standards;
using System.Windows;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : UserControl
    {
        /// <summary>
        /// Duplicates a list class under the given profile, then duplicates every undeleted list
        /// item of the original under the copy; if either argument is null, nothing happens.
        /// Example: class "K7" copied to profile P gets a new LC_PK and LC_Profile_FK = P's PRO_PK,
        /// and "Copy of K7" is handed to ctr.ToString with 50 for its ID.
        /// </summary>
        private void CopyListClass(DataRow listClass, DataRow profile)
        {
            if (listClass != null && profile != null)
            {
                ShowProgress("Copy List Class...", 0);

                try
                {
                    // The original key is kept so the original's children can be found, because
                    // the copy is about to get a fresh key.
                    object oldPk = listClass["LC_PK"];
                    object newPk = Guid.NewGuid();

                    DataRow newListClass = CatalogBase.Tables["LC"].NewRow();
                    // Starting from a cloned value array carries every column over; the lines
                    // below overwrite only the key, the parent link, the label and the time stamp.
                    newListClass.ItemArray = (object[])listClass.ItemArray.Clone();

                    newListClass["LC_PK"] = newPk;
                    newListClass["LC_Profile_FK"] = profile["PRO_PK"];
                    newListClass["LC_Class_ID"] = ctr.ToString("Copy of " + listClass["LC_Class_ID"], 50);
                    // Each copy routine takes its stamp from the editor that shows its own table;
                    // here that is the list-class editor.
                    newListClass["LC_TimeStamp"] = editorListClass.TimeStamp();

                    CatalogBase.Tables["LC"].Rows.Add(newListClass);
                    // Calling AcceptChanges right after Add leaves the new row in the Unchanged
                    // state rather than Added, and the same happens after every insert in this
                    // file.
                    CatalogBase.Tables["LC"].AcceptChanges();

                    // Children are looked up by the old key, so the copies made in the loop, which
                    // carry the new key, are never picked up again; rows with LIST_Deleted set are
                    // not copied.
                    DataRow[] oldChildren = CatalogBase.Tables["LIST"].Select("(LIST_Class_FK = '" + oldPk + "') AND (LIST_Deleted Is Null)");

                    foreach (DataRow oldChild in oldChildren)
                    {
                        // Each child copy has its own try and counter, so one failed item does not
                        // stop the rest.
                        CopyListItem(oldChild, newListClass);
                    }
                }
                catch (Exception)
                {
                    // Rows added before the exception stay in the table; here the count is the
                    // only trace of the failure.
                    m_copyErrCounter++;
                }
                // This runs after the catch as well, so the progress text is cleared whether or
                // not the copy failed.
                ShowProgress("", -1);
            }
        }
        /// <summary>
        /// Duplicates one list item into the given list class: it gets a new LIST_PK, its
        /// LIST_Class_FK is set to that class's LC_PK, and "Copy of " plus the old caption is
        /// handed to ctr.ToString with 255. CopyListClass calls it for each child; a null argument
        /// makes it do nothing.
        /// </summary>
        private void CopyListItem(DataRow listItem, DataRow listClass)
        {
            if (listItem != null && listClass != null)
            {
                ShowProgress("Copy List Item...", 0);

                try
                {
                    object oldPk = listItem["LIST_PK"];
                    object newPk = Guid.NewGuid();

                    DataRow newListItem = CatalogBase.Tables["LIST"].NewRow();
                    newListItem.ItemArray = (object[])listItem.ItemArray.Clone();

                    newListItem["LIST_PK"] = newPk;
                    newListItem["LIST_Class_FK"] = listClass["LC_PK"];
                    newListItem["LIST_Caption"] = ctr.ToString("Copy of " + listItem["LIST_Caption"], 255);
                    newListItem["LIST_TimeStamp"] = editorListItem.TimeStamp();

                    CatalogBase.Tables["LIST"].Rows.Add(newListItem);
                    CatalogBase.Tables["LIST"].AcceptChanges();
                }
                catch (Exception)
                {
                    m_copyErrCounter++;
                }
                ShowProgress("", -1);
            }
        }
        /// <summary>
        /// Duplicates a single column row into a profile. Unlike the class copies, it has no child
        /// rows to follow, so the work ends with the Add. The ID becomes "Copy of " plus the old
        /// COL_Column_ID, handed to ctr.ToString with 50.
        /// </summary>
        private void CopyColumn(DataRow column, DataRow profile)
        {
            if (column != null && profile != null)
            {
                ShowProgress("Copy Column...", 0);

                try
                {
                    object oldPk = column["COL_PK"];
                    object newPk = Guid.NewGuid();

                    DataRow newColumn = CatalogBase.Tables["COL"].NewRow();
                    newColumn.ItemArray = (object[])column.ItemArray.Clone();

                    newColumn["COL_PK"] = newPk;
                    newColumn["COL_Profile_FK"] = profile["PRO_PK"];
                    newColumn["COL_Column_ID"] = ctr.ToString("Copy of " + column["COL_Column_ID"], 50);
                    newColumn["COL_TimeStamp"] = editorColumn.TimeStamp();

                    CatalogBase.Tables["COL"].Rows.Add(newColumn);
                    CatalogBase.Tables["COL"].AcceptChanges();
                }
                catch (Exception)
                {
                    m_copyErrCounter++;
                }
                ShowProgress("", -1);
            }
        }

        /// <summary>
        /// Top of the deepest copy chain: the code class, then its base codes, each base code's
        /// parameters and extensions, and each extension's parameters and second-level extensions.
        /// The new class row gets CLASS_Catalog_FK from the target catalog, and that catalog row is
        /// passed down so every copied row below is tied to it too.
        /// </summary>
        private void CopyCodeClass(DataRow codeClass, DataRow catalog)
        {
            if (codeClass != null && catalog != null)
            {
                ShowProgress("Copy Code Class...", 0);

                try
                {
                    object oldPk = codeClass["CLASS_PK"];
                    object newPk = Guid.NewGuid();

                    DataRow newCodeClass = CatalogBase.Tables["CLASS"].NewRow();
                    newCodeClass.ItemArray = (object[])codeClass.ItemArray.Clone();

                    newCodeClass["CLASS_PK"] = newPk;
                    newCodeClass["CLASS_Catalog_FK"] = catalog["CAT_PK"];
                    newCodeClass["CLASS_Item"] = ctr.ToString("Copy of " + codeClass["CLASS_Item"], 100);
                    newCodeClass["CLASS_TimeStamp"] = editorObsClass.TimeStamp();

                    CatalogBase.Tables["CLASS"].Rows.Add(newCodeClass);
                    CatalogBase.Tables["CLASS"].AcceptChanges();

                    // Same pattern as the list-class copy: rows are matched on the old key, and
                    // only those with BC_Deleted empty are taken.
                    DataRow[] oldChildren = CatalogBase.Tables["BASECODE"].Select("(BC_Class_FK = '" + oldPk + "') AND (BC_Deleted Is Null)");

                    foreach (DataRow oldChild in oldChildren)
                    {
                        // The new class row is passed as the parent, so the copied base codes hang
                        // under the copy rather than under the original.
                        CopyBaseCode(oldChild, newCodeClass, catalog);
                    }
                }
                catch (Exception)
                {
                    m_copyErrCounter++;
                }
                ShowProgress("", -1);
            }
        }
        /// <summary>
        /// Copies one base code under a new code class and catalog, then its own parameters, then
        /// its first-level extensions. Both BC_Class_FK and BC_Catalog_FK are reset, so a base code
        /// copied into another catalog no longer points at the old one.
        /// </summary>
        private void CopyBaseCode(DataRow baseCode, DataRow codeClass, DataRow catalog)
        {
            if (baseCode != null && codeClass != null && catalog != null)
            {
                ShowProgress("Copy Base Code...", 0);

                try
                {
                    object oldPk = baseCode["BC_PK"];
                    object newPk = Guid.NewGuid();

                    DataRow newBaseCode = CatalogBase.Tables["BASECODE"].NewRow();
                    newBaseCode.ItemArray = (object[])baseCode.ItemArray.Clone();

                    newBaseCode["BC_PK"] = newPk;
                    newBaseCode["BC_Class_FK"] = codeClass["CLASS_PK"];
                    newBaseCode["BC_Catalog_FK"] = catalog["CAT_PK"];
                    newBaseCode["BC_Item"] = ctr.ToString("Copy of " + baseCode["BC_Item"], 100);
                    newBaseCode["BC_TimeStamp"] = editorObsBC.TimeStamp();

                    CatalogBase.Tables["BASECODE"].Rows.Add(newBaseCode);
                    CatalogBase.Tables["BASECODE"].AcceptChanges();

                    // Both the original and the new row are passed: parameters are looked up by
                    // the original key and attached to the new one.
                    CopyBaseCodeParam(baseCode, newBaseCode, catalog);

                    // The CE_CharExt_REF Is Null condition keeps second-level extensions, which
                    // carry the same base-code key, out of this loop. They are copied through
                    // CopyExtension1 under their new first-level parent.
                    DataRow[] oldChildren = CatalogBase.Tables["CHAREXT"].Select("(CE_BaseCode_FK = '" + oldPk + "') AND (CE_CharExt_REF Is Null) AND (CE_Deleted Is Null)");

                    foreach (DataRow oldChild in oldChildren)
                    {
                        CopyExtension1(oldChild, newBaseCode, catalog);
                    }
                }
                catch (Exception)
                {
                    m_copyErrCounter++;
                }
                ShowProgress("", -1);
            }
        }
        /// <summary>
        /// Copies a first-level extension (a CHAREXT row with no CE_CharExt_REF) under a new base
        /// code, then its parameters, then the second-level extensions that refer to it. Both
        /// levels live in the CHAREXT table and are told apart by CE_CharExt_REF.
        /// </summary>
        private void CopyExtension1(DataRow extension1, DataRow baseCode, DataRow catalog)
        {
            if (extension1 != null && baseCode != null && catalog != null)
            {
                ShowProgress("Copy Extension 1...", 0);

                try
                {
                    object oldPk = extension1["CE_PK"];
                    object newPk = Guid.NewGuid();

                    DataRow newExtension1 = CatalogBase.Tables["CHAREXT"].NewRow();
                    newExtension1.ItemArray = (object[])extension1.ItemArray.Clone();

                    newExtension1["CE_PK"] = newPk;
                    newExtension1["CE_BaseCode_FK"] = baseCode["BC_PK"];
                    newExtension1["CE_Catalog_FK"] = catalog["CAT_PK"];
                    newExtension1["CE_Item"] = ctr.ToString("Copy of " + extension1["CE_Item"], 100);
                    newExtension1["CE_TimeStamp"] = editorObsExt1.TimeStamp();

                    CatalogBase.Tables["CHAREXT"].Rows.Add(newExtension1);
                    CatalogBase.Tables["CHAREXT"].AcceptChanges();

                    CopyCharExtParam(extension1, newExtension1, catalog);

                    // Children of a first-level extension are rows whose CE_CharExt_REF holds its
                    // old key. The loop reads this array as it was taken here, so copies added
                    // during the loop are not visited.
                    DataRow[] oldChildren = CatalogBase.Tables["CHAREXT"].Select("(CE_CharExt_REF = '" + oldPk + "') AND (CE_Deleted Is Null)");

                    foreach (DataRow oldChild in oldChildren)
                    {
                        // Both the new first-level row and the new base code are passed, because a
                        // second-level row stores a link to each.
                        CopyExtension2(oldChild, newExtension1, baseCode, catalog);
                    }
                }
                catch (Exception)
                {
                    m_copyErrCounter++;
                }
                ShowProgress("", -1);
            }
        }
        /// <summary>
        /// Copies a second-level extension, the end of the chain. CE_CharExt_REF is set to the new
        /// first-level row, CE_BaseCode_FK to the new base code and CE_Catalog_FK to the catalog,
        /// and then its parameters are copied. It does not look for further levels.
        /// </summary>
        private void CopyExtension2(DataRow extension2, DataRow extension1, DataRow baseCode, DataRow catalog)
        {
            if (extension2 != null && extension1 != null && baseCode != null && catalog != null)
            {
                ShowProgress("Copy Extension 2...", 0);

                try
                {
                    object oldPk = extension2["CE_PK"];
                    object newPk = Guid.NewGuid();

                    DataRow newExtension2 = CatalogBase.Tables["CHAREXT"].NewRow();
                    newExtension2.ItemArray = (object[])extension2.ItemArray.Clone();

                    newExtension2["CE_PK"] = newPk;
                    newExtension2["CE_CharExt_REF"] = extension1["CE_PK"];
                    newExtension2["CE_BaseCode_FK"] = baseCode["BC_PK"];
                    newExtension2["CE_Catalog_FK"] = catalog["CAT_PK"];
                    newExtension2["CE_Item"] = ctr.ToString("Copy of " + extension2["CE_Item"], 100);
                    newExtension2["CE_TimeStamp"] = editorObsExt2.TimeStamp();

                    CatalogBase.Tables["CHAREXT"].Rows.Add(newExtension2);
                    CatalogBase.Tables["CHAREXT"].AcceptChanges();

                    CopyCharExtParam(extension2, newExtension2, catalog);
                }
                catch (Exception)
                {
                    m_copyErrCounter++;
                }
                ShowProgress("", -1);
            }
        }

        /// <summary>
        /// Copies every undeleted PARAMX row attached to the original base code and attaches each
        /// copy to the new one. Unlike the other routines, it keeps each parameter's text fields as
        /// they are; only the key, the two owner links and the stamp change. A base code with no
        /// parameters leaves the table untouched.
        /// </summary>
        private void CopyBaseCodeParam(DataRow oldBaseCode, DataRow newBaseCode, DataRow catalog)
        {
            if (oldBaseCode != null && newBaseCode != null && catalog != null)
            {
                ShowProgress("Copy Parameter...", 0);

                try
                {
                    DataRow[] oldParams = CatalogBase.Tables["PARAMX"].Select("(PX_BaseCode_FK = '" + oldBaseCode["BC_PK"] + "') AND (PX_Deleted Is Null)");

                    if (oldParams != null && oldParams.Length > 0)
                    {
                        foreach (DataRow oldParam in oldParams)
                        {
                            DataRow newParam = CatalogBase.Tables["PARAMX"].NewRow();
                            newParam.ItemArray = (object[])oldParam.ItemArray.Clone();

                            newParam["PX_PK"] = Guid.NewGuid();
                            newParam["PX_BaseCode_FK"] = newBaseCode["BC_PK"];
                            // A parameter owned by a base code has no extension link, so
                            // PX_CharExt_FK is cleared even if the source row had one set.
                            newParam["PX_CharExt_FK"] = DBNull.Value;
                            newParam["PX_TimeStamp"] = editorObsParam.TimeStamp();

                            CatalogBase.Tables["PARAMX"].Rows.Add(newParam);
                            // Changes are accepted per row inside the loop. Because the try wraps
                            // the whole loop, an exception on one row skips all the remaining
                            // ones.
                            CatalogBase.Tables["PARAMX"].AcceptChanges();
                        }
                    }
                }
                catch (Exception)
                {
                    m_copyErrCounter++;
                }
                ShowProgress("", -1);
            }
        }
        /// <summary>
        /// Mirror of CopyBaseCodeParam for extensions of either level. Parameters are found by the
        /// old CE_PK, linked to the new extension through PX_CharExt_FK, and their base-code link
        /// is cleared.
        /// </summary>
        private void CopyCharExtParam(DataRow oldExtension, DataRow newExtension, DataRow catalog)
        {
            if (oldExtension != null && newExtension != null && catalog != null)
            {
                ShowProgress("Copy Parameter...", 0);

                try
                {
                    DataRow[] oldParams = CatalogBase.Tables["PARAMX"].Select("(PX_CharExt_FK = '" + oldExtension["CE_PK"] + "') AND (PX_Deleted Is Null)");

                    if (oldParams != null && oldParams.Length > 0)
                    {
                        foreach (DataRow oldParam in oldParams)
                        {
                            DataRow newParam = CatalogBase.Tables["PARAMX"].NewRow();
                            newParam.ItemArray = (object[])oldParam.ItemArray.Clone();

                            newParam["PX_PK"] = Guid.NewGuid();
                            newParam["PX_BaseCode_FK"] = DBNull.Value;
                            newParam["PX_CharExt_FK"] = newExtension["CE_PK"];
                            newParam["PX_TimeStamp"] = editorObsParam.TimeStamp();

                            CatalogBase.Tables["PARAMX"].Rows.Add(newParam);
                            CatalogBase.Tables["PARAMX"].AcceptChanges();
                        }
                    }
                }
                catch (Exception)
                {
                    m_copyErrCounter++;
                }
                ShowProgress("", -1);
            }
        }

        /// <summary>
        /// Lets the user attach parameters to the selected row of one code level. from picks the
        /// level: 1 is base code, 2 is first-level extension, 3 is second-level extension; any
        /// other value leaves currentParent null, and the method returns without showing anything.
        /// The selected row's key becomes the value of the matching PARAMX foreign key,
        /// PX_BaseCode_FK or PX_CharExt_FK.
        /// </summary>
        private void AddParam(int from)
        {
            BaseCatalogEditor editor = null;
            string foreignName = null;

            object currentParent = null;
            object currentPK = null;
            DataTable paramX;

            switch (from)
            {
                case 1: //Base Code
                    editor = editorObsBC;
                    foreignName = "PX_BaseCode_FK";
                    currentParent = editorObsBC.CurrentRow["BC_PK"];
                    break;
                case 2: //Extension 1
                    editor = editorObsExt1;
                    foreignName = "PX_CharExt_FK";
                    currentParent = editorObsExt1.CurrentRow["CE_PK"];
                    break;
                case 3: //Extension 2
                    editor = editorObsExt2;
                    foreignName = "PX_CharExt_FK";
                    currentParent = editorObsExt2.CurrentRow["CE_PK"];
                    break;
            }
            if (currentParent != null)
            {
                try
                {
                    // Example: for a base code with key K, the filter reads (PX_BaseCode_FK = 'K')
                    // AND (PX_Deleted Is Null).
                    string filterExpr = "(" + foreignName + " = '" + currentParent + "') AND (PX_Deleted Is Null)";

                    // These are the placeholders already used by this parent's parameters; they
                    // are kept out of the list offered in the dialog.
                    List<string> usedPlaceholder = ((System.Data.DataSet)CatalogBase).Tables["PARAMX"].Select(filterExpr).Select(x => x.Field<string>("PARAM_Placeholder")).ToList();

                    // Clone copies only the schema of PARAM, so paramX starts empty and is filled
                    // with the rows that may still be chosen.
                    paramX = CatalogBase.Tables["PARAM"].Clone();

                    foreach (DataRow row in CatalogBase.Tables["PARAM"].Select("PARAM_Deleted Is Null"))
                    {
                        string placeholder = row.Field<string>("PARAM_Placeholder");
                        bool ignoreIfExists = false;

                        // Rows with no PARAM_TypeFlags column or value count as unflagged and are
                        // offered only while their placeholder is unused.
                        if (paramX.Columns.Contains("PARAM_TypeFlags") && !row.IsNull("PARAM_TypeFlags"))
                        {
                            ParamTypeFlag flags = (ParamTypeFlag)row.Field<long>("PARAM_TypeFlags");

                            // für Box13-14 (CD-BoxID) darf der Placeholder 2x in Tabelle PARAMX vorkommen, 
                            // muss aber auch 2x in der Tabelle PARAM angelegt werden! Dafür gibt es die ParamTypeFlags
                            ignoreIfExists = flags.HasFlag(ParamTypeFlag.FilterExtra_1);
                            ignoreIfExists = ignoreIfExists || flags.HasFlag(ParamTypeFlag.FilterExtra_2);
                        }
                        // Example: if this parent already uses placeholders A and B, and PARAM
                        // holds A, B and C, only C is offered, plus A or B if its flags carry
                        // FilterExtra_1 or FilterExtra_2.
                        if ((!usedPlaceholder.Contains(placeholder)) || ignoreIfExists)
                        {
                            paramX.ImportRow(row);
                        }
                    }
                }
                catch
                {
                    // If building the filtered list throws, the dialog is given the DataSet's
                    // PARAMX table instead.
                    paramX = ((System.Data.DataSet)CatalogBase).Tables["PARAMX"];
                }


                using (CatalogEditorAddParameter paramDialog = new CatalogEditorAddParameter("Catalog Editor - Add Parameter"))
                {
                    paramDialog.CurrentCatalog = m_currentCatalog;
                    paramDialog.ParameterTable = paramX;
                    paramDialog.ParameterColumns = m_paramXCols;

                    // Nothing is written unless the dialog returns OK with a NewParameters list
                    // that is not null and not empty.
                    if (paramDialog.ShowDialog(default(ShowMode), default(PresetMode), ProgramConfig) == DialogResult.OK && paramDialog.NewParameters != null)
                    {
                        if (paramDialog.NewParameters.Count > 0)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            foreach (List<CatalogColumn> newRow in paramDialog.NewParameters)
                            {
                                // Each new parameter arrives as a list of name/value columns. Its
                                // foreign-key entry is overwritten with the selected row's key, so
                                // the row lands under that parent whatever the dialog filled in.
                                newRow.Where(r => r.Name == foreignName).FirstOrDefault().Value = currentParent;
                                DataRow saveRow = CatalogBase.Tables["PARAMX"].NewRow();

                                foreach (CatalogColumn column in newRow)
                                {
                                    // Columns whose value is null are skipped, so those fields
                                    // keep the defaults from NewRow.
                                    if (column.Value != null)
                                    {
                                        saveRow[column.Name] = column.Value;
                                    }
                                }
                                saveRow["PX_TimeStamp"] = editorObsParam.TimeStamp();
                                // This is overwritten on each pass. After the loop it holds the
                                // key of the last row added, and that row is then selected in the
                                // parameter editor.
                                currentPK = saveRow["PX_PK"];

                                ((System.Data.DataSet)CatalogBase).Tables["PARAMX"].Rows.Add(saveRow);
                                ((System.Data.DataSet)CatalogBase).Tables["PARAMX"].AcceptChanges();

                                // With m_autoAppendPH set, each added placeholder is appended
                                // after a space through editorObsParam, after its ParameterParent
                                // is set to the level's editor.
                                if (m_autoAppendPH)
                                {
                                    editorObsParam.ParameterParent = editor;
                                    editorObsParam.AppendParamPlaceholder(" " + saveRow["PARAM_Placeholder"]);
                                }
                            }
                            if (currentPK != null)
                            {
                                editorObsParam.Find("PX_PK", currentPK);
                            }
                            // The check runs once, after all rows are in, so the warning lists
                            // every clash in the parent's final parameter set.
                            CheckColumnIDDuplicates(foreignName, currentParent);

                            // The wait cursor is reset before the confirmation box is shown.
                            Cursor.Current = Cursors.Default;
                            TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("Parameter successfully added!", "Catalog Editor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Warns when two or more parameters of one parent share a PX_Column_ID. The caller passes
        /// the foreign-key column name and the key value, the same pair AddParam filtered with. An
        /// empty name or a null key does nothing, and any exception is swallowed, so the check
        /// never stops the add.
        /// </summary>
        private void CheckColumnIDDuplicates(string foreignName, object parentValue)
        {
            if (!string.IsNullOrEmpty(foreignName) && parentValue != null)
            {
                try
                {
                    // Groups this parent's PARAMX rows by PX_Column_ID and keeps IDs used more
                    // than once. Rows with no column ID are left out, and like the filter in
                    // AddParam this one skips rows with PX_Deleted set.
                    var duplicates = CatalogBase.Tables["PARAMX"].Select("(" + foreignName + " = '" + parentValue + "') AND (PX_Column_ID Is Not Null) AND (PX_Deleted Is Null)")
                                                                            .AsEnumerable().GroupBy(r => new { columnId = r["PX_Column_ID"] })
                                                                            .Where(grp => grp.Count() > 1);

                    // duplicates is a deferred query, so Count() and the loop below each run it
                    // again over the array that Select returned.
                    if (duplicates.Count() > 0)
                    {
                        string ids = "";
                        foreach (var dup in duplicates)
                        {
                            // Example: duplicate IDs C1 and C4 build "C1, C4, ", and the Substring
                            // below drops the last two characters, giving [C1, C4] in the message.
                            ids += dup.Key.columnId + ", ";
                        }
                        TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("Parameter assignment has this duplicate column(s) [" + ids.Substring(0, ids.Length - 2) + "]!", "Catalog Editor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch { }
            }
        }
        private void editorMethodGroup_OnToolStripButtonClick(object sender, ToolStripButton button)
        {

        }
        private void editorMethod_OnToolStripButtonClick(object sender, ToolStripButton button)
        {
        }

        /// <summary>
        /// m_editorRehabSize holds which of three editors' size buttons is active: 1 for this one,
        /// 2 for cost positions, 3 for defects, 0 for none. Clicking this button while 1 is set
        /// goes back to 0; clicking it from any other value switches straight to 1.
        /// SizeRehabilitationTab then applies the value.
        /// </summary>
        private void editorSingleMethod_OnToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorSingleMethod.toolButtonSize)
            {
                if (m_editorRehabSize == 1)
                {
                    m_editorRehabSize = 0;
                }
                else
                {
                    m_editorRehabSize = 1;
                }
                SizeRehabilitationTab();
            }
        }
        /// <summary>
        /// Same toggle as the single-method editor, with 2 as this editor's value.
        /// </summary>
        private void editorCostPos_OnToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorCostPos.toolButtonSize)
            {
                if (m_editorRehabSize == 2)
                {
                    m_editorRehabSize = 0;
                }
                else
                {
                    m_editorRehabSize = 2;
                }
                SizeRehabilitationTab();
            }
        }
        /// <summary>
        /// Same toggle, with 3 as this editor's value.
        /// </summary>
        private void editorDefect_OnToolStripButtonClick(object sender, ToolStripButton button)
        {
            if (button == editorDefect.toolButtonSize)
            {
                if (m_editorRehabSize == 3)
                {
                    m_editorRehabSize = 0;
                }
                else
                {
                    m_editorRehabSize = 3;
                }
                SizeRehabilitationTab();
            }
        }
        /// <summary>
        /// Head of the selection cascade: it stores the catalog row, even if null, and requeries
        /// every initialized catalog-level editor with that row as parent. An editor that is not
        /// yet initialized is skipped and gets no requery here. The title is refreshed only for a
        /// non-null row.
        /// </summary>
        private void editorCatalog_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentCatalog = row;
            if (row != null)
            {
                SetTitleAndStyle();
            }
            if (editorParameter.IsInitialized)
            {
                editorParameter.Requery(new DataRow[] { row });
                // After the parameter editor is requeried, ExpandBitMask(false) is called on the
                // input of m_paramCols[10] when that column has one;
                // editorParameter_OnCurrentChanged does the same on each row change.
                if (m_paramCols[10].Input != null)
                {
                    m_paramCols[10].Input.ExpandBitMask(false);
                }
            }
            if (editorParamType.IsInitialized)
            {
                editorParamType.Requery(new DataRow[] { row });
            }
            if (editorCodeType.IsInitialized)
            {
                editorCodeType.Requery(new DataRow[] { row });
            }
            if (editorProfile.IsInitialized)
            {
                editorProfile.Requery(new DataRow[] { row });
            }
            if (editorObsClass.IsInitialized)
            {
                editorObsClass.Requery(new DataRow[] { row });
            }
            if (editorRating.IsInitialized)
            {
                // The rating editor needs two parents, catalog first and scoring class second, the
                // same order editorScoringClass_OnCurrentChanged uses.
                editorRating.Requery(new DataRow[] { row, m_currentScoreClass });
            }
            if (editorRatObj.IsInitialized)
            {
                editorRatObj.Requery(new DataRow[] { row });
            }
            if (editorRatOvr.IsInitialized)
            {
                editorRatOvr.Requery(new DataRow[] { row });
            }
            if (editorRatParam.IsInitialized)
            {
                editorRatParam.Requery(new DataRow[] { row });
            }
        }
        private void editorParameter_OnCurrentChanged(object sender, DataRow row)
        {
            if (m_paramCols[10].Input != null)
            {
                m_paramCols[10].Input.ExpandBitMask(false);
            }
        }
        /// <summary>
        /// Stores the code class and requeries the base-code and scoring-class editors, giving each
        /// the class row first and the current catalog second.
        /// </summary>
        private void editorObsClass_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentCodeClass = row;
            if (editorObsBC.IsInitialized)
            {
                editorObsBC.Requery(new DataRow[] { row, m_currentCatalog });
            }
            if (editorScoringClass.IsInitialized)
            {
                editorScoringClass.Requery(new DataRow[] { row, m_currentCatalog });
            }
        }
        /// <summary>
        /// Stores the base code, requeries first-level extensions for it, then rebuilds the
        /// parameter view. RequeryObsParam uses the deepest non-null of m_currentCharExt2,
        /// m_currentCharExt1 and m_currentBaseCode, so it reads those fields as they stand at this
        /// point.
        /// </summary>
        private void editorObsBC_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentBaseCode = row;
            if (editorObsExt1.IsInitialized)
            {
                editorObsExt1.Requery(new DataRow[] { row, m_currentCatalog });
            }

            RequeryObsParam();
        }
        /// <summary>
        /// Second-level extensions need three parent rows: this first-level row, the current base
        /// code and the catalog.
        /// </summary>
        private void editorObsExt1_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentCharExt1 = row;
            if (editorObsExt2.IsInitialized)
            {
                editorObsExt2.Requery(new DataRow[] { row, m_currentBaseCode, m_currentCatalog });
            }

            RequeryObsParam();
        }
        private void editorObsExt2_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentCharExt2 = row;

            RequeryObsParam();
        }

        /// <summary>
        /// Points the parameter editor at the deepest selected level and gives the Append button
        /// and the rating appendix to that level's editor only. The appendix is rebuilt from
        /// scratch on each call; it holds one entry per undeleted RATING row of the current catalog
        /// whose RAT_CodeClass equals the base code's BC_Code, ordered by RAT_SortOrder. Example:
        /// with a first-level extension selected and none below it, parameters are filtered by
        /// PX_CharExt_FK against that row's CE_PK, and only editorObsExt1 shows Append.
        /// </summary>
        private void RequeryObsParam()
        {
            m_appendix.Clear();

            if (m_currentCatalog != null && m_currentBaseCode != null)
            {
                foreach (DataRow rat in CatalogBase.Tables["RATING"].Select("(RAT_Catalog_FK = '" + m_currentCatalog["CAT_PK"] + "') AND (RAT_CodeClass = '" + m_currentBaseCode["BC_Code"] + "') AND (RAT_Deleted Is Null)", "RAT_SortOrder"))
                {
                    BaseCatalogEditor.AppendixRating appRow = new BaseCatalogEditor.AppendixRating();
                    {
                        appRow.CodeMask = rat["RAT_CodeMask"].ToString();
                        appRow.Formula = rat["RAT_Grade"].ToString();
                    }
                    m_appendix.Add(appRow);
                }
            }
            if (m_currentCharExt2 != null)
            {
                // The parent and child key names are matched pairwise with the rows given to
                // Requery: the level's key with its PARAMX link first, then the catalog key with
                // PARAM_Catalog_FK.
                this.editorObsParam.ParentKeyName = "CE_PK;'CAT_PK";
                this.editorObsParam.ChildKeyName = "PX_CharExt_FK;'PARAM_Catalog_FK";

                this.editorObsParam.Requery(new DataRow[] { m_currentCharExt2, m_currentCatalog });
                // ParameterParent is the editor whose row owns the listed parameters; AddParam
                // sets the same property before appending placeholders.
                this.editorObsParam.ParameterParent = this.editorObsExt2;

                this.editorObsExt2.ViewToolButtons(ToolbarButtons.Append);
                this.editorObsExt2.SetAppendix(this.m_appendix);

                this.editorObsExt1.HideToolButtons(ToolbarButtons.Append);
                this.editorObsExt1.SetAppendix(null);

                this.editorObsBC.HideToolButtons(ToolbarButtons.Append);
                this.editorObsBC.SetAppendix(null);
            }
            else if (m_currentCharExt1 != null)
            {
                this.editorObsParam.ParentKeyName = "CE_PK;'CAT_PK";
                this.editorObsParam.ChildKeyName = "PX_CharExt_FK;'PARAM_Catalog_FK";

                this.editorObsParam.Requery(new DataRow[] { m_currentCharExt1, m_currentCatalog });
                this.editorObsParam.ParameterParent = this.editorObsExt1;

                this.editorObsExt2.HideToolButtons(ToolbarButtons.Append);
                this.editorObsExt2.SetAppendix(null);

                this.editorObsExt1.ViewToolButtons(ToolbarButtons.Append);
                this.editorObsExt1.SetAppendix(this.m_appendix);

                this.editorObsBC.HideToolButtons(ToolbarButtons.Append);
                this.editorObsBC.SetAppendix(null);
            }
            else if (m_currentBaseCode != null)
            {
                this.editorObsParam.ParentKeyName = "BC_PK;'CAT_PK";
                this.editorObsParam.ChildKeyName = "PX_BaseCode_FK;'PARAM_Catalog_FK";

                this.editorObsParam.Requery(new DataRow[] { m_currentBaseCode, m_currentCatalog });
                this.editorObsParam.ParameterParent = this.editorObsBC;

                this.editorObsExt2.HideToolButtons(ToolbarButtons.Append);
                this.editorObsExt2.SetAppendix(null);

                this.editorObsExt1.HideToolButtons(ToolbarButtons.Append);
                this.editorObsExt1.SetAppendix(null);

                this.editorObsBC.ViewToolButtons(ToolbarButtons.Append);
                this.editorObsBC.SetAppendix(this.m_appendix);
            }
            else
            {
                // With no base code selected, the parameter editor is emptied, and the key names
                // are left as they were.
                this.editorObsParam.Requery(null);
                this.editorObsParam.ParameterParent = null;

                this.editorObsExt2.HideToolButtons(ToolbarButtons.Append);
                this.editorObsExt2.SetAppendix(null);

                this.editorObsExt1.HideToolButtons(ToolbarButtons.Append);
                this.editorObsExt1.SetAppendix(null);

                this.editorObsBC.HideToolButtons(ToolbarButtons.Append);
                this.editorObsBC.SetAppendix(null);
            }
        }
        /// <summary>
        /// Read-only access to the profile row last reported by the profile editor; it is null
        /// until one is reported.
        /// </summary>
        public DataRow CurrentProfile
        {
            get { return this.m_currentProfile; }
        }
        /// <summary>
        /// Stores the profile, resets the list-class choices used by the column editor, then
        /// requeries the profile's child editors.
        /// </summary>
        private void editorProfile_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentProfile = row;
            if (row != null)
            {
                SetTitleAndStyle();
            }
            // Both are reset before CreateInputSource("LC") is called for the new profile.
            m_listListClass = null;
            m_columnCols[COL_LISTCLASS_REF].Clear();
            CreateInputSource("LC");

            if (editorListClass.IsInitialized)
            {
                editorListClass.Requery(new DataRow[] { row });
            }
            if (editorDAT.IsInitialized)
            {
                editorDAT.Requery(new DataRow[] { row });
            }
            if (editorColumn.IsInitialized)
            {
                // SetComboList is called only after the column editor has been requeried for the
                // new profile and m_currentDAT.
                editorColumn.Requery(new DataRow[] { row, m_currentDAT });
                m_columnCols[COL_LISTCLASS_REF].SetComboList();
            }
        }
        private void editorListClass_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentListClass = row;
            if (editorListItem.IsInitialized)
            {
                editorListItem.Requery(new DataRow[] { row });
            }
        }
        /// <summary>
        /// Stores the DAT row and requeries columns with the profile first and this row second, the
        /// same order the profile handler uses.
        /// </summary>
        private void editorDAT_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentDAT = row;
            if (editorColumn.IsInitialized)
            {
                editorColumn.Requery(new DataRow[] { m_currentProfile, row });
            }
        }
        private void editorColumn_OnCurrentChanged(object sender, DataRow row)
        {
        }

        /// <summary>
        /// Reacts only to the COL_ListClass_REF input: it looks up the LC row whose key equals the
        /// chosen value and shows its items in editorColumnList. A null value or no match leaves
        /// m_currentColumnLC null, and the list editor is requeried with null; if that editor is
        /// not initialized, the field stays null.
        /// </summary>
        private void editorColumn_OnInputValueChanged(object sender, BaseInput input, DataRow row, bool fromInput)
        {
            if (input.Name == "COL_ListClass_REF")
            {
                m_currentColumnLC = null;
                if (editorColumnList.IsInitialized)
                {
                    if (input.Value != null)
                    {
                        m_currentColumnLC = CatalogBase.Tables["LC"].Select("LC_PK = '" + input.Value + "'").FirstOrDefault(); 
                    }
                    editorColumnList.Requery(new DataRow[] { m_currentColumnLC });
                }
            }
        }

        /// <summary>
        /// Stores the scoring class. If the rating editor is initialized, it calls
        /// RemoveScoreClass(false) and unchecks the menu item, then requeries ratings for the
        /// catalog and this class.
        /// </summary>
        private void editorScoringClass_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentScoreClass = row;
            if (editorRating.IsInitialized)
            {
                RemoveScoreClass(false);
                if (RemoveScoreClassMenuItem != null)
                {
                    RemoveScoreClassMenuItem.Checked = false;
                }
                editorRating.Requery(new DataRow[] { m_currentCatalog, row });
            }
        }
    }
}
