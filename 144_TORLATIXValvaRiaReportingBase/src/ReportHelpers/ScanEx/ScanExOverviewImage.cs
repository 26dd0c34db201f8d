/*
 * Builds one ScanEx overview bitmap from side image strips: GetImage pastes the strips given to
 * Init left to right into a single row, optionally draws a grid, then cuts that row into stacked
 * rows sized toward a target width-to-height ratio. Each resulting row then gets a ruler, followed
 * by the observations read from ScanExFile, drawn as shapes with a sort-order label above and,
 * when matched in SecObsList, a description box below. OverviewImage is replaced during slicing,
 * so each drawing step takes a fresh Graphics from it. PrintOptions and SecObsList must be set
 * before GetImage.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.ScanEx
{
    public class ScanExOverviewImage
    {
        readonly string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.ScanEx.ScanExOverviewImage";

        #region PRIVATE ATTRIBUTES
        /// <summary>
        /// Strips in painting order, set by Init.
        /// </summary>
        List<SideImage> Images;

        /// <summary>
        /// Taken from the first strip and used as the image band height of every row.
        /// </summary>
        int SingleImageHeight;
        /// <summary>
        /// Ruler band, image band, then a description box with a margin above and below.
        /// </summary>
        int TotalRowHeight;

        /// <summary>
        /// Holds the one-row canvas until slicing disposes it and swaps in the stacked image.
        /// </summary>
        clsBMP OverviewImage;

        int DescBoxHeight = 50;
        int DescBoxMargin = 10;

        int RulerPosYOffset = 3;

        Font FontObsText = new Font("Arial", 12, GraphicsUnit.Pixel);
        #endregion

        #region GETTERS/SETTERS FUNCTIONS
        public bool RulerEnabled { get; set; }
        public int RulerHeight { get; set; }
        public bool IsLandscape { get; set; }
        /// <summary>
        /// Matched by guid to fill each observation's distance, remark, code and sort order, and to
        /// pick which observations get a description box.
        /// </summary>
        public List<SECOBS> SecObsList { get; set; }

        /// <summary>
        /// Appended to distances and ruler labels; the value ft switches the ruler and grid to
        /// their foot handling.
        /// </summary>
        public string Unit { get; set; }

        public double WidthToHeightTargetRatio
        {
            get
            {
                if (IsLandscape)
                    return 1.9;
                else
                    return 0.77;
            }
        }
        public string ScanExFile { get; set; }

        /// <summary>
        /// Its ShowGrid is read on every GetImage call, so it must be set first.
        /// </summary>
        public PrintSettings.OptionScanEx PrintOptions { get; set; }
        public int Precision { get; set; }
        #endregion

        #region PULIC FUNCTIONS
        /// <summary>
        /// Init variables needed for image generation
        /// </summary>
        /// <param name="images"></param>
        public void Init(List<SideImage> images)
        {
            Images = images;
        }

        /// <summary>
        /// Get grahpics objet needed to draw the observations
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public Graphics GetGraphicsFromImage(Bitmap image)
        {
            // The caller owns and disposes the returned Graphics.
            Graphics graphics = Graphics.FromImage(image);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            return graphics;
        }

        /// <summary>
        /// Get grahpics objet needed to draw the observations
        /// </summary>
        /// <returns></returns>
        public Graphics GetGraphicsFromOverviewImage()
        {
            // Targets whatever bitmap OverviewImage holds at call time, and OverviewImage is only
            // set once GetImage runs.
            return GetGraphicsFromImage(OverviewImage.bitmap);
        }

        /// <summary>
        /// Gets the final image
        /// </summary>
        /// <returns>ScanEx overview image</returns>
        public clsBMP GetImage()
        {
            if (Images == null || !Images.Any())
                throw new TORLATIXGeneralException("There are no ScanEx images");

            // All strips are pasted at the same top, but only the first sets the row height.
            SingleImageHeight = Images.First().Image.height;
            int totalLineWidth = Images.Sum(x => x.Image.width);
            // For example, image height 180 and RulerHeight 60 give 180 + 60 + 50 + 2 * 10 = 310
            // pixels per row.
            TotalRowHeight = SingleImageHeight + RulerHeight + DescBoxHeight + (2 * DescBoxMargin);

            OverviewImage = new clsBMP(totalLineWidth, TotalRowHeight);
            OverviewImage.FillImage(Color.White, OverviewImage.Rect);
            // The grid is drawn here, before slicing, so it is cut into rows together with the
            // images.
            ImageRow imageRow = CreateSingleRowOverviewImage(totalLineWidth);

            List<ImageRow> multipleRows = SliceToMultipleRows(imageRow, totalLineWidth);

            // Each ruler spans from x 0 across the row's pixel width, since every slice sits at
            // the left edge.
            if (RulerEnabled && multipleRows.Count > 0)
            {
                using (System.Drawing.Graphics g = GetGraphicsFromOverviewImage())
                {
                    // Row millimetre values from slicing already include the strip's start
                    // position, so they are used as they are for the ruler labels.
                    foreach (var image in multipleRows)
                        DrawRuler(g, image.EndPosPX - image.StartPosPX, image.PosYTopPX, image.StartPosMM, image.EndPosMM, RulerHeight, Unit);
                }
            }

            var listObservation = GetObservationList(ScanExFile);
            foreach (var image in multipleRows)
                DrawObservationsForRow(image, listObservation);

            return OverviewImage;
        }
        #endregion

        #region PRIVATE FUNCTIONS
        /// <summary>
        /// Generates the overview ScanEx image
        /// </summary>
        /// <param name="totalLineWidth"></param>
        /// <returns></returns>
        private ImageRow CreateSingleRowOverviewImage(int totalLineWidth)
        {
            Graphics graphics = GetGraphicsFromOverviewImage();

            ImageRow imageRow = new ImageRow()
            {
                StartPosMM = Images.First().StartPos,
                EndPosMM = Images.Last().EndPos,
                PosYTopPX = RulerHeight,
                PosYBottomPX = RulerHeight + SingleImageHeight
            };

            int sumX = 0;
            foreach (var image in Images)
            {
                image.SetImageFilePositions(sumX, imageRow.PosYTopPX);

                // Strips are pasted side by side; the final EndPosPX equals the total width that
                // slicing uses.
                OverviewImage.FillImage(image.Image, new Rectangle(0, 0, image.Image.width, image.Image.height), sumX, imageRow.PosYTopPX);

                imageRow.StartPosPX = sumX;
                sumX += image.Image.width;
                imageRow.EndPosPX = sumX;
            }

            if(PrintOptions.ShowGrid)
                DrawGrid(imageRow, graphics);

            graphics.Dispose();
            return imageRow;
        }
        private List<ImageRow> SliceToMultipleRows(ImageRow imageRow, int totalLineWidth)
        {
            // n rows of n * rowHeight * ratio pixels give a width-to-height ratio equal to the
            // target and cover n squared * rowHeight * ratio pixels of strip. For example, width
            // 20000, row height 310 and ratio 1.9 give sqrt(20000 / 589) = 5.83, so 6 rows.
            int rows = Convert.ToInt32(Math.Ceiling(Math.Sqrt(totalLineWidth / (TotalRowHeight * WidthToHeightTargetRatio))));
            // In the example, ceil(6 * 310 * 1.9) = 3534 pixels, which is also the stacked canvas
            // width.
            int rowLength = Convert.ToInt32(Math.Ceiling((rows * TotalRowHeight * WidthToHeightTargetRatio)));

            // Pixels per millimetre over the whole strip; row millimetre values derived from it
            // are offset by the strip's start position.
            double mmToPixelConst = imageRow.EndPosPX / (double)(imageRow.EndPosMM - imageRow.StartPosMM);

            List<ImageRow> multipleRows = new List<ImageRow>();

            clsBMP multilineOverviewImage = new clsBMP(rowLength, rows * TotalRowHeight);
            multilineOverviewImage.FillImage(Color.White, multilineOverviewImage.Rect);

            Graphics newGraphics = GetGraphicsFromImage(multilineOverviewImage.bitmap);

            int currPosX = 0;
            int currRowNum = 0;
            while (currPosX < totalLineWidth)
            {
                // Only the last slice shrinks to the remainder, for example 20000 - 5 * 3534 =
                // 2330, leaving white to its right.
                if (rowLength > totalLineWidth - currPosX)
                    rowLength = totalLineWidth - currPosX;

                // Millimetre bounds are floored from the pixel bounds and added to the strip
                // start; at 2 pixels per mm, a slice starting at pixel 3534 starts 1767 mm in.
                multipleRows.Add(new ImageRow()
                {
                    StartPosMM = imageRow.StartPosMM + Convert.ToInt32(Math.Floor(currPosX / mmToPixelConst)),
                    EndPosMM = imageRow.StartPosMM + Convert.ToInt32(Math.Floor((currPosX + rowLength) / mmToPixelConst)),
                    StartPosPX = currPosX,
                    EndPosPX = currPosX + rowLength,
                    PosYTopPX = (currRowNum * TotalRowHeight) + RulerHeight,
                    PosYBottomPX = (currRowNum * TotalRowHeight) + RulerHeight + SingleImageHeight
                });

                // Copies the full row height, ruler band and description area included, into this
                // row's slot.
                Bitmap rowImage = OverviewImage.bitmap.Clone(new Rectangle(currPosX, 0, rowLength, TotalRowHeight), OverviewImage.bitmap.PixelFormat);
                newGraphics.DrawImage(rowImage, 0, currRowNum * TotalRowHeight);
                rowImage.Dispose();
                currPosX += rowLength;
                currRowNum++;
            }            
            newGraphics.Dispose();
            OverviewImage.bitmap.Dispose();
            OverviewImage = multilineOverviewImage;
            return multipleRows;
        }
        private void DrawObservationsForRow(ImageRow row, List<Observation> listObservation)
        {
            SolidBrush solidBrush = new SolidBrush(Color.Red);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            // Findings from the row's start up to but not including its end are taken; one exactly
            // on a row border is drawn in the following row.
            var rowObsList = listObservation.Where(obs => obs.centerXMM >= row.StartPosMM && obs.centerXMM < row.EndPosMM);

            // rowObsList is a deferred query, so each enumeration, here and in the loop below,
            // re-runs the filter on the current centerXMM values.
            List<ObsDescriptionBox> descBoxes = GenerateObsDescriptionBoxesForRow(row, rowObsList);

            using (Graphics g = GetGraphicsFromOverviewImage())
            {
                foreach (var obs in rowObsList)
                {
                    var brush = new SolidBrush(obs.color);
                    float sumX = 0;
                    float sumY = 0;

                    foreach (System.Drawing.PointF point in obs.pnts)
                    {
                        sumX += point.X;
                        sumY += point.Y;
                    }

                    // Integer mean of the stored points, so X values 2000 and 2100 give 2050.
                    obs.centerXMM = Convert.ToInt32(sumX / obs.pnts.Count);
                    obs.centerYMM = Convert.ToInt32(sumY / obs.pnts.Count);

                    row.Observations.Add(obs);

                    var count = obs.pnts.Count;
                    Point[] pointsPX = new Point[count];
                    for (int i = 0; i < count; i++)
                    {
                        // PointF is a struct, so wrapping this copy's Y leaves the stored points
                        // unchanged.
                        var point = obs.pnts[i];

                        // Y wraps into the range 0 up to 12; 0 maps to the band's bottom and
                        // larger values move up, so top 60, bottom 240 and Y 3 give 60 + 0.75 *
                        // 180 = 195.
                        point.Y = point.Y % 12;

                        // X uses the same row-relative mapping as the description boxes.
                        pointsPX[i].X = GetObsXPositionInRow(Convert.ToDecimal(point.X), row);
                        pointsPX[i].Y = Convert.ToInt32(row.PosYTopPX + ((1 - (point.Y / 12)) * (row.PosYBottomPX - row.PosYTopPX)));
                    }

                    DrawShape(obs, pointsPX);

                    Pen penBlack = new Pen(Color.Black, 1);
                    SolidBrush solidBrushBlack = new SolidBrush(Color.Black);

                    // Observations without a section record get no box, only the shape and the
                    // label.
                    ObsDescriptionBox boxDesc = descBoxes.FirstOrDefault(x => x.Obs == obs);
                    if (boxDesc != null)
                    {
                        g.DrawRectangle(penBlack, boxDesc.CenterX - (boxDesc.Width / 2), row.PosYBottomPX + DescBoxMargin, boxDesc.Width, DescBoxHeight);
                        g.DrawString(boxDesc.BoxText, FontObsText, solidBrushBlack, boxDesc.CenterX, row.PosYBottomPX + DescBoxMargin + (DescBoxHeight / 2), stringFormat);

                        // The leader line runs from the shape's lowest point, at its mean X, to
                        // the box's top centre.
                        g.DrawLine(penBlack, new Point(pointsPX.AverageX(), pointsPX.Max(pnt => pnt.Y)), new Point(boxDesc.CenterX, row.PosYBottomPX + 10));
                    }

                    var distance = "(" + obs.sortOrder.ToString() + ")";
                    var txtSize = TextRenderer.MeasureText(distance, FontObsText);

                    var pointText = new Point();
                    pointText.X = Convert.ToInt32(pointsPX.AverageX() - (txtSize.Width / 2));
                    // The sort-order label is centred over the shape and raised 5 pixels above the
                    // image band.
                    pointText.Y = row.PosYTopPX - 5 - txtSize.Height;

                    g.DrawString(distance, FontObsText, solidBrush, pointText);
                    brush.Dispose();
                    penBlack.Dispose();
                    solidBrushBlack.Dispose();
                }
            }
            solidBrush.Dispose();
            stringFormat.Dispose();
        }
        private List<ObsDescriptionBox> GenerateObsDescriptionBoxesForRow(ImageRow row, IEnumerable<Observation> rowObsList)
        {
            List<ObsDescriptionBox> descBoxes = new List<ObsDescriptionBox>();

            foreach (Observation obs in rowObsList)
            {
                // Only observations with a section record, matched by guid, get a box.
                var secOps = SecObsList.FirstOrDefault(x => x.OBS_PK.Equals(obs.guid));
                if (secOps == null)
                    continue;

                ObsDescriptionBox newMeasureBox = new ObsDescriptionBox();
                newMeasureBox.Obs = obs;
                newMeasureBox.CenterX = GetObsXPositionInRow(obs, row);

                // Three lines: the distance rounded to Precision with the unit, the code, and the
                // remark or a single space when it is empty.
                string boxText = $"{decimal.Round(obs.distance, Precision)} {Unit}\n" + obs.opCode + "\n" + (string.IsNullOrEmpty(obs.remark) ? " " : obs.remark);
                newMeasureBox.BoxText = boxText;
                Size textSize = TextRenderer.MeasureText(boxText, FontObsText);
                newMeasureBox.Width = textSize.Width + 10;

                // A box crossing either row edge is pulled inside with a 15 pixel margin.
                if (newMeasureBox.CenterX - (newMeasureBox.Width / 2) < 0)
                    newMeasureBox.CenterX = (newMeasureBox.Width / 2) + 15;

                if (newMeasureBox.CenterX + (newMeasureBox.Width / 2) > (row.EndPosPX - row.StartPosPX))
                    newMeasureBox.CenterX = (row.EndPosPX - row.StartPosPX) - (newMeasureBox.Width / 2) - 15;

                descBoxes.Add(newMeasureBox);
            }

            foreach (var measureBox in descBoxes)
            {
                // The group is this box plus every box centred at or right of it whose left edge
                // starts before this box's right edge; a box always matches itself, so two or more
                // means an overlap.
                List<ObsDescriptionBox> overlapMeasureBox = descBoxes.Where(x => x.CenterX >= measureBox.CenterX && measureBox.CenterX + (measureBox.Width / 2) > x.CenterX - (x.Width / 2)).ToList();
                if (overlapMeasureBox.Count >= 2)
                {
                    var totalWidthMeasureBox = overlapMeasureBox.Sum(x => x.Width);
                    // The group is centred on the rounded-up mean centre, then clamped to the row
                    // without the 15 pixel margin.
                    var centerMeasureBox = Convert.ToInt32(Math.Ceiling(overlapMeasureBox.Average(x => x.CenterX)));

                    if (centerMeasureBox - (totalWidthMeasureBox / 2) < 0)
                        centerMeasureBox = totalWidthMeasureBox / 2;

                    if (centerMeasureBox + (totalWidthMeasureBox / 2) > (row.EndPosPX - row.StartPosPX))
                        centerMeasureBox = (row.EndPosPX - row.StartPosPX) - (totalWidthMeasureBox / 2);

                    // Boxes are laid edge to edge in list order, not by position. For example, A
                    // at 100 wide 80 and B at 130 wide 60 give width 140 centred at 115, so A
                    // moves to 85 and B to 155. Later groups see the moved centres.
                    int measureCenter = centerMeasureBox - (totalWidthMeasureBox / 2);
                    for (int i = 0; i < overlapMeasureBox.Count; i++)
                    {
                        measureCenter = measureCenter + (overlapMeasureBox[i].Width / 2);
                        overlapMeasureBox[i].CenterX = measureCenter;
                        measureCenter = measureCenter + (overlapMeasureBox[i].Width / 2);
                    }
                }
            }
            return descBoxes;
        }
        private int GetObsXPositionInRow(Observation obs, ImageRow row)
        {
            // The distance is scaled by 1000 into the row's position units.
            return GetObsXPositionInRow(obs.distance * 1000, row);
        }
        private int GetObsXPositionInRow(decimal val, ImageRow row)
        {
            // Maps linearly across the row, rounded up and relative to its left edge; a row from
            // 1767 to 3534 over 3534 pixels maps 2000 to 233 / 1767 * 3534 = 466.
            return Convert.ToInt32(Math.Ceiling((val - row.StartPosMM) / (row.EndPosMM - row.StartPosMM) * (row.EndPosPX - row.StartPosPX)));
        }
        private void DrawShape(Observation obs, Point[] pntsPX)
        {
            using (Pen obsPen = new Pen(obs.color, obs.width))
            using (SolidBrush obsBrush = new SolidBrush(obs.color))
            using (Graphics g = GetGraphicsFromOverviewImage())
            {
                // Other types draw nothing.
                switch (obs.type)
                {
                    case "Ellipse":
                        g.DrawEllipse(obsPen, pntsPX.MinX(), pntsPX.MinY(), pntsPX.Width(), pntsPX.Height());
                        break;

                    case "Rectangle":
                        g.DrawRectangle(obsPen, pntsPX.MinX(), pntsPX.MinY(), pntsPX.Width(), pntsPX.Height());
                        break;

                    case "Point":
                        g.FillEllipse(obsBrush, pntsPX.MinX() - 2, pntsPX.MinY() - 2, 5, 5);
                        break;

                    case "Polygon":
                        g.DrawPolygon(obsPen, pntsPX);
                        break;

                    case "Polyline":
                    case "Measure2D":
                        g.DrawLines(obsPen, pntsPX);
                        break;
                }
            }
        }
        protected List<Observation> GetObservationList(string filename)
        {
            List<Observation> listObservation = new List<Observation>();
            // A missing file gives an empty list, not an error.
            if (!File.Exists(filename))
                return listObservation;

            var stream = File.OpenRead(filename);
            StreamReader reader = new StreamReader(stream);
            reader.Dispose();

            listObservation = new List<Observation>();

            ObservationReader obsReader = new ObservationReader();
            // With no matching record, distance becomes 0 and sort order becomes -1.
            obsReader.ActionAfterReadGraphic = observation =>
            {
                SECOBS secOps = SecObsList.FirstOrDefault(o => o.OBS_PK == observation.guid);
                observation.distance = secOps?.OBS_Distance ?? 0;
                observation.remark = secOps?.OBS_Memo;
                observation.opCode = secOps?.OBS_OpCode;
                observation.sortOrder = secOps?.OBS_SortOrder ?? -1;
            };
            // Only findings flagged IsInValvaRia and known to SecObsList are kept, because
            // unmatched ones got sort order -1.
            obsReader.Filter = observation => observation.flags.HasFlag(ObservationFlags.IsInValvaRia) && observation.sortOrder != -1;

            try
            {
                // A failure is reported through ProgressException and the empty list is returned,
                // so drawing goes on without observations.
                listObservation = obsReader.Read(filename).ToList();
            }
            catch (Exception ex)
            {
                string msg = Core.Translation.Msg(this.CLASS_NAME, "GetObservationListException", "Error acquiring observation list. See inner exception for more details.");
                var exception = Core.ExceptionHandling.CreateException(this.CLASS_NAME, "GetObservationList", 0, msg, ex);
                TORLATIX.Core.ProgressNotification.ProgressException(null, exception);
            }
            return listObservation;
        }
        private void DrawRuler(Graphics g, int totalLineWidth, int posYTopPx, double min, double max, int rulerHeight, string unit)
        {
            // The line runs through the ruler band above the image band, from x 0 across the row
            // width.
            Point ptStart = new Point(0, posYTopPx - (RulerHeight / 2) - RulerPosYOffset);
            Point ptEnd = new Point(totalLineWidth, posYTopPx - (RulerHeight / 2) - RulerPosYOffset);

            double min_val = 0;
            double max_val = 0;

            int div = 0;
            bool subdivions = true;
            int fontSize = 0;
            // For ft the ruler works on UCLib.mmToInch values, with a tick every 6 and a label
            // every 12; any other unit uses millimetres / 100, with short ticks on each, longer
            // ones every 5 and labels every 10.
            if (unit == "ft")
            {
                fontSize = 10;
                div = 6;
                min_val = UCLib.mmToInch(min);
                max_val = UCLib.mmToInch(max);
                subdivions = false;
            }
            else
            {
                fontSize = 12;
                div = 5;
                min_val = min / 100;
                max_val = max / 100;
                subdivions = true;
            }

            // For example, 1767 to 3534 mm become 17.67 to 35.34 small units and 1.767 to 3.534
            // labelled units.
            min = min_val / div / 2;
            max = max_val / div / 2;

            int cx = ptEnd.X - ptStart.X;
            double range = max - min;
            // fact is pixels per labelled unit and sfact is pixels per small unit: in the example
            // 3534 / 1.767 = 2000 and 200.
            double fact = cx / range;
            double sfact = fact / div / 2;

            int iMin = Convert.ToInt32(Math.Floor(min));
            int iMax = Convert.ToInt32(Math.Ceiling(max));

            int iMin_val = Convert.ToInt32(Math.Floor(min_val));
            int iMax_val = Convert.ToInt32(Math.Ceiling(max_val));

            Pen penLine = new Pen(Brushes.Black, 1);
            SolidBrush brush = new SolidBrush(Color.Black);
            Font font = new Font("Arial", fontSize, GraphicsUnit.Pixel);

            // Linea horizontal
            g.DrawLine(penLine, ptStart, ptEnd);

            Point start = new Point();
            Point end = new Point();
            Point corner = new Point();

            for (int x = iMin_val; x < iMax_val; x++)
            {
                // Ticks before the row start come out negative and are skipped; small unit 18
                // lands at (18 - 17.67) * 200 = 66.
                start.X = Convert.ToInt32((x - min_val) * sfact);
                if (start.X < ptStart.X || start.X > ptEnd.X)
                    continue;
                start.Y = ptStart.Y;
                end.X = start.X;
                if (x % div == 0)
                {
                    end.Y = ptStart.Y + (rulerHeight / 6);
                    g.DrawLine(penLine, start, end);
                }
                else
                {
                    if (subdivions)
                    {
                        end.Y = ptStart.Y + (rulerHeight / 9);
                        g.DrawLine(penLine, start, end);
                    }
                }
            }

            for (int x = iMin; x < iMax; x++)
            {
                // Labelled units get a tall tick and a label placed 12 pixels left and 18 pixels
                // above, and are skipped near the right end; 2 lands at (2 - 1.767) * 2000 = 466.
                start.X = Convert.ToInt32((x - min) * fact);
                if (start.X < ptStart.X || start.X > ptEnd.X - 6)
                    continue;
                start.Y = ptStart.Y;
                end.X = start.X;
                end.Y = ptStart.Y + (rulerHeight / 4);

                corner.X = start.X - 12;
                if (corner.X < 0)
                    corner.X = 0;

                corner.Y = ptStart.Y - 18;

                g.DrawLine(penLine, start, end);
                g.DrawString(x + unit, font, brush, corner);
            }
            penLine.Dispose();
            brush.Dispose();
            font.Dispose();
        }
        private void DrawGrid(ImageRow row, Graphics g)
        {
            // Feet are converted with UCLib.ftTomm; other units use GridSize directly as row
            // position units.
            float gridSizeMM = Convert.ToSingle(PrintOptions.GridSize);
            if (Unit == "ft")
                gridSizeMM = UCLib.ftTomm(gridSizeMM);

            // Uses the whole strip's scale, so 500 on a 10000 unit span of 20000 pixels gives 1000
            // pixel cells.
            float gridSizePX = Convert.ToSingle(gridSizeMM * row.EndPosPX) / (row.EndPosMM - row.StartPosMM);

 
            // A GridOpacity from 0 to 1 keeps alpha inside the 0 to 255 that Color.FromArgb
            // accepts.
            Pen gridPen = new Pen(Color.FromArgb(Convert.ToInt32(PrintOptions.GridOpacity * 255), 0, 0, 0), 1);
            float[] dashValues = { 1, 2, 1, 2 };
            gridPen.DashPattern = dashValues;


            // Anti-aliasing is off only for the grid and is restored at the end.
            g.SmoothingMode = SmoothingMode.Default;

            // The first vertical line is the first grid multiple at or after the row start; with
            // start 250 and grid 500 it is at 500, which is pixel 250 * 20000 / 10000 = 500.
            float vgridPos = Convert.ToSingle((Math.Ceiling(row.StartPosMM / gridSizeMM) * gridSizeMM));
            while (vgridPos < row.EndPosMM)
            {
                int x = (Convert.ToInt32(vgridPos - row.StartPosMM) * row.EndPosPX) / (row.EndPosMM - row.StartPosMM);
                g.DrawLine(gridPen, new Point(x, row.PosYTopPX), new Point(x, row.PosYBottomPX));
                vgridPos += gridSizeMM;
            }

            // Horizontal lines repeat every cell height below the band top, across the strip
            // width.
            float hgridPos = row.PosYTopPX + gridSizePX;
            while (hgridPos < row.PosYBottomPX)
            {
                int y = Convert.ToInt32(hgridPos);
                g.DrawLine(gridPen, new Point(0, y), new Point(row.EndPosPX, y));
                hgridPos += gridSizePX;
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
        }
        private void AssignObservationsToRow(ImageRow row, IEnumerable<Observation> listObservation)
        {
            foreach (Observation obs in listObservation.Where(obs => obs.centerXMM >= row.StartPosMM && obs.centerXMM < row.EndPosMM))
                row.Observations.Add(obs);
        }

        #endregion
    }
}
