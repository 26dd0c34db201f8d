/*
 * Keeps a set of on/off options packed into one int. TypeFlags holds the raw mask and changes bits
 * through Update. CatalogStyleFlags gives each of 31 options its own bool property, whose setter
 * stores the bool and sets or clears the matching bit, from 1 up to 1073741824 (bit 0 through bit
 * 30), so no setter ever touches the sign bit. The constructor works the other way and fills the
 * bools from a stored value. The bools and the mask are kept in step only through these two paths:
 * assigning BitMask after construction changes the mask but none of the bools.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class TypeFlags
    {
        /// <summary>
        /// Starts at 0, so a new object reports no bits set.
        /// </summary>
        protected int m_typeFlags;

        public int BitMask
        {
            get
            {
                return m_typeFlags;
            }
            // Replaces the whole mask without touching any bool kept by a derived class.
            set
            {
                m_typeFlags = value;
            }
        }

        /// <summary>
        /// A value of true ORs the bit in, and false ANDs the mask with the bit's complement, so
        /// other bits stay as they were. Mask 6 with Update(2, false) gives 6 &amp; ~2 = 4, and
        /// Update(8, true) then gives 12. A bit argument with several bits set changes all of them
        /// at once.
        /// </summary>
        protected void Update(int bit, bool value)
        {
            if (value)
                m_typeFlags |= bit;
            else
                m_typeFlags &= ~bit;
        }

        /// <summary>
        /// Overwrites the mask as a whole, in the same way as the BitMask setter.
        /// </summary>
        protected void Update(int value)
        {
            m_typeFlags = value;
        }
    }

    /// <summary>
    /// Every field defaults to false, which matches an empty mask; the constructor sets only those
    /// whose bit is present.
    /// </summary>
    public sealed class CatalogStyleFlags : TypeFlags
    {
        bool m_01_wellFormatted = false;
        bool m_02_germanType = false;
        bool m_03_englishType = false;
        bool m_04_danishType = false;
        bool m_05_customType = false;
        bool m_06_japanType = false;
        bool m_07_medellinType = false;
        bool m_08_australiaType = false;
        bool m_09_en13508Type = false;
        bool m_10_isybauOldType = false;
        bool m_11_atvM143Type = false;
        bool m_12_digikanType = false;
        bool m_13_isybauXMLType = false;
        bool m_14_danDasType = false;
        bool m_15_pacpType = false;
        bool m_16_dwam149Type = false;
        bool m_17_manholeType = false;
        bool m_18_lateralType = false;
        bool m_19_isImperial = false;
        bool m_20_upDownConcept = false;
        bool m_21_hasExceptions = false;

        /// <summary>
        /// Options 22 to 31 follow the same scheme and use bits 21 to 30.
        /// </summary>
        bool m_22_quickView = false;
        bool m_23_hasRatings = false;
        bool m_24_hasExchange = false;
        bool m_25_Rapport145Type = false;
        bool m_26_NZPIMType = false;
        bool m_27_NRWDefectClassType = false;
        bool m_28_WRCDomeasticDrainType = false;
        bool m_29_DDMS_CD535Type = false;
        bool m_30_NetherlandType = false;
        bool m_31_Rapport234Type = false;

        /// <summary>
        /// Bit 1: setting true on a mask of 0 gives 1, and setting false later clears only this
        /// bit, leaving every other option's bit as it was.
        /// </summary>
        public bool _01_WellFormatted
        {
            get
            {
                return m_01_wellFormatted;
            }
            set
            {
                m_01_wellFormatted = value;
                Update(1, value);
            }
        }

        public bool _02_GermanType
        {
            get
            {
                return m_02_germanType;
            }
            set
            {
                m_02_germanType = value;
                Update(2, value);
            }
        }

        /// <summary>
        /// Bit 4 (2^2); with _02_GermanType already on, a mask of 2 becomes 6.
        /// </summary>
        public bool _03_EnglishType
        {
            get
            {
                return m_03_englishType;
            }
            set
            {
                m_03_englishType = value;
                Update(4, value);
            }
        }

        public bool _04_DanishType
        {
            get
            {
                return m_04_danishType;
            }
            set
            {
                m_04_danishType = value;
                Update(8, value);
            }
        }

        public bool _05_CustomType
        {
            get
            {
                return m_05_customType;
            }
            set
            {
                m_05_customType = value;
                Update(16, value);
            }
        }

        public bool _06_JapanType
        {
            get
            {
                return m_06_japanType; 
            }
            set
            {
                m_06_japanType = value;
                Update(32, value);
            }
        }

        public bool _07_MedellinType
        {
            get
            {
                return m_07_medellinType;
            }
            set
            {
                m_07_medellinType = value;
                Update(64, value);
            }
        }

        public bool _08_AustraliaType
        {
            get
            {
                return m_08_australiaType;
            }
            set
            {
                m_08_australiaType = value;
                Update(128, value);
            }
        }

        /// <summary>
        /// Bit 256 (2^8); each property's bit is 2 raised to its number minus one, so the ninth
        /// uses 2^8.
        /// </summary>
        public bool _09_EN13508Type
        {
            get
            {
                return m_09_en13508Type;
            }
            set
            {
                m_09_en13508Type = value;
                Update(256, value);
            }
        }

        public bool _10_IsybauOldType
        {
            get
            {
                return m_10_isybauOldType;
            }
            set
            {
                m_10_isybauOldType = value;
                Update(512, value);
            }
        }

        public bool _11_ATVM143Type
        {
            get
            {
                return m_11_atvM143Type;
            }
            set
            {
                m_11_atvM143Type = value;
                Update(1024, value);
            }
        }

        /// <summary>
        /// Bit 2048 (2^11); clearing it on a mask of 2049 leaves 1.
        /// </summary>
        public bool _12_DigikanType
        {
            get
            {
                return m_12_digikanType;
            }
            set
            {
                m_12_digikanType = value;
                Update(2048, value);
            }
        }

        public bool _13_IsybauXMLType
        {
            get
            {
                return m_13_isybauXMLType;
            }
            set
            {
                m_13_isybauXMLType = value;
                Update(4096, value);
            }
        }


        public bool _14_DanDasType
        {
            get
            {
                return m_14_danDasType;
            }
            set
            {
                m_14_danDasType = value;
                Update(8192, value);
            }
        }

        public bool _15_PACPType
        {
            get
            {
                return m_15_pacpType;
            }
            set
            {
                m_15_pacpType = value;
                Update(16384, value);
            }
        }

        public bool _16_DWAM149Type
        {
            get
            {
                return m_16_dwam149Type;
            }
            set
            {
                m_16_dwam149Type = value;
                Update(32768, value);
            }
        }

        public bool _17_ManholeType
        {
            get
            {
                return m_17_manholeType;
            }
            set
            {
                m_17_manholeType = value;
                Update(65536, value);
            }
        }

        public bool _18_LateralType
        {
            get
            {
                return m_18_lateralType;
            }
            set
            {
                m_18_lateralType = value;
                Update(131072, value);
            }
        }


        /// <summary>
        /// Bit 262144 (2^18); setting true and then false returns the mask to its earlier value,
        /// since only this bit is touched.
        /// </summary>
        public bool _19_IsImperial
        {
            get
            {
                return m_19_isImperial;
            }
            set
            {
                m_19_isImperial = value;
                Update(262144, value);
            }
        }


        public bool _20_upDownConcept
        {
            get
            {
                return m_20_upDownConcept;
            }
            set
            {
                m_20_upDownConcept = value;
                Update(524288, value);
            }
        }

        public bool _21_HasExceptions
        {
            get
            {
                return m_21_hasExceptions;
            }
            set
            {
                m_21_hasExceptions = value;
                Update(1048576, value);
            }
        }

        /// <summary>
        /// Bit 2097152 (2^21), the first of the second group of fields.
        /// </summary>
        public bool _22_QuickView
        {
            get
            {
                return m_22_quickView;
            }
            set
            {
                m_22_quickView = value;
                Update(2097152, value);
            }
        }

        public bool _23_HasRatings
        {
            get
            {
                return m_23_hasRatings;
            }
            set
            {
                m_23_hasRatings = value;
                Update(4194304, value);
            }
        }

        public bool _24_HasExchange
        {
            get
            {
                return m_24_hasExchange;
            }
            set
            {
                m_24_hasExchange = value;
                Update(8388608, value);
            }
        }

        public bool _25_Rapport145Type
        {
            get
            {
                return m_25_Rapport145Type;
            }
            set
            {
                m_25_Rapport145Type = value;
                Update(16777216, value);
            }
        }

        public bool _26_NZPIMType
        {
            get
            {
                return m_26_NZPIMType;
            }
            set
            {
                m_26_NZPIMType = value;
                Update(33554432, value);
            }
        }

        public bool _27_NRWDefectClassType
        {
            get
            {
                return m_27_NRWDefectClassType;
            }
            set
            {
                m_27_NRWDefectClassType = value;
                Update(67108864, value);
            }
        }
        /// <summary>
        /// Bit 134217728 (2^27); a stored mask of 134217728 + 1 = 134217729, read back by the
        /// constructor, turns on this option and _01_WellFormatted.
        /// </summary>
        public bool _28_WRCDomesticDrainType
        {
            get
            {
                return m_28_WRCDomeasticDrainType;
            }
            set
            {
                m_28_WRCDomeasticDrainType = value;
                Update(134217728, value);
            }
        }

        public bool _29_DDMS_CD535Type
        {
            get
            {
                return m_29_DDMS_CD535Type;
            }
            set
            {
                m_29_DDMS_CD535Type = value;
                Update(268435456, value);
            }
        }

        public bool _30_NetherlandType
        {
            get
            {
                return m_30_NetherlandType;
            }
            set
            {
                m_30_NetherlandType = value;
                Update(536870912, value);
            }
        }


        /// <summary>
        /// Bit 1073741824 (2^30) is the highest used; it stays positive in an int, so its &gt; 0
        /// test in the constructor works like the others.
        /// </summary>
        public bool _31_Rapport234Type
        {
            get
            {
                return m_31_Rapport234Type;
            }
            set
            {
                m_31_Rapport234Type = value;
                Update(1073741824, value);
            }
        }

        /// <summary>
        /// Null leaves the mask at 0 with all options off. A given value is cast to int, which in
        /// the default unchecked context keeps only the low 32 bits, so 4294967297 becomes 1 and
        /// turns on only _01_WellFormatted. The setters are not used here, so the mask is stored
        /// exactly as given, including any bit 31 it carries.
        /// </summary>
        public CatalogStyleFlags(long? styleFlags = null)
        {
            if (styleFlags.HasValue)
                this.BitMask = (int) styleFlags.Value;
            // A zero mask skips the tests, since every field is already false.
            if( this.BitMask!=0 )
            { 
                // Each test sets a field only when its bit is present and never clears one. For
                // mask 6, both 6 & 2 and 6 & 4 are nonzero, so _02_GermanType and _03_EnglishType
                // come out true and the rest stay false.
                if ((BitMask & 1) > 0) m_01_wellFormatted = true;
                if ((BitMask & 2) > 0) m_02_germanType = true;
                if ((BitMask & 4) > 0) m_03_englishType = true;
                if ((BitMask & 8) > 0) m_04_danishType = true;
                if ((BitMask & 16) > 0) m_05_customType = true;
                if ((BitMask & 32) > 0) m_06_japanType = true;
                if ((BitMask & 64) > 0) m_07_medellinType = true;
                if ((BitMask & 128) > 0) m_08_australiaType = true;
                if ((BitMask & 256) > 0) m_09_en13508Type = true;
                if ((BitMask & 512) > 0) m_10_isybauOldType = true;
                if ((BitMask & 1024) > 0) m_11_atvM143Type = true;
                if ((BitMask & 2048) > 0) m_12_digikanType = true;
                if ((BitMask & 4096) > 0) m_13_isybauXMLType = true;
                if ((BitMask & 8192) > 0) m_14_danDasType = true;
                if ((BitMask & 16384) > 0) m_15_pacpType = true;
                if ((BitMask & 32768) > 0) m_16_dwam149Type = true;
                if ((BitMask & 65536) > 0) m_17_manholeType = true;
                if ((BitMask & 131072) > 0) m_18_lateralType = true;
                if ((BitMask & 262144) > 0) m_19_isImperial = true;
                if ((BitMask & 524288) > 0) m_20_upDownConcept = true;
                if ((BitMask & 1048576) > 0) m_21_hasExceptions = true;

                // The same tests cover bits 2097152 to 1073741824; bit 31 of the mask has no
                // field, so it stays in BitMask without any property reporting it.
                if ((BitMask & 2097152) > 0) m_22_quickView = true;
                if ((BitMask & 4194304) > 0) m_23_hasRatings = true;
                if ((BitMask & 8388608) > 0) m_24_hasExchange = true;
                if ((BitMask & 16777216) > 0) m_25_Rapport145Type = true;
                if ((BitMask & 33554432) > 0) m_26_NZPIMType = true;
                if ((BitMask & 67108864) > 0) m_27_NRWDefectClassType = true;
                if ((BitMask & 134217728) > 0) m_28_WRCDomeasticDrainType = true;
                if ((BitMask & 268435456) > 0) m_29_DDMS_CD535Type = true;
                if ((BitMask & 536870912) > 0) m_30_NetherlandType = true;
                if ((BitMask & 1073741824) > 0) m_31_Rapport234Type = true;
            }
        }
    }
}
