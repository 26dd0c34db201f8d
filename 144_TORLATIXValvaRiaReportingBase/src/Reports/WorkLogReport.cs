/*
 * Gathers the sewer inspections started in a date range and turns them into the data for a work
 * log report bound through combit.Reporting. PrepareDataSet loads section/lateral and node
 * inspections with their objects, as the print option flags allow. It wraps each inspection with
 * its object and running counts, and builds one WorkLogHeader with per-type summaries. NotEmpty,
 * which HasContent reports, is set when any row was found. PrepareDataForDesign instead fills a
 * placeholder header. SetDataBinding then exposes whichever header was built as the root table, so
 * one of the two prepare methods must run before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using combit.Reporting;
using combit.Reporting.DataProviders;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    /// <summary>
    /// Holds the query range, shift and print options given at construction, plus the header built
    /// by the prepare methods.
    /// </summary>
    public class WorkLogReport : BaseReportPrefix
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.Base.Reports.WorkLogReport";
        /// <summary>
        /// Inclusive bounds compared against INS_StartDate in both inspection queries; also shown
        /// as the time range for shifts other than Day and Night.
        /// </summary>
        DateTime FromDateTime;
        DateTime ToDateTime;
        ShiftEnum Shift;
        /// <summary>
        /// Flags deciding whether sections, laterals and nodes are queried at all.
        /// </summary>
        PrintOptionsEnum _printOptions;
        /// <summary>
        /// Stays false until a prepare method finds or fakes content, so HasContent reports an
        /// empty report by default.
        /// </summary>
        private bool NotEmpty = false;
        /// <summary>
        /// Built by PrepareDataSet or PrepareDataForDesign and read by SetDataBinding.
        /// </summary>
        private WorkLogHeader WorkLogHeaderItem;

        public WorkLogReport(string reportFile, DateTime fromDateTime, DateTime toDateTime, ShiftEnum shift, PrintOptionsEnum printOptions) : base(reportFile, null)
        {
            FromDateTime = fromDateTime;
            ToDateTime = toDateTime;
            Shift = shift;
            _printOptions = printOptions;

            // The data member name doubles as the ObjectDataProvider root table name in
            // SetDataBinding.
            m_LLDataBindingDataMember = nameof(WorkLogHeader);
        }
        /// <summary>
        /// Defaults to yesterday midnight through today midnight on the day shift; _printOptions
        /// keeps its default enum value.
        /// </summary>
        public WorkLogReport(string reportFile) : base(reportFile, null)
        {
            FromDateTime = DateTime.Today.AddDays(-1);
            ToDateTime = DateTime.Today;
            Shift = ShiftEnum.Day;

            m_LLDataBindingDataMember = nameof(WorkLogHeader);
        }

        protected override System.Data.DataTable GetParticipants(string cType, string tblName)
        {
            // Delegates to the base class job participant lookup unchanged.
            return GetParticipantsJob(cType, tblName);
        }

        protected override bool HasContent()
        {
            // Reflects the result of the last prepare call, not a fresh query.
            return NotEmpty;
        }


        protected override string GetStandardName()
        {
            return this.m_printSettings.DefaultSecInspStandard;
        }

        protected override string GetPreviewFileStart()
        {
            // Fixed prefix used for this report's preview files.
            return "PreviewWorkLog";
        }
 
        /// <summary>
        /// Registers three translated labels as report variables, each looked up under CLASS_NAME
        /// with the same key and default text.
        /// </summary>
        private void AddTranslations()
        {
            m_LL.Variables.Add("Translations.Completed", Core.Translation.Txt(CLASS_NAME, "Completed", "Completed"));
            m_LL.Variables.Add("Translations.Abandoned", Core.Translation.Txt(CLASS_NAME, "Abandoned", "Abandoned"));
            m_LL.Variables.Add("Translations.Unknown", Core.Translation.Txt(CLASS_NAME, "Unknown", "Unknown"));
        }


        protected override void PrepareDataSet()
        {
            AddTranslations();

            // Each call returns false when the print options exclude its type and then leaves both
            // out lists null; GetWorkLogList turns a null inspection list into an empty list.
            bool haveSections = GetSectionData(out List<SECTION> sections, out List<SECINSP> sectionInspections);
            bool haveNodes = GetNodeData(out List<NODE> nodes, out List<NODINSP> nodeInspections);

            List<WorkLogObjectAndInspection> workLogObjectAndInspectionSec = GetWorkLogList(sectionInspections, sections);
            List<WorkLogObjectAndInspection> workLogObjectAndInspectionNod = GetWorkLogList(nodeInspections, nodes);

            // Section rows come first, then node rows, in query order.
            List<WorkLogObjectAndInspection> concatenated = workLogObjectAndInspectionSec.Concat(workLogObjectAndInspectionNod).ToList();

            // since i can not check if the sections list doesn't make db calls we need to return back a value
            // now check if we have anything in the resulting list else we skip creating the report
            if (concatenated.Any())
            {
                NotEmpty = true;
            }

            List<PipeNodesSummary> summaryByType = new List<PipeNodesSummary>();
            if (haveSections)
            {
                // Grouping by OBJ_PK lets each object's length count once. For example, a 50 m
                // pipe inspected twice over 20 m each gives InsNumber 2, InspectedLength 40,
                // ObjNumber 1 and ObjTotalLength 50.
                var workLogGroupSections = workLogObjectAndInspectionSec.GroupBy(x => x.OBJ_PK);

                summaryByType.Add(new PipeNodesSummary
                {
                    Type = Core.Translation.Txt(CLASS_NAME, "PipesLabel", "Pipes"),
                    InsNumber = workLogObjectAndInspectionSec.Count(),
                    InspectedLength = workLogObjectAndInspectionSec.Sum(sec => sec.INS_InspectedLength),
                    InsComplete = workLogObjectAndInspectionSec.Count(sec => Core.CoreLib.BitTest(sec.INS_Control, 2)),
                    InsAbandoned = workLogObjectAndInspectionSec.Count(sec => Core.CoreLib.BitTest(sec.INS_Control, 1)),
                    ObjNumber = workLogGroupSections.Count(),
                    ObjTotalLength = workLogGroupSections.Sum(x => x.FirstOrDefault().OBJ_Length)
                });
            }
            if (haveNodes)
            {
                // Same per-object deduplication as for sections, done through a dictionary from
                // OBJ_PK to the object's length.
                var workLogGroupNodes = workLogObjectAndInspectionNod.GroupBy(x => x.OBJ_PK).ToDictionary(x => x.Key, x => x.First().OBJ_Length);

                summaryByType.Add(new PipeNodesSummary
                {
                    Type = Core.Translation.Txt(CLASS_NAME, "NodesLabel", "Nodes"),
                    InsNumber = workLogObjectAndInspectionNod.Count(),
                    InspectedLength = workLogObjectAndInspectionNod.Sum(sec => sec.INS_InspectedLength),
                    InsComplete = workLogObjectAndInspectionNod.Count(sec => Core.CoreLib.BitTest(sec.INS_Control, 2)),
                    InsAbandoned = workLogObjectAndInspectionNod.Count(sec => Core.CoreLib.BitTest(sec.INS_Control, 1)),
                    ObjNumber = workLogGroupNodes.Count,
                    ObjTotalLength = workLogGroupNodes.Sum(sec => sec.Value)
                });
            }
            // The header carries all rows of both types; its operator comes from the first row
            // that has one.
            WorkLogHeaderItem = new WorkLogHeader()
            {
                Operator = GetOperator(concatenated),
                StartDate = FromDateTime,
                EndDate = ToDateTime,
                Shift = GetShiftString(Shift),
                Inspection = concatenated.ToList(),
                SummaryByType = summaryByType
            };
        }

        /// <summary>
        /// Returns false without querying when neither sections nor laterals are requested;
        /// otherwise fills both lists and returns true.
        /// </summary>
        private bool GetSectionData(out List<SECTION> sections, out List<SECINSP> inspections)
        {
            sections = null;
            inspections = null;

            // only when we need them
            if (!_printOptions.HasFlag(PrintOptionsEnum.IncludeSections) && !_printOptions.HasFlag(PrintOptionsEnum.IncludeLaterals))
            {
                return false;
            }

            // Keeps inspections that have no deletion mark, have bit value 4 of INS_Control clear,
            // and have a start date inside the inclusive range.
            var secInspInTimeSpan = m_printSettings.ProjectDatabase.ExecuteFunc(ctx =>
                (from secInsp in ctx.SECINSP
                where
                    secInsp.INS_Deleted == null &&
                    (secInsp.INS_Control & 4) == 0 && // non deleted inspections without control flag 4
                    secInsp.INS_StartDate != null && // leave out these nonsensical inspections
                    FromDateTime <= secInsp.INS_StartDate && secInsp.INS_StartDate <= ToDateTime // within the timespan
                select secInsp).ToList());

            // May hold the same key several times when an object was inspected more than once; the
            // Contains filter below is unaffected.
            List<Guid> secPks = secInspInTimeSpan.Select(ins => ins.INS_Section_FK).ToList();

            // HasFlag is true only when every bit of IncludeSectionsAndLaterals is set, so both
            // types are loaded without an OBJ_Type filter.
            if (_printOptions.HasFlag(PrintOptionsEnum.IncludeSectionsAndLaterals))
            {
                // no filter needed, we got them all
                sections = m_printSettings.ProjectDatabase.ExecuteFunc(ctx =>
                    (from sec in ctx.SECTION
                    where secPks.Contains(sec.OBJ_PK)
                    select sec).ToList());

                inspections = secInspInTimeSpan;
            }
            else
            {
                // Laterals are told apart by OBJ_Type "LAT"; this branch keeps every other type.
                if (_printOptions.HasFlag(PrintOptionsEnum.IncludeSections))
                {
                    // sections without laterals
                    sections = m_printSettings.ProjectDatabase.ExecuteFunc(ctx =>
                        (from sec in ctx.SECTION
                        where sec.OBJ_Type != "LAT" && secPks.Contains(sec.OBJ_PK)
                        select sec).ToList());
                }
                else
                {
                    // only laterals
                    sections = m_printSettings.ProjectDatabase.ExecuteFunc(ctx =>
                       (from sec in ctx.SECTION
                       where sec.OBJ_Type == "LAT" && secPks.Contains(sec.OBJ_PK)
                       select sec).ToList());
                }

                if (sections != null)
                {
                    // Narrows the inspections to those whose section passed the type filter.
                    // Without this step, GetWorkLogList's First lookup would find no section for a
                    // filtered-out inspection and throw.
                    secPks = sections.Select(t => t.OBJ_PK).ToList();
                    // remove inspections of sections that were filtered out
                    secInspInTimeSpan.RemoveAll(t => secPks.Contains(t.INS_Section_FK) == false);
                    inspections = secInspInTimeSpan;
                }
            }

            return true;
        }

        /// <summary>
        /// Same time-range query as for sections, but with no type filter; returns false only when
        /// IncludeNodes is not set.
        /// </summary>
        private bool GetNodeData(out List<NODE> nodes, out List<NODINSP> inspections)
        {
            nodes = null;
            inspections = null;

            // only when we need them
            if (!_printOptions.HasFlag(PrintOptionsEnum.IncludeNodes))
            {
                return false;
            }

            var nodInspInTimeSpan = m_printSettings.ProjectDatabase.ExecuteFunc(ctx =>
                (from nodInsp in ctx.NODINSP
                 where
                     nodInsp.INS_Deleted == null &&
                     (nodInsp.INS_Control & 4) == 0 && // non deleted inspections without control flag 4
                     nodInsp.INS_StartDate != null && // leave out these nonsensical inspections
                     FromDateTime <= nodInsp.INS_StartDate && nodInsp.INS_StartDate <= ToDateTime // within the timespan
                 select nodInsp).ToList());

            List<Guid> nodPks = nodInspInTimeSpan.Select(ins => ins.INS_Node_FK).ToList();

            nodes = m_printSettings.ProjectDatabase.ExecuteFunc(ctx =>
                   (from nod in ctx.NODE
                   where nodPks.Contains(nod.OBJ_PK)
                   select nod).ToList());

            inspections = nodInspInTimeSpan;

            return true;
        }

        private string GetOperator(List<WorkLogObjectAndInspection> workLogList)
        {
            // Uses the first row with a non-null INS_Operator_REF, so a mixed-operator period
            // shows only that one operator.
            var operatorRef = workLogList.FirstOrDefault(ins => ins.INS_Operator_REF != null)?.INS_Operator_REF;
            // Resolves the reference in the meta database; the result is null when no operator
            // matches.
            return this.m_printSettings.MetaDatabase.ExecuteFunc(ctx =>
                ctx.OPERATOR.FirstOrDefault(op => op.OP_PK == operatorRef)?.OP_Key);
        }

        private string GetShiftString(ShiftEnum shift)
        {
            switch (shift)
            {
                case ShiftEnum.Day:
                    return Core.Translation.Txt(CLASS_NAME, "Day", "Day");
                case ShiftEnum.Night:
                    return Core.Translation.Txt(CLASS_NAME, "Night", "Night");
                default:
                    // Any other shift shows the range as short times in the current culture, for
                    // example "06:00 - 14:00".
                    return FromDateTime.ToShortTimeString() + " - " + ToDateTime.ToShortTimeString();
            }
        }

        /// <summary>
        /// Pairs each inspection with its section; First throws InvalidOperationException if the
        /// section is missing from the list.
        /// </summary>
        private List<WorkLogObjectAndInspection> GetWorkLogList(List<SECINSP> secInspInTimeSpan, List<SECTION> sections)
        {
            List<WorkLogObjectAndInspection> workLogList = new List<WorkLogObjectAndInspection>();

            if (secInspInTimeSpan == null)
            {
                return workLogList;
            }

            foreach (SECINSP secInsp in secInspInTimeSpan)
            {
                WorkLogObjectAndInspection workLogObj = new WorkLogObjectAndInspection(sections.First(sec => sec.OBJ_PK == secInsp.INS_Section_FK), secInsp);
                workLogList.Add(workLogObj);

                // Regroups after each add, so the counts are running values. For inspections of
                // objects A, B, A, OBJ_Number becomes 1, 2, 2 and InspNo becomes 1, 1, 2.
                var grouped = workLogList.GroupBy(x => x.OBJ_PK);
                workLogObj.OBJ_Number = grouped.Count();
                workLogObj.InspNo = grouped.First(x => x.Key == workLogObj.OBJ_PK).Count();
            }

            return workLogList;
        }

        /// <summary>
        /// Node counterpart of the section overload, with the same running OBJ_Number and InspNo
        /// numbering.
        /// </summary>
        private List<WorkLogObjectAndInspection> GetWorkLogList(List<NODINSP> nodInspInTimeSpan, List<NODE> nodes)
        {
            List<WorkLogObjectAndInspection> workLogList = new List<WorkLogObjectAndInspection>();

            if (nodInspInTimeSpan == null)
            {
                return workLogList;
            }

            foreach (NODINSP secInsp in nodInspInTimeSpan)
            {
                WorkLogObjectAndInspection workLogObj = new WorkLogObjectAndInspection(nodes.First(sec => sec.OBJ_PK == secInsp.INS_Node_FK), secInsp);
                workLogList.Add(workLogObj);

                var grouped = workLogList.GroupBy(x => x.OBJ_PK);
                workLogObj.OBJ_Number = grouped.Count();
                workLogObj.InspNo = grouped.First(x => x.Key == workLogObj.OBJ_PK).Count();
            }

            return workLogList;
        }

        protected override void PrepareDataForDesign()
        {
            // Forces HasContent true so the designer opens even without data.
            NotEmpty = true;
            WorkLogHeaderItem = new WorkLogHeader()
            {
                Inspection = new List<WorkLogObjectAndInspection>()
                {
                    new WorkLogObjectAndInspection(null,null)
                }
            };

        }

        protected override void SetDataBinding()
        {
            // The header object becomes the root table, and its Inspection and SummaryByType lists
            // are reached through it.
            m_LL.DataSource = new ObjectDataProvider(WorkLogHeaderItem) { RootTableName = m_LLDataBindingDataMember };

            // AsFields exposes the header's own properties as fields of the master table rather
            // than as variables.
            m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }
    }
}
