/*
 * Builds an export table for one record type (ACCOUNTDATE, FPBDTO or SECTIONDTO) from the tables
 * of a file's ExportDataSet. LinqQueryTest reads the visibility XML from the config folder.
 * CreateListForVisibleColumns turns it into a list of column names and an empty result table with
 * those columns. CreateDataForView then fills that table by joining type rows to main rows and,
 * when observations are included, to secondary rows. AddSpecificValue last rewrites file-reference
 * columns through lookup tables.
 */
using TORLATIX.ValvaRia.DataExchange.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public class SeLaNoLinq
    {
        /// <summary>
        /// When no type row matches, the returned table has the configured columns but no rows,
        /// because CreateDataForView hands it back unchanged.
        /// </summary>
        public DataTable LinqQueryTest(FileName fn, ConfigInfo ci, bool inclObservation, string type)
        {
            DataTable result;
            DataSet dsVisSet = new DataSet();
            dsVisSet.ReadXml(Path.Combine(ci.ConfigPath, Languages.TranslationConfigVisibility));
            //Use above read config file to get which columns are to be exported
            List<string> column = CreateListForVisibleColumns(inclObservation, type, dsVisSet, out result);
            // The out table from the previous call is filled in place, and its column names come
            // from the same Views_Visibility value column as the names in column.
            result = CreateDataForView(fn,inclObservation, result, type, column);
            return result;
        }

        /// <summary>
        /// Joins the type table to mainTable on pipeIdColumn = mainIdColumn, and mainTable to
        /// secondaryTable on inspRowId = secondIdColumn, copying only columns listed in column into
        /// new result rows.
        /// </summary>
        private DataTable CreateDataForView(FileName fn,bool inclObservation, DataTable result, string type, List<string> column)
        {
            string tableType, mainTable, secondaryTable, pipeIdColumn, mainIdColumn, inspRowId, secondIdColumn;
            tableType = mainTable = secondaryTable = pipeIdColumn = mainIdColumn = inspRowId = secondIdColumn = string.Empty;
            string art = string.Empty;
            switch(type)
            {
                case Global.ACCOUNTDATE:
                    tableType = Global.ACCOUNTDATE;
                    mainTable = Global.INSPECTIONDTO;
                    secondaryTable = Global.ACCOUNTDATEVIDEODTO;
                    pipeIdColumn = "NUFAK";
                    mainIdColumn = "ACCOUNTDATE_ID";
                    inspRowId = "ROWIDNUMBER";
                    secondIdColumn = "NOO";
                    art = "ACCOUNTDATE_SECTION";
                    break;
                // FPBDTO reads the same tables as ACCOUNTDATE and differs only in the ART value it
                // filters on.
                case Global.FPBDTO:
                    tableType = Global.ACCOUNTDATE;
                    mainTable = Global.INSPECTIONDTO;
                    secondaryTable = Global.ACCOUNTDATEVIDEODTO;
                    pipeIdColumn = "NUFAK";
                    mainIdColumn = "ACCOUNTDATE_ID";
                    inspRowId = "ROWIDNUMBER";
                    secondIdColumn = "NOO";
                    art = "FPBDTO";
                    break;
                case Global.SECTIONDTO:
                    tableType = Global.SECTIONDTO;
                    mainTable = Global.PLOTDTO;
                    secondaryTable = Global.SECTIONVIDEODTO;
                    pipeIdColumn = "NUFAK";
                    mainIdColumn = "SECTIONID";
                    inspRowId = "ROWIDNUMBER";
                    secondIdColumn = "NOO";
                    art = "PLOTDTO";
                    break;
            }
            DataTable mainData = fn.ExportDataSet.Tables[mainTable];
            DataTable secondaryData = fn.ExportDataSet.Tables[secondaryTable];
            // Field<string> yields null for DBNull, and string.Equals with null never matches a
            // non-empty art, so such rows are left out.
            var rows = fn.ExportDataSet.Tables[tableType].AsEnumerable().Where(sec => string.Equals(sec.Field<string>("ART"), art));

            // The Any check is needed because CopyToDataTable throws on an empty sequence. With no
            // match the file lookups are skipped as well.
            if (rows.Any())
            {
                DataTable temp;
                temp = rows.CopyToDataTable();
                foreach (DataRow dr in temp.Rows)
                {
                    string sectionid = dr[pipeIdColumn].ToString();
                    if (mainData != null)
                    {
                        // Doubling single quotes keeps an id with an apostrophe inside the filter
                        // literal, e.g. O'B becomes 'O''B'.
                        DataRow[] drPlot = mainData.Select(mainIdColumn + " = '" + sectionid.Replace("'", "''") + "'");
                        foreach (DataRow dr1 in drPlot)
                        {
                            string accountDateId = dr1[inspRowId].ToString();
                            // With observations, one output row is made per secondary match, so a
                            // main row with no match adds nothing. Without them, one row is made
                            // per main row. Example: section NUFAK S1 with main rows ROWIDNUMBER 7
                            // and 8, and three secondary rows with NOO 7, gives three rows with
                            // observations and two without.
                            if (inclObservation)
                            {
                                DataRow[] drInsp = secondaryData.Select(secondIdColumn + " = '" + accountDateId.Replace("'", "''") + "'");
                                foreach (DataRow dr2 in drInsp)
                                {
                                    DataRow drResult = result.NewRow();
                                    // Values are read and written by the source column's Caption,
                                    // so that caption must equal a result column name. Sources are
                                    // written type row, then main, then secondary, so a name
                                    // present in several tables keeps the last one's value.
                                    foreach(DataColumn dc in temp.Columns)
                                    {
                                        string colName = dc.ToString();
                                        if (column.Contains(colName))
                                            drResult[dc.Caption] = dr[dc.Caption];
                                    }
                                    foreach(DataColumn dc in mainData.Columns)
                                    {
                                        string colName = dc.ToString();
                                        if (column.Contains(colName))
                                            drResult[dc.Caption] = dr1[dc.Caption];
                                    }
                                    foreach (DataColumn dc in secondaryData.Columns)
                                    {
                                        string colName = dc.ToString();
                                        if (column.Contains(colName))
                                            drResult[dc.Caption] = dr2[dc.Caption];
                                    }
                                    result.Rows.Add(drResult);
                                }
                            }
                            else
                            {
                                DataRow drResult = result.NewRow();
                                foreach (DataColumn dc in temp.Columns)
                                {
                                    string colName = dc.ToString();
                                    if (column.Contains(colName))
                                        drResult[dc.Caption] = dr[dc.Caption];
                                }
                                foreach (DataColumn dc in mainData.Columns)
                                {
                                    string colName = dc.ToString();
                                    if (column.Contains(colName))
                                        drResult[dc.Caption] = dr1[dc.Caption];
                                }
                                result.Rows.Add(drResult);
                            }
                        }
                    }
                }
                // Lookups run after every output row exists, so each row gets its file values
                // replaced.
                result = AddSpecificValue(fn, result, type);
            }
            return result;
        }

        /// <summary>
        /// For the account-date types, PRFDATEI and NORMDATEI section ids become that section's
        /// FNAME. For every type, video and image names become their ART_DATA value.
        /// </summary>
        private DataTable AddSpecificValue(FileName fn, DataTable result, string type)
        {
            DataTable filenames;
            if (type.Equals(Global.ACCOUNTDATE) || type.Equals(Global.FPBDTO))
            {
                filenames = fn.ExportDataSet.Tables[Global.SECTIONDTO];
                ReplaceValue(result, filenames, "PRFDATEI", "NUFAK", "FNAME");
                ReplaceValue(result, filenames, "NORMDATEI", "NUFAK", "FNAME");
            }
            filenames = fn.ExportDataSet.Tables[Global.VIDEOFILE];
            ReplaceValue(result, filenames, "VID_ART", "VID_FILENAME", "VID_ART_DATA");
            filenames = fn.ExportDataSet.Tables[Global.IMGFILE];
            ReplaceValue(result, filenames, "IMG_ART", "IMG_FILENAME", "IMG_ART_DATA");
            ReplaceValue(result, filenames, "IMG_GEN_ART", "IMG_FILENAME", "IMG_ART_DATA");
            return result;
        }
        /// <summary>
        /// For each result row, finds externalTable rows whose key equals the current field value
        /// and writes their newValue into the field. No match keeps the old value, and with several
        /// matches the last one wins. Example: VID_ART "a.mp4" matching a VIDEOFILE row with
        /// VID_FILENAME "a.mp4" takes that row's VID_ART_DATA. A result without the field column is
        /// left untouched.
        /// </summary>
        private void ReplaceValue(DataTable result, DataTable externalTable, string field, string key, string newValue)
        {
            if (result.Columns.Contains(field))
            {
                foreach (DataRow dr in result.Rows)
                {
                    string value = dr[field].ToString();
                    DataRow[] filenames = externalTable.Select(key + " = '" + value.Replace("'", "''") + "'");
                    foreach (DataRow drfile in filenames)
                    {
                        dr[field] = drfile[newValue];
                    }
                }
            }
        }

        /// <summary>
        /// Returns visible column names and, through result, an empty table with one column per
        /// visible entry, named by the Views_Visibility second column and captioned by its first.
        /// Both come from the same Visibility, Global_Visibility, Views_Visibility walk, done
        /// twice.
        /// </summary>
        private List<string> CreateListForVisibleColumns(bool inclObservation, string type, DataSet dsSet, out DataTable result)
        {
            string obsFilter = string.Empty;
            // obsFilter names the observation group for the type. Columns in that group are
            // dropped when observations are excluded.
            switch(type)
            {
                case Global.ACCOUNTDATE : obsFilter = Global.ACCOUNTDATEVIDEODTO;
                    break;
                case Global.FPBDTO:
                    obsFilter = Global.FPBVIDEODTO;
                    break;
                case Global.SECTIONDTO:
                    obsFilter = Global.SECTIONVIDEODTO;
                    break;
            }
            
            List<string> listVisCol = new List<string>();
            //Get each visibility rows filtered by type
            //Gets Global_Id column
            //Check Visibility in Global_Visibility
            //Gets Visibility Name and Check value in Views_Visibility
            //Gets each visibility base on visibility name
            DataRow[] drVisibilityNames = dsSet.Tables["Visibility"].Select("TYPE = '" + type + "'");
            foreach (DataRow drVisibilityName in drVisibilityNames)
            {
                string globalId = drVisibilityName[0].ToString();
                DataRow[] globalIdVisCol = dsSet.Tables["Global_Visibility"].Select("GLDID = '" + globalId + "'");
                foreach (DataRow globalIdCol in globalIdVisCol)
                {
                    // This value must parse as an integer, since it goes unquoted into the
                    // Views_Visibility filter; int.Parse throws FormatException otherwise.
                    int visibilityColumn = int.Parse(globalIdCol[0].ToString());
                    string visible = globalIdCol[1].ToString();
                    if (!(visible == obsFilter && !inclObservation))
                    {
                        DataRow[] viewVisibilityName = dsSet.Tables["Views_Visibility"].Select("VISIBILITY_ID = " + visibilityColumn + "");
                        listVisCol.AddRange(viewVisibilityName.Select(t => t[1].ToString()));
                    }
                }
            }

            // The second pass repeats the same filters to collect caption and value pairs, so the
            // list and the columns follow the same order.
            DataRow[] drVisibilityNames1 = dsSet.Tables["Visibility"].Select("TYPE = '" + type + "'");
            DataTable drSet = new DataTable();
            drSet.Columns.Add("Caption");
            drSet.Columns.Add("Value");
            foreach (DataRow drVisibilityName in drVisibilityNames1)
            {
                string globalId = drVisibilityName[0].ToString();
                DataRow[] globalIdVisCol = dsSet.Tables["Global_Visibility"].Select("GLDID = '" + globalId + "'");
                foreach (DataRow globalIdCol in globalIdVisCol)
                {
                    int visibilityColumn = int.Parse(globalIdCol[0].ToString());
                    string visible = globalIdCol[1].ToString();
                    if (!(visible == obsFilter && !inclObservation))
                    {
                        DataRow[] viewVisibilityName = dsSet.Tables["Views_Visibility"].Select("VISIBILITY_ID = " + visibilityColumn + "");
                        foreach (DataRow caption in viewVisibilityName)
                        {
                            DataRow drDataRow = drSet.NewRow();
                            drDataRow["Caption"] = caption[0].ToString();
                            drDataRow["Value"] = caption[1].ToString();
                            drSet.Rows.Add(drDataRow);
                        }
                    }
                }
            }
            // DataTable column names must be unique, so two entries with the same value make
            // Columns.Add throw.
            result = new DataTable();
            for (int i = 0; i < drSet.Rows.Count; i++)
            {
                DataColumn dc = new DataColumn();
                dc.ColumnName = drSet.Rows[i][1].ToString();
                dc.Caption = drSet.Rows[i][0].ToString();
                result.Columns.Add(dc);
            }
            return listVisCol;
        }
    }
}
