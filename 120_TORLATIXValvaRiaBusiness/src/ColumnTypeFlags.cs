/*
 * Records which one of eleven column kinds a stored number denotes, using one bool field per kind
 * next to the BitMask inherited from TypeFlags. Unlike the bit-tested flag classes, the
 * constructor compares the whole number with each enum value, so the integer acts as a single code
 * rather than a set of bits. Property setters write their field and then call the single-argument
 * Update with the column kind's enum value. A setter leaves the other fields untouched, so several
 * fields can become true through the setters, even though the constructor sets at most one.
 */
#region
using TORLATIX.ValvaRia.Data;

#endregion

namespace TORLATIX.ValvaRia.Business
{
    public sealed class ColumnTypeFlags : TypeFlags
    {
        #region Fields

        /// <summary>
        /// The number in each field name follows the constructor's trailing comments, which give
        /// the codes 1 to 10 and then 99.
        /// </summary>
        private bool m_01_systemColumn;

        private bool m_02_referenceColumn;

        private bool m_03_namingColumn;

        private bool m_04_typingColumn;

        private bool m_05_locationColumn;

        private bool m_06_geometryColumn;

        private bool m_07_operatingColumn;

        private bool m_08_gisColumn;

        private bool m_09_propertyColumn;

        private bool m_10_statisticColumn;

        private bool m_99_wrc4Column;

        #endregion

        #region Properties

        public bool _01_SystemColumn
        {
            get
            {
                return m_01_systemColumn;
            }

            set
            {
                m_01_systemColumn = value;
                // Only the column kind's value is passed to Update, not the new bool. Assigning
                // false therefore makes the same Update call as assigning true.
                Update((int)VALVARIA_COLUMN_TYPE_FLAG.systemColumn);
            }
        }

        public bool _02_ReferenceColumn
        {
            get
            {
                return m_02_referenceColumn;
            }

            set
            {
                m_02_referenceColumn = value;
                Update((int)VALVARIA_COLUMN_TYPE_FLAG.referenceColumn);
            }
        }

        public bool _03_NamingColumn
        {
            get
            {
                return m_03_namingColumn;
            }

            set
            {
                m_03_namingColumn = value;
                Update((int)VALVARIA_COLUMN_TYPE_FLAG.namingColumn);
            }
        }

        /// <summary>
        /// This property and _05_locationColumn continue in lower case after the number, unlike the
        /// others. Any lookup by property name must use that exact spelling.
        /// </summary>
        public bool _04_typingColumn
        {
            get
            {
                return m_04_typingColumn;
            }

            set
            {
                m_04_typingColumn = value;
                Update((int)VALVARIA_COLUMN_TYPE_FLAG.typingColumn);
            }
        }

        public bool _05_locationColumn
        {
            get
            {
                return m_05_locationColumn;
            }

            set
            {
                m_05_locationColumn = value;
                Update((int)VALVARIA_COLUMN_TYPE_FLAG.locationColumn);
            }
        }

        public bool _06_GeometryColumn
        {
            get
            {
                return m_06_geometryColumn;
            }

            set
            {
                m_06_geometryColumn = value;
                Update((int)VALVARIA_COLUMN_TYPE_FLAG.geometryColumn);
            }
        }

        public bool _07_OperatingColumn
        {
            get
            {
                return m_07_operatingColumn;
            }

            set
            {
                m_07_operatingColumn = value;
                Update((int)VALVARIA_COLUMN_TYPE_FLAG.operatingColumn);
            }
        }

        public bool _08_GISColumn
        {
            get
            {
                return m_08_gisColumn;
            }

            set
            {
                m_08_gisColumn = value;
                Update((int)VALVARIA_COLUMN_TYPE_FLAG.gisColumn);
            }
        }

        public bool _09_PropertyColumn
        {
            get
            {
                return m_09_propertyColumn;
            }

            set
            {
                m_09_propertyColumn = value;
                Update((int)VALVARIA_COLUMN_TYPE_FLAG.propertyColumn);
            }
        }

        public bool _10_StatisticColumn
        {
            get
            {
                return m_10_statisticColumn;
            }

            set
            {
                m_10_statisticColumn = value;
                Update((int)VALVARIA_COLUMN_TYPE_FLAG.statisticColumn);
            }
        }

        public bool _99_Wrc4Column
        {
            get
            {
                return m_99_wrc4Column;
            }

            set
            {
                m_99_wrc4Column = value;
                Update((int)VALVARIA_COLUMN_TYPE_FLAG.wrc4Column);
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// A null argument keeps the BitMask the base class supplied, and that value is decoded
        /// instead. The cast runs only for non-null input.
        /// </summary>
        public ColumnTypeFlags(int? columnTypeFlags = null)
        {
            if (columnTypeFlags != null)
            {
                BitMask = (int)columnTypeFlags;
            }

            // Zero equals none of the column codes, so skipping the comparisons gives the same
            // all-false result.
            if (BitMask != 0)
            {
                // This is an exact match on the whole number, not a bit test. With the trailing
                // values, a stored 3 sets only the naming column field, not the fields for 1 and
                // 2. A value such as 12 or 98 sets no field at all.
                if (BitMask == (int)VALVARIA_COLUMN_TYPE_FLAG.systemColumn)
                {
                    m_01_systemColumn = true; // 1
                }

                if (BitMask == (int)VALVARIA_COLUMN_TYPE_FLAG.referenceColumn)
                {
                    m_02_referenceColumn = true; // 2
                }

                if (BitMask == (int)VALVARIA_COLUMN_TYPE_FLAG.namingColumn)
                {
                    m_03_namingColumn = true; // 3
                }

                if (BitMask == (int)VALVARIA_COLUMN_TYPE_FLAG.typingColumn)
                {
                    m_04_typingColumn = true; // 4
                }

                if (BitMask == (int)VALVARIA_COLUMN_TYPE_FLAG.locationColumn)
                {
                    m_05_locationColumn = true; // 5
                }

                if (BitMask == (int)VALVARIA_COLUMN_TYPE_FLAG.geometryColumn)
                {
                    m_06_geometryColumn = true; // 6
                }

                if (BitMask == (int)VALVARIA_COLUMN_TYPE_FLAG.operatingColumn)
                {
                    m_07_operatingColumn = true; // 7
                }

                if (BitMask == (int)VALVARIA_COLUMN_TYPE_FLAG.gisColumn)
                {
                    m_08_gisColumn = true; // 8
                }

                if (BitMask == (int)VALVARIA_COLUMN_TYPE_FLAG.propertyColumn)
                {
                    m_09_propertyColumn = true; // 9
                }

                if (BitMask == (int)VALVARIA_COLUMN_TYPE_FLAG.statisticColumn)
                {
                    m_10_statisticColumn = true; // 10
                }

                // The 99 code is checked last. Since each comparison is independent and none exits
                // early, the order does not change the result.
                if (BitMask == (int)VALVARIA_COLUMN_TYPE_FLAG.wrc4Column)
                {
                    m_99_wrc4Column = true; // 99
                }
            }
        }

        #endregion
    }
}
