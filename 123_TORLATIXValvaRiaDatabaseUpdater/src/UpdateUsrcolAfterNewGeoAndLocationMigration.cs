/*
 * Repoints user column definitions whose bound path refers to location or from-node point fields
 * so that they use the object's own columns, and sets their table reference to match. Run opens a
 * user database connection and skips everything if a USRLOG row carrying the fixed migration
 * reference already exists. Otherwise it rewrites the matching USRCOL rows, adds that marker row,
 * and saves both in one SaveChanges call. Any exception is logged and swallowed; because nothing
 * is saved before the failure, no marker is written, and the next run tries again.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Database;
using System;
using System.Diagnostics;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.Data;
using TORLATIX.UniDataProvider;
using System.Data.Entity.Core.EntityClient;
using System.Data;
using System.Data.SqlClient;


namespace TORLATIX.ValvaRia.DatabaseUpdater
{
    public class UpdateUsrcolAfterNewGeoAndLocationMigration
    {
        private const string MIN_DB_VERSION = "1.0.0.55";

        /// <summary>
        /// Fixed reference written into the USRLOG marker and matched when checking for it, so the
        /// migration is applied once per database.
        /// </summary>
        private const string MIGRATION_ID = "93B5934F-D3C0-485B-A1E2-FD7D5B73FEBD";

        private readonly string m_dbVersion;
        private readonly ConnectionInfo m_rawDbConnector;

        private readonly ILogger _log = Core.Logs.Logger.Get<UpdateUsrcolAfterNewGeoAndLocationMigration>(VXComponent.ValvaRia);

        private readonly Stopwatch m_stopwatch = new Stopwatch();


        public UpdateUsrcolAfterNewGeoAndLocationMigration(string dbVersion, ConnectionInfo connection)
        {
            m_dbVersion = dbVersion;
            m_rawDbConnector = connection;
        }

        public void Run()
        {

            m_stopwatch.Restart();

            try
            {
                // Disposing the UserDatabase at the end of the using block releases the new
                // connection, including on the early return.
                using (UserDatabase database = new UserDatabase(new DataConnector(new DataConnector(m_rawDbConnector), "WCUSER", newConnection: true), false))
                {
                    if (UserlogExistsForMigration(database))
                    {
                        return;
                    }

                    UpdateUsrColBoundColumn(database);

                    InsertUserLog(database, m_dbVersion);
                    // All USRCOL edits and the marker row are saved in this single call, so they
                    // are saved together. The false argument skips accepting changes after the
                    // save, which has no further effect because the context is disposed right
                    // after.
                    database.Entity.SaveChanges(false);
                }
            }
            catch (Exception ex)
            {
                _log.Error("Exception while migrating data from contacts to participants.", ex);
            }
        }
        
        private bool UserlogExistsForMigration(UserDatabase database)
        {
            return database.Entity.USRLOG.Any(m => m.L_Reference_REF == new Guid(MIGRATION_ID));
        }

        private void InsertUserLog(UserDatabase database, string currentVersion)
        {

            USRLOG migrationFlag = new USRLOG()
            {
                L_PK = Guid.NewGuid(),
                L_Reference_REF = new Guid(MIGRATION_ID), 
                L_Key = "USRCOL/AfterNewGeoAndLocationMigration",
                L_Type = "SQL-UPD",
                L_DateTime = DateTime.Now,
                L_Appendix = "Usrcol update", 
                L_Version = currentVersion, 
                L_Memo = "Update on user columns after NewGeo and location migration to remove duplicated columns",
            };

            database.Entity.USRLOG.AddObject(migrationFlag);
        }

        private void UpdateUsrColBoundColumn(UserDatabase database)
        {
            // ToList loads the rows so that the edits below are tracked by the context and picked
            // up by SaveChanges in Run.
            var listForUpdate = database.Entity.USRCOL.Where(x => x.COL_Bound_Column.Contains("Location_REF") || x.COL_Bound_Column.Contains("OBJ_FromNode_REF.POINT")).ToList();

            foreach (USRCOL usrcol in listForUpdate)
            {
                Guid refTable = Guid.Empty;
                string refColumn = string.Empty;
                // References to from-location, to-location and from-node points are moved to the
                // NODE table; any other Location_REF path is moved to SECTION.
                if (usrcol.COL_Bound_Column.Contains("OBJ_ToLocation_REF") || usrcol.COL_Bound_Column.Contains("OBJ_FromLocation_REF") || usrcol.COL_Bound_Column.Contains("OBJ_FromNode_REF.POINT"))
                {
                    refTable = new Guid("8524d730-9d96-4f03-9504-fba7c6861eeb"); //NODE
                }
                else
                {
                    refTable = new Guid("dcd22357-6358-4024-96b0-2ced3ed790db"); //SECTION
                }

                // Location fields are matched by their suffix, so either location reference maps
                // the same way; for example "OBJ_FromLocation_REF.LOC_CityName" gets the NODE
                // table and "OBJ_City".
                if (usrcol.COL_Bound_Column.EndsWith("LOC_CountryName"))
                {
                    refColumn = "OBJ_Country";
                }      
                else if (usrcol.COL_Bound_Column.EndsWith("LOC_DistrictKey"))
                {
                    refColumn = "OBJ_DistrictKey";
                }
                else if (usrcol.COL_Bound_Column.EndsWith("LOC_District"))
                {
                    refColumn = "OBJ_District";
                }
                else if (usrcol.COL_Bound_Column.EndsWith("LOC_CommunityKey"))
                {
                    refColumn = "OBJ_CommunityKey";
                }
                else if (usrcol.COL_Bound_Column.EndsWith("LOC_Community"))
                {
                    refColumn = "OBJ_Community";
                }
                else if (usrcol.COL_Bound_Column.EndsWith("LOC_CityKey"))
                {
                    refColumn = "OBJ_CityKey";
                }
                else if (usrcol.COL_Bound_Column.EndsWith("LOC_CityName"))
                {
                    refColumn = "OBJ_City";
                }
                else if (usrcol.COL_Bound_Column.EndsWith("LOC_StreetKey"))
                {
                    refColumn = "OBJ_StreetKey";
                }
                else if (usrcol.COL_Bound_Column.EndsWith("LOC_StreetName"))
                {
                    refColumn = "OBJ_Street";
                }
                else if (usrcol.COL_Bound_Column.EndsWith("LOC_Division"))
                {
                    refColumn = "OBJ_Division";
                }
                else if (usrcol.COL_Bound_Column.EndsWith("LOC_Ownership"))
                {
                    refColumn = "OBJ_Ownership";
                }
                else if (usrcol.COL_Bound_Column == "OBJ_FromNode_REF.POINT_X")
                {
                    refColumn = "OBJ_FromNode_REF.V_OBJ_Shape_WKT_X";
                }
                else if (usrcol.COL_Bound_Column == "OBJ_FromNode_REF.POINT_Y")
                {
                    refColumn = "OBJ_FromNode_REF.V_OBJ_Shape_WKT_Y";
                }
                else if (usrcol.COL_Bound_Column == "OBJ_FromNode_REF.POINT_Z")
                {
                    refColumn = "OBJ_FromNode_REF.V_OBJ_Shape_WKT_Z";
                }
                else if (usrcol.COL_Bound_Column == "OBJ_FromNode_REF.POINT_GridSystem")
                {
                    refColumn = "OBJ_FromNode_REF.OBJ_Geo_ProcessDescription";
                }
                else if (usrcol.COL_Bound_Column == "OBJ_FromNode_REF.POINT_XY_Acc")
                {
                    refColumn = "OBJ_FromNode_REF.OBJ_Geo_PositionAccuracy";
                }
                else if (usrcol.COL_Bound_Column == "OBJ_FromNode_REF.POINT_Z_Acc")
                {
                    refColumn = "OBJ_FromNode_REF.OBJ_Geo_HeightAccuracy";
                }

                // Paths that passed the filter but match no branch keep an empty refColumn and are
                // left unchanged, along with their table reference; an example is a Location_REF
                // path with an unlisted LOC_ suffix.
                if (refColumn != string.Empty)
                {
                    usrcol.COL_Bound_Column = refColumn;
                    usrcol.COL_Bound_TableDir_REF = refTable;
                }
            }
        } 
    }
}
