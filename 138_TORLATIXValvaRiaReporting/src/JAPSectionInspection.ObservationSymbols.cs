/*
 * Draws the JAP observation layer of one section inspection page and supplies report-wide counts
 * to the List & Label engine. PrintObservationSymbol makes three passes over the page's slice of
 * the shared lists m_splitPipeListJ, m_splitPipeListM and m_splitPipeListL. Each pass adds
 * drawings, red frames, gray leader lines or distance texts to the project list's object
 * collection on the given layer. GetSymbolByOpcode turns an observation's op code into a bitmap
 * file name from the Observations resource folder. Three counting methods query the common user
 * database for observations of inspection m_inspID, and AddVariables publishes counts held in
 * fields, paper size, resource paths and demo mode as report variables.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using combit.ListLabel18;
using combit.ListLabel18.Dom;
using ReportObservation = TORLATIX.ValvaRia.Reporting.SectionInspectionReport.ReportObservation;
using Paragraph = combit.ListLabel18.Dom.Paragraph;
using ObjectDrawing = combit.ListLabel18.Dom.ObjectDrawing;
using ObjectLine = combit.ListLabel18.Dom.ObjectLine;
using ObjectText = combit.ListLabel18.Dom.ObjectText;

namespace TORLATIX.ValvaRia.Reporting
{
	/// <summary>
	/// Class to support a Section Inspection report 
	/// </summary>
	public partial class JAPSectionInspection : SectionInspectionReport
	{
		#region Methods

		/// <summary>
		/// Evaluates and prints the observation symbols on a page
		/// </summary>
		/// JAP specific
		private void PrintObservationSymbol(ProjectList projList, Layer oLayer, int currentPageIndex, double startX)
		{
			Double posYRect = m_pipeAreaStartY + (m_pipeAreaHeight - m_nodeHeight) / 2;
			// Top of the pipe band, centred in the pipe area; every symbol, frame, line and text
			// below is placed relative to it. For example, a pipe area starting at 50 and 30 high
			// with a pipe height of 10 gives 60.
			Double posYSymbol = m_pipeAreaStartY + (m_pipeAreaHeight - m_pipeHeight) / 2;
			// Symbol size in layout units; every position and size below is multiplied by 1000
			// when handed to the layout objects.
			var symbolWidth = 5;
			var symbolHeight = 5;
			CollectionObjectBases objCollect = projList.Objects;
			Double posX = 0;
			Double lastX = 0;
			var lastOutletPipeName = "";

			// Print type symbol
			for (int nPipeIndex = currentPageIndex * m_noOfObsOnPage1;
			    nPipeIndex < m_pageList[currentPageIndex] + (currentPageIndex * m_noOfObsOnPage1);
			    nPipeIndex++)
			{
				// Each pass covers the current page's slice: it starts at page index ×
				// m_noOfObsOnPage1 and runs for m_pageList[page] entries. Column k on the page is
				// the index minus that start. The J list is read one entry ahead, so it needs an
				// entry past the page's last index.
				var symbol = m_splitPipeListJ[nPipeIndex + 1].DefectSymbol; // Nodes are always on the outlet pipe; except for last node

				// Calculate X position of pipe
				posX = startX * 1000 + (m_obsColumnWidth / 2 + (nPipeIndex - (currentPageIndex * m_noOfObsOnPage1)) * m_obsColumnWidth) * 1000;

				// posX is the centre of column k, and adding (column width − symbol width)/2 moves
				// the symbol's centre onto the column's right edge. With startX 10, column width
				// 20 and k 0, posX is 20000 and the 5000-wide drawing starts at 27500. It is
				// centred on 30000, one column past startX. An empty symbol draws nothing.
				if (!symbol.Equals(""))
				{
					// Show node's symbol next to outlet pipe when there are two pipes between the nodes
					if (!m_splitPipeListJ[nPipeIndex + 1].WithDivisionLine)
					{
						// Find next pipe with division line and show node symbol at that position
						for (Int32 i = nPipeIndex + 1; i < m_splitPipeListJ.Count; i++)
						{
							// If no later entry has a division line, posX keeps the column-k
							// position computed above.
							if (m_splitPipeListJ[i].WithDivisionLine)
							{
								// Column i − 1 is used so the symbol lands on the right edge of
								// the column before the divided entry, which is the left edge of
								// column i.
								posX = startX * 1000 + (m_obsColumnWidth / 2 + (i - 1 - (currentPageIndex * m_noOfObsOnPage1)) * m_obsColumnWidth) * 1000;
								break;
							}
						}
					}
					
					// Print symbol
					var objDraw = new ObjectDrawing(objCollect);
					objDraw.Position.Set((Int32)(posX + (m_obsColumnWidth - symbolWidth) / 2f * 1000),
										(Int32)((posYSymbol + (m_pipeHeight - symbolHeight) / 2f) * 1000),
										symbolWidth * 1000, symbolHeight * 1000);
					objDraw.Source.FileInfo.FileName = Path.Combine(GeneralPrintSettings.CommonResourcesPath, "Observations", symbol);
					// Unlike the other drawings in this method, this one keeps the bitmap's
					// original size.
					objDraw.Source.Display.OriginalSize = Win.True;
					objDraw.Source.Display.Alignment = Win.Center;
					objDraw.Source.Display.Isotropic = Win.Off;
					objDraw.LayerId = Convert.ToInt32(oLayer.LayerId);

					// Save X position
					lastX = posX;
				}
				// Save current outlet pipe name to check when outlet pipes change
				lastOutletPipeName = m_splitPipeListJ[nPipeIndex + 1].Q3Value;
			}

			// Print q5 symbols
			for (int nPipeIndex = currentPageIndex * m_noOfObsOnPage1;
			    nPipeIndex < m_pageList[currentPageIndex] + (currentPageIndex * m_noOfObsOnPage1);
			    nPipeIndex++)
			{
				// The M list is read at the column's own index, without the one-ahead offset used
				// for the J list.
				var symbol = m_splitPipeListM[nPipeIndex].DefectSymbol;

				if (!symbol.Equals(""))
				{
					// The literal "q5" draws a red frame across the column instead of loading a
					// bitmap.
					if (symbol.Equals("q5"))
					{
						// Print rectangle
						var objRect = new ObjectRectangle(objCollect);
						// The inset depends on whether pipes start at node centres. It is 2 units
						// on each side (width reduced by 4) when they do, and 3 units on each side
						// (width reduced by 6) otherwise.
						if (m_printOptions.printPipeStartAtNodeCentre)
						{
							objRect.Position.Set((Int32)((startX + ((nPipeIndex - (currentPageIndex * m_noOfObsOnPage1)) * m_obsColumnWidth + 2)) * 1000), // +2 (-2: 1mm on left and right side)
												(Int32)(posYSymbol * 1000),
												(m_obsColumnWidth - 4) * 1000, // -4 (-2: 1mm on left and right side)
												m_pipeHeight * 1000);
						}
						else
						{
							objRect.Position.Set((Int32)((startX + ((nPipeIndex - (currentPageIndex * m_noOfObsOnPage1)) * m_obsColumnWidth + 3)) * 1000), // +3 (-6: 3mm on left and right side)
												(Int32)(posYSymbol * 1000),
												(m_obsColumnWidth - 6) * 1000, // -6 (-6: 3mm on left and right side)
												m_pipeHeight * 1000);
						}
						
						objRect.Frame.Width = "35"; //0.035cm
						objRect.Frame.Color = "RGB(255,0,0)"; // Red
						objRect.LayerId = Convert.ToInt32(oLayer.LayerId);
					}
					else
					{
						// Print symbol
						var objDraw = new ObjectDrawing(objCollect);
						// Here posX is the column's left edge, so the centring offset below places
						// the symbol in the middle of the column rather than on its border.
						posX = startX * 1000 + ((nPipeIndex - (currentPageIndex * m_noOfObsOnPage1)) * m_obsColumnWidth) * 1000;
						objDraw.Position.Set((Int32)(posX + (m_obsColumnWidth - symbolWidth) / 2f * 1000),
											(Int32)((posYSymbol + (m_pipeHeight - symbolHeight) / 2f) * 1000),
											symbolWidth * 1000, symbolHeight * 1000);
						objDraw.Source.FileInfo.FileName = Path.Combine(GeneralPrintSettings.CommonResourcesPath, "Observations", symbol);
						objDraw.Source.Display.OriginalSize = Win.False;
						objDraw.Source.Display.Alignment = Win.Center;
						objDraw.Source.Display.Isotropic = Win.Off;
						objDraw.LayerId = Convert.ToInt32(oLayer.LayerId);
					}
				}
			}

			// Print distances and observation code
			Double distanceTextHeight = 6;
			// Heights of the leader line, the info symbol and the distance text, in the same units
			// as the pipe band.
			Double observationSymbolSize = 4;
			Double obsCounterTextHeight = 4;
			for (int nPipeIndex = currentPageIndex * m_noOfObsOnPage1;
			    nPipeIndex < m_pageList[currentPageIndex] + (currentPageIndex * m_noOfObsOnPage1);
			    nPipeIndex++)
			{
				// The L list supplies both the distance annotation, taken from the first
				// observation only, and a defect symbol drawn afterwards in the same column.
				var symbol = m_splitPipeListL[nPipeIndex].DefectSymbol; // Laterals/Pipes always on double pipes
				// Observations found
				if (m_splitPipeListL[nPipeIndex].ObservationList.Count > 0)
				{
					// Entries whose first observation has a counter of zero or less get no
					// annotation, but their defect symbol is still drawn further down.
					if (m_splitPipeListL[nPipeIndex].ObservationList[0].Counter > 0)
					{
						// Nodes
						if (m_splitPipeListL[nPipeIndex].TypeSymbol.Equals("JAP_Manhole"))
						{
							// Print line above node
							var objLine = new ObjectLine(objCollect);
							ObjectText objText = new ObjectText(objCollect);
							// Manhole entries are annotated above the band. A zero-width gray line
							// rises distanceTextHeight from the band's top at the column centre,
							// the distance text sits beside it and the info symbol sits on top of
							// the line.
							objLine.Position.Set((Int32)((startX + (m_obsColumnWidth / 2 + (nPipeIndex - (currentPageIndex * m_noOfObsOnPage1)) * m_obsColumnWidth)) * 1000),
												(Int32)((posYSymbol - distanceTextHeight) * 1000), //- distanceTextHeight
												0, (Int32)(distanceTextHeight * 1000));
							objLine.Width = "240";
							objLine.Color = "RGB(155,155,155)"; // Gray
							objLine.LayerId = Convert.ToInt32(oLayer.LayerId);

							// Print distance 
							Paragraph objPara = objText.Paragraphs.AddNew();
							// The text box starts 1 unit right of the column centre, is one column
							// wide, and its top lies obsCounterTextHeight − 1 above the band.
							objText.Position.Set((Int32)((startX + (m_obsColumnWidth / 2 + (nPipeIndex - (currentPageIndex * m_noOfObsOnPage1)) * m_obsColumnWidth) + 1) * 1000),
												(Int32)(((posYSymbol - obsCounterTextHeight) + 1) * 1000),
												m_obsColumnWidth * 1000, (Int32)(obsCounterTextHeight * 1000));
							objText.Filling.Style = Win.Off;
							// Format f1 with m_ci gives one decimal in the report culture's
							// format, so 12.34 becomes 12.3, or 12,3 where the culture uses a
							// comma.
							objPara.Contents = string.Format("{0}", m_splitPipeListL[nPipeIndex].ObservationList[0].Distance.ToString("f1",m_ci));
							objPara.Font.Size = "8";
							objPara.Alignment = Win.Center;
							objText.LayerId = Convert.ToInt32(oLayer.LayerId);

							var distanceObsSymbol = new ObjectDrawing(objCollect);
							distanceObsSymbol.Position.Set((Int32)((startX + (m_obsColumnWidth / 2 - observationSymbolSize / 2 + (nPipeIndex - (currentPageIndex * m_noOfObsOnPage1)) * m_obsColumnWidth)) * 1000),
															(Int32)((posYSymbol - distanceTextHeight - observationSymbolSize) * 1000),
															    (Int32)(observationSymbolSize * 1000),
															    (Int32)(observationSymbolSize * 1000));
							// The info bitmap name is built from the entry's O1Value; a value of 2
							// loads JAP_Info_2.bmp.
							distanceObsSymbol.Source.FileInfo.FileName = Path.Combine(GeneralPrintSettings.CommonResourcesPath, "Observations", ("JAP_Info_" + m_splitPipeListL[nPipeIndex].O1Value + ".bmp"));
							distanceObsSymbol.Source.Display.OriginalSize = Win.False;
							distanceObsSymbol.Source.Display.Alignment = Win.Center;
							distanceObsSymbol.Source.Display.Isotropic = Win.Off;
							distanceObsSymbol.LayerId = Convert.ToInt32(oLayer.LayerId);
						}
						else
						{
							// Print line under pipe or node
							var objLine = new ObjectLine(objCollect);
							ObjectText objText = new ObjectText(objCollect);
							// All other entries are annotated below the band. The line hangs down
							// from the band's bottom, the text starts 1 unit below the band and
							// the info symbol sits under the line's end.
							objLine.Position.Set((Int32)((startX + (m_obsColumnWidth / 2 + (nPipeIndex - (currentPageIndex * m_noOfObsOnPage1)) * m_obsColumnWidth)) * 1000),
												(Int32)((posYSymbol + m_pipeHeight) * 1000),
												0, (Int32)(distanceTextHeight * 1000));
							objLine.Width = "240";
							objLine.Color = "RGB(155,155,155)"; // Gray
							objLine.LayerId = Convert.ToInt32(oLayer.LayerId);

							// Print distance 
							Paragraph objPara = objText.Paragraphs.AddNew();
							objText.Position.Set((Int32)((startX + (m_obsColumnWidth / 2 + (nPipeIndex - (currentPageIndex * m_noOfObsOnPage1)) * m_obsColumnWidth) + 1) * 1000),
												(Int32)(((posYSymbol + m_pipeHeight) + 1) * 1000),
												m_obsColumnWidth * 1000, (Int32)(obsCounterTextHeight * 1000));
							objText.Filling.Style = Win.Off;
							objPara.Contents = string.Format("{0}", m_splitPipeListL[nPipeIndex].ObservationList[0].Distance.ToString("f1", m_ci));
							objPara.Font.Size = "8";
							objPara.Alignment = Win.Center;
							objText.LayerId = Convert.ToInt32(oLayer.LayerId);

							// Print observation info  symbol
							var objDrawInfo = new ObjectDrawing(objCollect);
							objDrawInfo.Position.Set((Int32)((startX + (m_obsColumnWidth / 2 - observationSymbolSize / 2 + (nPipeIndex - (currentPageIndex * m_noOfObsOnPage1)) * m_obsColumnWidth)) * 1000),
													(Int32)((posYSymbol + m_pipeHeight + distanceTextHeight) * 1000),
													    (Int32)(observationSymbolSize * 1000),
													    (Int32)(observationSymbolSize * 1000));
							objDrawInfo.Source.FileInfo.FileName = Path.Combine(GeneralPrintSettings.CommonResourcesPath, "Observations", ("JAP_Info_" + m_splitPipeListL[nPipeIndex].O1Value + ".bmp"));
							objDrawInfo.Source.Display.OriginalSize = Win.False;
							objDrawInfo.Source.Display.Alignment = Win.Center;
							objDrawInfo.Source.Display.Isotropic = Win.Off;
							objDrawInfo.LayerId = Convert.ToInt32(oLayer.LayerId);
						}
					}
				}

				// The defect symbol is drawn whether or not an annotation was printed for this
				// column.
				if (!symbol.Equals(""))
				{
					// Print symbol
					var objDraw = new ObjectDrawing(objCollect);
					posX = startX * 1000 + ((nPipeIndex - (currentPageIndex * m_noOfObsOnPage1)) * m_obsColumnWidth) * 1000;

					if (symbol.ToUpper().Contains("I"))
					{
						objDraw.Position.Set((Int32)(posX + (m_obsColumnWidth - 3) / 2f * 1000),
											(Int32)((posYSymbol + (m_pipeHeight - 3) / 2f) * 1000),
										3 * 1000, 3 * 1000);
					}
					else
					{
						objDraw.Position.Set((Int32)(posX + (m_obsColumnWidth - symbolWidth) / 2f * 1000),
										(Int32)((posYSymbol + (m_pipeHeight - symbolHeight) / 2f) * 1000),
									symbolWidth * 1000, symbolHeight * 1000);
					}

					objDraw.Source.FileInfo.FileName = Path.Combine(GeneralPrintSettings.CommonResourcesPath, "Observations", symbol);
					objDraw.Source.Display.OriginalSize = Win.False;
					objDraw.Source.Display.Alignment = Win.Center;
					objDraw.Source.Display.Isotropic = Win.Off;
					objDraw.LayerId = Convert.ToInt32(oLayer.LayerId);
				}
			}
		}

		/// <summary>
		/// Finds the right defect symbol
		/// based on the opCode of the observation by using 
		/// the symbol prefix code of the observation
		/// </summary>
		private String GetSymbolByOpcode(ReportObservation obs)
		{
			// Stays empty when the op code is null or shorter than three characters, or when an
			// unmatched code lacks bit 0 of CodeTypeFlag. An empty name means no symbol, which is
			// how PrintObservationSymbol treats an empty DefectSymbol.
			String defectSymbol = "";

			// if symbol prefix is tilt symbol and two digits of numeric code are 38 > -q3 (type A) else > -q5 (type B)
			// -q3 : JAPDefectStructural
			// -q5 : JAPDefectCritical

			if ((obs.Opcode ?? "").Length >= 3)
			{
				// Only the first three characters are compared, so "BALX" and "BAL" both map to
				// BAN_BY.bmp; several codes share one bitmap.
				switch (obs.Opcode.Substring(0, 3))
				{
					case "BAA":
						defectSymbol = "BAA.bmp";
						break;
					case "BAB":
						defectSymbol = "BAB.bmp";
						break;
					case "BAC":
						defectSymbol = "BAC.bmp";
						break;
					case "BAD":
						defectSymbol = "BAD.bmp";
						break;
					case "BAE":
						defectSymbol = "BAE.bmp";
						break;
					case "BAF":
						defectSymbol = "BAF.bmp";
						break;
					case "BAG":
						defectSymbol = "BAA_B39.bmp";
						break;
					case "BAK":
						defectSymbol = "BAK_BY.bmp";
						break;
					case "BAL":
					case "BAN":
					case "BAO":
					case "BAY":
						defectSymbol = "BAN_BY.bmp";
						break;
					case "BBB":
					case "BBC":
						defectSymbol = "BBB_BBC_BY.bmp";
						break;
					case "BGA":
					case "BGB":
						defectSymbol = "BGA_BGB_BY.bmp";
						break;
					case "BGC":
						defectSymbol = "BGC_BY.bmp";
						break;
					case "BCB":
					case "BCC":
						defectSymbol = "BCB_BCC_BY.bmp";
						break;
					default:
						// Unlisted codes fall back to q3.bmp only when bit 0 of CodeTypeFlag is
						// set; a flag of 3 qualifies, 2 does not.
						if ((obs.CodeTypeFlag & 0x001) == (0x001))
						{
							defectSymbol = "q3.bmp";
						}
						break;
				}
			}

			return defectSymbol;
		}

		/// <summary>
		/// Gets number of manholes in this inspection (start and end nodes inclusive)
		/// </summary>
		private Int32 GetNumberOfJoints()
		{
			String sQ3value = "";
			// Holds the highest number parsed so far; it stays 0 when the query returns null or no
			// rows.
			Int32 numberOfJoints = 0;
			Int32 currentNumberOfJoints = 0;

			// Get all JAPConstruction2 (manhole) and JAPConstruction1 (manhole) observations
			var obsList = GeneralPrintSettings.CommonUserDatabase.SECOBSS(
				"WHERE OBS_UNT_Join_ID = " + m_inspID + " AND OBS_Code LIKE 501106", "OBS_Distance_from", 0, 0);

			if (obsList != null)
			{
				for (var i = 0; i < obsList.Length; i++)
				{
					var opCode = obsList[i].OBS_OpCode ?? "";

					// Because inlet pipes and outlet pipes aren't observations in the database (just an observation in HHG)
					// check the type symbol and add one to the current number of manholes
					if (opCode.Length >= 3)
					{
						// An observation starting with BCA, BCB or BCC is still counted, but it
						// then ends the loop, so rows after it in distance order are never read.
						if (opCode.Substring(0, 3).Equals("BCA") || opCode.Substring(0, 3).Equals("BCB") ||
							opCode.Substring(0, 3).Equals("BCC"))
						{
							sQ3value = obsList[i].OBS_Q3_Value ?? "";
							if (sQ3value.Contains("."))
							{
								// Q3 values are read as one leading character followed by an
								// integer, cut at the first dot. "K12.5" gives Substring(1, 2) =
								// "12", that is 12, and "K7" gives 7. Values in any other shape
								// make the conversion throw.
								currentNumberOfJoints = Convert.ToInt32(sQ3value.Trim().Substring(1, sQ3value.IndexOf(".") - 1));
							}
							else
							{
								currentNumberOfJoints = Convert.ToInt32(sQ3value.Trim().Substring(1));
							}
							// Only the maximum is kept, so the result is the highest number seen,
							// not a count of rows.
							if (currentNumberOfJoints > numberOfJoints)
							{
								numberOfJoints = currentNumberOfJoints;
							}
							break;
						}
						else
						{
							// Same parsing and maximum for all other op codes, and below for codes
							// shorter than three characters.
							sQ3value = obsList[i].OBS_Q3_Value ?? "";
							if (sQ3value.Contains("."))
							{
								currentNumberOfJoints = Convert.ToInt32(sQ3value.Trim().Substring(1, sQ3value.IndexOf(".") - 1));
							}
							else
							{
								currentNumberOfJoints = Convert.ToInt32(sQ3value.Trim().Substring(1));
							}
							if (currentNumberOfJoints > numberOfJoints)
							{
								numberOfJoints = currentNumberOfJoints;
							}
						}
					}
					else
					{
						sQ3value = obsList[i].OBS_Q3_Value ?? "";
						if (sQ3value.Contains("."))
						{
							currentNumberOfJoints = Convert.ToInt32(sQ3value.Trim().Substring(1, sQ3value.IndexOf(".") - 1));
						}
						else
						{
							currentNumberOfJoints = Convert.ToInt32(sQ3value.Trim().Substring(1));
						}
						if (currentNumberOfJoints > numberOfJoints)
						{
							numberOfJoints = currentNumberOfJoints;
						}
					}
				}

			}
			return numberOfJoints;
		}

		/// <summary>
		/// Gets number of hand defected pipes
		/// </summary>
		private Int32 GetNumberOfDefectedPipes()
		{
			Int32 defectedPipes = 0;

			// Get all JAPConstruction3 (C) observations
			var obsList = GeneralPrintSettings.CommonUserDatabase.SECOBSS(
				"WHERE OBS_UNT_Join_ID = " + m_inspID + " AND OBS_Code LIKE 501134", "OBS_Distance_from", 0, 0);

			if (obsList != null)
			{
				// Rows are reduced to distinct op codes, and anonymous types compare by value, so
				// a repeated code counts once. A null op code counts as one more distinct value.
				var distinctList = obsList.Select(n => new { n.OBS_OpCode }).Distinct();
				if (distinctList != null)
				{
					defectedPipes = distinctList.Count();
				}
			}

			// 0 when the query returns null.
			return defectedPipes;
		}

		/// <summary>
		/// Gets number of laterals
		/// </summary>
		private Int32 GetNumberOfLaterals()
		{
			Int32 lateralsCount = 0;

			// Get all JAPLateral observations
			var obsList = GeneralPrintSettings.CommonUserDatabase.SECOBSS(
				"WHERE OBS_UNT_Join_ID = " + m_inspID + " AND OBS_Code LIKE 990332",
				"OBS_Distance_from", 0, 0);

			if (obsList != null)
			{
				// Every returned row counts, duplicates included; a null result leaves 0.
				lateralsCount = obsList.Length;
			}

			return lateralsCount;
		}

		/// <summary>
		/// Adds variables to the list label report
		/// </summary>
		/// JAP specific
		private void AddVariables()
		{
			// These counts are read from fields rather than from the methods above, so the fields
			// must be set before this runs. numberOfManholes adds one to m_noOfJoints.
			m_LL.Variables.Add("numberOfManholes", m_noOfJoints + 1);
			m_LL.Variables.Add("numberOfDefectedPipes", m_noOfDefectedPipes);
			m_LL.Variables.Add("numberOfLaterals", m_noOfLaterals);
			// A4 or A3
			if (!GeneralPrintSettings.PaperA4) 
			{
				// The a3 flag is the inverse of PaperA4, so any setting other than A4 is reported
				// as A3.
				m_LL.Variables.Add("a3",true);
			}
			else
			{
				m_LL.Variables.Add("a3", false);
			}
			
			// Both Observations folders are passed as paths so the layout can load bitmaps from
			// the common data root and from the project root.
			m_LL.Variables.Add("commonRes", Path.Combine(GeneralPrintSettings.CommonDataRoot, "CommonResources", "Observations"));
			m_LL.Variables.Add("resources", Path.Combine(GeneralPrintSettings.ProjectRootFolder, "Resources", "Observations"));
			m_LL.Variables.Add("demomode", GeneralPrintSettings.IsDemoMode);
		}
		#endregion
	}
}
