/*
 * Reads a GAEB 90 bill of quantities, either a fixed-width text file or an XML file, into the
 * inherited award, lot list and header fields, and estimates a progress divider from the file
 * size. Both import methods run in the same order: reset the error flag, element counter and start
 * time, open the error and process loggers unless quick is set, parse the file, then log a summary
 * with end time and duration and close the loggers. The text parser keeps the current lot, LV,
 * position and subset in locals, so each record attaches to whatever earlier records opened. Both
 * imports return the error flag, so true means errors were flagged.
 */
using System; //-V3013
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Text;
using System.Xml;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Database.GAEB
{
	public class GAEB90 : BaseGAEB, IDisposable
	{
		/// <summary>
		/// Serves as the process name in the logger headers and as the scope for the Translation
		/// lookups of progress messages.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.Database.GAEB90";
		#region Construction and Destruction
		public GAEB90()
		{
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Hides the base Dispose with new and only forwards to it, so callers get the same cleanup
		/// through a GAEB90 reference, a BaseGAEB reference or IDisposable.
		/// </summary>
		public new void Dispose()
		{
			base.Dispose();
		}
		#endregion

		#region Import Methods
		/// <summary>
		/// Every record must be at least 80 characters long: columns 0-1 hold the record type, 2-73
		/// the data and 74-79 a checksum field. Returns m_errorHappens, so true means errors were
		/// flagged, not success. With quick set, no log files are written and reading stops at the
		/// first record whose type starts with 1, 2, 3 or 9. Only the T0/T1 text records and the
		/// 00-08 header records are then read.
		/// </summary>
		public bool ImportText(string filePath, bool quick = false)
		{
			// Initialize private members
			m_errorHappens = false;
			m_numOfElements = 0;
			m_startTime = DateTime.Now;

			// Error
			string filename = Path.GetFileNameWithoutExtension(filePath);

			// Store GAEB Standard for later use
			m_gaebStandard = filename;

			// The error logger is opened before the existence check so that a missing input file
			// can still be reported in it.
			if (!quick)
			{
				string errorFilePath = Path.Combine(m_protocolPath, ErrorLogger.CreateFileName(filename, "GAEB90_Text_Import"));
				ErrorLogger errorLogger = OpenErrorLogger(errorFilePath);
				errorLogger.WriteProcessInfo(CLASS_NAME, AssemblyInfo[1], AssemblyInfo[2], "GAEB90[.ImportText()]");
				errorLogger.WriteSourceInfo(Path.GetFileName(filePath), null, Path.GetDirectoryName(filePath));
				errorLogger.WriteDestinationInfo("<Internal>");
				errorLogger.WriteLine();
				errorLogger.WriteTextLine("Process starts at " + m_startTime.ToString());
				errorLogger.WriteNewLine();
			}

			// Process
			if (File.Exists(filePath))
			{
				ProgressMessage(Translation.Txt(CLASS_NAME, "txtStartGAEB90TEXT", "Starting GAEB90 text import..."));

				if (!quick)
				{
					string processFilePath = Path.Combine(m_protocolPath, ProcessLogger.CreateFileName(filename, "GAEB90_Text_Import"));
					ProcessLogger processLogger = OpenProcessLogger(processFilePath);
					processLogger.WriteProcessInfo(CLASS_NAME, AssemblyInfo[1], AssemblyInfo[2], "GAEB90[.ImportText()]");
					processLogger.WriteSourceInfo(Path.GetFileName(filePath), null, Path.GetDirectoryName(filePath));
					processLogger.WriteDestinationInfo("<Internal>");
					processLogger.WriteLine();
					processLogger.WriteTextLine("Process starts at " + m_startTime.ToString());
					processLogger.WriteNewLine();
				}

				// Use standard dos umlauts codepage
				using (var sr = new StreamReader(filePath, System.Text.Encoding.GetEncoding(850)))
				{
					// Internal elements of GAEB
					m_award = new Award();
					Conditions conditions = null;
					string position_unit = null;
					Los los = null;
					LV lv = null;
					Position pos = null;
					Subset subset = null;
					// True means the next 21 or 22 record must open a new Position. It starts
					// true, is cleared by 21 and 22, and is set again by the 25 and 26 text
					// records. Trace 21, 22, 25, 21: the first 21 opens a "--" position with one
					// subset, and the 22 reuses that position and sets its number and price. The
					// 25 sets remark, so the second 21 opens a new "--" position.
					bool remark = true;

					while (!sr.EndOfStream)
					{
						ProgressNumber(".");
						string line = sr.ReadLine();
						// Shorter lines, blank ones included, are skipped whole. This keeps every
						// fixed Substring below, which reaches at most column 79, inside the line.
						if (line.Length >= 80)
						{
							string recordType = line.Substring(0, 2);

							// In quick mode the header ends at the first lot, LV, text, LB or
							// closing record, so nothing below the header is parsed.
							if (quick && (recordType.StartsWith("1") || recordType.StartsWith("2") || recordType.StartsWith("3")))
							{
								break;
							}
							else if (quick && (recordType.StartsWith("9")))
							{
								break;
							}

							switch (recordType)
							{
								// "T0xxxxxxxxxxxxxxxxxxxxxxxxABxCDExxxxxxxxxxxxxxxxxxxxxxxF<I<I<rnnZUNZUNnnKLXXXNNNNNNNNNNNNNNNT1xxxxxxxxxxxxxxxxxxxxxxxxABxCDExxxxxxxxx xxxxxxxxxxxxxxxxxxxxxxxF<I<I<rnnZUZQZQnnKLXXXNNNNNNNNNNNNNN "
								// Additional Texts
								case "T0":
									{
										// Creates the list that T1 records add to. Clearing
										// conditions makes the next T1 start a new block.
										if (m_award.Conditions == null)
										{
											m_award.Conditions = new List<Conditions>();
										}

										conditions = null;
									}
									break;

								case "T1":
									{
										// An empty T1 line, or the first T1 after T0, opens a new
										// Conditions block, and an empty line adds no text. The
										// first non-empty line of a block becomes its title, and
										// every non-empty line is appended to the details without
										// a separator. Trace T0, "A", "B", "", "C": block one has
										// title A and details "AB", and block two has title C and
										// details "C".
										string value = line.Substring(2, 72).Trim();

										if (string.IsNullOrEmpty(value) || conditions == null)
										{
											conditions = new Conditions();
											m_award.Conditions.Add(conditions);
											if (string.IsNullOrEmpty(value))
												break;
										}
										else if (string.IsNullOrEmpty(value))
											break;

										if (string.IsNullOrEmpty(conditions.CommonTitle))
											conditions.CommonTitle = value;
										conditions.CommonDetails += value;
									}
									break;

								// "00xxxxxxxxxxxxxxxxxxxAAABCPPPPPPPPPd0d0d0dTextTextTextTextTextTextTextTeLVLVLVLVLVLVLVRRRRRRRRRIIIIIIIIIIVVVNN___"
								// Kopfsatzzeile
								case "00":
									m_version = "<Unknown>";
									// The LV type is read from columns 10-12 and falls back to
									// columns 2-4 when those are blank.
									m_lvType = line.Substring(10, 3).Trim();
									if (string.IsNullOrEmpty(m_lvType))
										m_lvType = line.Substring(2, 3).Trim();
									m_ozMask = line.Substring(62, 9).Trim();
									// The issue year is the two-digit field in columns 71-72, kept
									// as a number as read.
									m_issueYear = (int)CoreLib.ToInt(line.Substring(71, 2));
									m_progName = m_progSystem = "<Unknown>";
									break;

								// "01_____________________________TextTextTextTextTextTextTextTextllllllllTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTexttttttttteeeeeeeeddddddddrrrrrrrrllllllllr___"
								// Projektinformation
								case "01":
									{
										m_projectInfo = line.Substring(2, 40).Trim();
										// The date in columns 42-49 sets both the offer date and
										// the award open date. Cash discount days and percentage
										// get fixed values, because this record carries none.
										m_offerDate = m_award.OpenDate = CoreLib.ToDateTime(line.Substring(42, 8));
										m_award.CashDiscountDays = "Days";
										m_award.CashDiscountPercentage = 0;
									}
									break;

								case "02":
									m_offerInfo = line.Substring(2, 72).Trim();
									m_description = "<Description>";
									break;

								// "03AG-SammlahTextTextTextTextTextTextTextTextTextTextTextLLBeschreibungTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextG___"
								// AG-Überweisungssatz / Auftragsgeber
								case "03":
									{
										// The customer line becomes Name1 of the award owner,
										// creating the Address on first use.
										m_customerInfo = line.Substring(2, 72).Trim();
										if (m_award.Owner == null)
											m_award.Owner = new Address();
										m_award.Owner.Name1 = m_customerInfo;
									}
									break;

								// "04AN-Überweisung_AuftrgnTextTextTextTextTextTextTextTextTextTextLLBeschreibungTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTexttttttttt_"
								// AN-Überweisumgssatz / Auftragnehmer
								case "04":
									m_contractorInfo = line.Substring(2, 72).Trim();
									break;

								// "08TextTextWByteTextTextTextTextTextTextTextTextTextTextTextRRRRRRR_______"
								// Währungsübertragungssatz
								case "08":
									// The currency code comes from columns 2-7 and the currency
									// label from 8-27. Each is stored both on the award and in the
									// header fields.
									m_award.CurrencyCode = m_currencyCode = line.Substring(2, 6).Trim();
									m_award.CurrencyText = m_currencyText = line.Substring(8, 20).Trim();
									break;

								// "10Losnr.TextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextc4m___"
								// Los Gruppe
								case "10":
									// A lot record clears all nested state, so the LV, position
									// and subset records that follow attach to this new lot and
									// not to the previous one.
									position_unit = null;
									los = null;
									lv = null;
									pos = null;
									subset = null;
									los = new Los();
									los.OZ = FormatOZ(line.Substring(2, 2).TrimEnd());
									los.Title = line.Substring(4, 70).Trim();
									los.LvList = new List<LV>();
									m_losList.Add(los);
									break;

								// "11KnummerSStichwortTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextRRRRRRIIIIIIIIIIX__"
								// LV Gruppe
								case "11":
									position_unit = null;
									lv = null;
									pos = null;
									subset = null;

									// An LV without a preceding lot record gets a placeholder lot
									// numbered "--". Later LVs keep using it until a 10 record
									// appears.
									if (los == null)
									{
										los = new Los();
										los.OZ = "--";
										los.LvList = new List<LV>();
										m_losList.Add(los);
									}

									lv = new LV();
									// The LV number comes from columns 2-10, the type from 11-15
									// and the initial remarks from 16-73.
									lv.OZ = FormatOZ(line.Substring(2, 9).TrimEnd());
									lv.Type = line.Substring(11, 5).Trim();
									lv.Remarks = line.Substring(16, 58).Trim();
									lv.PosList = new List<Position>();
									los.LvList.Add(lv);

									break;

								// "12TextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextiv___"
								// Freitextzeile (Titel)
								case "12":
									// A title line may arrive before any lot or LV record.
									// Placeholders are then created, and the LV takes its number
									// from the lot.
									if (los == null)
									{
										los = new Los();
										los.OZ = "--";
										los.LvList = new List<LV>();
										m_losList.Add(los);
									}

									if (lv == null)
									{
										lv = new LV();
										lv.OZ = los.OZ;
										lv.PosList = new List<Position>();
										los.LvList.Add(lv);
									}

									// Consecutive title lines are joined with no separator.
									lv.Title += line.Substring(2, 72).Trim();
									break;

								// "20TextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextik___"
								// Freitextzeile (Bemerkungen)
								case "20":
									// Remark lines without a current LV are dropped. Otherwise
									// each line is appended with a trailing newline.
									if (lv == null)
										break;

									lv.Remarks += line.Substring(2, 72).Trim() + "\n";
									break;

								// "21KnummerSStichwortTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextMMMMMMMMMMZZZZZZZZAFAX___"
								// Teilleistung
								case "21":
									// Subset records are ignored until an LV exists. Otherwise the
									// subset joins the current position, or a new "--" position
									// when remark says one is due.
									if (lv == null)
										break;

									if (pos == null || remark)
									{
										pos = new Position();
										pos.OZ = "--";
										lv.PosList.Add(pos);
									}

									// Erstellen der neuen Teilleistung
									if (pos.SubsetList == null)
										pos.SubsetList = new List<Subset>();
									subset = new Subset();
									subset.OZ = FormatOZ(line.Substring(2, 9).TrimEnd());
									subset.Type = line.Substring(10, 12).Trim();
									// The quantity comes from columns 23-33 and the unit from
									// 34-37. The unit is also kept in position_unit for the
									// following 22 record.
									subset.Quantity = Quantity(line.Substring(23, 11).Trim());
									subset.Unit = position_unit = line.Substring(34, 4).Trim();
									pos.SubsetList.Add(subset);

									remark = false;

									break;

								// "22KnummerSStichwortTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextMMMMMMMMMMZZZZZZZZIAGE___EP_____________ALLNPGPdEPdALLNVSIVLVT"
								// Leistung
								case "22":
									{
										if (lv == null)
											break;

										// Only 22 records that reach an LV are counted as
										// elements.
										m_numOfElements++;
										if (pos == null || remark)
										{
											pos = new Position();
											lv.PosList.Add(pos);
										}

										// The position number and type overwrite any "--"
										// placeholder set by a preceding 21 record, and the unit
										// is inherited from that record.
										pos.OZ = FormatOZ(line.Substring(2, 9).TrimEnd());
										pos.Type = line.Substring(11, 5).Trim();
										// The price is taken from columns 24-35, whatever the
										// type field (11-15) holds.
										pos.Price = Price(line.Substring(24, 12).Trim());

										pos.Unit = position_unit;

										// Perform initialization work
										remark = false;
									}
									break;

								// "25TextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTexttt___"
								// Kurztext
								case "25":
									{
										// The flag is set before the null check, so a text record
										// seen without a position still forces the next 21 or 22
										// to open a new position.
										remark = true;
										if (pos == null)
											break;

										// Each record passes the accumulated short text and the 72
										// new characters to FormatText, which builds the combined
										// result.
										pos.ShortText = FormatText(pos.ShortText, line.Substring(2, 72));
									}
									break;

								// "26zTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextZeileTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextTextt___"
								// Langtext
								case "26":
									{
										// As in 25, remark is set even when there is no current
										// position.
										remark = true;
										if (pos == null)
											break;

										// Long text is read from column 5, skipping the three
										// characters after the record type, and takes 69
										// characters so it stops before the checksum at 74.
										pos.LongText = FormatText(pos.LongText, line.Substring(5, 69));
									}
									break;

								// "31___________________________________________________________________________________________p__Typ_NNENNUNGN2N3N4N5N6N7N8N9NnUUUUUUggggggGGGGGGggggggfs__MMMMMMggggggxx__MMMMMMgggggg___tr"
								// Leistungsbeschreibung mit Leistungsverzeichnis (LB mit LV)
								case "31":
									// Both LB section markers keep the current lot but close the
									// LV, position and subset. The next 11 or 12 record therefore
									// starts a fresh LV.
									position_unit = null;
									lv = null;
									pos = null;
									subset = null;
									break;

								// "32_______________________________________________________________________________________________________Typ_NNENNUNGN2N3N4N5N6N7N8N9NnUUUUUUggggggGGGGGGggggggfs__MMMMMMggggggxx__MMMMMMgggggg___tr"
								// Leistungsbeschreibung ohne Leistungsverzeichnis (LB ohne LV)
								case "32":
									position_unit = null;
									lv = null;
									pos = null;
									subset = null;
									break;

								// "33___________________________________________________________________________________________x_____________________________x_____________________________x______________________________________tr"
								// !! LB ohne LV nicht unterstützt: LOSE werden ignoriert!
								case "33":
									// Section 33 and the closing 99 record are recognized, but
									// they change no state.
									break;

								// "99___________________________________________________________________________________________________________________________________________tr"
								// LBLV Abschlusssatz
								case "99":
									break;
							}

							// Checksum
							line.Substring(74, 6);
						}
					}
				}

				// This point is reached only when the file existed, either after the whole file or
				// after a quick-mode stop.
				ProgressMessage(Translation.Txt(CLASS_NAME, "txtDoneGAEB90TEXT", "...Done") + "\n");

				m_endTime = DateTime.Now;

				// The process log exists only when quick is false, so the summary is written and
				// the log closed only in that case.
				if (!quick)
				{
					if (m_errorHappens)
						WriteProcessText("GAEB imported with errors!", true);
					else
						WriteProcessText("GAEB successfully imported!", true);
					WriteProcessText("", true);
					WriteProcessText("", true);
					WriteProcessLine("Process ends at " + m_endTime.ToString());
					WriteProcessLine("Duration " + (m_endTime - m_startTime).ToString());
					WriteProcessText("", true);
					CloseProcessLogger();
				}
			}
			else
			{
				// A missing file skips all parsing. The end time is still set so the duration in
				// the error summary below is valid.
				WriteErrorText("Import file: [" + filePath + "] does not exist!");
				m_endTime = DateTime.Now;
			}

			// The error log gets the same outcome line and timing, and is closed last because it
			// was opened first.
			if (!quick)
			{
				if (m_errorHappens)
					WriteErrorText("GAEB imported with errors!");
				else
					WriteErrorText("GAEB successfully imported!");
				WriteErrorText("", null);
				WriteErrorText("", null);
				WriteErrorLine("Process ends at " + m_endTime.ToString());
				WriteErrorLine("Duration " + (m_endTime - m_startTime).ToString());
				WriteErrorText("", null);
				CloseErrorLogger();
			}

			return m_errorHappens;
		}

		/// <summary>
		/// Follows the same logging sequence as ImportText, but reads nested XML elements and
		/// builds the OZ numbers itself. In quick mode it returns straight after the BoQ totals, so
		/// no items are read.
		/// </summary>
		public bool ImportXML(string filePath, bool quick = false)
		{
			// Initialize private members
			m_errorHappens = false;
			m_numOfElements = 0;
			m_startTime = DateTime.Now;

			// Error
			string filename = Path.GetFileNameWithoutExtension(filePath);

			if (!quick)
			{
				string errorFilePath = Path.Combine(m_protocolPath, ErrorLogger.CreateFileName(filename, "GAEB90_XML_Import"));
				ErrorLogger errorLogger = OpenErrorLogger(errorFilePath);
				errorLogger.WriteProcessInfo(CLASS_NAME, AssemblyInfo[1], AssemblyInfo[2], "GAEB90[.ImportXML()]");
				errorLogger.WriteSourceInfo(Path.GetFileName(filePath), null, Path.GetDirectoryName(filePath));
				errorLogger.WriteDestinationInfo("<Internal>");
				errorLogger.WriteLine();
				errorLogger.WriteTextLine("Process starts at " + m_startTime.ToString());
				errorLogger.WriteNewLine();
			}

			// Process
			if (File.Exists(filePath))
			{
				ProgressMessage(Translation.Txt(CLASS_NAME, "txtStartGAEB90XML", "Starting GAEB90 XML import..."));

				if (!quick)
				{
					string processFilePath = Path.Combine(m_protocolPath, ProcessLogger.CreateFileName(filename, "GAEB90_XML_Import"));
					ProcessLogger processLogger = OpenProcessLogger(processFilePath);
					processLogger.WriteProcessInfo(CLASS_NAME, AssemblyInfo[1], AssemblyInfo[2], "GAEB90[.ImportXML()]");
					processLogger.WriteSourceInfo(Path.GetFileName(filePath), null, Path.GetDirectoryName(filePath));
					processLogger.WriteDestinationInfo("<Internal>");
					processLogger.WriteLine();
					processLogger.WriteTextLine("Process starts at " + m_startTime.ToString());
					processLogger.WriteNewLine();
				}

				XmlDocument document = new XmlDocument();
				// With no resolver, Load does not fetch external DTDs or entities that the
				// document references.
				document.XmlResolver = null;
				document.Load(filePath);

				// Only top-level nodes named GAEB are examined. Other root-level nodes, such as
				// the XML declaration, are passed over.
				foreach (XmlNode gaebNode in document.ChildNodes)
				{
					ProgressNumber(".");
					if (gaebNode.Name == "GAEB")
					{
						foreach (XmlNode infoNode in gaebNode.ChildNodes)
						{
							ProgressNumber(".");
							switch (infoNode.Name)
							{
								case "GAEBInfo":
									m_version = GetNodeItem(infoNode, "Version");
									m_versionDate = GetNodeItem(infoNode, "VersDate");
									m_infoDate = CoreLib.ToDateTime(GetNodeItem(infoNode, "Date"));
									// The issue year is set only when the Date element parses, so
									// a missing date leaves the earlier value.
									if (m_infoDate.HasValue)
										m_issueYear = m_infoDate.Value.Year;
									m_infoTime = CoreLib.ToDateTime(GetNodeItem(infoNode, "Time"));
									m_progSystem = GetNodeItem(infoNode, "ProgSystem");
									m_progName = GetNodeItem(infoNode, "ProgName");
									break;

								case "PrjInfo":
									// NamePrj overwrites the ProgName value taken from GAEBInfo
									// whenever both elements are present.
									m_progName = GetNodeItem(infoNode, "NamePrj");
									m_projectInfo = GetNodeItem(infoNode, "LblPrj");
									m_currencyCode = GetNodeItem(infoNode, "Cur");
									m_currencyText = GetNodeItem(infoNode, "CurLbl");
									m_description = GetNodeItem(infoNode, "Descrip");
									break;

								case "Award":
									{
										m_lvType = GetNodeItem(infoNode, "DP");
										// The OZ mask is fixed here, not read from the file.
										m_ozMask = "1122PPPPI90";

										// Create units
										if (m_losList == null)
											m_losList = new List<Los>();
										// Each Award node adds one placeholder lot numbered "--",
										// and every LV built from its BoQ goes into that lot.
										Los los = new Los();
										los.LvList = new List<LV>();
										los.OZ = "--";
										m_losList.Add(los);

										// Create award
										if (m_award == null)
											m_award = new Award();

										// Process award
										foreach (XmlNode awardNode in infoNode.ChildNodes)
										{
											ProgressNumber(".");
											switch (awardNode.Name)
											{
												case "AwardInfo":
													// AwardInfo sets the award currency, open date and
													// time, and cash discount fields. The currency also
													// goes to the header fields, and the open date
													// doubles as the offer date.
													m_award.CurrencyCode = m_currencyCode = GetNodeItem(awardNode, "Cur");
													m_award.CurrencyText = m_currencyText = GetNodeItem(awardNode, "CurLbl");
													m_award.OpenDate = CoreLib.ToDateTime(GetNodeItem(awardNode, "OpenDate"));
													m_offerDate = m_award.OpenDate;
													m_award.OpenTime = CoreLib.ToDateTime(GetNodeItem(awardNode, "OpenTime"));
													m_award.CashDiscountDays = GetAttributeTree(awardNode, "Days");
													m_award.CashDiscountPercentage = CoreLib.ToDecimal(GetNodeTree(awardNode, "DiscountPcnt"), 4, 0);
													break;

												case "OWN":
													if (m_award.Owner == null)
														m_award.Owner = new Address();
													XmlNode ownerNode = GetNode(awardNode, "Address");
													m_award.Owner.Name1 = m_customerInfo = GetNodeItem(ownerNode, "Name1");
													m_award.Owner.Street = GetNodeItem(ownerNode, "Street");
													m_award.Owner.PCode = GetNodeItem(ownerNode, "PCode");
													m_award.Owner.City = GetNodeItem(ownerNode, "City");
													m_award.Owner.Country = GetNodeItem(ownerNode, "Country");
													m_award.Owner.Phone = GetNodeItem(ownerNode, "Phone");
													m_award.Owner.Fax = GetNodeItem(ownerNode, "Fax");
													m_award.Owner.VatID = GetNodeItem(ownerNode, "VATID");
													break;

												// Each AddText element becomes its own Conditions
												// block, with the outline as title and the detail as
												// details.
												case "AddText":
													if (m_award.Conditions == null)
														m_award.Conditions = new List<Conditions>();
													Conditions conditions = new Conditions();
													conditions.CommonTitle = GetNodeItem(awardNode, "OutlineAddText");
													conditions.CommonDetails = GetNodeItem(awardNode, "DetailAddText");
													m_award.Conditions.Add(conditions);
													break;

												case "BoQ":
													GetNodeAttribute(awardNode, "ID");
													// The award name, description, date, outline and
													// totals come from BoQInfo and its Totals and
													// VATPart children. Amounts are converted with
													// CoreLib.ToDecimal.
													XmlNode boq1Node = GetNode(awardNode, "BoQInfo");
													m_award.Name = GetNodeItem(boq1Node, "Name");
													m_offerInfo = m_award.Name;
													m_award.Description = GetNodeItem(boq1Node, "LblBoQ");
													m_award.Date = CoreLib.ToDateTime(GetNodeItem(boq1Node, "Date"));
													m_award.Outline = GetNodeItem(boq1Node, "OutlCompl");
													XmlNode boq2Node = GetNode(boq1Node, "Totals");
													m_award.Total = CoreLib.ToDecimal(GetNodeItem(boq2Node, "Total"), 4, 0);
													m_award.VatPercentage = CoreLib.ToDecimal(GetNodeItem(boq2Node, "VAT"), 4, 0);
													m_award.TotalNet = CoreLib.ToDecimal(GetNodeItem(boq2Node, "TotalNet"), 4, 0);
													XmlNode boq3Node = GetNode(boq2Node, "VATPart");
													m_award.VatNetTotal = CoreLib.ToDecimal(GetNodeItem(boq3Node, "TotalNetPart"), 4, 0);
													m_award.VatAmount = CoreLib.ToDecimal(GetNodeItem(boq3Node, "VATAmount"), 4, 0);
													m_award.TotalGross = CoreLib.ToDecimal(GetNodeItem(boq2Node, "TotalGross"), 4, 0);

													// Unit Price Award - read only BoQInfo and Totals nodes
													if (quick)
														return m_errorHappens;

													XmlNode boq4Node = GetNode(awardNode, "BoQBody");
													// Every child of the outer BoQBody becomes a
													// top-level LV, whatever its element name. Its
													// number is RNoPart formatted as two digits, for
													// example "3" gives "03".
													foreach (XmlNode boq5Node in boq4Node.ChildNodes)
													{
														ProgressNumber(".");
														GetNodeAttribute(boq5Node, "ID");
														string boq5ID = GetNodeAttribute(boq5Node, "RNoPart");

														if (los.LvList == null)
															los.LvList = new List<LV>();
														LV lv1 = new LV();
														lv1.PosList = new List<Position>();
														lv1.OZ = CoreLib.ToInt(boq5ID, 0).ToString("00");
														los.LvList.Add(lv1);
														foreach (XmlNode boq6Node in boq5Node.ChildNodes)
														{
															ProgressNumber(".");
															switch (boq6Node.Name)
															{
																case "LblTx":
																	lv1.Title = boq6Node.InnerText;
																	break;

																case "BoQBody":
																	// Only BoQCtgy children become second-level LVs.
																	// Remark children are looked up but add nothing to
																	// the model.
																	foreach (XmlNode boq7Node in boq6Node.ChildNodes)
																	{
																		ProgressNumber(".");
																		if (boq7Node.Name == "BoQCtgy")
																		{
																			GetNodeAttribute(boq7Node, "ID");
																			string boq7ID = GetNodeAttribute(boq7Node, "RNoPart");

																			LV lv2 = new LV();
																			lv2.PosList = new List<Position>();
																			// The second-level number joins both parts, for
																			// example parent "3" and child "2" give "03.02".
																			// This LV is added to the same lot list as its
																			// parent.
																			lv2.OZ = CoreLib.ToInt(boq5ID, 0).ToString("00") + "." + CoreLib.ToInt(boq7ID, 0).ToString("00");
																			los.LvList.Add(lv2);
																			foreach (XmlNode boq8Node in boq7Node.ChildNodes)
																			{
																				ProgressNumber(".");
																				switch (boq8Node.Name)
																				{
																					case "LblTx":
																						lv2.Title = boq8Node.InnerText;
																						break;

																					case "BoQBody":
																						XmlNode boq9Node = GetNode(boq8Node, "Itemlist");
																						// Every child of Itemlist raises m_numOfElements,
																						// including Remark nodes. Only Item nodes create
																						// positions.
																						foreach (XmlNode boq10Node in boq9Node.ChildNodes)
																						{
																							ProgressNumber(".");
																							m_numOfElements++;

																							if (boq10Node.Name == "Item")
																							{
																								GetNodeAttribute(boq10Node, "ID");
																								string boq10ID = GetNodeAttribute(boq10Node, "RNoPart");

																								if (lv2.PosList == null)
																									lv2.PosList = new List<Position>();
																								Position position1 = new Position();
																								// The position number has three two-digit parts, for
																								// example 3, 2 and 7 give "03.02.07". The positions
																								// go into the second-level LV, not the top one.
																								position1.OZ = CoreLib.ToInt(boq5ID, 0).ToString("00") + "." + CoreLib.ToInt(boq7ID, 0).ToString("00") + "." + CoreLib.ToInt(boq10ID, 0).ToString("00");
																								lv2.PosList.Add(position1);

																								// Subset - there is one subset per position
																								if (position1.SubsetList == null)
																									position1.SubsetList = new List<Subset>();
																								// A single Subset is created per item, and it
																								// receives the quantity, predicted quantity, unit
																								// price and item total.
																								Subset subset = new Subset();
																								position1.SubsetList.Add(subset);
																								foreach (XmlNode boq11Node in boq10Node.ChildNodes)
																								{
																									ProgressNumber(".");
																									string name = boq11Node.Name;
																									switch (name)
																									{
																										case "LumpSumItem":
																											CoreLib.ToBool(boq11Node.InnerText);
																											break;

																										case "Qty":
																											subset.Quantity = CoreLib.ToDecimal(boq11Node.InnerText, 4, 0);
																											break;

																										case "PredQty":
																											subset.PredQuantity = CoreLib.ToDecimal(boq11Node.InnerText, 4, 0);
																											break;

																										case "QU":
																											position1.Unit = boq11Node.InnerText;
																											break;

																										case "UP":
																											// The unit price is stored on both the position and
																											// its subset.
																											position1.Price = subset.Price = CoreLib.ToDecimal(boq11Node.InnerText, 4, 0);
																											break;

																										case "IT":
																											subset.Total = CoreLib.ToDecimal(boq11Node.InnerText, 4, 0);
																											break;

																										case "Description":
																											// Short text comes from TextOutlTxt and long text
																											// from Text. The long text is also copied into
																											// Remarks.
																											position1.ShortText = GetNodeTree(boq11Node, "TextOutlTxt");
																											position1.LongText = GetNodeTree(boq11Node, "Text");
																											position1.Remarks = position1.LongText;
																											break;
																									}
																								}
																							}
																							else if (boq10Node.Name == "Remark")
																							{
																								var rmrk = GetNode(boq7Node, "Description");
																								GetNode(rmrk, "CompleteText");
																							}
																						}
																						break;

																					case "Totals":
																						lv2.Total = CoreLib.ToDecimal(GetNodeItem(boq8Node, "Total"), 4, 0);
																						break;
																				}
																			}
																		}
																		else if (boq7Node.Name == "Remark")
																		{
																			var rmrk = GetNode(boq7Node, "Description");
																			GetNode(rmrk, "CompleteText");
																		}
																	}
																	break;

																case "Totals":
																	lv1.Total = CoreLib.ToDecimal(GetNodeItem(boq6Node, "Total"), 4, 0);
																	break;
															}
														}
													}
													break;
											}
										}
										break;
									}
							}
						}
					}
				}

				ProgressMessage(Translation.Txt(CLASS_NAME, "txtDoneGAEB90XML", "...Done") + "\n");

				m_endTime = DateTime.Now;

				if (!quick)
				{
					if (m_errorHappens)
						WriteProcessText("GAEB imported with errors!", true);
					else
						WriteProcessText("GAEB successfully imported!", true);
					WriteProcessText("", true);
					WriteProcessText("", true);
					WriteProcessLine("Process ends at " + m_endTime.ToString());
					WriteProcessLine("Duration " + (m_endTime - m_startTime).ToString());
					WriteProcessText("", true);
					CloseProcessLogger();
				}
			}
			else
			{
				WriteErrorText("Import file: [" + filePath + "] does not exist!");
				m_endTime = DateTime.Now;
			}

			if (!quick)
			{
				if (m_errorHappens)
					WriteErrorText("GAEB imported with errors!");
				else
					WriteErrorText("GAEB successfully imported!");
				WriteErrorText("", null);
				WriteErrorText("", null);
				WriteErrorLine("Process ends at " + m_endTime.ToString());
				WriteErrorLine("Duration " + (m_endTime - m_startTime).ToString());
				WriteErrorText("", null);
				CloseErrorLogger();
			}

			// As in ImportText, true means errors were flagged.
			return m_errorHappens;
		}

		/// <summary>
		/// Starts from the base result, which is returned unchanged when the file does not exist.
		/// Otherwise the element count is estimated from the file size and divided by 750. Results
		/// above 1 are rounded up to a whole number, and smaller results are kept as fractions.
		/// </summary>
		public override double Divider(string filePath)
		{
			double result = base.Divider(filePath);
			if (File.Exists(filePath))
			{
				double size;
				// Names matching the X81-X89 pattern are treated as XML and assumed to use about
				// 500 bytes per element. Other files are assumed to hold 80-byte records.
				if (filePath.IsMatch(@".X8[1-9]\z", true))
				{
					size = CoreLib.FileSize(filePath) / 500d;
				}
				else
				{
					size = CoreLib.FileSize(filePath) / 80d;
				}
				// For example, 400,000 bytes of text gives 5,000 records and 6.67, rounded up to
				// 7. An XML file of 30,000 bytes gives 60 elements and 0.08, which stays as it is.
				result = size / 750;
				if (result > 1)
				{
					result = Math.Ceiling(result);
				}
			}
			return result;
		}
		#endregion
	}
}
