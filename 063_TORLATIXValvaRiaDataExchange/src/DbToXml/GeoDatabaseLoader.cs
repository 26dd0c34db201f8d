/*
 * Reads rows of one file geodatabase feature class through the Esri FileGDB API. Each row becomes
 * a GeoObject with one typed GeoValue for each requested mapping entry, and the class's columns
 * can also be listed. The constructors only fix the database path, the feature class and an
 * optional logger. Each public call opens the geodatabase, reads and closes it again, so no handle
 * is kept between calls. A field that fails to read is logged and yields a null value, and the
 * load does not stop.
 */
using TORLATIX.ValvaRia.Database;
using Esri.FileGDB;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    class GeoDatabaseLoader : IGeoDatabaseLoader
    {
        private string m_databasePath;
        private string m_featureClass;
        private ErrorLogger m_logger;
        private const string ERROR = "ERROR";
        public bool ShowGeometryFieldSelection { get; set; }
        /// <summary>
        /// Uses the path and feature class exactly as given; no config file is read.
        /// </summary>
        public GeoDatabaseLoader(string databasePath, string featureClass, ErrorLogger logger = null)
        {
            m_databasePath = databasePath;
            m_featureClass = featureClass;
            m_logger = logger;
        }
        /// <summary>
        /// When config is blank, the GIS config file path comes from a setting. In either case the
        /// real database path is taken from that file, and the feature class always comes from
        /// settings.
        /// </summary>
        public GeoDatabaseLoader(ErrorLogger logger = null, string config = null)
        {
            string geodatabasePath = string.IsNullOrWhiteSpace(config) ? TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCityWorks_GeoDatabase") : config;
            string featureClass = TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCityWorks_FeatureClass");
            m_databasePath = GetDatabasePathFromFile(geodatabasePath);
            m_featureClass = featureClass;
            m_logger = logger;
        }
        /// <summary>
        /// Only the second line of the file counts; its text after the first '=' becomes the path,
        /// so "db=net.gdb" gives "net.gdb". Without '=', IndexOf returns -1 and the whole line is
        /// used. A missing or blank second line throws.
        /// </summary>
        private string GetDatabasePathFromFile(string configPath)
        {
            string databasePath = string.Empty;
            try
            {
                using (System.IO.StreamReader file =
                new System.IO.StreamReader(configPath))
                {
                    file.ReadLine();
                    databasePath = file.ReadLine();
                }
                if (string.IsNullOrWhiteSpace(databasePath))
                {
                    throw new Exception("Wrong GIS config file");
                }
                return databasePath.Substring(databasePath.IndexOf("=") + 1);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Delegates to LoadValues, passing the where clause through and using the logger supplied
        /// at construction.
        /// </summary>
        public IList<GeoObject> LoadValuesFromGeodatabase(IList<GeoValueParameter> geoValues, string whereCondition, string objectId)
        {
            return LoadValues(geoValues, whereCondition, m_logger);
        }
        public IList<GeoColumnInfo> LoadColumnNamesForFeatureClass()
        {
            return LoadColumns();
        }
        public DbToXml.GeoDb.LoaderType LoaderType()
        {
            return DbToXml.GeoDb.LoaderType.EsriLoader;
        }
        /// <summary>
        /// Searches all fields ("*") with the caller's where clause. Results follow the search
        /// order, and each GeoObject's Values follow the order of geoValues, so Values[i] matches
        /// geoValues[i]. An empty geoValues still yields one empty GeoObject per matching row.
        /// </summary>
        private IList<GeoObject> LoadValues(IList<GeoValueParameter> geoValues, string whereCondition, ErrorLogger errorLogger)
        {
            List<GeoObject> result = new List<GeoObject>();
            using (Geodatabase gdb = Geodatabase.Open(m_databasePath))
            {
                try
                {
                    using (Table table = gdb.OpenTable(m_featureClass))
                    {
                        try
                        {
                            // With RowInstance.Recycle, one Row object is reused across
                            // iterations. That is why GetValue copies each value out before the
                            // loop advances.
                            foreach (Row row in table.Search("*", whereCondition, RowInstance.Recycle))
                            {
                                GeoObject geoObject = new GeoObject();
                                foreach (GeoValueParameter geoValueParameter in geoValues)
                                {
                                    geoObject.Values.Add(GetValue(row, geoValueParameter.Name, geoValueParameter.GeoFieldName));
                                }
                                result.Add(geoObject);
                            }
                        }
                        finally
                        {
                            // The explicit Close in finally runs even if a read throws, before the
                            // using disposes the table; the database is handled the same way
                            // below.
                            table.Close();
                        }
                    }
                }
                finally
                {
                    gdb.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// Picks the getter from the field's declared type. OID, Geometry and GlobalID use
        /// row-level getters that take no field name, so for those types the configured name only
        /// decides the type. Types not listed give "".
        /// </summary>
        private GeoValue GetValue(Row source, string fieldName, string geoFieldName)
        {
            GeoValue result = new GeoValue();
            result.Name = fieldName;
            result.GeoFieldName = geoFieldName;
            result.GeoValueType = source.FieldInformation.GetFieldType(geoFieldName);
            try
            {
                switch (result.GeoValueType)
                {
                    case FieldType.SmallInteger: result.GeoFieldValue = source.GetShort(result.GeoFieldName); break;
                    case FieldType.Integer: result.GeoFieldValue = source.GetInteger(result.GeoFieldName); break;
                    case FieldType.Single: result.GeoFieldValue = source.GetFloat(result.GeoFieldName); break;
                    case FieldType.Double: result.GeoFieldValue = source.GetDouble(result.GeoFieldName); break;
                    case FieldType.String: result.GeoFieldValue = source.GetString(result.GeoFieldName); break;
                    case FieldType.Date: result.GeoFieldValue = source.GetDate(result.GeoFieldName); break;
                    case FieldType.OID: result.GeoFieldValue = source.GetOID(); break;
                    case FieldType.Geometry: result.GeoFieldValue = source.GetGeometry(); break;
                    case FieldType.Blob: result.GeoFieldValue = source.GetBinary(result.GeoFieldName); break;
                    case FieldType.GUID: result.GeoFieldValue = source.GetGUID(result.GeoFieldName); break;
                    case FieldType.GlobalID: result.GeoFieldValue = source.GetGlobalID(); break;
                    default: result.GeoFieldValue = ""; break;
                }
                // Only for the field named DATE_CCTV: a non-empty value is re-parsed from its
                // string form into a DateTime using the current culture, so a String-typed date
                // comes out as DateTime.
                if ((geoFieldName.Equals("DATE_CCTV")) && result.GeoFieldValue != null && result.GeoFieldValue.ToString() != "")
                {
                    result.GeoFieldValue = DateTime.Parse(result.GeoFieldValue.ToString());
                }
            }
            catch (Esri.FileGDB.FileGDBException ex)
            {
                String innerExceptionMessage = ex.InnerException != null
                    ? ex.Message + "; " + ex.InnerException.Message
                    : ex.Message + (ex.StackTrace != null ? " StackTrace:" + ex.StackTrace : "");
                WriteTextLineInErrorLogger(m_logger, ERROR,
                    string.Format("Cannot read value from geodatabase field:{0}. Error:{1}", geoFieldName, innerExceptionMessage));
                result.GeoFieldValue = null;
            }
            return result;
        }
        /// <summary>
        /// Same line format as ErrorLoggHelper, but nothing is written when no logger was supplied.
        /// </summary>
        private void WriteTextLineInErrorLogger(ErrorLogger errorLogger, string type, string message)
        {
            if (errorLogger != null)
            {
                errorLogger.WriteTextLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), type, message));
                errorLogger.Flush();
            }
        }
        /// <summary>
        /// Returns one GeoColumnInfo per field in field-index order. TypeName is the FieldType enum
        /// name, such as "Integer" or "Geometry".
        /// </summary>
        private IList<GeoColumnInfo> LoadColumns()
        {
            List<GeoColumnInfo> result = new List<GeoColumnInfo>();
            using (Geodatabase database = Geodatabase.Open(m_databasePath))
            {
                try
                {
                    using (Table table = database.OpenTable(m_featureClass))
                    {
                        try
                        {
                            for (int i = 0; i < table.FieldInformation.Count; i++)
                            {
                                string fieldName = table.FieldInformation.GetFieldName(i);
                                result.Add(new GeoColumnInfo() { ColumnName = fieldName, TypeName = table.FieldInformation.GetFieldType(fieldName).ToString() });
                            }
                        }
                        finally
                        {
                            table.Close();
                        }
                    }
                }
                finally
                {
                    database.Close();
                }
            }
            return result;
        }
    }
}
