using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Reporting.Base.Models;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    /// <summary>
    /// The members of the print settings that its parts call and that the program's settings
    /// (VxPrintSettings) override: error reporting, the objects of the active window, and the
    /// default job queries of DefaultJob.
    /// </summary>
    public partial class PrintSettings
    {
        /// <summary>
        /// Reports an error of the report run by its key and message; without a window to show it
        /// in, the base settings log it.
        /// </summary>
        public virtual void HandleErrorBox(string key, string msg, Exception ex = null)
        {
            Logger.Get<PrintSettings>(VXComponent.Printing).Exception(ex, key + ": " + msg);
        }

        /// <summary>
        /// The object(s) of the active window; the base settings know no window and give the
        /// objects they were set up with.
        /// </summary>
        public virtual List<MainObjectID> GetCurrentObject()
        {
            return MainObjectIDs;
        }

        /// <summary>The project's jobs marked as default.</summary>
        private static List<JOB> SelectDefaultJobs(WCUSEREntities context)
        {
            return context.JOB.Where(j => j.JOB_IsDefault == true).ToList();
        }

        /// <summary>The project's first job, when none is marked as default.</summary>
        private static JOB SelectFirstJob(WCUSEREntities context)
        {
            return context.JOB.FirstOrDefault();
        }
    }
}
