/*
 * Builds pieces of a SQL string by letting callers name PROGVIEW columns through properties that
 * write into one shared QueryBuilder. Each property getter appends a column name to the builder's
 * m_sqlString and then returns a ComparisonOperator wrapping that same builder, so the caller can
 * continue the expression. The name is prefixed with "PROGVIEW." when the builder's m_queryType is
 * 2 and written bare otherwise. The class's only field is the builder reference, so the text grows
 * in exactly the order properties are read, and reading a property is the action rather than a
 * lookup. The setters accept values but do nothing.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no column values of its own; each property is an accessor whose only effect is text
    /// appended to the wrapped builder, one property per PROGVIEW column name.
    /// </summary>
    public class QPROGVIEW
    {
        #region Declarations

        /// <summary>
        /// The builder shared with whoever created this object and with every ComparisonOperator
        /// the getters return; its m_queryType chooses the column form and its m_sqlString receives
        /// the names. It is set once in the constructor and never replaced.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        #endregion

        #region Constructor

        /// <summary>
        /// Keeps the given builder by reference, so text appended through this object shows up in
        /// the caller's builder too. No null check is made: with a null argument, construction
        /// succeeds and the first property read throws a NullReferenceException when it touches
        /// m_queryType.
        /// </summary>
        public QPROGVIEW(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Every property below follows the same pattern: read m_queryType, append the qualified or
        /// bare column name to m_sqlString, and return a new ComparisonOperator on the same
        /// builder. Nothing is inserted before the name, so any space, comma or keyword that should
        /// precede it must already be at the end of m_sqlString. Each read appends again, so
        /// reading the same property twice leaves the name in the string twice.
        /// </summary>
        public ComparisonOperator PV_ColBehavior
        {
            get
            {
                // Only a query type of exactly 2 gets the table-qualified form; any other value,
                // including 0 or a negative number, gets the bare name. For example, with
                // m_sqlString ending in "WHERE " and type 2, this read leaves "WHERE
                // PROGVIEW.COLBEHAVIOR"; with type 1 it leaves "WHERE COLBEHAVIOR".
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.COLBEHAVIOR";
                else
	                m_queryBuilder.m_sqlString += "COLBEHAVIOR";

                // A fresh ComparisonOperator is made on every read, but it receives the same
                // builder, so whatever it appends lands directly after the column name just
                // written.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Empty setter: assigning to this property compiles and discards the value, leaving
            // m_sqlString and the builder unchanged. The same holds for every property in this
            // class.
            set
            {
            }
        }
        /// <summary>
        /// Same pattern for COLOR. The appended text depends only on m_queryType at the moment of
        /// the read, so changing the type between reads mixes qualified and bare names in one
        /// string.
        /// </summary>
        public ComparisonOperator PV_Color
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.COLOR";
                else
	                m_queryBuilder.m_sqlString += "COLOR";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// COLWIDTH1, COLWIDTH2 and COLWIDTH3 are three separate columns, each with its own
        /// property; the digit is part of the appended name, not an index computed here.
        /// </summary>
        public ComparisonOperator PV_ColWidth1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.COLWIDTH1";
                else
	                m_queryBuilder.m_sqlString += "COLWIDTH1";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_ColWidth2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.COLWIDTH2";
                else
	                m_queryBuilder.m_sqlString += "COLWIDTH2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_ColWidth3
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.COLWIDTH3";
                else
	                m_queryBuilder.m_sqlString += "COLWIDTH3";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends DATAARRAYTYPE; like the others, it adds only the name and never a value or
        /// operator.
        /// </summary>
        public ComparisonOperator PV_DataArrayType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.DATAARRAYTYPE";
                else
	                m_queryBuilder.m_sqlString += "DATAARRAYTYPE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// DEFAULTFONT1 to DEFAULTFONT3 follow the same numbered-column scheme as the column widths
        /// above, one fixed name per property.
        /// </summary>
        public ComparisonOperator PV_DefaultFont1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.DEFAULTFONT1";
                else
	                m_queryBuilder.m_sqlString += "DEFAULTFONT1";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_DefaultFont2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.DEFAULTFONT2";
                else
	                m_queryBuilder.m_sqlString += "DEFAULTFONT2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_DefaultFont3
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.DEFAULTFONT3";
                else
	                m_queryBuilder.m_sqlString += "DEFAULTFONT3";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends DELETED as a plain column name; whatever follows the name is added through the
        /// returned ComparisonOperator or by the caller, not here.
        /// </summary>
        public ComparisonOperator PV_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.DELETED";
                else
	                m_queryBuilder.m_sqlString += "DELETED";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.DESCRIPTION";
                else
	                m_queryBuilder.m_sqlString += "DESCRIPTION";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// FOOTERTEXT and HEADERTEXT are appended as names only; the getter never reads or writes
        /// the text stored in those columns.
        /// </summary>
        public ComparisonOperator PV_FooterText
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.FOOTERTEXT";
                else
	                m_queryBuilder.m_sqlString += "FOOTERTEXT";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_HeaderText
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.HEADERTEXT";
                else
	                m_queryBuilder.m_sqlString += "HEADERTEXT";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_Height
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.HEIGHT";
                else
	                m_queryBuilder.m_sqlString += "HEIGHT";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// PV_Key appends the column KEY, which is distinct from the column reached through PV_PK
        /// further down.
        /// </summary>
        public ComparisonOperator PV_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.KEY";
                else
	                m_queryBuilder.m_sqlString += "KEY";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// LEFT, and likewise TOP and TYPE below, is appended exactly as written, with no quoting
        /// or brackets added around the name.
        /// </summary>
        public ComparisonOperator PV_Left
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.LEFT";
                else
	                m_queryBuilder.m_sqlString += "LEFT";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_LogoFile
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.LOGOFILE";
                else
	                m_queryBuilder.m_sqlString += "LOGOFILE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// LOGOIMAGE is a separate column from LOGOFILE above; each property writes only its own
        /// name.
        /// </summary>
        public ComparisonOperator PV_LogoImage
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.LOGOIMAGE";
                else
	                m_queryBuilder.m_sqlString += "LOGOIMAGE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_MainTable
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.MAINTABLE";
                else
	                m_queryBuilder.m_sqlString += "MAINTABLE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends NOOFCOPIES as a name; no count or number is formatted into the string by this
        /// getter.
        /// </summary>
        public ComparisonOperator PV_NoOfCopies
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.NOOFCOPIES";
                else
	                m_queryBuilder.m_sqlString += "NOOFCOPIES";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_Ordinal
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.ORDINAL";
                else
	                m_queryBuilder.m_sqlString += "ORDINAL";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_PaperFormat
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.PAPERFORMAT";
                else
	                m_queryBuilder.m_sqlString += "PAPERFORMAT";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_PaperOrientation
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.PAPERORIENTATION";
                else
	                m_queryBuilder.m_sqlString += "PAPERORIENTATION";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// The property name differs from the column: PV_PK appends ID, or PROGVIEW.ID when
        /// m_queryType is 2.
        /// </summary>
        public ComparisonOperator PV_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.ID";
                else
	                m_queryBuilder.m_sqlString += "ID";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// PRINTER1 and PRINTER2 are two distinct names with separate properties, as with the other
        /// numbered columns.
        /// </summary>
        public ComparisonOperator PV_Printer1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.PRINTER1";
                else
	                m_queryBuilder.m_sqlString += "PRINTER1";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_Printer2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.PRINTER2";
                else
	                m_queryBuilder.m_sqlString += "PRINTER2";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_PrinterTray
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.PRINTERTRAY";
                else
	                m_queryBuilder.m_sqlString += "PRINTERTRAY";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_PrintProcess
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.PRINTPROCESS";
                else
	                m_queryBuilder.m_sqlString += "PRINTPROCESS";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends PROGRAM_FK; the qualified form is PROGVIEW.PROGRAM_FK, with the table prefix
        /// added only for query type 2.
        /// </summary>
        public ComparisonOperator PV_Program_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.PROGRAM_FK";
                else
	                m_queryBuilder.m_sqlString += "PROGRAM_FK";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// The column name itself begins with the table name, so the qualified form reads
        /// PROGVIEW.PROGVIEW_REF and the bare form PROGVIEW_REF.
        /// </summary>
        public ComparisonOperator PV_ProgView_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.PROGVIEW_REF";
                else
	                m_queryBuilder.m_sqlString += "PROGVIEW_REF";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_PromoText
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.PROMOTEXT";
                else
	                m_queryBuilder.m_sqlString += "PROMOTEXT";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_RowHeight
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.ROWHEIGHT";
                else
	                m_queryBuilder.m_sqlString += "ROWHEIGHT";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// SORTORDER is a column name appended into the string; the getter does not add an ORDER BY
        /// clause or any direction.
        /// </summary>
        public ComparisonOperator PV_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.SORTORDER";
                else
	                m_queryBuilder.m_sqlString += "SORTORDER";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.SYSDATA";
                else
	                m_queryBuilder.m_sqlString += "SYSDATA";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends TIMESTAMP verbatim, in the same way as any other column name here.
        /// </summary>
        public ComparisonOperator PV_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.TIMESTAMP";
                else
	                m_queryBuilder.m_sqlString += "TIMESTAMP";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_Top
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.TOP";
                else
	                m_queryBuilder.m_sqlString += "TOP";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator PV_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.TYPE";
                else
	                m_queryBuilder.m_sqlString += "TYPE";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Last column accessor. Like the rest, it returns a new ComparisonOperator bound to the
        /// shared builder, so using the result after reading PV_Width keeps writing into the same
        /// m_sqlString.
        /// </summary>
        public ComparisonOperator PV_Width
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
	                m_queryBuilder.m_sqlString += "PROGVIEW.WIDTH";
                else
	                m_queryBuilder.m_sqlString += "WIDTH";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        #endregion

    }
}
