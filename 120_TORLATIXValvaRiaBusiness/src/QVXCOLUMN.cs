/*
 * Appends fixed column names from one table to the SQL text held by a shared QueryBuilder, with
 * each name reached through a property getter. Each getter checks the builder's query type at the
 * moment it is read. It writes the name wrapped in square brackets for QTYPE_UPDATE and bare for
 * any other type, then returns a new ComparisonOperator on the same builder so the caller can
 * chain the next part of the clause. Because reading is what writes, the order in which properties
 * are read fixes the order of names in the SQL, and the setters do nothing.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QVXCOLUMN
    {
        #region Set Custom [Column]
        /// <summary>
        /// Builder whose m_sqlString and m_queryType every property reads or changes. It stays null
        /// until the constructor runs, and if null is passed in, every getter throws a
        /// NullReferenceException on its first access.
        /// </summary>
        QueryBuilder m_queryBuilder = null;
        /// <summary>
        /// Keeps the given builder so that all names land in its SQL text; nothing is appended
        /// here, so building this object alone leaves the query unchanged.
        /// </summary>
        public QVXCOLUMN(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Worked case for every property below: if m_sqlString holds "abc" and the type is
        /// QTYPE_UPDATE, reading this gives "abc[VX_AllowNull]"; for any other type it gives
        /// "abcVX_AllowNull".
        /// </summary>
        public ComparisonOperator VX_AllowNull {
            get {
                // The type is compared on each read, not when this object is built, so
                // QTYPE_UPDATE must already be set on the builder before the name is read;
                // changing the type afterwards does not rewrite names already appended.
                if(m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_AllowNull]";
                else
                    m_queryBuilder.m_sqlString += "VX_AllowNull"; 
                // A fresh ComparisonOperator is made on each read, but it wraps the same builder,
                // so whatever it writes follows directly after this name.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning to the property compiles but is discarded: nothing is appended and no
            // value is stored, so only reads have an effect.
            set { }
        }

        public ComparisonOperator VX_Category {
            get
            {
                // No space, comma or operator is added before or after the name; the text around
                // it has to come from other calls on the builder.
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Category]";
                else
                    m_queryBuilder.m_sqlString += "VX_Category"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Column {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Column]";
                else
                    m_queryBuilder.m_sqlString += "VX_Column"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_CreationOrder {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_CreationOrder]";
                else
                    m_queryBuilder.m_sqlString += "VX_CreationOrder"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Default {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Default]";
                else
                    m_queryBuilder.m_sqlString += "VX_Default"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Description {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Description]";
                else
                    m_queryBuilder.m_sqlString += "VX_Description"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_GetExpression {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_GetExpression]";
                else
                    m_queryBuilder.m_sqlString += "VX_GetExpression"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_IsGUID {
            // Reading this property twice appends the name twice, for example
            // "[VX_IsGUID][VX_IsGUID]" during an update, so a value read only to check or log it
            // still changes the query.
            get {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_IsGUID]";
                else
                    m_queryBuilder.m_sqlString += "VX_IsGUID"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_IsIdentity {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_IsIdentity]";
                else
                    m_queryBuilder.m_sqlString += "VX_IsIdentity"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_IsPersistent {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_IsPersistent]";
                else
                    m_queryBuilder.m_sqlString += "VX_IsPersistent"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_IsPrimaryKey {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_IsPrimaryKey]";
                else
                    m_queryBuilder.m_sqlString += "VX_IsPrimaryKey"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Underscores inside the name are written as they stand, so the bracketed and bare forms
        /// differ only by the enclosing brackets, here "[VX_Mapping_ID]" against "VX_Mapping_ID".
        /// </summary>
        public ComparisonOperator VX_Mapping_ID {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Mapping_ID]";
                else
                    m_queryBuilder.m_sqlString += "VX_Mapping_ID"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The VX_Norm_ properties that follow use the same update check and append steps; each
        /// adds only its own name.
        /// </summary>
        public ComparisonOperator VX_Norm_ATV {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Norm_ATV]";
                else
                    m_queryBuilder.m_sqlString += "VX_Norm_ATV"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Norm_DAS {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Norm_DAS]";
                else
                    m_queryBuilder.m_sqlString += "VX_Norm_DAS"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Norm_Digikan {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Norm_Digikan]";
                else
                    m_queryBuilder.m_sqlString += "VX_Norm_Digikan"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Digits in the name are appended as they stand; no quoting beyond the update brackets is
        /// applied.
        /// </summary>
        public ComparisonOperator VX_Norm_EN13508 {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Norm_EN13508]";
                else
                    m_queryBuilder.m_sqlString += "VX_Norm_EN13508"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Norm_Isybau {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Norm_Isybau]";
                else
                    m_queryBuilder.m_sqlString += "VX_Norm_Isybau"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Norm_IsybauXML {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Norm_IsybauXML]";
                else
                    m_queryBuilder.m_sqlString += "VX_Norm_IsybauXML"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Norm_PACP {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Norm_PACP]";
                else
                    m_queryBuilder.m_sqlString += "VX_Norm_PACP"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Norm_VSA_CH {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Norm_VSA_CH]";
                else
                    m_queryBuilder.m_sqlString += "VX_Norm_VSA_CH"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Norm_WRC {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Norm_WRC]";
                else
                    m_queryBuilder.m_sqlString += "VX_Norm_WRC"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// The returned operator is not kept here, so discarding it after reading still leaves the
        /// name in m_sqlString.
        /// </summary>
        public ComparisonOperator VX_Norm_WSA {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Norm_WSA]";
                else
                    m_queryBuilder.m_sqlString += "VX_Norm_WSA"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Only the exact QTYPE_UPDATE value gets brackets; every other value of m_queryType takes
        /// the bare name, with no brackets at all.
        /// </summary>
        public ComparisonOperator VX_PK  {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_PK]";
                else
                    m_queryBuilder.m_sqlString += "VX_PK"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Each getter performs one append and creates one operator, and never resets or trims the
        /// builder's text.
        /// </summary>
        public ComparisonOperator VX_Prefix {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Prefix]";
                else
                    m_queryBuilder.m_sqlString += "VX_Prefix"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_SetExpression {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_SetExpression]";
                else
                    m_queryBuilder.m_sqlString += "VX_SetExpression"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The name is written on its own; any value compared with it or assigned to it is added
        /// later through the returned ComparisonOperator, not here.
        /// </summary>
        public ComparisonOperator VX_Size {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Size]";
                else
                    m_queryBuilder.m_sqlString += "VX_Size"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Names ending in _FK or _PK get no special handling here; they are appended exactly like
        /// every other column.
        /// </summary>
        public ComparisonOperator VX_Table_FK {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Table_FK]";
                else
                    m_queryBuilder.m_sqlString += "VX_Table_FK"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The getter never reads the current contents of m_sqlString, so it cannot tell whether
        /// this name was already appended.
        /// </summary>
        public ComparisonOperator VX_TimeStamp {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += "VX_TimeStamp"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Adding a new column means repeating this getter with the new name in both the bracketed
        /// and bare branches, keeping the two identical apart from the brackets.
        /// </summary>
        public ComparisonOperator VX_Type {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[VX_Type]";
                else
                    m_queryBuilder.m_sqlString += "VX_Type"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        #endregion
    }
}
