/*
 * Declares the numeric codes and native-layout records used to talk to a license module. The first
 * enum gives module addresses, the second gives slot numbers for features and languages, and the
 * third gives the access types. Two explicit-layout structs describe the license data. The header
 * record carries a slot count and a global expiry date and is followed by per-slot records, each
 * holding user counts, an expiry date and a flag byte.
 */
using System;
using System.Runtime.InteropServices;

namespace TORLATIX.Core
{
    public enum enuHLModuleAddr
    {
        /// <summary>
        /// Negative value, set apart from the one positive module address below.
        /// </summary>
        ValvaRia_Default = -1,
        ValvaRia_TORLATIX = 6428
    };

    /// <summary>
    /// Feature slots run 1 to 10 and language slots run 20 to 63 consecutively. Lang_NewSeeland
    /// stands apart at 68, so code that steps through slots by one reaches it only if it continues
    /// past 63.
    /// </summary>
    public enum enuHLSlotNo		/* codes for language slots, slots have to be increments of one */
    {
        ValvaRia_EntryMSSQL = 1,
        ValvaRia_Light = 2,
        ValvaRia_Show_ReportGenerator = 3,
        ValvaRia_ERD = 4,
        ValvaRia_Show_Map = 5,
        ValvaRia_EntryOracle = 6,
        ValvaRia_EntryAccess = 7,
        ValvaRia_CondorCenter = 8,
        ValvaRia_CondorMobile = 9,
        ValvaRia_CondorTablet = 10,

        Lang_EnglishAustralia = 20,		//20,
        Lang_BelgiumDutch = 21,			//21,
        Lang_BelgiumGerman = 22,		//22,
        Lang_BelgiumFrench = 23,		//23,
        Lang_China_Trad = 24,			//24,
        Lang_China_Simplified = 25,		//25,
        Lang_Danish = 26,				//26,
        Lang_German = 27,				//27,
        Lang_Finnish = 28,				//28,
        Lang_French = 29,				//29,
        Lang_Greece = 30,				//30,
        Lang_English_UK = 31,			//31,
        Lang_English_IRL = 32,			//32,
        Lang_Iceland = 33,				//33,
        Lang_Italian = 34,				//34,
        Lang_English_Canada = 35,		//35,
        Lang_Croatian = 36,				//36,
        Lang_Dutch = 37,				//37,
        Lang_Norwegian = 38,			//38,
        Lang_Polish = 39,				//39,
        Lang_Portuguese = 40,			//40,
        Lang_Romanian = 41,				//41,
        Lang_Russian = 42,				//42,
        Lang_Swedish = 43,				//43,
        Lang_Swiss_French = 44,			//44,
        Lang_Swiss_German = 45,			//45,
        Lang_Swiss_Italian = 46,			//46,
        Lang_English_Singapore = 47,		//47,
        Lang_Slovenian = 48,				//48,
        Lang_Spanish = 49,		  			//49,
        Lang_Hungarian = 50,				//50,
        Lang_English_USA = 51,			//51,

        Lang_Brasil = 52,
        Lang_Slovak = 53,
        Lang_German_Austria = 54,
        Lang_Czech = 55,
        Lang_French_Canada = 56,
        Lang_Malaysia = 57,
        Lang_Turkey = 58,
        Lang_SouthAfrica = 59,
        Lang_English_USA_PACP = 60,
        Lang_English_USA_WRC = 61,
        Lang_English_New_Zealand = 62,
        Lang_English_Sri_Lanka = 63,
        Lang_NewSeeland = 68
    };

    /// <summary>
    /// Values 0 to 3 choose where the module is searched for. DONT_CARE leaves the choice open
    /// between local and network.
    /// </summary>
    public enum enuHLAccessType
    {
        UNKNOWN = 0,
        LOCAL_DEVICE = 1,
        NET_DEVICE = 2,
        DONT_CARE = 3
    };

    /// <summary>
    /// Every field has a fixed byte offset, so the managed layout matches the native record. The
    /// header takes bytes 0 to 11, with two 16-bit fields around one 32-bit count, and the slot
    /// records start at byte 12.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct strHLLis    // public struct HL_LIS
    {
        [FieldOffset(0)]
        public UInt16 current_date;		    /* LIS 2 date, backward compatability */
        [FieldOffset(2)]
        public UInt16 res;			        /* reserved */
        /// <summary>
        /// Tells how many entries at the start of slots are meaningful.
        /// </summary>
        [FieldOffset(4)]
        public UInt32 num_slots;            /* number of slots that follow */
        [FieldOffset(8)]
        public UInt16 glob_exp_date;        /* global expiry date, overwites slot specific date */
        [FieldOffset(10)]
        public UInt16 res2;			        /* reserved */
        [FieldOffset(12)]
        public strHLSis[] slots;             // HL_SIS[HL_MAX_SLOTS];
    }

    /// <summary>
    /// One slot record is 12 bytes. The two 32-bit user counters fill bytes 0 to 7, the 16-bit
    /// expiry date fills bytes 8 and 9, and the flag and reserved bytes sit at 10 and 11.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct strHLSis  //  HL_SIS
    {
        [FieldOffset(0)]
        public UInt32 max_user;     /* max. number of users that may use this feature concurrently */
        [FieldOffset(4)]
        public UInt32 cur_user;     /* number of users that currently use this feature, ReadOnly! */
        [FieldOffset(8)]
        public UInt16 exp_date;		/* authorization slot expiry date */
        [FieldOffset(10)]
        public byte flag;			/* e.g. fast relogin etc. */
        [FieldOffset(11)]
        public byte res;			/* reserved */
    }
}
