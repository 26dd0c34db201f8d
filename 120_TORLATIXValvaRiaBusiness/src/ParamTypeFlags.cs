/*
 * Keeps twenty-four parameter attributes as bool fields, paired with the BitMask inherited from
 * TypeFlags. The constructor tests one bit per attribute, so any set of them can be true at once.
 * Each property setter writes its field before handing the enum value and the new state to the
 * base Update. Per the constructor's trailing comments, the bits run from 1 to 33554432 with two
 * gaps, 64 and 262144, for which this class has no field. No setter touches another attribute.
 */
#region
using TORLATIX.ValvaRia.Data;

#endregion

namespace TORLATIX.ValvaRia.Business
{
    public sealed class ParamTypeFlags : TypeFlags
    {
        #region Constants and Fields

        /// <summary>
        /// The number in each field name is its bit position plus one, so _01 is 1, _08 is 128 and
        /// _26 is 33554432. The missing _07 and _19 match the untested bits 64 and 262144.
        /// </summary>
        private bool m_01_bakzMemoPlaceholder;

        private bool m_02_subparamPlaceholder;

        private bool m_03_materialChange;

        private bool m_04_profileChange;

        private bool m_05_dasDoubleParameter;

        private bool m_06_dasOptionalParameter;

        private bool m_08_dasTypeListParameter;

        private bool m_09_fromClockParameter;

        private bool m_10_toClockParameter;

        private bool m_11_atJointParameter;

        private bool m_12_continuousDefectParameter;

        private bool m_13_extension1Parameter;

        private bool m_14_other1Parameter;

        private bool m_15_quant1Parameter;

        private bool m_16_quant2Parameter;

        private bool m_17_quant3Parameter;

        private bool m_18_remarksParameter;

        private bool m_20_valvariaStyleParameter;

        private bool m_21_extension2Parameter;

        private bool m_22_other2Parameter;

        private bool m_23_other3Parameter;

        private bool m_24_unit1Parameter;

        private bool m_25_unit2Parameter;

        private bool m_26_unit3Parameter;

        #endregion

        #region Properties

        /// <summary>
        /// Getters return only the stored field and never reread BitMask. A value reflects the
        /// constructor's decoding or the last assignment through the property.
        /// </summary>
        public bool _01_BAKZMemoPlaceholder
        {
            get
            {
                return m_01_bakzMemoPlaceholder;
            }

            set
            {
                m_01_bakzMemoPlaceholder = value;
                // Update receives the new state along with the enum value, so assigning false
                // makes a different call from assigning true.
                Update((int)VALVARIA_PARAM_TYPE_FLAG.bakzMemoPlaceholder, value);
            }
        }

        public bool _02_SubparamPlaceholder
        {
            get
            {
                return m_02_subparamPlaceholder;
            }

            set
            {
                m_02_subparamPlaceholder = value;
                // The enum member is spelled subParamPlaceholder, while the field and property use
                // subparam. Searches for one spelling will miss the other.
                Update((int)VALVARIA_PARAM_TYPE_FLAG.subParamPlaceholder, value);
            }
        }

        public bool _03_MaterialChange
        {
            get
            {
                return m_03_materialChange;
            }

            set
            {
                m_03_materialChange = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.materialChange, value);
            }
        }

        public bool _04_ProfileChange
        {
            get
            {
                return m_04_profileChange;
            }

            set
            {
                m_04_profileChange = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.profileChange, value);
            }
        }

        public bool _05_DASDoubleParameter
        {
            get
            {
                return m_05_dasDoubleParameter;
            }

            set
            {
                m_05_dasDoubleParameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.dasDoubleParameter, value);
            }
        }
			
        public bool _06_DASOptionalParameter
        {
            get
            {
                return m_06_dasOptionalParameter;
            }

            set
            {
                m_06_dasOptionalParameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.dasOptionalParameter, value);
            }
        }

        public bool _08_DASTypeListParameter
        {
            get
            {
                return m_08_dasTypeListParameter;
            }

            set
            {
                m_08_dasTypeListParameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.dasTypeListParameter, value);
            }
        }

        /// <summary>
        /// The from-clock and to-clock attributes are separate bits, 256 and 512, so a parameter
        /// can carry either, both or neither.
        /// </summary>
        public bool _09_FromClockParameter
        {
            get
            {
                return m_09_fromClockParameter;
            }

            set
            {
                m_09_fromClockParameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.fromClockParameter, value);
            }
        }

        public bool _10_ToClockParameter
        {
            get
            {
                return m_10_toClockParameter;
            }

            set
            {
                m_10_toClockParameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.toClockParameter, value);
            }
        }

        public bool _11_AtJointParameter
        {
            get
            {
                return m_11_atJointParameter;
            }

            set
            {
                m_11_atJointParameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.atJointParameter, value);
            }
        }
			
        public bool _12_ContinuousDefectParameter
        {
            get
            {
                return m_12_continuousDefectParameter;
            }

            set
            {
                m_12_continuousDefectParameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.continuousDefectParameter, value);
            }
        }

        public bool _13_Extension1Parameter
        {
            get
            {
                return m_13_extension1Parameter;
            }

            set
            {
                m_13_extension1Parameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.extension1Parameter, value);
            }
        }

        public bool _14_Other1Parameter
        {
            get
            {
                return m_14_other1Parameter;
            }

            set
            {
                m_14_other1Parameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.other1Parameter, value);
            }
        }

        /// <summary>
        /// The quant, other, extension and unit attributes each come as numbered bits spread across
        /// the mask. For example, quant 1 to 3 sit at 16384, 32768 and 65536, and unit 1 to 3 at
        /// 8388608, 16777216 and 33554432.
        /// </summary>
        public bool _15_Quant1Parameter
        {
            get
            {
                return m_15_quant1Parameter;
            }

            set
            {
                m_15_quant1Parameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.quant1Parameter, value);
            }
        }

        public bool _16_Quant2Parameter
        {
            get
            {
                return m_16_quant2Parameter;
            }

            set
            {
                m_16_quant2Parameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.quant2Parameter, value);
            }
        }

        public bool _17_Quant3Parameter
        {
            get
            {
                return m_17_quant3Parameter;
            }

            set
            {
                m_17_quant3Parameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.quant3Parameter, value);
            }
        }
        public bool _18_RemarksParameter
        {
            get
            {
                return m_18_remarksParameter;
            }

            set
            {
                m_18_remarksParameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.remarksParameter, value);
            }
        }

        /// <summary>
        /// Its bit, 524288, comes right after the untested 262144 gap.
        /// </summary>
        public bool _20_ValvaRiaStyleParameter
        {
            get
            {
                return m_20_valvariaStyleParameter;
            }

            set
            {
                m_20_valvariaStyleParameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.valvariaStyleParameter, value);
            }
        }

        public bool _21_Extension2Parameter
        {
            get
            {
                return m_21_extension2Parameter;
            }

            set
            {
                m_21_extension2Parameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.extension2Parameter, value);
            }
        }
        public bool _22_Other2Parameter
        {
            get
            {
                return m_22_other2Parameter;
            }

            set
            {
                m_22_other2Parameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.other2Parameter, value);
            }
        }

        public bool _23_Other3Parameter
        {
            get
            {
                return m_23_other3Parameter;
            }

            set
            {
                m_23_other3Parameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.other3Parameter, value);
            }
        }

        public bool _24_Unit1Parameter
        {
            get
            {
                return m_24_unit1Parameter;
            }

            set
            {
                m_24_unit1Parameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.unit1Parameter, value);
            }
        }

        public bool _25_Unit2Parameter
        {
            get
            {
                return m_25_unit2Parameter;
            }

            set
            {
                m_25_unit2Parameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.unit2Parameter, value);
            }
        }

        public bool _26_Unit3Parameter
        {
            get
            {
                return m_26_unit3Parameter;
            }

            set
            {
                m_26_unit3Parameter = value;
                Update((int)VALVARIA_PARAM_TYPE_FLAG.unit3Parameter, value);
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// A null argument leaves the base class's BitMask to be decoded. The cast after the null
        /// check cannot throw.
        /// </summary>
        public ParamTypeFlags(int? paramTypeFlags = null)
        {
            if (paramTypeFlags != null)
            {
                BitMask = (int)paramTypeFlags;
            }

            // Zero would fail every test, so skipping them gives the same all-false result.
            if (BitMask != 0)
            {
                // A flag counts as set when its bit overlaps the mask. With the trailing values, a
                // mask of 768 (256 + 512) sets the from-clock and to-clock fields. A mask of 96
                // (64 + 32) sets only the optional-parameter field, because no test reads 64.
                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.bakzMemoPlaceholder) > 0)
                {
                    // Writing fields directly means decoding makes no Update calls.
                    m_01_bakzMemoPlaceholder = true; // 1
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.subParamPlaceholder) > 0)
                {
                    m_02_subparamPlaceholder = true; // 2
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.materialChange) > 0)
                {
                    m_03_materialChange = true; // 4
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.profileChange) > 0)
                {
                    m_04_profileChange = true; // 8
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.dasDoubleParameter) > 0)
                {
                    m_05_dasDoubleParameter = true; // 16
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.dasOptionalParameter) > 0)
                {
                    m_06_dasOptionalParameter = true; // 32
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.dasTypeListParameter) > 0)
                {
                    m_08_dasTypeListParameter = true; // 128
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.fromClockParameter) > 0)
                {
                    m_09_fromClockParameter = true; // 256
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.toClockParameter) > 0)
                {
                    m_10_toClockParameter = true; // 512
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.atJointParameter) > 0)
                {
                    m_11_atJointParameter = true; // 1024 
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.continuousDefectParameter) > 0)
                {
                    m_12_continuousDefectParameter = true; // 2048
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.extension1Parameter) > 0)
                {
                    m_13_extension1Parameter = true; // 4096
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.other1Parameter) > 0)
                {
                    m_14_other1Parameter = true; // 8192
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.quant1Parameter) > 0)
                {
                    m_15_quant1Parameter = true; // 16384
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.quant2Parameter) > 0)
                {
                    m_16_quant2Parameter = true; // 32768
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.quant3Parameter) > 0)
                {
                    m_17_quant3Parameter = true; // 65536
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.remarksParameter) > 0)
                {
                    m_18_remarksParameter = true; // 131072
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.valvariaStyleParameter) > 0)
                {
                    m_20_valvariaStyleParameter = true; // 524288
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.extension2Parameter) > 0)
                {
                    m_21_extension2Parameter = true; // 1048576
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.other2Parameter) > 0)
                {
                    m_22_other2Parameter = true; // 2097152
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.other3Parameter) > 0)
                {
                    m_23_other3Parameter = true; // 4194304
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.unit1Parameter) > 0)
                {
                    m_24_unit1Parameter = true; // 8388608
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.unit2Parameter) > 0)
                {
                    m_25_unit2Parameter = true; // 16777216
                }

                if ((BitMask & (int)VALVARIA_PARAM_TYPE_FLAG.unit3Parameter) > 0)
                {
                    // This is the highest bit decoded. Any higher bits in the mask are ignored.
                    m_26_unit3Parameter = true; // 33554432
                }
            }
        }

        #endregion
    }
}
