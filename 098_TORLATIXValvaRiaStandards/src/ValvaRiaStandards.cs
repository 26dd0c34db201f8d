// ==========================================================================
// ValvaRiaStandards: the main file.
// ==========================================================================
using System;
using System.Reflection;
using System.Collections.Generic;

using System.Data.SqlClient;

using TORLATIX.Core;


namespace TORLATIX.ValvaRia.Standards {
    public static partial class ValvaRiaStandards {
        /// <summary>
        /// The scope passed to Translation.Msg for every message GenerateError looks up.
        /// </summary>
        public const string CLASS_NAME = "TORLATIX.Data.ValvaRiaStandards.ValvaRiaStandards";
        public const string DEFAULT_CATALOG_SCHEMA = "VX_Catalog_Version_3.xsd";


        /// <summary>
        /// Builds and returns an exception but does not throw it; the caller must throw. Numbers 1
        /// to 6 each get a translated message and ERROR severity. Any other number keeps the tag
        /// "#UNSPECIFIED" and UNSPECIFIED severity. The exception is named by assembly name, a dot
        /// and className, and textParams (an empty array when none are passed) are attached
        /// unchanged.
        /// </summary>
        public static TORLATIXGeneralException GenerateError (string className, string functionName, int number, Exception inner=null, params object[]textParams) {
        // AssemblyInfo builds a fresh three-element array on each access; only the name at index 0
        // is used here.
        string assembly = AssemblyInfo[0];

            Logging.FunctionEntry (assembly+".ValvaRiaStandards", "GenerateError");

        string messageTag = "#UNSPECIFIED";
        // Holds the severity code as an int; it ends up in exc.Severity.
        int message = (int)ExceptionSeverity.UNSPECIFIED;

            switch (number) {
                case 1: // General exception
                    messageTag =  Translation.Msg (CLASS_NAME, "ErrGeneralException",   "General exception in assembly:method!");
                    message = (int)ExceptionSeverity.ERROR;
                    break;
                case 2: // Catalog Directory not set
                    messageTag =  Translation.Msg (CLASS_NAME, "ErrCatalogDirNotSet",   "Catalog directory not set!");
                    message = (int)ExceptionSeverity.ERROR;
                    break;
                case 3: // Schema Directory not set
                    messageTag =  Translation.Msg (CLASS_NAME, "ErrSchemaDirNotSet",    "Schema directory not set!");
                    message = (int)ExceptionSeverity.ERROR;
                    break;
                case 4:  // Server URL not set
                    messageTag =  Translation.Msg (CLASS_NAME, "ErrServerUrlNotSet",      "Server url (connection string) not set!");
                    message = (int)ExceptionSeverity.ERROR;
                    break;
                case 5:  // Catalog database not set
                    messageTag =  Translation.Msg (CLASS_NAME, "ErrCatalogDatabaseNotSet",      "Catalog database (entity connection) not set!!");
                    message = (int)ExceptionSeverity.ERROR;
                    break;
                case 6:  // No rating capabilities
                    messageTag =  Translation.Msg (CLASS_NAME, "ErrNoRatingCaps",      "This catalog has no rating capabilities!");
                    message = (int)ExceptionSeverity.ERROR;
                    break;
            }

            // If CreateException throws, the FunctionExit call below is never logged.
            TORLATIXGeneralException exc = ExceptionHandling.CreateException (assembly+"."+className, functionName, number, messageTag, inner);

            exc.TextParams = textParams;
            exc.Severity = message;

            Logging.FunctionExit (assembly+".ValvaRiaStandards", "GenerateError");

            return exc;
        }

        // ==========================================================================

        private static Dictionary <Guid,CatalogRow> m_standardsClipboard = new Dictionary <Guid,CatalogRow> ();

        public static Dictionary <Guid,CatalogRow> StandardsClipboard {
            get {
                return m_standardsClipboard;
            }
            // Replacing the dictionary leaves any reference taken earlier pointing at the old
            // instance.
            set {
                m_standardsClipboard = value;
            }
        }

        /// <summary>
        /// Index 0 holds the assembly name, 1 its file location and 2 its version string. All three
        /// are read by reflection on every call.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public static string[] AssemblyInfo {
            get {
                String[] info = new String[3];

                info[0] = Assembly.GetExecutingAssembly().GetName ().Name;
                info[1] = Assembly.GetExecutingAssembly().Location;
                info[2] = Assembly.GetExecutingAssembly().GetName ().Version.ToString(); ;
                return info;
            }
        }
        /// <summary>
        /// Returns typeof(ValvaRiaStandards); being static, the class has no instance GetType to
        /// hide.
        /// </summary>
        public static System.Type GetType() {
            return typeof (ValvaRiaStandards);
        }
    }
}
