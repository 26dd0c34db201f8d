/*
 * Gathers sewer-style report data: it loads sections together with their start and end nodes in
 * one query keyed by section primary key, and defines flat report models built from database
 * entities. Each model constructor passes its entities to the inherited CopyProperties and then
 * sets its own list or extra fields. A WorkOrderPlannedMethodsModel holds WorkGroups, each
 * WorkGroup holds Positions and Operators, and WorkGroup exposes its first five operator keys as
 * fixed named properties for report fields.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvaRia.Core.Models;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderReports
{
    public class WorkOrderHelper
    {
        /// <summary>
        /// Filters SECTION rows to the given ids, then joins NODE twice: once on OBJ_FromNode_REF
        /// and once on OBJ_ToNode_REF. Both are inner joins, so a section whose from or to
        /// reference has no matching NODE row is left out of the result. For example, section A
        /// with from node N1 and to node N2 becomes A → {Section A, UpperNode N1, LowerNode N2}.
        /// ToDictionary runs on the value returned by ExecuteFunc and throws if two results share a
        /// section primary key.
        /// </summary>
        public static Dictionary<Guid,SectionAndNodes> GetWorkOrderByReferencedObjects(UserDatabase projectDatabase, IEnumerable<Guid?> referencedObjectIds)
        {
            return projectDatabase.ExecuteFunc(ctx => ctx.SECTION.Where(sec => referencedObjectIds.Contains(sec.OBJ_PK))
                .Join(ctx.NODE, sec => sec.OBJ_FromNode_REF, nod => nod.OBJ_PK, (sec, fromNode) => new 
                {
                    sec,
                    fromNode
                })
                .Join(ctx.NODE, sec => sec.sec.OBJ_ToNode_REF, nod => nod.OBJ_PK, (sec, toNode) => new SectionAndNodes
                {
                    Section = sec.sec,
                    LowerNode = toNode,
                    UpperNode = sec.fromNode,
                }))
                .ToDictionary(x => x.Section.OBJ_PK, x => x);
        }

        /// <summary>
        /// Result row of GetWorkOrderByReferencedObjects, where UpperNode is the section's from
        /// node and LowerNode its to node.
        /// </summary>
        public class SectionAndNodes
        {
            public TORLATIX.ValvaRia.Data.EF.SECTION Section;
            public NODE UpperNode;
            public NODE LowerNode;
        }
    }
    /// <summary>
    /// Report row for one inspected object, either a section or a node, plus its job, with the work
    /// groups planned for it.
    /// </summary>
    public class WorkOrderPlannedMethodsModel : WCEntityObjectBase
    {
        public string OBJ_Key { get; set; }
        public decimal? OBJ_Length { get; set; }
        public Guid? OBJ_FromNode_REF { get; set; }
        public Guid? OBJ_ToNode_REF { get; set; }
        public string OBJ_Material { get; set; }
        public string OBJ_City { get; set; }
        public string OBJ_Street { get; set; }
        public string OBJ_Number { get; set; }
        public string OBJ_Shape { get; set; }
        public decimal? OBJ_Size1 { get; set; }
        public decimal? OBJ_Size2 { get; set; }
        public string OBJ_Profile { get; set; }
        public string OBJ_System { get; set; }
        public string OBJ_Usage { get; set; }
        public decimal? OBJ_PipeLength { get; set; }
        public string OBJ_Drainage { get; set; }

        public string JOB_Number { get; set; }
        public string JOB_Key { get; set; }
        public string JOB_DisposalNo { get; set; }
        public string JOB_YourReference { get; set; }
        public string JOB_Responsible { get; set; }
        /// <summary>
        /// Starts empty in both constructors; nothing in this class fills it, so callers add the
        /// groups after construction.
        /// </summary>
        public List<WorkGroup> WorkGroups { get; set; }

        /// <summary>
        /// WorkGroups is created before CopyProperties runs, so the list exists even if copying
        /// fails partway.
        /// </summary>
        public WorkOrderPlannedMethodsModel(TORLATIX.ValvaRia.Data.EF.SECTION section, SECINSP inspection, JOB job) 
        {
            WorkGroups = new List<WorkGroup>();
            CopyProperties(section, inspection, job);
        }

        public WorkOrderPlannedMethodsModel(NODE node, NODINSP inspection, JOB job)
        {
            WorkGroups = new List<WorkGroup>();
            CopyProperties(node, inspection, job);
        }
    }

    public class WorkGroup : WCEntityObjectBase
    {
        public Guid WorkGroupPk { get; set; }
        public string WorkGroupKey { get; set; }
        public string WorkGroupResponsible { get; set; }
        public List<JobPosition> Positions { get; set; }
        public List<Operator> Operators { get; set; }
        /// <summary>
        /// Fixed slots let a report bind up to five operators by position; a sixth or later
        /// operator has no property here.
        /// </summary>
        public string OperatorName => ChooseOperator(0);
        public string OperatorName1 => ChooseOperator(1);
        public string OperatorName2 => ChooseOperator(2);
        public string OperatorName3 => ChooseOperator(3);
        public string OperatorName4 => ChooseOperator(4);

        /// <summary>
        /// Returns the OP_Key at the given position, or an empty string when the position is past
        /// the end. For example, with two operators, OperatorName1 gives the second key and
        /// OperatorName2 gives "". Operators must not be null; the constructor starts it as an
        /// empty list.
        /// </summary>
        private string ChooseOperator(int index)
        {
            if (index < 0 || index >= Operators.Count)
            {
                return string.Empty;
            }

            return Operators[index].OP_Key;
        }

        public WorkGroup()
        {
            Positions = new List<JobPosition>();
            Operators = new List<Operator>();
        }
    }

    public class JobPosition : WCEntityObjectBase
    {
        public Guid POS_PK { get; set; }
        public decimal? POS_Distance { get; set; }
        public string POS_Position { get; set; }
        public decimal? POS_Quantity1 { get; set; }
        public string POS_Text1 { get; set; }
        public string POS_Text2 { get; set; }
        public string POS_Unit { get; set; }
        public string POS_ItemNo { get; set; }
        public int? POS_Color { get; set; }
        public decimal? POS_ObjectLength { get; set; }
        public string POS_Object { get; set; }
        public string POS_FormulaResult { get; set; }
        public string POS_DefectCode { get; set; }
        public string POS_Defect { get; set; }
        public decimal? POS_Quantity2 { get; set; }
        public decimal? POS_Quantity3 { get; set; }
        public decimal? POS_Length { get; set; }
        public decimal? POS_Price1 { get; set; }
        public string POS_Text3 { get; set; }
        public decimal? POS_Total1 { get; set; }
        public decimal? POS_Total2 { get; set; }
        public decimal? POS_Total3 { get; set; }
        public string POS_GAEBStatus { get; set; }
        public string POS_WorkStatus { get; set; }
        public string POS_Type { get; set; }
        public DateTime? POS_StartDate { get; set; }
        public DateTime? POS_StartTime { get; set; }
        public DateTime? POS_EndDate { get; set; }
        public DateTime? POS_EndTime { get; set; }
        public int POS_SortOrder { get; set; }
        public string V_POS_InvoiceName { get; set; }
        public string Documents { get; set; }
        public string DocumentDescriptions { get; set; }

        /// <summary>
        /// Documents and DocumentDescriptions are assigned after CopyProperties, so these arguments
        /// are the values the object ends up with.
        /// </summary>
        public JobPosition(JOBPOS pos, string documents, string documentDescriptions)
        {
            CopyProperties(pos);
            Documents = documents;
            DocumentDescriptions = documentDescriptions;
        }
    }

    public class Operator : WCEntityObjectBase
    {
        public string OP_Key { get; set; }

        /// <summary>
        /// Only OP_Key is declared here; it is read by WorkGroup.ChooseOperator.
        /// </summary>
        public Operator(OPERATOR op)
        {
            CopyProperties(op);
        }
    }
}
