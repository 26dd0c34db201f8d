/*
 * Adds the graphic symbol for a pipe's end node to a List & Label project page and then prints
 * that node's name beneath it. The caller's symbol number selects the shapes: filled circles, a
 * rounded bar, slash lines, a line with a dot, or an EMF drawing from the common resources folder.
 * Every shape is positioned from shared fields: the pipe graphic's centre or start X, the border
 * colours and widths, and the print option that decides whether the symbol is centred on the given
 * Y or hangs below it. Coordinates are decimals, scaled by 1000 and truncated to integers for the
 * DOM.
 */
using System.Runtime.CompilerServices;

using System.Drawing;
using System.IO;
using combit.ListLabel18.Dom;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.DrawGraph;


namespace TORLATIX.ValvaRia.Reporting
{
	/// <summary>
	/// Klasse <c>SectionInspectionReport</c> enthält die Daten und die Methoden zur Darstellung
	/// des schachtbezogenen Inspektionsberichtes
	/// </summary>
	public partial class SectionInspectionReport
	{
		/// <summary>
		/// Draws the end-node symbol chosen by symbolNumber at height pipeEndY on layer layerID,
		/// then calls PrintNodeName for m_NodeInspEndAt just below it. The only values handled are
		/// 1 to 7, 11 to 21, 22, 23, 24 and -10. For any other number nothing is drawn and no node
		/// name is printed. The attribute tells the JIT not to inline this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void PrintEndNodeSymbol(int symbolNumber, ProjectList projList, int layerID, decimal pipeEndY)
		{
			// Every shape below is constructed with this collection. Reassigning one of the local
			// variables only moves the reference; the object built before it was already created
			// against colObjects.
			CollectionObjectBases colObjects = projList.Objects;
			ObjectEllipse ellipse;
			ObjectRectangle rect;
			ObjectLine line;
			ObjectDrawing drawing;

			// Symbol 1 is a filled circle 2.5 units across. Example in centre mode with centre X
			// 50 and pipeEndY 100: Set(48750, 98750, 2500, 2500) gives a circle from 98.75 to
			// 101.25, centred on 100, and the name goes at 103.75.
			if (symbolNumber == 1)
			{
				//show a small circle and move up by half the circle height
				ellipse = new ObjectEllipse(colObjects);
				// When the flag is set, the symbol is shifted up by half its height so that it is
				// centred on pipeEndY. Otherwise its top edge sits at pipeEndY and the name is
				// pushed further down.
				if (m_printOptions.printPipeStartAtNodeCentre)
				{
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - new decimal(1.25)) * 1000), (int)((pipeEndY - new decimal(1.25)) * 1000), 2500, 2500);
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + new decimal(3.75));
				}
				else
				{
					// The (int) cast truncates the scaled decimal toward zero. A coordinate
					// outside the int range makes the conversion throw an OverflowException.
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - new decimal(1.25)) * 1000), (int)(pipeEndY * 1000), 2500, 2500);
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + 5);
				}
				// Fill and frame both use the INT border colour, so the circle appears solid.
				ellipse.Filling.Color = m_border_color_INT;
				ellipse.Frame.Color = m_border_color_INT;
				ellipse.Frame.Width = m_border_width_INT;
				ellipse.LayerId = layerID;
			}
			else if (symbolNumber == 2)
			{
				//show a small circle and move up by half the circle height
				ellipse = new ObjectEllipse(colObjects);
				// Symbol 2 is the same solid circle at 10 units across. In centre mode it spans
				// pipeEndY-5 to pipeEndY+5, and the name is requested at pipeEndY itself.
				if (m_printOptions.printPipeStartAtNodeCentre)
				{
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - 5) * 1000), (int)((pipeEndY - 5) * 1000), 10000, 10000);
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY);
				}
				else
				{
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - 5) * 1000), (int)(pipeEndY * 1000), 10000, 10000);
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + 5);
				}
				ellipse.Filling.Color = m_border_color_INT;
				ellipse.Frame.Color = m_border_color_INT;
				ellipse.Frame.Width = m_border_width_INT;
				ellipse.LayerId = layerID;
			}
			else if (symbolNumber == 3)
			{
				// Symbol 3 stacks a 2.5-unit circle above a 5-unit circle, both horizontally
				// centred on the pipe centre X.
				if (m_printOptions.printPipeStartAtNodeCentre)
				{
					// small circle
					ellipse = new ObjectEllipse(colObjects);
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - new decimal(1.25)) * 1000), (int)((pipeEndY - new decimal(1.25)) * 1000), 2500, 2500);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;

					// large circle
					ellipse = new ObjectEllipse(colObjects);
					// In centre mode the small circle spans pipeEndY-1.25 to +1.25, and the large
					// one starts at its bottom edge (+1.25) and ends at +6.25.
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - new decimal(2.5)) * 1000), (int)((pipeEndY + new decimal(1.25)) * 1000), 5000, 5000);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + new decimal(3.75));
				}
				else
				{
					// small circle
					ellipse = new ObjectEllipse(colObjects);
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - new decimal(1.25)) * 1000), (int)(pipeEndY * 1000), 2500, 2500);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;

					// large circle
					ellipse = new ObjectEllipse(colObjects);
					// Without centring, the small circle spans pipeEndY to +2.5, and the large
					// circle starts there and ends at +7.5.
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - new decimal(2.5)) * 1000), (int)((pipeEndY + new decimal(2.5)) * 1000), 5000, 5000);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + 5);
				}
			}
			else if (symbolNumber == 4)
			{
				// normal arrow
				// ------------
				// line: m_PipeGraphicStart ; m_PipeGraphicEnd

				// small circle
				if (m_printOptions.printPipeStartAtNodeCentre)
				{
					// Symbol 4 builds a rounded bar from the pipe start X rather than the centre.
					// A 2-unit-wide ellipse sits at startX-8 to -6, and a 16.5-unit rectangle
					// covers startX-7 to +9.5. A second ellipse at +8.5 to +10.5 caps the right
					// end. Each ellipse overlaps the rectangle by one unit.
					ellipse = new ObjectEllipse(colObjects);
					ellipse.Position.Set((int)((m_pipeGraphicStartX - 8) * 1000), (int)((pipeEndY - new decimal(2.5)) * 1000), 2000, 5000);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;

					// arrow (as rectangle)
					rect = new ObjectRectangle(colObjects);
					// Filled rectangle 5 units high, vertically centred on pipeEndY in this mode
					// (pipeEndY-2.5 to +2.5).
					rect.Position.Set((int)((m_pipeGraphicStartX - 7) * 1000), (int)((pipeEndY - new decimal(2.5)) * 1000), 16500, 5000);
					rect.Filling.Color = m_border_color_INT;
					rect.Frame.Color = m_border_color_INT;
					rect.Frame.Width = m_border_width_INT;
					rect.Frame.Style = SymbolStyles.RectangleFrameStyle;
					rect.LayerId = layerID;

					// add thick frame lines above and below rectangle
					line = new ObjectLine(colObjects);
					line.Width = m_border_width_INT;
					line.Color = m_border_color_INT;
					// Zero-height lines along the rectangle's top and bottom edges, using the same
					// width and colour as the frame.
					line.Position.Set((int)((m_pipeGraphicStartX - 7) * 1000), (int)((pipeEndY - new decimal(2.5)) * 1000), 16500, 0);
					line.LayerId = layerID;
					line = new ObjectLine(colObjects);
					line.Width = m_border_width_INT;
					line.Color = m_border_color_INT;
					line.Position.Set((int)((m_pipeGraphicStartX - 7) * 1000), (int)((pipeEndY + new decimal(2.5)) * 1000), 16500, 0);
					line.LayerId = layerID;

					// small circle
					ellipse = new ObjectEllipse(colObjects);
					// startX + 2.5 + 6 equals startX + 8.5, which places this cap so that its
					// right edge is at startX + 10.5.
					ellipse.Position.Set((int)((m_pipeGraphicStartX + (new decimal(2.5)) + 6) * 1000), (int)((pipeEndY - new decimal(2.5)) * 1000), 2000, 5000);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + 5);
				}
				else
				{
					ellipse = new ObjectEllipse(colObjects);
					// Non-centred variant: the same four parts, but their tops are at pipeEndY, so
					// the bar spans pipeEndY to +5.
					ellipse.Position.Set((int)((m_pipeGraphicStartX - 8) * 1000), (int)(pipeEndY * 1000), 2000, 5000);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;

					// arrow (as rectangle)
					rect = new ObjectRectangle(colObjects);
					rect.Position.Set((int)((m_pipeGraphicStartX - 7) * 1000), (int)(pipeEndY * 1000), 16500, 5000);
					rect.Filling.Color = m_border_color_INT;
					rect.Frame.Color = m_border_color_INT;
					rect.Frame.Width = m_border_width_INT;
					rect.Frame.Style = SymbolStyles.RectangleFrameStyle;
					rect.LayerId = layerID;

					// add thick frame lines above and below rectangle
					line = new ObjectLine(colObjects);
					line.Width = m_border_width_INT;
					line.Color = m_border_color_INT;
					line.Position.Set((int)((m_pipeGraphicStartX - 7) * 1000), (int)(pipeEndY * 1000), 16500, 0);
					line.LayerId = layerID;
					line = new ObjectLine(colObjects);
					line.Width = m_border_width_INT;
					line.Color = m_border_color_INT;
					// pipeEndY*1000 + 5000 gives the bottom edge at pipeEndY+5, matching the
					// rectangle's 5000 height. The offset is added after scaling, unlike the other
					// lines.
					line.Position.Set((int)((m_pipeGraphicStartX - 7) * 1000), (int)(pipeEndY * 1000 + 5000), 16500, 0);
					line.LayerId = layerID;

					// small circle
					ellipse = new ObjectEllipse(colObjects);
					ellipse.Position.Set((int)((m_pipeGraphicStartX + (new decimal(2.5)) + 6) * 1000), (int)(pipeEndY * 1000), 2000, 5000);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;
					// The name goes 2.5 units below the bar's bottom edge at +5.
					PrintNodeName(m_NodeInspEndAt, projList, layerID, (pipeEndY + new decimal(7.5)));
				}
			}
			else if (symbolNumber == 5)
			{
				// Symbols 5, 6, 7 and 11 to 21 place an image file instead of drawing shapes. The
				// same ObjectDrawing gets its position in the branch and its file name afterwards.
				drawing = new ObjectDrawing(colObjects);
				if (m_printOptions.printPipeStartAtNodeCentre)
				{
					// Symbol 5 is 5 by 5.4 units. Centring subtracts 2.7, which is half its
					// height.
					drawing.Position.Set((int)((m_pipeGraphicCentreX - new decimal(2.5)) * 1000), (int)((pipeEndY - new decimal(2.7)) * 1000), 5000, 5400);
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + 5);
				}
				else
				{
					drawing.Position.Set((int)((m_pipeGraphicCentreX - new decimal(2.5)) * 1000), (int)(pipeEndY * 1000), 5000, 5400);
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + new decimal(7.9));
				}

				drawing.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, "Inspection", "INT_PointCharacter.emf");
				drawing.LayerId = layerID;
			}
			else if (symbolNumber == 6)
			{
				drawing = new ObjectDrawing(colObjects);
				if (m_printOptions.printPipeStartAtNodeCentre)
				{
					// Symbol 6 is a 10-by-5-unit image, so centring subtracts 5 horizontally and
					// 2.5 vertically.
					drawing.Position.Set((int)((m_pipeGraphicCentreX - 5) * 1000), (int)((pipeEndY - new decimal(2.5)) * 1000), 10000, 5000);
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + 5);
				}
				else
				{
					drawing.Position.Set((int)((m_pipeGraphicCentreX - 5) * 1000), (int)(pipeEndY * 1000), 10000, 5000);
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + new decimal(7.5));
				}

				drawing.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, "Inspection", "INT_SmallCircle.emf");
				drawing.LayerId = layerID;
			}
			else if (symbolNumber == 7)
			{
				drawing = new ObjectDrawing(colObjects);
				if (m_printOptions.printPipeStartAtNodeCentre)
				{
					// Symbol 7 uses the same 10-by-5 box and offsets as symbol 6, with a different
					// image file.
					drawing.Position.Set((int)((m_pipeGraphicCentreX - 5) * 1000), (int)((pipeEndY - new decimal(2.5)) * 1000), 10000, 5000);
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + 5);
				}
				else
				{
					drawing.Position.Set((int)((m_pipeGraphicCentreX - 5) * 1000), (int)(pipeEndY * 1000), 10000, 5000);
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + new decimal(7.5));
				}
				drawing.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, "Inspection", "INT_SmallCircleFocusPLS.emf");

				drawing.LayerId = layerID;
			}
			else if ((symbolNumber >= 11) && (symbolNumber <= 21))
			{
				// Each number in 11 to 21 has its own 5-by-5-unit image file.
				drawing = new ObjectDrawing(colObjects);
				// The file name embeds the symbol number. For example, 15 gives
				// "INT_EpsitionGroup_15.emf".
				string drawingFile = "INT_EpsitionGroup_" + symbolNumber + ".emf";

				if (m_printOptions.printPipeStartAtNodeCentre)
				{
					drawing.Position.Set((int)((m_pipeGraphicCentreX - new decimal(2.5)) * 1000), (int)((pipeEndY - new decimal(2.5)) * 1000), 5000, 5000);
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + 5);
				}
				else
				{
					drawing.Position.Set((int)((m_pipeGraphicCentreX - new decimal(2.5)) * 1000), (int)(pipeEndY * 1000), 5000, 5000);
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + new decimal(7.5));
				}

				drawing.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, "Inspection", drawingFile);
				drawing.LayerId = layerID;
			}
			else if (symbolNumber == 22)
			{
				// two small circles on top of each other
				if (m_printOptions.printPipeStartAtNodeCentre)
				{
					// outer circle
					ellipse = new ObjectEllipse(colObjects);
					// Symbol 22 draws a solid 10-unit circle and then a 6-unit white circle over
					// it. The white circle must come second so that it is drawn on top.
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - 5) * 1000), (int)((pipeEndY - 5) * 1000), 10000, 10000);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;

					// inner circle
					ellipse = new ObjectEllipse(colObjects);
					// The inner circle is horizontally centred (centreX-3 to +3) but shares the
					// outer circle's top edge, so it is not vertically concentric.
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - 3) * 1000), (int)((pipeEndY - 5) * 1000), 6000, 6000);
					// Colours are assigned as List & Label expressions, so a literal colour name
					// is given as a string. The border colour fields are assigned to the same
					// property.
					ellipse.Filling.Color = "LL.Color.White";
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;
					// In both modes of symbol 22 the name is placed at pipeEndY+7.5.
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + new decimal(7.5));
				}
				else
				{
					// outer circle
					ellipse = new ObjectEllipse(colObjects);
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - 5) * 1000), (int)(pipeEndY * 1000), 10000, 10000);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;

					// inner circle
					ellipse = new ObjectEllipse(colObjects);
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - 3) * 1000), (int)(pipeEndY * 1000), 6000, 6000);
					ellipse.Filling.Color = "LL.Color.White";
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + new decimal(7.5));
				}
			}
			else if (symbolNumber == 23)
			{
				// slash
				line = new ObjectLine(colObjects);
				// Symbol 23 has no centring variant. It draws two 6-by-1-unit lines in the slash
				// direction from SymbolStyles, the second 0.5 units lower than the first, and the
				// name goes at pipeEndY+3.
				line.Width = m_border_width_INT;
				line.Color = m_border_color_INT;
				line.LineDirection = SymbolStyles.SlashLineDirection;
				line.Position.Set((int)((m_pipeGraphicCentreX - 3) * 1000), (int)((pipeEndY - 1) * 1000), 6000, 1000);
				line.LayerId = layerID;
				line = new ObjectLine(colObjects);
				line.Width = m_border_width_INT;
				line.Color = m_border_color_INT;
				line.LineDirection = SymbolStyles.SlashLineDirection;
				line.Position.Set((int)((m_pipeGraphicCentreX - 3) * 1000), (int)((pipeEndY - new decimal(0.5)) * 1000), 6000, 1000);
				line.LayerId = layerID;
				PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + 3);
			}
			else if (symbolNumber == 24)
			{
				// Symbol 24 draws a 15-unit horizontal line in the FULL border width and colour,
				// with a small dot on it.
				line = new ObjectLine(colObjects);
				line.Width = m_border_width_FULL;
				line.Color = m_border_color_FULL;
				if (m_printOptions.printPipeStartAtNodeCentre)
				{
					// line
					line.Position.Set((int)((m_pipeGraphicCentreX - new decimal(7.5)) * 1000), (int)(pipeEndY * 1000), 15000, 0);
					// The line's LayerId is set inside each branch, after its position.
					line.LayerId = layerID;

					// small circle
					ellipse = new ObjectEllipse(colObjects);
					// In centre mode the line lies at pipeEndY, and the 2.5-unit dot spans
					// pipeEndY-1.25 to +1.25, so it is centred on the line. The dot is filled with
					// the FULL colour and framed with the INT colour.
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - new decimal(1.25)) * 1000), (int)((pipeEndY - new decimal(1.25)) * 1000), 2500, 2500);
					ellipse.Filling.Color = m_border_color_FULL;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + new decimal(6.75));
				}
				else
				{
					// line
					line.Position.Set((int)((m_pipeGraphicCentreX - new decimal(7.5)) * 1000), (int)((pipeEndY + new decimal(0.75)) * 1000), 15000, 0);
					line.LayerId = layerID;

					// small circle
					ellipse = new ObjectEllipse(colObjects);
					// The dot spans pipeEndY-0.5 to +2.0, so its centre at +0.75 falls on the line
					// drawn above.
					ellipse.Position.Set((int)((m_pipeGraphicCentreX - new decimal(1.25)) * 1000), (int)((pipeEndY - new decimal(0.5)) * 1000), 2500, 2500);
					ellipse.Filling.Color = m_border_color_FULL;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + new decimal(7.5));
				}
			}
			else if (symbolNumber == -10)
			{
				// normal arrow
				// ------------
				// line: m_PipeGraphicStart ; m_PipeGraphicEnd

				// show a small circle and move up by half the circle height
				if (m_printOptions.printPipeStartAtNodeCentre)
				{
					// small circle
					ellipse = new ObjectEllipse(colObjects);
					// Symbol -10 repeats the shapes, sizes, offsets and name positions of symbol 4
					// in both modes.
					ellipse.Position.Set((int)((m_pipeGraphicStartX - 8) * 1000), (int)((pipeEndY - new decimal(2.5)) * 1000), 2000, 5000);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;

					// arrow (as rectangle)
					rect = new ObjectRectangle(colObjects);
					rect.Position.Set((int)((m_pipeGraphicStartX - 7) * 1000), (int)((pipeEndY - new decimal(2.5)) * 1000), 16500, 5000);
					rect.Filling.Color = m_border_color_INT;
					rect.Frame.Color = m_border_color_INT;
					rect.Frame.Width = m_border_width_INT;
					rect.Frame.Style = SymbolStyles.RectangleFrameStyle;
					rect.LayerId = layerID;

					// ADD FRAME LINES above and below rectangle
					line = new ObjectLine(colObjects);
					line.Width = m_border_width_INT;
					line.Color = m_border_color_INT;
					line.Position.Set((int)((m_pipeGraphicStartX - 7) * 1000), (int)((pipeEndY - new decimal(2.5)) * 1000), 16500, 0);
					line.LayerId = layerID;
					line = new ObjectLine(colObjects);
					line.Width = m_border_width_INT;
					line.Color = m_border_color_INT;
					line.Position.Set((int)((m_pipeGraphicStartX - 7) * 1000), (int)((pipeEndY + new decimal(2.5)) * 1000), 16500, 0);
					line.LayerId = layerID;

					// small circle
					ellipse = new ObjectEllipse(colObjects);
					ellipse.Position.Set((int)((m_pipeGraphicStartX + (new decimal(2.5)) + 6) * 1000), (int)((pipeEndY - new decimal(2.5)) * 1000), 2000, 5000);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + 5);
				}
				else
				{
					// small circle
					ellipse = new ObjectEllipse(colObjects);
					ellipse.Position.Set((int)((m_pipeGraphicStartX - 8) * 1000), (int)(pipeEndY * 1000), 2000, 5000);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;

					// arrow (as rectangle)
					rect = new ObjectRectangle(colObjects);
					rect.Position.Set((int)((m_pipeGraphicStartX - 7) * 1000), (int)(pipeEndY * 1000), 16500, 5000);
					rect.Filling.Color = m_border_color_INT;
					rect.Frame.Color = m_border_color_INT;
					rect.Frame.Width = m_border_width_INT;
					rect.Frame.Style = SymbolStyles.RectangleFrameStyle;
					rect.LayerId = layerID;

					// ADD FRAME LINES above and below rectangle
					line = new ObjectLine(colObjects);
					line.Width = m_border_width_INT;
					line.Color = m_border_color_INT;
					line.Position.Set((int)((m_pipeGraphicStartX - 7) * 1000), (int)(pipeEndY * 1000), 16500, 0);
					line.LayerId = layerID;
					line = new ObjectLine(colObjects);
					line.Width = m_border_width_INT;
					line.Color = m_border_color_INT;
					// As in symbol 4, the bottom frame line is offset by 5000 after scaling,
					// matching the 5000-high rectangle.
					line.Position.Set((int)((m_pipeGraphicStartX - 7) * 1000), (int)(pipeEndY * 1000 + 5000), 16500, 0);
					line.LayerId = layerID;

					// small circle
					ellipse = new ObjectEllipse(colObjects);
					ellipse.Position.Set((int)((m_pipeGraphicStartX + (new decimal(2.5)) + 6) * 1000), (int)(pipeEndY * 1000), 2000, 5000);
					ellipse.Filling.Color = m_border_color_INT;
					ellipse.Frame.Color = m_border_color_INT;
					ellipse.Frame.Width = m_border_width_INT;
					ellipse.LayerId = layerID;
					// The name is placed 2.5 units below the bar's bottom edge, as in the
					// non-centred symbol 4.
					PrintNodeName(m_NodeInspEndAt, projList, layerID, pipeEndY + new decimal(7.5));
				}
			}
		}
	}
}
