/*
 * Turns the column layouts of the default job's section and node templates into TemplateDocuments
 * and adds them to the shared Lucene context, as one step in the creator chain. Execute first
 * stores the template ids on the context, then loads each template and indexes a fixed set of
 * named views. Every column document takes the next value of a running index, and the final index
 * is passed to the next creator. The "grid_n" view also gets one extra CleverScan column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Documents;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators
{
    internal class ProjectTemplateCreator : BaseCreator
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators.ProjectTemplateCreator";

        readonly CreatorContext Context;
        int m_currentIndex;

        public ProjectTemplateCreator(CreatorContext context, int currentIndex)
        {
            Context = context;
            m_currentIndex = currentIndex;
        }

        public override BaseCreator Execute(Func<int, BaseCreator> nextCreatorToExecute)
        {
            Context.ShowProgress("ExecuteMessage".Txt("Collecting information about the templates"));
            // This must run before the templates are loaded, because it sets the SectionTemplateId
            // and NodeTemplateId read just below; if no job is found, the ids keep whatever the
            // context already held.
            PopulateTemplateId();


            //Section templates
            _template = TemplateCatalogProvider.GetWCTemplate(Context.SectionTemplateId);

            // First throws if the template has no view with this name, so each listed view must
            // exist in the loaded template.
            CreateDocuments("grid_s", _template.Views.First(x => x.Name == "grid_s"));
            CreateDocuments("detail_s", _template.Views.First(x => x.Name == "detail_s"));
            CreateDocuments("detail_s_inspection", _template.Views.First(x => x.Name == "detail_s_inspection"));
            CreateDocuments("grid_so", _template.Views.First(x => x.Name == "grid_so"));

            //Node templates
            _template = TemplateCatalogProvider.GetWCTemplate(Context.NodeTemplateId);

            CreateDocuments("grid_n", _template.Views.First(x => x.Name == "grid_n"));
            CreateDocuments("detail_n", _template.Views.First(x => x.Name == "detail_n"));
            CreateDocuments("detail_n_inspection", _template.Views.First(x => x.Name == "detail_n_inspection"));
            CreateDocuments("grid_no", _template.Views.First(x => x.Name == "grid_no"));
            CreateDocuments("grid_n_part", _template.Views.First(x => x.Name == "grid_n_part"));

            // The delegate gets the index after the last document written here, so the next
            // creator's ids continue without overlap.
            return nextCreatorToExecute != null ? nextCreatorToExecute(m_currentIndex) : null;
        }

        private void PopulateTemplateId()
        {
            // The default job is tried first, then any job of type "TVI".
            JOB job = Context.UserDatabase.Entity.JOB.FirstOrDefault(f => f.JOB_IsDefault == true);

            if (job == null)
                job = Context.UserDatabase.Entity.JOB.FirstOrDefault(f => f.JOB_Type == "TVI");

            if (job == null)
                return;

            Context.SectionTemplateId = job.JOB_DefSectionTpl_REF ?? Guid.Empty;
            // A job without a node template reuses the section template id, and a job without a
            // section template gives Guid.Empty.
            Context.NodeTemplateId = job.JOB_DefNodeTpl_REF ?? Context.SectionTemplateId;
        }

        private void CreateDocuments(string viewName, TemplateView view)
        {
            List<TemplateDocument> cols = new List<TemplateDocument>();

            // Only columns with a VisibilityRestriction are indexed at all; the Visible flag on
            // each document is worked out separately.
            foreach (var col in view.Columns.Where(IsColumnVisible))
            {
                TemplateDocument doc = new TemplateDocument()
                {
                    Visible = CheckVisibilityCondition(col),
                    Id = m_currentIndex,
                    ContentType = viewName,
                    BoundColumn = GetBoundColumn(col),
                    Caption = col.Caption.Items.Count > 0 ? col.Caption.Items[0].Value : col.BoundProperty.PropertyName,
                    DataType = GetTypeFromTemplate(col),
                    DisplayFormat = PrepareFormat(col.DisplayFormat),
                    ToolTip = col.GetToolTip(),
                    Width = col.Width,
                    SortOrder = col.Ordinal
                };

                cols.Add(doc);

                this.m_currentIndex++;
            }

            // Only the node grid gets the extra CleverScan column, and it is appended after the
            // template's own columns.
            if(viewName.Equals("grid_n"))
                AddCleverScanColumn(cols);

            Context.LuceneContext.AddRange(cols);
        }

        /// <summary>
        /// Takes only the first format item. "0.00" becomes "#,##0.00", "0,00" also becomes
        /// "#,##0.00" once commas are swapped for dots, and "yyyy" or "JJJJ" in any case becomes
        /// "yyyy". Other formats pass through unchanged, and a null or empty collection gives null.
        /// </summary>
        private static string PrepareFormat(TemplateValueFormatCollection formatCollection)
        {
            if (formatCollection != null && formatCollection.Items.Count > 0)
            {
                var format = formatCollection.Items.First().Format;

                if (format.StartsWith("0.00"))
                    return "#,##" + format;

                if (format.StartsWith("0,00"))
                    return "#,##" + format.Replace(",", ".");

                var upperCaseFormat = format.Trim().ToUpperInvariant();
                if (upperCaseFormat == "YYYY" || upperCaseFormat == "JJJJ")
                    return "yyyy";

                return format;
            }

            return null;
        }

        /// <summary>
        /// The two sort-order properties are never shown, whatever their restriction; otherwise the
        /// result is the same test that filtered the column in.
        /// </summary>
        private bool CheckVisibilityCondition(TemplateColumn col)
        {
            string[] blackListObj = {"obj_sortorder", "obs_sortorder"};

            if(col.BoundProperty.PropertyName.ToLower().In(blackListObj))
                return false;

            return IsColumnVisible(col);
        }

        private bool IsColumnVisible(TemplateColumn col)
        {
            return col.VisibilityRestriction != null;
        }

        private Type GetTypeFromTemplate(TemplateColumn col)
        {
            switch (col.DataType)
            {
                case TemplateColumnDataType.Integer:
                return typeof(int);
                case TemplateColumnDataType.Boolean:
                    return typeof(bool);
                case TemplateColumnDataType.Decimal:
                    return typeof(decimal);
                case TemplateColumnDataType.Date:
                case TemplateColumnDataType.DateTime:
                    return typeof(DateTime);
                // Time, enum or any other data type not listed above is indexed as a string.
                default:
                    return typeof(string);
            }
        }

        public void AddCleverScanColumn(List<TemplateDocument> cols)
        {
            // For sort orders 3, 7 and 5 the CleverScan column gets 8, which places it last; for
            // an empty list it gets 0.
            int sortOrder = GetNextSortOrder(cols);

            TemplateDocument doc = new TemplateDocument()
            {
                Visible = true,
                Id = m_currentIndex++,
                ContentType = "grid_n",
                BoundColumn = "OBJ_CleverScan",
                Caption = "CleverScan",
                DataType = typeof(string),
                DisplayFormat = "",
                ToolTip = "TxtTooltipCleverScan".Txt("Contains CleverScan data"),
                SortOrder = sortOrder
            };

            cols.Add(doc);
        }

        public int GetNextSortOrder(List<TemplateDocument> cols)
        {
            // The highest existing SortOrder plus one, or 0 when the list is empty.
            return cols.Any()
                    ? cols.OrderByDescending(f => f.SortOrder).First().SortOrder + 1
                    : 0;
        }
    }
}
