/*
 * Keeps six construction attributes as bool fields alongside the BitMask inherited from TypeFlags.
 * The constructor tests one bit per attribute, so any combination can be true. Each setter writes
 * its field before passing the enum value and the new state to the base Update.
 */
#region
using TORLATIX.ValvaRia.Data;

#endregion

namespace TORLATIX.ValvaRia.Business
{
    public sealed class ConstructionTypeFlags : TypeFlags
    {
        #region Fields

        /// <summary>
        /// Field order matches the bit values 1, 2, 4, 8, 16 and 32 given in the constructor's
        /// trailing comments.
        /// </summary>
        private bool m_01_pipeSegments;

        private bool m_02_brickStone;

        private bool m_03_ofPlasticMaterial;

        private bool m_04_ofSteelMaterial;

        private bool m_05_flexibleMaterial;

        private bool m_06_bendingResistant;

        #endregion

        #region Properties

        public bool _01_PipeSegments
        {
            get
            {
                return m_01_pipeSegments;
            }

            set
            {
                m_01_pipeSegments = value;
                // Update gets the new state as well as the attribute value, so turning an
                // attribute off is a distinct call from turning it on.
                Update((int)VALVARIA_CONSTRUCTION_TYPE_FLAG.pipeSegments, value);
            }
        }

        public bool _02_BrickStone
        {
            get
            {
                return m_02_brickStone;
            }

            set
            {
                m_02_brickStone = value;
                Update((int)VALVARIA_CONSTRUCTION_TYPE_FLAG.brickStone, value);
            }
        }

        public bool _03_OfPlasticMaterial
        {
            get
            {
                return m_03_ofPlasticMaterial;
            }

            set
            {
                m_03_ofPlasticMaterial = value;
                Update((int)VALVARIA_CONSTRUCTION_TYPE_FLAG.ofPlasticMaterial, value);
            }
        }

        public bool _04_OfSteelMaterial
        {
            get
            {
                return m_04_ofSteelMaterial;
            }

            set
            {
                m_04_ofSteelMaterial = value;
                Update((int)VALVARIA_CONSTRUCTION_TYPE_FLAG.ofSteelMaterial, value);
            }
        }

        public bool _05_FlexibleMaterial
        {
            get
            {
                return m_05_flexibleMaterial;
            }

            set
            {
                m_05_flexibleMaterial = value;
                Update((int)VALVARIA_CONSTRUCTION_TYPE_FLAG.flexibleMaterial, value);
            }
        }

        public bool _06_BendingResistant
        {
            get
            {
                return m_06_bendingResistant;
            }

            set
            {
                m_06_bendingResistant = value;
                Update((int)VALVARIA_CONSTRUCTION_TYPE_FLAG.bendingResistant, value);
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// A null argument decodes whatever BitMask the base class already holds. A zero mask skips
        /// the tests and leaves all six fields false.
        /// </summary>
        public ConstructionTypeFlags(int? constructionTypeFlags = null)
        {
            if (constructionTypeFlags != null)
            {
                BitMask = (int)constructionTypeFlags;
            }

            if (BitMask != 0)
            {
                // Bits combine. With the trailing values, a mask of 40 (8 + 32) sets the steel and
                // bending-resistant fields, and bits above 32 are ignored.
                if ((BitMask & (int)VALVARIA_CONSTRUCTION_TYPE_FLAG.pipeSegments) > 0)
                {
                    // Direct field writes bypass the setters, so building an object makes no
                    // Update calls.
                    m_01_pipeSegments = true; // 1
                }

                if ((BitMask & (int)VALVARIA_CONSTRUCTION_TYPE_FLAG.brickStone) > 0)
                {
                    m_02_brickStone = true; // 2
                }

                if ((BitMask & (int)VALVARIA_CONSTRUCTION_TYPE_FLAG.ofPlasticMaterial) > 0)
                {
                    m_03_ofPlasticMaterial = true; // 4
                }

                if ((BitMask & (int)VALVARIA_CONSTRUCTION_TYPE_FLAG.ofSteelMaterial) > 0)
                {
                    m_04_ofSteelMaterial = true; // 8
                }

                if ((BitMask & (int)VALVARIA_CONSTRUCTION_TYPE_FLAG.flexibleMaterial) > 0)
                {
                    m_05_flexibleMaterial = true; // 16
                }

                if ((BitMask & (int)VALVARIA_CONSTRUCTION_TYPE_FLAG.bendingResistant) > 0)
                {
                    m_06_bendingResistant = true; // 32
                }
            }
        }

        #endregion
    }
}
