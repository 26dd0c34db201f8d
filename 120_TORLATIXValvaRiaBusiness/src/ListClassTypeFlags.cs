/*
 * Keeps fourteen list class attributes as bool fields, paired with the BitMask inherited from
 * TypeFlags. The constructor tests one bit per attribute, so any combination can be true together.
 * Each setter stores its field and passes the attribute's enum value, with the new state, to the
 * base Update. The bit values in the constructor's trailing comments run from 1 to 512 and then
 * jump to 32768, so the five bits in between are never read into a field here. No setter touches
 * another attribute.
 */
#region
using TORLATIX.ValvaRia.Data;

#endregion

namespace TORLATIX.ValvaRia.Business
{
    public sealed class ListClassTypeFlags : TypeFlags
    {
        #region Constants and Fields

        /// <summary>
        /// Field numbers are bit positions plus one, per the constructor comments: _01 is 1, _10 is
        /// 512, _16 is 32768 and _19 is 262144.
        /// </summary>
        private bool m_01_simpleList;

        private bool m_02_translatedList;

        private bool m_03_notLimitedList;

        private bool m_04_needsEmptyRecord;

        private bool m_05_dasTypeList;

        private bool m_06_hasInternalValues;

        /// <summary>
        /// The three counter fields and the unlimited counter are separate bits. A combined mask
        /// can therefore set more than one of them at once.
        /// </summary>
        private bool m_07_addCounter10;

        private bool m_08_addCounter100;

        private bool m_09_addCounter1000;

        private bool m_10_addUnlimitedCounter;

        private bool m_16_ratingOnlyList;

        private bool m_17_systemDataSource;

        private bool m_18_externalDataSource;

        private bool m_19_otherDataSource;

        #endregion

        #region Properties

        public bool _01_SimpleList
        {
            get
            {
                return m_01_simpleList;
            }

            set
            {
                m_01_simpleList = value;
                // Both the enum value and the new state go to Update, so clearing an attribute is
                // a distinct call from setting it.
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.simpleList, value);
            }
        }

        public bool _02_TranslatedList
        {
            get
            {
                return m_02_translatedList;
            }

            set
            {
                m_02_translatedList = value;
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.translatedList, value);
            }
        }

        public bool _03_NotLimitedList
        {
            get
            {
                return m_03_notLimitedList;
            }

            set
            {
                m_03_notLimitedList = value;
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.notLimitedList, value);
            }
        }

        public bool _04_NeedsEmptyRecord
        {
            get
            {
                return m_04_needsEmptyRecord;
            }

            set
            {
                m_04_needsEmptyRecord = value;
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.needsEmptyRecord, value);
            }
        }

        public bool _05_DASTypeList
        {
            get
            {
                return m_05_dasTypeList;
            }

            set
            {
                m_05_dasTypeList = value;
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.dasTypeList, value);
            }
        }

        public bool _06_HasInternalValues
        {
            get
            {
                return m_06_hasInternalValues;
            }

            set
            {
                m_06_hasInternalValues = value;
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.hasInternalValues, value);
            }
        }

        public bool _07_AddCounter10
        {
            get
            {
                return m_07_addCounter10;
            }

            set
            {
                m_07_addCounter10 = value;
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.addCounter10, value);
            }
        }

        public bool _08_AddCounter100
        {
            get
            {
                return m_08_addCounter100;
            }

            set
            {
                m_08_addCounter100 = value;
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.addCounter100, value);
            }
        }

        public bool _09_AddCounter1000
        {
            get
            {
                return m_09_addCounter1000;
            }

            set
            {
                m_09_addCounter1000 = value;
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.addCounter1000, value);
            }
        }

        public bool _10_AddUnlimitedCounter
        {
            get
            {
                return m_10_addUnlimitedCounter;
            }

            set
            {
                m_10_addUnlimitedCounter = value;
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.addUnlimitedCounter, value);
            }
        }

        public bool _16_RatingOnlyList
        {
            get
            {
                return m_16_ratingOnlyList;
            }

            set
            {
                m_16_ratingOnlyList = value;
                // The rating-only value sits at 32768, after the unused gap, so a mask built only
                // from the lower ten bits never turns it on.
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.ratingOnlyList, value);
            }
        }

        /// <summary>
        /// The source value is in ValvaRia data
        /// </summary>
        public bool _17_SystemDataSource
        {
            get
            {
                return m_17_systemDataSource;
            }

            set
            {
                m_17_systemDataSource = value;
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.systemDataSource, value);
            }
        }

        /// <summary>
        /// The source value is in external data, usually by file
        /// </summary>
        public bool _18_ExternalDataSource
        {
            get
            {
                return m_18_externalDataSource;
            }

            set
            {
                m_18_externalDataSource = value;
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.externalDataSource, value);
            }
        }

        /// <summary>
        /// The source value is in other data
        /// </summary>
        public bool _19_OtherDataSource
        {
            get
            {
                return m_19_otherDataSource;
            }

            set
            {
                m_19_otherDataSource = value;
                Update((int)VALVARIA_LIST_CLASS_TYPE_FLAG.otherDataSource, value);
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// A null argument decodes the BitMask the base class already holds. The cast runs only
        /// after the null check.
        /// </summary>
        public ListClassTypeFlags(int? listClassTypeFlags = null)
        {
            if (listClassTypeFlags != null)
            {
                BitMask = (int)listClassTypeFlags;
            }

            // With a zero mask every test would fail anyway, so skipping them leaves all fields
            // false.
            if (BitMask != 0)
            {
                // Any overlap with the flag's bit marks it set. With the trailing values, a mask
                // of 65538 (65536 + 2) sets the translated-list and system-data-source fields. A
                // mask of 1024 falls in the gap and sets nothing.
                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.simpleList) > 0)
                {
                    // Fields are written directly, so construction makes no Update calls.
                    m_01_simpleList = true; // 1
                }

                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.translatedList) > 0)
                {
                    m_02_translatedList = true; // 2
                }

                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.notLimitedList) > 0)
                {
                    m_03_notLimitedList = true; // 4
                }

                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.needsEmptyRecord) > 0)
                {
                    m_04_needsEmptyRecord = true; // 8
                }

                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.dasTypeList) > 0)
                {
                    m_05_dasTypeList = true; // 16
                }

                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.hasInternalValues) > 0)
                {
                    m_06_hasInternalValues = true; // 32
                }

                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.addCounter10) > 0)
                {
                    m_07_addCounter10 = true; // 64
                }

                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.addCounter100) > 0)
                {
                    m_08_addCounter100 = true; // 128
                }

                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.addCounter1000) > 0)
                {
                    m_09_addCounter1000 = true; // 256
                }

                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.addUnlimitedCounter) > 0)
                {
                    m_10_addUnlimitedCounter = true; // 512
                }

                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.ratingOnlyList) > 0)
                {
                    m_16_ratingOnlyList = true; // 32768
                }

                // The three data source bits are tested independently, so one mask can mark
                // system, external and other sources all at once.
                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.systemDataSource) > 0)
                {
                    m_17_systemDataSource = true; // 65536
                }

                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.externalDataSource) > 0)
                {
                    m_18_externalDataSource = true; // 131072
                }

                if ((BitMask & (int)VALVARIA_LIST_CLASS_TYPE_FLAG.otherDataSource) > 0)
                {
                    m_19_otherDataSource = true; // 262144
                }
            }
        }

        #endregion
    }
}
