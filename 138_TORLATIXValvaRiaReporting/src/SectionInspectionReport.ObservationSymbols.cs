/*
 * Turns one observation's symbol code into List & Label DOM shapes on a given layer of a project's
 * object list. The method takes its anchor from the caller's x1 and y1, adding the observation's
 * GuidelineStartY scaled by 1000 to the vertical coordinate. It gets the code from
 * AssignObservationSymbol and may remap it through m_WaterFlowSymbol. The switch then builds EMF
 * drawings loaded from the common resources folder, ellipses, line pairs, or a filled rectangle
 * between two vertical lines. It reads m_observationList, m_WaterFlowSymbol and
 * m_generalPrintSettings, returns nothing, and draws nothing for codes it does not handle.
 */
using System.IO;
using TORLATIX.ValvaRia.Data;
using combit.ListLabel18;
using combit.ListLabel18.Dom;
using TORLATIX.ValvaRia.Database;
using System.Runtime.CompilerServices;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.Standards;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Business;
using System.Drawing;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionInspectionReport
    {
        /// <summary>
        /// Draws the symbol of an observation on the section graphic. With water flow symbols,
        /// bottom entry and exit symbols are replaced by their normal variants.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void PrintObservationSymbol(ProjectList projList, int obsIndex, int layerID, int x1, int y1)
        {
            // Every shape is constructed against this object collection and is never added to it
            // explicitly, so each constructor call below is all that puts a shape into the
            // project.
            var projPage = projList.Objects;

            // Every EMF drawing except the glove drawing of code 102 shares this 4700 by 4200 box;
            // only its top-left corner differs between cases.
            const int kWidth = 4700;
            const int kHeight = 4200;

            // x is the horizontal anchor for the centred shapes and for the drawings, offset from
            // x1. The rectangle symbols and the code 13 lines are placed from x1 itself, so they
            // do not follow this offset.
            int x = x1 + 1250;
            // The decimal product is truncated toward zero by the int cast, and a value outside
            // the int range throws OverflowException. For example, GuidelineStartY 2.5 and y1
            // 20000 give y = 2500 + 20000 = 22500.
            int y = (int) (m_observationList[obsIndex].GuidelineStartY*1000m) + y1;

            // obsIndex must be a valid index into m_observationList, which was already read above,
            // and AssignObservationSymbol receives the same index.
            int obstype = AssignObservationSymbol(obsIndex);
            // Only the value 1 triggers remapping; any other setting leaves the code exactly as
            // AssignObservationSymbol returned it.
            if (m_WaterFlowSymbol == 1)
            {
                // Each odd code 1, 3, 6 and 8 is moved to the next even or odd code up (2, 4, 7,
                // 9), so for example code 6 is drawn with GLE-4.emf instead of GLE-2.emf. All
                // other codes pass through unchanged.
                if      (obstype == 1) obstype = 2;        // QL off
                else if (obstype == 3) obstype = 4;        // QL off
                else if (obstype == 6) obstype = 7;        // QR off
                else if (obstype == 8) obstype = 9;        // QR off
            }

            // There is no default branch, so any code not listed, such as 0 or 14, adds no object
            // to the page.
            switch (obstype)
            {
                // symbol Entry Bottom
                case 1:
                    {
                        ObjectDrawing drawQL = new ObjectDrawing(projPage);

                        // The drawing's left edge lies 1220 right of x and its top lies 2800 above
                        // y. With x1 10000 and y 22500 the box is set at (12470, 19700) with size
                        // 4700 by 4200.
                        drawQL.Position.Set(x + 1220, y - 2800, kWidth, kHeight);
                        // Path.Combine joins the three parts and adds separators where needed; it
                        // throws ArgumentNullException if CommonResourcesPath is null.
                        drawQL.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, @"ValvaRia\Symbole\", @"QL-0.emf");
                        drawQL.LayerId = layerID;
                    }
                    break;

                // symbol Entry Normal
                case 2:
                    {
                        ObjectDrawing drawQL = new ObjectDrawing(projPage);

                        // This case differs from code 1 only by starting 1400 instead of 2800
                        // above y.
                        drawQL.Position.Set(x + 1220, y - 1400, kWidth, kHeight);
                        drawQL.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, @"ValvaRia\Symbole\", @"QL-0.emf");
                        drawQL.LayerId = layerID;
                    }
                    break;


                // symbol Exit Bottom
                case 3:
                    {
                        ObjectDrawing drawQR = new ObjectDrawing(projPage);

                        // The exit drawings start 5800 left of x, so they sit on the opposite side
                        // of the anchor from the entry drawings at x + 1220.
                        drawQR.Position.Set(x - 5800, y - 2800, kWidth, kHeight);
                        drawQR.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, @"ValvaRia\Symbole\", @"QR-0.emf");
                        drawQR.LayerId = layerID;
                    }
                    break;

                // symbol Exit Normal
                case 4:
                    {
                        ObjectDrawing drawQR = new ObjectDrawing(projPage);

                        // This case uses the same box as code 3 and differs only in the file it
                        // loads.
                        drawQR.Position.Set(x - 5800, y - 2800, kWidth, kHeight);
                        drawQR.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, @"ValvaRia\Symbole\", @"QR-90.emf");
                        drawQR.LayerId = layerID;
                    }
                    break;

                // symbol Outlet
                case 5:
                    {
                        ObjectEllipse ellSym = new ObjectEllipse(projPage);

                        // The frame width and colour are passed as strings because the DOM
                        // properties hold List & Label formulas or literal values rather than
                        // typed numbers.
                        ellSym.Frame.Width = "300";
                        ellSym.Frame.Color = "LL.Color.Black";
                        ellSym.Filling.Pattern = "0";

                        // The origin is shifted by half the 2000 size in both directions, so the
                        // circle is centred on (x, y).
                        ellSym.Position.Set(x - 1000, y - 1000, 2000, 2000);
                        ellSym.LayerId = layerID;
                    }
                    break;

                // symbol Entry Bottom Connection Left
                case 6:
                    {
                        ObjectDrawing drawGLEClosed = new ObjectDrawing(projPage);

                        // This drawing starts at x + 1230, 10 units right of the code 1 and code 2
                        // drawings.
                        drawGLEClosed.Position.Set(x + 1230, y - 2800, kWidth, kHeight);
                        drawGLEClosed.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, @"ValvaRia\Symbole\", @"GLE-2.emf");
                        drawGLEClosed.LayerId = layerID;
                    }
                    break;


                // symbol Entry Normal Connection Left
                case 7:
                    {
                        ObjectDrawing drawGLE = new ObjectDrawing(projPage);

                        // The top edge is 1200 above y, while the closed variant in code 6 starts
                        // 2800 above y.
                        drawGLE.Position.Set(x + 1230, y - 1200, kWidth, kHeight);
                        drawGLE.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, @"ValvaRia\Symbole\", @"GLE-4.emf");
                        drawGLE.LayerId = layerID;
                    }
                    break;

                // symbol Exit Bottom Connection Right
                case 8:
                    {
                        ObjectDrawing drawGREClosed = new ObjectDrawing(projPage);

                        // This drawing starts at x - 5840, 40 units further left than the other
                        // exit drawings.
                        drawGREClosed.Position.Set(x - 5840, y - 2800, kWidth, kHeight);
                        drawGREClosed.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, @"ValvaRia\Symbole\", @"GRE-2.emf");
                        drawGREClosed.LayerId = layerID;
                    }
                    break;

                // symbol Exit Normal Connection Right
                case 9:
                    {
                        ObjectDrawing drawGRE = new ObjectDrawing(projPage);

                        drawGRE.Position.Set(x - 5800, y - 1200, kWidth, kHeight);
                        drawGRE.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, @"ValvaRia\Symbole\", @"GRE-4.emf");
                        drawGRE.LayerId = layerID;
                    }
                    break;

                // Fixpoint
                case 10:
                    {
                        ObjectEllipse ellSym = new ObjectEllipse(projPage);

                        ellSym.Frame.Width = "1100";
                        ellSym.Frame.Color = "LL.Color.Black";
                        // The 5000 by 5000 circle is centred on (x, y) with a 1100-wide frame and,
                        // unlike code 5, a filled interior.
                        ellSym.Position.Set(x - 2500, y - 2500, 5000, 5000);
                        ellSym.Filling.Pattern = "21";
                        ellSym.Filling.Color = "LL.Color.Black";
                        ellSym.LayerId = layerID;
                    }
                    break;

                // Codes 11 and 12 are accepted explicitly but add no object, which gives the same
                // result as an unlisted code.
                case 11:
                    // No symbol
                    break;

                // historic point
                case 12:
                    // No symbol
                    break;

                // Muffenanbindung
                case 13:
                    {
                        ObjectLine lineSym = new ObjectLine(projPage);

                        lineSym.Width = "2500";
                        lineSym.Color = "LL.Color.Blue";
                        lineSym.LineDirection = "28";

                        // The first line spans 6000 horizontally, starting 1750 left of x1, and
                        // its top edge is 1000 above y.
                        lineSym.Position.Set(x1 - 1750, y - 1000, 6000, 1000);
                        lineSym.LayerId = layerID;

                        // A second line object is created with identical styling and shifted 500
                        // down. Reusing the variable does not remove the first line, which is
                        // already attached to projPage.
                        lineSym = new ObjectLine(projPage);

                        lineSym.Width = "2500";
                        lineSym.Color = "LL.Color.Blue";
                        lineSym.LineDirection = "28";

                        lineSym.Position.Set(x1 - 1750, y - 500, 6000, 1000);
                        lineSym.LayerId = layerID;
                    }
                    break;
                // Probeentnahme Eintrag außen
                case 100:
                    {
                        ObjectEllipse ellSym = new ObjectEllipse(projPage);

                        ellSym.Frame.Width = "1100";
                        ellSym.Frame.Color = "LL.Color.Black";
                        // The 10000 by 10000 circle is centred on (x, y) and is the largest symbol
                        // drawn here. Its frame matches code 101, and only the fill colour
                        // differs.
                        ellSym.Position.Set(x - 5000, y - 5000, 10000, 10000);
                        ellSym.Filling.Color = "LL.Color.Orange";
                        ellSym.LayerId = layerID;
                    }
                    break;

                // Probeentnahme Eintrag innen
                case 101:
                    {
                        ObjectEllipse ellSym = new ObjectEllipse(projPage);

                        ellSym.Frame.Width = "1100";
                        ellSym.Frame.Color = "LL.Color.Black";
                        ellSym.Position.Set(x - 5000, y - 5000, 10000, 10000);
                        ellSym.Filling.Color = "LL.Color.Magenta";
                        ellSym.LayerId = layerID;
                    }
                    break;

                // Probeentnahme Austritt
                case 102:
                    {
                        ObjectDrawing drawGloveHand = new ObjectDrawing(projPage);

                        // This drawing uses its own 5000 by 2500 box rather than kWidth and
                        // kHeight, and it is centred on (x, y).
                        drawGloveHand.Position.Set(x - 2500, y - 1250, 5000, 2500);
                        drawGloveHand.Source.FileInfo.FileName = Path.Combine(m_generalPrintSettings.CommonResourcesPath, @"ValvaRia\Symbole\", @"HandSchuh.emf");
                        drawGloveHand.LayerId = layerID;
                    }
                    break;

                // Stosswasserspülung links
                case 103:
                    {
                        ObjectRectangle rectSym = new ObjectRectangle(projPage);

                        // The rectangle's left edge is x1 and it spans 2400 vertically, centred on
                        // y. With y 22500 it covers 21300 to 23700.
                        rectSym.Position.Set(x1, y - 1200, 2500, 2400);
                        // The frame is turned off here, and the two vertical lines that follow
                        // form the visible left and right edges.
                        rectSym.Frame.Style = "0";
                        rectSym.Filling.Color = "LL.Color.LightGreen";
                        rectSym.LayerId = layerID;

                        ObjectLine lineSym = new ObjectLine(projPage);

                        // A zero width makes this a vertical line from y - 1200 down 2400, on the
                        // rectangle's left edge.
                        lineSym.Position.Set(x1, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;

                        lineSym = new ObjectLine(projPage);
                        // The right edge line sits at x1 + 2400, which is 100 short of the
                        // rectangle's 2500 width. No width or colour is set, so the DOM defaults
                        // apply.
                        lineSym.Position.Set(x1 + 2400, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;
                    }
                    break;

                // Stosswasserspülung rechts
                case 104:
                    {
                        // Codes 104 and 105 and 107 to 110 repeat the code 103 layout exactly and
                        // change only the fill colour.
                        ObjectRectangle rectSym = new ObjectRectangle(projPage);

                        rectSym.Position.Set(x1, y - 1200, 2500, 2400);
                        rectSym.Frame.Style = "0";
                        rectSym.Filling.Color = "LL.Color.LightPink";
                        rectSym.LayerId = layerID;

                        ObjectLine lineSym = new ObjectLine(projPage);

                        lineSym.Position.Set(x1, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;

                        lineSym = new ObjectLine(projPage);
                        lineSym.Position.Set(x1 + 2400, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;
                    }
                    break;

                // Öffnung
                case 105:
                    {
                        ObjectRectangle rectSym = new ObjectRectangle(projPage);

                        rectSym.Position.Set(x1, y - 1200, 2500, 2400);
                        rectSym.Frame.Style = "0";
                        rectSym.Filling.Color = "LL.Color.Brown";
                        rectSym.LayerId = layerID;

                        ObjectLine lineSym = new ObjectLine(projPage);

                        lineSym.Position.Set(x1, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;

                        lineSym = new ObjectLine(projPage);
                        lineSym.Position.Set(x1 + 2400, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;
                    }
                    break;

                // Muffenanbindung
                case 106:
                    {
                        ObjectLine lineSym = new ObjectLine(projPage);

                        lineSym.Width = "2000";
                        // Both lines share the same 3400 square centred on (x, y); their
                        // LineDirection values differ, which is the only geometric difference
                        // between them.
                        lineSym.Position.Set(x - 1700, y - 1700, 3400, 3400);
                        lineSym.Color = "LL.Color.Gray";
                        lineSym.LineDirection = "0";
                        lineSym.LayerId = layerID;

                        lineSym = new ObjectLine(projPage);
                        lineSym.Width = "2000";
                        lineSym.Position.Set(x - 1700, y - 1700, 3400, 3400);
                        lineSym.Color = "LL.Color.Gray";
                        // The second line is otherwise a copy of the first, with the same width,
                        // box and grey colour.
                        lineSym.LineDirection = "28";
                        lineSym.LayerId = layerID;
                    }
                    break;

                // modulwechsel
                case 107:
                    {
                        ObjectRectangle rectSym = new ObjectRectangle(projPage);

                        rectSym.Position.Set(x1, y - 1200, 2500, 2400);
                        rectSym.Frame.Style = "0";
                        rectSym.Filling.Color = "LL.Color.Magenta";
                        rectSym.LayerId = layerID;

                        ObjectLine lineSym = new ObjectLine(projPage);

                        lineSym.Position.Set(x1, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;

                        lineSym = new ObjectLine(projPage);
                        lineSym.Position.Set(x1 + 2400, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;
                    }
                    break;

                // Hindernis
                case 108:
                    {
                        ObjectRectangle rectSym = new ObjectRectangle(projPage);

                        rectSym.Position.Set(x1, y - 1200, 2500, 2400);
                        rectSym.Frame.Style = "0";
                        rectSym.Filling.Color = "LL.Color.Yellow";
                        rectSym.LayerId = layerID;

                        ObjectLine lineSym = new ObjectLine(projPage);

                        lineSym.Position.Set(x1, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;

                        lineSym = new ObjectLine(projPage);
                        lineSym.Position.Set(x1 + 2400, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;
                    }
                    break;
                // Wechsel Inspektionsbeginn
                case 109:
                    {
                        ObjectRectangle rectSym = new ObjectRectangle(projPage);

                        rectSym.Position.Set(x1, y - 1200, 2500, 2400);
                        rectSym.Frame.Style = "0";
                        rectSym.Filling.Color = "LL.Color.Green";
                        rectSym.LayerId = layerID;

                        ObjectLine lineSym = new ObjectLine(projPage);

                        lineSym.Position.Set(x1, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;

                        lineSym = new ObjectLine(projPage);
                        lineSym.Position.Set(x1 + 2400, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;
                    }
                    break;

                // Wechsel Spur-Trace
                case 110:
                    // black Squar solid
                    {
                        // Code 110 fills the same rectangle-between-lines layout with black.
                        ObjectRectangle rectSym = new ObjectRectangle(projPage);

                        rectSym.Position.Set(x1, y - 1200, 2500, 2400);
                        rectSym.Frame.Style = "0";
                        rectSym.Filling.Color = "LL.Color.Black";
                        rectSym.LayerId = layerID;

                        ObjectLine lineSym = new ObjectLine(projPage);

                        lineSym.Position.Set(x1, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;

                        lineSym = new ObjectLine(projPage);
                        lineSym.Position.Set(x1 + 2400, y - 1200, 0, 2400);
                        lineSym.LayerId = layerID;
                    }
                    break;
            }
        }
    }
}
