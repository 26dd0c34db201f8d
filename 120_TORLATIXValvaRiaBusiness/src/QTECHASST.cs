/*
 * Supplies the column names of the TEA table to a fluent query builder, one property per column.
 * Reading a property appends that column's name to the shared QueryBuilder's m_sqlString and
 * returns a new ComparisonOperator bound to the same builder, so the caller continues the
 * expression on the returned object. The name is written as TEA_Column when the builder's
 * m_queryType equals 2, and as TEA.Column for any other value. Because the text grows on every
 * get, the order in which properties are read is the order their names appear in the SQL, and
 * reading a property twice writes its name twice.
 */
using TORLATIX.ValvaRia.Data;


namespace TORLATIX.ValvaRia.Business
{
    #region Query definition class

    /// <summary>
    /// Holds no SQL text of its own. All output goes into the builder passed to the constructor, so
    /// several QTECHASST instances created over one builder write into the same string.
    /// </summary>
    public class QTECHASST
    {

        /// <summary>
        /// The builder whose m_queryType every getter reads and whose m_sqlString every getter
        /// extends. It stays null until the constructor runs, and with a null builder every getter
        /// throws NullReferenceException at the m_queryType check.
        /// </summary>
        QueryBuilder m_queryBuilder = null;


        /// <summary>
        /// Stores the reference without validating it. Later changes the caller makes to the
        /// builder, such as to m_queryType, take effect on the next property read.
        /// </summary>
        public QTECHASST(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }


        /// <summary>
        /// Column accessor for DefTemplate_REF. Reading it is what emits SQL text, so it must be
        /// read at the point where the column name belongs, before the comparison is written.
        /// </summary>
        public ComparisonOperator TEA_DefTemplate_REF
        {
            get
            {
                // Only the exact value 2 selects the underscore form. A value of 0, 1, 3 or any
                // negative number falls to the dotted form. Nothing is added before or after the
                // name, so any space or keyword between it and earlier text must already be in
                // m_sqlString.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_DefTemplate_REF";
                else
                    m_queryBuilder.m_sqlString += "TEA.DefTemplate_REF";
                // A new ComparisonOperator is created on each read and is given the same builder.
                // The comparison it writes therefore follows directly after the column name that
                // was just appended.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_Deleted
        {
            get
            {
                // With m_queryType 2 and m_sqlString ending in "AND ", this read leaves "... AND
                // TEA_Deleted". With m_queryType 1 it leaves "... AND TEA.Deleted".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_Deleted";
                else
                    m_queryBuilder.m_sqlString += "TEA.Deleted";
                // The name is appended before this return, so discarding the returned operator
                // still leaves the column name in m_sqlString.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        /// <summary>
        /// Reading this property changes the query text, so evaluating it anywhere, including a
        /// debugger watch that calls getters, appends TEA_Discount or TEA.Discount to m_sqlString.
        /// </summary>
        public ComparisonOperator TEA_Discount
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_Discount";
                else
                    m_queryBuilder.m_sqlString += "TEA.Discount";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_DispoMemo
        {
            get
            {
                // Starting from an empty m_sqlString, a type-2 builder holds exactly
                // "TEA_DispoMemo" after this branch, and any other type holds "TEA.DispoMemo".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_DispoMemo";
                else
                    m_queryBuilder.m_sqlString += "TEA.DispoMemo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_DrainageType
        {
            get
            {
                // Both spellings name the same DrainageType column. Only the separator between the
                // TEA prefix and the column differs by query type.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_DrainageType";
                else
                    m_queryBuilder.m_sqlString += "TEA.DrainageType";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_ExistMap
        {
            get
            {
                // Names are joined with no separator. On a non-2 builder, reading this property
                // and then TEA_FloodArea with no operator between them yields
                // "TEA.ExistMapTEA.FloodArea".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_ExistMap";
                else
                    m_queryBuilder.m_sqlString += "TEA.ExistMap";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_FloodArea
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_FloodArea";
                else
                    m_queryBuilder.m_sqlString += "TEA.FloodArea";
                // The ComparisonOperator returned here is the object on which a FloodArea
                // condition continues. The QTECHASST instance itself is not returned, so a second
                // column has to be read from the instance again.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_Foreign_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_Foreign_REF";
                else
                    m_queryBuilder.m_sqlString += "TEA.Foreign_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_FunctionMask
        {
            get
            {
                // This getter only writes the FunctionMask name. Nothing here constrains the value
                // that is later compared with it.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_FunctionMask";
                else
                    m_queryBuilder.m_sqlString += "TEA.FunctionMask";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_GEOName
        {
            get
            {
                // Both forms add 11 characters to m_sqlString ("TEA.GEOName" or "TEA_GEOName"), so
                // the query type changes the text but not its length.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_GEOName";
                else
                    m_queryBuilder.m_sqlString += "TEA.GEOName";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_GEOObject
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_GEOObject";
                else
                    m_queryBuilder.m_sqlString += "TEA.GEOObject";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_GEOSoftware
        {
            get
            {
                // Same two-way choice as the other columns. For a type-2 builder the text becomes
                // "TEA_GEOSoftware"; for any other type it becomes "TEA.GEOSoftware".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_GEOSoftware";
                else
                    m_queryBuilder.m_sqlString += "TEA.GEOSoftware";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_GEOType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_GEOType";
                else
                    m_queryBuilder.m_sqlString += "TEA.GEOType";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_GroundWater
        {
            get
            {
                // GroundWater follows the same pattern. The m_queryType value is read afresh on
                // each access rather than fixed at construction.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_GroundWater";
                else
                    m_queryBuilder.m_sqlString += "TEA.GroundWater";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_HazardSubstance
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_HazardSubstance";
                else
                    m_queryBuilder.m_sqlString += "TEA.HazardSubstance";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_IsDefault
        {
            get
            {
                // With m_queryType 2 and m_sqlString ending in "WHERE ", this read leaves "...
                // WHERE TEA_IsDefault". Any other value leaves "... WHERE TEA.IsDefault".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_IsDefault";
                else
                    m_queryBuilder.m_sqlString += "TEA.IsDefault";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_LISA_GUID
        {
            get
            {
                // Only the separator after TEA changes with query type. Type 2 gives
                // "TEA_LISA_GUID" and other types give "TEA.LISA_GUID". The underscore inside
                // LISA_GUID belongs to the column name in both forms.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_LISA_GUID";
                else
                    m_queryBuilder.m_sqlString += "TEA.LISA_GUID";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_Location_REF
        {
            get
            {
                // As with LISA_GUID, the "_REF" suffix is part of the column name. Type 2 produces
                // "TEA_Location_REF" and other types produce "TEA.Location_REF".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_Location_REF";
                else
                    m_queryBuilder.m_sqlString += "TEA.Location_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_MailDate
        {
            get
            {
                // Writes only the MailDate name. Any formatting of a date operand is not done in
                // this getter.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_MailDate";
                else
                    m_queryBuilder.m_sqlString += "TEA.MailDate";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_MailLevel
        {
            get
            {
                // After this read on a type-2 builder, m_sqlString ends in "TEA_MailLevel". The
                // returned operator then adds its comparison text after it.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_MailLevel";
                else
                    m_queryBuilder.m_sqlString += "TEA.MailLevel";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_MailMerge
        {
            get
            {
                // Reading MailMerge and MailLevel in sequence writes both names in read order, as
                // "TEA.MailLevelTEA.MailMerge" on a non-2 builder.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_MailMerge";
                else
                    m_queryBuilder.m_sqlString += "TEA.MailMerge";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_Memo
        {
            get
            {
                // On a non-2 builder this appends the eight characters "TEA.Memo".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_Memo";
                else
                    m_queryBuilder.m_sqlString += "TEA.Memo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_ObjectKey
        {
            get
            {
                // If m_queryType changes between two reads, names already written keep their form.
                // For example, TEA.Memo read under type 1 stays dotted even after a switch to 2
                // makes this read write TEA_ObjectKey.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_ObjectKey";
                else
                    m_queryBuilder.m_sqlString += "TEA.ObjectKey";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_ObjectType
        {
            get
            {
                // ObjectType and OldObjectType are written as separate names. Reading this one
                // never also writes the other.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_ObjectType";
                else
                    m_queryBuilder.m_sqlString += "TEA.ObjectType";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_OldObjectType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_OldObjectType";
                else
                    m_queryBuilder.m_sqlString += "TEA.OldObjectType";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_Order_ID
        {
            get
            {
                // The "_ID" suffix is part of the column name. Type 2 gives "TEA_Order_ID" and
                // other types give "TEA.Order_ID".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_Order_ID";
                else
                    m_queryBuilder.m_sqlString += "TEA.Order_ID";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_OverallGrade
        {
            get
            {
                // OverallGrade follows the same two-way choice on m_queryType as every column
                // here.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_OverallGrade";
                else
                    m_queryBuilder.m_sqlString += "TEA.OverallGrade";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_OverallScore
        {
            get
            {
                // OverallScore is appended only once per read. A condition comparing it to a value
                // needs exactly one read followed by one operator call.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_OverallScore";
                else
                    m_queryBuilder.m_sqlString += "TEA.OverallScore";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_Path
        {
            get
            {
                // The Path name goes in as-is, so the query text contains "TEA.Path" or
                // "TEA_Path".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_Path";
                else
                    m_queryBuilder.m_sqlString += "TEA.Path";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_PK
        {
            get
            {
                // Reading TEA_PK a second time in one expression writes the name again, because
                // each read is one append.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_PK";
                else
                    m_queryBuilder.m_sqlString += "TEA.PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_PolygonType
        {
            get
            {
                // For PolygonType the behaviour matches the other columns. The builder must
                // already be set, or the m_queryType check throws.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_PolygonType";
                else
                    m_queryBuilder.m_sqlString += "TEA.PolygonType";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_ProtectionArea
        {
            get
            {
                // On a type-2 builder, m_sqlString ends in "TEA_ProtectionArea" after this read.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_ProtectionArea";
                else
                    m_queryBuilder.m_sqlString += "TEA.ProtectionArea";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_RehabType
        {
            get
            {
                // RehabType is written in the dotted form for every m_queryType other than 2.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_RehabType";
                else
                    m_queryBuilder.m_sqlString += "TEA.RehabType";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_ReqXYAccuracy
        {
            get
            {
                // ReqXYAccuracy and ReqZAccuracy are separate names. Each is written only by its
                // own getter.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_ReqXYAccuracy";
                else
                    m_queryBuilder.m_sqlString += "TEA.ReqXYAccuracy";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_ReqZAccuracy
        {
            get
            {
                // On a non-2 builder this appends "TEA.ReqZAccuracy" with no surrounding space.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_ReqZAccuracy";
                else
                    m_queryBuilder.m_sqlString += "TEA.ReqZAccuracy";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_Responsible1_REF
        {
            get
            {
                // The digit in Responsible1_REF belongs to the column name. Type 2 gives
                // "TEA_Responsible1_REF" and other types give "TEA.Responsible1_REF".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_Responsible1_REF";
                else
                    m_queryBuilder.m_sqlString += "TEA.Responsible1_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_Responsible2_REF
        {
            get
            {
                // Same pattern as Responsible1_REF, writing "TEA_Responsible2_REF" or
                // "TEA.Responsible2_REF".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_Responsible2_REF";
                else
                    m_queryBuilder.m_sqlString += "TEA.Responsible2_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_Shape_WKT
        {
            get
            {
                // The underscore in Shape_WKT appears in both forms. Type 2 yields "TEA_Shape_WKT"
                // and any other type yields "TEA.Shape_WKT".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_Shape_WKT";
                else
                    m_queryBuilder.m_sqlString += "TEA.Shape_WKT";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_SoilType
        {
            get
            {
                // The SoilType name is appended directly after whatever text m_sqlString already
                // holds.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_SoilType";
                else
                    m_queryBuilder.m_sqlString += "TEA.SoilType";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_SortOrder
        {
            get
            {
                // Because this getter writes into the same shared string, reading SortOrder places
                // its name wherever the builder's text currently ends, which need not be a sorting
                // clause.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_SortOrder";
                else
                    m_queryBuilder.m_sqlString += "TEA.SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_State
        {
            get
            {
                // On a type-2 builder, an m_sqlString of "x " becomes "x TEA_State". Otherwise it
                // becomes "x TEA.State".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_State";
                else
                    m_queryBuilder.m_sqlString += "TEA.State";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_SubObject1
        {
            get
            {
                // SubObject1 and SubObject2 differ only by their digit. Each getter writes only
                // its own name.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_SubObject1";
                else
                    m_queryBuilder.m_sqlString += "TEA.SubObject1";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_SubObject2
        {
            get
            {
                // On a non-2 builder this appends "TEA.SubObject2".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_SubObject2";
                else
                    m_queryBuilder.m_sqlString += "TEA.SubObject2";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_SysData
        {
            get
            {
                // SysData follows the same underscore or dot choice as the other getters.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_SysData";
                else
                    m_queryBuilder.m_sqlString += "TEA.SysData";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_TechAsst_REF
        {
            get
            {
                // The TechAsst_REF name keeps its own underscore. Only the separator after TEA
                // changes, giving "TEA_TechAsst_REF" or "TEA.TechAsst_REF".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_TechAsst_REF";
                else
                    m_queryBuilder.m_sqlString += "TEA.TechAsst_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_TimeStamp
        {
            get
            {
                // TimeStamp is written as a plain column name in either form, "TEA_TimeStamp" or
                // "TEA.TimeStamp".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "TEA.TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_VVSNumber
        {
            get
            {
                // The VVSNumber name is appended unchanged after the TEA prefix and separator.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_VVSNumber";
                else
                    m_queryBuilder.m_sqlString += "TEA.VVSNumber";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_WasteWaterType
        {
            get
            {
                // On a type-2 builder, m_sqlString ends in "TEA_WasteWaterType" after this read.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_WasteWaterType";
                else
                    m_queryBuilder.m_sqlString += "TEA.WasteWaterType";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }


        public ComparisonOperator TEA_YearOfConstruction
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "TEA_YearOfConstruction";
                else
                    m_queryBuilder.m_sqlString += "TEA.YearOfConstruction";
                // As with the other getters, the returned object is the handle for continuing the
                // expression. The builder already contains "TEA.YearOfConstruction" or
                // "TEA_YearOfConstruction" at this point.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
    #endregion
}
