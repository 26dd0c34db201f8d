/*
 * Records which of twenty-one data array kinds a stored number denotes, using one bool field per
 * kind next to the BitMask inherited from TypeFlags. The constructor compares the whole number
 * with each enum value in turn, so the number works as a single code rather than a set of bits.
 * For the distinct codes in its trailing comments, at most one field comes out true. Property
 * setters store their field and then call the single-argument Update with the kind's enum value
 * only. Setters never reset sibling fields, so a caller switching kinds must clear the old
 * property itself if only one should be true.
 */
#region
using TORLATIX.ValvaRia.Data;

#endregion

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Sealed. A new kind needs its field, property and constructor comparison added together,
    /// since nothing else ties them to each other.
    /// </summary>
    public sealed class DataArrayTypeFlags : TypeFlags
    {
        #region Constants and Fields

        /// <summary>
        /// The numbers in the field names repeat the codes from the constructor's trailing
        /// comments: 1 to 18, then 28, 29 and 99. There are no fields for the codes in between.
        /// </summary>
        private bool m_01_coreDataPipe;

        private bool m_02_inspectionDataPipe;

        private bool m_03_observationDataPipe;

        private bool m_04_coreDataManhole;

        private bool m_05_inspectionDataManhole;

        private bool m_06_observationDataManhole;

        private bool m_07_coreDataConnection;

        private bool m_08_coreDataCover;

        private bool m_09_coreDataConstruction;

        private bool m_10_coreDataManholePart;

        private bool m_11_coreDataLateralConnection;

        private bool m_12_inspectionDataLateral;

        private bool m_13_observationDataLateral;

        private bool m_14_positionDataPipe;

        private bool m_15_positionDataManhole;

        private bool m_16_positionDataCover;

        private bool m_17_coreDataEntry;

        private bool m_18_jobData;

        private bool m_28_technicalAssetData;

        private bool m_29_projectAndCommonData;

        private bool m_99_metaData;

        #endregion

        #region Properties

        /// <summary>
        /// The getter returns only the field and does not reread BitMask. It reflects either the
        /// constructor's exact-match decoding or the last assignment through this property.
        /// </summary>
        public bool _01_CoreDataPipe
        {
            get
            {
                return m_01_coreDataPipe;
            }

            set
            {
                m_01_coreDataPipe = value;
                // Only the enum value reaches Update. The new bool is stored in the field but not
                // passed, so assigning false and assigning true make the same call.
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataPipe);
            }
        }

        public bool _02_InspectionDataPipe
        {
            get
            {
                return m_02_inspectionDataPipe;
            }

            set
            {
                m_02_inspectionDataPipe = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.inspectionDataPipe);
            }
        }

        public bool _03_ObservationDataPipe
        {
            get
            {
                return m_03_observationDataPipe;
            }

            set
            {
                m_03_observationDataPipe = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.observationDataPipe);
            }
        }

        public bool _04_CoreDataManhole
        {
            get
            {
                return m_04_coreDataManhole;
            }

            set
            {
                m_04_coreDataManhole = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataManhole);
            }
        }

        public bool _05_InspectionDataManhole
        {
            get
            {
                return m_05_inspectionDataManhole;
            }

            set
            {
                m_05_inspectionDataManhole = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.inspectionDataManhole);
            }
        }

        public bool _06_ObservationDataManhole
        {
            get
            {
                return m_06_observationDataManhole;
            }

            set
            {
                m_06_observationDataManhole = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.observationDataManhole);
            }
        }

        public bool _07_CoreDataConnection
        {
            get
            {
                return m_07_coreDataConnection;
            }

            set
            {
                m_07_coreDataConnection = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataConnection);
            }
        }

        public bool _08_CoreDataCover
        {
            get
            {
                return m_08_coreDataCover;
            }

            set
            {
                m_08_coreDataCover = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataCover);
            }
        }

        public bool _09_CoreDataConstruction
        {
            get
            {
                return m_09_coreDataConstruction;
            }

            set
            {
                m_09_coreDataConstruction = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataConstruction);
            }
        }

        public bool _10_CoreDataManholePart
        {
            get
            {
                return m_10_coreDataManholePart;
            }

            set
            {
                m_10_coreDataManholePart = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataManholePart);
            }
        }

        public bool _11_CoreDataLateralConnection
        {
            get
            {
                return m_11_coreDataLateralConnection;
            }

            set
            {
                m_11_coreDataLateralConnection = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataLateralConnection);
            }
        }

        public bool _12_InspectionDataLateral
        {
            get
            {
                return m_12_inspectionDataLateral;
            }

            set
            {
                m_12_inspectionDataLateral = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.inspectionDataLateral);
            }
        }

        public bool _13_ObservationDataLateral
        {
            get
            {
                return m_13_observationDataLateral;
            }

            set
            {
                m_13_observationDataLateral = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.observationDataLateral);
            }
        }

        /// <summary>
        /// The position data kinds for pipe, manhole and cover use codes 14, 15 and 16 per the
        /// constructor comments. They follow the core, inspection and observation groups.
        /// </summary>
        public bool _14_PositionDataPipe
        {
            get
            {
                return m_14_positionDataPipe;
            }

            set
            {
                m_14_positionDataPipe = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.positionDataPipe);
            }
        }

        public bool _15_PositionDataManhole
        {
            get
            {
                return m_15_positionDataManhole;
            }

            set
            {
                m_15_positionDataManhole = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.positionDataManhole);
            }
        }

        public bool _16_PositionDataCover
        {
            get
            {
                return m_16_positionDataCover;
            }

            set
            {
                m_16_positionDataCover = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.positionDataCover);
            }
        }

        public bool _17_CoreDataEntry
        {
            get
            {
                return m_17_coreDataEntry;
            }

            set
            {
                m_17_coreDataEntry = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataEntry);
            }
        }

        public bool _18_JobData
        {
            get
            {
                return m_18_jobData;
            }

            set
            {
                m_18_jobData = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.jobData);
            }
        }

        public bool _28_TechnicalAssetData
        {
            get
            {
                return m_28_technicalAssetData;
            }

            set
            {
                m_28_technicalAssetData = value;
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG.technicalAssetData);
            }
        }

        public bool _29_ProjectAndCommonData
        {
            get
            {
                return m_29_projectAndCommonData;
            }

            set
            {
                m_29_projectAndCommonData = value;
                // The enum member here carries a _29_ prefix, unlike the plain names used for the
                // other kinds. Renaming it means changing both this setter and the matching
                // constructor comparison.
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG._29_projectAndCommonData);
            }
        }

        public bool _99_MetaData
        {
            get
            {
                return m_99_metaData;
            }

            set
            {
                m_99_metaData = value;
                // This uses the same prefixed naming as the previous setter, here _99_. The
                // constructor's last comparison must name the same member.
                Update((int)VALVARIA_DATA_ARRAY_TYPE_FLAG._99_metaData);
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Passing null leaves the BitMask the base class set, and that value is what gets decoded.
        /// The cast is reached only for non-null input, so it cannot throw.
        /// </summary>
        public DataArrayTypeFlags(int? dataArrayTypeFlags = null)
        {
            if (dataArrayTypeFlags != null)
            {
                BitMask = (int)dataArrayTypeFlags;
            }

            // Zero equals none of the codes, so skipping the comparisons gives the same all-false
            // result.
            if (BitMask != 0)
            {
                // Each test is an exact match on the whole number. With the trailing values, a
                // stored 3 sets only the observation-data-pipe field and not the fields for 1 and
                // 2. A stored 20 or 100 sets no field.
                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataPipe)
                {
                    // Writes go to the field, not the property, so decoding makes no Update call.
                    m_01_coreDataPipe = true; // 1
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.inspectionDataPipe)
                {
                    m_02_inspectionDataPipe = true; // 2
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.observationDataPipe)
                {
                    m_03_observationDataPipe = true; // 3
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataManhole)
                {
                    m_04_coreDataManhole = true; // 4
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.inspectionDataManhole)
                {
                    m_05_inspectionDataManhole = true; // 5
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.observationDataManhole)
                {
                    m_06_observationDataManhole = true; // 6
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataConnection)
                {
                    m_07_coreDataConnection = true; // 7
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataCover)
                {
                    m_08_coreDataCover = true; // 8
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataConstruction)
                {
                    m_09_coreDataConstruction = true; // 9
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataManholePart)
                {
                    m_10_coreDataManholePart = true; // 10
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataLateralConnection)
                {
                    m_11_coreDataLateralConnection = true; // 11
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.inspectionDataLateral)
                {
                    m_12_inspectionDataLateral = true; // 12
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.observationDataLateral)
                {
                    m_13_observationDataLateral = true; // 13
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.positionDataPipe)
                {
                    m_14_positionDataPipe = true; // 14
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.positionDataManhole)
                {
                    m_15_positionDataManhole = true; // 15
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.positionDataCover)
                {
                    m_16_positionDataCover = true; // 16
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.coreDataEntry)
                {
                    m_17_coreDataEntry = true; // 17
                }

                // Per the trailing values, codes 19 to 27 have no comparison. A stored number in
                // that range leaves every field false.
                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.jobData)
                {
                    m_18_jobData = true; // 18
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG.technicalAssetData)
                {
                    m_28_technicalAssetData = true; // 28
                }

                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG._29_projectAndCommonData)
                {
                    m_29_projectAndCommonData = true; // 29
                }

                // The tests run independently with no early exit, so their order does not affect
                // which field becomes true.
                if (BitMask == (int)VALVARIA_DATA_ARRAY_TYPE_FLAG._99_metaData)
                {
                    m_99_metaData = true; // 99
                }
            }
        }

        #endregion
    }
}
