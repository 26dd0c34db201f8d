/*
 * Reads open work orders, their linked entities, their inspections and their observations from SQL
 * Server into a four-table DataSet. It hands the work-order table to a grid that has a boolean
 * check column, and writes the user's checked selection to XML. Both LoadData overloads build the
 * same display columns and differ only in the query that CreateCommand picks. ExportDataToXml
 * filters on the check column, so it must run after the grid has that column. The export cuts
 * every table down to the checked orders through trimmed, lower-cased key joins, adds a GeoObject
 * table from the geodatabase loader, and upper-cases all column names before writing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.DbToXml.GeoDb;



namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
	/// <summary>
	/// The base constructor has already read and decrypted the connection string by the time this
	/// constructor stores the logger.
	/// </summary>
	public class CityWorksDatabaseImporter : DatabaseToXMLImporter, IDatabaseToXMLImporter
	{

		/// <summary>
		/// Passed to Translation.Txt as the lookup scope for every translated label in this class.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DbToXml.CityWorksDatabaseImporter";

		/// <summary>
		/// Names given to the four result sets by the adapter's TableMappings. ExportDataToXml and
		/// the display both look tables up by these names, so the mappings and the lookups must
		/// change together.
		/// </summary>
		private const string DisplayTableName = "WorkOrders";
		private const string DisplayWorkOrderIdentity = "WorkOrderIdentity";
		private const string InspectionsTable = "Inspections";
		private const string ConditionsTable = "Conditions";
		/// <summary>
		/// Used only to build the geodatabase loader factory in LoadGeodatabaseInformation.
		/// </summary>
		private readonly ErrorLogger m_logger;

		public string Identifier { get; set; }

		public string GetStandardInformation() => "CitiWorks";

		/// <summary>
		/// Column of the GeoObject table that receives the value of the entry named
		/// "GeometryField=True" (see AssignGeoValuesToRow).
		/// </summary>
		private readonly string WKTShapeColumn = "Shape_WKT";

		/// <summary>
		/// Name of the boolean selection column, taken from the translation, so the name itself
		/// varies with the language. It is both the editable grid column and the filter key in
		/// ExportDataToXml.
		/// </summary>
		readonly string m_checkColumn = Translation.Txt(CLASS_NAME, "cityWorksGridJobColCheck", "Check");

		public CityWorksDatabaseImporter(ErrorLogger errorLogger)
		{
			this.m_logger = errorLogger;
		}

		/// <summary>
		/// Writes every open work order and its related rows to the file without any user selection
		/// and without the GeoObject table.
		/// </summary>
		public void LoadDataToXML(string outputXMLPath)
		{
			DataSet data = LoadDataSet();
			data.WriteXml(outputXMLPath);
		}

		/// <summary>
		/// Unfiltered load for the selection grid: it packages all open work orders with the column
		/// set below and names WorkOrders as the table to display.
		/// </summary>
		public DataImportedToProcess LoadData()
		{
			// The six Name values are column names from the work-order result set and are shown
			// read-only. The last entry uses the translated check column as both name and label,
			// and it is the only editable one.
			List<ImportedDisplayColumn> columnsToShow = new List<ImportedDisplayColumn>
			{
				new ImportedDisplayColumn
				{
					Name = "WORKORDERID",
					DisplayName = Translation.Txt(CLASS_NAME, "cityWorksGridJobColId", "Id"),
					ReadOnly = true,
				},
				new ImportedDisplayColumn
				{
					Name = "DESCRIPTION",
					DisplayName = Translation.Txt(CLASS_NAME, "cityWorksGridJobColDescription", "Description"),
					ReadOnly = true,
				},
				new ImportedDisplayColumn
				{
					Name = "SUPERVISOR",
					DisplayName = Translation.Txt(CLASS_NAME, "cityWorksGridJobColSuperVisor", "SuperVisor"),
					ReadOnly = true,
				},
				new ImportedDisplayColumn
				{
					Name = "SUBMITTO",
					DisplayName = Translation.Txt(CLASS_NAME, "cityWorksGridJobColSubmitTo", "SubmitTo"),
					ReadOnly = true,
				},
				new ImportedDisplayColumn
				{
					Name = "INITIATEDBY",
					DisplayName = Translation.Txt(CLASS_NAME, "cityWorksGridJobColInitiatedBy", "Initiated by"),
					ReadOnly = true,
				},
				new ImportedDisplayColumn
				{
					Name = "INITIATEDATE",
					DisplayName = Translation.Txt(CLASS_NAME, "cityWorksGridJobColInitiatedDate", "Initiated date"),
					ReadOnly = true,
				},
				new ImportedDisplayColumn
				{
					Name = m_checkColumn,
					DisplayName = m_checkColumn,
					ReadOnly = false,
				}
			};

			// The check column does not exist yet at this point; DataImportedToProcess.TableToShow
			// adds it when the table is first read.
			DataSet data = LoadDataSet();
			return new DataImportedToProcess(
				data: data,
				tableToShow: DisplayTableName,
				columnsToShow: columnsToShow,
				checkColumn: m_checkColumn
			);
		}

		/// <summary>
		/// Gives the same result shape as LoadData(), but the query is narrowed by the date and
		/// submit-to filters in parameters.
		/// </summary>
		public DataImportedToProcess LoadData(LoadParameter parameters)
		{
			List<ImportedDisplayColumn> columnsToShow = new List<ImportedDisplayColumn>
			{
				new ImportedDisplayColumn
				{
					Name = "WORKORDERID",
					DisplayName = Translation.Txt(CLASS_NAME, "cityWorksGridJobColId", "Id"),
					ReadOnly = true,
				},
				new ImportedDisplayColumn
				{
					Name = "DESCRIPTION",
					DisplayName = Translation.Txt(CLASS_NAME, "cityWorksGridJobColDescription", "Description"),
					ReadOnly = true,
				},
				new ImportedDisplayColumn
				{
					Name = "SUPERVISOR",
					DisplayName = Translation.Txt(CLASS_NAME, "cityWorksGridJobColSuperVisor", "SuperVisor"),
					ReadOnly = true,
				},
				new ImportedDisplayColumn
				{
					Name = "SUBMITTO",
					DisplayName = Translation.Txt(CLASS_NAME, "cityWorksGridJobColSubmitTo", "SubmitTo"),
					ReadOnly = true,
				},
				new ImportedDisplayColumn
				{
					Name = "INITIATEDBY",
					DisplayName = Translation.Txt(CLASS_NAME, "cityWorksGridJobColInitiatedBy", "Initiated by"),
					ReadOnly = true,
				},
				new ImportedDisplayColumn
				{
					Name = "INITIATEDATE",
					DisplayName = Translation.Txt(CLASS_NAME, "cityWorksGridJobColInitiatedDate", "Initiated date"),
					ReadOnly = true,
				},
				new ImportedDisplayColumn
				{
					Name = m_checkColumn,
					DisplayName = m_checkColumn,
					ReadOnly = false,
				}
			};
			// When neither filter is set, this overload falls back to the unfiltered query.
			DataSet data = this.LoadDataSet(parameters);
			return new DataImportedToProcess(
				data: data,
				tableToShow: DisplayTableName,
				columnsToShow: columnsToShow,
				checkColumn: m_checkColumn
			);
		}

		/// <summary>
		/// Replaces data.Data with a reduced DataSet that holds only the checked work orders and
		/// the rows tied to them, then writes that set to outputXMLPath.
		/// </summary>
		public void ExportDataToXml(DataImportedToProcess data, string outputXMLPath)
		{
		   
            DataSet dataSource = data.Data;
			// Select with "<check>= true" matches only rows whose check cell is true; rows left
			// DBNull are excluded. The check column exists only if TableToShow was read
			// beforehand. When no row is checked, CopyToDataTable throws InvalidOperationException
			// here, before the identity check below.
			DataTable selectedWorkOrderRows = dataSource.Tables[DisplayTableName].Select(m_checkColumn + "= true").CopyToDataTable();

			// Keeps the entity rows whose WORKORDERID equals a selected order's after both sides
			// are trimmed and lower-cased, so " WO12" pairs with "wo12". WORKORDERID must be
			// non-null in both tables because Trim is called on it.
			var inspectionResults =
				from identity in dataSource.Tables[DisplayWorkOrderIdentity].AsEnumerable()
				join order in selectedWorkOrderRows.AsEnumerable()
				on identity.Field<string>("WORKORDERID").Trim().ToLowerInvariant() equals order.Field<string>("WORKORDERID").Trim().ToLowerInvariant()
				select identity;

			// Materialises the join once, so Any and CopyToDataTable do not each re-run it.
			var unwrapped = inspectionResults as DataRow[] ?? inspectionResults.ToArray();
			// An empty array would also make CopyToDataTable throw; this check raises an explicit
			// message instead.
			if (!unwrapped.Any())
			{
				throw new Exception("Cannot import data because WorkOrder does not have related WorkOrderIdentity!");
			}
			
			DataTable selectedWorkOrderIdentityRows = unwrapped.CopyToDataTable();
			DataSet newDataSet = new DataSet("CityWorks");

            //Copy workOrder and WorkOrderIdentity Tables
            newDataSet.Tables.Add(selectedWorkOrderRows.Copy());
			// Sets the name explicitly so that lookups by DisplayTableName work whatever the
			// copied table was called; index 0 is correct because the new set was empty before
			// this Add.
			newDataSet.Tables[0].TableName = DisplayTableName;

			// A copy is added, so the joins below keep reading the standalone
			// selectedWorkOrderIdentityRows.
			newDataSet.Tables.Add(selectedWorkOrderIdentityRows.Copy());
			newDataSet.Tables[1].TableName = DisplayWorkOrderIdentity;

			//Add Inspections Tables
			var inspectionsResults =
				from inspection in dataSource.Tables[InspectionsTable].AsEnumerable()
				join identity in selectedWorkOrderIdentityRows.AsEnumerable()
				on new
				{
					// An inspection belongs to the selection when its PIPE_ID, PIPE_TYPE and
					// WORKORDERID equal an entity's ENTITYUID, ENTITYTYPE and WORKORDERID, each
					// trimmed and lower-cased. Anonymous types compare member by member only when
					// their member names, order and types match, so both sides must keep the same
					// shape.
					guid = inspection.Field<string>("PIPE_ID").Trim().ToLowerInvariant(),
					type = inspection.Field<string>("PIPE_TYPE").Trim().ToLowerInvariant(),
					workOrderId = inspection.Field<string>("WORKORDERID").Trim().ToLowerInvariant()
				}
				equals new
				{
					guid = identity.Field<string>("ENTITYUID").Trim().ToLowerInvariant(),
					type = identity.Field<string>("ENTITYTYPE").Trim().ToLowerInvariant(),
					workOrderId = identity.Field<string>("WORKORDERID").Trim().ToLowerInvariant()
				}
				select inspection;
			var inspectionsEnumerated = inspectionsResults as DataRow[] ?? inspectionsResults.ToArray();
			// Inspections and Conditions are added only when non-empty, so either may be absent
			// from the output. Index 2 is correct because exactly two tables precede this one.
			if (inspectionsEnumerated.Any())
			{
				newDataSet.Tables.Add(inspectionsEnumerated.CopyToDataTable());
				newDataSet.Tables[2].TableName = InspectionsTable;
			}

			//Conditions table load
			var conditionResults =
				from condition in dataSource.Tables[ConditionsTable].AsEnumerable()
				join inspection in dataSource.Tables[InspectionsTable].AsEnumerable()
					on condition.Field<decimal>("TVID")
					equals inspection.Field<decimal>("TVID")
				join identity in selectedWorkOrderIdentityRows.AsEnumerable()
					on new
					{
						// Conditions are linked to inspections through TVID, read as decimal in
						// both tables, and the inspection is then matched to the selected entities
						// by the same three-part key as above. This join reads the full source
						// Inspections table, not the filtered copy.
						guid = inspection.Field<string>("PIPE_ID").Trim().ToLowerInvariant(),
						type = inspection.Field<string>("PIPE_TYPE").Trim().ToLowerInvariant(),
						workOrderId = inspection.Field<string>("WORKORDERID").Trim().ToLowerInvariant()
					}
					equals new
					{
						guid = identity.Field<string>("ENTITYUID").Trim().ToLowerInvariant(),
						type = identity.Field<string>("ENTITYTYPE").Trim().ToLowerInvariant(),
						workOrderId = identity.Field<string>("WORKORDERID").Trim().ToLowerInvariant()
					}
				select condition;
			var conditionResultsEnumerated = conditionResults as DataRow[] ?? conditionResults.ToArray();
			if (conditionResultsEnumerated.Any())
			{
				newDataSet.Tables.Add(conditionResultsEnumerated.CopyToDataTable());
				// Any condition row here passed through an inspection that also satisfies the
				// inspection join above, so Inspections was added and this new table sits at index
				// 3.
				newDataSet.Tables[3].TableName = ConditionsTable;
			}

			//Geodatabase table load
			newDataSet.Tables.Add(this.LoadGeodatabaseInformation(newDataSet.Tables[DisplayWorkOrderIdentity]));
			// Runs after every table is in place, so the GeoObject columns and the check column
			// are upper-cased too.
			ChangeColumnsToUpperCase(newDataSet);

			// From here on, the caller's DataImportedToProcess holds the reduced set instead of
			// the loaded one.
			data.Data = newDataSet;
			// WriteXml(string) writes data without a schema, and the set name CityWorks becomes
			// the root element.
			data.Data.WriteXml(outputXMLPath);
		}

		public string GetVidePath()
		{
			throw new NotImplementedException();
		}

		public string GetPicturePath()
		{
			throw new NotImplementedException();
		}
		/// <summary>
		/// Runs all four statements in one command. SqlDataAdapter names the result sets Table,
		/// Table1, Table2 and Table3 in order, and the mappings rename them, so the statements must
		/// stay in the order: work orders, entities, inspections, observations.
		/// </summary>
		private DataSet LoadDataSet()
		{
			using (SqlConnection connection = new SqlConnection(this.ConnectionString))
			{
				SqlDataAdapter adapter = new SqlDataAdapter
				{
					TableMappings =
				{
					{ "Table", DisplayTableName},
					{ "Table1", DisplayWorkOrderIdentity},
					{ "Table2", InspectionsTable},
					{ "Table3", ConditionsTable},
				}
				};

				// The connection stays open across Fill, and the using block closes it once the
				// DataSet is returned.
				connection.Open();
				adapter.SelectCommand = this.CreateCommand(connection);
				DataSet data = new DataSet("CityWorks");
				adapter.Fill(data);
				return data;
			}
		}


		/// <summary>
		/// Same as the parameterless overload, except that the command comes from
		/// CreateCommand(connection, parameters).
		/// </summary>
		private DataSet LoadDataSet(LoadParameter parameters)
		{
			using (SqlConnection connection = new SqlConnection(this.ConnectionString))
			{
				SqlDataAdapter adapter = new SqlDataAdapter
				{
					TableMappings =
				{
					{ "Table", DisplayTableName},
					{ "Table1", DisplayWorkOrderIdentity},
					{ "Table2", InspectionsTable},
					{ "Table3", ConditionsTable},
				}
				};

				connection.Open();
				adapter.SelectCommand = this.CreateCommand(connection, parameters);
				DataSet data = new DataSet("CityWorks");
				adapter.Fill(data);
				return data;
			}
		}


		/// <summary>
		/// Renames every column of every table to invariant upper case, e.g. "Shape_WKT" becomes
		/// "SHAPE_WKT" and "StartX" becomes "STARTX". The written XML elements use these names.
		/// </summary>
		private void ChangeColumnsToUpperCase(DataSet dataSet)
		{
			foreach (var table in dataSet.Tables)
			{
				foreach (DataColumn datacolumn in ((DataTable)table).Columns)
				{
					datacolumn.ColumnName = datacolumn.ColumnName.ToUpperInvariant();
				}
			}
			dataSet.AcceptChanges();
		}

		#region CityWorks queries

		/// <summary>
		/// Unfiltered query with four statements over open work orders (DATEWOCLOSED is null): the
		/// orders, their entities, the inspections that match an entity on pipe id, type and order
		/// id, and the observations of those inspections. The grouped subquery yields distinct
		/// entity keys, so an entity listed twice does not double the inspection rows.
		/// </summary>
		private SqlCommand CreateCommand(SqlConnection connection) => new SqlCommand(@" SELECT  *  from [azteca].[WORKORDER]  where DATEWOCLOSED is null; SELECT *  from [azteca].[WORKORDERENTITY]  where WORKORDERID IN  (select [WORKORDERID] from [azteca].[WORKORDER]  where DATEWOCLOSED is null);  SELECT   insp.*   from azteca.STVINSPECTION as insp  inner join   (	select work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID  from azteca.WORKORDERENTITY as work  where WORKORDERID IN    (select [WORKORDERID] from [azteca].[WORKORDER]  where DATEWOCLOSED is null) group by work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID ) as disWork  on insp.PIPE_ID = disWork.ENTITYUID and insp.PIPE_TYPE = disWork.ENTITYTYPE and insp.WORKORDERID = disWork.WORKORDERID;  SELECT   obs.*   from azteca.STVINSPECTION as insp  join azteca.STVOBSERVATION as obs on insp.TVID = obs.TVID    inner join   (	select work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID  from azteca.WORKORDERENTITY as work  where WORKORDERID IN    (select [WORKORDERID] from [azteca].[WORKORDER]  where DATEWOCLOSED is null) group by work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID ) as disWork  on insp.PIPE_ID = disWork.ENTITYUID and insp.PIPE_TYPE = disWork.ENTITYTYPE and insp.WORKORDERID = disWork.WORKORDERID; ", connection)
		{ CommandType = CommandType.Text };
		/// <summary>
		/// Picks the query from the two filters. " -- All --" in SubmitToOperator means no
		/// submit-to filter, and a null DateFrom means no date filter; with neither set, the
		/// unfiltered command is reused. SubmitToOperator must be non-null because Equals is called
		/// on it.
		/// </summary>
		private SqlCommand CreateCommand(SqlConnection connection, LoadParameter parameters)
		{
			if (!parameters.DateFrom.HasValue && parameters.SubmitToOperator.Equals(" -- All --"))
			{
				return CreateCommand(connection);
			}
			SqlCommand command = new SqlCommand(GetString(parameters), connection);
			// A parameter is added only when the text from GetString uses it; e.g. a set DateFrom
			// with " -- All --" gives a query that carries @DateFrom alone.
			if (!parameters.SubmitToOperator.Equals(" -- All --"))
			{
				command.Parameters.Add("@SubmitTo", SqlDbType.VarChar).Value = parameters.SubmitToOperator;
			}
			if (parameters.DateFrom.HasValue)
			{
				command.Parameters.Add("@DateFrom", SqlDbType.DateTime).Value = parameters.DateFrom;
			}
			command.CommandType = CommandType.Text;
			return command;
		}

		/// <summary>
		/// Returns the query text for the three filtered cases: date only, submit-to only, and both
		/// (the fall-through). Each variant repeats the filter in all four statements, so entities,
		/// inspections and observations stay limited to the same orders.
		/// </summary>
		private string GetString(LoadParameter parameters)
		{
			if (parameters.DateFrom.HasValue && parameters.SubmitToOperator.Equals(" -- All --"))
			{
				return @" SELECT  *  from [azteca].[WORKORDER]  where DATEWOCLOSED is null and PROJSTARTDATE>=@DateFrom; SELECT *  from [azteca].[WORKORDERENTITY]  where WORKORDERID IN  (select [WORKORDERID] from [azteca].[WORKORDER]  where DATEWOCLOSED is null and PROJSTARTDATE>=@DateFrom);  SELECT   insp.*   from azteca.STVINSPECTION as insp  inner join   (	select work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID  from azteca.WORKORDERENTITY as work  where WORKORDERID IN    (select [WORKORDERID] from [azteca].[WORKORDER]  where DATEWOCLOSED is null and PROJSTARTDATE>=@DateFrom) group by work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID ) as disWork  on insp.PIPE_ID = disWork.ENTITYUID and insp.PIPE_TYPE = disWork.ENTITYTYPE and insp.WORKORDERID = disWork.WORKORDERID;  SELECT   obs.*   from azteca.STVINSPECTION as insp  join azteca.STVOBSERVATION as obs on insp.TVID = obs.TVID    inner join   (	select work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID  from azteca.WORKORDERENTITY as work  where WORKORDERID IN    (select [WORKORDERID] from [azteca].[WORKORDER]  where DATEWOCLOSED is null and PROJSTARTDATE>=@DateFrom) group by work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID ) as disWork  on insp.PIPE_ID = disWork.ENTITYUID and insp.PIPE_TYPE = disWork.ENTITYTYPE and insp.WORKORDERID = disWork.WORKORDERID; ";
			}
			if (!parameters.DateFrom.HasValue && !parameters.SubmitToOperator.Equals(" -- All --"))
			{
				return @" SELECT  *  from [azteca].[WORKORDER]  where DATEWOCLOSED is null and SUBMITTO=@SUBMITTO; SELECT *  from [azteca].[WORKORDERENTITY]  where WORKORDERID IN  (select [WORKORDERID] from [azteca].[WORKORDER]  where DATEWOCLOSED is null and SUBMITTO=@SUBMITTO);  SELECT   insp.*   from azteca.STVINSPECTION as insp  inner join   (	select work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID  from azteca.WORKORDERENTITY as work  where WORKORDERID IN    (select [WORKORDERID] from [azteca].[WORKORDER]  where DATEWOCLOSED is null and SUBMITTO=@SUBMITTO) group by work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID ) as disWork  on insp.PIPE_ID = disWork.ENTITYUID and insp.PIPE_TYPE = disWork.ENTITYTYPE and insp.WORKORDERID = disWork.WORKORDERID;  SELECT   obs.*   from azteca.STVINSPECTION as insp  join azteca.STVOBSERVATION as obs on insp.TVID = obs.TVID    inner join   (	select work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID  from azteca.WORKORDERENTITY as work  where WORKORDERID IN    (select [WORKORDERID] from [azteca].[WORKORDER]  where DATEWOCLOSED is null and SUBMITTO=@SUBMITTO) group by work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID ) as disWork  on insp.PIPE_ID = disWork.ENTITYUID and insp.PIPE_TYPE = disWork.ENTITYTYPE and insp.WORKORDERID = disWork.WORKORDERID; ";
			}
			return @" SELECT  *  from [azteca].[WORKORDER]  where DATEWOCLOSED is null and PROJSTARTDATE>=@DateFrom and SUBMITTO=@SUBMITTO; SELECT *  from [azteca].[WORKORDERENTITY]  where WORKORDERID IN  (select [WORKORDERID] from [azteca].[WORKORDER]  where DATEWOCLOSED is null and PROJSTARTDATE>=@DateFrom and SUBMITTO=@SUBMITTO);  SELECT   insp.*   from azteca.STVINSPECTION as insp  inner join   (	select work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID  from azteca.WORKORDERENTITY as work  where WORKORDERID IN    (select [WORKORDERID] from [azteca].[WORKORDER]  where DATEWOCLOSED is null and PROJSTARTDATE>=@DateFrom and SUBMITTO=@SUBMITTO) group by work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID ) as disWork  on insp.PIPE_ID = disWork.ENTITYUID and insp.PIPE_TYPE = disWork.ENTITYTYPE and insp.WORKORDERID = disWork.WORKORDERID;  SELECT   obs.*   from azteca.STVINSPECTION as insp  join azteca.STVOBSERVATION as obs on insp.TVID = obs.TVID    inner join   (	select work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID  from azteca.WORKORDERENTITY as work  where WORKORDERID IN    (select [WORKORDERID] from [azteca].[WORKORDER]  where DATEWOCLOSED is null and PROJSTARTDATE>=@DateFrom and SUBMITTO=@SUBMITTO) group by work.ENTITYUID,work.ENTITYTYPE,work.WORKORDERID ) as disWork  on insp.PIPE_ID = disWork.ENTITYUID and insp.PIPE_TYPE = disWork.ENTITYTYPE and insp.WORKORDERID = disWork.WORKORDERID; ";
		}

		/// <summary>
		/// Builds the GeoObject table with one column per geodatabase parameter plus start and last
		/// coordinates and the WKT column. It then adds one row for each GeoObject the loader
		/// returns for the identity rows' FEATURE_ID values.
		/// </summary>
		private DataTable LoadGeodatabaseInformation(DataTable workOrderIdentityTable)
		{
			DataTable geoObjectTable = new DataTable("GeoObject");
			List<GeoValueParameter> parametersToLoad = GeoDatabaseHelper.GetParameters();
			DataColumn[] array = (from x in parametersToLoad
								  select new DataColumn(x.Name)).ToArray<DataColumn>();
			geoObjectTable.Columns.AddRange(array);
			// These columns are untyped; they get a value only when a GeoValue carries one of
			// these names.
			geoObjectTable.Columns.Add(new DataColumn("StartX"));
			geoObjectTable.Columns.Add(new DataColumn("StartY"));
			geoObjectTable.Columns.Add(new DataColumn("StartZ"));
			geoObjectTable.Columns.Add(new DataColumn("LastX"));
			geoObjectTable.Columns.Add(new DataColumn("LastY"));
			geoObjectTable.Columns.Add(new DataColumn("LastZ"));
			geoObjectTable.Columns.Add(new DataColumn(this.WKTShapeColumn));
			GeodatabaseLoaderFactory factory = new GeodatabaseLoaderFactory(this.m_logger);
			IGeoDatabaseLoader geodatabaseLoader = factory.CreateLoader();
			List<GeoObject> listOfGeoObjects = new List<GeoObject>();
			foreach (object obj in workOrderIdentityTable.Rows)
			{
				DataRow workOrderIdentityRow = (DataRow)obj;
				object featureId = workOrderIdentityRow["FEATURE_ID"];
				int objectId;
				// FEATURE_ID must parse as an integer: "1042" queries OBJECTID = 1042, while a
				// DBNull or non-numeric value skips the row.
				if (featureId != null && int.TryParse(featureId.ToString(), out objectId))
				{
					string whereCondition = string.Format("OBJECTID = {0}", objectId);
					// The loader is queried once per identity row, so rows that share a FEATURE_ID
					// trigger a separate query each.
					listOfGeoObjects.AddRange(geodatabaseLoader.LoadValuesFromGeodatabase(parametersToLoad, whereCondition, featureId.ToString()));
				}
			}
			foreach (GeoObject geoObject in listOfGeoObjects)
			{
				DataRow row = geoObjectTable.NewRow();
				this.AssignGeoValuesToRow(row, geoObject);
				geoObjectTable.Rows.Add(row);
			}
			return geoObjectTable;
		} 
	
		/// <summary>
		/// Copies each GeoValue into the column of the same name, except the "GeometryField=True"
		/// entry, which goes to the WKT column. Every other name must already be a column of the
		/// row's table, or the indexer throws ArgumentException.
		/// </summary>
		private void AssignGeoValuesToRow(DataRow row, GeoObject geoObject)
		{
			foreach (GeoValue geoValue in geoObject.Values)
			{
				if (geoValue.Name == "GeometryField=True")
				{
					row[this.WKTShapeColumn] = geoValue.GeoFieldValue;
				}
				else
				{
					row[geoValue.Name] = geoValue.GeoFieldValue;
				}
			}
		}
		#endregion

		public bool IsDataValid() => true;
	}
}
