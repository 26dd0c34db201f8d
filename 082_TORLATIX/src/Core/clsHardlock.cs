using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace TORLATIX.Core
{
    /// <summary>
    /// Static wrapper around the dongle API. All state is process-wide, so one login is shared by
    /// every caller until Logout.
    /// </summary>
    public static class clsHardlock
    {
        #region Private variables

        /// <summary>
        /// Keep-alive period in milliseconds for AvailThread. It is read on each loop pass, so a
        /// change applies from the next sleep.
        /// </summary>
        private static int m_PollingInternall = 20000;
        /// <summary>
        /// Slot names by slot number minus one: slot 1 is index 0. "?" marks slots with no name.
        /// SlotName bounds-checks against this array's length, not against the dongle's slot count.
        /// </summary>
        private static string[] m_slotNames = new string[] {
        "ValvaRia Entry MS-SQL","?","?",
        "ValvaRia ERD","?","ValvaRia Entry ORACLE","ValvaRia Entry MS-ACCESS","ValvaRiaCondor Center","ValvaRiaCondor Mobile",
        "?","?","?","?","?","?","?","?","?",
        "?","English AUS","Belgium Dutch","Belgium German","Begium French",
        "China traditional","China simplyfied","Danish","German","Finish",
        "French","Greece","English UK","English IRL","Iceland",
        "Italien","English CDN","Croatian","Dutch","Norwegian",
        "Polish","Portuguese","Romanian","Russian","Swedish",
        "Swiss French","Swiss German","Swiss Italian","English Singapore","Slovenian",
        "Spanish","Hungarian","English USA","Brasil"};
        /// <summary>
        /// The three key buffers are passed as they are to HLM_LOGIN. Their sizes (8, 8, 91 bytes)
        /// are fixed here and must match what the driver expects.
        /// </summary>
        private static byte[] m_refKey = new byte[8]; // placeholder for the reference key
        private static byte[] m_verKey = new byte[8]; // placeholder for the verification key
        private static byte[] m_rusVK2 = new byte[91]; // placeholder for the vendor key
        /// <summary>
        /// Gate for every public call. While false, methods return -1, 0, "" or UNKNOWN instead of
        /// calling the driver.
        /// </summary>
        private static bool m_loginDone = false;
        /// <summary>
        /// Set by a successful OccupySlot. IsModuleAvailable uses it to count this process's own
        /// seat as taken.
        /// </summary>
        private static bool m_isOccupied = false;
        private static Thread m_availThread = null;
        /// <summary>
        /// Day 0 of the dongle's day counter. Every stored day count is added to this date, and
        /// ExpirationDate returns it to mean "no expiry".
        /// </summary>
        private static DateTime m_startDate = new DateTime(1999, 1, 1);
        private static enuHLAccessType m_accessType = enuHLAccessType.UNKNOWN;
        /// <summary>
        /// Filled only by CheckAllSlots. Until then num_slots is 0 and slots is null, so every
        /// slot-range check fails.
        /// </summary>
        private static strHLLis m_allSlotsInfo;

        #endregion

        #region Private structures, enums and DLL declarations

        // Source: Signal Computing
        private struct strHLLis
        {
            public ushort current_date;
            public ushort res; // = 0 immer
            public ushort num_slots; // wievele slots
            public ushort glob_exp_date;
            public ushort res2; // = 0 immer
            public strHLSis[] slots;
        }
        private struct strHLSis
        {
            public uint max_user;
            public uint cur_user;
            public ushort exp_date;
            public byte flag;
            public byte res;
        }


        // Source: TorlaTix-DLL ;-)
        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_LOGIN(ushort modad, ushort access, byte[] refkey, byte[] verkey);

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_LOGOUT();

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_AVAIL();

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_VERSION();

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_HLSVERS();

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_ACCINF();

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_PORTINF();

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_USERINF();

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_MAXUSER();

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_READID(out ushort IDLow, out ushort IDHigh);

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_SERVERADDR(byte[] addr, ref ushort count);

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_CODE(byte[] data, ushort count);

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_MEMINF();

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_READ(ushort reg, out ushort regvalue);

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_READBL(byte[] memory);

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_WRITE(ushort reg, ushort regvalue);

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_WRITEBL(byte[] memory);

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_ABORT();

        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HL_ERRMSGB(ushort num, ushort options, [MarshalAs(UnmanagedType.LPArray)] byte[] errmsg, int buflen);

        /// <summary> Hardlock operations based on bit operations </summary>
        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HLM_LOGIN(ushort modad, ushort access, byte[] refkey, byte[] verkey, byte[] vkey, int RUSOptions, byte[] SearchStr);

        /// <summary> Hardlock operations based on bit operations </summary>
        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HLM_LOGOUT();

        /// <summary> Hardlock operations based on bit operations </summary>
        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HLM_ISRUSHL(out int rusid);

        /// <summary> Hardlock operations based on bit operations </summary>
        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HLM_CHECKEXPDATE(int slot, out ushort year, out ushort month, out ushort day);

        /// <summary> Hardlock operations based on bit operations </summary>
        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HLM_CHECKCOUNTER(ushort incvalue, out int maxcounter, out int currentcounter);

        /// <summary> Hardlock operations based on bit operations </summary>
        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HLM_OCCUPYSLOT(int slot);

        /// <summary> Hardlock operations based on bit operations </summary>
        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HLM_FREESLOT(int slot);

        /// <summary> Hardlock operations based on bit operations </summary>
        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HLM_CHECKSLOT(int slot, out int maxuser, out int curruser);

        /// <summary> Hardlock operations based on bit operations </summary>
        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HLM_GETRUSINFO(ref int BufLen, byte[] Buffer, ushort Base64);

        /// <summary> Hardlock operations based on bit operations </summary>
        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HLM_WRITELICENSE(int BufLen, byte[] Buffer, ushort Access, byte[] SearchStr, ushort Options);

        /// <summary> Hardlock operations based on bit operations </summary>
        [DllImport("HLVDD.DLL", CallingConvention = CallingConvention.StdCall)]
        private static extern ushort HLM_CHECKALLSLOTS(ref int BufLen, byte[] licstruct);

        #endregion

        #region Private static methods

        /// <summary> converts a byte array to the Hardlock-License-Format </summary>
        private static void ByteArrayToHLLis(ref byte[] array, out strHLLis structure)
        {
            // Raw layout, all fields little-endian: a 12-byte header of current_date (bytes 0-1),
            // num_slots (4-7) and glob_exp_date (8-9), then 12 bytes per slot. For example, slot
            // index 2 starts at byte 12 + 2*12 = 36.
            int i = 0;
            i = array.Length;

            structure.current_date = (ushort)(array[0] + (array[1] << 8));
            structure.res = 0;
            structure.num_slots = (ushort)(array[4] + (array[5] << 8) + (array[6] << 16) + (array[7] << 24));
            structure.glob_exp_date = (ushort)(array[8] + (array[9] << 8));
            structure.res2 = 0;
            // The array length is not checked against num_slots, so a buffer shorter than 12 +
            // 12*num_slots throws IndexOutOfRangeException.
            structure.slots = new strHLSis[structure.num_slots];
            for (int n = 0; n < structure.num_slots; n++)
            {
                // Per-slot fields: max_user at offset 0-3, cur_user at 4-7, exp_date at 8-9, flag
                // at 10, res at 11.
                structure.slots[n].max_user = (uint)(array[12 + (n * 12)] + (array[13 + (n * 12)] << 8) + (array[14 + (n * 12)] << 16) + (array[15 + (n * 12)] << 24));
                structure.slots[n].cur_user = (uint)(array[16 + (n * 12)] + (array[17 + (n * 12)] << 8) + (array[18 + (n * 12)] << 16) + (array[19 + (n * 12)] << 24));
                structure.slots[n].exp_date = (ushort)(array[20 + (n * 12)] + (array[21 + (n * 12)] << 8));
                structure.slots[n].flag = array[22 + (n * 12)];
                structure.slots[n].res = array[23 + (n * 12)];  // = 0 immer
            }
        }

        /// <summary> converts days to the Hardlock date format </summary>
        private static void ConvertAPIDaysToDate(ushort days, out ushort Day, out ushort Month, out ushort Year)
        {
            // Source: Signal Computing
            // Remark: Hardlock-Date-Format: 1. Day: 1900.01.01, Max Day: 2078.06.06

            // get days since 1/1/0000
            uint value = (uint)(days + 730120 - 365);

            // now find the year
            uint y = (uint)((value * 400UL) / 146097);
            // The estimate uses 146097 days per 400 years and may fall short. Stepping up stops at
            // the first year whose cumulative day count reaches value. Example: days 0 gives value
            // 729755; YearsToDays(1998) = 729754 and YearsToDays(1999) = 730119, so Year = 1999.
            while (YearsToDays(y) < value)
                y++;

            // extract the year
            Year = (ushort)y; 

            // ...and the day and month within the year
            y = value - YearsToDays(y - 1);
            // After February, 2 is added so that every year looks as if February had 30 days. In
            // leap years 1 is given back, which puts the month formula in step. Example: non-leap
            // day 60 becomes 62, so Month = 9207/3057 = 3 and Day = 62 - 61 = 1, giving 1 March.
            if (y > 59)
            {
                y += 2;
                if (Leap(Year))
                    y -= (uint)(y > 62 ? 1 : 2);
            }
            // Month from day-of-year. Example: day 1 gives (100+3007)/3057 = 1, and Day = 1 -
            // MonthsToDays(1) = 1 - 0 = 1, so API day 0 maps to 1999-01-01, the same as
            // m_startDate.
            Month = (ushort)((y * 100 + 3007) / 3057);
            Day = (ushort)(y - MonthsToDays(Month));
        }

        /// <summary> calculates Leap year value 0=FALSE, 1=TRUE </summary>
        private static bool Leap(uint yr)
        {
            // && binds tighter than ||, so this reads: divisible by 400, or divisible by 4 and not
            // by 100.
            return yr % 400 == 0 || yr % 4 == 0 && yr % 100 != 0;
        }

        /// <summary> calculates how many days to the last month is (09 => 243 days) </summary>
        private static uint MonthsToDays(uint month)
        {
            // Days before the given month, with February counted as 30 days. Example: month 3
            // gives (9171 - 3007)/100 = 61.
            return ((month * 3057) - 3007) / 100;
        }

        /// <summary> calculates how many days to the last year is (1999 => 299351 days) </summary>
        private static uint YearsToDays(uint yr)
        {
            // Days in years 1..yr of the proleptic Gregorian calendar. Example: 1999 gives 729635
            // + 499 - 19 + 4 = 730119.
            return ((yr * 365) + (yr / 4) - (yr / 100) + (yr / 400));
        }
        #endregion

        #region Public static methods

        /// <summary> returns a Hardlock error message </summary>
        public static string ErrMsg(int error)
        {
            string strErrMsg;
            byte[] bytErrMsg;

            // Error texts are fetched only while logged in and only for positive codes. Zero,
            // negative codes and the logged-out case all give "".
            if (m_loginDone && (error > 0))
            {
                try
                {
                    // A 64-byte buffer; the whole buffer is decoded, including any padding after
                    // the text.
                    bytErrMsg = new byte[64];
                    HL_ERRMSGB((ushort)error, 0, bytErrMsg, 64);
                    strErrMsg = System.Text.Encoding.ASCII.GetString(bytErrMsg);
                }
                catch (System.DllNotFoundException ex)
                {
                    throw ex;
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return "";
            }

            return strErrMsg;
        }

        /// <summary> Logs on to a new SubDevice. Each call to HLM_LOGIN reserves a new SubDevice or logs
        /// on to a modul which has already logged on to. </summary>
        public static int Login(enuHLModuleAddr moduleAddress, enuHLAccessType desiredAccessType)
        {
            // A second call while logged in does not reach the driver; it returns -1 and keeps the
            // existing session.
            if (!m_loginDone)
            {
                try
                {
                    // The default address is mapped to the TORLATIX module before login.
                    if (moduleAddress == enuHLModuleAddr.ValvaRia_Default)
                    {
                        moduleAddress = enuHLModuleAddr.ValvaRia_TORLATIX;
                    }

                    // No RUS options and no search string are passed, so the driver's default
                    // search is used.
                    ushort returnCode = HLM_LOGIN((ushort)moduleAddress, (ushort)desiredAccessType, m_refKey, m_verKey, m_rusVK2, 0, null);
                    switch (returnCode)
                    {
                        case 8:
                            throw new Exception("Sorry, a network error occured, maybe protocol (IPX/Netbios) not loaded!");
                        case 7:
                            throw new Exception("Sorry, no Hardlock with this ID found!");
                        case 11:
                            throw new Exception("Sorry, version mismatch between API and HL-Server or device driver!");
                        case 256:
                            throw new Exception("Sorry, too many logins to HL-Server. Login table full!");
                        case 15:
                            throw new Exception("Sorry, invalid environment search string!! (HL_SEARCH)");
                        case 14:
                            throw new Exception("Sorry, cannot open driver, maybe Hardlock driver not installed!");
                        case 17:
                            throw new Exception("Sorry, no valid licence memory image found!! (LM)");
                        case 18:
                            throw new Exception("Sorry, no licence information for the requested slot!! (LM)");
                        // The flag must be set before AccessInfo, because AccessInfo returns
                        // UNKNOWN while it is false.
                        case 0:
                            // Login successfull
                            m_loginDone = true;
                            m_accessType = AccessInfo();
                            // The keep-alive thread starts only for network access. A local dongle
                            // needs no polling here.
                            if (m_accessType == enuHLAccessType.NET_DEVICE)
                            {
                                m_availThread = new Thread(AvailThread);
                                m_availThread.Start();
                            }
                            break;
                        default:
                            throw new Exception("Sorry, an unexpected error occured!! ERROR: " + returnCode);
                    }

                    return returnCode;

                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // -1 means "already logged in" and is meant to be harmless for callers that log in
                // more than once.
                return -1; // schon eingeloggt (soll aber harmlos sein!)
            }
        }

        /// <summary> Logs off the SubDevice from the Hardlock System. If HL_LOGOUT is called on the
        /// ModuleAddress MA_DONGLE then the complete Hardlock-Dongle gets released for other 
        /// applications. </summary>
        public static int Logout()
        {
            int returnValue;

            if (m_loginDone)
            {
                try
                {
                    // Stop the AvailThread - we don't need him anymore
                    if (m_availThread != null)
                    {
                        // The pause comes before the interrupt, and the flag is cleared after it.
                        // AvailThread ends either through the interrupt during its sleep or by
                        // seeing the cleared flag on its next pass.
                        Thread.Sleep(500);
                        m_availThread.Interrupt();
                    }

                    // Login is terminated
                    m_loginDone = false;
                    // State is reset before the driver logout, so it is cleared even if HLM_LOGOUT
                    // throws.
                    m_accessType = enuHLAccessType.UNKNOWN;
                    m_isOccupied = false;

                    returnValue = HLM_LOGOUT();
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
            else // wegen Aufruf in Sub New nicht LMAPI10.LoginFehler werfen
            {
                // -1 means no login existed. Callers running during construction rely on this not
                // throwing.
                return -1;
            }

            return returnValue;
        }

        /// <summary> Call the function periodically, e.g. with EVERY 10 SECONDS. This does not affect
        /// any Kopierschutz statistics. </summary>
        private static void AvailThread()
        {
            // The loop runs until login ends. Each pass sleeps first, so the first HL_AVAIL comes
            // one interval after login.
            while (m_loginDone)
            {
                try
                {
                    Thread.Sleep(m_PollingInternall);
                }
                catch (ThreadInterruptedException)
                {
                    // An interrupt during the sleep ends the thread at once, with no further
                    // HL_AVAIL call.
                    break;
                }
                try
                {
                    HL_AVAIL();
                }
                catch (Exception ex)
                {
                    // Driver errors are swallowed so that one failed keep-alive does not end the
                    // thread.
                    ex.ToString(); // keep ;-)
                }
            }
        }

        /// <summary> Call the function periodically, e.g. with EVERY 10 SECONDS. This does not affect
        /// any Kopierschutz statistics. </summary>
        public static int Avail()
        {
            int retval;

            // Manual keep-alive for callers. It returns the raw driver code, or -1 when logged
            // out.
            if (m_loginDone)
            {
                try
                {
                    retval = HL_AVAIL();
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return -1;
            }

            return retval;
        }

        /// <summary> Returns information about the access types HL_AVAIL to the Hardlock system. </summary>
        public static enuHLAccessType AccessInfo()
        {
            enuHLAccessType returnAccesssInfo;

            if (m_loginDone)
            {
                try
                {
                    // The driver's code is cast straight to the enum, so values outside the enum
                    // pass through unchanged.
                    returnAccesssInfo = (enuHLAccessType)HL_ACCINF();
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                return enuHLAccessType.UNKNOWN;
            }

            return returnAccesssInfo;
        }

        /// <summary> Returns the IPX, SPX or Netbios name of the Hardlock-Server. Uses the API function
        /// HL_SERVERADDR. </summary>
        public static string ServerAddress()
        {
            if (m_loginDone)
            {
                // The cached access type filters first, then the live AccessInfo is queried, so
                // the server address is read only while access is currently via the network.
                if (m_accessType == enuHLAccessType.LOCAL_DEVICE || m_accessType == enuHLAccessType.NET_DEVICE)
                {
                    if (AccessInfo() == enuHLAccessType.NET_DEVICE)
                    {
                        try
                        {
                            // bufLen goes in as the buffer size and the driver may update it. The
                            // whole 256-byte buffer is decoded either way.
                            ushort bufLen = 256;
                            byte[] addrBuf = new byte[bufLen];
                            HL_SERVERADDR(addrBuf, ref bufLen);
                            return System.Text.Encoding.ASCII.GetString(addrBuf);
                        }
                        catch (System.Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
            }
            return "";
        }

        /// <summary> Occupies a Hardlock Slot exclusively. </summary>
        /// <param name="slot">Slot to occupie</param>
        /// <returns>Returns the return code of HLM_OCCUPYSLOT</returns>
        public static int OccupySlot(int slot)
        {
            if (m_loginDone)
            {
                if (m_accessType == enuHLAccessType.LOCAL_DEVICE || m_accessType == enuHLAccessType.NET_DEVICE)
                {
                    // Slot numbers are 1-based and limited by the last CheckAllSlots result.
                    // Without one, num_slots is 0 and this always returns -2.
                    if ((slot > 0) && (slot <= m_allSlotsInfo.num_slots))
                    {
                        try
                        {
                            ushort retVal = HLM_OCCUPYSLOT(slot);
                            // Only a zero return marks the seat as ours. Any other driver code is
                            // handed back without changing state.
                            if (retVal == 0) // HL_ERR_NOERROR
                            {
                                m_isOccupied = true;
                            }
                            return retVal;
                        }
                        catch (System.Exception ex)
                        {
                            throw ex;
                        }
                    }
                    else
                    {
                        return -2; // wrong Slot no.!
                    }
                }
            }
            return -1;
        }

        /// <summary> Deoccupies a Hardlock Slot </summary>
        /// <param name="slot">Slot to deoccupie</param>
        /// <returns>Return code of HLM_FREESLOT</returns>
        public static int FreeSlot(int slot)
        {
            if (m_loginDone)
            {
                if (m_accessType == enuHLAccessType.LOCAL_DEVICE || m_accessType == enuHLAccessType.NET_DEVICE)
                {
                    if ((slot > 0) && (slot <= m_allSlotsInfo.num_slots))
                    {
                        try
                        {
                            int retVal = 0;
                            // Only a zero return clears the occupied flag.
                            if (HLM_FREESLOT(slot) == 0) // HL_ERR_NOERROR
                            {
                                m_isOccupied = false;
                            }
                            return retVal;
                        }
                        catch (System.Exception ex)
                        {
                            throw ex;
                        }
                    }
                    else
                    {
                        return -2; // wrong Slot no.!
                    }
                }
            }
            return -1;
        }

        /// <summary> Checks if the Hardlock Dongle is available at all </summary>
        public static bool IsDongleAvailable()
        {
            if (m_loginDone)
            {
                // The cached access type is refreshed from the driver here, so later methods see
                // the current local or network state.
                m_accessType = AccessInfo();
                if (m_accessType == enuHLAccessType.LOCAL_DEVICE || m_accessType == enuHLAccessType.NET_DEVICE)
                {
                    // The slot table is refreshed on every availability check. Its return code is
                    // not looked at, so a failed read keeps the previous table.
                    CheckAllSlots();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary> Checks if a specific module is available on the Hardlock Dongle </summary>
        /// <returns> 0: Module available, -1: not logged in, -2: wrong slot no.,
        /// -7: no licenses, -8: no free license, -9: license expired </returns>
        public static int IsModuleAvailable(int slot)
        {
            if (m_loginDone)
            {
                // This refreshes both the access type and the slot table before the slot limits
                // are read.
                if (IsDongleAvailable())
                {
                    if ((slot > 0) && (slot <= m_allSlotsInfo.num_slots))
                    {
                        // check if there are any licenses at all
                        if (MaximumUser(slot) < 1)
                            return -7; // no licenses

                        // check if any licenses are still available
                        if (m_isOccupied)
                        {
                            // While occupied, our own seat is already in CurrentUser, so cur ==
                            // max still counts as available.
                            if (MaximumUser(slot) < CurrentUser(slot))
                            {
                                return -8; // no free license
                            }
                        }
                        else // not occupied
                        {
                            // Not occupied: we would need one more seat, so cur == max means the
                            // slots are full.
                            if (MaximumUser(slot) <= CurrentUser(slot))
                            {
                                return -8; // no free license
                            }
                        }

                        // check the expiration date of the module
                        DateTime expDate = ExpirationDate(slot);
                        // m_startDate stands for "no expiry date", so it never counts as expired.
                        // The comparison uses the dongle's own date, not the PC clock.
                        if (expDate != m_startDate && expDate < CurrentDate)
                        {
                            return -9; // license expired
                        }

                        return 0; // module available
                    }
                    else // Slot not available on our Hardlock-Dongle
                    {
                        return -2; // wrong Slot no.!
                    }
                }
            }

            return -1; // not logged in
        }

        /// <summary> Writes the new Hardlock-License-Structure in the Hardlock Server memory
        /// Given Structure (Output from HL_CHECKALLSLOTS) must point to a Block with Length (Bufflen)
        /// to control overflow! </summary>
        /// <remarks>  NetLicense and LocalLicense are updatable with this function.
        /// Parameter Description
        /// BufLen:  Length of the new License Structure File
        /// Buffer:  Buffer contains the License-Structure-File
        /// Access:  LOCAL_DEVICE   = 2 (changes in Operating System)
        /// NET_DEVICE  = 3 (changes in Hardlock-Server)
        /// Options: HW_RUS_OPT_DELETE_LIC = 0x1 (if new Version of Structure is greater then memory, than old License-Information must be deleted)
        /// Return Code: -99 if the license file does not exist </remarks>
        public static int WriteLicense(string licFile)
        {
            // Source: Signal Computing (modified)
            // Remarks: Writes the new Hardlock-License-Structure in the Hardlock Server memory
            //          Given Structure (Output from HL_CHECKALLSLOTS) must point to a Block with Length (Bufflen)
            //          to control overflow!
            // Parameter Beschreibung
            // BufLen:  Length of the new License Structure File
            // Buffer:  Buffer contains the License-Structure-File
            // Access:  LOCAL_DEVICE   = 2 (changes in Operating System)
            //          NET_DEVICE = 3 (changes in Hardlock-Server)
            // Options: HLFL_DELETE_OLD = 0x1 (if new Version of Structure is greater then memory, than old License-Information must be deleted)

            if (m_loginDone)
            {
                if (m_accessType == enuHLAccessType.LOCAL_DEVICE || m_accessType == enuHLAccessType.NET_DEVICE)
                {
                    try
                    {
                        FileInfo file = new FileInfo(licFile);
                        // A missing file skips the driver call and falls through to -99.
                        if (file.Exists)
                        {
                            // The whole file is read into memory in one buffer. Read's return
                            // count is not checked.
                            byte[] buffer = new byte[file.Length];
                            var filestream = file.OpenRead();
                            filestream.Read(buffer, 0, buffer.Length);
                            filestream.Close();

                            // Option 1 allows old licence data to be deleted when the new
                            // structure is larger. Access is the current local or network mode.
                            return HLM_WRITELICENSE(buffer.Length, buffer, (ushort)m_accessType, null, 1); // HW_RUS_OPT_DELETE_LIC
                        }
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    return -99; // license file not found
                }
            }
            return -1;
        }

        /// <summary> Writes all available informations about the hardlock-dongle into the private
        /// structure variable </summary>
        /// <returns> If return code >0, then error message contains an error according to the
        /// User-Software-List file UserInterfaceAPI.pdf </returns>
        /// <remarks> Writes all informations of the hardlock-dongle into the strHLLis structure variable </remarks>
        public static int CheckAllSlots()
        {
            // Two-call pattern: the first call, with a null buffer, only reports the required
            // length in BufLen.
            int BufLen = 0;

            if (m_loginDone)
            {
                if (m_accessType == enuHLAccessType.LOCAL_DEVICE || m_accessType == enuHLAccessType.NET_DEVICE)
                {
                    try
                    {
                        // check the structure size
                        ushort returnCode = HLM_CHECKALLSLOTS(ref BufLen, null);

                        // If no length is reported, the return code of the size query is handed
                        // back and the table keeps its previous contents.
                        if (BufLen > 0)
                        {
                            // create license structure of dongle
                            byte[] licenseStructure = new byte[BufLen];

                            // read licenese information
                            returnCode = HLM_CHECKALLSLOTS(ref BufLen, licenseStructure);

                            // The table is replaced only on success, so a failed read leaves the
                            // previous data in place.
                            if (returnCode == 0) // HL_ERR_NOERROR
                            {
                                ByteArrayToHLLis(ref licenseStructure, out m_allSlotsInfo);
                            }
                        }
                        return returnCode;
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            // -1 when not logged in or when access is neither local nor network.
            return -1; // wegen privater Sub Login Private-Eigenschaft
        }
        #endregion

        #region Public class properties

        /// <summary> Gives the start date. This is the last compilation date of the Hardlock
        /// software. </summary>
        /// <example><code> MsgBox "The program was compiled on " & dtmStartDate.ToString
        /// </code></example>
        public static DateTime StartDate
        {
            get
            {
                return m_startDate;
            }
        }

        /// <summary> Gives the current date. This simply sums up all access days since the line was
        /// first opened. </summary>
        /// <example><code> MsgBox "The current date is " & dtmCurrentDate.toString
        /// </code></example>
        public static DateTime CurrentDate
        {
            get
            {
                // The dongle's date is a day count from m_startDate. Before CheckAllSlots it is 0,
                // which gives the start date itself.
                return m_startDate.AddDays(m_allSlotsInfo.current_date);
            }
        }

        /// <summary> Gives the global date that will close all slots at once when the SP contains a
        /// date earlier than the current date. This is the expiry date of the runtime version with
        /// infinite limit. </summary>
        /// <example><code> strGlobalExpirationDate = dtmGlobalExpirationDate.ToString
        /// </code></example>
        public static DateTime GlobalExpirationDate
        {
            get
            {
                // The same encoding as CurrentDate. 0 gives m_startDate.
                return m_startDate.AddDays(m_allSlotsInfo.glob_exp_date);
            }
        }

        /// <summary> Gives the number of slots the open driver will report. The driver returns the
        /// number of virtual slots - which depends on the currently running hardlock server and
        /// provides a pointer to the array of virtual slots (of length number of slots). </summary>
        public static int NumberOfSlots
        {
            get
            {
                // 0 until CheckAllSlots has succeeded once.
                return (int)m_allSlotsInfo.num_slots;
            }
        }

        /// <summary> Provides information about the type of access to the Hardlock-System
        /// <list type="table">
        ///    <item>
        ///        <term> WRONG_VERSION (-1)</term>
        ///        <description> Software version not compatible </description>
        ///    </item>
        ///    <item>
        ///        <term> DEVICE_NOT_FOUND_OR_HL_NOT_INSTALLED (0)</term>
        ///        <description> Hardlock system not installed </description>
        ///    </item>
        ///    <item>
        ///        <term> LOCAL_DEVICE (2)</term>
        ///        <description> Access via operating system</description>
        ///    </item>
        ///    <item>
        ///        <term> NET_DEVICE (3)</term>
        ///        <description> Access via hardlock server</description>
        ///    </item>
        /// </list>
        /// </summary>
        public static enuHLAccessType AccessType
        {
            get
            {
                return m_accessType;
            }
        }

        #endregion

        #region Public class methods

        /// <summary> Gives the maximum number users for a particular module. </summary>
        /// <param name="slot"> Slot number
        /// <list type="table">
        ///    <item>
        ///        <term> 1</term>
        ///        <description> ValvaRia Entry MS-Sql </description>
        ///    </item>
        ///    <item>
        ///        <term> 4</term>
        ///        <description> ValvaRia ERD </description>
        ///    </item>
        ///    <item>
        ///        <term> 6</term>
        ///        <description> ValvaRia Entry ORACLE</description>
        ///    </item>
        ///    <item>
        ///        <term> 7</term>
        ///        <description> ValvaRia Entry MS-ACCESS</description>
        ///    </item>
        /// </list>
        /// </param>
        /// <returns> maximum number</returns>
        public static int MaximumUser(int slot)
        {
            if (m_loginDone)
            {
                if (m_accessType == enuHLAccessType.LOCAL_DEVICE || m_accessType == enuHLAccessType.NET_DEVICE)
                {
                    if ((slot > 0) && (slot <= m_allSlotsInfo.num_slots))
                    {
                        // The table is 0-based and slot numbers are 1-based, hence slot - 1.
                        return (int)m_allSlotsInfo.slots[slot - 1].max_user;
                    }
                }
            }
            // 0 for "not logged in", "wrong access" and "bad slot" alike, so callers cannot tell
            // these apart from "no licences".
            return 0;
        }

        /// <summary> Gives the current number user for a particular module. </summary>
        /// <param name="slot"> Slot number</param>
        /// <returns> current number</returns>
        public static int CurrentUser(int slot)
        {
            if (m_loginDone)
            {
                if (m_accessType == enuHLAccessType.LOCAL_DEVICE || m_accessType == enuHLAccessType.NET_DEVICE)
                {
                    if ((slot > 0) && (slot <= m_allSlotsInfo.num_slots))
                    {
                        return (int)m_allSlotsInfo.slots[slot - 1].cur_user;
                    }
                }
            }
            return 0;
        }

        /// <summary> Gives the expiry date for a specific module. </summary>
        public static DateTime ExpirationDate(int slot)
        {
            if (m_loginDone)
            {
                if (m_accessType == enuHLAccessType.LOCAL_DEVICE || m_accessType == enuHLAccessType.NET_DEVICE)
                {
                    // exp_date 0 is treated as "no expiry" and yields m_startDate, which
                    // IsModuleAvailable skips.
                    if ((slot > 0) && (slot <= m_allSlotsInfo.num_slots) && (m_allSlotsInfo.slots[(slot) - 1].exp_date > 0))
                    {
                        return m_startDate.AddDays(m_allSlotsInfo.slots[slot - 1].exp_date);
                    }
                }
            }
            return m_startDate;
        }

        /// <summary> Gives the remaining days for all hardlock users</summary>
        /// <returns> remaining days as int</returns>
        public static int RemainingDays(int slot)
        {
            // Den Abstand zwischen zwei Datumsangaben in Sekunden, Minuten, Stunden, Tagen, Wochen, Monate,
            // Jahre und dgl. bezeichnen wir als Zeitspanne. Eine Zeitspanne entspricht also dem Unterschied
            // zwischen zwei Zeitpunkten

            // Ziel: Verbleibende Zeit in Tagen zur heutigen Zeit (also nur Tage, also nicht Stunden, Monate etc)
            if (slot == 0) // wegen Abkürzung SlotNo.0 = SUM_SLOT
            {
                // Only slot 0, the summary slot, is handled: it gives the days from the PC clock
                // to the global expiry. TimeSpan.Days drops the partial day, and the result is
                // negative once expired. Every other slot returns 0.
                TimeSpan diff = GlobalExpirationDate.Subtract(DateTime.Now);
                return diff.Days;
            }
            else
            {
                return 0;
            }
        }

        /// <summary> Little help function to show the clients the module names
        /// it is based on the slot array m_SlotName that is filled from the SignalComputing-Code </summary>
        public static string SlotName(int slot)
        {
            // This checks the length of the name table, not the dongle's slot count, so it works
            // without a login.
            if ((slot > 0) && (slot <= m_slotNames.Length))
            {
                return m_slotNames[slot - 1]; // real slot numbers are between 1 and HL_SLOTS_MAX
            }
            else
            {
                return "";
            }
        }
        #endregion

        #region Public class properties

        /// <summary> Sets/Gets the polling internal (interval) in milliseconds. </summary>
        public static int PollingIntervall
        {
            get
            {
                return m_PollingInternall;
            }
            set
            {
                // No range check. The value is used directly as the Thread.Sleep argument on the
                // next pass.
                m_PollingInternall = value;
            }
        }
        #endregion

        #region Public class events, enums and constants

        /// <summary>
        /// Static classes have no instance GetType, so this gives callers the type through the
        /// class name.
        /// </summary>
        public static Type GetType()
        {
            return typeof(clsHardlock);
        }
        #endregion
    }
}
