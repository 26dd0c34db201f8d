/*
 * Collects catalog directory entries of type T into one list. It reads them from a catalog XML
 * file, from every XML file under a folder, or from the CATALOG table of a SQL Server database.
 * Each loader appends to that list and returns an array of all entries gathered so far, so results
 * from earlier calls stay until Clear or Dispose runs. GetFromPath feeds each file to GetFromFile,
 * and the Find overloads and DataSource read the same list. The SQL connection is kept in a field
 * so that GetFromServer can reuse it across calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards
{
    [ComVisible(false)]
    public class CatalogBrowser<T> where T : CatalogDirectory, ICatalogDirectory, new()
    {
        /// <summary>
        /// Created by the first GetFromServer call unless assigned through Connection; only Dispose
        /// sets it back to null.
        /// </summary>
        private SqlConnection m_connection;
        /// <summary>
        /// Entries are removed only by Clear, so loading the same source twice adds its entries
        /// twice.
        /// </summary>
        protected List<T> m_directory = new List<T>();

        public CatalogBrowser()
        {
        }

        /// <summary>
        /// Clear directory items and close the connection.
        /// </summary>
        public virtual void Dispose()
        {
            this.Clear();
            if (m_connection != null) {
                m_connection.Close();
            }
            // With the field null, the next GetFromServer builds a new connection from its
            // argument.
            m_connection = null;
        }

        /// <summary>
        /// Clear directory items.
        /// </summary>
        public virtual void Clear()
        {
            m_directory.Clear();
        }

        /// <summary>
        /// Acquire from specified catalog file.
        /// </summary>
        public virtual T[] GetFromFile(string catalogName)
        {
            string pathName = CoreLib.Combine("", catalogName, ".xml");
            // A missing file is not an error; the method then returns the entries already held.
            if (File.Exists(pathName) == true)  {
                XmlTextReader reader = null;
                // Field values of the record being read. They are reset after each record so one
                // entry's values never carry into the next.
                string _key = "";
                string _ordinal = "";
                string _country = "";
                string _language = "";
                string _objType = "";
                string _baseType = "";
                string _custType = "";
                string _version = "";
                string _created = "";
                string _desc = "";
                string _publisher = "";

                try {
                    reader = new XmlTextReader(pathName);
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    reader.XmlResolver = null;
                    while (reader.Read()) {
                        // Text, whitespace and other unnamed nodes have an empty Name and are
                        // skipped.
                        if (reader.Name == "") continue;
                        if (reader.Name.Equals("CAT_PK", StringComparison.OrdinalIgnoreCase) == true) {
                            // Each field is read in three steps: the start tag, one Read to its
                            // text node to take Value, and one Read to the end tag, which the
                            // loop's next Read steps past. For <CAT_Version>2.1</CAT_Version> this
                            // leaves _version as "2.1".
                            reader.Read();
                            _key = reader.Value;
                            reader.Read();
                            continue;
                        }
                        if (reader.Name.Equals("CAT_Ordinal", StringComparison.OrdinalIgnoreCase) == true) {
                            reader.Read();
                            _ordinal = reader.Value;
                            reader.Read();
                            continue;
                        }
                        if (reader.Name.Equals("CAT_Country", StringComparison.OrdinalIgnoreCase) == true) {
                            reader.Read();
                            _country = reader.Value;
                            reader.Read();
                            continue;
                        }
                        if (reader.Name.Equals("CAT_Language", StringComparison.OrdinalIgnoreCase) == true) {
                            reader.Read();
                            _language = reader.Value;
                            reader.Read();
                            continue;
                        }
                        if (reader.Name.Equals("CAT_ObjectType", StringComparison.OrdinalIgnoreCase) == true) {
                            reader.Read();
                            _objType = reader.Value;
                            reader.Read();
                            continue;
                        }
                        if (reader.Name.Equals("CAT_BaseType", StringComparison.OrdinalIgnoreCase) == true) {
                            reader.Read();
                            _baseType = reader.Value;
                            reader.Read();
                            continue;
                        }
                        if (reader.Name.Equals("CAT_CustomType", StringComparison.OrdinalIgnoreCase) == true) {
                            reader.Read();
                            _custType = reader.Value;
                            reader.Read();
                            continue;
                        }
                        if (reader.Name.Equals("CAT_Version", StringComparison.OrdinalIgnoreCase) == true) {
                            reader.Read();
                            _version = reader.Value;
                            reader.Read();
                            continue;
                        }
                        if (reader.Name.Equals("CAT_Created", StringComparison.OrdinalIgnoreCase) == true) {
                            reader.Read();
                            _created = reader.Value;
                            reader.Read();
                            continue;
                        }
                        if (reader.Name.Equals("CAT_Description", StringComparison.OrdinalIgnoreCase) == true) {
                            reader.Read();
                            _desc = reader.Value;
                            reader.Read();
                            continue;
                        }
                        if (reader.Name.Equals("CAT_Publisher", StringComparison.OrdinalIgnoreCase) == true) {
                            reader.Read();
                            _publisher = reader.Value;
                            reader.Read();
                            continue;
                        }
                        // CAT_SysData closes a record. Its value is skipped, and entries are built
                        // only here, so a record without this element is never added.
                        if (reader.Name.Equals("CAT_SysData", StringComparison.OrdinalIgnoreCase) == true) {
                            reader.Read();
                            reader.Read();
                            // Records without a CAT_PK are dropped. Initialize can still throw if
                            // the key is not a Guid or the created text is not a date, and such
                            // exceptions leave this method because only CatalogError is caught.
                            if (_key != "") {
                                T item = new T();
                                // Control 1 marks an entry read from a file, and the file path is
                                // kept as its Url.
                                item.Initialize(_key, _ordinal, _country, _language, _objType, _baseType, _custType, _version, _created, _desc, _publisher, 1, pathName);

                                m_directory.Add(item);
                            }
                            _key = "";
                            _ordinal = "";
                            _country = "";
                            _language = "";
                            _objType = "";
                            _baseType = "";
                            _custType = "";
                            _version = "";
                            _created = "";
                            _desc = "";
                            _publisher = "";
                            continue;
                        }
                        // The first PRO_PK element ends the scan, so catalog records placed after
                        // profile data are not read.
                        if (reader.Name.Equals("PRO_PK", StringComparison.OrdinalIgnoreCase) == true) {
                            break;
                        }
                    }
                }
                catch (CatalogError err) {
                    // A CatalogError is reported with code 1 and not rethrown; entries added
                    // before it stay in the list.
                    ValvaRiaStandards.GenerateError("CatalogBrowser", "GetFromFile", 1, err);
                }
                finally {
                    if (reader != null) {
                        // Runs on every exit path, including exceptions that the catch above does
                        // not handle.
                        reader.Close();
                    }
                }
            }
            // Returns every held entry, not only those from this file.
            return m_directory.ToArray();
        }

        /// <summary>
        /// Acquire from specified catalog path.
        /// </summary>
        public virtual T[] GetFromPath(string catDirectory)
        {
            if (Directory.Exists(catDirectory) == true) {
                DirectoryInfo info = new DirectoryInfo(catDirectory);
                // AllDirectories makes the search recursive. Each match is loaded in turn, and an
                // exception from one file stops the loop.
                foreach (FileInfo file in info.GetFiles("*.xml", SearchOption.AllDirectories)) {
                    this.GetFromFile(file.FullName);
                }
            }
            // If the folder does not exist, nothing is loaded and the current entries are
            // returned.
            return m_directory.ToArray();
        }

        /// <summary>
        /// Acquire from specified catalog server.
        /// </summary>
        public virtual T[] GetFromServer(string catServer, bool holdConnection)
        {
            SqlDataReader reader = null;
            try {
                // catServer is used as the connection string only when no connection exists yet. A
                // connection assigned through Connection is used as it is.
                if (m_connection == null) {
                    m_connection = new SqlConnection(catServer);
                    m_connection.Open();
                }
                else if (m_connection.State != System.Data.ConnectionState.Open) {
                    // Reopens a kept connection that was closed, which happens after every call.
                    m_connection.Open();
                }
                SqlCommand cmd = new SqlCommand("SELECT * FROM [CATALOG]", m_connection);
                // CloseConnection makes closing the reader also close m_connection. So even with
                // holdConnection true the connection ends up closed, and only the object is reused
                // through the reopen step above.
                reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                while (reader.Read()) {
                    // A NULL key reads as an empty string through DBNull.ToString, so such rows
                    // are skipped.
                    if (reader["CAT_PK"].ToString() != "") {
                        T item = new T();
                        // Control 2 marks a server entry, and catServer is stored as its Url.
                        item.Initialize(
                            reader["CAT_PK"].ToString(),
                            reader["CAT_Ordinal"].ToString(),
                            reader["CAT_Country"].ToString(),
                            reader["CAT_Language"].ToString(),
                            reader["CAT_ObjectType"].ToString(),
                            reader["CAT_BaseType"].ToString(),
                            reader["CAT_CustomType"].ToString(),
                            reader["CAT_Version"].ToString(),
                            reader["CAT_Created"].ToString(),
                            reader["CAT_Description"].ToString(),
                            reader["CAT_Publisher"].ToString(),
                            2,
                            catServer);
                        m_directory.Add(item);
                    }
                }
            }
            catch (CatalogError err)  {
                // Reported under the name CheckFromServer with code 1. Other exceptions, such as
                // SqlException, pass to the caller after the finally block.
                ValvaRiaStandards.GenerateError("CatalogBrowser", "CheckFromServer", 1, err);
            }
            finally {
                if (reader != null) {
                    reader.Close();
                }
                // When false, the connection is closed but the object is kept, so the next call
                // reopens it.
                if (holdConnection == false) {
                    if (m_connection != null) {
                        m_connection.Close();
                    }
                }
            }
            return m_directory.ToArray();
        }

        /// <summary>
        /// Find matching catalog directory items.
        /// </summary>
        public virtual T[] Find(Guid key)
        {
            try {
                // Returns every entry with that key; an entry loaded more than once appears more
                // than once.
                return m_directory.FindAll(delegate(T directory) {
                    return (directory.Key == key);
                }).ToArray();
            }
            catch (Exception) {
                // Any exception yields an empty array instead of propagating.
                return new T[] { };
            }
        }

        /// <summary>
        /// Find matching catalog directory items.
        /// </summary>
        public virtual T[] Find(string country, string language, string objType, string baseType, string custType)
        {
            try {
                // All five values must match exactly under ordinal string equality, and null
                // matches only null, so no argument acts as a wildcard.
                return m_directory.FindAll(delegate(T directory) {
                    return (directory.Country == country &&
                            directory.Language == language &&
                            directory.ObjectType == objType &&
                            directory.BaseType == baseType &&
                            directory.CustomType == custType);
                }).ToArray();
            }
            catch (Exception) {
                return new T[] { };
            }
        }

        [Browsable(false)]
        public virtual SqlConnection Connection
        {
            // Assigning a connection here makes GetFromServer use it instead of one built from its
            // argument.
            get { return m_connection; }
            set { m_connection = value; }
        }
        [Browsable(false), ReadOnly(true)]
        public virtual T[] DataSource
        {
            // A new array on each read, so changing it does not change the held list.
            get { return m_directory.ToArray(); }
        }
    }
}
