/*
 * Loads database content into ADO.NET tables and post-processes the shared m_dataSet for export.
 * Jobs and projects that are not marked deleted are copied from the user database into standalone
 * tables. System list items are merged into one user-list table, and columns whose types are not
 * plain System types are then stripped. Duplicate section keys are flagged and logged, and an end
 * observation of each inspection is given a point set back from the far node. These methods expect
 * the section, node, inspection and observation tables to be loaded into m_dataSet first. Log
 * lines go through one helper that timestamps and flushes each line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Xml.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Interface;
using TatukGIS.NDK;

namespace TORLATIX.ValvaRia.DataExchange.Database;
public partial class ReadDataFromDatabase : IReadDataFromDatabase
{
    #region Fields
    readonly int _takeLimit = 250;
    object _prepareExportQueriesLock = new();
    string m_orderBy = string.Empty;
    #endregion Fields

    #region Public Methods
    /// <summary>
    /// Opens a user database connection under the "WCUSER" name and returns the job rows as a new
    /// table named "JOB", separate from m_dataSet.
    /// </summary>
    private DataTable GetAllJobs(DbConnectionProperties dbConnectionProperties)
    {

        CreateDatabase newDb = new();
        ConnectionInfo connInfo = new();
        connInfo = newDb.SetUserDataConnectorInfo(connInfo, dbConnectionProperties);
        using UserDatabase dbUser = new(new DataConnector(new DataConnector(connInfo), "WCUSER"), false);
        DataSet ds = new("WCUSER");

        // Rows with a non-null JOB_Deleted are left out, and each row is wrapped in an anonymous
        // object before CopyEntityObjectToDataTable turns it into a table row.
        var jobList = dbUser.Entity.JOB.Where(job => job.JOB_Deleted == null).Select(job => new { job });
        DataTable dt = new();
        DataTable dataTable = jobList.CopyEntityObjectToDataTable("NewTable");
        dataTable.TableName = "job".ToUpperInvariant();
        return dataTable;
    }

    /// <summary>
    /// Works the same way as GetAllJobs on the PROJECT entity, skipping rows with a non-null
    /// PRJ_Deleted, and names the result "PROJECT".
    /// </summary>
    public DataTable GetProjects(DbConnectionProperties dbConnectionProperties)
    {
        var newDb = new CreateDatabase();
        ConnectionInfo connInfo = new();
        connInfo = newDb.SetUserDataConnectorInfo(connInfo, dbConnectionProperties);
        using UserDatabase dbUser = new(new DataConnector(new DataConnector(connInfo), "WCUSER"), false);
        DataSet ds = new("WCUSER");

        var projectList = dbUser.Entity.PROJECT.Where(proj => proj.PRJ_Deleted == null).Select(proj => new { proj });
        DataTable dt = new ();
        DataTable dataTable = projectList.CopyEntityObjectToDataTable("NewTable");
        dataTable.TableName = "project".ToUpperInvariant();
        return dataTable;
    }

    /// <summary>
    /// Changes the given DataSet in place and returns that same instance, so the caller can
    /// reassign it or ignore the return value.
    /// </summary>
    private static DataSet RemoveNotNecessaryColumns(DataSet dbDataSetEf)
    {
        foreach (DataTable table in dbDataSetEf.Tables)
        {
            // Tables with no rows keep all their columns, including the entity-typed ones.
            if (table.Rows.Count <= 0)
            {
                continue;
            }

            // must be in decreasing order, as removing changes index
            for (var col = table.Columns.Count - 1; col >= 0; col--)
            {
                // this columns have column types unknown from Excel and will throw an error while writing
                var column = table.Columns[col];
                // Columns are also dropped for any type whose namespace is not exactly "System".
                // For example, an int or a string column is kept, while a column typed in
                // System.Data or in an entity namespace is removed.
                if (column.DataType.ToString().Contains("System.Data.Objects") || column.DataType.ToString().Contains("TORLATIX.ValvaRia.Data.EF") ||
                    column.DataType.ToString().Contains("System.Data.EntityState") || column.DataType.ToString().Contains("System.Data.EntityKey") ||
                    column.ColumnName.Equals("Display") || column.ColumnName.Equals("Value") ||
                    // as do all other types outside System (EF 6's entity state, key and navigations, computed members)
                    column.DataType.Namespace != "System")
                {
                    table.Columns.RemoveAt(col);
                }
            }
        }

        return dbDataSetEf;
    }

    private static void WriteTextLineInErrorLogger(ErrorLogger logger, string type, string message)
    {
        // The time is written as year-month-day and hours:minutes:seconds, followed by a colon and
        // seven fractional-second digits. The colons are escaped so they print as literal
        // characters.
        logger.WriteTextLine($"{DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff")} {type} {message}");
        // Flushing after every line keeps the log current even if a later step throws.
        logger.Flush();
    }

    /// <summary>
    /// Returns without changes when m_dataSet or its section table is missing. Otherwise it adds a
    /// bool IsRedundant column and marks the extra rows that share an OBJ_Key.
    /// </summary>
    public void SetRedundantSections(ErrorLogger errorLogger, ErrorLogger processLogger)
    {
        if (m_dataSet == null)
        {
            return;
        }

        var section = m_dataSet.Tables["section"];
        if (section == null)
        {
            return;
        }

        // Rows that are not marked stay DBNull in this column, not false, and that includes the
        // first row of every key.
        section.Columns.Add("IsRedundant", typeof(bool));

        // For example, if three rows have key "A", one warning with count 3 goes to each logger,
        // and the second and third rows get IsRedundant = true.
        foreach (var gr in section
                     .AsEnumerable().GroupBy(row => row["OBJ_Key"])
                     .Where(temp => temp.Count() > 1)
                     .Select(temp => new KeyValuePair<string, int>(temp.Key.ToString(), temp.Count()))
                 )
        {
            WriteTextLineInErrorLogger(errorLogger, WARNINGS, $"The section with key {gr.Key} was exported only once to element 'AbwassertechnischeAnlage'. There are {gr.Value} sections on the project with key {gr.Key}.");
            WriteTextLineInErrorLogger(processLogger, WARNINGS, Translation.Txt(CLASS_NAME, "DuplicatedSectionKey", "The section with key {0} was exported only once to element 'AbwassertechnischeAnlage'. There are {1} sections on the project with key {0}.", gr.Key, gr.Value));
            // Single quotes in the key are doubled so the DataTable filter expression stays valid.
            // Skip(1) leaves the first matching row as the one that gets exported.
            foreach (var row in section.Select($"OBJ_Key = '{gr.Key?.Replace("'", "''")}'").Skip(1))
            {
                row["IsRedundant"] = true;
            }
        }
    }

    /// <summary>
    /// Starts from an emptied user-list table in m_dataSet and appends the working list for every
    /// system list type whose name starts with listPrefix. It then strips non-System columns from
    /// every table in m_dataSet.
    /// </summary>
    public void ReadAndMergeSysList(string listPrefix, DbConnectionProperties dbConnectionProperties, ErrorLogger errorLogger)
    {
        var stopWatch = new Stopwatch();
        stopWatch.Start();
        WriteTextLineInErrorLogger(errorLogger, INFO, "!-- Start read and merge SYSLIST ------------");
        if (m_dataSet.Tables[USER_LIST_TABLE_NAME] == null)
        {
            m_dataSet.Tables.Add(USER_LIST_TABLE_NAME);
        }
        // Clear removes the rows but keeps the columns, so lists from earlier calls do not pile
        // up.
        m_dataSet.Tables[USER_LIST_TABLE_NAME].Clear();

        using (var user = GetUserDatabase(dbConnectionProperties))
        using (var sys = GetSystemDatabase(dbConnectionProperties))
        {
            // The prefix has its quotes doubled for the SQL literal. A null prefix becomes an
            // empty string, which gives LIKE '%' and matches every list name. Only list types with
            // no variant reference are read, ordered by name.
            var lists = sys.SysListItemTypes($"(T0.LIST_Name Like '{listPrefix?.Replace("'", "''")}%') AND (T0.LIST_Variant_REF Is Null)", "T0.LIST_Name");
            foreach (var sysListType in lists)
            {

                // user list items
                var workingList = sys.GetWorkingList(sysListType, user);
                if (workingList != null)
                {
                    workingList.FillDataTableFromEntityObject(m_dataSet, USER_LIST_TABLE_NAME);
                }
            }
        }

        // This runs after the merge, so it cleans every table in m_dataSet, not just the user
        // list.
        m_dataSet = RemoveNotNecessaryColumns(m_dataSet);

        WriteTextLineInErrorLogger(errorLogger, INFO, $"{stopWatch.Elapsed}!-- Completed read and merge SYSLIST --------");
        stopWatch.Stop();
    }

    /// <summary>
    /// Returns an open "WCSYS" handle that the caller must dispose, as ReadAndMergeSysList does
    /// with using.
    /// </summary>
    private SystemDatabase GetSystemDatabase(DbConnectionProperties dbConnectionProperties)
    {
        CreateDatabase newDb = new();
        ConnectionInfo connInfoSys = new();
        connInfoSys = newDb.SetSysDataConnectorInfo(connInfoSys, dbConnectionProperties);
        return new SystemDatabase(new DataConnector(new DataConnector(connInfoSys), "WCSYS",
            true), false);
    }

    /// <summary>
    /// Returns a "WCUSER" handle that the caller must dispose.
    /// </summary>
    private UserDatabase GetUserDatabase(DbConnectionProperties dbConnectionProperties)
    {
        CreateDatabase newDb = new();
        ConnectionInfo connInfo = new();

        connInfo = newDb.SetUserDataConnectorInfo(connInfo, dbConnectionProperties);

        return new UserDatabase(new DataConnector(new DataConnector(connInfo), "WCUSER"), false);
    }

    /// <summary>
    /// For each section of type 'SEC' whose two nodes have a parseable WKT point, it finds the last
    /// matching observation of each inspection and writes a point into its OBS_Shape_WKT. The point
    /// sits mhOffset before the end node in the inspection direction. Sections with missing nodes
    /// or empty shapes are skipped.
    /// </summary>
    public void UpdatePipeEndPosition(double mhOffset)
    {
        var sections = m_dataSet.Tables["SECTION"].Select("OBJ_TYPE = 'SEC'");
        foreach (var section in sections)
        {
            var fromNode = m_dataSet.Tables["NODE"].Select("OBJ_PK = '" + section["OBJ_FromNode_REF"] + "'").FirstOrDefault();
            if (fromNode is null)
                continue;

            if (fromNode["OBJ_Shape_WKT"] == DBNull.Value)
                continue;

            if (string.IsNullOrWhiteSpace((string)fromNode["OBJ_Shape_WKT"]))
                continue;

            var toNode = m_dataSet.Tables["NODE"].Select("OBJ_PK = '" + section["OBJ_ToNode_REF"] + "'").FirstOrDefault();
            if (toNode is null)
                continue;

            if (toNode["OBJ_Shape_WKT"] == DBNull.Value)
                continue;

            if (string.IsNullOrWhiteSpace((string)toNode["OBJ_Shape_WKT"]))
                continue;

            TGIS_Point3D? ed = GetPointFromShape((string)fromNode["OBJ_Shape_WKT"]);
            TGIS_Point3D? st = GetPointFromShape((string)toNode["OBJ_Shape_WKT"]);
            if ((ed is null) || (st is null))
                continue;
            double x1 = ed.Value.X;
            double y1 = ed.Value.Y;
            double z1 = ed.Value.Z;

            double x2 = st.Value.X;
            double y2 = st.Value.Y;
            double z2 = st.Value.Z;

            // Z is counted only when both heights are non-zero, so a zero height is treated as
            // unknown and the length is planar.
            double len2 = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);
            if((z1!=0) && (z2!=0))
                len2 += (z2 - z1) * (z2 - z1);

            if (len2 == 0)
                continue;

            double len = Math.Sqrt(len2);

            // Example: with nodes at (0,0) and (10,0) and mhOffset 1, len is 10 and lentRatio is
            // 0.9. A negative mhOffset, or one larger than len, puts the point beyond a node.
            double lentRatio = (len - mhOffset) / len;

            var inspections = m_dataSet.Tables["SECINSP"].Select("INS_Section_FK = '" + section["OBJ_PK"] + "'");
            foreach (var inspection in inspections)
            {

                // Takes the observation that sorts last by OBS_sortOrder among those with one of
                // the four listed OBS_CodeTypeFlags values. Inspections with no such observation
                // are left unchanged.
                var calibration = m_dataSet.Tables["SECOBS"].Select("OBS_Inspection_FK = '" + inspection["INS_PK"] + "' AND (OBS_CodeTypeFlags=1024 OR OBS_CodeTypeFlags=8 OR OBS_CodeTypeFlags=2 OR OBS_CodeTypeFlags=4)", "OBS_sortOrder").LastOrDefault();
                if (calibration is null)
                    continue;

                double x;
                double y;
                double? z;

                // Continuing the example, direction 2 runs from the to-node back toward the
                // from-node and gives (1,0). Any other direction runs from the from-node and gives
                // (9,0).
                if ((int)inspection["INS_InspectionDir"] == 2)
                {//REV
                    x = x2 + (x1 - x2) * lentRatio;
                    y = y2 + (y1 - y2) * lentRatio;

                    if ((z1 != 0) && (z2 != 0))
                        z = z2 + (z1 - z2) * lentRatio;
                    else
                        z = null;
                }
                else
                {//FWD
                    x = x1 + (x2 - x1) * lentRatio;
                    y = y1 + (y2 - y1) * lentRatio;

                    if ((z1 != 0) && (z2 != 0))
                        z = z1 + (z2 - z1) * lentRatio;
                    else
                        z = null;
                }
                // A null z, which happens when either node height is zero, is passed on to the WKT
                // point helper.
                string wkt = ShapeWKTHelper.ToWKTPoint(x, y, z);
                calibration["OBS_Shape_WKT"] = wkt;
            }
        }
    }
    #endregion Public Methods
}
