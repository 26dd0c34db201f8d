/*
 * Builds the ordered list of custom merge strategies for one merge run from two switches and an
 * optional target template id. Two strategies are added on every call: an ordering rule for JOBPOS
 * rows by POS_GAEBStatus descending, and the job invoice position strategy. The job switch adds
 * add-only and differential strategies for JOB. The differential switch adds type, differential,
 * tolerance, child-dependent and singleton strategies for the node and section tables. A new list
 * is built on each call, so a caller can change the returned list without affecting later calls.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using Valvaria.Merger.Helpers;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMerge.MergeCondition;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    public static class CustomMergeStrategyFactory
    {
        /// <summary>
        /// With both switches false the result holds only the two unconditional strategies; with
        /// both true it holds fourteen (2 + 2 for JOB + 10 for nodes and sections).
        /// </summary>
        public static List<IMergeStrategy> GetCustomStrategies(bool useAddOnlyMergingForJobs, bool useDifferentialMerging, Guid? targetTemplateId)
        {
            var customStrategies = new List<IMergeStrategy>();

            customStrategies.Add(new OrderColumnMergeStrategy(
                "JOBPOS", new OrderColumnMergeStrategy.OrderColumn
                {
                    ColumnName = "POS_GAEBStatus",
                    Ordering = OrderColumnMergeStrategy.Ordering.Descending
                }
                ));

            customStrategies.Add(new JobInvoicePositionMergeStrategy());

            if (useAddOnlyMergingForJobs)
            {
                // JOB gets two strategies with different key columns: add-only on JOB_Key and
                // differential on JOB_PK.
                customStrategies.Add(new AddOnlyMergeStrategy("JOB", "JOB_Key"));

                customStrategies.Add(new DifferentialMergeStrategy("JOB", "JOB_PK"));
            }

            if (useDifferentialMerging)
            {
                // NODE and SECTION each get a type strategy and a differential strategy on
                // OBJ_Key; only the SECTION differential rule also passes OBJ_Type.
                customStrategies.Add(new TypeMergeStrategy("NODE", "OBJ_Key", "OBJ_Type"));
                customStrategies.Add(new TypeMergeStrategy("SECTION", "OBJ_Key", "OBJ_Type"));

                customStrategies.Add(new DifferentialMergeStrategy("NODE", "OBJ_Key"));
                customStrategies.Add(new DifferentialMergeStrategy("SECTION", "OBJ_Key", "OBJ_Type"));

                // The delta comes from the node part precision for the target template, converted
                // by ToPrecision, and is attached to NOP_Size1 as its tolerance column beside the
                // exact key columns.
                var nodePartDelta = UnitsHelper.ToPrecision(UnitsHelper.GetNodePartPrecision(targetTemplateId));
                customStrategies.Add(new DifferentialToleranceMergeStrategy("NODPART",
                    "NOP_Node_FK", "NOP_Key", "NOP_Type", "NOP_Shape", new DifferentialToleranceMergeStrategy.UniqueColumn("NOP_Size1", nodePartDelta)));

                // Same pattern as node parts, with the node entry precision applied to NOE_Drop.
                var nodeEntryDelta = UnitsHelper.ToPrecision(UnitsHelper.GetNodeEntryPrecision(targetTemplateId));
                customStrategies.Add(new DifferentialToleranceMergeStrategy("NODENTRY",
                    "NOE_Node_FK", "NOE_Key", "NOE_Type", "NOE_ClockPosition", new DifferentialToleranceMergeStrategy.UniqueColumn("NOE_Drop", nodeEntryDelta)));

                // Node inspections are tied to their parent NODE and to the NODSTAT, NODOBS and
                // NODMES tables. The unique columns mix a plain string, which converts implicitly,
                // with typed date and time columns. The condition limits this rule to rows that
                // pass the Bit test of INS_Control against 1024.
                customStrategies.Add(new ChildrenDependMergeStrategy(
                    "NODINSP", "NODE", new ChildrenDependMergeStrategy.UniqueColumn[]
                    {
                        "INS_InspectionDir",
                        new ChildrenDependMergeStrategy.UniqueColumn("INS_StartDate", ChildrenDependMergeStrategy.ColumnType.Date),
                        new ChildrenDependMergeStrategy.UniqueColumn("INS_StartTime", ChildrenDependMergeStrategy.ColumnType.Time)
                    },
                    new[] { "NODSTAT", "NODOBS", "NODMES" },
                    new BitCheckCondition
                    {
                        ColumnName = "INS_Control",
                        Value = 1024,
                        Type = ComparisonType.Bit
                    }
                ));
                // Section counterpart of the node inspection rule, using SECTION and the SECSTAT,
                // SECOBS and SECMES tables.
                customStrategies.Add(new ChildrenDependMergeStrategy(
                    "SECINSP", "SECTION", new ChildrenDependMergeStrategy.UniqueColumn[]
                    {
                        "INS_InspectionDir",
                        new ChildrenDependMergeStrategy.UniqueColumn("INS_StartDate", ChildrenDependMergeStrategy.ColumnType.Date),
                        new ChildrenDependMergeStrategy.UniqueColumn("INS_StartTime", ChildrenDependMergeStrategy.ColumnType.Time)
                    },
                    new[] { "SECSTAT", "SECOBS", "SECMES" },
                    new BitCheckCondition
                    {
                        ColumnName = "INS_Control",
                        Value = 1024,
                        Type = ComparisonType.Bit
                    }
                ));

                // Uses the same INS_Control column and value as the child-dependent rule for
                // SECINSP, but with NotBit instead of Bit. The two rules therefore split
                // inspection rows by that test. Here rows are identified by start date and time.
                customStrategies.Add(
                    new SingletonMergeStrategy("SECINSP",
                        new string[] { "INS_StartDate", "INS_StartTime" },
                        new string[] { "INS_Control", "INS_Section_FK" },
                        new BitCheckCondition
                        {
                            ColumnName = "INS_Control",
                            Value = 1024,
                            Type = ComparisonType.NotBit
                        }));

                // Node counterpart of the section singleton rule, with INS_Node_FK in place of
                // INS_Section_FK.
                customStrategies.Add(
                    new SingletonMergeStrategy("NODINSP",
                        new string[] { "INS_StartDate", "INS_StartTime" },
                        new string[] { "INS_Control", "INS_Node_FK" },
                        new BitCheckCondition
                        {
                            ColumnName = "INS_Control",
                            Value = 1024,
                            Type = ComparisonType.NotBit
                        }));
            }

            return customStrategies;
        }
    }
}
