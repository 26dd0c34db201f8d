/*
 * Exposes each NOE column as a property whose getter writes that column's SQL text into a shared
 * QueryBuilder and returns a ComparisonOperator bound to the same builder, so a caller picks a
 * column and then goes on to a comparison in one chain. The builder's m_sqlString is the only
 * state that changes. Every getter appends to it, so text appears in the order the properties are
 * read. When m_queryType equals 2, most columns are wrapped in Sum, Min or Avg; otherwise the bare
 * qualified name NOE.Column is written. Setters accept a value and discard it.
 */
using System;


namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Keeps nothing but the builder reference, so several instances made over one builder all
    /// write into the same string, and text from each lands in the order their properties are read.
    /// </summary>
    public class QNODENTRY
    {
        /// <summary>
        /// Starts as null and is assigned only by the constructor. No getter checks it, so an
        /// instance built with a null builder throws a NullReferenceException on the first property
        /// read, when m_queryType is dereferenced.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;
        
        /// <summary>
        /// Constructor to pass the reference of the QueryBuilder instance
        /// </summary>
        /// <param name="qb">The QueryBuilder instance</param>
        public QNODENTRY(QueryBuilder qb) 
        {
            // Stores the reference itself, so text appended through this object is seen by every
            // other holder of the same builder, and text they append comes before or after it.
            m_queryBuilder = qb;
        }

        public ComparisonOperator NOE_BendClkH
        {
            // The getter has a side effect. Reading the property twice appends the column twice,
            // so read it exactly once for each place it should appear in the query.
            get
            {
                // For example, if m_sqlString is "SELECT " and m_queryType is 2, reading this
                // leaves "SELECT Sum(NOE.BendClkH) ". With any other query type it leaves "SELECT
                // NOE.BendClkH ". The trailing space keeps the next fragment apart.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Sum(NOE.BendClkH) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.BendClkH ";
                // A fresh ComparisonOperator is built on every read. It gets the same builder, so
                // whatever it writes continues the string this getter just extended.
                return new ComparisonOperator(m_queryBuilder);
            }
            // An assignment compiles but changes nothing and appends nothing. The query text is
            // shaped only by reading properties.
            set { }
        }
        
        public ComparisonOperator NOE_ClockPosition
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Sum(NOE.ClockPosition) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.ClockPosition ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_ConnectionVector_WKT
        {
            get
            {
                // Both branches append identical text, so this column is written through
                // AsBinary() whatever the query type and is never wrapped in an aggregate.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"NOE.ConnectionVector_WKT.AsBinary() ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.ConnectionVector_WKT.AsBinary() ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Deleted
        {
            get
            {
                // Under query type 2 this column is summed, like BendClkH and ClockPosition before
                // it.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Sum(NOE.Deleted) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Deleted ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Drop
        {
            get
            {
                // Under query type 2 this column is wrapped in Min rather than Sum. The aggregate
                // differs from column to column, so check each getter before assuming which one
                // applies.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Min(NOE.Drop) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Drop ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Fixing
        {
            get
            {
                // Under query type 2 this column is averaged, giving "Avg(NOE.Fixing) ".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.Fixing) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Fixing ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_FlowFrom
        {
            get
            {
                // FlowFrom and FlowTo both use Sum under query type 2, so each contributes its own
                // total.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Sum(NOE.FlowFrom) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.FlowFrom ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_FlowTo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Sum(NOE.FlowTo) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.FlowTo ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Foreign_REF
        {
            get
            {
                // Under query type 2 this column is reduced with Min, written as
                // "Min(NOE.Foreign_REF) ".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Min(NOE.Foreign_REF) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Foreign_REF ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Height
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Sum(NOE.Height) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Height ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_JointAngle
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Sum(NOE.JointAngle) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.JointAngle ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Key
        {
            get
            {
                // Under query type 2 this column is written as "Min(NOE.Key) ", the same Min form
                // used for PK and Node_FK.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Min(NOE.Key) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Key ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Material
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Min(NOE.Material) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Material ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Memo
        {
            get
            {
                // Under query type 2 this column is averaged. Otherwise the bare column "NOE.Memo
                // " is appended.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.Memo) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Memo ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Node_FK
        {
            get
            {
                // Under query type 2 this column uses Min, like the other key-style columns Key
                // and PK.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Min(NOE.Node_FK) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Node_FK ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Observation
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Sum(NOE.Observation) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Observation ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_PipeCondition
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.PipeCondition) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.PipeCondition ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_PK
        {
            get
            {
                // Under query type 2 this column appears as "Min(NOE.PK) ". Otherwise it appears
                // as "NOE.PK ".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Min(NOE.PK) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.PK ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_SealCondition
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Sum(NOE.SealCondition) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.SealCondition ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Section_REF
        {
            get
            {
                // Under query type 2 this column is averaged, unlike Foreign_REF, which uses Min.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.Section_REF) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Section_REF ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_SectionType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Sum(NOE.SectionType) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.SectionType ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Shape
        {
            get
            {
                // Shape, Size1, Size2 and SortOrder all use Avg under query type 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.Shape) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Shape ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Size1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.Size1) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Size1 ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Size2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.Size2) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Size2 ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.SortOrder) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.SortOrder ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_SpecialCondition
        {
            get
            {
                // Under query type 2 this column uses Min, giving "Min(NOE.SpecialCondition) ".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Min(NOE.SpecialCondition) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.SpecialCondition ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_State
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.State) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.State ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_StructureID
        {
            get
            {
                // Under query type 2 this column is averaged, written as "Avg(NOE.StructureID) ".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.StructureID) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.StructureID ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_SysData
        {
            get
            {
                // Under query type 2 this column is averaged. Otherwise the bare qualified name is
                // appended with a trailing space.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.SysData) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.SysData ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_TangentAngle
        {
            get
            {
                // Under query type 2 this column uses Min, whereas JointAngle uses Sum.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Min(NOE.TangentAngle) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.TangentAngle ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Tee
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.Tee) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Tee ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_TimeStamp
        {
            get
            {
                // Under query type 2 this column is wrapped in Avg, giving "Avg(NOE.TimeStamp) ".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Avg(NOE.TimeStamp) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.TimeStamp ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        
        public ComparisonOperator NOE_Type
        {
            get
            {
                // Under query type 2 this column is summed, giving "Sum(NOE.Type) ". Otherwise
                // "NOE.Type " is appended.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"Sum(NOE.Type) ";
                else
                    m_queryBuilder.m_sqlString += @"NOE.Type ";
                // As in every getter here, the returned operator shares the builder, so the
                // comparison it writes follows "NOE.Type " directly in m_sqlString.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
