using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Threading;


namespace TORLATIX.Core
{
	/// <summary>
	/// Supported Remote access modules for Copyprotection
	/// </summary>
	public enum HLAccessType
	{
		/// <summary>
		/// Can be used to test whether a certain device is available
		/// </summary>
		UNKNOWN = 0,
		/// <summary>
		/// Fixed module in a local computer
		/// </summary>
		LOCAL_DEVICE = 1,
		/// <summary>
		/// Fixed module in a networked computer
		/// </summary>
		NET_DEVICE = 2,
		/// <summary>
		/// Does not matter what kind of device is used, also called "Dontcare type".
		/// </summary>
		DONT_CARE = 3
	};

	/// <summary>
	/// Selection of slot in module.
	/// -1 selects default slot of module, all other values refer to an absolute slot number
	/// </summary>
	public enum HLModuleAddr
	{
		/// <summary>
		/// All ValvaRia applications use the default module address 6428.
		/// </summary>
		ValvaRia_Default = -1,
		/// <summary>
		/// ValvaRia applications developed by TORLATIX GmbH use the module address 6428.
		/// </summary>
		ValvaRia_TORLATIX = 6428
	} ;

	/// <summary>
	/// Hardlock.cs - TORLATIX Hardlock C# API
	/// </summary>
	public static class Hardlock
	{
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_LOGIN(ushort modad, ushort access, byte[] refkey, byte[] verkey);
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_LOGOUT();
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_AVAIL();
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_VERSION();
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_HLSVERS();
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_ACCINF();
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_PORTINF();
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_USERINF();
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_MAXUSER();
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_READID(out ushort IDLow, out ushort IDHigh);
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_SERVERADDR(byte[] addr, ref ushort count);
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_CODE(byte[] data, ushort count);
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_MEMINF();
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_READ(ushort reg, out ushort regvalue);
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_READBL(byte[] memory);
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_WRITE(ushort reg, ushort regvalue);
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_WRITEBL(byte[] memory);
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_ABORT();
		[DllImport("hlvdd.dll")]
		private static extern ushort HL_ERRMSGB(ushort num, ushort options, [MarshalAs(UnmanagedType.LPArray)] byte[] errmsg, int buflen);
		[DllImport("hlvdd.dll")]
		private static extern ushort HLM_LOGIN(ushort modad, ushort access, byte[] refkey, byte[] verkey, byte[] vkey, int RUSOptions, byte[] SearchStr);
		[DllImport("hlvdd.dll")]
		private static extern ushort HLM_LOGOUT();
		[DllImport("hlvdd.dll")]
		private static extern ushort HLM_ISRUSHL(out int rusid);
		[DllImport("hlvdd.dll")]
		private static extern ushort HLM_CHECKEXPDATE(int slot, out ushort year, out ushort month, out ushort day);
		[DllImport("hlvdd.dll")]
		private static extern ushort HLM_CHECKCOUNTER(ushort incvalue, out int maxcounter, out int currentcounter);
		[DllImport("hlvdd.dll")]
		private static extern ushort HLM_OCCUPYSLOT(int slot);
		[DllImport("hlvdd.dll")]
		private static extern ushort HLM_FREESLOT(int slot);
		[DllImport("hlvdd.dll")]
		private static extern ushort HLM_CHECKSLOT(int slot, out int maxuser, out int curruser);
		[DllImport("hlvdd.dll")]
		private static extern ushort HLM_GETRUSINFO(ref int BufLen, byte[] Buffer, ushort Base64);
		[DllImport("hlvdd.dll")]
		private static extern ushort HLM_WRITELICENSE(int BufLen, byte[] Buffer, ushort Access, byte[] SearchStr, ushort Options);
		[DllImport("hlvdd.dll")]
		private static extern ushort HLM_CHECKALLSLOTS(ref int BufLen, byte[] licstruct);

		/// <summary>
		/// Milliseconds between background HL_AVAIL calls on a network dongle.
		/// </summary>
		private static int m_PollingInternall = 20000; // sets 20s as default

		// Slotnames listed by Slot-Number
		private static readonly string[] m_slotNames
			= {  "ValvaRia Entry MS-SQL",												//  0
                "?",															//  1
                "?",															//  2
                "ValvaRia ERD",															//  3
                "?",															//  4
                "ValvaRia Entry ORACLE",													//  5
                "ValvaRia Entry MS-ACCESS",												//  6
				"ValvaRiaCondor Center",													//  7
				"ValvaRiaCondor Mobile",													//  8
				"?","?","?","?","?","?","?","?","?","?",								// 9-18
				"English AUS",															// 19
				"Belgium Dutch",														// 20
				"Belgium German",														// 21
				"Begium French",														// 22
				"China traditional",													// 23
				"China simplyfied",														// 24
				"Danish",																// 25
				"German",																// 26
				"Finish",																// 27
				"French",																// 28
				"Greece",																// 29
				"English UK",															// 30
				"English IRL",															// 31
				"Iceland",																// 32
				"Italien",															    // 33
				"English CDN",															// 34
				"Croatian",																// 35
				"Dutch",																// 36
				"Norwegian",															// 37
				"Polish",																// 38
				"Portuguese",															// 39
				"Romanian",																// 40
				"Russian",																// 41
				"Swedish",																// 42
				"Swiss French",															// 43
				"Swiss German",															// 44
				"Swiss Italian",														// 45
				"English Singapore",													// 46
				"Slovenian",															// 47
				"Spanish",																// 48
				"Hungarian",															// 49
				"English USA",															// 50
				"Brasil"																// 51
			};

		//{ Vendor-Code; to be replaced by the ProgramID supplied }
		private static readonly byte[] m_refKey = { 0, 0, 0, 0, 0, 0, 0, 0 };

		//{ Vendor-Verification-Code; to be replaced by the VerifyCode supplied }
		private static readonly byte[] m_verKey = { 0, 0, 0, 0, 0, 0, 0, 0 };

		/// <summary>
		/// Process-wide state: every member of this class reads these flags, so Login and Logout
		/// govern all the others.
		/// </summary>
		private static bool m_loginDone = false;
		private static bool m_isOccupied = false;

		private static Thread m_availThread = null;

		/// <summary>
		/// Day zero of the dongle's day counts; an expiry equal to this date means "no expiry set".
		/// </summary>
		private static DateTime m_startDate = new DateTime(1999, 1, 1);

		private static HLLis m_allSlotsInfo;

		private static HLAccessType m_accessType = HLAccessType.UNKNOWN;
		/// <summary>
		/// Passed to HLM_LOGIN as the vkey buffer; its length is fixed at 91.
		/// </summary>
		private static readonly byte[] m_rusVK2 = new byte[91];

		// HL_ERRMSG function is defined for convinience to get the Hardlock Error number in Readable form
		/// <summary>
		/// Get the Error Message of the corresponding Error Number. 
		/// </summary>
		/// <param name="error">Number of the Error.</param>
		/// <returns>Message that corresponds to the Error Number.</returns>
		public static string ErrMsg(int error)
		{
			// Before login, or for 0 or negative codes, no native call is made and an empty string
			// is returned.
			if (m_loginDone && error > 0)
			{
				byte[] errmsg;
				string msg;
				// if the Login is done and there is an Error to access the Error Number.
				try
				{
					errmsg = new byte[64];
					HL_ERRMSGB((ushort) error, 0, errmsg, 64);
					// The whole 64-byte buffer is decoded, so the text keeps the trailing NUL
					// characters.
					msg = Encoding.ASCII.GetString(errmsg);
				}
				catch (DllNotFoundException hardEx) { throw hardEx; }
				catch (Exception ex) { throw ex; }
				return msg;
			}
			return "";
		}

		/// <summary>
		/// Login to Hardlock module (full login) and start Polling thread if network dongle is used
		/// </summary>
		/// <param name="moduleAddress">Selection of slot in module: -1 selects default slot of module, all other values refer to an absolute slot number</param>
		/// <param name="desiredAccessType">Desired use: LOCAL_DEVICE, NET_DEVICE, DONT_CARE</param>
		/// <returns>returns 0 if no error occured</returns>
		public static int Login(HLModuleAddr moduleAddress, HLAccessType desiredAccessType)
		{
			// A second call while logged in does nothing and returns -1.
			if (m_loginDone == false)
			{
				try
				{
					if (moduleAddress == HLModuleAddr.ValvaRia_Default)
					{
						// The default address -1 would not fit in ushort, so it is mapped to 6428
						// first.
						moduleAddress = HLModuleAddr.ValvaRia_TORLATIX;
					}
					var result = HLM_LOGIN((ushort)moduleAddress, (ushort)desiredAccessType, m_refKey, m_verKey, m_rusVK2, 0, null);
					switch (result)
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
						default:
							// A nonzero code not listed above is reported by number; only 0
							// reaches the success branch.
							if (result > 0)
							{
								throw new Exception("Sorry, an unexpected error occured!! ERROR: " + result.ToString());
							}
							else
							{
								m_loginDone = true;
								// m_loginDone must be set first, since AccessInfo returns UNKNOWN
								// otherwise.
								m_accessType = AccessInfo();
								if (m_accessType == HLAccessType.NET_DEVICE)
								{
									// start polling thread to get response from the dongle                          
									m_availThread = new Thread(AvailThread);
									// The thread is a foreground thread and loops while
									// m_loginDone is true, so Logout ends it.
									m_availThread.Start();
								}
								return result;
							} // if (result > 0)
					} // switch(result) 
				}
				catch (Exception ex) { throw ex; }
			}
			// if (m_loginDone == false)
			return -1;
		} // int Login(uint ModuleAddress, byte ReqAccessType)

		/// <summary>
		///	Logout from the Hardlock module)
		///	return 0 if no error occured
		/// </summary>
		public static int Logout()
		{
			int ret;
			if (m_loginDone)
			{
				try
				{
					if (m_availThread != null)
					{
						// Gives the polling thread a moment before it is aborted.
						Thread.Sleep(500);
						m_availThread.Abort();
					}
					// State is cleared before the native logout, so a throwing logout still leaves
					// the class logged out.
					m_loginDone = false;
					m_accessType = HLAccessType.UNKNOWN;
					m_isOccupied = false;
					ret = HLM_LOGOUT();
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			else
			{
				// if (m_loginDone == false)
				return -1;
			}
			return ret;
		} // int Logout() 

		/// <summary>
		/// This is the polling function that is started after successfull login to network copyprotection.
		/// </summary>
		private static void AvailThread()
		{
			// Reads the shared flag unsynchronised; Logout clearing it ends the loop after the
			// current sleep at the latest.
			while (m_loginDone)
			{
				Thread.Sleep(m_PollingInternall);
				try
				{
					// The result is ignored; this call only keeps the network session alive.
					HL_AVAIL();
				}
				catch (Exception ex)
				{
					ex.ToString();
				}
			}
		} // static void AvailThread() 

		/// <summary>
		///	Polling the Hardlock module to ensure availability
		///	return 0 if no error occured
		/// </summary>
		public static int Avail()
		{
			int ret;
			if (m_loginDone)
			{
				try
				{
					ret = HL_AVAIL();
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			else
			{
				// if (m_loginDone == false)
				return -1;
			}
			return ret;
		} // int Avail()

		/// <summary>
		/// Informs information about the type of application
		/// </summary>
		/// <returns>
		/// The type of the running application.
		/// Possible return values are: HLAccessType.LOCAL_DEVICE, HLAccessType.NET_DEVICE, HLAccessType.DONT_CARE
		/// </returns>
		public static HLAccessType AccessInfo()
		{
			if (m_loginDone)
			{
				try
				{
					return (HLAccessType) HL_ACCINF();
				}
				catch (Exception ex) { throw ex; }
			}
			else
			{
				// if (m_loginDone == false)
				return HLAccessType.UNKNOWN;
			}
		} // HLAccessType AccessInfo()

		/// <summary>
		/// Informs about the IP address used to connect in network type usage
		/// </summary>
		/// <returns>
		/// IP-address of the parent device if in network type usage 
		/// or an empty string in all other cases.
		/// </returns>
		public static string ServerAddress()
		{
			if (m_loginDone)
			{
				// The cached type is checked first, then the dongle is asked again, so a changed
				// access type is seen.
				if (m_accessType == HLAccessType.LOCAL_DEVICE || m_accessType == HLAccessType.NET_DEVICE)
				{
					if (AccessInfo() == HLAccessType.NET_DEVICE)
					{
						try
						{
							// adrSize is in/out: the buffer size on entry; the whole 256-byte
							// buffer is decoded, trailing NULs included.
							ushort adrSize = 256;
							var addr = new byte[adrSize];
							HL_SERVERADDR(addr, ref adrSize);
							return Encoding.ASCII.GetString(addr);
						}
						catch (Exception ex) { throw ex; }
					}
				}
			}
			return "";
		} // string ServerAddress()


		/// <summary>
		/// Occupies a Slot that will be freed by the FreeSlot function.
		/// </summary>
		/// <param name="slot">Slot-number to be occupied. See table of slots and TORLATIX GmbH.</param>
		/// <returns>A short integer.
		/// 0 if if no error occured,
		/// -1 if the logon is not done before, 
		/// -2 if the slot is out of range
		/// and number corresponding to Hardlock Error Code. Use ErrMsg to get the Message
		/// </returns>
		public static int OccupySlot(int slot)
		{
			if (m_loginDone)
			{
				if (m_accessType == HLAccessType.LOCAL_DEVICE || m_accessType == HLAccessType.NET_DEVICE)
				{
					// Slots are 1-based; m_allSlotsInfo must have been filled by CheckAllSlots,
					// otherwise num_slots is 0 and every slot is out of range.
					if (slot > 0 && slot <= m_allSlotsInfo.num_slots)
					{
						try
						{
							var ret = HLM_OCCUPYSLOT(slot);
							if (ret == 0)
							{
								// A single flag for all slots, not per slot.
								m_isOccupied = true;
							}
							return (int) ret;
						}
						catch (Exception ex) { throw ex; }
					}
					else
					{
						// if (slot < 0 || slot > m_allSlotsInfo.num_slots)
						return -2;
					}
				}
			}
			return -1;
		} // int OccupySlot(int slot)

		/// <summary>
		/// Free the Slot that was occupied by the OccupySlot function.
		/// </summary>
		/// <param name="slot">Slot-number to be freed. See table of slots and TORLATIX GmbH.</param>
		/// <returns>A short integer.
		/// 0 if if no error occured,
		/// -1 if the logon/ OccupySlot is not done before, 
		/// -2 if the slot is out of range
		/// and number corresponding to Hardlock Error Code. Use ErrMsg to get the Message.
		/// </returns>
		public static int FreeSlot(int slot)
		{
			if (m_loginDone)
			{
				if (m_accessType == HLAccessType.LOCAL_DEVICE || m_accessType == HLAccessType.NET_DEVICE)
				{
					if (slot > 0 && slot <= m_allSlotsInfo.num_slots)
					{
						try
						{
							// Always returns 0 once the range checks pass, whatever HLM_FREESLOT
							// reports.
							int ret = 0;
							// The Returns for HLM_CHECKALLSLOTS and HLM_FREESLOT are same that is 0
							// if if no error occured,
							if (HLM_FREESLOT(slot) == 0)
							{
								m_isOccupied = false;
							}
							return ret;
						} // try
						catch (Exception ex)
						{
							throw ex;
						}
					}
					else
					{
						// if (slot < 0 || slot > m_allSlotsInfo.num_slots)
						return -2;
					}
				}
			}
			return -1;
		} // int FreeSlot(int slot)

		// The following section defines properties and function to acces or check the module.
		/// <summary>
		/// Revokes the Information of all the Slots present in the Protection-Hardware.
		/// </summary>
		/// <returns>
		/// true if the Protection-Hardware is available, otherwise false.
		/// </returns>
		public static bool IsDongleAvailable()
		{
			if (m_loginDone)
			{
				// update the m_accessType and other information also
				m_accessType = AccessInfo();
				if (m_accessType == HLAccessType.LOCAL_DEVICE || m_accessType == HLAccessType.NET_DEVICE)
				{
					CheckAllSlots();
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// This function checks, wheather a slot of the Protection-Hardware is availabl or not.
		/// </summary>
		/// <param name="slot">Slot-number to check. See table of slots and TORLATIX GmbH.</param>
		/// <returns>
		/// A negative number indicating the failure or
		/// 0 if if no error occured.
		/// </returns>
		public static int IsModuleAvailable(int slot)
		{
			if (m_loginDone)
			{
				if ( IsDongleAvailable() )
				{
					if (slot > 0 && slot <= m_allSlotsInfo.num_slots)
					{
						// Both dates come from the slot table just refreshed by IsDongleAvailable.
						DateTime cur = CurrentDate;
						DateTime exp = ExpirationDate(slot);
						if (MaximumUser(slot) < 1)
						{
							return -7;
						}
						// If this process holds a slot its own user is already counted, so equal
						// counts are allowed; otherwise a free place is needed.
						if (m_isOccupied == true)
						{
							if (MaximumUser(slot) < CurrentUser(slot))
							{
								return -8;
							}
						}
						else
						{
							if (MaximumUser(slot) <= CurrentUser(slot))
							{
								return -8;
							}
						}
						// A slot without an expiry date reports the start date and never expires.
						if (exp != m_startDate && exp < cur)
						{
							return -9;
						}
						else
						{
							// Returns -7 for no users licensed, -8 for full, -9 for expired.
							return 0;
						}
					}
					else
					{
						// if (slot < 0 || slot > m_allSlotsInfo.num_slots)
						return -2;
					}
				}
			}
			return -1;
		}

		#region HL_XXX function calls
		// Essential Functions Start       
		// HL_CODE function is not required to use
		// as it is not a part of the new API definations

		public static int WriteLicense(string licFile)
		{
			if (m_loginDone)
			{
				if (m_accessType == HLAccessType.LOCAL_DEVICE || m_accessType == HLAccessType.NET_DEVICE)
				{
					try
					{
						FileInfo fi = new FileInfo(licFile);
						if (fi.Exists)
						{
							byte[] buffer = new byte[fi.Length];
							// A single Read may return fewer bytes than asked; the return value is
							// not checked.
							FileStream fs = fi.OpenRead();
							fs.Read(buffer, 0, buffer.Length);
							fs.Close();
							// Only reached if the file exists; a missing file falls through to
							// -99.
							return HLM_WRITELICENSE(buffer.Length, buffer, (ushort)m_accessType, null, 1);
						} // if (fi.Exists)
					} // try
					catch (Exception ex)
					{
						throw ex;
					}
					return -99;
				}
			}
			return -1;
		}

		public static int CheckAllSlots()
		{
			if (m_loginDone)
			{
				if (m_accessType == HLAccessType.LOCAL_DEVICE || m_accessType == HLAccessType.NET_DEVICE)
				{
					try
					{
						int BufferLen = 0;
						// First call with a null buffer only asks for the needed length.
						ushort ret = HLM_CHECKALLSLOTS(ref BufferLen, null);
						if (BufferLen > 0)
						{
							byte[] buffer = new byte[BufferLen];
							ret = HLM_CHECKALLSLOTS(ref BufferLen, buffer);
							if (ret == 0)
							{
								// The cached table is only replaced on success; on failure the old
								// one stays.
								ByteArrayToHLLis(ref buffer, out m_allSlotsInfo);
							}
						}
						return (int) ret;
					} // try
					catch (Exception ex)
					{
						throw ex;
					}
				}
			}
			return -1;
		}
		// Essential Functions End


		#region Convert Functions


		/// <summary>
		/// This function converts the marshalled data from the Hardlock function in to structure
		/// </summary>
		/// <param name="array">Marshalled byte array that of data structure to be converted back.</param>
		/// <param name="structure">Structure that is wanted.</param>
		private static void ByteArrayToHLLis(ref byte[] array, out HLLis structure)
		{
			// Little-endian fields: date at offset 0, slot count at 4, global expiry at 8, then
			// 12-byte slot records from offset 12.
			structure.current_date = (ushort) ((int) array[0] + (array[1] << 8));
			structure.res = 0;
			// num_slots is 32-bit but is truncated to 16 bits here.
			structure.num_slots = (ushort) ((int) array[4] + (array[5] << 8) + (array[6] << 16) + (array[7] << 24));
			structure.glob_exp_date = (ushort) ((int) array[8] + (array[9] << 8));
			structure.res2 = 0;

			structure.slots = new HLSis[structure.num_slots];
			for (int i = 0; i < structure.num_slots; i++)
			{
				// Slot i starts at 12 + 12*i: max users 4 bytes, current users 4, expiry 2, flag
				// 1, reserved 1; a buffer shorter than num_slots records throws IndexOutOfRange.
				structure.slots[i].max_user
					= array[12 + i * 12] + ((uint) array[13 + i * 12] << 8) + ((uint) array[14 + i * 12] << 16) +
					  ((uint) array[15 + i * 12] << 24);
				structure.slots[i].cur_user
					= array[16 + i * 12] + ((uint) array[17 + i * 12] << 8) + ((uint) array[18 + i * 12] << 16) +
					  ((uint) array[19 + i * 12] << 24);
				structure.slots[i].exp_date = (ushort) ((int) array[20 + i * 12] + (array[21 + i * 12] << 8));
				structure.slots[i].flag = array[22 + i * 12];
				structure.slots[i].res = array[23 + i * 12];
			} // for (int i = 0; i < structure.num_slots; i++)
		}

		/// <summary>
		/// Turns a day count into calendar values with a March-based month formula, where 3057/100
		/// is the mean month length of 30.57 days.
		/// </summary>
		private static void ConvertAPIDaysToDate
			(ushort days, out ushort Day, out ushort Month, out ushort Year)
		{
			uint my, mm; // my->"Month-Year", mm "Month-Month"
			uint tage = (uint) (days + 730120 - 365); // "2000 years + 120 days = days", "1 year = 365 days"
			my = (uint) ((tage * 400) / 146097);
			while (YearsToDays(my) < tage)
			{
				my++;
			}
			Year = (ushort) my;
			my--; //"dates ago minus years ago(days) bigger difference"
			mm = tage - (YearsToDays(my));
			if (mm > 59) //"001-059" in one year, further corrections mm: 060 -> 062
			{
				mm = mm + 2;
				if (Leap(Year))
				{
					// The shift to the March-based months is two days, or one in a leap year.
					mm = mm - ((mm > 62) ? (uint) 1 : (uint) 2);
				}
				// divide into months and calculate day otherwise
			}
			Month = (ushort) (((mm * 100) + 3007) / 3057);
			Day = (ushort) (mm - MonthsToDays(Month));
		}

		private static bool Leap(uint yr)
		{
			// Gregorian rule, e.g. 2000 is a leap year, 1900 is not.
			return (yr % 400 == 0) || ((yr % 4 == 0) && (yr % 100 != 0));
			//leap years: all divisible by 400, otherwise divisible by 4 but not 100
		}

		private static uint MonthsToDays(uint month)
		{
			return (uint) ((month * 3057 - 3007) / 100);
		}

		private static uint YearsToDays(uint yr) //"Converts year-dates to days for months and days"
		{
			// Days in yr whole Gregorian years, e.g. 400 years give 146097 days.
			return (uint) (yr * 365 + yr / 4 - yr / 100 + yr / 400);
		}

		#endregion Convert Functions

		#region Properties

		/// <summary>
		/// Informs the Start date & time of the Hardlock
		/// </summary>
		/// <returns>Structure of type DateTime.</returns>
		public static DateTime StartDate
		{
			get
			{
				return m_startDate;
			}
		}

		/// <summary>
		/// Informs the Start current Date & time of the Hardlock
		/// </summary>
		/// <returns>Structure of type DateTime.</returns> 
		public static DateTime CurrentDate
		{
			get
			{
				// The dongle date is a day count from 1999-01-01, e.g. 10 gives 1999-01-11.
				return m_startDate.AddDays(m_allSlotsInfo.current_date);
			}
		}

		/// <summary>
		/// Informs the Global Expiry date & time of the Hardlock
		/// </summary>
		/// <returns>Structure of type DateTime.</returns> 
		public static DateTime GlobalExpirationDate
		{
			get
			{
				return m_startDate.AddDays(m_allSlotsInfo.glob_exp_date);
			}
		}

		/// <summary>
		/// Informs number of slots present in the Hardlock
		/// </summary>
		/// <returns>number of slots of type int.</returns> 
		public static int NumberOfSlots
		{
			get { return (int) m_allSlotsInfo.num_slots; }
		}

		/// <summary>
		/// Informs the type of use of the Application
		/// </summary>
		/// <returns>,
		///		LOCAL_DEVICE if device was accessed on the node, where the parent
		///		NET_DEVICE if device was accessed on a node in the subnet
		///		DONT_CARE if device is used to test availability (overflow, full installation on a node)  
		/// </returns>
		public static HLAccessType AccessType
		{
			get
			{
				return m_accessType;
			}
		}

		#endregion Properties


		#region Slot Functions

		/// <summary>
		/// Informs the maximum number of users of the particular Slot.
		/// </summary>
		/// <param name="slot">Slot-number to check. See table of slots and TORLATIX GmbH.</param>
		/// <returns>An integer.
		/// Non-zero if information found on a slot
		/// 0 if no information found on the slot 
		/// </returns>
		public static int MaximumUser(int slot)
		{
			if (m_loginDone)
			{
				if (m_accessType == HLAccessType.LOCAL_DEVICE || m_accessType == HLAccessType.NET_DEVICE)
				{
					if (slot > 0 && slot <= m_allSlotsInfo.num_slots)
					{
						// The table is 0-based, slot numbers 1-based.
						return (int) m_allSlotsInfo.slots[slot - 1].max_user;
					}
				}
			}
			return 0;
		} // int MaximumUser(int slot)

		/// <summary>
		/// Informs the current number of users of the particular Slot.
		/// </summary>
		/// <param name="slot">Slot-number to check. See table of slots and TORLATIX GmbH.</param>
		/// <returns>An integer.
		/// Non-zero if information found on a slot
		/// 0 if no information found on the slot 
		/// </returns>
		public static int CurrentUser(int slot)
		{
			if (m_loginDone)
			{
				if (m_accessType == HLAccessType.LOCAL_DEVICE || m_accessType == HLAccessType.NET_DEVICE)
				{
					if (slot > 0 && slot <= m_allSlotsInfo.num_slots)
					{
						return (int) m_allSlotsInfo.slots[slot - 1].cur_user;
					}
				}
			}
			return 0;
		} // int CurrentUser(int slot)

		/// <summary>
		/// Informs the expiration date of the particular Slot.
		/// </summary>
		/// <param name="slot">Slot-number to check. See table of slots and TORLATIX GmbH.</param>
		/// <returns>Structure of type DateTime.
		/// The start date if no information found on the slot 
		/// </returns>
		public static DateTime ExpirationDate(int slot)
		{
			if (m_loginDone)
			{
				if (m_accessType == HLAccessType.LOCAL_DEVICE || m_accessType == HLAccessType.NET_DEVICE)
				{
					// An expiry value of 0 yields the start date, read elsewhere as "never
					// expires".
					if (slot > 0 && slot <= m_allSlotsInfo.num_slots && m_allSlotsInfo.slots[slot - 1].exp_date > 0)
					{
						return m_startDate.AddDays(m_allSlotsInfo.slots[slot - 1].exp_date);
					}
				}
			}
			return m_startDate; // date 012100 > 1999 no local time given
		} // DateTime ExpirationDate(int slot)

		/// <summary>
		/// Informs the remaining days until the global expiry date.
		/// </summary>
		/// <param name="slot">Slot-number to check. See table of slots and TORLATIX GmbH.</param>
		/// <returns>An integer.
		/// 0 if the slot is not 0
		/// </returns>
		public static int RemainingDays(int slot)
		{
			// Only slot 0 is handled, and it uses the global expiry date; negative once past it.
			if (slot == 0)
			{
				TimeSpan ts = GlobalExpirationDate.Subtract(DateTime.Now);
				return ts.Days;
			}
			return 0;
		} // int RemainingDays(int slot)

		/// <summary>
		///	Gets the name of the slot for a slot number.
		///  All names are saved in a local Array
		/// </summary>
		/// <param name="slot">Slot-number to check. See table of slots and TORLATIX GmbH.</param>
		/// <returns>Name of the slot type String.</returns>
		public static string SlotName(int slot)
		{
			// Array index is slot - 1, so slot 1 gives the entry at index 0.
			if (slot > 0 && slot < m_slotNames.Length)
			{
				return m_slotNames[slot - 1];
			}
			return "";
		}

		public static int PollingIntervall { get { return m_PollingInternall; } set { m_PollingInternall = value; } }

		/// <summary>
		/// Hides object.GetType for callers who use Hardlock.GetType().
		/// </summary>
		public static new Type GetType()
		{
			return typeof(Hardlock);
		}
		
		#endregion Slot Functions
		#endregion HL_XXX function calls
	} // class HardLock
	// HL_MEMINF() and adapted functions are intentionaly left out
	// they are no more supported in Hasp Haslp API

	#region HL_Structure definitions

	[StructLayout(LayoutKind.Explicit)]
	public struct HLLis
	{
		[FieldOffset(0)]
		public ushort current_date;
		[FieldOffset(2)]
		public ushort res;
		[FieldOffset(4)]
		public uint num_slots;
		[FieldOffset(8)]
		public ushort glob_exp_date;
		[FieldOffset(10)]
		public ushort res2;
		/// <summary>
		/// Only the first 12 bytes match the native layout; slots is a managed array filled by
		/// ByteArrayToHLLis, not by marshalling.
		/// </summary>
		[FieldOffset(12)]
		public HLSis[] slots;
	}; // typedef struct 

	#endregion HL_Structure definitions
}// Namespace TORLATIX
