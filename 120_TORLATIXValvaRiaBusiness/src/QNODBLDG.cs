/*
 * Builds the filter part of a SQL string one column at a time: each property getter appends a
 * bracketed column name to the m_sqlString of a shared QueryBuilder and hands that same builder to
 * a new ComparisonOperator. When the builder's m_queryType equals SelectAll, the column name is
 * preceded by WHERE; otherwise the bare name is appended. All state lives in the builder passed to
 * the constructor, so reads through this class, and through anything else sharing that builder,
 * accumulate in the order they happen. Setters accept a value and do nothing.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// field-Data Selector for NODBLDG table
    /// </summary>
    public class QNODBLDG
    {
        /// <summary>
        /// The builder every getter reads and writes; it is set once in the constructor and never
        /// replaced. No null check is made, so constructing with null defers the failure to the
        /// first property read, which throws NullReferenceException.
        /// </summary>
        QueryBuilder m_queryBuilder = null;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="qb"></param>
        public QNODBLDG(QueryBuilder qb) { m_queryBuilder = qb; }

        /// <summary>
        /// Create criteria selector for NOB_BottomCoverHeight, NOB_BottomCoverHeight
        /// </summary>
        public ComparisonOperator NOB_BottomCoverHeight
        {
            // This getter has a side effect: every evaluation appends text, so reading it twice,
            // or showing it in a debugger watch window, puts the column into the SQL twice.
            get
            {
                // Only the exact SelectAll value takes the first branch; every other m_queryType
                // value gets the bare column. The test looks at m_queryType, never at the text
                // already in m_sqlString, so it cannot tell whether a WHERE is already present.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_BottomCoverHeight]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_BottomCoverHeight]";
                // The new ComparisonOperator receives the same builder rather than a copy of the
                // string, so any text it appends to the builder follows the column name added
                // above. A fresh operator is created on every read.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter discards its value: assigning to this property compiles but leaves
            // m_sqlString and m_queryType untouched, so only reads contribute to the query.
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_BottomCoverSize1, NOB_BottomCoverSize1
        /// </summary>
        public ComparisonOperator NOB_BottomCoverSize1
        {
            get
            {
                // Example: with m_sqlString "Q " and m_queryType equal to SelectAll, this read
                // leaves "Q WHERE [NOB_BottomCoverSize1]"; with any other type it leaves "Q
                // [NOB_BottomCoverSize1]".
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_BottomCoverSize1]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_BottomCoverSize1]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_BottomCoverSize2, NOB_BottomCoverSize2
        /// </summary>
        public ComparisonOperator NOB_BottomCoverSize2
        {
            get
            {
                // Neither branch adds a leading space, so the existing m_sqlString must already
                // end in a separator; appending to "Q" with no trailing space gives "QWHERE
                // [NOB_BottomCoverSize2]".
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_BottomCoverSize2]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_BottomCoverSize2]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_BottomHeight, NOB_BottomHeight
        /// </summary>
        public ComparisonOperator NOB_BottomHeight
        {
            get
            {
                // The branch is re-evaluated on every read, so while m_queryType stays SelectAll
                // each column read brings its own WHERE prefix.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_BottomHeight]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_BottomHeight]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_BottomSize1, NOB_BottomSize1
        /// </summary>
        public ComparisonOperator NOB_BottomSize1
        {
            get
            {
                // Square brackets are the SQL Server delimited-identifier form, so the column name
                // is emitted as an identifier; the appended text is a fixed literal and no caller
                // value enters it here.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_BottomSize1]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_BottomSize1]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_BottomSize2, NOB_BottomSize2
        /// </summary>
        public ComparisonOperator NOB_BottomSize2
        {
            get
            {
                // The two branches differ only by the six-character prefix "WHERE "; the column
                // text [NOB_BottomSize2] is identical in both.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_BottomSize2]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_BottomSize2]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Building_REF, NOB_Building_REF
        /// </summary>
        public ComparisonOperator NOB_Building_REF
        {
            get
            {
                // Example: if m_queryType holds anything other than (int)QueryType.SelectAll and
                // m_sqlString ends with "AND ", this read yields "AND [NOB_Building_REF]".
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Building_REF]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Building_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_BuildingClass, NOB_BuildingClass
        /// </summary>
        public ComparisonOperator NOB_BuildingClass
        {
            get
            {
                // m_queryType is compared with the enum value cast to int, so the match is
                // numeric; a builder whose type was stored as a raw int equal to SelectAll takes
                // this branch too.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_BuildingClass]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_BuildingClass]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_BuildingType, NOB_BuildingType
        /// </summary>
        public ComparisonOperator NOB_BuildingType
        {
            get
            {
                // m_queryBuilder is dereferenced here before anything is appended, so an instance
                // built with a null builder throws NullReferenceException at this point and
                // produces no SQL.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_BuildingType]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_BuildingType]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Bypass, NOB_Bypass
        /// </summary>
        public ComparisonOperator NOB_Bypass
        {
            get
            {
                // Strings are immutable, so += builds a new string and stores it back into the
                // builder's field; the change is visible to every object holding the same builder.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Bypass]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Bypass]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Certifiacte, NOB_Certifiacte
        /// </summary>
        public ComparisonOperator NOB_Certifiacte
        {
            get
            {
                // Nothing in this class writes m_queryType, so reading this property never changes
                // which branch the next read takes; only code outside the class can switch it.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Certifiacte]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Certifiacte]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_ConstructionDate, NOB_ConstructionDate
        /// </summary>
        public ComparisonOperator NOB_ConstructionDate
        {
            get
            {
                // The getter emits only the column reference; no operator, operand or parameter
                // for it is written anywhere in this class.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_ConstructionDate]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_ConstructionDate]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Cover_REF, NOB_Cover_REF
        /// </summary>
        public ComparisonOperator NOB_Cover_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Cover_REF]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Cover_REF]";
                // Example: m_sqlString "S " under SelectAll has become "S WHERE [NOB_Cover_REF]"
                // by this line, and the builder carrying that text is what the operator receives.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_DataState, NOB_DataState
        /// </summary>
        public ComparisonOperator NOB_DataState
        {
            get
            {
                // Because every getter shares one builder, the order in which columns are read is
                // the order their names appear in m_sqlString.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_DataState]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_DataState]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Deleted, NOB_Deleted
        /// </summary>
        public ComparisonOperator NOB_Deleted
        {
            get
            {
                // Reading only to discard the result, as in var _ = q.NOB_Deleted;, still appends
                // the column; leaving the returned operator unused does not undo the append.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Deleted]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Deleted]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Entry_REF, NOB_Entry_REF
        /// </summary>
        public ComparisonOperator NOB_Entry_REF
        {
            get
            {
                // += is a separate read and write of m_sqlString with no locking here, so this
                // getter requires that one thread at a time uses a given builder; two simultaneous
                // appends can lose one.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Entry_REF]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Entry_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Foreign_REF, NOB_Foreign_REF
        /// </summary>
        public ComparisonOperator NOB_Foreign_REF
        {
            get
            {
                // Example: with m_queryType not SelectAll and m_sqlString ending in "OR ", this
                // read gives "OR [NOB_Foreign_REF]".
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Foreign_REF]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Foreign_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Function, NOB_Function
        /// </summary>
        public ComparisonOperator NOB_Function
        {
            // The SelectAll test runs when the property is read, not when QNODBLDG is constructed,
            // so one instance follows later changes to the builder's m_queryType.
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Function]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Function]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_InflowHeight, NOB_InflowHeight
        /// </summary>
        public ComparisonOperator NOB_InflowHeight
        {
            get
            {
                // Example: reading NOB_InflowHeight and then NOB_OutflowHeight with m_queryType
                // left at SelectAll appends "WHERE [NOB_InflowHeight]" and then "WHERE
                // [NOB_OutflowHeight]", since each getter repeats the test.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_InflowHeight]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_InflowHeight]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_InletBranches, NOB_InletBranches
        /// </summary>
        public ComparisonOperator NOB_InletBranches
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_InletBranches]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_InletBranches]";
                // Returning a new operator instead of a cached one keeps this class free of
                // per-read state; the builder is the only object the reads share.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_InletLists, NOB_InletLists
        /// </summary>
        public ComparisonOperator NOB_InletLists
        {
            get
            {
                // Example: under SelectAll, "SELECT x " becomes "SELECT x WHERE [NOB_InletLists]";
                // no FROM clause or table name is added by this getter.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_InletLists]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_InletLists]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_InventoryNumber, NOB_InventoryNumber
        /// </summary>
        public ComparisonOperator NOB_InventoryNumber
        {
            get
            {
                // Example: with a non-SelectAll type and m_sqlString "(", the result is
                // "([NOB_InventoryNumber]", showing that the getter adds no spacing of its own.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_InventoryNumber]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_InventoryNumber]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Key, NOB_Key
        /// </summary>
        public ComparisonOperator NOB_Key
        {
            get
            {
                // [NOB_Key] is 9 characters, so this read lengthens m_sqlString by 9, or by 15
                // when the six-character "WHERE " prefix is added under SelectAll.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Key]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Key]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Manufacturer_REF, NOB_Manufacturer_REF
        /// </summary>
        public ComparisonOperator NOB_Manufacturer_REF
        {
            get
            {
                // Example: after a non-SelectAll read of NOB_Key, reading this property appends
                // "[NOB_Manufacturer_REF]" directly after "[NOB_Key]" unless something in between
                // added a separator.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Manufacturer_REF]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Manufacturer_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Material, NOB_Material
        /// </summary>
        public ComparisonOperator NOB_Material
        {
            get
            {
                // If the builder's type is switched to SelectAll between two reads, the later read
                // gets the WHERE prefix while the earlier one did not.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Material]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Material]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Memo, NOB_Memo
        /// </summary>
        public ComparisonOperator NOB_Memo
        {
            get
            {
                // [NOB_Memo] adds 10 characters, or 16 with the WHERE prefix.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Memo]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Memo]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Node_FK, NOB_Node_FK
        /// </summary>
        public ComparisonOperator NOB_Node_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Node_FK]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Node_FK]";
                return new ComparisonOperator(m_queryBuilder);
            }
            // Writing q.NOB_Node_FK = x runs this empty setter, so the assigned value is ignored
            // and no condition on NOB_Node_FK is added.
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Number, NOB_Number
        /// </summary>
        public ComparisonOperator NOB_Number
        {
            get
            {
                // [NOB_Number] adds 12 characters, or 18 under SelectAll.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Number]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Number]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_NumberOfCones, NOB_NumberOfCones
        /// </summary>
        public ComparisonOperator NOB_NumberOfCones
        {
            get
            {
                // This read appends [NOB_NumberOfCones], 19 characters, which differs from the
                // 12-character [NOB_Number] emitted by the neighbouring property; the closing
                // bracket keeps the two names distinct in the text.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_NumberOfCones]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_NumberOfCones]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Object, NOB_Object
        /// </summary>
        public ComparisonOperator NOB_Object
        {
            get
            {
                // [NOB_Object] adds 12 characters, or 18 under SelectAll; the following
                // NOB_ObjectType read would add 16 or 22.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Object]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Object]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_ObjectType, NOB_ObjectType
        /// </summary>
        public ComparisonOperator NOB_ObjectType
        {
            // Any code that enumerates and reads the public properties, such as a serializer or a
            // property grid, runs this and every other getter and appends each column in turn.
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_ObjectType]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_ObjectType]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_OutflowHeight, NOB_OutflowHeight
        /// </summary>
        public ComparisonOperator NOB_OutflowHeight
        {
            get
            {
                // In the two-read trace at NOB_InflowHeight, this is the getter that supplies the
                // second WHERE prefix.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_OutflowHeight]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_OutflowHeight]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_PK, NOB_PK
        /// </summary>
        public ComparisonOperator NOB_PK
        {
            get
            {
                // [NOB_PK] is the shortest name here at 8 characters, 14 with the WHERE prefix.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_PK]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_PK]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Point_REF, NOB_Point_REF
        /// </summary>
        public ComparisonOperator NOB_Point_REF
        {
            get
            {
                // Example: with a non-SelectAll type and m_sqlString "= 1 AND ", this read gives
                // "= 1 AND [NOB_Point_REF]".
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Point_REF]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Point_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Protection, NOB_Protection
        /// </summary>
        public ComparisonOperator NOB_Protection
        {
            // Reading through reflection, for example PropertyInfo.GetValue, runs this same getter
            // and appends the column exactly as direct access does.
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Protection]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Protection]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_RenewDate, NOB_RenewDate
        /// </summary>
        public ComparisonOperator NOB_RenewDate
        {
            get
            {
                // Example: SelectAll with m_sqlString "T " gives "T WHERE [NOB_RenewDate]", 23
                // characters in all.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_RenewDate]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_RenewDate]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Sealing, NOB_Sealing
        /// </summary>
        public ComparisonOperator NOB_Sealing
        {
            get
            {
                // The appended text depends only on m_queryType; the content or length of
                // m_sqlString never changes which literal is chosen.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Sealing]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Sealing]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_SensorPosition, NOB_SensorPosition
        /// </summary>
        public ComparisonOperator NOB_SensorPosition
        {
            get
            {
                // Example: a non-SelectAll read on "S " gives "S [NOB_SensorPosition]"; the same
                // read under SelectAll gives "S WHERE [NOB_SensorPosition]".
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_SensorPosition]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_SensorPosition]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_SortOrder, NOB_SortOrder
        /// </summary>
        public ComparisonOperator NOB_SortOrder
        {
            get
            {
                // NOB_SortOrder goes into the text as a filter column; this getter writes only the
                // optional WHERE and the bracketed name, never ORDER BY.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_SortOrder]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_SortOrder]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_StartupDate, NOB_StartupDate
        /// </summary>
        public ComparisonOperator NOB_StartupDate
        {
            get
            {
                // Example: under SelectAll, reading NOB_StartupDate on "Q " gives "Q WHERE
                // [NOB_StartupDate]", adding 23 characters.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_StartupDate]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_StartupDate]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Surface, NOB_Surface
        /// </summary>
        public ComparisonOperator NOB_Surface
        {
            get
            {
                // [NOB_Surface] adds 13 characters, or 19 under SelectAll.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Surface]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Surface]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_SurfaceExtra, NOB_SurfaceExtra
        /// </summary>
        public ComparisonOperator NOB_SurfaceExtra
        {
            get
            {
                // Example: reading SurfaceExtra right after Surface under a non-SelectAll type,
                // with nothing in between, makes the text run "[NOB_Surface][NOB_SurfaceExtra]".
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_SurfaceExtra]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_SurfaceExtra]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_SurfaceOther, NOB_SurfaceOther
        /// </summary>
        public ComparisonOperator NOB_SurfaceOther
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_SurfaceOther]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_SurfaceOther]";
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignments made by code that writes properties back, such as a deserializer, land
            // in this empty setter and change nothing.
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_SurfaceSensor, NOB_SurfaceSensor
        /// </summary>
        public ComparisonOperator NOB_SurfaceSensor
        {
            get
            {
                // Example: SelectAll and "Q " give "Q WHERE [NOB_SurfaceSensor]"; reading it a
                // second time without changing the type appends another "WHERE
                // [NOB_SurfaceSensor]".
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_SurfaceSensor]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_SurfaceSensor]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_SurfaceTank, NOB_SurfaceTank
        /// </summary>
        public ComparisonOperator NOB_SurfaceTank
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_SurfaceTank]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_SurfaceTank]";
                // The operator returned here holds the same builder as this QNODBLDG instance, so
                // further reads on this instance keep writing to the m_sqlString the operator also
                // holds.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_SysData, NOB_SysData
        /// </summary>
        public ComparisonOperator NOB_SysData
        {
            get
            {
                // [NOB_SysData] adds 13 characters, or 19 under SelectAll.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_SysData]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_SysData]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_TimeStamp, NOB_TimeStamp
        /// </summary>
        public ComparisonOperator NOB_TimeStamp
        {
            get
            {
                // [NOB_TimeStamp] adds 15 characters, or 21 with the WHERE prefix.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_TimeStamp]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_TopCoverHeight, NOB_TopCoverHeight
        /// </summary>
        public ComparisonOperator NOB_TopCoverHeight
        {
            get
            {
                // Example: a non-SelectAll read appends "[NOB_TopCoverHeight]", 20 characters, to
                // whatever m_sqlString holds.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_TopCoverHeight]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_TopCoverHeight]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_TopCoverSize1, NOB_TopCoverSize1
        /// </summary>
        public ComparisonOperator NOB_TopCoverSize1
        {
            get
            {
                // [NOB_TopCoverSize1] and [NOB_TopCoverSize2] are both 19 characters and differ
                // only in the digit, so reading the wrong one changes a single character of the
                // SQL.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_TopCoverSize1]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_TopCoverSize1]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_TopCoverSize2, NOB_TopCoverSize2
        /// </summary>
        public ComparisonOperator NOB_TopCoverSize2
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_TopCoverSize2]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_TopCoverSize2]";
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning a value here has no effect; to add a condition on NOB_TopCoverSize2 the
            // property has to be read.
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_TopHeight, NOB_TopHeight
        /// </summary>
        public ComparisonOperator NOB_TopHeight
        {
            get
            {
                // Example: SelectAll with "Q " gives "Q WHERE [NOB_TopHeight]", 23 characters.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_TopHeight]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_TopHeight]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_TopSize1, NOB_TopSize1
        /// </summary>
        public ComparisonOperator NOB_TopSize1
        {
            get
            {
                // Example: after "WHERE [NOB_TopHeight] = 1 AND " and with a non-SelectAll type,
                // this read appends "[NOB_TopSize1]".
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_TopSize1]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_TopSize1]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_TopSize2, NOB_TopSize2
        /// </summary>
        public ComparisonOperator NOB_TopSize2
        {
            get
            {
                // Each read runs one comparison and one append with no loop or lookup, so its cost
                // grows only with the length of m_sqlString copied by +=.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_TopSize2]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_TopSize2]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Type, NOB_Type
        /// </summary>
        public ComparisonOperator NOB_Type
        {
            get
            {
                // [NOB_Type] adds 10 characters, or 16 under SelectAll.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Type]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Type]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_Volume, NOB_Volume
        /// </summary>
        public ComparisonOperator NOB_Volume
        {
            get
            {
                // [NOB_Volume] adds 12 characters, or 18 under SelectAll; [NOB_VolumeExtra] in the
                // next property adds 17 or 23.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_Volume]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_Volume]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_VolumeExtra, NOB_VolumeExtra
        /// </summary>
        public ComparisonOperator NOB_VolumeExtra
        {
            get
            {
                // Example: a non-SelectAll type with "Q " gives "Q [NOB_VolumeExtra]".
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_VolumeExtra]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_VolumeExtra]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Create criteria selector for NOB_VolumnOther, NOB_VolumnOther
        /// </summary>
        public ComparisonOperator NOB_VolumnOther
        {
            get
            {
                // Example: SelectAll with "Q " gives "Q WHERE [NOB_VolumnOther]"; the literal uses
                // the same name as the property.
                if (m_queryBuilder.m_queryType == (int)QueryType.SelectAll)
                    m_queryBuilder.m_sqlString += "WHERE [NOB_VolumnOther]";
                else
                    m_queryBuilder.m_sqlString += "[NOB_VolumnOther]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
