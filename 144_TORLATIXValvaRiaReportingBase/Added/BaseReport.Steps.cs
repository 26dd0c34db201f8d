using System.Data;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    /// <summary>
    /// The steps a report supplies, which BaseReport's run (CreateReport) and its job variables call:
    /// the report's data set, the name its preview files start with, the standard named in the
    /// layout file's name, and the participants table of a participant type. A class that only
    /// reads the database for a panel (the legend of classifications) keeps these defaults: no
    /// data set, no standard-specific layout, no participants.
    /// </summary>
    public abstract partial class BaseReport
    {
        /// <summary>
        /// For the reports that set their layout file and object later (the prefix reports, the
        /// statistics and the section inspection's own parts).
        /// </summary>
        protected BaseReport()
        {
        }

        protected virtual void PrepareDataSet()
        {
        }

        protected virtual string GetPreviewFileStart()
        {
            return GetType().Name;
        }

        protected virtual string GetStandardName()
        {
            return string.Empty;
        }

        protected virtual DataTable GetParticipants(string cType, string tblName)
        {
            return null;
        }
    }
}
