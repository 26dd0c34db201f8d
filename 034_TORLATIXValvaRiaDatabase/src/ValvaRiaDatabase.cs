/*
 * Collects shared helpers for the ValvaRia database assembly: building translated, logged
 * exceptions by error number, reporting the running assembly's name, location and version, and
 * comparing four-part version strings. It also holds two timing routines that read every row of
 * the SECTION table, one through a raw SqlDataReader and one through an Entity Framework
 * ObjectQuery. GenerateError reads its assembly name from AssemblyInfo, so that property must stay
 * first-element-is-name. The static m_list is shared by every call to TestSqlRead and is replaced
 * at the start of each one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Database
{
    public static partial class ValvaRiaDatabase
    {
        #region Private Constants
        /// <summary>
        /// Passed to Translation.Msg as the lookup scope for the error texts in GenerateError.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Database.ValvaRiaDatabase";
        #endregion

        #region Private Variables
        /// <summary>
        /// Static, so concurrent TestSqlRead calls would share and overwrite one list; each call
        /// assigns a fresh list before filling it.
        /// </summary>
        private static List<string> m_list;
        #endregion

        #region Exceptions
        /// <summary>
        /// Error numbers 1 to 3 each get a message key, default English text and severity; any
        /// other number keeps the "#UNSPECIFIED" text and VeryLow severity. The exception's source
        /// is built as assembly name plus the given class name, and textParams are attached
        /// unchanged for later formatting.
        /// </summary>
        internal static TORLATIXGeneralException GenerateError(string className,
                                                            string functionName,
                                                            int number,
                                                            Exception inner = null,
                                                            params object[] textParams)
        {
            // Index 0 of AssemblyInfo is the assembly's simple name.
            var assemblyName = AssemblyInfo[0];
            // Paired with the FunctionExit call before the return, so entry and exit are logged
            // for every number, known or not.
            Logging.FunctionEntry(assemblyName + ".ValvaRiaDatabase", "GenerateError");
            string text = "#UNSPECIFIED";
            ExceptionSeverity severity = ExceptionSeverity.VeryLow;

            switch (number)
            {
                case 1:
                    text = Translation.Msg(CLASS_NAME, "ErrGeneralException", "General exception in assembly:method!");
                    severity = ExceptionSeverity.Low;
                    break;
                case 2:
                    text = Translation.Msg(CLASS_NAME, "ErrObjectNotFound", "Invalid user object or user not found!");
                    severity = ExceptionSeverity.High;
                    break;
                case 3:
                    text = Translation.Msg(CLASS_NAME, "ErrInvalidUserPassword", "Invalid user password!");
                    severity = ExceptionSeverity.High;
                    break;

            }
            var ex = ExceptionHandling.CreateException(assemblyName + "." + className, functionName, number, text, inner);
            ex.TextParams = textParams;
            // Severity is stored as the enum's integer value.
            ex.Severity = (int)severity;
            Logging.FunctionExit(assemblyName + ".ValvaRiaDatabase", "GenerateError");
            return ex;
        }
        #endregion

        /// <summary>
        /// Created once when the class is first used and shared by all callers through these static
        /// fields.
        /// </summary>
        internal static CryptoCoder CryptoLib = new CryptoCoder();
        internal static ValvaRiaDatabaseLib ValvaRiaDatabaseLib = new ValvaRiaDatabaseLib();

        /// <summary>
        /// Each get builds a new array: index 0 is the assembly name, 1 its file location, 2 its
        /// version as text.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public static string[] AssemblyInfo
        {
            get
            {
                return new string[]
                        {
                            Assembly.GetExecutingAssembly().GetName().Name,
                            Assembly.GetExecutingAssembly().Location,
                            Assembly.GetExecutingAssembly().GetName().Version.ToString()
                        };
            }
        }

        public static Type GetType()
        {
            return typeof(ValvaRiaDatabase);
        }

        public static int Compare(string ver1, string ver2)
        {
            string[] arr1 = ver1.Split('.');
            string[] arr2 = ver2.Split('.');

            int result = 0;

            if (arr1.Length != 4 || arr2.Length != 4)
            {
                throw new FormatException();
            }

            for (int i = 0; i < 4; i++)
            {
                // The second TryParse runs only if the first succeeds, and either failure ends in
                // the same FormatException.
                if (Int32.TryParse(arr1[i], out var v1) && Int32.TryParse(arr2[i], out var v2))
                {
                    result = v1.CompareTo(v2);
                }
                else
                {
                    throw new FormatException();
                }
                if (result != 0)
                    break;
            }
            return result;
        }

        /// <summary>
        /// Times each row of SECTION, measured from just before Read until all its column values
        /// are copied. Rows taking under 15 ms are only counted; a slower row adds a line with the
        /// time, its duration and the number of fast rows since the last slow one, then resets the
        /// count. The start and end times and the log lines are written to a text file at a fixed
        /// path.
        /// </summary>
        public static void TestSqlRead(string server, string db, string username, string password)
        {
            m_list = new List<string>();
            m_list.Add(DateTime.Now.ToString("HH:mm:ss.ffff"));
            m_list.Add("------------------------------------");
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = db, UserID = username, Password = password };
            using SqlConnection conn = new SqlConnection(csb.ConnectionString);
            conn.Open();
            using SqlCommand cmd = new SqlCommand(@"SELECT * FROM SECTION", conn);
            using SqlDataReader reader = cmd.ExecuteReader();
            DateTime d, e;
            int count = 0;

            while (true)
            {
                // The start time is taken before Read, so the timing includes the fetch of the
                // row, not just the GetValue calls.
                d = DateTime.Now;
                if (!reader.Read())
                    break;
                object[] values = new object[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    values[i] = reader.GetValue(i);
                }
                e = DateTime.Now;
                var k = e.Subtract(d).TotalMilliseconds;
                if (k < 15)
                {
                    count++;
                }
                else
                {
                    m_list.Add(DateTime.Now.ToString("HH:mm:ss.ffff") + " (" + k.ToString("N4") + ") - " + count.ToString());
                    count = 0;
                }

            }
            conn.Close();
            m_list.Add("------------------------------------");
            m_list.Add(DateTime.Now.ToString("HH:mm:ss.ffff"));
            using (System.IO.StreamWriter sb = new System.IO.StreamWriter("D:\\Temp\\Read.txt"))
            {
                foreach (var i in m_list)
                {
                    sb.WriteLine(i);
                }
                sb.Flush();
                sb.Close();
            }
        }


        public static void TestEFRead(string server, string db, string username, string password)
        {
            // The outer connector wraps an inner MSSQL connector for the given server and
            // credentials.
            var dc = new DataConnector(new DataConnector(TORLATIX.Data.DatabaseType.MSSQL, server, db, username, password, false, false, null), "WCUSER", true);
            using (var udb = new UserDatabase(dc, false))
            {
                // The Entity SQL orders by OBJ_PK, so each Skip(i) addresses the same row position
                // on every query; NoTracking keeps the context from holding the fetched entities.
                var data = new System.Data.Entity.Core.Objects.ObjectQuery<Data.EF.SECTION>("SELECT VALUE T0 FROM Huge1000Entities.SECTION AS T0 ORDER BY T0.OBJ_PK", udb.Entity, System.Data.Entity.Core.Objects.MergeOption.NoTracking);
                for (int i = 0; i < 1000000; i++)
                {
                    var d = DateTime.Now;
                    // Every iteration runs a separate query for a single row at offset i. The loop
                    // ends at the first empty result or after one million rows.
                    var row = data.Skip(i).Take(1).FirstOrDefault();
                    if (row == null)
                        break;
                    var junk = row.OBJ_PK;
                    var e = DateTime.Now;
                    var f = e.Subtract(d).Milliseconds;
                }
            }
        }

    }
}
