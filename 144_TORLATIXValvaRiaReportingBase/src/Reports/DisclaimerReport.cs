/*
 * Fills a combit disclaimer report with one text variable and one project table.
 * AddVariablesReport chooses the disclaimer text. PrepareDataSet copies the project into the data
 * set and can load the default template's user columns into the shared print settings. The other
 * overrides return fixed values for participants, the preview file name, the standard and the page
 * prefix.
 */
using System.Data;
using combit.Reporting;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Database;
using System;
using System.IO;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class DisclaimerReport : BaseReport
    {
        private DataTable m_tblProject;

        // -------------------------------------------------------------

        public DisclaimerReport( string reportFile )
            : base( reportFile, null )
        {
        }

        // -------------------------------------------------------------

        protected override void AddVariablesReport()
        {
            // Text set directly on the cover page options wins. Otherwise the selected back page
            // name picks a file in the disclaimer directory, e.g. name X reads X.txt. If both are
            // empty or the file is missing, the variable is still added with an empty string.
            string strDisclaimerFirst = string.Empty;
            if( !string.IsNullOrEmpty( m_printSettings.OptCoverPage.BackPageText ) )
            {
                strDisclaimerFirst = m_printSettings.OptCoverPage.BackPageText;
            }
            else if( !string.IsNullOrEmpty( m_printSettings.OptCoverPage.CurrentBackPage ) )
            {
                string name = string.Format( @"{0}.txt", m_printSettings.OptCoverPage.CurrentBackPage );
                string fileName = Path.Combine( PrintSettings.DisclaimerDirectory, name );
                if( File.Exists( fileName ) )
                {
                    strDisclaimerFirst = File.ReadAllText( fileName );
                }
            }

            m_LL.Variables.Add( "Disclaimer.Content", strDisclaimerFirst );
        }

        // -------------------------------------------------------------

        protected override void PrepareDataSet()
        {
            // The project is copied into a table named after the data binding member, with PRJ_
            // and V_ column prefixes. The PRJ_DefTemplate_REF column read below relies on that
            // prefix.
            m_tblProject = GetProject().CopyProjectToDataTable( m_LLDataBindingDataMember, ValvaRiaExtensions.ExportContext.None, "PRJ_", "V_" );
            m_dataset.Tables.Add( m_tblProject );

            // Assumes the project copy yields at least one row; the project template columns are
            // set only when it has a template reference.
            if ( m_tblProject.Rows[ 0 ][ "PRJ_DefTemplate_REF" ] is Guid templateGuid )
            {
                m_printSettings.ProjectTemplateColumns = m_printSettings.GetTemplateUSRCOL( templateGuid );
            }
        }

        // -------------------------------------------------------------

        protected override DataTable GetParticipants( string cType, string tblName )
        {
            return GetParticipantsJob( cType, tblName );
        }

        // -------------------------------------------------------------

        protected override string GetPreviewFileStart()
        {
            return "Disclaimer";
        }

        // -------------------------------------------------------------

        protected override string GetStandardName()
        {
            // The standard comes from the print settings default, not from an inspection template,
            // because the base constructor receives no object and inspection.
            return m_printSettings.DefaultSecInspStandard;
        }

        // -------------------------------------------------------------

        public override string PageNrPrefix()
        {
            // No prefix is put before the page numbers of this report.
            return string.Empty;
        }

        // -------------------------------------------------------------
    }
}
