/*
 * Builds localized, severity-tagged exceptions for this assembly from a numeric error code, and
 * reports the executing assembly's name, location and version. GenerateError takes the assembly
 * name from AssemblyInfo to qualify the class name, looks up the message text through
 * Core.Translation.Msg, and passes everything to Core.ExceptionHandling.CreateException.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace TORLATIX.ValvaRia.Scoring
{
    public static class ValvaRiaScoring
    {
        /// <summary>
        /// Used as the translation scope for every message lookup; it differs from this class's own
        /// full name.
        /// </summary>
        public const string CLASS_NAME = "TORLATIX.Data.ValvaRiaStandards.ValvaRiaStandards";

        //-------------------------------------------------------------------------------
        public static Core.TORLATIXGeneralException GenerateError(string className, string functionName, int number, Exception inner = null, params object[] textParams)
        {
            // Element 0 of AssemblyInfo is the assembly name.
            string sAssemblyName = AssemblyInfo[0];
            // Any number outside 1 to 6 keeps this placeholder text and severity None.
            string sMessage = "#UNSPECIFIED";
            Core.ExceptionSeverity iSeverity = Core.ExceptionSeverity.None;
            switch (number)
            {
                case 1:
                    // Only the first text parameter fills {0}; for example, textParams {"disk
                    // full"} with the default text gives "General exception in assembly: disk
                    // full".
                    sMessage = (textParams != null && textParams.Length > 0)
                        ? string.Format(Core.Translation.Msg(CLASS_NAME, "ErrGeneralExceptionDetailed", "General exception in assembly") + ": {0}", textParams)
                        : Core.Translation.Msg(CLASS_NAME, "ErrGeneralException", "General exception in assembly:method!");
                    iSeverity = Core.ExceptionSeverity.Error;
                    break;
                case 2:
                    sMessage = Core.Translation.Msg(CLASS_NAME, "ErrCatalogDirNotSet", "Catalog directory not set!");
                    iSeverity = Core.ExceptionSeverity.Error;
                    break;
                case 3:
                    sMessage = Core.Translation.Msg(CLASS_NAME, "ErrSchemaDirNotSet", "Schema directory not set!");
                    iSeverity = Core.ExceptionSeverity.Error;
                    break;
                case 4:
                    sMessage = Core.Translation.Msg(CLASS_NAME, "ErrServerUrlNotSet", "Server url (connection string) not set!");
                    iSeverity = Core.ExceptionSeverity.Error;
                    break;
                case 5:
                    sMessage = Core.Translation.Msg(CLASS_NAME, "ErrCatalogDatabaseNotSet", "Catalog database (entity connection) not set!!");
                    iSeverity = Core.ExceptionSeverity.Error;
                    break;
                case 6:
                    sMessage = Core.Translation.Msg(CLASS_NAME, "ErrNoRatingCaps", "This catalog has no rating capabilities!");
                    iSeverity = Core.ExceptionSeverity.Error;
                    break;
            }
            // The source is the assembly name, a dot, then className; for an assembly named
            // Core.Lib and className "Reader" it is "Core.Lib.Reader".
            Core.TORLATIXGeneralException ex = Core.ExceptionHandling.CreateException(sAssemblyName
                                                                                    + "."
                                                                                    + className, functionName, number, sMessage, inner);
            // The parameters are kept on the exception for every number, even when the chosen
            // message does not use them.
            ex.TextParams = textParams;
            ex.Severity = (int)iSeverity;
            return ex;
        }
        //-------------------------------------------------------------------------------

        [ReadOnly(true)]
        public static string[] AssemblyInfo
        {
            get
            {
                // A fresh array is built on each read, in the order name, location, version, so a
                // caller changing it does not affect later reads.
                string[] info = { Assembly.GetExecutingAssembly().GetName().Name
                                , Assembly.GetExecutingAssembly().Location
                                , Assembly.GetExecutingAssembly().GetName().Version.ToString()
                                };
                return info;
            }
        }
        //-------------------------------------------------------------------------------

        public static new Type GetType()
        {
            // Declared with new, this static method hides object.GetType and returns this static
            // class's type without an instance.
            return typeof(ValvaRiaScoring);
        }
    }
}
