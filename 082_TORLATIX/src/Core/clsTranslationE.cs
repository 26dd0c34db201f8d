/*
 * Declares the types used with clsTranslation: the language-change delegate, two private enums for
 * debug flags and file layouts, the public language enum and the struct describing one language.
 * Values of enmLanguages are the keys of the table built in GenerateISOHashtable, and each
 * strISOLanguage gives the file and folder name and the culture name that are used to find files
 * and match cultures.
 */
using System.Runtime.InteropServices;

namespace TORLATIX.Core
{

    public partial class clsTranslation : IclsTranslation
    {

        #region ODR Constants
        /// <summary>
        /// Language change notification
        /// </summary>
        public delegate void LanguageChangeEvent(enmLanguages newLanguage);

        /// <summary>
        /// debug flags
        /// </summary>
        private enum enmDebugFlags : uint
        {
            /// <summary>
            /// Bit flags tested with '&amp;': DebugLngFileLoading enables logging of each section
            /// and line read, and All sets every bit.
            /// </summary>
            None = 0,
            All = 0xFFFFFFFF,
            DebugLngFileLoading = 0x01,
        }

        private enum enmLngFileMode
        {
            /// <summary>
            /// One value per folder layout detected in Init; BuildLanguageFileName and
            /// GetAvailableLanguages switch on it.
            /// </summary>
            AppOther = 1,
            AppValvaRia8 = 2,
            AppScanEx = 3,
            AppLanguageDir = 4,
        }

        /// <summary>
        /// Verfügbare Sprachen
        /// </summary>
        [Guid("E52573EA-8702-470a-8BEC-D4775655048C"),
        ComVisible(true)]
        public enum enmLanguages
        {
            /// <summary>
            /// Unknown and None sit far from the numbered languages. The others count up from
            /// AUSTRALIA = 1 (AUSTRIA = 2, and so on), so inserting a member mid-list changes every
            /// later value that callers and COM clients see.
            /// </summary>
            Unknown = 999998,
            None = 999999,
            AUSTRALIA = 1,
            AUSTRIA,
            BAHRAIN_EN,
            BELGIUM_FR,
            BELGIUM_GE,
            BELGIUM_NL,
            BRASIL,
            CANADA_EN,
            CANADA_FR,
            CHINA_SIMP,
            CHINA_TRAD,
            CROATIA,
            CZECH_REP,
            DENMARK,
            ESTONIA,
            FINLAND,
            FRANCE,
            GERMANY,
            GREECE,
            HUNGARY,
            ICELAND,
            IRELAND,
            ITALY,
            KUWAIT_EN,
            MALAYSIA,
            NETHERLANDS,
            NEW_ZEALAND,
            NORWAY,
            OMAN_EN,
            POLAND,
            PORTUGAL,
            QATAR_EN,
            ROMANIA,
            RUSSIA,
            SAUDIARABIA_EN,
            SINGAPORE,
            SLOVAKIA,
            SLOVENIA,
            SOUTHAFRICA,
            SPAIN,
            SRILANKA,
            SUISSE_FR,
            SUISSE_GE,
            SUISSE_IT,
            SWEDEN,
            TURKEY,
            UAE_EN,
            UK,
            USA,
            BAHRAIN_AR,
            EGYPT_AR,
            KUWAIT_AR,
            OMAN_AR,
            QATAR_AR,
            SAUDIARABIA_AR,
            UAE_AR,
            EGYPT_EN,
            LATVIA,
            SERBIA,
            JAPAN
        }

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        // Language structure
        /// </summary>
        [Guid("8D2571FD-9C4F-4011-A0B2-F28BA1EAC978"),
        ComVisible(true)]
        public struct strISOLanguage
        {
            /// <summary>
            /// The strings are marshalled as BSTRs so that COM clients can read the struct.
            /// </summary>
            [MarshalAs(UnmanagedType.BStr)]
            public string ValvaRiaName;
            [MarshalAs(UnmanagedType.BStr)]
            public string ISOName;
            public enmLanguages LngConst;
            /// <summary>
            /// Set for every table entry; false for None, Unknown and some country entries.
            /// </summary>
            public bool IsISOLanguage;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="sValvaRiaName"></param>
            /// <param name="sISOName"></param>
            /// <param name="eLngConst"></param>
            /// <param name="bIsISOLanguage"></param>
            internal strISOLanguage(string sValvaRiaName, string sISOName, enmLanguages eLngConst, bool bIsISOLanguage)
            {
                // The constructor is internal, so only this assembly, in practice
                // GenerateISOHashtable, creates filled entries.
                ValvaRiaName = sValvaRiaName;
                ISOName = sISOName;
                LngConst = eLngConst;
                IsISOLanguage = bIsISOLanguage;
            }
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
    }
}
