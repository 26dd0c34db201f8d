/*
 * Holds a catalog of standards as a DataSet of 22 typed tables and fills it from an XML file, from
 * a SQL Server database or from an entity database, then serves typed rows from it by key, by
 * catalog or in sorted order. Each load method first checks whether the standard is already
 * present, loads the XSD schema once, optionally adds an empty LIST row, commits that baseline
 * with AcceptChanges, and then turns off constraints and fills the tables. On a CatalogError the
 * load is reported and RejectChanges drops only what was filled after the baseline. Rows read from
 * an encrypted file are decrypted in place, and each table's Control column marks the rows already
 * handled. File loads are recorded in a list that drives both the already-loaded check and the
 * FilePath property.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using System.Linq;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Standards
{
	/// <summary>
	/// Representation of a standard.
	/// </summary>
	[ComVisible(true), Guid("CDDF513E-D19C-48a8-A032-91CF698B6C1D")]
	[ClassInterface( ClassInterfaceType.None)]
	public sealed class CatalogBase : DataSet, ICatalogBase, IDisposable
	{
		
		#region class CatalogBase

		private const string CLASS_NAME = "TORLATIX.ValvaRia.Standards.CatalogBase";
        /// <summary>
        /// Entity database used by LoadFromDatabase; it must be set through the CatalogDatabase
        /// property before that method is called, or the method throws.
        /// </summary>
        private CatalogDatabase m_catalogDatabase;

        /// <summary>
        /// Records one catalog file loaded from disk: m_name is the file name without its extension
        /// and m_path is its directory.
        /// </summary>
        class LoadedFile
        {
            public string m_name;
            public string m_path;

            public LoadedFile(string name, string path)
            {
                m_name = name;
                m_path = path;
            }
            /// <summary>
            /// Rejoins directory and bare name, so the result has no extension: directory "cat" and
            /// name "X" give "cat\X" on Windows.
            /// </summary>
            public string FilePath
            {
                get
                {
                    return Path.Combine(m_path, m_name);
                }
            }
        };

        /// <summary>
        /// Only successful file loads are added here; server and database loads never are, so for
        /// those the StandardKey lookup is the only already-loaded guard.
        /// </summary>
        List<LoadedFile> m_loadedFiles = new List<LoadedFile>();

		/// <summary>
		/// Directory of the XSD files; LoadFromFile sets it to the catalog file's directory when it
		/// is empty, while the server and database loads throw if it is empty.
		/// </summary>
		private string m_schemaPath = "";
		private string m_catalogPath = "";
		private string m_catalogServer = "";
		private string m_memoDirectory = "";

		/// <summary>
		/// File name of the schema, combined with m_schemaPath to give the path that LoadSchema
		/// reads.
		/// </summary>
		private string m_defaultSchema = "VX_Catalog_Version_3.xsd";
		/// <summary>
		/// Set after the first schema is merged; from then on every LoadSchema call returns without
		/// reading, so later changes to the path or DefaultSchema have no effect.
		/// </summary>
		private bool m_schemaLoaded = false;

		/// <summary>
		/// When false, each load adds an empty LIST row through AddEmptyRow before it reads any
		/// data.
		/// </summary>
		private bool m_disableEmptyRows = false;
        

		//-------------------------------------------
		// public
		//-------------------------------------------

		#region public functions

        /// <summary>
        /// Gets the catalog item by index
        /// </summary>
        /// <param name="index">The index of the catalog</param>
        /// <returns>The catalog item</returns>
        public Catalog CatalogByIndex(int index)
        {
            // Indexes the default-sorted array that Catalogs builds on every call; an index out of
            // range throws, and so does any index when Catalogs has caught an error and returned
            // an empty array.
            return this.Catalogs()[index];
        }

        /// <summary>
        /// Gets the profile item by index
        /// </summary>
        /// <param name="index">The index of the profile</param>
        /// <returns>The profile item</returns>
        public CatalogProfile ProfileByIndex(int index)
        {
            // Builds the full deduplicated profile array on each call, so a loop over indexes
            // repeats that work once per item.
            return this.Profiles()[index];
        }
			
		/// <summary>
		/// Create an empty catalog.
		/// </summary>
		public CatalogBase() : base()
		{
			// BeginInit and EndInit bracket building the schema, so the DataSet handles the table
			// additions as one initialization.
			BeginInit();
			
			this.DataSetName = "ValvaRiaCatalog";
			this.Prefix = "";
			this.Namespace = "http://tempuri.org/ValvaRiaCatalog.xsd";

			// Each table is created as its typed table class and gets a nullable long
			// "<prefix>_Control" column; for the tables it processes, DecryptCatalog treats a null
			// in this column as "not yet decrypted".
			DataTable table = new CatVerTable("CATVER");
			{
				table.Columns.Add(new DataColumn("VER_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new CatalogTable("CATALOG");
			{
				table.Columns.Add(new DataColumn("CAT_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new CatProTable("CATPRO");
			{
				table.Columns.Add(new DataColumn("PRO_Control", typeof(long)));
			}
			this.Tables.Add(table);

            table = new CPXTable("CPX");
            {
                table.Columns.Add(new DataColumn("CPX_Control", typeof(long)));
            }
            this.Tables.Add(table);

			table = new CodeTypeTable("CT");
			{
                table.Columns.Add(new DataColumn("CT_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new DataArrayTypeTable("DAT");
			{
                table.Columns.Add(new DataColumn("DAT_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new ParamTypeTable("PT");
			{
                table.Columns.Add(new DataColumn("PT_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new CodeClassTable("CLASS");
			{
                table.Columns.Add(new DataColumn("CLASS_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new BaseCodeTable("BASECODE");
			{
                table.Columns.Add(new DataColumn("BC_Control", typeof(long)));
			}
			this.Tables.Add(table);
  
			table = new CharExtTable("CHAREXT");
			{
                table.Columns.Add(new DataColumn("CE_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new CLXTable("CLX");
			{
                table.Columns.Add(new DataColumn("CLX_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new ParamTable("PARAM");
			{
                table.Columns.Add(new DataColumn("PARAM_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new ParamXTable("PARAMX");
			{
                table.Columns.Add(new DataColumn("PX_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new ListClassTable("LC");
			{
                table.Columns.Add(new DataColumn("LC_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new ListItemTable("LIST");
			{
                table.Columns.Add(new DataColumn("LIST_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new ColumnTable("COL");
			{
                table.Columns.Add(new DataColumn("COL_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new ColumnTypeTable("COLT");
			{
                table.Columns.Add(new DataColumn("COLT_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new RatingTable("RATING");
			{
                table.Columns.Add(new DataColumn("RAT_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new RatingObjectTable("RATOBJ");
			{
                table.Columns.Add(new DataColumn("RAO_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new RatingOverallTable("RATOVR");
			{
                table.Columns.Add(new DataColumn("RAV_Control", typeof(long)));
			}
			this.Tables.Add(table);

			table = new RatingParamTable("RATPARAM");
			{
                table.Columns.Add(new DataColumn("RAP_Control", typeof(long)));
			}
			this.Tables.Add(table);

            table = new ExportDefTable("EXPDEF");
            {
                table.Columns.Add(new DataColumn("ED_Control", typeof(long)));
            }
            this.Tables.Add(table);

			// Marks the empty structure as the committed baseline before any rows exist.
			AcceptChanges();
			
			EndInit();
		}
		
		/// <summary>
		/// Decrypt all crypted catalog values.
		/// </summary>
		private void DecryptCatalog(string tableName, string controlName, params string[] fieldNames)
		{
			try
			{
                // Only rows whose control column is still null are processed, and each gets 0 when
                // it is done, so a second call on the same table skips rows that were already
                // decrypted instead of decrypting them twice.
                foreach (var dr in this.Tables[tableName].AsEnumerable().Where(dr => dr.IsNull(controlName)))
                {
                    foreach (var name in fieldNames)
                    {
                        // Every listed field is replaced in place by the value DeCrypt returns for
                        // it; a CatalogError raised there stops the loop, and rows that were
                        // already processed keep their new values until the caller rejects the
                        // changes.
                        string crypt = dr.Field<string>(name);
                        string decrypt = TORLATIX.Core.CatalogCrypto.DeCrypt(crypt);

                        dr.SetField<string>(name, decrypt);
                    }
                    dr[controlName] = 0;
                }
			}
			catch (CatalogError ce)
			{
				// The error is reported and thrown again, so the caller rolls the load back.
				ValvaRiaStandards.GenerateError("Catalog-" + tableName, "EncryptCatalog", 1, ce);
				throw;
			}
		}

		/// <summary>
		/// Decrypt all crypted catalog values.
		/// </summary>
		private void DecryptCatalog()
		{
            // Lists each table that holds encrypted text, with its control column and the fields
            // to decrypt; tables not listed here are left as they were read.
            this.DecryptCatalog("CLASS", "CLASS_Control", "CLASS_Item");
			this.DecryptCatalog("BASECODE", "BC_Control", "BC_Item", "BC_Code", "BC_ObsText");
			this.DecryptCatalog("CHAREXT", "CE_Control", "CE_Item", "CE_Code", "CE_ObsText");
			this.DecryptCatalog("COL", "COL_Control", "COL_Column_ID", "COL_Caption");
			this.DecryptCatalog("LC", "LC_Control", "LC_Class_ID", "LC_Caption");
			this.DecryptCatalog("LIST", "LIST_Control", "LIST_Caption");
			this.DecryptCatalog("PARAM", "PARAM_Control", "PARAM_Caption", "PARAM_Prefix", "PARAM_Suffix");
			this.DecryptCatalog("RATING", "RAT_Control", "RAT_Grade", "RAT_Score");
			this.DecryptCatalog("RATOBJ", "RAO_Control", "RAO_Formula");
			this.DecryptCatalog("RATOVR", "RAV_Control", "RAV_Formula");
            this.DecryptCatalog("RATPARAM", "RAP_Control", "RAP_Formula");
		}

		/// <summary>
		/// Load a schema from an XSD-file.
		/// </summary>
		private void LoadSchema(string schemaFilePath)
		{
			// The schema is read at most once per instance, and a missing file is skipped
			// silently, leaving m_schemaLoaded false so the caller can try another path.
			if( (!m_schemaLoaded) && (File.Exists(schemaFilePath) == true ) )
			{
				DataSet schemaDataSet = new DataSet();

				schemaDataSet.ReadXmlSchema(schemaFilePath);
				// Merge adds the schema's tables and columns to this set and keeps the Control
				// columns the constructor already created.
				this.Merge(schemaDataSet);
				this.Namespace = schemaDataSet.Namespace;
				
				// Commits the merged schema as part of the baseline, so a later RejectChanges does
				// not undo it.
				this.AcceptChanges();
				
				m_schemaLoaded = true;
			}
		}


        /// <summary>
        /// Load a schema in current schema path
        /// </summary>
        public void LoadSchema()
        {
            // Uses the current SchemaPath and DefaultSchema; when a schema is already loaded or
            // the file does not exist, the call does nothing.
            string schemaFilePath = Path.Combine(this.m_schemaPath, this.m_defaultSchema);
            this.LoadSchema(schemaFilePath);

        }
		/// <summary>
		/// Load ValvaRia standard information.
		/// </summary>
		/// <param name="catalogName">The name for the standard.</param>
		/// <returns>'true' for success ; 'false' an error occored</returns>
		public bool LoadFromFile(string catalogName, bool isEncrypted)
		{
			string assemblyName = ValvaRiaStandards.AssemblyInfo[0];
			TORLATIX.Core.Logging.FunctionEntry(assemblyName + ".CatalogBase", "LoadFromFile");
			
            // A bare name with no directory part needs CatalogPath to be set; a name that carries
            // its own directory is accepted even when CatalogPath is empty.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(catalogName)) && (string.IsNullOrEmpty(m_catalogPath)))
            {
                throw ValvaRiaStandards.GenerateError("CatalogBase", "LoadFromFile", 2, null);
            }

            // Check if the standard is already loeaded.
            var lViewIndex = m_loadedFiles.Find(lv => Path.GetFileNameWithoutExtension(catalogName) == lv.m_name);
            if (lViewIndex != null)
            {
                // The standard is already loaded. Do not load it again.
                return true;
            }
            
            string filePath = TORLATIX.Core.CoreLib.Combine(m_catalogPath, catalogName, ".xml");
            // The name is stored without its extension and is recorded once the load succeeds.
            // The already-loaded test above compares against this bare name only, so the same name
            // in another directory counts as loaded.

			// If the file exist it will be loaded
			if (File.Exists(filePath) == true)
			{
				try
				{
                    // With no schema path set, the directory of the catalog file becomes the
                    // schema path for this and every later load.
                    if (string.IsNullOrEmpty(m_schemaPath))
                    {
                        m_schemaPath = Path.GetDirectoryName(filePath);
                    }
                    LoadSchema(Path.Combine(m_schemaPath, m_defaultSchema));
					
                    // Load Standard Definition file
                    // Check if there is an standard definition file, if it does
                    // load it also
                    if ((!m_schemaLoaded) && (File.Exists(filePath + ".xsd")))
                    {
                        this.LoadSchema(filePath + ".xsd");
                    }

                    // Adds the empty row before the baseline commit, so the row survives a
                    // RejectChanges after a failed read.
                    if (m_disableEmptyRows == false)
                    {
                        ((ListItemTable)this.Tables["LIST"]).AddEmptyRow();
                    }

					// Constraints are turned off so that rows read in file order, or rows that
					// refer to parents which were never loaded, do not throw constraint exceptions
					// while the file is read.
					this.EnforceConstraints = false;
					// Commits the empty row and schema so that RejectChanges in the catch rolls
					// back only the rows read from the file.
					AcceptChanges();

					TimeSpan cpu_start = Process.GetCurrentProcess().TotalProcessorTime;

					if( m_schemaLoaded == true )
					{
						// InferSchema also adds tables and columns for elements the loaded schema
						// does not describe, instead of dropping them.
						this.ReadXml(filePath, XmlReadMode.InferSchema);
					}

					TimeSpan cpu_needed = Process.GetCurrentProcess().TotalProcessorTime - cpu_start;
                    double milliseconds = cpu_needed.TotalMilliseconds;

					// Decrypts before the commit, so a CatalogError rethrown by DecryptCatalog
					// reaches the catch below and RejectChanges removes the half-decrypted rows.
					if (isEncrypted == true)
					{
						this.DecryptCatalog();
					}

					this.AcceptChanges();

					// Without any schema, nothing was read, so the method falls through and
					// returns false.
					if (m_schemaLoaded == true)
					{
						m_loadedFiles.Add(new LoadedFile(Path.GetFileNameWithoutExtension(filePath), Path.GetDirectoryName(filePath)));
						return true;
					}
				}
				catch (CatalogError ce)
				{
					// Only CatalogError is caught here; any other exception leaves the method with
					// the rows already read and without a rollback.
					ValvaRiaStandards.GenerateError("CatalogBase", "LoadFromFile", 1, ce,
						"CatalogName = '" + catalogName + "'");
					RejectChanges();
				}
			}
			
			TORLATIX.Core.Logging.FunctionExit(assemblyName + ".CatalogBase", "LoadFromFile");
			return false;
		}

		/// <summary>
		/// Load ValvaRia standard from the SQL database.
		/// </summary>
		/// <param name="catalogName">The name for the standard.</param>
		/// <returns>'true' for success ; 'false' an error occored</returns>
		public bool LoadFromServer(string catalogName)
		{
			string assemblyName = ValvaRiaStandards.AssemblyInfo[0];
			TORLATIX.Core.Logging.FunctionEntry(assemblyName + ".CatalogBase", "LoadFromServer");

            
			// Unlike LoadFromFile, this path does not fall back to a default schema directory, so
			// SchemaPath must be set first.
			if (string.IsNullOrEmpty(m_schemaPath))
			{
				throw ValvaRiaStandards.GenerateError("CatalogBase", "LoadFromServer", 3, null);
			}

			if (string.IsNullOrEmpty(m_catalogServer))
			{
				throw ValvaRiaStandards.GenerateError("CatalogBase", "LoadFromServer", 4, null);
			}

            // Check if the standard is already loeaded.
            var lViewIndex = m_loadedFiles.Find(lv => Path.GetFileNameWithoutExtension(catalogName) == lv.m_name);
            if (lViewIndex != null)
            {
                // The standard is already loaded. Do not load it again.
                return true;
            }
        
            // The name is taken as Country_Language_BaseType_CustomType_ObjectType: "A_B_C" gives
            // country "A", language "B", base type "C" and empty custom and object types; any
            // parts past the fifth are ignored.
            var nameSplit = catalogName.Split('_');

            string country = nameSplit.Length > 0 ? nameSplit[0] : "";
            string language = nameSplit.Length > 1 ? nameSplit[1] : "";
            string baseType = nameSplit.Length > 2 ? nameSplit[2] : "";
            string custType = nameSplit.Length > 3 ? nameSplit[3] : "";
            string objectType = nameSplit.Length > 4 ? nameSplit[4] : "";

            var standardKey = this.StandardKey(baseType, custType, country, language, objectType);
            // A non-empty key means a matching CATALOG row is already in the set, so nothing is
            // loaded and the call reports success.
            if (standardKey != Guid.Empty)
            {
                return true;
            }

            LoadSchema(Path.Combine(m_schemaPath, m_defaultSchema));

            if (m_disableEmptyRows == false)
            {
                ((ListItemTable)this.Tables["LIST"]).AddEmptyRow();
            }

            // Commits the schema and the empty row as the baseline that RejectChanges returns to
            // on failure.
            AcceptChanges();
            bool loaded = false;

            var browser = new CatalogBrowser<CatalogDirectory>();
            try
            {
                // The browser lists the catalogs on the server, and Find filters that list by the
                // five name parts.
                browser.Clear();
                browser.GetFromServer(m_catalogServer, true);

                var standard = browser.Find(baseType, custType, objectType, country, language);

                // When several standards match, only the first one's key is merged; with no match,
                // loaded stays false and the tables are left unchanged.
                if (standard.Length > 0)
                {
                    this.EnforceConstraints = false;
                    // Constraints stay off because MergeFromServer fills the tables one by one and
                    // may bring in rows whose related rows are not loaded.
                    this.MergeFromServer(browser.Connection, standard[0].Key);
                    AcceptChanges();

                    loaded = true;
                }
            }
            catch (CatalogError ce)
            {
                ValvaRiaStandards.GenerateError("CatalogBase", "LoadFromServer", 1, ce,
                    "CatalogName = '" + catalogName + "'");
                RejectChanges();
            }
            finally
            {
                // The browser is disposed in finally, so it is released whether the merge
                // succeeds, throws a CatalogError or throws anything else.
                browser.Dispose();
            }
			
			TORLATIX.Core.Logging.FunctionExit(assemblyName + ".CatalogBase", "LoadFromServer");
			return loaded;
		}

        /// <summary>
        /// Load ValvaRia standard from the EF database.
        /// </summary>
        /// <param name="catalogName">The name for the standard.</param>
        /// <returns>'true' for success ; 'false' an error occored</returns>
        public bool LoadFromDatabase(string catalogName)
        {
            string assemblyName = ValvaRiaStandards.AssemblyInfo[0];
            TORLATIX.Core.Logging.FunctionEntry(assemblyName + ".CatalogBase", "LoadFromDatabase");

            if (string.IsNullOrEmpty(m_schemaPath))
            {
                throw ValvaRiaStandards.GenerateError("CatalogBase", "LoadFromDatabase", 3, null);
            }

            // Both the schema path and the database object are checked before anything is read, so
            // a missing setting throws rather than returning false.
            if (m_catalogDatabase == null)
            {
                throw ValvaRiaStandards.GenerateError("CatalogBase", "LoadFromDatabase", 5, null);
            }

            // Check if the standard is already loeaded.
            var lViewIndex = m_loadedFiles.Find(lv => Path.GetFileNameWithoutExtension(catalogName) == lv.m_name);
            if (lViewIndex != null)
            {
                // The standard is already loaded. Do not load it again.
                return true;
            }

            var nameSplit = catalogName.Split('_');

            string country = nameSplit.Length > 0 ? nameSplit[0] : "";
            string language = nameSplit.Length > 1 ? nameSplit[1] : "";
            string baseType = nameSplit.Length > 2 ? nameSplit[2] : "";
            string custType = nameSplit.Length > 3 ? nameSplit[3] : "";
            string objectType = nameSplit.Length > 4 ? nameSplit[4] : "";

            var standardKey = this.StandardKey(baseType, custType, country, language, objectType);
            if (standardKey != Guid.Empty)
            {
                return true;
            }

            this.LoadSchema(Path.Combine(m_schemaPath, m_defaultSchema));

            if (m_disableEmptyRows == false)
            {
                ((ListItemTable)this.Tables["LIST"]).AddEmptyRow();
            }

            AcceptChanges();
            bool loaded = false;

            try
            {
                // The lookup takes the name parts as country, language, base type, custom type and
                // object type, the same order in which the name was split.
                var standard = m_catalogDatabase.FindCatalogByCatalog(country, language, baseType, custType, objectType);
                // A standard that is not found returns false without touching the tables, apart
                // from the schema and empty row already committed.
                if (BaseObjects.IsFound(standard))
                {
                    this.EnforceConstraints = false;
                    // Fills every table with the rows related to this one catalog; constraints are
                    // off for the same reason as in the server load.
                    this.MergeFromDatabase(m_catalogDatabase, standard);
                    AcceptChanges();

                    loaded = true;
                }
            }
            catch (CatalogError ce)
            {
                ValvaRiaStandards.GenerateError("CatalogBase", "LoadFromDatabase", 1, ce, "CatalogName = '" + catalogName + "'");
                RejectChanges();
            }

            TORLATIX.Core.Logging.FunctionExit(assemblyName + ".CatalogBase", "LoadFromDatabase");
            return loaded;
        }

		/// <summary>
		/// Load ValvaRia standard from a file or the SQL database whatever is more actualle.
		/// </summary>
		/// <param name="catalogName">The name for the standard.</param>
		/// <returns>'true' for success ; 'false' an error occored</returns>
		[Obsolete("This method is obsolete. Use the 'LoadFromFile' or 'LoadFromDatabase' method instead!")]
		public bool LoadFromPriority(string catalogName)
		{
            string assemblyName = ValvaRiaStandards.AssemblyInfo[0];
            TORLATIX.Core.Logging.FunctionEntry(assemblyName + ".CatalogBase", "LoadFromPriority");

            // All three settings are needed because the file copy and the server copy are both
            // looked up before either is chosen.
            if (string.IsNullOrEmpty(m_catalogPath))
            {
                throw ValvaRiaStandards.GenerateError("CatalogBase", "LoadFromPriority", 2, null);
            }

            if (string.IsNullOrEmpty(m_schemaPath))
            {
                throw ValvaRiaStandards.GenerateError("CatalogBase", "LoadFromPriority", 3, null);
            }

            if (string.IsNullOrEmpty(m_catalogServer))
            {
                throw ValvaRiaStandards.GenerateError("CatalogBase", "LoadFromPriority", 4, null);
            }

            // Check if the standard is already loeaded.
            var lViewIndex = m_loadedFiles.Find(lv => Path.GetFileNameWithoutExtension(catalogName) == lv.m_name);
            if (lViewIndex != null)
            {
                // The standard is already loaded. Do not load it again.
                return true;
            }

			// The file path is built before the StandardKey check because the schema-path fallback
			// below and the file browser both use it.
			string filePath = TORLATIX.Core.CoreLib.Combine(m_catalogPath, catalogName, ".xml");

            var nameSplit = catalogName.Split('_');

            string country = nameSplit.Length > 0 ? nameSplit[0] : "";
            string language = nameSplit.Length > 1 ? nameSplit[1] : "";
            string baseType = nameSplit.Length > 2 ? nameSplit[2] : "";
            string custType = nameSplit.Length > 3 ? nameSplit[3] : "";
            string objectType = nameSplit.Length > 4 ? nameSplit[4] : "";

            var standardKey = this.StandardKey(baseType, custType, country, language, objectType);
            if (standardKey != Guid.Empty)
            {
                return true;
            }

            if (string.IsNullOrEmpty(m_schemaPath))
            {
                m_schemaPath = Path.GetDirectoryName(filePath);
            }
            LoadSchema(Path.Combine(m_schemaPath, m_defaultSchema));

            if (m_disableEmptyRows == false)
            {
                ((ListItemTable)this.Tables["LIST"]).AddEmptyRow();
            }

            AcceptChanges();
            bool loaded = false;

            CatalogBrowser<CatalogDirectory> tabBrowser = new CatalogBrowser<CatalogDirectory>();
            try
            {
                // Check in the file the version number
                tabBrowser.Clear();
                // The browser reads the standards listed in the catalog file so their versions can
                // be compared with those on the server.
                tabBrowser.GetFromFile(filePath);
                var fileStandard = tabBrowser.Find(baseType, custType, objectType, country, language);

                // Check in the SQL Server the version number
                tabBrowser.Clear();
                tabBrowser.GetFromServer(m_catalogServer, true);
                var serverStandard = tabBrowser.Find(baseType, custType, objectType, country, language);

                // The file copy is loaded when only the file has the standard or a comparison
                // gives 1. Otherwise a server copy, if found, is taken.
                if (fileStandard.Length > 0 && (serverStandard.Length == 0 || TORLATIX.Core.CoreLib.CompareVersion(fileStandard[0].Version, serverStandard[0].Version) == 1))
                {
                    // LoadFromFile repeats its own checks and does its own rollback; it is told
                    // the file is encrypted, so the rows it reads are always decrypted.
                    loaded = LoadFromFile(catalogName, true);
                }
                else if (serverStandard.Length > 0)
                {
                    this.EnforceConstraints = false;
                    // Merges the server copy by its key, in the same way as LoadFromServer.
                    MergeFromServer(tabBrowser.Connection, serverStandard[0].Key);
                    AcceptChanges();

                    loaded = true;
                }
            }
            catch (CatalogError ce)
            {
                ValvaRiaStandards.GenerateError("CatalogBase", "LoadFromPriority", 1, ce,
                    "CatalogName = '" + catalogName + "'");
                RejectChanges();
            }
            finally
            {
                tabBrowser.Dispose();
            }
			
            TORLATIX.Core.Logging.FunctionExit(assemblyName + ".CatalogBase", "LoadFromPriority");
			return loaded;
		}

		///<summary>
		/// Allow the data provider to fill data from the database.
		/// </summary>
		private void MergeFromServer(SqlConnection sqlconn, Guid key)
		{
			// Each Fill adds the query's rows to the named table; CATVER, CATLOG, CATTRASH, PT and
			// DAT are read whole, while the other tables are limited to rows tied to this catalog
			// key.
			SqlDataAdapter sqlva_CATVER = new SqlDataAdapter("SELECT * FROM [CATVER]", sqlconn);
			sqlva_CATVER.Fill(this, "CATVER");

			// The key is written into the query as its string form, so every filter compares the
			// stored foreign key with that text.
			SqlDataAdapter sqlva_CATALOG = new SqlDataAdapter("SELECT * FROM [CATALOG] WHERE (CAT_PK = '" + key.ToString() + "')", sqlconn);
			sqlva_CATALOG.Fill(this, "CATALOG");

			// With the default MissingSchemaAction.Add, Fill creates tables such as CATLOG and
			// CATTRASH, which the constructor does not build, when the schema does not supply
			// them.
			SqlDataAdapter sqlva_CATLOG = new SqlDataAdapter("SELECT * FROM [CATLOG]", sqlconn);
			sqlva_CATLOG.Fill(this, "CATLOG");

			SqlDataAdapter sqlva_CATTRASH = new SqlDataAdapter("SELECT * FROM [CATTRASH]", sqlconn);
			sqlva_CATTRASH.Fill(this, "CATTRASH");

			SqlDataAdapter sqlva_CLASS = new SqlDataAdapter("SELECT * FROM [CLASS] WHERE (CLASS_Catalog_FK = '" + key.ToString() + "')", sqlconn);
			sqlva_CLASS.Fill(this, "CLASS");

			SqlDataAdapter sqlva_BASECODE = new SqlDataAdapter("SELECT * FROM [BASECODE] WHERE (BC_Catalog_FK = '" + key.ToString() + "')", sqlconn);
			sqlva_BASECODE.Fill(this, "BASECODE");

			// Character extensions are filled in two passes, first the rows without a
			// CE_CharExt_REF and then the rows that have one, so the rows being referred to arrive
			// before the rows that point to them.
			SqlDataAdapter sqlva_CHAREXT = new SqlDataAdapter("SELECT * FROM [CHAREXT] WHERE ((CE_Catalog_FK = '" + key.ToString() + "') AND (CE_CharExt_REF Is Null))", sqlconn);
			sqlva_CHAREXT.Fill(this, "CHAREXT");
			sqlva_CHAREXT = new SqlDataAdapter("SELECT * FROM [CHAREXT] WHERE ((CE_Catalog_FK = '" + key.ToString() + "') AND (CE_CharExt_REF Is Not Null))", sqlconn);
			sqlva_CHAREXT.Fill(this, "CHAREXT");

			SqlDataAdapter sqlva_CT = new SqlDataAdapter("SELECT * FROM [CT] WHERE (CT_Catalog_FK = '" + key.ToString() + "')", sqlconn);
			sqlva_CT.Fill(this, "CT");

			SqlDataAdapter sqlva_PARAM = new SqlDataAdapter("SELECT * FROM [PARAM] WHERE (PARAM_Catalog_FK = '" + key.ToString() + "')", sqlconn);
            sqlva_PARAM.Fill(this, "PARAM");

            SqlDataAdapter sqlva_PT = new SqlDataAdapter("SELECT * FROM [PT]", sqlconn);
            sqlva_PT.Fill(this, "PT");

			// Parameter extensions are tied to the catalog only through their parameter, so the
			// subquery picks the PARAM keys of this catalog.
			SqlDataAdapter sqlva_PARAMX = new SqlDataAdapter("SELECT * FROM [PARAMX] WHERE (PX_Param_FK In (SELECT PARAM_PK FROM [PARAM] WHERE (PARAM_Catalog_FK = '" + key.ToString() + "')))", sqlconn);
            sqlva_PARAMX.Fill(this, "PARAMX");

            // Profiles and their columns, list classes and list items are reached through CPX,
            // which links this catalog to its profiles; LIST and CLX go one level further, through
            // LC and COL.
            SqlDataAdapter sqlva_continue = new SqlDataAdapter("SELECT * FROM [CATPRO] WHERE (PRO_PK In (SELECT CPX_Profile_FK FROM [CPX] WHERE (CPX_Catalog_FK = '" + key.ToString() + "')))", sqlconn);
            sqlva_continue.Fill(this, "CATPRO");

			sqlva_continue = new SqlDataAdapter("SELECT * FROM [CPX] WHERE (CPX_Catalog_FK = '" + key.ToString() + "')", sqlconn);
			sqlva_continue.Fill(this, "CPX");

			sqlva_continue = new SqlDataAdapter("SELECT * FROM [COL] WHERE (COL_Profile_FK In (SELECT CPX_Profile_FK FROM [CPX] WHERE (CPX_Catalog_FK = '" + key.ToString() + "')))", sqlconn);
			sqlva_continue.Fill(this, "COL");

			sqlva_continue = new SqlDataAdapter("SELECT * FROM [LC] WHERE (LC_Profile_FK In (SELECT CPX_Profile_FK FROM [CPX] WHERE (CPX_Catalog_FK = '" + key.ToString() + "')))", sqlconn);
			sqlva_continue.Fill(this, "LC");

			sqlva_continue = new SqlDataAdapter("SELECT * FROM [LIST] WHERE (LIST_Class_FK In (SELECT LC_PK FROM [LC] WHERE (LC_Profile_FK In (SELECT CPX_Profile_FK FROM [CPX] WHERE (CPX_Catalog_FK = '" + key.ToString() + "')))))", sqlconn);
			sqlva_continue.Fill(this, "LIST");

			SqlDataAdapter sqlva_DAT = new SqlDataAdapter("SELECT * FROM [DAT]", sqlconn);
			sqlva_DAT.Fill(this, "DAT");

			SqlDataAdapter sqlva_CLX = new SqlDataAdapter("SELECT * FROM [CLX] WHERE (CLX_Column_FK In (SELECT COL_PK FROM [COL] WHERE (COL_Profile_FK In (SELECT CPX_Profile_FK FROM [CPX] WHERE (CPX_Catalog_FK = '" + key.ToString() + "')))))", sqlconn);
			sqlva_CLX.Fill(this, "CLX");

			SqlDataAdapter sqlva_RATING = new SqlDataAdapter("SELECT * FROM [RATING] WHERE (RAT_Catalog_FK = '" + key.ToString() + "')", sqlconn);
			sqlva_RATING.Fill(this, "RATING");

			SqlDataAdapter sqlva_RATOBJ = new SqlDataAdapter("SELECT * FROM [RATOBJ] WHERE (RAO_Catalog_FK = '" + key.ToString() + "')", sqlconn);
			sqlva_RATOBJ.Fill(this, "RATOBJ");

			SqlDataAdapter sqlva_RATOVR = new SqlDataAdapter("SELECT * FROM [RATOVR] WHERE (RAV_Catalog_FK = '" + key.ToString() + "')", sqlconn);
			sqlva_RATOVR.Fill(this, "RATOVR");

			SqlDataAdapter sqlva_RATPARAM = new SqlDataAdapter("SELECT * FROM [RATPARAM] WHERE (RAP_Catalog_FK = '" + key.ToString() + "')", sqlconn);
			sqlva_RATPARAM.Fill(this, "RATPARAM");
		}

        /// <summary>
        /// Allow the data provider to fill data from the database.
        /// </summary>
        private void MergeFromDatabase(CatalogDatabase database, ValvaRia.Business.Catalog catalog)
        {
            // The value -1 is passed as both trailing arguments of every collection query that
            // uses it below.
            int recordsAffected = -1;

            // Each call turns the returned entity objects into rows of the named table; the array
            // holds that table's column prefix.
            ValvaRiaExtensions.FillDataTableFromEntityObject<CATVER>(database.CATVERS("", "", 0, 0), this, "CATVER", new string[] { "VER_" });

            // The CATALOG table gets only the entity of the catalog that was found, not a query
            // result.
            ValvaRiaExtensions.FillDataTableFromEntityObject<CATALOG>(new CATALOG[] { catalog.Data }, this, "CATALOG", new string[] { "CAT_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<CATLOG>(database.CATLOGS(null, null, recordsAffected, recordsAffected), this, "CATLOG", new string[] { "L_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<CATTRASH>(database.CATTRASHS("", "", 0, 0), this, "CATTRASH", new string[] { "T_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<CLASS>(database.CLASSES(TORLATIX.Core.ESQL.EqualGUID("CLASS_Catalog_FK") + " '" + catalog.PrimaryKey + "'", null, recordsAffected, recordsAffected), this, "CLASS", new string[] { "CLASS_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<BASECODE>(database.BASECODES(TORLATIX.Core.ESQL.EqualGUID("BC_Catalog_FK") + " '" + catalog.PrimaryKey + "'", null, recordsAffected, recordsAffected), this, "BASECODE", new string[] { "BC_" });

            // As in MergeFromServer, character extensions without a reference are added before
            // those that refer to another one.
            ValvaRiaExtensions.FillDataTableFromEntityObject<CHAREXT>(database.CHAREXTS("(" + TORLATIX.Core.ESQL.EqualGUID("CE_Catalog_FK") + " '" + catalog.PrimaryKey + "') AND (T0.CE_CharExt_REF Is Null)", null, recordsAffected, recordsAffected), this, "CHAREXT", new string[] { "CE_" });
            ValvaRiaExtensions.FillDataTableFromEntityObject<CHAREXT>(database.CHAREXTS("(" + TORLATIX.Core.ESQL.EqualGUID("CE_Catalog_FK") + " '" + catalog.PrimaryKey + "') AND (T0.CE_CharExt_REF Is Not Null)", null, recordsAffected, recordsAffected), this, "CHAREXT", new string[] { "CE_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<CT>(database.CODETYPES(TORLATIX.Core.ESQL.EqualGUID("CT_Catalog_FK") + " '" + catalog.PrimaryKey + "'", null, recordsAffected, recordsAffected), this, "CT", new string[] { "CT_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<PARAM>(database.PARAMS(TORLATIX.Core.ESQL.EqualGUID("PARAM_Catalog_FK") + " '" + catalog.PrimaryKey + "'", null, recordsAffected, recordsAffected), this, "PARAM", new string[] { "PARAM_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<PT>(database.PARAMTYPES(null, null, recordsAffected, recordsAffected), this, "PT", new string[] { "PT_" });

            // Entity SQL subqueries select the parent keys, here the PARAM keys of this catalog,
            // in the same way as the SQL subqueries in MergeFromServer.
            ValvaRiaExtensions.FillDataTableFromEntityObject<PARAMX>(database.PARAMXS("T0.PX_Param_FK In (SELECT VALUE T1.PARAM_PK FROM WCCATEntities.PARAM AS T1 WHERE (T1.PARAM_Catalog_FK = GUID'" + catalog.PrimaryKey + "'))", null, recordsAffected, recordsAffected), this, "PARAMX", new string[] { "PX_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<CATPRO>(database.PROFILES("T0.PRO_PK In (SELECT VALUE T1.CPX_Profile_FK FROM WCCATEntities.CPX AS T1 WHERE (T1.CPX_Catalog_FK = GUID'" + catalog.PrimaryKey + "'))", null, recordsAffected, recordsAffected), this, "CATPRO", new string[] { "PRO_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<CPX>(database.CPXS(TORLATIX.Core.ESQL.EqualGUID("CPX_Catalog_FK") + " '" + catalog.PrimaryKey + "'", null, recordsAffected, recordsAffected), this, "CPX", new string[] { "CPX_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<COL>(database.COLUMNS("T0.COL_Profile_FK In (SELECT VALUE T1.CPX_Profile_FK FROM WCCATEntities.CPX AS T1 WHERE (T1.CPX_Catalog_FK = GUID'" + catalog.PrimaryKey + "'))", null, recordsAffected, recordsAffected), this, "COL", new string[] { "COL_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<LC>(database.LISTCLASSES("T0.LC_Profile_FK In (SELECT VALUE T1.CPX_Profile_FK FROM WCCATEntities.CPX AS T1 WHERE (T1.CPX_Catalog_FK = GUID'" + catalog.PrimaryKey + "'))", null, recordsAffected, recordsAffected), this, "LC", new string[] { "LC_" });

            // List items are limited in two steps: their list class must belong to a profile that
            // CPX links to this catalog.
            ValvaRiaExtensions.FillDataTableFromEntityObject<LIST>(database.LISTITEMS("T0.LIST_Class_FK In (SELECT VALUE T1.LC_PK FROM WCCATEntities.LC AS T1 WHERE (T1.LC_Profile_FK In (SELECT VALUE T2.CPX_Profile_FK FROM WCCATEntities.CPX AS T2 WHERE (T2.CPX_Catalog_FK = GUID'" + catalog.PrimaryKey + "'))))", null, recordsAffected, recordsAffected), this, "LIST", new string[] { "LIST_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<Data.EF.DAT>(database.DATAARRAYTYPES(null, null, recordsAffected, recordsAffected), this, "DAT", new string[] { "DAT_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<Data.EF.CLX>(database.CLXS("T0.CLX_Column_FK In (SELECT VALUE T1.COL_PK FROM WCCATEntities.COL AS T1 WHERE (T1.COL_Profile_FK In (SELECT VALUE T2.CPX_Profile_FK FROM WCCATEntities.CPX AS T2 WHERE (T2.CPX_Catalog_FK = GUID'" + catalog.PrimaryKey + "'))))", null, recordsAffected, recordsAffected), this, "CLX", new string[] { "CLX_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<RATOVR>(database.RATOVRS(TORLATIX.Core.ESQL.EqualGUID("RAV_Catalog_FK") + " '" + catalog.PrimaryKey + "'", null, recordsAffected, recordsAffected), this, "RATOVR", new string[] { "RAV_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<RATOBJ>(database.RATOBJS(TORLATIX.Core.ESQL.EqualGUID("RAO_Catalog_FK") + " '" + catalog.PrimaryKey + "'", null, recordsAffected, recordsAffected), this, "RATOBJ", new string[] { "RAO_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<RATING>(database.RATINGS(TORLATIX.Core.ESQL.EqualGUID("RAT_Catalog_FK") + " '" + catalog.PrimaryKey + "'", null, recordsAffected, recordsAffected), this, "RATING", new string[] { "RAT_" });

            ValvaRiaExtensions.FillDataTableFromEntityObject<RATPARAM>(database.RATPARAMS(TORLATIX.Core.ESQL.EqualGUID("RAP_Catalog_FK") + " '" + catalog.PrimaryKey + "'", null, recordsAffected, recordsAffected), this, "RATPARAM", new string[] { "RAP_" });
        }

        /// <summary>
        /// This is an upgrade to the schema.
        /// </summary>
        private void MakeCompatible()
        {
            // Gives each listed column a fixed type, int or bool, by rebuilding it through
            // MakeColumnCompatible.
            MakeColumnCompatible("CATALOG", "CAT_SortOrder", typeof(int));

            MakeColumnCompatible("CLASS", "CLASS_Level", typeof(int));

            MakeColumnCompatible("BASECODE", "BC_Level", typeof(int));

            MakeColumnCompatible("CHAREXT", "CE_Level", typeof(int));

            MakeColumnCompatible("CT", "CT_Level", typeof(int));

            MakeColumnCompatible("PARAMX", "PX_Length", typeof(int));
            MakeColumnCompatible("PARAMX", "PX_Precision", typeof(int));
            MakeColumnCompatible("PARAMX", "PX_ClockType", typeof(int));
            MakeColumnCompatible("PARAMX", "PX_Visible", typeof(bool));

            MakeColumnCompatible("COL", "COL_Length", typeof(int));
            MakeColumnCompatible("COL", "COL_Precision", typeof(int));
            MakeColumnCompatible("COL", "COL_DataArrayType", typeof(int));
            MakeColumnCompatible("COL", "CAT_RefDataArrayType", typeof(int));

            MakeColumnCompatible("DAT", "DAT_Type", typeof(int));
        }

        /// <summary>
        /// Change a filed typ in a catalog
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="columnName">Column name</param>
        /// <param name="columnType">Column type</param>
        private void MakeColumnCompatible(string tableName, string columnName, Type columnType)
        {
            try
            {
                // An existing column is dropped and added again with the new type, so every value
                // it held is lost and existing rows get DBNull in it.
                if (this.Tables[tableName].Columns.Contains(columnName))
                {
                    this.Tables[tableName].Columns.Remove(columnName);
                }
                DataColumn dataColumn = new DataColumn(columnName, columnType);
                // The rebuilt column allows nulls, because rows that are already present have no
                // value for it.
                dataColumn.AllowDBNull = true;
                this.Tables[tableName].Columns.Add(dataColumn);
            }
            catch { }
        }
		#endregion

		#region properties

		///<summary>
		/// The amount of standards for the user to chose from
		///</summary>
		[ReadOnly(true)]
		public int CatalogCount
		{
			get
			{
				// Counts every CATALOG row, including all catalogs brought in by separate loads.
				return this.Tables["CATALOG"].Rows.Count;
			}
		}

		///<summary>
		/// The amount of profiles within the standbard
		///</summary>
		[ReadOnly(true)]
		public int ProfileCount
		{
			get
			{
				// Counts raw CATPRO rows, which can differ from the number of profiles that
				// Profiles returns after removing duplicates.
				return this.Tables["CATPRO"].Rows.Count;
			}
		}
		#endregion

        #region IDispose

		public void Dispose()
		{
			// Clear empties every table before the base DataSet disposes, so any reference still
			// held sees no rows.
			this.Clear();

			base.Dispose();
		}

		#endregion


        ///<summary>
        /// Gets the standard key
        ///</summary>
        ///<param name="country">Country</param>
        ///<param name="language">Language</param>
        ///<param name="baseType">Base type</param>
        ///<param name="custType">Custom type</param>
        ///<param name="objType">Object type</param>
        public Guid StandardKey(string country, string language, string baseType, string custType, string objType)
        {
            try
            {
                // All five columns must match exactly; an empty argument matches only an empty
                // value, not any value.
                DataRow[] result = this.Tables["CATALOG"].Select("(CAT_Country = '" + country + "') AND (CAT_Language = '" + language + "') AND (CAT_BaseType = '" + baseType + "') AND (CAT_CustomType = '" + custType + "') AND (CAT_ObjectType = '" + objType + "')");
                if( result.Length > 0)
                {
                    // Only the first matching row is used, and its CAT_PK is parsed as a Guid from
                    // its string form.
                    return new Guid(result[0]["CAT_PK"].ToString());
                }
            }
            catch (Exception)
            {
            }
            // No match and any exception, such as a missing column or a CAT_PK that is not a GUID,
            // both give Guid.Empty, so callers cannot tell the two apart.
            return Guid.Empty;
        }

        ///<summary>
        /// Gets the standard key
        ///</summary>
        ///<param name="name">Standard name</param>
        public Guid StandardKey(string name)
        {
            try
            {
                // This overload reads the name as BaseType_CustomType_Country_Language_ObjectType
                // and tests only the parts that are present: "X_Y" gives "(CAT_BaseType = 'X') AND
                // (CAT_CustomType = 'Y')".
                string[] test = name.Split('_');
                string mask = "";

                // Split never returns an empty array, so the base type test is always present: an
                // empty name gives "(CAT_BaseType = '')", and a null name throws inside the try
                // and gives Guid.Empty.
                if (test.Length > 0)
                {
                    mask = mask + "(CAT_BaseType = '" + test[0] + "')";
                }

                if (test.Length > 1)
                {
                    mask = mask + " AND (CAT_CustomType = '" + test[1] + "')";
                }

                if (test.Length > 2)
                {
                    mask = mask + " AND (CAT_Country = '" + test[2] + "')";
                }

                if (test.Length > 3)
                {
                    mask = mask + " AND (CAT_Language = '" + test[3] + "')";
                }

                if (test.Length > 4)
                {
                    mask = mask + " AND (CAT_ObjectType = '" + test[4] + "')";
                }

                // With fewer name parts the filter is looser and may match several rows; the first
                // row returned wins.
                DataRow[] result = this.Tables["CATALOG"].Select(mask);
                if (result.Length > 0)
                {
                    return new Guid(result[0]["CAT_PK"].ToString());
                }
            }
            catch (Exception)
            {
            }
            return Guid.Empty;
        }

		///<summary>
		/// Gets the catalogs
		///</summary>
		public Catalog[] Catalogs()
		{
			try
			{
				// An empty filter selects every row, sorted by the field Catalog gives for the
				// default order; if the cast or the sort throws, the catch returns an empty array.
				return (Catalog[])this.Tables["CATALOG"].Select("", Catalog.SortableFieldName(CatalogSortOrder.Default));
			}
			catch (Exception)
			{
				return new Catalog[0];
			}
		}

		///<summary>
		/// Gets the catalogs sorted by the name
		///</summary>
        public Catalog[] Catalogs(CatalogSortOrder order)
		{
			try
			{
				return (Catalog[])this.Tables["CATALOG"].Select("", Catalog.SortableFieldName(order));
			}
			catch (Exception)
			{
				return new Catalog[0];
			}
		}

		///<summary>
		/// Get catalog by key
		///</summary>
		public Catalog CatalogByKey(System.Guid key)
		{
			try
			{
				// Indexing [0] on an empty result throws, which the catch turns into null, so null
				// means no catalog with that key.
				return (Catalog)this.Tables["CATALOG"].Select("CAT_PK = '" + key.ToString() + "'")[0];
			}
			catch (Exception)
			{
				return null;
			}
		}

		///<summary>
		/// Gets the catalog versions.
		///</summary>
		public CatalogVersion[] Version()
		{
			try
			{
				// Returns every CATVER row unsorted; with the whole-table loads, this can include
				// version rows that belong to other catalogs.
				return (CatalogVersion[])this.Tables["CATVER"].Select();
			}
			catch (Exception)
			{
				return new CatalogVersion[0];
			}
		}
        
		///<summary>
		/// Gets the profiles.
		///</summary>
		public CatalogProfile[] Profiles()
		{
			try
			{
                // CPX rows link a catalog to a profile; several may point to the same CATPRO row,
                // and the loop below keeps one per profile.
                CatalogProfile[] profileExts = (CatalogProfile[])this.Tables["CPX"].Select();
				
				((CatProTable)this.Tables["CATPRO"]).ResetControl();

				// The first CPX row for each profile finds Control at 0, copies that profile's
				// Format, ExportType and SortOrder, gets SysData -1 and sets the profile's Control
				// to 1; later rows for the same profile get SysData 0. With rows A and B pointing
				// to P1 and C pointing to P2, A and C are kept.
				foreach( CatalogProfile profileExt in profileExts)
				{
					profileExt.BeginEdit();

					// A CPX row whose profile is not in CATPRO makes [0] throw, and the whole
					// method then returns an empty array.
					CatalogProfile profile = (CatalogProfile)this.Tables["CATPRO"].Select("PRO_PK = '" + profileExt["CPX_Profile_FK"]?.ToString() + "'")[0];
					{
						if (profile.Control == 0)
						{
							profileExt.Format = profile["PRO_Format"].ToString();
							profileExt.ExportType = profile["PRO_ExportType"].ToString();
							profileExt.SortOrder = TORLATIX.Core.CoreLib.ToInt(profile["PRO_SortOrder"], 0);
							profileExt.SysData = -1;

							profile.Control = 1;
						}
						else
						{
							profileExt.SysData = 0;
						}
					}

					profileExt.EndEdit();
					// Accepting each edited row keeps these computed values from showing up as
					// pending changes and from being undone by RejectChanges.
					profileExt.AcceptChanges();
				}

                // Selecting SysData -1 leaves one CPX row per profile, sorted by CatalogProfile's
                // own comparison.
                profileExts = (CatalogProfile[])this.Tables["CPX"].Select("CPX_SysData = -1");
				Array.Sort(profileExts);

				return profileExts;
			}
			catch (Exception)
			{
				return new CatalogProfile[0];
			}
		}

		///<summary>
		/// Gets the profiles with sort function.
		///</summary>
		public CatalogProfile[] Profiles(CatalogSortOrder order)
		{
			try
			{
                // Builds the same one-row-per-profile set as Profiles() and then sorts it in the
                // requested order.
                CatalogProfile[] profileExts = (CatalogProfile[])this.Tables["CPX"].Select();
				
				((CatProTable)this.Tables["CATPRO"]).ResetControl();

				foreach( CatalogProfile profileExt in profileExts)
				{
					profileExt.BeginEdit();

					CatalogProfile profile = (CatalogProfile)this.Tables["CATPRO"].Select("PRO_PK = '" + profileExt["CPX_Profile_FK"]?.ToString() + "'")[0];
					{
						if (profile.Control == 0)
						{
							profileExt.Format = profile["PRO_Format"].ToString();
							profileExt.ExportType = profile["PRO_ExportType"].ToString();
							profileExt.SortOrder = TORLATIX.Core.CoreLib.ToInt(profile["PRO_SortOrder"], 0);
							profileExt.SysData = -1;

							profile.Control = 1;
						}
						else
						{
							profileExt.SysData = 0;
						}
					}

					profileExt.EndEdit();
					profileExt.AcceptChanges();
				}

                profileExts = (CatalogProfile[])this.Tables["CPX"].Select("CPX_SysData = -1");
				// ByCustomText and any value not listed use the default comparison; ByItem sorts
				// by Format and ByCode by ExportType, both as ordinal-aware string CompareTo.
				switch (order)
				{
					default:
					case CatalogSortOrder.ByCustomText:
						Array.Sort(profileExts);
						break;

					case CatalogSortOrder.ByItem :
						Array.Sort(profileExts, delegate(CatalogProfile profile1, CatalogProfile profile2) {
							return profile1.Format.CompareTo(profile2.Format);
						});
						break;

					case CatalogSortOrder.ByCode:
						Array.Sort(profileExts, delegate(CatalogProfile profile1, CatalogProfile profile2) {
							return profile1.ExportType.CompareTo(profile2.ExportType);
						});
						break;
				}
				return profileExts;
			}
			catch (Exception)
			{
				return new CatalogProfile[0];
			}
		}

		//////////////////////////////////////////////////////////////////////////
		/// Operators on code class

		///<summary>
		/// Gets the code classess.
		///</summary>
		public CodeClass[] CodeClasses(System.Guid catalogKey)
		{
			try
			{
				// Returns only the classes of the given catalog, sorted by the field CodeClass
				// gives for the default order; an error gives an empty array.
				return (CodeClass[])this.Tables["CLASS"].Select("CLASS_Catalog_FK = '" + catalogKey.ToString() + "'", CodeClass.SortableFieldName(CatalogSortOrder.Default));
			}
			catch (Exception)
			{
				return new CodeClass[0];
			}
		}

		///<summary>
		/// Gets the code classess sorted by the name.
		///</summary>
        public CodeClass[] CodeClasses(System.Guid catalogKey, CatalogSortOrder order)
		{
			try
			{
				return (CodeClass[])this.Tables["CLASS"].Select("CLASS_Catalog_FK = '" + catalogKey.ToString() + "'", CodeClass.SortableFieldName(order));
			}
			catch (Exception)
			{
				return new CodeClass[0];
			}
		}

		///<summary>
		/// Get code class by key
		///</summary>
		public CodeClass CodeClassByKey(System.Guid key)
		{
			try
			{
				// Like the other lookups by key, an empty result or a failed cast ends in the
				// catch and returns null.
				return (CodeClass)this.Tables["CLASS"].Select("CLASS_PK = '" + key.ToString() + "'")[0];
			}
			catch (Exception)
			{
				return null;
			}
		}

		///<summary>
		/// Get base code by key
		///</summary>
		public BaseCode BaseCodeByKey(System.Guid key)
		{
			try
			{
				return (BaseCode)this.Tables["BASECODE"].Select("BC_PK = '" + key.ToString() + "'")[0];
			}
			catch (Exception)
			{
				return null;
			}
		}

		///<summary>
		/// Get character extension by key
		///</summary>
		public CharExt CharExtByKey(System.Guid key)
		{
			try
			{
				return (CharExt)this.Tables["CHAREXT"].Select("CE_PK = '" + key.ToString() + "'")[0];
			}
			catch (Exception)
			{
				return null;
			}
		}

		///<summary>
		/// Get column by key
		///</summary>
		public Column ColumnByKey(System.Guid key)
		{
			try
			{
                // Goes through the column table's SelectEx with an empty sort instead of the plain
                // Select used by the other lookups by key.
                return (Column)((ColumnTable)this.Tables["COL"]).SelectEx("COL_PK = '" + key.ToString() + "'", "")[0];
			}
			catch (Exception)
			{
				return null;
			}
		}

		///<summary>
		/// Get list class by key
		///</summary>
		public ListClass ListClassByKey(System.Guid key)
		{
			try
			{
				return (ListClass)this.Tables["LC"].Select("LC_PK = '" + key.ToString() + "'")[0];
			}
			catch (Exception)
			{
				return null;
			}
		}

		///<summary>
		/// Get list item by key
		///</summary>
		public ListItem ListItemByKey(System.Guid key)
		{
			try
			{
				return (ListItem)this.Tables["LIST"].Select("LIST_PK = '" + key.ToString() + "'")[0];
			}
			catch (Exception)
			{
				return null;
			}
		}

		///<summary>
		/// Get parameter by key
		///</summary>
		public Param ParamByKey(System.Guid key)
		{
			try
			{
				return (Param)this.Tables["PARAM"].Select("PARAM_PK = '" + key.ToString() + "'")[0];
			}
			catch (Exception)
			{
				return null;
			}
		}

        #region ICatalogBase Members

        /// <summary>
        /// Returns the type of the Base Class
        /// </summary>
        /// <returns></returns>
        public new Type GetType() { return typeof(CatalogBase); }

        #endregion

        #region ICatalogBase Properties

        /// <summary>
        /// Schema Directory
        /// </summary>
        [Obsolete("This property is obsolete. Use the 'SchemaPath' property instead!")]
        public string SchemaDirectory
        {
            // Shares m_schemaPath with SchemaPath, so setting either one changes both.
            get { return m_schemaPath; }
            set { m_schemaPath = value; }
        }

        /// <summary>
        /// Schema Path
        /// </summary>
        public string SchemaPath
        {
            get { return m_schemaPath; }
            set { m_schemaPath = value; }
        }
       
        /// <summary>
        /// Catalog Directory
        /// </summary>
        [Obsolete("This property is obsolete. Use the 'CatalogPath' property instead!")]
        public string CatalogDirectory
        {
            // Shares m_catalogPath with CatalogPath.
            get { return m_catalogPath; }
            set { m_catalogPath = value; }
        }

        /// <summary>
        /// Catalog Path
        /// </summary>
        public string CatalogPath
        {
            get { return m_catalogPath; }
            set { m_catalogPath = value; }
        }

        /// <summary>
        /// Catalog server
        /// </summary>
        public string CatalogServer
        {
            get { return m_catalogServer; }
            set { m_catalogServer = value; }
        }

        /// <summary>
        /// The Catalog Database
        /// </summary>
        public CatalogDatabase CatalogDatabase
        {
            get
            {
                return m_catalogDatabase;
            }
            set
            {
                m_catalogDatabase = value;
            }
        }

        /// <summary>
        /// Memo Directory
        /// </summary>
        [Obsolete("This property is obsolete. Use the 'MemoPath' property instead!")]
        public string MemoDirectory
        {
            // Shares m_memoDirectory with MemoPath; no load method reads it.
            get { return m_memoDirectory; }
            set { m_memoDirectory = value; }
        }

        /// <summary>
        /// Memo Path
        /// </summary>
        public string MemoPath
        {
            get { return m_memoDirectory; }
            set { m_memoDirectory = value; }
        }
        
        /// <summary>
        /// The path of the standards
        /// </summary>
        [ReadOnly(true)]
        public string FilePath
        {
            get
            {
                string files = "";
                // Each loaded file's path is followed by ";", so two files give "dir\a;dir\b;" and
                // no loaded files give an empty string; the paths carry no extension.
                foreach (LoadedFile file in m_loadedFiles)
                {
                    files += file.FilePath + ";";
                }
                return files;
            }
        }

        #endregion

        #region ICatalogBase Properties

        /// <summary>
        /// Gets and sets wich schema should be used to verify the catalog XML-file.
        /// </summary>
        public string DefaultSchema
		{
			get { return m_defaultSchema;}
			// Takes effect only before the first schema loads, since LoadSchema skips everything
			// once m_schemaLoaded is true.
			set { m_defaultSchema = value;}
		}

		///<summary>
		/// Gets the indicator whether the Schema has already been loaded or not.
		///</summary>
		[ReadOnly(true)]
		public bool SchemaLoaded
		{
			// True once a schema file has been merged, through the default schema or a catalog's
			// own ".xml.xsd" file.
			get { return m_schemaLoaded;}
		}

        ///<summary>
        /// Set and get a value indicate whether to remove or keep the empty rows
        ///</summary>
        public bool DisableEmptyRows
        {
            get { return m_disableEmptyRows; }
            // Must be set before a load to matter, because the empty LIST row is added during each
            // load.
            set { m_disableEmptyRows = value; }
        }
		#endregion
		#endregion
	}
}
