/*
 * Builds the data for a combit List & Label report from a meta database. The constructor loads the
 * index rows that have MI_JobPosIdxE set, and all column mappings. PrepareDataSet turns each row
 * into a MetaDbReportItem and nests the items into groups by WG_Key, then into projects by
 * database name, each project with per-position sums. SetDataBinding hands the resulting
 * MetaDbReportBinding to the report through an ObjectDataProvider.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;
using System.IO;
using combit.Reporting.DataProviders;
using combit.Reporting.Dom;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.MetaDB.Report
{
    public class MetaDbReport : BaseReport
    {

        private List<METAIDX> m_metaIdx;
        private List<METACOL> m_metaCol;
        private MetaDbReportBinding m_metaDbData;

        public MetaDbReport(string reportFile, MetaDatabase metaDb)
            : base(reportFile, null)
        {
            m_metaIdx = metaDb.METAIDXS("","",0,0).Where(idx => idx.MI_JobPosIdxE.HasValue).ToList();
            m_metaCol = metaDb.METACOLS("", "", 0, 0).ToList();

            m_metaDbData = new MetaDbReportBinding();
            // The same name is used as RootTableName and DataMember in SetDataBinding.
            m_LLDataBindingDataMember = "MetaDbData";
        }

        #region extension functions

        protected override void PrepareDataSet()
        {
            List<MetaDbReportItem> metaDbItems = new List<MetaDbReportItem>();

            foreach (METAIDX metaIdx in m_metaIdx)
            {
                MetaDbReportItem metaDbItem = new MetaDbReportItem(metaIdx, m_metaCol);
                // Keeps only the file name without folder or extension, so "dir/Proj1.db" becomes
                // "Proj1" and rows from the same file share a project.
                metaDbItem.MI_Database = Path.GetFileNameWithoutExtension(metaIdx.MI_Database);
                metaDbItems.Add(metaDbItem);
            }

            var result = (from item in metaDbItems
                group item by item.WG_Key
                into @group
                select new MetaDbReportGroup
                {
                    // DateFrom and DateTo are the earliest and latest POS_StartDate in the group,
                    // parsed with DateTime.Parse and formatted as short dates in the current
                    // culture; a null or unparsable start date throws.
                    Group = @group.Key,
                    DateFrom = @group.Min(x => DateTime.Parse(x.POS_StartDate)).ToShortDateString(),
                    DateTo = @group.Max(x => DateTime.Parse(x.POS_StartDate)).ToShortDateString(),
                    Projects = (from projGroup in @group
                                group projGroup by projGroup.MI_Database
                        into projGroup
                        select new MetaDbReportProject
                        {
                            Project = projGroup.Key,
                            Items = projGroup.ToList(),
                            Sums = (from sum in projGroup
                                    group sum by sum.POS_Position
                        into sum
                                    select new MetaDbReportItem
                                    {
                                        // Rows with the same position collapse into one: item
                                        // number, text and price come from the first row, while
                                        // quantities and totals are parsed as decimals and added,
                                        // so quantities "2" and "3" give "5". A null or
                                        // non-numeric value throws.
                                        POS_Position = sum.Key,
                                        POS_ItemNo = sum.First().POS_ItemNo,
                                        POS_Text1 = sum.First().POS_Text1,
                                        POS_Price1 = sum.First().POS_Price1,
                                        POS_Quantity2 = sum.Sum(x => decimal.Parse(x.POS_Quantity2)).ToString(),
                                        POS_Total2 = sum.Sum(x => decimal.Parse(x.POS_Total2)).ToString()
                                    }).ToList()
                        }).ToList()
                }).ToList();

            // Replaces the Groups list on the same binding object that SetDataBinding wraps.
            m_metaDbData.Groups = result;
        }

        protected override void SetDataBinding()
        {
            // The provider wraps m_metaDbData itself, with the root table named from
            // m_LLDataBindingDataMember.
            var objectProvider = new combit.Reporting.DataProviders.ObjectDataProvider(m_metaDbData);
            objectProvider.RootTableName = m_LLDataBindingDataMember;
            m_LL.DataSource = objectProvider;
            m_LL.AutoMasterMode = combit.Reporting.LlAutoMasterMode.AsFields;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return null;
        }

        protected override void AddJobVariables()
        {
        }

        protected override void AddVariablesReport_Project()
        {
            PropertiesAsVariables("Project", new ReportProject(), true);
        }

        protected override void DrawDynamicItems(ProjectList projList)
        {
            var mainContainer = projList.Objects["MainContainer"];

            base.DrawDynamicItems(projList);
        }

        protected override string GetStandardName()
        {
            return string.Empty;
        }

        protected override string GetPreviewFileStart()
        {
            return "PreviewMetaDb";
        }

        #endregion
    }
}
