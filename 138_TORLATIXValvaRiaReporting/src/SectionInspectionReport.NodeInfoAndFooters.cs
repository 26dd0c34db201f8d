using System;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using combit.ListLabel18;
using combit.ListLabel18.DataProviders;
using combit.ListLabel18.Dom;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Reporting
{
	public partial class SectionInspectionReport
	{
		/// <summary>
		/// Routine to write start and end node names for observations
		/// </summary>
		/// <param name="NodeRef">The Node reference</param>
		/// <param name="projList">The ListLabel project objects</param>
		/// <param name="layerID">The current layer ID</param>
		/// <param name="pipeStartY">The starting height</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void PrintNodeName(Guid NodeRef, ProjectList projList, int layerID, decimal pipeStartY)
		{
			ObjectText objtext;
			Paragraph para;

			string strNodeName = "";

			if (NodeRef != Guid.Empty)
			{
				Node objNode = m_generalPrintSettings.CommonUserDatabase.FindNodeByPK(NodeRef);		// find the associated Node if required
				if (BaseObjects.IsValid(objNode))
				{
					strNodeName = objNode.Data.OBJ_Key ?? "";

					if (strNodeName.Length > 0)
					{
						objtext = projList.Objects.AddNewText();
						System.Drawing.Font fontNode = new System.Drawing.Font("Arial", 8);
						System.Drawing.SizeF strSize = System.Windows.Forms.TextRenderer.MeasureText(strNodeName, fontNode);

						// MeasureText returns pixels, which are taken as 96 dpi. For example, 96
						// px / 96 * 25.4 = 25.4 mm. ListLabel positions are in 1/1000 mm, hence
						// the * 1000 below.
						decimal width = (decimal)((double)strSize.Width / 96.0 * 25.4);		// Width in mm
						decimal height = (decimal)((double)strSize.Height / 96.0 * 25.4);	// Height in mm

						// Names wider than 28 mm go into a fixed 28 mm box centred on the pipe.
						// The height grows with the number of lines, e.g. 60 mm wide gives
						// ceil(60/28) = 3 lines.
						if (width > 28)
						{
							decimal linecount = Math.Ceiling(width / 28);

							objtext.Position.Set((int)((m_pipeGraphicCentreX - 14) * 1000), (int)((pipeStartY - (height * linecount) / 2) * 1000), 28000, (int)(height * linecount * 1000));
							para = objtext.Paragraphs.AddNew();
							// NBSPs are replaced with plain spaces so ListLabel wraps and renders
							// them normally.
							string strNodeNameMod = strNodeName.Replace(((char)0xA0).ToString(), " ");
							para.Contents = string.Format("{0}", strNodeNameMod);
							para.Font.Size = "8";									// 8 pt
							para.Alignment = "1";									// center
							para.Font.Bold = "True";								// bold
							para.Wrapping.Line = "1";								// Automatic wrap
							para.Wrapping.Force = "True";
							objtext.LayerId = layerID;
						}
						else
						{
							objtext.Position.Set((int)((m_pipeGraphicCentreX - width / 2) * 1000), (int)((pipeStartY - height / 2) * 1000), (int)(width * 1000), (int)(height * 1000));
							para = objtext.Paragraphs.AddNew();
							string strNodeNameMod = strNodeName.Replace(((char)0xA0).ToString(), " ");
							para.Contents = string.Format("{0}", strNodeNameMod);
							para.Font.Size = "8";									// 8 pt
							para.Alignment = "1";									// center
							para.Font.Bold = "True";								// bold
							para.Wrapping.Line = "0";								// No wrap
							objtext.LayerId = layerID;
						}
					}
				}
			}
		}

		/// <summary>
		/// Routine to write start and end node info for observations
		/// </summary>
		/// <param name="NodeRef">The Node reference</param>
		/// <param name="projList">The ListLabel project objects</param>
		/// <param name="layerID">The current layer ID</param>
		/// <param name="pipeStartY">The starting height</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void PrintNodeInfo(Guid NodeRef, ProjectList projList, int layerID, decimal pipeStartY)
		{
			ObjectText objtext;
			Paragraph para;

			string strDepthToInvert = "";

			if (NodeRef != new Guid("00000000-0000-0000-0000-000000000000"))
			{
				Node objNode = m_generalPrintSettings.CommonUserDatabase.FindNodeByPK(NodeRef);			// find the associated Node if required
				// Unlike PrintNodeName, objNode is not checked with IsValid, so a ref with no
				// matching node fails here. The depth is formatted with the current culture.
				strDepthToInvert = "(" + objNode.Data.OBJ_DepthToInvert + " m)";
			}

			if (strDepthToInvert.Length > 0)
			{
				objtext = projList.Objects.AddNewText();
				System.Drawing.Font fontNode = new System.Drawing.Font("Arial", 8);
				System.Drawing.SizeF strSize = System.Windows.Forms.TextRenderer.MeasureText(strDepthToInvert, fontNode);

				decimal width = (decimal)((double)strSize.Width / 96.0 * 25.4);		// Width in mm
				decimal height = (decimal)((double)strSize.Height / 96.0 * 25.4);	// Height in mm

				// The width is 100 mm ((int)10000 * 10), so the label starts 5 mm left of the pipe
				// centre and effectively never wraps. The measured width is not used.
				objtext.Position.Set((int)((m_pipeGraphicCentreX - 5) * 1000), (int)((pipeStartY - height / 2) * 1000), (int)10000 * 10, (int)(height * 1000));
				para = objtext.Paragraphs.AddNew();
				string strNameMod = strDepthToInvert.Replace(((char)0xA0).ToString(), " ");
				para.Contents = string.Format("{0}", strNameMod);
				para.Font.Size = "8";									// 8 pt
				para.Alignment = "0";									// left

				para.Font.Bold = "True";								// bold
				para.Wrapping.Line = "1";								// Automatic wrap
				objtext.LayerId = layerID;
			}
		}

		/// <summary>
		/// Routine to print the report footer
		/// The footer covers info regarding any line drawing indicative of rehab
		/// </summary>
		/// <param name="projList">The ListLabel project objects</param>
		/// <param name="layerID">The current layer ID</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void PrintReportFooter(ProjectList projList, int layerID)
		{
			if (m_printOptions.printGrade)
			{
				if (m_toPrintRehabFooter)
				{
					PrintRehabFooter(projList, layerID);
				}
			}
		}

		/// <summary>
		/// Routine to print the footer for the rehab description and colour coding
		/// This is effectively a legend, showing the colour for each rehab line drawn on the inspection report
		/// </summary>
		/// <param name="projList">The ListLabel project objects</param>
		/// <param name="layerID">The current layer ID</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void PrintRehabFooter(ProjectList projList, int layerID)
		{
			ObjectLine objline = new ObjectLine(projList.Objects);
			// The footer rule is drawn 4 mm above the bottom of the print area. The legend keys
			// below are centred in that 4 mm band using (4 - height) / 2.
			objline.Position.Set(m_generalPrintSettings.StartX * 1000, (m_generalPrintSettings.StartY + m_generalPrintSettings.Height - 4) * 1000, m_generalPrintSettings.Width * 1000, 0);
			objline.Width = "25";
			objline.Color = "0x000000";							// Black
			objline.LayerId = layerID;

			RehabType rehab;
			rehab.code = 0;
			rehab.description = "";
			rehab.colour = "";
			rehab.type = 0;
			rehab.started = false;
			rehab.ended = false;

			// Variables:
			ObjectRectangle objRect;
			ObjectEllipse objEllipse;
			ObjectText objtext;
			Paragraph para;
			System.Drawing.Font fontText;
			System.Drawing.SizeF textSize;
			decimal width;
			decimal height;

			int iKeyWidth = 12;
			int iKeyHeight = 2;
			Decimal dDotCircleSize = 2.5M;		// Height and width of circle legend objects in mm

			int iStartX = m_generalPrintSettings.StartX + 2;
			int iStartY = m_generalPrintSettings.StartY + m_generalPrintSettings.Height - 4;

			// Exactly three legend slots are always drawn, including unused rehab entries with
			// empty colour and description. Type 1 shows a bar key; any other type shows a dot.
			for (int i = 0; i < 3; i++)
			{
				if (i == 0)
				{
					rehab = m_rehab1;
				}
				else if (i == 1)
				{
					rehab = m_rehab2;
				}
				else if (i == 2)
				{
					rehab = m_rehab3;
				}

				if (rehab.type == 1)
				{
					// Add a legend rectangle/line colour key:
					objRect = new ObjectRectangle(projList.Objects);
					objRect.Position.Set(iStartX * 1000, (iStartY + 1) * 1000, iKeyWidth * 1000, iKeyHeight * 1000);	// Start position, in mm (ll units are 1/1000 mm)
					objRect.Filling.Color = rehab.colour;
					objRect.Frame.Color = rehab.colour;
					objRect.LayerId = layerID;

					// Add a legend key text description:
					string strObsTitle = "  " + rehab.description;
					System.Drawing.Font fontNode = new System.Drawing.Font("Arial", 7, System.Drawing.FontStyle.Bold);
					textSize = System.Windows.Forms.TextRenderer.MeasureText(strObsTitle, fontNode);

					width = (decimal)((double)textSize.Width / 96.0 * 25.4);		// Width in mm
					height = (decimal)((double)textSize.Height / 96.0 * 25.4);	// Height in mm

					objtext = new ObjectText(projList.Objects);
					objtext.Position.Set((iStartX + iKeyWidth + 1) * 1000, (int)((iStartY + (4 - height) / 2) * 1000), (int)(width * 1000), (int)(height * 1000));		// Start position, in mm (ll units are 1/1000 mm)
					para = objtext.Paragraphs.AddNew();
					string strObsTitleMod = strObsTitle.Replace(((char)0xA0).ToString(), " ");
					para.Contents = string.Format("{0}", strObsTitleMod);
					para.Font.Size = "9";									// 9 pt
					para.Alignment = "0";									// left

					para.Font.Bold = "True";								// bold
					para.Font.Color = rehab.colour;
					objtext.LayerId = layerID;

					// Move placement for next legend key:
					iStartX = (int)(iStartX + (iKeyWidth + 2) + width + 2);
				}
				else
				{
					objEllipse = new ObjectEllipse(projList.Objects);
					objEllipse.Position.Set(iStartX * 1000, (int)((iStartY + (4 - dDotCircleSize) / 2) * 1000), (int)(dDotCircleSize * 1000), (int)(dDotCircleSize * 1000));	// Start position, in mm (ll units are 1/1000 mm)
					objEllipse.Filling.Color = rehab.colour;
					objEllipse.Frame.Color = rehab.colour;
					objEllipse.LayerId = layerID;

					// Add a legend key text description:
					string strObsTitle = "  " + rehab.description;
					System.Drawing.Font fontNode = new System.Drawing.Font("Arial", 7, System.Drawing.FontStyle.Bold);
					textSize = System.Windows.Forms.TextRenderer.MeasureText(strObsTitle, fontNode);

					width = (decimal)((double)textSize.Width / 96.0 * 25.4);		// Width in mm
					height = (decimal)((double)textSize.Height / 96.0 * 25.4);	// Height in mm

					objtext = new ObjectText(projList.Objects);
					// The cast to int applies before * 1000, so the text x is truncated to whole
					// millimetres, e.g. 10 + 2.5 + 1 = 13.5 becomes 13000.
					objtext.Position.Set((int)(iStartX + dDotCircleSize + 1) * 1000, (int)((iStartY + (4 - height) / 2) * 1000), (int)(width * 1000), (int)(height * 1000));		// Start position, in mm (ll units are 1/1000 mm)
					para = objtext.Paragraphs.AddNew();
					string strObsTitleMod = strObsTitle.Replace(((char)0xA0).ToString(), " ");
					para.Contents = string.Format("{0}", strObsTitleMod);
					para.Font.Size = "9";									// 9 pt
					para.Alignment = "0";									// left

					para.Font.Bold = "True";								// bold
					para.Font.Color = rehab.colour;
					objtext.LayerId = layerID;

					// Move placement for next legend key:
					iStartX = (int)(iStartX + dDotCircleSize + 2 + width + 2);
				}
			}
		}

		/// <summary>
		/// Routine to print the small observation pictures, to the right of the graphic inspection data
		/// </summary>
		/// <param name="projList">The ListLabel project objects</param>
		/// <param name="layerID">The current layer ID</param>
		/// <param name="pictureY">The starting height of the picture to be printed</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void PrintSmallPictures(ProjectList projList, int layerID, int pictureY)
		{
			// Max 5 pictures per page:
			int count = 0;

			int x, width, height = 0;
			// The picture column sits at the right edge of the print area. The A4 layout uses a 42
			// mm offset because its pictures are wider.
			int pictureX = (m_generalPrintSettings.StartX + m_generalPrintSettings.Width - 40) * 1000;
			string strPicExtraInfo = "";

			// Picture sizes are 38mm x 25mm, or for A4 differently sized, 40mm x 28.5mm

			if (!m_printOptions.printA4)
			{
				x = (m_generalPrintSettings.StartX + m_generalPrintSettings.Width - 40) * 1000;
				width = 38000;
				height = 25000;
				pictureX = x;
			}
			else
			{
				x = (m_generalPrintSettings.StartX + m_generalPrintSettings.Width - 42) * 1000;
				width = 40000;
				height = 28500;
				pictureX = x;
			}

			for (int i = 0; i < m_observationList.Count; i++)
			{
				foreach (ReportPicture objPic in m_observationList[i].PictureList)
				{
					// Pictures are counted across all observations, in list order, and the limit
					// of 5 stops both loops.
					if (count < 5)
					{
						// A picture with a null path or name draws no image or placeholder, but it
						// still gets a caption and still counts toward the 5.
						if (!(objPic.FilePath == null) && !(objPic.FileName == null))
						{
							// Check picture file exists, and doesn't throw up the 'file not found' pop-up in the report:
							if (File.Exists(Path.Combine(objPic.FilePath, objPic.FileName)))
							{
								// Picture to be printed in report
								var objPicture = projList.Objects.AddNewDrawing();
								objPicture.Source.FileInfo.FileName = Path.Combine(objPic.FilePath, objPic.FileName);
								objPicture.Position.Set(pictureX, pictureY, width, height);
								objPicture.Source.Display.Isotropic = "True";
								objPicture.Source.Display.Alignment = "0";
								objPicture.LayerId = layerID;
								objPicture.Source.Display.OriginalSize = "2";	// place right-aligned		// CONST_Placement_Mode_Original_Size_Bottom_Right
							}
							else
							{
								// Default sized blank rectangle, in case the file is not found
								var objDefaultRect = new ObjectRectangle(projList.Objects);
								objDefaultRect.Position.Set(pictureX, pictureY, width, height);
								objDefaultRect.LayerId = layerID;
							}
						}

						// Build up picture information contents string:
						// Filename - if relevant and if "print picture name" true in gui options
						// Observation key - if relevant and if "print picture name" false in gui options
						// Distance
						// Timecode - if relevant and if "print timecode" true in gui options
						string strPictureInfo = "";
						if (m_printOptions.printPicture)
						{
							if (m_printOptions.printPictureName)
							{
								strPictureInfo = "  " + objPic.FileName;
							}
							else
							{
								strPictureInfo = "  " + objPic.Key;
							}
						}

						string strTimecode = "";
						if (m_printOptions.printTimecode)
						{
							strTimecode = "  " + objPic.ObsTimecode;
						}

						// String will finally be either:
						// "D#M T filename"
						// OR "D#M T observation_key"
						strPicExtraInfo = string.Format(objPic.ObsDistance.ToString(@"0.00"), new object[0]) + strTimecode + strPictureInfo;

						// Picture info text object
						ObjectText objPicAdditionalInfo = new ObjectText(projList.Objects);
						Paragraph pParaPicInfo = new Paragraph(objPicAdditionalInfo.Paragraphs);
						// The caption box is 4.3 mm high, placed 0.5 mm below the picture. Each
						// slot therefore takes the picture height plus 4.5 mm.
						objPicAdditionalInfo.Position.Set(pictureX, pictureY + height + 500, width, 4300);

						// Strip out any NBSPs if appended to the end of paragraphs so ListLabel shows them correctly:
						string strPicExtraInfoMod = strPicExtraInfo.Replace(((char)0xA0).ToString(), " ");
						pParaPicInfo.Contents = string.Format("{0}", strPicExtraInfoMod);

						pParaPicInfo.Font.Size = "9";								// 9 pt
						pParaPicInfo.Alignment = "1";								// center
						pParaPicInfo.Wrapping.Force = "True";						// always wrap text regardless of string size
						objPicAdditionalInfo.LayerId = layerID;

						// Increment counter and picture Y offset:
						count += 1;
						pictureY = pictureY + height + 4500;
					}
					else
					{
						break;
					}
				}

				if (!(count < 5))
				{
					break;
				}
			}
		}


		/// <summary>
		/// Obtains the node flow from and to nodes based on whether a section or special structure is involved
		/// </summary>
		/// <param name="StartNodeRef">The start node reference</param>
		/// <param name="EndNodeRef">The end node reference</param>
		/// <param name="iFlow">The flow direction in vertical gradient terms (i.e downhill or uphill)</param>
		/// <param name="iInspDir">The inspection direction of the associated video source file</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetNodesAndWaterflow(Guid StartNodeRef, Guid EndNodeRef, int iFlow, int iInspDir)
		{
			// Set water flow, Start & End Nodes, and reverse the CCTV depthstring if the video moves in the opposite direction (video source direction)
			// which would be cannonical if the section direction was predominantly against the flow direction:
			if (iFlow == 1)		// Downhill
			{
				// Four cases: flow and inspection direction either agree (no flip) or disagree
				// (swap nodes and flip flow). The symbol follows the inspection direction only: 1
				// for direction 1, otherwise 0.
				if (iInspDir == 1)
				{
					m_NodeInspStartAt = StartNodeRef;
					m_NodeInspEndAt = EndNodeRef;
					m_WaterFlowSymbol = 1;			// Lower water
					m_bFlipNodes = false;			// Don't flip the nodes or the waterflow
					m_bFlipWaterFlow = false;
				}
				else
				{
					m_NodeInspStartAt = EndNodeRef;
					m_NodeInspEndAt = StartNodeRef;
					m_WaterFlowSymbol = 0;			// Upper water
					m_bFlipNodes = true;			// Flip the nodes as the video direction is opposite to the section direction along the lay direction
					m_bFlipWaterFlow = true;
				}
			}
			else						// Uphill
			{
				if (iInspDir == 1)
				{
					m_NodeInspStartAt = EndNodeRef;
					m_NodeInspEndAt = StartNodeRef;
					m_WaterFlowSymbol = 1;			// Lower water
					m_bFlipNodes = true;			// Flip the nodes as the video direction is opposite to the section direction along the lay direction
					m_bFlipWaterFlow = true;
				}
				else
				{
					m_NodeInspStartAt = StartNodeRef;
					m_NodeInspEndAt = EndNodeRef;
					m_WaterFlowSymbol = 0;			// Upper water
					m_bFlipNodes = false;			// Don't flip the nodes nor the waterflow
					m_bFlipWaterFlow = false;
				}
			}
		}

		/// <summary>
		/// Obtains the node flow from and to nodes based on whether a section or special structure is involved
		/// </summary>
		/// <param name="secID">The associated section reference</param>
		/// <param name="inspID">The inspection (video source file) reference</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetNodesAndWaterflow(Guid secID, Guid inspID)
		{
			Section objSection = m_generalPrintSettings.CommonUserDatabase.FindSectionByPK(secID);
			SecInspection objInspection = m_generalPrintSettings.CommonUserDatabase.FindSecInspectionByPK(inspID);

			// Set water flow, and Start & End Nodes
			if ((objInspection.IsFromNodeStart().HasValue) && (objInspection.IsFromNodeStart().Value == true))
			{
				// Start with the section rather than the associated video (section is canonical)
				if (objSection.Data.OBJ_FromNode_REF.HasValue)
				{
					// If a node ref is null, the field keeps whatever value it had from an earlier
					// section, since nothing resets it here.
					m_NodeInspStartAt = objSection.Data.OBJ_FromNode_REF.Value;
				}
				if (objSection.Data.OBJ_ToNode_REF.HasValue)
				{
					m_NodeInspEndAt = objSection.Data.OBJ_ToNode_REF.Value;
				}
				// If neither upper nor lower is known, upper water is assumed.
				if ((objSection.IsFromNodeUpper().HasValue) && (objSection.IsFromNodeUpper().Value == true))
				{
					m_WaterFlowSymbol = 0;		// Upper water
				}
				else if ((objSection.IsFromNodeLower().HasValue) && (objSection.IsFromNodeLower().Value == true))
				{
					m_WaterFlowSymbol = 1;		// Lower water
				}
				else
				{
					m_WaterFlowSymbol = 0;		// Upper water
				}
			}
			else if ((objInspection.IsFromNodeEnd().HasValue) && (objInspection.IsFromNodeEnd().Value == true))
			{
				// Start from the node end, so will need to flip the nodes so that the start node is actually the end node:
				if (objSection.Data.OBJ_ToNode_REF.HasValue)
				{
					m_NodeInspStartAt = objSection.Data.OBJ_ToNode_REF.Value;
				}
				if (objSection.Data.OBJ_FromNode_REF.HasValue)
				{
					m_NodeInspEndAt = objSection.Data.OBJ_FromNode_REF.Value;
				}
				if ((objSection.IsToNodeUpper().HasValue) && (objSection.IsToNodeUpper().Value == true))
				{
					m_WaterFlowSymbol = 0;		// Upper water
				}
				else if ((objSection.IsToNodeLower().HasValue) && (objSection.IsToNodeLower().Value == true))
				{
					m_WaterFlowSymbol = 1;		// Lower water
				}
				else
				{
					m_WaterFlowSymbol = 0;		// Upper water
				}
			}
			else
			{
				// Start with the section rather than the associated video (section is canonical)
				if (objSection.Data.OBJ_FromNode_REF.HasValue)
				{
					m_NodeInspStartAt = objSection.Data.OBJ_FromNode_REF.Value;
				}
				if (objSection.Data.OBJ_ToNode_REF.HasValue)
				{
					m_NodeInspEndAt = objSection.Data.OBJ_ToNode_REF.Value;
				}
				m_WaterFlowSymbol = 0;		// Upper water
			}
		}

		/// <summary>
		/// Routine obtains the correct observation colour to use based on the observation grade category and its GDB-defined colour
		/// </summary>
		/// <param name="gradeNumber">The grade number associated with this observation</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected string GetObservationColour(int gradeNumber)
		{
			string strColour = "0x000000";

			// The rehab codes are checked before the class colours, so a grade equal to a rehab
			// code always takes the rehab colour. The order rehab1, rehab2, rehab3 decides which
			// one wins if codes repeat.
			if (gradeNumber == m_rehab1.code)
			{
				if (m_rehab1.type == 1)
				{
					// For type 1 (drawn as a line), the first call marks the start and the second
					// marks the end. Any later calls leave both flags set. These flags persist
					// between calls, so the calling order of observations matters.
					if (m_rehab1.started == false && m_rehab1.ended == false)
					{
						// First time
						m_rehab1.started = true;
						m_rehab1.ended = false;
					}
					else if (m_rehab1.started && !m_rehab1.ended)
					{
						// Second time
						m_rehab1.ended = true;
					}
				}
				
				// Any hit on a rehab code turns the legend footer on. PrintReportFooter reads this
				// flag, so colours must be resolved before the footer is printed.
				m_toPrintRehabFooter = true;
				strColour = m_rehab1.colour;
			}
			else if (gradeNumber == m_rehab2.code)
			{
				if (m_rehab2.type == 1)
				{
					if (m_rehab2.started == false && m_rehab2.ended == false)
					{
						// First time
						m_rehab2.started = true;
						m_rehab2.ended = false;
					}
					else if (m_rehab2.started && !m_rehab2.ended)
					{
						// Second time
						m_rehab2.ended = true;
					}
				}

				m_toPrintRehabFooter = true;
				strColour = m_rehab2.colour;
			}
			else if (gradeNumber == m_rehab3.code)
			{
				if (m_rehab3.type == 1)
				{
					if (m_rehab3.started == false && m_rehab3.ended == false)
					{
						// First time
						m_rehab3.started = true;
						m_rehab3.ended = false;
					}
					else if (m_rehab3.started && !m_rehab3.ended)
					{
						// Second time
						m_rehab3.ended = true;
					}
				}

				m_toPrintRehabFooter = true;
				strColour = m_rehab3.colour;
			}
			else
			{
				// Using observation rule matching:
				// Check we have USRCLASS data to obtain colours from
				if (m_classColours.Length > 0)
				{
					foreach (USRCLASS c in m_classColours)
					{
						// Only the lower bound of a class range is matched, so a grade strictly
						// inside a range keeps the default black. m_classColours is sorted by
						// CLASS_NumberFrom, so the first match wins on duplicates.
						if (gradeNumber == c.CLASS_NumberFrom)
						{
							// Assumes CLASS_Color has a value; a matching class row with a null
							// colour throws here. FromArgb takes the int as ARGB, so only the low
							// 24 bits feed R, G and B.
							int colour = c.CLASS_Color.Value;

							System.Drawing.Color basecolor = System.Drawing.Color.FromArgb(colour);
							// Each channel is appended as a plain decimal number with no padding,
							// so the result is not fixed-width hex. For example, R=255, G=0, B=0
							// gives "0x25500", and R=1, G=2, B=3 gives "0x123".
							strColour = "0x" + basecolor.R + "" + basecolor.G + "" + basecolor.B + "";
							break;
						}
					}
				}
			}

			return strColour;
		}


		/// <summary>
		/// Get the class used for observation colouring and set up the colour range
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void GetClassColour()
		{
			SysTemplate objTemplatePK = m_generalPrintSettings.CommonSystemDatabase.FindSysTemplateByPK(m_inspection.TemplatePK);
			// The Grade class is used unless the inspection's template names another class. If the
			// template is missing or its name is empty, the default stays.
			string classKey = "CL_RULMTC_GRADE";		// i.e. use the Grade class as the default colouring option

			if (BaseObjects.IsValid(objTemplatePK))
			{
				if (!String.IsNullOrEmpty(objTemplatePK.Data.TPL_DefaultSecClassName))
				{
					classKey = objTemplatePK.Data.TPL_DefaultSecClassName;		// Use the "Class for Observation Colour" option from a template
				}
			}

			USRCLASS[] objClasses = m_generalPrintSettings.CommonSystemDatabase.GetWorkingClasses(
			   m_inspection.TemplatePK, 
			   m_generalPrintSettings.CommonUserDatabase);

			// Only rows of the selected class key are kept. An empty result makes
			// GetObservationColour fall back to black for every non-rehab grade.
			m_classColours = objClasses.Where(p => p.CLASS_Key == classKey).OrderBy(c => c.CLASS_NumberFrom).ToArray();		
		}

	}
}
