/*
 * Lets callers build SQL condition text for the job-report table by reading properties. Each
 * getter appends one column name to the query string of the QueryBuilder passed to the
 * constructor. It then returns a new ComparisonOperator bound to that same builder, so the next
 * step of the condition continues on the same string. When the builder's query type is 2, the
 * column is written as JOBREPORT.<column>; otherwise it is written bare. Reading a property
 * changes state, since every read grows the query string and names appear in the order of the
 * reads, while assigning to any property does nothing because all setters are empty.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Enthält alle Eigenschaftsnamen der Table QJOBREPORT 
    /// </summary> 
    public class QJOBREPORT
    { 
        /// <summary>
        /// Builder shared with every ComparisonOperator returned by the getters. Its m_sqlString is
        /// the only state the properties change, and the field is never replaced after
        /// construction.
        /// </summary>
        private QueryBuilder m_queryBuilder;
  
        /// <summary>
        /// Stores the caller's builder without copying it, so text appended here shows up in that
        /// builder and in any other object holding it. A null argument is accepted, but the first
        /// property read then throws a NullReferenceException when it reads m_queryType.
        /// </summary>
        public QJOBREPORT ( QueryBuilder qb ) 
        {
            // The null assignment is overwritten on the next line, so the field always ends up
            // holding qb.
            m_queryBuilder = null;
            m_queryBuilder=qb; 
        }

        /// <summary>
        /// Every property below follows this pattern: append the column name with no leading space
        /// or separator, then return a fresh operator. Example: with query type 2 and m_sqlString
        /// "WHERE ", reading this leaves "WHERE JOBREPORT.ACCESSIBILITY"; with any other type it
        /// leaves "WHERE ACCESSIBILITY". Reading it twice, including from a debugger watch, appends
        /// the name twice.
        /// </summary>
        public ComparisonOperator JR_Accessibility
        {
            get
            {
                // Only the exact value 2 selects the qualified form, and its prefix is JOBREPORT,
                // not the class name QJOBREPORT. Every other value, including 0 or a negative
                // number, falls to the bare column name.
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.ACCESSIBILITY";
                else
                    m_queryBuilder.m_sqlString += "ACCESSIBILITY";
                // A new operator is created on each read, but each one wraps the same builder, so
                // they all write to one string.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Empty setter: assignments compile, but neither the builder nor the query string
            // changes.
            set
            {
            }
        }
          
        /// <summary>
        /// Same appending pattern as above; the column written is CHARGEDDATE, matching the
        /// property name without its JR_ prefix.
        /// </summary>
        public ComparisonOperator JR_ChargedDate
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.CHARGEDDATE";
                else
                    m_queryBuilder.m_sqlString += "CHARGEDDATE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        /// <summary>
        /// Property name and column differ here: this writes CONTROLLER_REF, and JR_CopyTo2_REF
        /// below writes CONTROLLER2_REF. To map generated SQL back to properties, search by the
        /// column string rather than the property name.
        /// </summary>
        public ComparisonOperator JR_CopyTo1_REF
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.CONTROLLER_REF";
                else
                    m_queryBuilder.m_sqlString += "CONTROLLER_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_CopyTo2_REF
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.CONTROLLER2_REF";
                else
                    m_queryBuilder.m_sqlString += "CONTROLLER2_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_Customer_REF
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.CUSTOMER_REF";
                else
                    m_queryBuilder.m_sqlString += "CUSTOMER_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        /// <summary>
        /// Writes the column JOBDATE rather than DATE, so a condition on this property compares
        /// against JOBREPORT.JOBDATE in qualified mode.
        /// </summary>
        public ComparisonOperator JR_Date
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.JOBDATE";
                else
                    m_queryBuilder.m_sqlString += "JOBDATE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_Deleted
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.DELETED";
                else
                    m_queryBuilder.m_sqlString += "DELETED";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_Description
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.DESCRIPTION";
                else
                    m_queryBuilder.m_sqlString += "DESCRIPTION";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        /// <summary>
        /// The column string is EXECUTIONTDATE, with a T before DATE, and it is appended exactly as
        /// written.
        /// </summary>
        public ComparisonOperator JR_ExecutionDate
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.EXECUTIONTDATE";
                else
                    m_queryBuilder.m_sqlString += "EXECUTIONTDATE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        /// <summary>
        /// Writes ORDER_REF, even though the property name refers to an invoice reference.
        /// </summary>
        public ComparisonOperator JR_Invoice_REF
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.ORDER_REF";
                else
                    m_queryBuilder.m_sqlString += "ORDER_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_IsCharged
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.ISCHARGED";
                else
                    m_queryBuilder.m_sqlString += "ISCHARGED";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_IsHoliday
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.ISHOLIDAY";
                else
                    m_queryBuilder.m_sqlString += "ISHOLIDAY";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_IsWeekend
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.ISWEEKEND";
                else
                    m_queryBuilder.m_sqlString += "ISWEEKEND";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        /// <summary>
        /// Writes JOB_FK with the JOBREPORT prefix in qualified mode, like every other column in
        /// this class.
        /// </summary>
        public ComparisonOperator JR_Job_FK
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.JOB_FK";
                else
                    m_queryBuilder.m_sqlString += "JOB_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_JobVariant_REF
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.JOBVARIANT_REF";
                else
                    m_queryBuilder.m_sqlString += "JOBVARIANT_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        /// <summary>
        /// In unqualified mode this appends the bare word KEY. The getter adds no quoting or
        /// brackets around any column name.
        /// </summary>
        public ComparisonOperator JR_Key
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.KEY";
                else
                    m_queryBuilder.m_sqlString += "KEY";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_Memo
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.MEMO";
                else
                    m_queryBuilder.m_sqlString += "MEMO";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        /// <summary>
        /// Writes JOBNUMBER rather than NUMBER, following the same renaming as JR_Date.
        /// </summary>
        public ComparisonOperator JR_Number
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.JOBNUMBER";
                else
                    m_queryBuilder.m_sqlString += "JOBNUMBER";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        /// <summary>
        /// Writes the column ONCALL, which is shorter than the property name suggests.
        /// </summary>
        public ComparisonOperator JR_OnCallService
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.ONCALL";
                else
                    m_queryBuilder.m_sqlString += "ONCALL";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_Operator_REF
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.OPERATOR_REF";
                else
                    m_queryBuilder.m_sqlString += "OPERATOR_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        /// <summary>
        /// Writes the column ID rather than PK, giving JOBREPORT.ID when the query type is 2.
        /// </summary>
        public ComparisonOperator JR_PK
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.ID";
                else
                    m_queryBuilder.m_sqlString += "ID";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_SortOrder
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.SORTORDER";
                else
                    m_queryBuilder.m_sqlString += "SORTORDER";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_SysData
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.SYSDATA";
                else
                    m_queryBuilder.m_sqlString += "SYSDATA";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        /// <summary>
        /// As with KEY and TYPE, TIMESTAMP is appended unquoted in both modes.
        /// </summary>
        public ComparisonOperator JR_TimeStamp
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.TIMESTAMP";
                else
                    m_queryBuilder.m_sqlString += "TIMESTAMP";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_Type
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.TYPE";
                else
                    m_queryBuilder.m_sqlString += "TYPE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_Visa
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.VISA";
                else
                    m_queryBuilder.m_sqlString += "VISA";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        public ComparisonOperator JR_VisaDate
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.VISADATE";
                else
                    m_queryBuilder.m_sqlString += "VISADATE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
          
        /// <summary>
        /// Writes WEATHERCONDITIONS. This last getter, like all the others, adds only the column
        /// name; any comparison text is added through the returned operator.
        /// </summary>
        public ComparisonOperator JR_Weather
        {
            get
            {
                if(m_queryBuilder.m_queryType ==2)
                    m_queryBuilder.m_sqlString += "JOBREPORT.WEATHERCONDITIONS";
                else
                    m_queryBuilder.m_sqlString += "WEATHERCONDITIONS";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }
}
