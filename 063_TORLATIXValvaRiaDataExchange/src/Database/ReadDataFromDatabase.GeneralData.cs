/*
 * Copies the general records of the user database into a DataSet supplied by the caller, one
 * DataTable per record type. A single WCUSER connection serves every query. Each query is run to a
 * list, copied into a table by the copy helper with the configured export context, and added to
 * the data set straight away. Most record types drop rows whose deleted marker is set, while proxy
 * tables and a few others are copied whole. If a query or an add throws, the tables added before
 * it stay in the data set.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Interface;
using TORLATIX.ValvaRia.Plugin;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    /// <summary> class implemented the interface IReadDataFromDatabase </summary>
    public partial class ReadDataFromDatabase : IReadDataFromDatabase
    {

        /// <summary>
        /// Fills userDbDataSetEf with one table per user database record type. Table names come
        /// from the lower-case names upper-cased, so "project" becomes PROJECT. DataSet.Tables.Add
        /// throws if the set already holds a table with the same name, so this method can run only
        /// once per dataset.
        /// </summary>
        private void ReadGeneralData(ConfigInfo configInfo, DataSet userDbDataSetEf, ConnectionInfo connectionInfo)
        {
            // The inner connector built from connectionInfo is wrapped by a second one for
            // "WCUSER". Both the connector and the UserDatabase are disposed when the block ends,
            // so every query must call ToList inside it, before the data is copied.
            using (var helperProjectDbConnector1 = new DataConnector(new DataConnector(connectionInfo), "WCUSER", true))
            using (var dataStore = new UserDatabase(helperProjectDbConnector1, false))
            {
                // The JOB table is added last, after all the others (this version's ExportContext
                // has no image collector context, which read only the JOB table).
                {
                    // The same variable is reused for each table. Each table is added to the
                    // dataset right after it is built, before the variable is overwritten.
                    DataTable dataTable;
                    // Projects
                    dataTable = dataStore.Entity.PROJECT.Where(project => project.PRJ_Deleted == null).Select(project => new { project }).ToList().CopyEntityObjectToDataTable("project".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The Deleted == null test used here and in most later queries keeps only rows
                    // whose deletion marker is unset, so soft-deleted records are not copied.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Project History
                    dataTable = dataStore.Entity.PROJHIST.Where(projecthist => projecthist.H_Deleted == null).Select(projecthist => new { projecthist }).ToList().CopyEntityObjectToDataTable("projecthist".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The table name comes from "projecthist", giving PROJECTHIST, which differs
                    // from the PROJHIST entity set name, so the data set must be read under
                    // PROJECTHIST.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Projects Proxies
                    dataTable = dataStore.Entity.PROJECTPX.Select(projectpx => new { projectpx }).ToList().CopyEntityObjectToDataTable("projectpx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // Proxy rows are read without a deleted filter, so every PROJECTPX row is
                    // copied.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Survayors
                    dataTable = dataStore.Entity.TECHASST.Where(techasst => techasst.TEA_Deleted == null).Select(techasst => new { techasst }).ToList().CopyEntityObjectToDataTable("techasst".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // Surveyor rows with TEA_Deleted set are dropped, like projects.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Survayors Proxies
                    dataTable = dataStore.Entity.TAPX.Select(tapx => new { tapx }).ToList().CopyEntityObjectToDataTable("tapx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // As with the project proxies, every TAPX row is copied unfiltered.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Documents
                    dataTable = dataStore.Entity.DOCU.Where(docu => docu.DOC_Deleted == null).Select(docu => new { docu }).ToList().CopyEntityObjectToDataTable("docu".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // DOCU rows are filtered on DOC_Deleted, but the DOCUX rows read next are not
                    // filtered.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Documents Proxies
                    dataTable = dataStore.Entity.DOCUX.Select(docux => new { docux }).ToList().CopyEntityObjectToDataTable("docux".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // Each table is added before the next query runs, so the tables appear in the
                    // data set in this fixed order, which matters to any caller reading Tables by
                    // index.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Locations
                    dataTable = dataStore.Entity.LOCATION.Where(loc => loc.LOC_Deleted == null).Select(loc => new { loc }).ToList().CopyEntityObjectToDataTable("location".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // LOC_Deleted removes soft-deleted locations.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Jobs Variables
                    dataTable = dataStore.Entity.JOBVAR.Select(jobvar => new { jobvar }).ToList().CopyEntityObjectToDataTable("jobvar".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // JOBVAR is read without a deleted filter, so all job variable rows are
                    // copied.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Codings
                    dataTable = dataStore.Entity.JOBPOS.Where(jobpos => jobpos.POS_Deleted == null).Select(jobpos => new { jobpos }).ToList().CopyEntityObjectToDataTable2("jobpos".ToUpperInvariant(), configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);
                    // Only the codings use CopyEntityObjectToDataTable2, which also receives
                    // DataLimitConfig.PropertiesExpectedInResultSet, so among the tables built
                    // here that setting reaches the JOBPOS table alone.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Reports
                    dataTable = dataStore.Entity.JOBREPORT.Where(jobreport => jobreport.JR_Deleted == null).Select(jobreport => new { jobreport }).ToList().CopyEntityObjectToDataTable("jobreport".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // JR_Deleted filters the reports, while their positions below are filtered on
                    // their own POS_Deleted column.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Reports Positions
                    dataTable = dataStore.Entity.JOBREPPOS.Where(jobreppos => jobreppos.POS_Deleted == null).Select(jobreppos => new { jobreppos }).ToList().CopyEntityObjectToDataTable("jobreppos".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // Report positions, like codings and invoice positions, are filtered on a
                    // column named POS_Deleted.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Invoices
                    dataTable = dataStore.Entity.JOBINVOICE.Where(jobinvoice => jobinvoice.JI_Deleted == null).Select(jobinvoice => new { jobinvoice }).ToList().CopyEntityObjectToDataTable("jobinvoice".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // JI_Deleted removes soft-deleted invoices.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Invoice Positions
                    dataTable = dataStore.Entity.JOBINVPOS.Where(jobinvpos => jobinvpos.POS_Deleted == null).Select(jobinvpos => new { jobinvpos }).ToList().CopyEntityObjectToDataTable("jobinvpos".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Positions Attributes
                    dataTable = dataStore.Entity.JOBPOSATTR.Select(jobposattr => new { jobposattr }).ToList().CopyEntityObjectToDataTable("jobposattr".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // Position attributes have no deleted filter and are copied whole.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Position External References
                    dataTable = dataStore.Entity.JOBPOSEXT.Where(jobposext => jobposext.PE_Deleted == null).Select(jobposext => new { jobposext }).ToList().CopyEntityObjectToDataTable("jobposext".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // PE_Deleted removes soft-deleted external references.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Image Proxies
                    dataTable = dataStore.Entity.JOBPX.Select(jobpx => new { jobpx }).ToList().CopyEntityObjectToDataTable("jobpx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // Image proxies are copied unfiltered into the JOBPX table.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Video Proxies
                    dataTable = dataStore.Entity.JOBPROX.Select(jobprox => new { jobprox }).ToList().CopyEntityObjectToDataTable("jobprox".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // Video proxies are likewise copied unfiltered, as JOBPROX.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Templates
                    dataTable = dataStore.Entity.USRTPL.Where(usertpl => usertpl.TPL_Deleted == null).Select(usertpl => new { usertpl }).ToList().CopyEntityObjectToDataTable("usertpl".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The USRTPL set is written as a table named USERTPL, so here the table name
                    // differs from the entity set name.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Variables
                    dataTable = dataStore.Entity.USRVAR.Where(uservar => uservar.VAR_Deleted == null).Select(uservar => new { uservar }).ToList().CopyEntityObjectToDataTable("uservar".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The USRVAR set becomes table USERVAR, again named after the lambda spelling
                    // and not the set.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Codes
                    dataTable = dataStore.Entity.USRCOL.Where(usercol => usercol.COL_Deleted == null).Select(usercol => new { usercol }).ToList().CopyEntityObjectToDataTable("usercol".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The USRCOL set becomes table USERCOL.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Codelists
                    dataTable = dataStore.Entity.USRLIST.Where(userlist => userlist.LIST_Deleted == null).Select(userlist => new { userlist }).ToList().CopyEntityObjectToDataTable(USER_LIST_TABLE_NAME, configInfo.DataLimitConfig.ExportContext);
                    // This table takes its name from USER_LIST_TABLE_NAME instead of a literal.
                    // ReadAndMergeSysList looks up the same constant, adding the table only when
                    // it is absent and otherwise clearing its rows, so the rows copied here are
                    // replaced if that method later runs on this data set.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Classification
                    dataTable = dataStore.Entity.USRCLASS.Where(usrclass => usrclass.CLASS_Deleted == null).Select(usrclass => new { usrclass }).ToList().CopyEntityObjectToDataTable("usrclass".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // Here the table name USRCLASS matches the entity set name.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Symbols
                    dataTable = dataStore.Entity.USRSYMBOL.Where(usersymbo => usersymbo.SYM_Deleted == null).Select(usersymbo => new { usersymbo }).ToList().CopyEntityObjectToDataTable("usersymbo".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The symbol table is named USERSYMBO, taken from the literal passed in.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Versions
                    dataTable = dataStore.Entity.USRVER.Select(userver => new { userver }).ToList().CopyEntityObjectToDataTable("userver".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // Versions are copied unfiltered.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Logs
                    dataTable = dataStore.Entity.USRLOG.Where(userlog => userlog.L_Deleted == null).Select(userlog => new { userlog }).ToList().CopyEntityObjectToDataTable("usrlog".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // The log table is named USRLOG, matching the entity set rather than the
                    // userlog lambda name.
                    userDbDataSetEf.Tables.Add(dataTable);

                    // Trash
                    dataTable = dataStore.Entity.USRTRASH.Select(usertrash => new { usertrash }).ToList().CopyEntityObjectToDataTable("usertrash".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                    // USRTRASH rows are copied unfiltered into a table named USERTRASH.
                    userDbDataSetEf.Tables.Add(dataTable);
                }

                // Jobs
                DataTable dataTableByRefDate = dataStore.Entity.JOB.Where(job => job.JOB_Deleted == null).Select(job => new { job }).ToList().CopyEntityObjectToDataTable("job".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext);
                // Though it lies outside the inner block, this query still runs within both using
                // statements, so the connection is open. Jobs are filtered on JOB_Deleted like the
                // other soft-deletable records.
                userDbDataSetEf.Tables.Add(dataTableByRefDate);
            }
        }
    }
}
