/*
 * Builds the report data behind the laser scan header. It sets up print settings for the section
 * or node inspection template and fills a contractor block from the job's contractor participant.
 * setContractorRow wraps the first row of the contractor table in contractorRow, which
 * addToValueList and getLogoFilePath read, so it must run before either of them.
 */
using System.Data;
using System.IO;

using TORLATIX.LaserScan.Reporting;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.Base;

using TORLATIX.ValvaRia.Data.EF;

using TORLATIX.Core;
using System;

namespace TORLATIX.App.ValvaRia.VX
{
    public class LaserScanReport : BaseReport
    {
        private Func<string, string> contractorRow;
        /// <summary>
        /// Setup is told whether a section is given and receives the matching inspection template
        /// key. The shared print cache is cleared afterwards.
        /// </summary>
        public LaserScanReport(ReportObjectAndInspection objectAndInspection, SECTION sec) : base("LaserScan", objectAndInspection)
        {
            m_printSettings = VxPrintSettings.Setup(m_printSettings, sec != null,
                    sec != null ? objectAndInspection.SectionInspectionTemplatePK : objectAndInspection.NodeInspectionTemplatePK,
                    TORLATIX.ValvaRia.WCProject.CurrentProject);

            ClearCacheReporting();
        }

        public PrintSettings getPrintSettings()
        {
            return m_printSettings;
        }

        public void ClearCacheReporting()
        {
            PrintSettings.ClearCache();
        }

        private void setContractorRow(System.Data.DataTable contractor)
        {
            // Every lookup returns "" when the table is null or has no rows. Otherwise it reads
            // the named column of the first row as text.
            contractorRow = s => "";
            if (contractor?.Rows.Count > 0)
            {
                contractorRow = s => contractor.Rows[0][s].DataFieldToString();
            }
        }

        public System.Data.DataTable ContractorHeader(Guid jobPK)
        {
            return GetParticipantsJob(jobPK, "CON", "ContractorHeader");
        }

        public void addToValueList(IContractor contractor, Guid jobPK)
        {
            setContractorRow(ContractorHeader(jobPK));

            contractor.LogoFile = getLogoFilePath();
            contractor.CompanyName = contractorRow("P_Name1");
            contractor.StreetAndNO = contractorRow("P_Address1");
            contractor.PLZ_City = contractorRow("P_City");
            contractor.TelNumber = contractorRow("P_Phone");
            contractor.Email = contractorRow("P_Email");
            contractor.WebLink = contractorRow("P_WebLink");

            // The icons are taken from Common\Resources\Symbol under the common data root.
            contractor.TelNumberImage = System.IO.Path.Combine(new string[] { m_printSettings.CommonDataRoot, "Common", "Resources", "Symbol", "telephone.png" });
            contractor.EmailImage = System.IO.Path.Combine(new string[] { m_printSettings.CommonDataRoot, "Common", "Resources", "Symbol", "email.png" });
            contractor.WebLinkImage = System.IO.Path.Combine(new string[] { m_printSettings.CommonDataRoot, "Common", "Resources", "Symbol", "web.png" });
        }

        /// <summary>
        /// Without a logo in the contractor record, the common ValvaRiaVX logo is used. Otherwise the
        /// file is taken from the project's Misc\Logo folder.
        /// </summary>
        private string getLogoFilePath()
        {
            var customerLogoFile = contractorRow("P_LogoFile");
            if (!customerLogoFile.hasContent())
            {
                return Path.Combine(m_printSettings.CommonDataRoot, "Common", "Logo", "ValvaRiaVX.png");
            }

            return Path.Combine(m_printSettings.ProjectRootFolder, "Misc", "Logo", customerLogoFile);
        }

        /// <summary>
        /// Runs the same logo lookup, but for the contractor returned by GetParticipantsJob without
        /// a job key.
        /// </summary>
        public string getLogoFilePath_DefaultJob()
        {
            setContractorRow(GetParticipantsJob("CON", "ContractorHeader"));
            return getLogoFilePath();
        }
    }
}
