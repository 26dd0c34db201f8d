/*
 * Draws the marker for the start node of a pipe section on a List & Label report page and prints
 * the node's name beside it. The shapes are chosen by a symbol number. PrintStartNodeSymbol builds
 * ellipses, rectangles, lines or image drawings on the project list's object collection. It places
 * them from instance fields holding the pipe graphic's centre or start X and from the start Y it
 * is given, then hands the label to PrintNodeName with a Y offset tuned to each symbol. The print
 * option printPipeStartAtNodeCentre chooses one of two sets of vertical offsets for every symbol.
 * Positions are worked out in decimal, scaled by 1000 and cast to int.
 */
using System.Drawing;
using combit.ListLabel18;
using combit.ListLabel18.Dom;
using System.IO;
using TORLATIX.Core_VX.Units;
using TORLATIX.ValvaRia.Business.Reporting;
using TORLATIX.ValvaRia.Business.ListLabel;
using TORLATIX.Core_VX.Controllers;
using TORLATIX.ValvaRia.Core.LocalizationWCN;
using TORLATIX.Core_VX.Utilities;
using TORLATIX.ValvaRia.Database.Entities;
using TORLATIX.ValvaRia.Data.DbManagers;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Reporting
{
    #region Section Print

    public partial class SectionInspectionReport
    {

        #region Protected Functions

        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers; it does not change
        /// what is drawn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void PrintStartNodeSymbol(int symbolNumber, ProjectList projList, int layerID, decimal pipeStartY)
        {
            // Every shape below is constructed with this one collection, so all objects for the
            // start node go to the same project list and get the passed layer through LayerId.
            CollectionObjectBases objectCollection = projList.Objects;

            // The handled symbol numbers are 1 to 7, 11 to 24 and -10; any other value, including
            // 0 and 8 to 10, reaches the default branch. Each branch reads m_printOptions,
            // m_pipeGraphicCentreX or m_pipeGraphicStartX, and m_NodeInspStartAt from the
            // instance, so they must hold the current pipe's values before this is called.
            switch (symbolNumber)
            {
                // Symbol 1: a single circle of SYMBOL_SIZE_VERYSMALL_Start in manhole colours.
                case 1:
                    ObjectEllipse ellipse1 = new ObjectEllipse(objectCollection);
                    // Here the flag changes only the vertical offsets of circle and name; the X
                    // offset is the same in both layouts.
                    if (m_printOptions.printPipeStartAtNodeCentre)
                    {
                        // Decimal values are scaled by 1000 and cast to int, which truncates
                        // toward zero. With m_pipeGraphicCentreX = 4 and pipeStartY = 2, the
                        // offset 1.25 / 10 = 0.125 gives X = (4 - 0.125) * 1000 = 3875 and Y =
                        // 1875, so the box starts 125 units left of and above the reference point.
                        ellipse1.Position.Set((int)((m_pipeGraphicCentreX - new decimal(1.25) / 10) * 1000), (int)((pipeStartY - new decimal(1.25) / 10) * 1000), SYMBOL_SIZE_VERYSMALL_Start, SYMBOL_SIZE_VERYSMALL_Start);
                        // The name is lifted 0.375, well above the circle's top edge at 0.125.
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.375));
                    }
                    else
                    {
                        // Off-centre, only 0.25 / 10 = 0.025, or 25 units, is taken from Y, which
                        // puts the circle 100 units lower than in the centred layout at the same
                        // X.
                        ellipse1.Position.Set((int)((m_pipeGraphicCentreX - new decimal(1.25) / 10) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), SYMBOL_SIZE_VERYSMALL_Start, SYMBOL_SIZE_VERYSMALL_Start);
                        // The name is lifted only 0.005, or 5 units, in this layout.
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.005));
                    }
                    // Fill, frame and layer are set after the branch because both layouts share
                    // them; PRINT_PIPE_WIDTHS_396CM is the frame width for most shapes in this
                    // method.
                    ellipse1.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                    ellipse1.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                    ellipse1.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                    ellipse1.LayerId = layerID;
                    break;

                // Symbol 2: one larger circle in a fixed 10000 by 10000 unit box rather than a
                // named size constant.
                case 2:
                    ObjectEllipse ellipse2 = new ObjectEllipse(objectCollection);
                    if (m_printOptions.printPipeStartAtNodeCentre)
                    {
                        // 0.05 * 10 = 0.5, so X and Y both start 500 units left of and above the
                        // reference point; with centre X 4 and start Y 2 the box begins at (3500,
                        // 1500).
                        ellipse2.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.05) * 10) * 1000), (int)((pipeStartY - new decimal(0.05) * 10) * 1000), 10000, 10000);
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY);
                    }
                    else
                    {
                        // Off-centre, Y is lifted 0.1 * 10 = 1.0, or 1000 units, twice the centred
                        // lift, while X stays 500 units left.
                        ellipse2.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.05) * 10) * 1000), (int)((pipeStartY - new decimal(0.1) * 10) * 1000), 10000, 10000);
                        // 0.005 * 10 = 0.05, so the name is lifted 50 units; in the centred layout
                        // it is printed at pipeStartY itself.
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.005) * 10);
                    }
                    ellipse2.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                    ellipse2.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                    ellipse2.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                    ellipse2.LayerId = layerID;
                    break;

                // Symbol 3: two circles in manhole colours, an outer one of
                // SYMBOL_SIZE_VERYSMALL_Start and an inner one of SYMBOL_SIZE_SMALL_Start. Both
                // layouts create the outer circle first and the inner one second.
                case 3:
                    if (m_printOptions.printPipeStartAtNodeCentre)
                    {
                        ObjectEllipse ellipse3 = new ObjectEllipse(objectCollection);
                        ellipse3.Position.Set((int)((m_pipeGraphicCentreX - new decimal(1.25) / 10) * 1000), (int)((pipeStartY - new decimal(1.25) / 10) * 1000), SYMBOL_SIZE_VERYSMALL_Start, SYMBOL_SIZE_VERYSMALL_Start);
                        ellipse3.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse3.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse3.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse3.LayerId = layerID;
                        ObjectEllipse ellipse3a = new ObjectEllipse(objectCollection);
                        // The inner circle starts 0.025 (25 units) left and 0.0625 up. The half
                        // unit is lost in the cast: with pipeStartY = 2, (2 - 0.0625) * 1000 =
                        // 1937.5 becomes 1937.
                        ellipse3a.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.25) / 10) * 1000), (int)((pipeStartY - new decimal(0.625) / 10) * 1000), SYMBOL_SIZE_SMALL_Start, SYMBOL_SIZE_SMALL_Start);
                        ellipse3a.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse3a.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse3a.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse3a.LayerId = layerID;

                        // Same name lift as symbol 1 in the centred layout, 0.375.
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.375));
                    }
                    else
                    {
                        ObjectEllipse ellipse3 = new ObjectEllipse(objectCollection);
                        ellipse3.Position.Set((int)((m_pipeGraphicCentreX - new decimal(1.25) / 10) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), SYMBOL_SIZE_VERYSMALL_Start, SYMBOL_SIZE_VERYSMALL_Start);
                        ellipse3.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse3.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse3.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse3.LayerId = layerID;
                        ObjectEllipse ellipse3a = new ObjectEllipse(objectCollection);
                        // In this layout the outer circle is lifted 25 units and the inner one
                        // 0.75 / 10 = 0.075, or 75 units.
                        ellipse3a.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.25) / 10) * 1000), (int)((pipeStartY - new decimal(0.75) / 10) * 1000), SYMBOL_SIZE_SMALL_Start, SYMBOL_SIZE_SMALL_Start);
                        ellipse3a.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse3a.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse3a.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse3a.LayerId = layerID;

                        // The name is lifted 0.5 / 10 = 0.05, or 50 units.
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.5) / 10);
                    }
                    break;


                // Symbol 4: a composite placed from m_pipeGraphicStartX instead of the centre. It
                // has a left ellipse of ATTACHMENT_WIDTH by ATTACHMENT_HEIGHT, a dashed rectangle
                // of INVERTEDNODE_WIDHT by INVERTEDNODE_HEIGHT, two lines of that width with zero
                // height, and a right ellipse, created in that order.
                case 4:
                    if (m_printOptions.printPipeStartAtNodeCentre)
                    {
                        ObjectEllipse ellipse4 = new ObjectEllipse(objectCollection);
                        // The left ellipse starts 0.8 (800 units) left of start X and 25 units up;
                        // the rectangle and both lines start 0.7 (700 units) left.
                        ellipse4.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.8)) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), ATTACHMENT_WIDTH, ATTACHMENT_HEIGHT);
                        ellipse4.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse4.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse4.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse4.LayerId = layerID;
                        ObjectRectangle rect1 = new ObjectRectangle(objectCollection);
                        // The dash style is set only on this rectangle's frame; the lines that
                        // follow set no style.
                        rect1.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.7)) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), INVERTEDNODE_WIDHT, INVERTEDNODE_HEIGHT);
                        rect1.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        rect1.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        rect1.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        rect1.Frame.Style = LineStyle.Dash;
                        rect1.LayerId = layerID;
                        ObjectLine line1 = new ObjectLine(objectCollection);
                        line1.Width = PRINT_PIPE_WIDTHS_396CM;
                        line1.Color = PRINT_MANHOLE_LINE_COLOR;
                        // The first line starts at the rectangle's top Y, pipeStartY - 0.025, and
                        // a height of 0 keeps it horizontal.
                        line1.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.7)) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), INVERTEDNODE_WIDHT, 0);
                        line1.LayerId = layerID;
                        ObjectLine line2 = new ObjectLine(objectCollection);
                        line2.Width = PRINT_PIPE_WIDTHS_396CM;
                        line2.Color = PRINT_MANHOLE_LINE_COLOR;
                        // The second line mirrors the first below the start line at pipeStartY +
                        // 0.025, so the two are 50 units apart: Y 1975 and 2025 for pipeStartY =
                        // 2.
                        line2.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.7)) * 1000), (int)((pipeStartY + new decimal(0.25) / 10) * 1000), INVERTEDNODE_WIDHT, 0);
                        line2.LayerId = layerID;
                        ObjectEllipse ellipse5 = new ObjectEllipse(objectCollection);
                        // The right ellipse X is start X + 0.025 + 0.6 = start X + 0.625, which is
                        // 625 units right; with start X 3 it starts at 3625.
                        ellipse5.Position.Set((int)((m_pipeGraphicStartX + new decimal(0.25) / 10 + new decimal(0.6)) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), ATTACHMENT_WIDTH, ATTACHMENT_HEIGHT);
                        ellipse5.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse5.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse5.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse5.LayerId = layerID;
                        // In the centred layout the name is printed at pipeStartY with no lift.
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY);
                    }
                    else
                    {
                        ObjectEllipse ellipse4 = new ObjectEllipse(objectCollection);
                        // Off-centre, the ellipses, the rectangle and the first line are lifted
                        // 0.05 (50 units) instead of 0.025.
                        ellipse4.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.8)) * 1000), (int)((pipeStartY - new decimal(0.5) / 10) * 1000), ATTACHMENT_WIDTH, ATTACHMENT_HEIGHT);
                        ellipse4.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse4.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse4.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse4.LayerId = layerID;
                        ObjectRectangle rect1 = new ObjectRectangle(objectCollection);
                        rect1.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.7)) * 1000), (int)((pipeStartY - new decimal(0.5) / 10) * 1000), INVERTEDNODE_WIDHT, INVERTEDNODE_HEIGHT);
                        rect1.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        rect1.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        rect1.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        rect1.Frame.Style = LineStyle.Dash;
                        rect1.LayerId = layerID;
                        ObjectLine line1 = new ObjectLine(objectCollection);
                        line1.Width = PRINT_PIPE_WIDTHS_396CM;
                        line1.Color = PRINT_MANHOLE_LINE_COLOR;
                        line1.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.7)) * 1000), (int)((pipeStartY - new decimal(0.5) / 10) * 1000), INVERTEDNODE_WIDHT, 0);
                        line1.LayerId = layerID;
                        // Assigning a new ObjectLine to line1 creates the second line; the first
                        // line object is not changed by the reassignment.
                        line1 = new ObjectLine(objectCollection);
                        line1.Width = PRINT_PIPE_WIDTHS_396CM;
                        line1.Color = PRINT_MANHOLE_LINE_COLOR;
                        // SYMBOL_SIZE_SMALL_Start is added after scaling, inside the int cast, so
                        // it counts in integer units: the lower line sits that many units below
                        // the upper one instead of at a mirrored decimal offset.
                        line1.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.7)) * 1000), (int)((pipeStartY - new decimal(0.5) / 10) * 1000 + SYMBOL_SIZE_SMALL_Start), INVERTEDNODE_WIDHT, 0);
                        line1.LayerId = layerID;

                        ObjectEllipse ellipse5 = new ObjectEllipse(objectCollection);
                        // Here the right ellipse uses a fixed 2000 by 5000 box instead of
                        // ATTACHMENT_WIDTH and ATTACHMENT_HEIGHT; its X is still start X + 0.625.
                        ellipse5.Position.Set((int)((m_pipeGraphicStartX + new decimal(0.25) / 10 + new decimal(0.6)) * 1000), (int)((pipeStartY - new decimal(0.5) / 10) * 1000), 2000, 5000);
                        ellipse5.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse5.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse5.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse5.LayerId = layerID;

                        // The name is lifted 0.025, or 25 units.
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.25) / 10);
                    }
                    break;


                // Symbol 5: an ObjectDrawing that shows the ITEM_POINT_OF_INTEREST image in a 5000
                // by 5400 unit box.
                case 5:
                    ObjectDrawing ellipse15 = new ObjectDrawing(objectCollection);
                    if (m_printOptions.printPipeStartAtNodeCentre)
                    {
                        // X starts 25 units left of centre; Y is lifted 2.7 / 100 = 0.027, or 27
                        // units, and the name 50 units.
                        ellipse15.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.25) / 10) * 1000), (int)((pipeStartY - new decimal(2.7) / 100) * 1000), 5000, 5400);
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.5) / 10);
                    }
                    else
                    {
                        // Off-centre, the lift is 0.0535: with pipeStartY = 2, (2 - 0.0535) * 1000
                        // = 1946.5 truncates to 1946. The name goes 0.0785 up, 25 units above the
                        // image's top edge.
                        ellipse15.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.25) / 10) * 1000), (int)((pipeStartY - new decimal(0.535) / 10) * 1000), 5000, 5400);
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.785) / 10);
                    }
                    // The image path joins the common resources folder, REL_PATH_WC_IMAGES and the
                    // item file name; in both layouts it is set after the position.
                    ellipse15.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, REL_PATH_WC_IMAGES, ITEM_POINT_OF_INTEREST);
                    ellipse15.LayerId = layerID;
                    break;

                // Symbols 6 and 7 share a 10000 by 5000 unit box starting 50 units left of centre,
                // and they differ only in the image file.
                case 6:
                    ObjectDrawing ellipse16 = new ObjectDrawing(objectCollection);
                    if (m_printOptions.printPipeStartAtNodeCentre)
                    {
                        ellipse16.Position.Set((int)((m_pipeGraphicCentreX - new decimal(5) / 100) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), 10000, 5000);
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(5) / 100);
                    }
                    else
                    {
                        // Off-centre, Y is lifted 5 / 10 = 0.5, or 500 units, against 25 units
                        // when centred, while the name moves only from 50 to 75 units up.
                        ellipse16.Position.Set((int)((m_pipeGraphicCentreX - new decimal(5) / 100) * 1000), (int)((pipeStartY - new decimal(5) / 10) * 1000), 10000, 5000);
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.75) / 10);
                    }
                    ellipse16.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, REL_PATH_WC_IMAGES, ITEM_MANHOLE);
                    ellipse16.LayerId = layerID;
                    break;


                // Symbol 7 uses the same placement as symbol 6 with the ITEM_MANHOLE_TO_SEAL
                // image.
                case 7:
                    ObjectDrawing ellipse17 = new ObjectDrawing(objectCollection);
                    if (m_printOptions.printPipeStartAtNodeCentre)
                    {
                        ellipse17.Position.Set((int)((m_pipeGraphicCentreX - new decimal(5) / 100) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), 10000, 5000);
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(5) / 100);
                    }
                    else
                    {
                        ellipse17.Position.Set((int)((m_pipeGraphicCentreX - new decimal(5) / 100) * 1000), (int)((pipeStartY - new decimal(5) / 10) * 1000), 10000, 5000);
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.75) / 10);
                    }
                    ellipse17.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, REL_PATH_WC_IMAGES, ITEM_MANHOLE_TO_SEAL);
                    ellipse17.LayerId = layerID;
                    break;


                // Symbols 11 to 21 share one branch: the empty case labels fall through to 21, and
                // the image file name is built from the number itself.
                case 11:

                case 12:
                case 13:

                case 14:
                case 15:
                case 16:

                case 17:
                case 18:
                case 19:

                case 20:
                case 21:
                    ObjectDrawing svgItem = new ObjectDrawing(objectCollection);
                    // For symbolNumber 14 this gives "SVG14.svg", so each number in the range maps
                    // to its own file in the images folder.
                    string fileName = "SVG" + symbolNumber + ".svg";
                    if (m_printOptions.printPipeStartAtNodeCentre)
                    {
                        // The image box is 5000 by 5000 units, 25 units left of centre. The
                        // centred Y lift is 25 units and the name goes 50 units up.
                        svgItem.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.25) / 10) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), 5000, 5000);
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.5) / 10);
                    }
                    else
                    {
                        // Off-centre, the image is lifted 5 / 100 = 0.05, or 50 units, and the
                        // name 75 units.
                        svgItem.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.25) / 10) * 1000), (int)((pipeStartY - new decimal(5) / 100) * 1000), 5000, 5000);
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.75) / 10);
                    }
                    // The path is assembled the same way as for the fixed-name images above, only
                    // with the computed file name.
                    svgItem.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, REL_PATH_WC_IMAGES, fileName);
                    svgItem.LayerId = layerID;
                    break;


                // Symbol 22: an outer 10000 by 10000 circle in manhole colours and an inner 6000
                // by 6000 circle filled with PRINT_SEAL_AREA_FILLING_COLOR, created second.
                case 22:
                    if (m_printOptions.printPipeStartAtNodeCentre)
                    {
                        ObjectEllipse ellipse18 = new ObjectEllipse(objectCollection);
                        // The outer circle starts 5 / 100 = 0.05, or 50 units, left of and above
                        // the reference point.
                        ellipse18.Position.Set((int)((m_pipeGraphicCentreX - new decimal(5) / 100) * 1000), (int)((pipeStartY - new decimal(5) / 100) * 1000), 10000, 10000);
                        ellipse18.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse18.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse18.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse18.LayerId = layerID;

                        ObjectEllipse ellipse18a = new ObjectEllipse(objectCollection);
                        // The inner circle starts 30 units left and 0.1 / 10 = 0.01, or 10 units,
                        // up; the extra decimal cast changes nothing since the value is already
                        // decimal.
                        ellipse18a.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.3) / 10) * 1000), (int)((decimal)(pipeStartY - new decimal(0.1) / 10) * 1000), 6000, 6000);
                        ellipse18a.Filling.Color = PRINT_SEAL_AREA_FILLING_COLOR;
                        ellipse18a.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse18a.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse18a.LayerId = layerID;

                        // The name is lifted 0.075 in both layouts.
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.75) / 10);
                    }
                    else
                    {
                        ObjectEllipse ellipse18 = new ObjectEllipse(objectCollection);
                        // In this layout the outer circle is lifted by 0.1, or 100 units. In the
                        // centred layout it is lifted by 0.05.
                        ellipse18.Position.Set((int)((m_pipeGraphicCentreX - new decimal(5) / 100) * 1000), (int)((pipeStartY - new decimal(1) / 10) * 1000), 10000, 10000);
                        ellipse18.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse18.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse18.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse18.LayerId = layerID;
                        ObjectEllipse ellipse18a = new ObjectEllipse(objectCollection);
                        // The inner circle is lifted 0.06, or 60 units, matching the outer
                        // circle's larger lift in this layout.
                        ellipse18a.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.3) / 10) * 1000), (int)((pipeStartY - new decimal(0.6) / 10) * 1000), 6000, 6000);
                        ellipse18a.Filling.Color = PRINT_SEAL_AREA_FILLING_COLOR;
                        ellipse18a.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse18a.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse18a.LayerId = layerID;

                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.75) / 10);
                    }
                    break;


                // Symbol 23: two horizontal lines in COMMON_GRAPHIC_DATA_LINE_COLOR at
                // PIPE_WIDTHS_WATERLEVEL width, each 6000 units long with height
                // SYMBOL_WIDTH_SMALL, starting 30 units left of centre. This case does not read
                // printPipeStartAtNodeCentre.
                case 23:
                    ObjectLine hori2 = new ObjectLine(objectCollection);
                    hori2.Width = PIPE_WIDTHS_WATERLEVEL;
                    hori2.Color = COMMON_GRAPHIC_DATA_LINE_COLOR;
                    hori2.LineDirection = LineDirEnum.Horizontal;
                    hori2.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.3) / 10) * 1000), (int)((pipeStartY - new decimal(0.05) / 10) * 1000), 6000, SYMBOL_WIDTH_SMALL);
                    hori2.LayerId = layerID;

                    // hori2 is reused for the second line; the first line object is not changed by
                    // the reassignment.
                    hori2 = new ObjectLine(objectCollection);
                    hori2.Width = PIPE_WIDTHS_WATERLEVEL;
                    hori2.Color = COMMON_GRAPHIC_DATA_LINE_COLOR;
                    hori2.LineDirection = LineDirEnum.Horizontal;
                    hori2.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.3) / 10) * 1000), (int)((pipeStartY - new decimal(0.5) / 100) * 1000), 6000, SYMBOL_WIDTH_SMALL);
                    hori2.LayerId = layerID;
                    // The name is lifted 0.3 / 10 = 0.03, or 30 units.
                    PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.3) / 10);
                    break;


                case 24:
                    //Drawing Item and Node Name created after the ObjectEllipse because should have priority above this ellipse
                    ObjectLine hori12 = new ObjectLine(objectCollection);
                    // Symbol 24: a zero-height line of SYMBOL_SMALLLENGTH in PRINT_COLOR_CORROSION
                    // and a small circle filled with PIPESYMBOLFILLCOLOR. The line's width and
                    // colour are set before the branch because both layouts share them.
                    hori12.Width = SHAPE_LINE_WIDTH_CARBON_OVERMARKING;
                    hori12.Color = PRINT_COLOR_CORROSION;
                    if (m_printOptions.printPipeStartAtNodeCentre)
                    {
                        // The line starts 0.075 (75 units) left of centre, exactly at pipeStartY.
                        hori12.Position.Set((int)((decimal)(m_pipeGraphicCentreX - new decimal(0.75) / 10) * 1000), (int)((decimal)(pipeStartY) * 1000), SYMBOL_SMALLLENGTH, 0);
                        hori12.LayerId = layerID;
                        ObjectEllipse ellipse18 = new ObjectEllipse(objectCollection);
                        // 1.25 / 100 = 0.0125 is 12.5 units; with centre X 4, (4 - 0.0125) * 1000
                        // = 3987.5 truncates to 3987.
                        ellipse18.Position.Set((int)((decimal)(m_pipeGraphicCentreX - new decimal(1.25) / 100) * 1000), (int)((pipeStartY - new decimal(1.25) / 100) * 1000), SYMBOL_SIZE_VERYSMALL_Start, SYMBOL_SIZE_VERYSMALL_Start);
                        ellipse18.Filling.Color = PIPESYMBOLFILLCOLOR;
                        ellipse18.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse18.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse18.LayerId = layerID;

                        // The name is lifted 0.06 + 0.0075 = 0.0675, or 67.5 units before
                        // truncation, the same in both layouts.
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.6) / 10 - new decimal(0.075) / 10);
                    }
                    else
                    {
                        // Off-centre, the line is lifted 0.75 / 100 = 0.0075, or 7.5 units.
                        hori12.Position.Set((int)((m_pipeGraphicCentreX - new decimal(0.75) / 10) * 1000), (int)((pipeStartY - new decimal(0.75) / 100) * 1000), SYMBOL_SMALLLENGTH, 0);
                        hori12.LayerId = layerID;
                        ObjectEllipse ellipse18 = new ObjectEllipse(objectCollection);
                        // The vertical offset here is 0.2 / 10 = 0.02, or 20 units, keeping the
                        // circle 12.5 units above its line as in the centred layout.
                        ellipse18.Position.Set((int)((m_pipeGraphicCentreX - new decimal(1.25) / 100) * 1000), (int)((pipeStartY - new decimal(0.2) / 10) * 1000), SYMBOL_SIZE_VERYSMALL_Start, SYMBOL_SIZE_VERYSMALL_Start);
                        ellipse18.Filling.Color = PIPESYMBOLFILLCOLOR;
                        ellipse18.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse18.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse18.LayerId = layerID;

                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.6) / 10 - new decimal(0.075) / 10);
                    }
                    break;

               

                // Symbol -10 draws the same five-part composite as symbol 4, placed from
                // m_pipeGraphicStartX; its centred branch uses the same offsets as symbol 4's.
                case -10:
                    if (m_printOptions.printPipeStartAtNodeCentre)
                    {
                        ObjectEllipse ellipse19 = new ObjectEllipse(objectCollection);
                        ellipse19.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.8)) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), ATTACHMENT_WIDTH, ATTACHMENT_HEIGHT);
                        ellipse19.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse19.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse19.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse19.LayerId = layerID;
                        ObjectRectangle rect2 = new ObjectRectangle(objectCollection);
                        rect2.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.7)) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), INVERTEDNODE_WIDHT, INVERTEDNODE_HEIGHT);
                        rect2.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        rect2.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        rect2.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        rect2.Frame.Style = LineStyle.Dash;
                        rect2.LayerId = layerID;
                        ObjectLine line3 = new ObjectLine(objectCollection);
                        line3.Width = PRINT_PIPE_WIDTHS_396CM;
                        line3.Color = PRINT_MANHOLE_LINE_COLOR;
                        line3.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.7)) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), INVERTEDNODE_WIDHT, 0);
                        line3.LayerId = layerID;
                        ObjectLine line4 = new ObjectLine(objectCollection);
                        line4.Width = PRINT_PIPE_WIDTHS_396CM;
                        line4.Color = PRINT_MANHOLE_LINE_COLOR;
                        line4.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.7)) * 1000), (int)((pipeStartY + new decimal(0.25) / 10) * 1000), INVERTEDNODE_WIDHT, 0);
                        line4.LayerId = layerID;
                        ObjectEllipse ellipse20 = new ObjectEllipse(objectCollection);
                        ellipse20.Position.Set((int)((m_pipeGraphicStartX + (new decimal(0.25) / 10) + new decimal(0.6)) * 1000), (int)((pipeStartY - new decimal(0.25) / 10) * 1000), ATTACHMENT_WIDTH, ATTACHMENT_HEIGHT);
                        ellipse20.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse20.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse20.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse20.LayerId = layerID;
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY);
                    }
                    else
                    {
                        // Off-centre, the left ellipse, the rectangle and the first line are
                        // lifted 0.05 * 10 = 0.5, or 500 units. The right ellipse is lifted 5 /
                        // 100 = 0.05, or 50 units, and keeps ATTACHMENT_WIDTH by
                        // ATTACHMENT_HEIGHT.
                        ObjectEllipse ellipse19 = new ObjectEllipse(objectCollection);
                        ellipse19.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.8)) * 1000), (int)((pipeStartY - new decimal(0.05) * 10) * 1000), ATTACHMENT_WIDTH, ATTACHMENT_HEIGHT);
                        ellipse19.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse19.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse19.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse19.LayerId = layerID;
                        ObjectRectangle rect2 = new ObjectRectangle(objectCollection);
                        rect2.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.7)) * 1000), (int)((pipeStartY - new decimal(0.05) * 10) * 1000), INVERTEDNODE_WIDHT, INVERTEDNODE_HEIGHT);
                        rect2.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        rect2.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        rect2.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        rect2.Frame.Style = LineStyle.Dash;
                        rect2.LayerId = layerID;
                        ObjectLine line3 = new ObjectLine(objectCollection);
                        line3.Width = PRINT_PIPE_WIDTHS_396CM;
                        line3.Color = PRINT_MANHOLE_LINE_COLOR;
                        line3.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.7)) * 1000), (int)((pipeStartY - new decimal(0.05) * 10) * 1000), INVERTEDNODE_WIDHT, 0);
                        line3.LayerId = layerID;
                        // The second line is SYMBOL_SIZE_SMALL_Start integer units below the
                        // first, added after scaling as in symbol 4.
                        line3 = new ObjectLine(objectCollection);
                        line3.Width = PRINT_PIPE_WIDTHS_396CM;
                        line3.Color = PRINT_MANHOLE_LINE_COLOR;
                        line3.Position.Set((int)((m_pipeGraphicStartX - new decimal(0.7)) * 1000), (int)((pipeStartY - new decimal(0.05) * 10) * 1000 + SYMBOL_SIZE_SMALL_Start), INVERTEDNODE_WIDHT, 0);

                        line3.LayerId = layerID;
                        ObjectEllipse ellipse20 = new ObjectEllipse(objectCollection);
                        ellipse20.Position.Set((int)((m_pipeGraphicStartX + (new decimal(0.25) / 10) + new decimal(0.6)) * 1000), (int)((pipeStartY - new decimal(5) / 100) * 1000), ATTACHMENT_WIDTH, ATTACHMENT_HEIGHT);
                        ellipse20.Filling.Color = PRINT_MANHOLE_FILLING_COLOR;
                        ellipse20.Frame.Color = PRINT_MANHOLE_LINE_COLOR;
                        ellipse20.Frame.Width = PRINT_PIPE_WIDTHS_396CM;
                        ellipse20.LayerId = layerID;
                        // The name is lifted 0.025, or 25 units.
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.25) / 10);
                    }
                    break;

                // Any number not listed above draws no shape, and only the start node name is
                // printed.
                default:
                    if (m_printOptions.printPipeStartAtNodeCentre)
                    {
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY);
                    }
                    else
                    {
                        // Off-centre, the name is lifted 25 units; in the centred layout it stays
                        // at pipeStartY.
                        PrintNodeName(m_NodeInspStartAt, projList, layerID, pipeStartY - new decimal(0.25) / 10);
                    }
                    break;
            }
        }
        #endregion

    }
    #endregion

}
