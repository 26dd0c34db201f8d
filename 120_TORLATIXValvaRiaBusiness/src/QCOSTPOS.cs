/*
 * Turns reads of COSTPOS column properties into SQL text on a shared QueryBuilder. Each getter
 * checks the builder's m_queryType at the moment of the read. It then appends one of two forms to
 * m_sqlString: the bare qualified column name for CMD_UPDATE, or that name prefixed with "SELECT "
 * for every other query type. It returns a new ComparisonOperator bound to the same builder so the
 * caller can keep chaining. Because reading a property writes to the builder, every read counts,
 * and the query type must be set before any property is read.
 */
using System;

namespace TORLATIX.ValvaRia.Business
{
    public class QCOSTPOS
    {
        /// <summary>
        /// Builder shared with every ComparisonOperator returned below; all SQL text produced here
        /// lands in its m_sqlString, so this class holds no text of its own.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;

        /// <summary>
        /// Keeps the builder reference as given without checking it; a null builder only fails
        /// later, with a NullReferenceException on the first property read.
        /// </summary>
        public QCOSTPOS(QueryBuilder qb)
        {
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// Reading this in a non-update query on an empty m_sqlString leaves "SELECT
        /// COSTPOS.Deleted"; in CMD_UPDATE mode the same read adds just "COSTPOS.Deleted".
        /// </summary>
        public ComparisonOperator CP_Deleted
        {
            get
            {
                // The fragment is appended with no separator, so whatever already ends m_sqlString
                // must supply any space or delimiter needed before the column name.
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Deleted";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Deleted";

                // The returned operator wraps this same builder rather than a copy, so whatever it
                // appends follows this column name in the one shared string.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignments are accepted but discarded; only the getter touches the builder.
            set { }
        }

        /// <summary>
        /// Appends the Equipment_REF column, with "SELECT " in front unless the builder is in
        /// CMD_UPDATE mode.
        /// </summary>
        public ComparisonOperator CP_Equipment_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Equipment_REF";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Equipment_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The branch is decided on each read, so changing m_queryType between two reads of
        /// FixedPrice changes which form is appended.
        /// </summary>
        public ComparisonOperator CP_FixedPrice
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.FixedPrice";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.FixedPrice";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Every read of GoverningPosition appends the text again, so evaluating the getter just to
        /// inspect it also alters the query.
        /// </summary>
        public ComparisonOperator CP_GoverningPosition
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.GoverningPosition";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.GoverningPosition";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        /// <summary>
        /// Adds the ItemNo column reference, prefixed outside update mode, then returns a fresh
        /// operator for the comparison that follows.
        /// </summary>
        public ComparisonOperator CP_ItemNo
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.ItemNo";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.ItemNo";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Key is wrapped in square brackets, as in T-SQL, so the name is read as a column
        /// identifier rather than as a keyword.
        /// </summary>
        public ComparisonOperator CP_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.[Key]";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.[Key]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        /// <summary>
        /// Appends COSTPOS.Memo in the same two forms as the other columns, chosen by the builder's
        /// current query type.
        /// </summary>
        public ComparisonOperator CP_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Memo";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Memo";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Operator_REF is written exactly as spelled, qualified by the COSTPOS table name so it
        /// stays unambiguous when other tables appear in the statement.
        /// </summary>
        public ComparisonOperator CP_Operator_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Operator_REF";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Operator_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// For a SELECT-type query on an empty string, reading PK yields "SELECT COSTPOS.PK" before
        /// the comparison operator adds its part.
        /// </summary>
        public ComparisonOperator CP_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.PK";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.PK";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends the Position column; any query type other than CMD_UPDATE, not only a plain
        /// select, gets the "SELECT " prefix.
        /// </summary>
        public ComparisonOperator CP_Position
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Position";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Position";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Price1 follows the same append-then-return pattern; the returned operator continues from
        /// the end of this fragment.
        /// </summary>
        public ComparisonOperator CP_Price1
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Price1";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Price1";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends COSTPOS.Price2, bare in update mode and with the "SELECT " prefix otherwise.
        /// </summary>
        public ComparisonOperator CP_Price2
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Price2";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Price2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// ProductGroup is appended as a qualified column name; no escaping or parameter is
        /// involved, only a fixed literal.
        /// </summary>
        public ComparisonOperator CP_ProductGroup
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.ProductGroup";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.ProductGroup";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// In CMD_UPDATE mode this adds only "COSTPOS.PurchasePrice", leaving the builder to supply
        /// the surrounding update syntax.
        /// </summary>
        public ComparisonOperator CP_PurchasePrice
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.PurchasePrice";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.PurchasePrice";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends Quantity1 to the shared string and hands back a new operator over the same
        /// builder.
        /// </summary>
        public ComparisonOperator CP_Quantity1
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Quantity1";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Quantity1";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same as Quantity1 but for the Quantity2 column; each read produces its own prefix
        /// decision.
        /// </summary>
        public ComparisonOperator CP_Quantity2
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Quantity2";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Quantity2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends COSTPOS.SortOrder; the text is added immediately on read, before the caller does
        /// anything with the returned operator.
        /// </summary>
        public ComparisonOperator CP_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.SortOrder";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.SortOrder";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Status is appended bare in update mode and prefixed with "SELECT " in any other mode.
        /// </summary>
        public ComparisonOperator CP_Status
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Status";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Status";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Supplier_REF is appended as a fixed, table-qualified literal, followed by whatever the
        /// returned operator writes.
        /// </summary>
        public ComparisonOperator CP_Supplier_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Supplier_REF";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Supplier_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// SupplierReference is a separate column from Supplier_REF; each has its own property and
        /// literal.
        /// </summary>
        public ComparisonOperator CP_SupplierReference
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.SupplierReference";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.SupplierReference";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends COSTPOS.SysData according to the query type current at the moment of the read.
        /// </summary>
        public ComparisonOperator CP_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.SysData";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.SysData";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Text1, like the other text columns, is appended unbracketed; only Key and Type carry
        /// brackets in this class.
        /// </summary>
        public ComparisonOperator CP_Text1
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Text1";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Text1";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends the Text2 column reference and returns an operator bound to the shared builder.
        /// </summary>
        public ComparisonOperator CP_Text2
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Text2";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Text2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends the Text3 column reference in the form chosen by m_queryType.
        /// </summary>
        public ComparisonOperator CP_Text3
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Text3";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Text3";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// TimeStamp is written without brackets here, unlike Key and Type, and appended exactly as
        /// this literal.
        /// </summary>
        public ComparisonOperator CP_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.TimeStamp";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Type is bracketed like Key so the name is taken as a column identifier; for a non-update
        /// query the fragment becomes "SELECT COSTPOS.[Type]".
        /// </summary>
        public ComparisonOperator CP_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.[Type]";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.[Type]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Appends COSTPOS.Unit, with the prefix decided by m_queryType at read time.
        /// </summary>
        public ComparisonOperator CP_Unit
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.Unit";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.Unit";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// VATRate is the last column property; like the others, it appends its fragment and
        /// returns a new operator over the same builder.
        /// </summary>
        public ComparisonOperator CP_VATRate
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERY_TYPE_ENUM.CMD_UPDATE)
                    m_queryBuilder.m_sqlString += "COSTPOS.VATRate";
                else
                    m_queryBuilder.m_sqlString += "SELECT COSTPOS.VATRate";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
