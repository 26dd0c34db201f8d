/*
 * Builds column references for a query string held by a shared QueryBuilder. Each of the three
 * classes wraps one builder. Each property getter appends one column name to the builder's
 * m_sqlString and returns a new ComparisonOperator on the same builder, so a caller can chain a
 * column and its comparison into one growing string. When the builder's m_queryType is 2, the name
 * appended is a tblFitCueActions column. Otherwise it is a name prefixed with CATTRASH, PRCLX or
 * PRPT. Reading a property is itself the action, so the order of reads sets the order of text in
 * the SQL.
 */
using TORLATIX.ValvaRia.Data;
using System.Data.SqlServerCe;
using System.Xml.Serialization;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Business
    {
    /// <summary>
    /// Column accessors whose non-type-2 names all start with "CATTRASH."; each getter is an
    /// append-and-chain step on the wrapped builder rather than a plain value read.
    /// </summary>
    public class QCATTRASH
        {
        /// <summary>
        /// Held by reference and never replaced, so every append made by a getter lands in the same
        /// builder the caller passed in and later reads from.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Stores qb as given with no null check; a null qb only fails later, with a
        /// NullReferenceException on the first property read that dereferences m_queryBuilder.
        /// </summary>
        public QCATTRASH (QueryBuilder qb)
            {
            this.m_queryBuilder = qb;
            }

        public ComparisonOperator T_Memo
            {
            get
                {
                // Only the exact value 2 selects the tblFitCueActions name; any other value,
                // including 0 or a negative, takes the else branch.
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    // The name is appended with no space or separator, so the caller must put any
                    // whitespace or keyword before the read. For example, "WHERE " followed by
                    // reading T_Memo with query type 2 gives "WHERE tblFitCueActions.Memo".
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.Memo";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "CATTRASH.T_Memo";
                    }
                // The new ComparisonOperator is bound to the same builder, so whatever it appends
                // follows this column name directly in m_sqlString.
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// With query type 2 this appends tblFitCueActions.ActionID, not a column named PK. With
        /// any other type it appends CATTRASH.T_PK. Reading it twice appends twice, e.g.
        /// "CATTRASH.T_PKCATTRASH.T_PK".
        /// </summary>
        public ComparisonOperator T_PK
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.ActionID";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "CATTRASH.T_PK";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Here the type-2 column keeps the same suffix as the property,
        /// tblFitCueActions.Record_REF.
        /// </summary>
        public ComparisonOperator T_Record_REF
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.Record_REF";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "CATTRASH.T_Record_REF";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Like T_Record_REF, the type-2 name keeps the suffix: tblFitCueActions.Reference_REF.
        /// </summary>
        public ComparisonOperator T_Reference_REF
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.Reference_REF";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "CATTRASH.T_Reference_REF";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        public ComparisonOperator T_State
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.State";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "CATTRASH.T_State";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// In type 2 this appends tblFitCueActions.SysData, the same text that CLX_SysData and
        /// PT_SysData append, so those three reads cannot be told apart in the resulting string.
        /// </summary>
        public ComparisonOperator T_SysData
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.SysData";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "CATTRASH.T_SysData";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        public ComparisonOperator T_TableDir_REF
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.TableDir_REF";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "CATTRASH.T_TableDir_REF";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// In type 2 this appends tblFitCueActions.TimeStamp, the same column CLX_TimeStamp and
        /// PT_TimeStamp use.
        /// </summary>
        public ComparisonOperator T_TimeStamp
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.TimeStamp";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "CATTRASH.T_TimeStamp";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// The type-2 column name differs from the property suffix. Reading T_Type appends
        /// tblFitCueActions.TypeOfQuery, while other query types get CATTRASH.T_Type.
        /// </summary>
        public ComparisonOperator T_Type
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.TypeOfQuery";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "CATTRASH.T_Type";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// With query type 2 this appends tblFitCueActions.UndoDetail; otherwise it appends
        /// CATTRASH.T_UndoPoint.
        /// </summary>
        public ComparisonOperator T_UndoPoint
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.UndoDetail";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "CATTRASH.T_UndoPoint";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 maps this to tblFitCueActions.UserNr.
        /// </summary>
        public ComparisonOperator T_User
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.UserNr";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "CATTRASH.T_User";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// The type-2 string uses a lowercase column, tblFitCueActions.workstation, and is appended
        /// exactly as written.
        /// </summary>
        public ComparisonOperator T_Workstation
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.workstation";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "CATTRASH.T_Workstation";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }
        }

    /// <summary>
    /// Same append-and-chain pattern as QCATTRASH. For query types other than 2, every name gets
    /// the "PRCLX." prefix.
    /// </summary>
    public class QCLX
        {
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Keeps the caller's builder so getters on this object and on other wrappers of the same
        /// builder all extend one string.
        /// </summary>
        public QCLX (QueryBuilder qb)
            {
            this.m_queryBuilder = qb;
            }

        /// <summary>
        /// Type 2 appends tblFitCueActions.BaseRecordsCatalogCode_FK. Other types append
        /// PRCLX.CLX_BaseCode_FK.
        /// </summary>
        public ComparisonOperator CLX_BaseCode_FK
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.BaseRecordsCatalogCode_FK";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRCLX.CLX_BaseCode_FK";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// In type 2 the column is tblFitCueActions.ExtensionRecordsCatalogCode_FK.
        /// </summary>
        public ComparisonOperator CLX_CharExt_FK
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.ExtensionRecordsCatalogCode_FK";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRCLX.CLX_CharExt_FK";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 maps this to tblFitCueActions.ColumnsCatalogCode_FK.
        /// </summary>
        public ComparisonOperator CLX_Column_FK
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.ColumnsCatalogCode_FK";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRCLX.CLX_Column_FK";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// With query type 2 this appends tblFitCueActions.IsInvalid, whereas PT_Deleted appends
        /// IsInvalidEditor.
        /// </summary>
        public ComparisonOperator CLX_Deleted
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.IsInvalid";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRCLX.CLX_Deleted";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 maps this to tblFitCueActions.ValueContainsWrite.
        /// </summary>
        public ComparisonOperator CLX_Include
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.ValueContainsWrite";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRCLX.CLX_Include";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 maps this to tblFitCueActions.ListsCatalogCode_FK.
        /// </summary>
        public ComparisonOperator CLX_List_FK
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.ListsCatalogCode_FK";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRCLX.CLX_List_FK";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// With query type 2 this appends tblFitCueActions.Editor; any other type appends
        /// PRCLX.CLX_PK.
        /// </summary>
        public ComparisonOperator CLX_PK
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.Editor";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRCLX.CLX_PK";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 appends tblFitCueActions.Section for this property.
        /// </summary>
        public ComparisonOperator CLX_SortOrder
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.Section";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRCLX.CLX_SortOrder";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 yields tblFitCueActions.SysData, identical to the text from T_SysData and
        /// PT_SysData.
        /// </summary>
        public ComparisonOperator CLX_SysData
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.SysData";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRCLX.CLX_SysData";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 yields tblFitCueActions.TimeStamp, shared with the other two TimeStamp
        /// properties.
        /// </summary>
        public ComparisonOperator CLX_TimeStamp
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.TimeStamp";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRCLX.CLX_TimeStamp";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }
        }


    /// <summary>
    /// Third wrapper with the same append-and-chain behaviour. For query types other than 2, every
    /// name gets the "PRPT." prefix.
    /// </summary>
    public class QPT
        {
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Stores the builder reference; the object keeps no other state, so many wrappers can
        /// share one builder.
        /// </summary>
        public QPT (QueryBuilder qb)
            {
            this.m_queryBuilder = qb;
            }

        /// <summary>
        /// With query type 2 this appends tblFitCueActions.EditorListsCatalog_FK; otherwise it
        /// appends PRPT.PT_Catalog_FK.
        /// </summary>
        public ComparisonOperator PT_Catalog_FK
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.EditorListsCatalog_FK";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRPT.PT_Catalog_FK";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 maps this to tblFitCueActions.IsInvalidEditor, a different column from the
        /// IsInvalid used by CLX_Deleted.
        /// </summary>
        public ComparisonOperator PT_Deleted
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.IsInvalidEditor";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRPT.PT_Deleted";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 keeps the suffix: tblFitCueActions.Description.
        /// </summary>
        public ComparisonOperator PT_Description
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.Description";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRPT.PT_Description";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 keeps the suffix: tblFitCueActions.Icon_ID.
        /// </summary>
        public ComparisonOperator PT_Icon_ID
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.Icon_ID";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRPT.PT_Icon_ID";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// With query type 2 this appends tblFitCueActions.Document_FK; otherwise it appends
        /// PRPT.PT_PK.
        /// </summary>
        public ComparisonOperator PT_PK
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.Document_FK";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRPT.PT_PK";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 maps this to tblFitCueActions.Direction.
        /// </summary>
        public ComparisonOperator PT_SortOrder
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.Direction";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRPT.PT_SortOrder";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 yields tblFitCueActions.SysData, the same text as T_SysData and CLX_SysData.
        /// </summary>
        public ComparisonOperator PT_SysData
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.SysData";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRPT.PT_SysData";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// Type 2 yields tblFitCueActions.TimeStamp, matching the other TimeStamp accessors.
        /// </summary>
        public ComparisonOperator PT_TimeStamp
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.TimeStamp";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRPT.PT_TimeStamp";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }


        /// <summary>
        /// With query type 2 this appends tblFitCueActions.ListOrRecord; other types append
        /// PRPT.PT_TypeFlag. As with every getter here, the name goes straight onto m_sqlString
        /// before the ComparisonOperator is returned.
        /// </summary>
        public ComparisonOperator PT_TypeFlag
            {
            get
                {
                if (this.m_queryBuilder.m_queryType == 2)
                    {
                    this.m_queryBuilder.m_sqlString += "tblFitCueActions.ListOrRecord";
                    }
                else
                    {
                    this.m_queryBuilder.m_sqlString += "PRPT.PT_TypeFlag";
                    }
                return new ComparisonOperator (this.m_queryBuilder);
                }
            set
                {
                }
            }
        }
    }
