/*
 * Prepares a query DataSet for a statistics report. The constructor removes the EFObjectsINSP and
 * EFObjectsMain tables together with the relations and foreign-key constraints that tie them to
 * other tables. It then deletes every row whose Count is 0 from the GroupPerObject and GroupAll
 * tables, and stores the dataset and statistics options. AddVariablesReport later publishes the
 * options' FieldValue as the report variable "ValueField", after the base class has added its own
 * variables.
 */
using System.Collections.Generic;
using System.Data;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class StatisticsReport : StatisticsReportBase
    {
        private PrintSettings.OptionStatistics m_optStatistics;

        protected StatisticsReport()
        {
        }

        /// <summary>
        /// dsQuery must not be null. The two tables are dropped before the row loop, so that loop
        /// only visits the tables that remain.
        /// </summary>
        public StatisticsReport(string reportFile, DataSet dsQuery, PrintSettings.OptionStatistics optStatistics) : base(reportFile)
        {
            if (dsQuery.Tables != null)
            {
                this.removeTable("EFObjectsINSP", dsQuery);
                this.removeTable("EFObjectsMain", dsQuery);
                foreach (DataTable table in (InternalDataCollectionBase)dsQuery.Tables)
                {
                    if (table.TableName == "GroupPerObject" || table.TableName == "GroupAll")
                    {
                        // Rows are collected first and removed in a second loop, because removing
                        // rows while enumerating table.Rows throws an InvalidOperationException.
                        // The Count column must hold an int, or the cast throws.
                        List<DataRow> list = new List<DataRow>();
                        foreach (DataRow row in (InternalDataCollectionBase)table.Rows)
                        {
                            if ((int)row["Count"] == 0)
                                list.Add(row);
                        }
                        foreach (DataRow row in list)
                            table.Rows.Remove(row);
                    }
                }
            }
            this.m_dataset = dsQuery;
            this.m_optStatistics = optStatistics;
        }

        /// <summary>
        /// Does nothing if the table is absent. The DataSet will not remove a table that still has
        /// relations or constraints attached, so these are detached first, in this order: foreign
        /// keys on child tables, the table's own constraints, the relations, then the table.
        /// </summary>
        private void removeTable(string tblName, DataSet dsQuery)
        {
            if (!dsQuery.Tables.Contains(tblName))
                return;
            DataTable table = dsQuery.Tables[tblName];
            List<DataRelation> list = new List<DataRelation>();
            foreach (DataRelation relation in (InternalDataCollectionBase)dsQuery.Relations)
            {
                // Where the table is the parent, the child's foreign key to it is removed first.
                // The relation is then removed without tripping over that key.
                if (relation.ParentTable.TableName == tblName)
                {
                    this.removeForeignConstraints(relation.ChildTable, table);
                    list.Add(relation);
                }
                else
                {
                    if (!(relation.ChildTable.TableName == tblName))
                        continue;
                    list.Add(relation);
                }
            }
            // Clearing the table's constraints also drops its foreign keys to its parents, which
            // covers the relations where it is the child.
            table.Constraints.Clear();
            foreach (DataRelation dataRelation in list)
                dsQuery.Relations.Remove(dataRelation);
            dsQuery.Tables.Remove(tblName);
        }

        /// <summary>
        /// Collects the foreign-key constraints on childTable that point at parentTable, then
        /// removes them in a second pass. Removing them during the enumeration would change the
        /// collection being walked.
        /// </summary>
        private void removeForeignConstraints(DataTable childTable, DataTable parentTable)
        {
            List<Constraint> list = new List<Constraint>();
            foreach (Constraint constraint in (InternalDataCollectionBase)childTable.Constraints)
            {
                ForeignKeyConstraint foreignKeyConstraint = constraint as ForeignKeyConstraint;
                if (foreignKeyConstraint != null && foreignKeyConstraint.RelatedTable == parentTable)
                    list.Add(constraint);
            }
            foreach (Constraint constraint in list)
                childTable.Constraints.Remove(constraint);
        }

        protected override void AddVariablesReport()
        {
            base.AddVariablesReport();
            this.m_LL.Variables.Add("ValueField", (object)this.m_optStatistics.FieldValue);
        }
    }
}
