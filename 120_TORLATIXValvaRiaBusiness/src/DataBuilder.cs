/*
 * Builds SQL text piece by piece: each of the three classes holds a shared QueryBuilder, and
 * reading any of its properties appends one table-qualified column name and a space to that
 * builder's m_sqlString. The getter then returns a new ComparisonOperator over the same builder,
 * so a caller chains a column read with the next step on that object, and all of it lands in one
 * string. QCPX names columns of sewerfileprofilexxreal, QCT those of profileTab and QLC those of
 * sewerfile. Because the text is built by side effect, the order in which properties are read is
 * the order of the columns in the SQL, and every read appends again.
 */
#region Using Directives

using TORLATIX.ValvaRia.Business;

#endregion

namespace TORLATIX.ValvaRia.Business
{
    #region QCPX - Query_ComparisonOperator_ProfilexxReal

    /// <summary>
    /// Column selector for the sewerfileprofilexxreal table; it keeps no text of its own and writes
    /// only into the builder passed to the constructor.
    /// </summary>
    public class QCPX
    {
        #region Fields

        /// <summary>
        /// Value of m_queryType that every getter tests; QCT and QLC each declare their own copy of
        /// the same constant.
        /// </summary>
        private const int TYPE_SQLQUERY_ParentChild = 2;

        /// <summary>
        /// Shared, not owned: this is the builder passed in, so appends made here are seen by every
        /// other object holding the same builder.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        #endregion //Fields

        #region CTor

        /// <summary>
        /// The builder is stored without a null check; with null, the first property read throws
        /// NullReferenceException when it reads m_queryType.
        /// </summary>
        public QCPX(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        #endregion //CTor

        #region Properties

        /// <summary>
        /// Reading this property changes the query: if m_sqlString is "WHERE ", it becomes "WHERE
        /// sewerfileprofilexxreal.CATALOG_FK " and a ComparisonOperator over the same builder is
        /// returned.
        /// </summary>
        public ComparisonOperator CPX_Catalog_FK
        {
            get
            {
                // Both branches append identical text, so the column name is written whatever
                // m_queryType holds.
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.CATALOG_FK ";
                else
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.CATALOG_FK ";

                // A fresh ComparisonOperator is created on each read; it is given this builder, so
                // the chain keeps working on the same m_sqlString.
                return new ComparisonOperator(m_queryBuilder);
            }

            // The setter ignores its value; assigning to the property leaves the query text
            // unchanged.
            set
            {
            }
        }

        /// <summary>
        /// Reading it twice appends the column twice, giving "sewerfileprofilexxreal.DELETED
        /// sewerfileprofilexxreal.DELETED ", so a debugger watch or a repeated access also alters
        /// the query.
        /// </summary>
        public ComparisonOperator CPX_Deleted
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.DELETED ";
                else
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.DELETED ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// The trailing space in "sewerfileprofilexxreal.ISSTART " keeps the next appended token
        /// from running into the column name.
        /// </summary>
        public ComparisonOperator CPX_IsStart
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.ISSTART ";
                else
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.ISSTART ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// The property name and the appended column, ISWINCAN, differ; anything that inspects the
        /// SQL text sees ISWINCAN.
        /// </summary>
        public ComparisonOperator CPX_IsValvaRia
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.ISWINCAN ";
                else
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.ISWINCAN ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// The qualified name is fixed text, so the finished query must have sewerfileprofilexxreal
        /// in scope, through FROM or a join, for this column to resolve.
        /// </summary>
        public ComparisonOperator CPX_PK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.PK ";
                else
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.PK ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// Appends PROFILE_FK qualified by sewerfileprofilexxreal; QLC.LC_Profile_FK writes the
        /// same column name qualified by sewerfile, so the two are not interchangeable.
        /// </summary>
        public ComparisonOperator CPX_Profile_FK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.PROFILE_FK ";
                else
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.PROFILE_FK ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator CPX_SysData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.SYSDATA ";
                else
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.SYSDATA ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// Like the other getters, it appends unconditionally and never checks what m_sqlString
        /// already ends with.
        /// </summary>
        public ComparisonOperator CPX_TimeStamp
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.TIMESTAMP ";
                else
                    m_queryBuilder.m_sqlString += "sewerfileprofilexxreal.TIMESTAMP ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        #endregion //Properties
    }

    #endregion QCPX - Query_ComparisonOperator_ProfilexxReal

    #region QCT - Query_ComparisonOperator_ProfileTab

    /// <summary>
    /// Column selector for profileTab, built the same way as QCPX: a shared builder, an append on
    /// each read, and a ComparisonOperator returned.
    /// </summary>
    public class QCT
    {
        #region Fields

        /// <summary>
        /// Private copy of the parent-child query type value; changing it here does not affect QCPX
        /// or QLC.
        /// </summary>
        private const int TYPE_SQLQUERY_ParentChild = 2;

        private QueryBuilder m_queryBuilder;

        #endregion //Fields

        #region CTor

        /// <summary>
        /// Same null rule as QCPX: nothing is checked until a getter dereferences the builder.
        /// </summary>
        public QCT(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        #endregion //CTor

        #region Properties

        /// <summary>
        /// Appends "profileTab.CATALOG_FK " and returns a ComparisonOperator that shares the
        /// builder.
        /// </summary>
        public ComparisonOperator CT_Catalog_FK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "profileTab.CATALOG_FK ";
                else
                    m_queryBuilder.m_sqlString += "profileTab.CATALOG_FK ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// With m_sqlString "SELECT * FROM profileTab WHERE ", reading CT_Code leaves "SELECT *
        /// FROM profileTab WHERE profileTab.CODE ".
        /// </summary>
        public ComparisonOperator CT_Code
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "profileTab.CODE ";
                else
                    m_queryBuilder.m_sqlString += "profileTab.CODE ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator CT_Deleted
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "profileTab.DELETED ";
                else
                    m_queryBuilder.m_sqlString += "profileTab.DELETED ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator CT_Description
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "profileTab.DESCRIPTION ";
                else
                    m_queryBuilder.m_sqlString += "profileTab.DESCRIPTION ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator CT_Icon_ID
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "profileTab.ICON_ID ";
                else
                    m_queryBuilder.m_sqlString += "profileTab.ICON_ID ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// The column name is appended exactly as written, without any quoting around LEVEL.
        /// </summary>
        public ComparisonOperator CT_Level
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "profileTab.LEVEL ";
                else
                    m_queryBuilder.m_sqlString += "profileTab.LEVEL ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator CT_PK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "profileTab.PK ";
                else
                    m_queryBuilder.m_sqlString += "profileTab.PK ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// Appends "profileTab.SORTORDER "; where it lands depends only on what was appended
        /// before, so it serves in a WHERE or an ORDER BY clause alike.
        /// </summary>
        public ComparisonOperator CT_SortOrder
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "profileTab.SORTORDER ";
                else
                    m_queryBuilder.m_sqlString += "profileTab.SORTORDER ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator CT_SysData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "profileTab.SYSDATA ";
                else
                    m_queryBuilder.m_sqlString += "profileTab.SYSDATA ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator CT_TimeStamp
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "profileTab.TIMESTAMP ";
                else
                    m_queryBuilder.m_sqlString += "profileTab.TIMESTAMP ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// Appends TYPEFLAG, the same column name that QLC.LC_TypeFlags writes for sewerfile.
        /// </summary>
        public ComparisonOperator CT_TypeFlag
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "profileTab.TYPEFLAG ";
                else
                    m_queryBuilder.m_sqlString += "profileTab.TYPEFLAG ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        #endregion //Properties
    }

    #endregion QCT - Query_ComparisonOperator_ProfileTab

    #region QLC - Query_LogicalConnector

    /// <summary>
    /// Column selector for sewerfile; it is a separate type with its own builder reference, so
    /// QCPX, QCT and QLC objects can wrap one builder at once and interleave columns of all three
    /// tables in the same string.
    /// </summary>
    public class QLC
    {
        #region Fields

        private const int TYPE_SQLQUERY_ParentChild = 2;

        private QueryBuilder m_queryBuilder;

        #endregion //Fields

        #region CTor

        /// <summary>
        /// Stores the given builder as is; a null builder fails only on the first property read.
        /// </summary>
        public QLC(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        #endregion //CTor

        #region Properties

        /// <summary>
        /// With m_sqlString "WHERE ", reading LC_Caption leaves "WHERE sewerfile.CAPTION " and
        /// returns a ComparisonOperator over that builder.
        /// </summary>
        public ComparisonOperator LC_Caption
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfile.CAPTION ";
                else
                    m_queryBuilder.m_sqlString += "sewerfile.CAPTION ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator LC_Class_ID
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfile.CLASS_ID ";
                else
                    m_queryBuilder.m_sqlString += "sewerfile.CLASS_ID ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator LC_Deleted
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfile.DELETED ";
                else
                    m_queryBuilder.m_sqlString += "sewerfile.DELETED ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator LC_FileName
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfile.FILENAME ";
                else
                    m_queryBuilder.m_sqlString += "sewerfile.FILENAME ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator LC_Icon_ID
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfile.ICON_ID ";
                else
                    m_queryBuilder.m_sqlString += "sewerfile.ICON_ID ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator LC_PK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfile.PK ";
                else
                    m_queryBuilder.m_sqlString += "sewerfile.PK ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator LC_Profile_FK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfile.PROFILE_FK ";
                else
                    m_queryBuilder.m_sqlString += "sewerfile.PROFILE_FK ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// Appends "sewerfile.RANGE " verbatim, with no quoting around the column name.
        /// </summary>
        public ComparisonOperator LC_Range
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfile.RANGE ";
                else
                    m_queryBuilder.m_sqlString += "sewerfile.RANGE ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator LC_SortOrder
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfile.SORTORDER ";
                else
                    m_queryBuilder.m_sqlString += "sewerfile.SORTORDER ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator LC_SysData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfile.SYSDATA ";
                else
                    m_queryBuilder.m_sqlString += "sewerfile.SYSDATA ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator LC_TimeStamp
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfile.TIMESTAMP ";
                else
                    m_queryBuilder.m_sqlString += "sewerfile.TIMESTAMP ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        /// <summary>
        /// The property is named TypeFlags, but the appended column is the singular TYPEFLAG.
        /// </summary>
        public ComparisonOperator LC_TypeFlags
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == TYPE_SQLQUERY_ParentChild)
                    m_queryBuilder.m_sqlString += "sewerfile.TYPEFLAG ";
                else
                    m_queryBuilder.m_sqlString += "sewerfile.TYPEFLAG ";

                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        #endregion //Properties
    }

    #endregion QLC - Query_LogicalConnector
}
