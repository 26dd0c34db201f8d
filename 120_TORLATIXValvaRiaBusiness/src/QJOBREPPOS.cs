/*
 * Builds parts of an SQL text by appending bracketed identifiers to a shared QueryBuilder. Each
 * property getter writes its identifier onto the builder's m_sqlString and returns a new
 * ComparisonOperator bound to the same builder, so a field read can be chained with whatever that
 * operator offers next. All state lives in the builder passed to the constructor, and this class
 * holds only the reference to it. Reading a property has an effect, because each read makes the
 * string longer. The setters discard any value they are given.
 */
using System.Data.Odbc;
using System.Data.SqlServerCe;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Model;
using TORLATIX.ValvaRia.Business.Buildingblocks;
using Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Field selector over one QueryBuilder; it holds no text of its own, and every getter writes
    /// straight into the builder's m_sqlString.
    /// </summary>
    public class QJOBREPPOS
    {

        /// <summary>
        /// Builder that every getter appends to; it is null only if the constructor received null,
        /// in which case any getter throws NullReferenceException.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;

        /// <summary>
        /// Keeps the given builder, so text written through this object shows up in that builder's
        /// m_sqlString for any other code holding the same builder.
        /// </summary>
        public QJOBREPPOS(QueryBuilder qb)
        {
            // There is no null check here, so a null argument only surfaces at the first property
            // read.
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Reading appends the identifier and yields an operator on the same builder; with
        /// m_sqlString "WHERE ", one read leaves "WHERE [POS_Camera_REF]", and a second read
        /// appends it again.
        /// </summary>
        public ComparisonOperator POS_Camera_REF
        {
            get
            {
                // Both branches append identical text, so the value of m_queryType does not change
                // the output of this getter or of any other getter in the class.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Camera_REF]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Camera_REF]";
                // The new ComparisonOperator receives the same builder, which is how anything it
                // writes lands after this identifier in one string.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter ignores its value; assigning to the property neither changes the builder
            // nor throws.
            set { }
        }

        /// <summary>
        /// The square brackets quote the name so that it is read as an identifier in the SQL text.
        /// </summary>
        public ComparisonOperator POS_CargoShip
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_CargoShip]";
                else
                    m_queryBuilder.m_sqlString += "[POS_CargoShip]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Each read builds a fresh ComparisonOperator; nothing is cached between reads of
        /// POS_CarriagePaid.
        /// </summary>
        public ComparisonOperator POS_CarriagePaid
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_CarriagePaid]";
                else
                    m_queryBuilder.m_sqlString += "[POS_CarriagePaid]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The order of reads decides the order in the string: reading POS_PK and then
        /// POS_CostPos_REF gives "[POS_PK][POS_CostPos_REF]", because this class adds no separator.
        /// </summary>
        public ComparisonOperator POS_CostPos_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_CostPos_REF]";
                else
                    m_queryBuilder.m_sqlString += "[POS_CostPos_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Anything that evaluates POS_Deleted, including a debugger watch, appends its identifier,
        /// because the getter changes the builder.
        /// </summary>
        public ComparisonOperator POS_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Deleted]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Deleted]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Text is joined with +=, so m_sqlString grows by the 18 characters of
        /// "[POS_DeliveryNote]".
        /// </summary>
        public ComparisonOperator POS_DeliveryNote
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_DeliveryNote]";
                else
                    m_queryBuilder.m_sqlString += "[POS_DeliveryNote]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// POS_Discount1 and POS_Discount2 are separate identifiers, and reading one never touches
        /// the other's text.
        /// </summary>
        public ComparisonOperator POS_Discount1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Discount1]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Discount1]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// If m_sqlString is null, += yields just "[POS_Discount2]", since C# string concatenation
        /// treats null as empty.
        /// </summary>
        public ComparisonOperator POS_Discount2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Discount2]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Discount2]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The builder's m_queryType is only read here and never changed, so the query type stays
        /// as it was.
        /// </summary>
        public ComparisonOperator POS_ElectricConsumption
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_ElectricConsumption]";
                else
                    m_queryBuilder.m_sqlString += "[POS_ElectricConsumption]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Writing to this property compiles but does nothing, so a filter value cannot be set by
        /// assignment.
        /// </summary>
        public ComparisonOperator POS_Equipment_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Equipment_REF]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Equipment_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// For an m_sqlString of "A AND ", one read gives "A AND [POS_ItemNo]".
        /// </summary>
        public ComparisonOperator POS_ItemNo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_ItemNo]";
                else
                    m_queryBuilder.m_sqlString += "[POS_ItemNo]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// No spacing is added around the brackets, so any space or operator needed before
        /// POS_JobPos_REF must already be in m_sqlString.
        /// </summary>
        public ComparisonOperator POS_JobPos_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_JobPos_REF]";
                else
                    m_queryBuilder.m_sqlString += "[POS_JobPos_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Like every getter here, it returns a non-null operator whenever the builder reference is
        /// set.
        /// </summary>
        public ComparisonOperator POS_JobReport_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_JobReport_FK]";
                else
                    m_queryBuilder.m_sqlString += "[POS_JobReport_FK]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading POS_Level twice in one expression puts "[POS_Level][POS_Level]" into the string.
        /// </summary>
        public ComparisonOperator POS_Level
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Level]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Level]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The identifier text is fixed, so nothing from the caller is inserted into the SQL by
        /// this getter.
        /// </summary>
        public ComparisonOperator POS_MethodGroup_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_MethodGroup_REF]";
                else
                    m_queryBuilder.m_sqlString += "[POS_MethodGroup_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// POS_Object_REF and POS_ObjectType share a prefix but append different fixed texts.
        /// </summary>
        public ComparisonOperator POS_Object_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Object_REF]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Object_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Each read appends 16 characters, "[POS_ObjectType]".
        /// </summary>
        public ComparisonOperator POS_ObjectType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_ObjectType]";
                else
                    m_queryBuilder.m_sqlString += "[POS_ObjectType]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The operator is returned right after the append, with no check of the builder's current
        /// text first.
        /// </summary>
        public ComparisonOperator POS_Offers
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Offers]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Offers]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The same ComparisonOperator type is returned for every field, so callers get the same
        /// operator members whatever the field holds.
        /// </summary>
        public ComparisonOperator POS_Operator_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Operator_REF]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Operator_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The append starts from whatever text is already present; an empty string becomes
        /// "[POS_PK]", 8 characters.
        /// </summary>
        public ComparisonOperator POS_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_PK]";
                else
                    m_queryBuilder.m_sqlString += "[POS_PK]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Because the builder is shared, two QJOBREPPOS instances over one builder append into the
        /// same string in the order of their reads.
        /// </summary>
        public ComparisonOperator POS_Position
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Position]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Position]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The append happens before the operator is created, so the operator's builder already
        /// ends in "[POS_Present_REF]".
        /// </summary>
        public ComparisonOperator POS_Present_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Present_REF]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Present_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// With m_sqlString "WHERE ", a read of POS_Price1 leaves "WHERE [POS_Price1]".
        /// </summary>
        public ComparisonOperator POS_Price1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Price1]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Price1]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Changing the identifier means editing the literal in both branches of this getter.
        /// </summary>
        public ComparisonOperator POS_Price2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Price2]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Price2]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Nothing here checks that POS_ProductGroup exists in any table; the name goes into the
        /// string as written.
        /// </summary>
        public ComparisonOperator POS_ProductGroup
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_ProductGroup]";
                else
                    m_queryBuilder.m_sqlString += "[POS_ProductGroup]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Property reads are the only way this class writes text; it has no methods apart from the
        /// constructor and these accessors.
        /// </summary>
        public ComparisonOperator POS_Quantity1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Quantity1]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Quantity1]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// POS_Quantity2 appends 15 characters, so a string of length n becomes n + 15.
        /// </summary>
        public ComparisonOperator POS_Quantity2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Quantity2]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Quantity2]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The return type is ComparisonOperator, not string, so the appended text is reachable
        /// only through the builder's m_sqlString.
        /// </summary>
        public ComparisonOperator POS_Recipient
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Recipient]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Recipient]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Anything written later to the same builder follows "[POS_RepPos_REF]", because this
        /// getter has already appended it.
        /// </summary>
        public ComparisonOperator POS_RepPos_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_RepPos_REF]";
                else
                    m_queryBuilder.m_sqlString += "[POS_RepPos_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Earlier reads of other properties affect only where "[POS_Silo]" lands in the string,
        /// not what is appended.
        /// </summary>
        public ComparisonOperator POS_Silo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Silo]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Silo]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The same identifier is appended whatever m_queryType holds, whether 2 or any other
        /// value.
        /// </summary>
        public ComparisonOperator POS_SingleMethod_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_SingleMethod_REF]";
                else
                    m_queryBuilder.m_sqlString += "[POS_SingleMethod_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Where the name ends up in the final SQL depends only on what was written before this
        /// read.
        /// </summary>
        public ComparisonOperator POS_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_SortOrder]";
                else
                    m_queryBuilder.m_sqlString += "[POS_SortOrder]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Because the setter discards its value, an object initializer that sets POS_SysData has
        /// no effect on the query.
        /// </summary>
        public ComparisonOperator POS_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_SysData]";
                else
                    m_queryBuilder.m_sqlString += "[POS_SysData]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// POS_Text1, POS_Text2 and POS_Text3 each append their own literal, so reading all three
        /// in order gives "[POS_Text1][POS_Text2][POS_Text3]".
        /// </summary>
        public ComparisonOperator POS_Text1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Text1]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Text1]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Bracket quoting lets a name serve as an identifier even where it would otherwise clash
        /// with a reserved word.
        /// </summary>
        public ComparisonOperator POS_Text2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Text2]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Text2]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The number of reads matters, because each access of POS_Text3 adds another 11
        /// characters.
        /// </summary>
        public ComparisonOperator POS_Text3
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Text3]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Text3]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Only the name goes into the string; no time stamp value is read or formatted here.
        /// </summary>
        public ComparisonOperator POS_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += "[POS_TimeStamp]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// A new operator is made on every read, so conditions on POS_Total1 and POS_Total2 never
        /// share an operator object.
        /// </summary>
        public ComparisonOperator POS_Total1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Total1]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Total1]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The getter works after any earlier text, including an empty string, since it only
        /// appends.
        /// </summary>
        public ComparisonOperator POS_Total2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Total2]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Total2]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// POS_Type is written as "[POS_Type]" in both branches of the m_queryType test.
        /// </summary>
        public ComparisonOperator POS_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Type]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Type]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// No getter removes text, so undoing an unwanted read of POS_Unit needs a direct edit of
        /// m_sqlString.
        /// </summary>
        public ComparisonOperator POS_Unit
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_Unit]";
                else
                    m_queryBuilder.m_sqlString += "[POS_Unit]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// For example, m_sqlString "WHERE " plus one read gives "WHERE [POS_VATRate]", 13
        /// characters longer.
        /// </summary>
        public ComparisonOperator POS_VATRate
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_VATRate]";
                else
                    m_queryBuilder.m_sqlString += "[POS_VATRate]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// This follows the same rule as POS_ElectricConsumption: the getter writes the name and
        /// returns a new operator on the shared builder.
        /// </summary>
        public ComparisonOperator POS_WaterConsumption
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_WaterConsumption]";
                else
                    m_queryBuilder.m_sqlString += "[POS_WaterConsumption]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// As with every property here, the setter is empty and the getter changes the builder, so
        /// reads are the only way this field reaches the query.
        /// </summary>
        public ComparisonOperator POS_WithEasyToUse
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[POS_WithEasyToUse]";
                else
                    m_queryBuilder.m_sqlString += "[POS_WithEasyToUse]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
