/*
 * Declares shared numeric identifiers, a fixed-layout record and a contract for talking to another
 * application. HLSlotNo gives integer slot numbers in two blocks. HLSis maps a 12-byte record
 * field by field. IExternalApplictaionProxy lets callers start an application, send it enum-typed
 * messages with a string payload, and subscribe to the messages it raises.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Security.Policy;
using Microsoft.VisualBasic.FileIO;
using System.Dynamic;
using System.Timers;
using System.Runtime.InteropServices;

namespace TORLATIX.Core
{
    public enum HLSlotNo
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

        /// <summary>
        /// Each entry after this one takes the next value from 21 on, so Lang_English_Sri_Lanka is
        /// 63; inserting or reordering entries here shifts every later number.
        /// </summary>
        Lang_EnglishAustralia = 20,
        Lang_BelgiumDutch,
        Lang_BelgiumGerman,
        Lang_BelgiumFrench,
        Lang_China_Trad,
        Lang_China_Simplified,
        Lang_Danish,
        Lang_German,
        Lang_Finnish,
        Lang_French,
        Lang_Greece,
        Lang_English_UK,
        Lang_English_IRL,
        Lang_Iceland,
        Lang_Italian,
        Lang_English_Canada,
        Lang_Croatian,
        Lang_Dutch,
        Lang_Norwegian,
        Lang_Polish,
        Lang_Portuguese,
        Lang_Romanian,
        Lang_Russian,
        Lang_Swedish,
        Lang_Swiss_French,
        Lang_Swiss_German,
        Lang_Swiss_Italian,
        Lang_English_Singapore,
        Lang_Slovenian,
        Lang_Spanish,
        Lang_Hungarian,
        Lang_English_USA,
        Lang_Brasil,
        Lang_Slovak,
        Lang_German_Austria,
        Lang_Czech,
        Lang_French_Canada,
        Lang_Malaysia,
        Lang_Turkey,
        Lang_SouthAfrica,
        Lang_English_USA_PACP,
        Lang_English_USA_WRC,
        Lang_English_New_Zealand,
        Lang_English_Sri_Lanka,

        /// <summary>
        /// Set explicitly to 68, leaving 64 to 67 unused, and distinct from
        /// Lang_English_New_Zealand at 62.
        /// </summary>
        Lang_NewSeeland = 68,

    }

    /// <summary>
    /// Explicit offsets pack the fields into 12 bytes with no padding: two 4-byte values at 0 and
    /// 4, a 2-byte value at 8, and single bytes at 10 and 11.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct HLSis
    { 
        [FieldOffset(0)]
		public UInt32  max_user;
        
        [FieldOffset(4)]
        public UInt32  cur_user;

		[FieldOffset(8)]
        public UInt16  exp_date;

		[FieldOffset(10)]
        public byte    flag;

		[FieldOffset(11)]
        public byte    res;
    } 

    public interface IExternalApplictaionProxy
    {

        event ExternalApplictaionMessageEventHandler ExternalApplictaionMessage;

        void SendMessage(Enum msgType, string msgPrams);

        /// <summary>
        /// args defaults to null, so callers may start the application without passing arguments.
        /// </summary>
        void StartApp(string[] args = null);
    }

}
