/*
 * Loads user-database data into one DataSet by starting five tasks and waiting for all of them,
 * then trims the result into m_dataSet. Connection info for the user and meta databases is built
 * once and captured by every task. Each task holds the DataSet's lock for its whole read, so the
 * reads run one after another, in whatever order the tasks get the lock. The node and section
 * readers each open their own connector and UserDatabase. They build export queries under a second
 * shared lock, then fill the DataSet through overloads that take those queries.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Filter;
using TORLATIX.ValvaRia.DataExchange.Interface;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using System.Data;
using System.Data.Entity.Core;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public partial class ReadDataFromDatabase : IReadDataFromDatabase
    {
        private void GetDataFromDatabase(DbConnectionProperties dbConnectionProperties, FileName fileName, ConfigInfo configInfo)
        {
            CreateDatabase createDatabase = new CreateDatabase();
            ConnectionInfo userDbConnectionInfo = new ConnectionInfo();
            ConnectionInfo metaDbConnectionInfo = new ConnectionInfo();

            // The Set methods return the filled info, and that return value is what the tasks use,
            // so both assignments must finish before any task starts.
            userDbConnectionInfo = createDatabase.SetUserDataConnectorInfo(userDbConnectionInfo, dbConnectionProperties);
            metaDbConnectionInfo = createDatabase.SetMetaDataConnectorInfo(metaDbConnectionInfo, dbConnectionProperties);
            // All five tasks fill this one DataSet, one at a time (its table collection is not
            // thread-safe); the name matches the user database name used by the connectors.
            DataSet userDbDataSet = new DataSet
                {
                    DataSetName = "WCUSER"
                };

            // The lock covers the entire read call, so a task that wins the lock keeps the others
            // waiting until its read has returned.
            Task taskReadGeneralData = Task.Factory.StartNew(() => 
                                                      { 
                                                        lock (userDbDataSet) ReadGeneralData(configInfo, userDbDataSet, userDbConnectionInfo);
                                                      });
            Task taskReadNodesData = Task.Factory.StartNew(() => 
                                                    { 
                                                        lock (userDbDataSet) ReadNodesData(fileName, configInfo, userDbConnectionInfo, metaDbConnectionInfo, userDbDataSet);
                                                    });
            Task taskReadGeneralNodeData = Task.Factory.StartNew(() => 
                                                               { 
                                                                  lock (userDbDataSet) ReadGeneralNodeData(configInfo, userDbDataSet, userDbConnectionInfo);
                                                               });
            Task taskReadSectionsData = Task.Factory.StartNew(() =>
                                                              {
                                                                lock (userDbDataSet) ReadSectionsData(configInfo, userDbConnectionInfo, metaDbConnectionInfo, userDbDataSet);
                                                              });

            Task taskReadGeneralSectionData = Task.Factory.StartNew(() => 
                                                                  { 
                                                                      lock (userDbDataSet) ReadGeneralSectionData(configInfo, userDbDataSet, userDbConnectionInfo);
                                                                  });
            // If any read throws, WaitAll raises an AggregateException after all tasks end, and
            // m_dataSet is then left unassigned.
            Task.WaitAll(taskReadGeneralData, taskReadNodesData, taskReadGeneralNodeData, taskReadSectionsData, taskReadGeneralSectionData);
            // Only the column-trimmed DataSet returned by RemoveNotNecessaryColumns is kept in the
            // field.
            m_dataSet = RemoveNotNecessaryColumns(userDbDataSet);
        }

        private void ReadSectionsData(ConfigInfo configInfo, ConnectionInfo userDbConnectionInfo, ConnectionInfo metaDbConnectionInfo, DataSet userDbDataSet)
        {
            // Each call opens its own connector, and it is disposed after the UserDatabase built
            // on it, because the using blocks are nested.
            using (var connectUserData = new DataConnector(new DataConnector(userDbConnectionInfo), "WCUSER", true))
            {
                using (var userDatabase = new UserDatabase(connectUserData, false))
                {
                    VxFilterExportQueries vxFilterExportQueries = null;
                    // This lock is taken while the task already holds the DataSet lock.
                    // ReadNodesData takes the two locks in the same order, so neither reader can
                    // wait on a lock the other holds.
                    lock (_prepareExportQueriesLock)
                    {
                        vxFilterExportQueries = PrepareExportQueries(configInfo, metaDbConnectionInfo, userDatabase);
                    }

                    // The overload runs inside both using blocks, so the queries are used while
                    // the UserDatabase they were prepared against is still open.
                    ReadSectionsData(configInfo, userDbDataSet, vxFilterExportQueries, userDatabase);
                }
            }
        }
        /// <summary>
        /// Same steps as ReadSectionsData, with the file name also passed on to the node overload.
        /// </summary>
        private void ReadNodesData(FileName fileName, ConfigInfo configInfo, ConnectionInfo userDbConnectionInfo, ConnectionInfo metaDbConnectionInfo, DataSet userDbDataSet)
        {
            using (var connectUserData = new DataConnector(new DataConnector(userDbConnectionInfo), "WCUSER", true))
            {
                using(var userDatabase = new UserDatabase(connectUserData, false))
                {
                    VxFilterExportQueries vxFilterExportQueries = null;
                    lock (_prepareExportQueriesLock)
                    {
                        vxFilterExportQueries = PrepareExportQueries(configInfo, metaDbConnectionInfo, userDatabase);
                    }

                    // The queries come from PrepareExportQueries above, and the DataSet lock is
                    // still held here, so no other task writes to the DataSet meanwhile.
                    ReadNodesData(fileName, configInfo, userDbDataSet, vxFilterExportQueries, userDatabase);                    
                }
            }
        }
    }
}
