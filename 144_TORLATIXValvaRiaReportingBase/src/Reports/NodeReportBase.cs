/*
 * Shared base for node reports. It names the binding data member, builds a one-row header table
 * from the project, the node and its inspection, routes participant lookup to the node version,
 * and adds variables common to node reports.
 */
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using EntityState = System.Data.Entity.EntityState;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Draw.Common;
using combit.Reporting;
using System.Drawing;
using System.IO;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public abstract class NodeReportBase : BaseReport
    {
        protected DataTable m_tblNodeHeader;
        protected DataTable m_tblStat = null;
        
        protected NodeReportBase(string reportFile, ReportObjectAndInspection objectAndInspection)  
            : base(reportFile, objectAndInspection)
        {
            // Default binding name; subclasses also pass it as the header table's name.
            this.m_LLDataBindingDataMember = "NodeInspectionHeader";

        }

        protected void PrepareDataSet_tblNodeHeader(string tableName)
        {
            m_printSettings.ProjectDatabase.ExecuteAction(context =>
            {
                // A detached inspection is attached to this context before its values are copied.
                if (m_objectAndInspection.m_nodeInspection.EntityState == EntityState.Detached)
                {
                    context.Attach(m_objectAndInspection.m_nodeInspection);
                    context.SaveChanges(false);
                }

                var recordset = new[]
                {
                    new { PRJ = GetProject(), OBJ = m_objectAndInspection.m_node, INS = m_objectAndInspection.m_nodeInspection }
                };

                // Columns are copied only for members whose names carry these prefixes, giving a
                // single header row.
                this.m_tblNodeHeader = recordset.CopyEntityObjectToDataTable(tableName, prefixes: new[]{"PRJ_", "OBJ_", "INS_", "V_"});
            });
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsNode(cType, tblName);
        }

        protected override void AddVariablesReport()
        {
            var currentFilePath = Path.Combine(Path.Combine(m_printSettings.CommonDataRoot, "Common", "Logo"),
                "ValvaRia_Logo_RGB_PNG.png");
            // The same logo bitmap serves as placeholder for both drawing variables.
            var imageBmpTemp = new Bitmap(currentFilePath);
            m_LL.Variables.Add("Drawings.NodeFrontView", imageBmpTemp);
            m_LL.Variables.Add("Drawings.NodeTopView", imageBmpTemp);
            m_LL.Variables.Add("NodeInspectionPrintPictureFromDraw",
                m_printSettings.IsValvaRiaDrawImagePresent(m_objectAndInspection.NodeID));
            // Scoring variables are added only when m_tblStat has been assigned; by default it is
            // null.
            if (m_tblStat != null)
            {
                TableRowAsVariables("Scoring",m_tblStat);
            }
        }
    }
}
