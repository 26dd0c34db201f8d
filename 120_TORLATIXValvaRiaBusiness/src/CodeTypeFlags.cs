/*
 * Keeps fourteen on/off attributes of an inspection code as bool fields, paired with the integer
 * BitMask inherited from TypeFlags. The constructor reads a stored mask into the fields by testing
 * one bit per attribute. Each property setter writes its field and then passes the attribute's
 * enum value, with the new state, to the base Update method. The fields are read from the mask
 * only at construction. After that, only the setters link the two sides, so any new code that
 * changes a field should go through its property.
 */
#region
using TORLATIX.ValvaRia.Data;

#endregion

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Sealed, so no subclass can add attributes. A new attribute needs a field, a property and a
    /// constructor test added here together.
    /// </summary>
    public sealed class CodeTypeFlags : TypeFlags
    {
        #region Constants and Fields

        /// <summary>
        /// Each m_ field stands for one bit of BitMask. The number in its name follows the order of
        /// the constructor tests, whose trailing comments give bit values 1 through 8192.
        /// </summary>
        private bool m_01_abandonedCode;

        private bool m_02_inspectionStartCode;

        private bool m_03_inspectionEndCode;

        private bool m_04_intrudingPipeCode;

        private bool m_05_lateralPipeCode;

        private bool m_06_manholeCodeWithinSection;

        private bool m_07_cdMustBeClosedForThisCode;

        private bool m_08_continuousDefectCode;

        private bool m_09_summitCode;

        private bool m_10_invertCode;

        private bool m_11_bendingCodeFor3D;

        private bool m_12_notClassifiedForRating;

        private bool m_13_customerCode;

        private bool m_14_lateralCodeWithinSection;

        #endregion

        #region Properties

        /// <summary>
        /// The getter returns only the stored field and never rereads BitMask. It shows the
        /// constructor's decoding or the last assignment through this property.
        /// </summary>
        public bool _01_AbandonedCode
        {
            get
            {
                return m_01_abandonedCode;
            }

            set
            {
                m_01_abandonedCode = value;
                // The field is assigned before Update runs, so the getter already returns the new
                // value during that call. Update receives both the enum value and the new state,
                // so clearing the attribute makes a different call from setting it.
                Update((int)VALVARIA_CODE_TYPE_FLAG.abandonedCode, value);
            }
        }

        public bool _02_InspectionStartCode
        {
            get
            {
                return m_02_inspectionStartCode;
            }

            set
            {
                m_02_inspectionStartCode = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.inspectionStartCode, value);
            }
        }

        /// <summary>
        /// The property is named _03_EndCode, while its field and enum member say
        /// inspectionEndCode. Searches for one spelling will miss the other.
        /// </summary>
        public bool _03_EndCode
        {
            get
            {
                return m_03_inspectionEndCode;
            }

            set
            {
                m_03_inspectionEndCode = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.inspectionEndCode, value);
            }
        }

        public bool _04_IntrudingPipe
        {
            get
            {
                return m_04_intrudingPipeCode;
            }

            set
            {
                m_04_intrudingPipeCode = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.intrudingPipeCode, value);
            }
        }

        public bool _05_LateralPipeCode
        {
            get
            {
                return m_05_lateralPipeCode;
            }

            set
            {
                m_05_lateralPipeCode = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.lateralPipeCode, value);
            }
        }

        public bool _06_ManholeCodeWithinSection
        {
            get
            {
                return m_06_manholeCodeWithinSection;
            }

            set
            {
                m_06_manholeCodeWithinSection = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.manholeCodeWithinSection, value);
            }
        }

        public bool _07_CDMustBeClosedForThisCode
        {
            get
            {
                return m_07_cdMustBeClosedForThisCode;
            }

            set
            {
                m_07_cdMustBeClosedForThisCode = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.cdMustBeClosedForThisCode, value);
            }
        }

        public bool _08_ContinuousDefectCode
        {
            get
            {
                return m_08_continuousDefectCode;
            }

            set
            {
                m_08_continuousDefectCode = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.continuousDefectCode, value);
            }
        }

        public bool _09_SummitCode
        {
            get
            {
                return m_09_summitCode;
            }

            set
            {
                m_09_summitCode = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.summitCode, value);
            }
        }

        public bool _10_InvertCode
        {
            get
            {
                return m_10_invertCode;
            }

            set
            {
                m_10_invertCode = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.invertCode, value);
            }
        }

        public bool _11_BendingCodeFor3D
        {
            get
            {
                return m_11_bendingCodeFor3D;
            }

            set
            {
                m_11_bendingCodeFor3D = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.bendingCodeFor3D, value);
            }
        }

        public bool _12_NotClassifiedForRating
        {
            get
            {
                return m_12_notClassifiedForRating;
            }

            set
            {
                m_12_notClassifiedForRating = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.notClassifiedForRating, value);
            }
        }

        public bool _13_CustomerCode
        {
            get
            {
                return m_13_customerCode;
            }

            set
            {
                m_13_customerCode = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.customerCode, value);
            }
        }

        /// <summary>
        /// Code must be within section
        /// </summary>
        public bool _14_LateralCodeWithinSection
        {
            get
            {
                return m_14_lateralCodeWithinSection;
            }

            set
            {
                m_14_lateralCodeWithinSection = value;
                Update((int)VALVARIA_CODE_TYPE_FLAG.lateralCodeWithinSection, value);
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// A null argument leaves BitMask at whatever the base class gives it, so a parameterless
        /// construction decodes that value. The cast runs only after the null check, so it cannot
        /// throw.
        /// </summary>
        public CodeTypeFlags(int? codeTypeFlags = null)
        {
            if (codeTypeFlags != null)
            {
                BitMask = (int)codeTypeFlags;
            }

            // A zero mask would fail every test anyway, so skipping them leaves all fourteen
            // fields at their default false.
            if (BitMask != 0)
            {
                // Any overlap between the mask and a flag's value marks that flag set, so several
                // fields can be true at once. With the trailing values, a mask of 6 (2 + 4) sets
                // only the inspection start and end fields. A mask of 8193 (1 + 8192) sets the
                // abandoned and lateral-within-section fields.
                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.abandonedCode) > 0)
                {
                    // Fields are written directly rather than through the properties, so decoding
                    // makes no Update calls.
                    m_01_abandonedCode = true; // 1
                }

                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.inspectionStartCode) > 0)
                {
                    m_02_inspectionStartCode = true; // 2
                }

                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.inspectionEndCode) > 0)
                {
                    m_03_inspectionEndCode = true; // 4
                }

                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.intrudingPipeCode) > 0)
                {
                    m_04_intrudingPipeCode = true; // 8
                }

                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.lateralPipeCode) > 0)
                {
                    m_05_lateralPipeCode = true; // 16
                }

                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.manholeCodeWithinSection) > 0)
                {
                    m_06_manholeCodeWithinSection = true; // 32
                }

                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.cdMustBeClosedForThisCode) > 0)
                {
                    m_07_cdMustBeClosedForThisCode = true; // 64
                }

                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.continuousDefectCode) > 0)
                {
                    m_08_continuousDefectCode = true; // 128
                }

                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.summitCode) > 0)
                {
                    m_09_summitCode = true; // 256
                }

                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.invertCode) > 0)
                {
                    m_10_invertCode = true; // 512
                }

                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.bendingCodeFor3D) > 0)
                {
                    m_11_bendingCodeFor3D = true; // 1024
                }

                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.notClassifiedForRating) > 0)
                {
                    m_12_notClassifiedForRating = true; // 2048
                }

                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.customerCode) > 0)
                {
                    m_13_customerCode = true; // 4096
                }

                // This is the highest value tested. Bits above 8192, and any bit not matching one
                // of the fourteen values, set no field.
                if ((BitMask & (int)VALVARIA_CODE_TYPE_FLAG.lateralCodeWithinSection) > 0)
                {
                    m_14_lateralCodeWithinSection = true; // 8192
                }
            }
        }

        #endregion
    }
}
