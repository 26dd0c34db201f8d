/*
 * Reads two user-schema tables, SECPX and NODPX, into the caller's DataSet, one table per method.
 * Each method opens its own WCUSER connector and reaches the data differently: one through a
 * UserDatabase wrapper, the other through a WCUSEREntities context. Both wrap every row in an
 * anonymous object, convert the list with CopyEntityObjectToDataTable, and add the result to the
 * DataSet.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Interface;
using TORLATIX.ValvaRia.Plugin;
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
	public partial class ReadDataFromDatabase : IReadDataFromDatabase
	{

		private void ReadGeneralSectionData(ConfigInfo configInfo, DataSet userDbDataSet, ConnectionInfo connectionInfo)
		{
			// A connector built from connectionInfo is wrapped by one bound to WCUSER. The using
			// blocks dispose only the outer connector and the database wrapper.
			using (DataConnector dataConnector = new DataConnector(new DataConnector(connectionInfo), "WCUSER", true))
			{
				using (UserDatabase userDatabase = new UserDatabase(dataConnector, false))
				{
					// (this version's ExportContext has no statistics context, which skipped this table)
					{
						ObjectSet<SECPX> secpxSet = userDatabase.Entity.SECPX;
						DataTable tableData = null;
						// ToList runs the query and loads every SECPX row into memory before the
						// conversion. The config's ExportContext and an empty string array are
						// passed along.
						tableData = secpxSet.Select((SECPX secpx) => new { secpx }).ToList().CopyEntityObjectToDataTable("secpx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext, new string[0]);
						userDbDataSet.Tables.Add(tableData);
					}
				}
			}
		}

		private void ReadGeneralNodeData(ConfigInfo configInfo, DataSet userDbDataSet, ConnectionInfo connectionInfo)
		{
			using (DataConnector dataConnector = new DataConnector(new DataConnector(connectionInfo), "WCUSER", true))
			{
				// The cast throws InvalidCastException if the connector's Connection is not an
				// EntityConnection.
				using (WCUSEREntities userEntity = new WCUSEREntities((EntityConnection)dataConnector.Connection))
				{
					DataTable tableData = null;
					// (this version's ExportContext has no statistics context, which skipped this table)
					{
						ObjectSet<NODPX> nodpxSet = userEntity.NODPX;
						var result = from nodpx in nodpxSet
									 select new { nodpx };
						tableData = new DataTable();
						// This uses the same anonymous wrapper shape as the SECPX query, so both
						// tables pass through the same conversion call.
						tableData = result.ToList().CopyEntityObjectToDataTable("nodpx".ToUpperInvariant(), configInfo.DataLimitConfig.ExportContext, new string[0]);
						userDbDataSet.Tables.Add(tableData);
					}
				}
			}
		}
	}
}
