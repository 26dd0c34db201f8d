/*
 * Renders a manhole node and its connections with a caller-supplied WCGraphics, or into a
 * metafile, and registers clickable highlight regions for connected sections. DrawManhole picks a
 * layout and calls the top view, which draws pipes radiating from the centre under a rotated shape
 * outline, and the front view, which unrolls the wall from clock 6 through 12 back to 6 with
 * inlets, water level, observations and a height scale. DrawRegion instead plots the node's
 * footprint polygon and observation points to a uniform scale. Both draw methods first refresh the
 * shared fields _DrawRectangle, _connections and the zero-point flags, which the helpers read, and
 * bracket all drawing between DrawStart and DrawEnd. The metafile methods swap _graphics for a
 * metafile canvas for the duration of one draw call.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.GraphDrawing.Model;
using TORLATIX.ValvaRia.GraphDrawing.Properties;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

#pragma warning disable CS0169
namespace TORLATIX.ValvaRia.GraphDrawing {
    /// <summary>
    /// Instances keep per-draw state in fields, so one instance should not run two draws at the
    /// same time.
    /// </summary>
    public class ManholeDraw {

        #region Constructor

        /// <summary>
        /// Invoked with a connection's Section.Key when its highlight region is clicked; when it is
        /// null, no section regions are registered at all.
        /// </summary>
        public Action<Guid> ShowSelectedSection;
        /// <summary>
        /// Scope passed to Translation.Tip together with a key and a fallback text when tooltips
        /// are built.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PIPEGRAPH.PipeNetworkDrawing";
        /// <summary>
        /// Only the four padding values are read in this class; each is 5 by default.
        /// </summary>
        private DrawSettings Settings = new DrawSettings();
        /// <summary>
        /// Target canvas for every drawing call; DrawToMetafile replaces it temporarily and
        /// restores it afterwards.
        /// </summary>
        protected WCGraphics _graphics;
        /// <summary>
        /// Margin between the square view box and the manhole outline in the top view;
        /// GetRelativeHeight adds it back so pipe stubs reach 30 px past the outline on each side.
        /// </summary>
        private const int _boxSizeOuterRectDiff = 60;
        /// <summary>
        /// Replaced on each DrawManhole call by the result of Connection.SetDrawShiftX(node); both
        /// views iterate this list rather than the node's own connection collections.
        /// </summary>
        private List<Connection> _connections = new List<Connection>();

        /// <summary>
        /// projectUnit is appended verbatim to every height-legend label, so an empty string yields
        /// bare numbers.
        /// </summary>
        public ManholeDraw(WCGraphics graphics, string projectUnit) {
            _graphics = graphics;
            _projectUnit = projectUnit;
        }

        /// <summary>
        /// True only for the value 1; null and every other value give false.
        /// </summary>
        public static Boolean ZeroPointBottom_Default(int? zeropoint) => zeropoint == 1 ? true : false;
        /// <summary>
        /// False only for the value 3; null and every other value give true.
        /// </summary>
        public static Boolean ZeroPointBottom_Valid(int? zeropoint) => zeropoint == 3 ? false : true;


        #endregion

        #region Public static methods

        /// <summary>
        /// The two zero-point flags decide whether inlet positions and observation depths are
        /// measured up from the bottom (true) or down from the top (false) of the front view.
        /// </summary>
        public void DrawManhole(
            Node node,
            Boolean drawTopView = true,
            Boolean drawFrontView = true,
            Boolean nodeEntryZeroPoint = false,
            Boolean nodeObsZeroPoint = false) {
            // Clears the canvas to white before any view is drawn so earlier output does not show
            // through.
            _graphics.DrawStart();
            _graphics.FillClientRectangle(Brushes.White);

            // Computed before either view runs because both DrawManholeTopInOutLets and
            // DrawManholeFrontInOutLets read _connections, including each connection's
            // DualPipeShiftX.
            _connections = Connection.SetDrawShiftX(node);

            // The drawable area is the client rectangle minus the paddings; for example an 810x400
            // client with padding 5 gives an 800x390 area starting at (5,5).
            _DrawRectangle.X = (int)Settings.PaddingLeft;
            _DrawRectangle.Y = (int)Settings.PaddingTop;
            _DrawRectangle.Width = (int)(_graphics.m_clientRectangle.Width - Settings.PaddingLeft - Settings.PaddingRight);
            _DrawRectangle.Height = (int)(_graphics.m_clientRectangle.Height - Settings.PaddingTop - Settings.PaddingBottom);
            // Stored in fields because the front-view helpers read them instead of taking them as
            // parameters.
            _nodeEntryZeroPointBottom = nodeEntryZeroPoint;
            _nodeObsZeroPointBottom = nodeObsZeroPoint;

            // Non-short-circuit & is used on two plain bools, so the result equals &&.
            if (drawTopView & drawFrontView) {
                // A landscape area puts the views side by side: the 800x390 example gives two
                // 400x390 views, top view on the left.
                if (_DrawRectangle.Width > _DrawRectangle.Height) {
                    int width = _DrawRectangle.Width / 2;
                    DrawManholeTopView(node, _DrawRectangle.Left, _DrawRectangle.Top, width, _DrawRectangle.Height);
                    DrawManholeFrontView(node, _DrawRectangle.Left + width, _DrawRectangle.Top, width, _DrawRectangle.Height);
                } else {
                    // A portrait or square area stacks the views; each gets half the height minus
                    // 3 px so a 6 px gap separates them, e.g. a height of 400 gives two 197 px
                    // views starting at 0 and 203.
                    int height = _DrawRectangle.Height / 2;
                    int spacing = 3;
                    DrawManholeTopView(node, _DrawRectangle.Left, _DrawRectangle.Top, _DrawRectangle.Width, height - spacing);
                    DrawManholeFrontView(node, _DrawRectangle.Left, _DrawRectangle.Top + height + spacing, _DrawRectangle.Width, height - spacing);
                }
            } else if (drawTopView) {
                DrawManholeTopView(node, _DrawRectangle.Left, _DrawRectangle.Top, _DrawRectangle.Width, _DrawRectangle.Height);
            } else if (drawFrontView) {
                DrawManholeFrontView(node, _DrawRectangle.Left, _DrawRectangle.Top, _DrawRectangle.Width, _DrawRectangle.Height);
            }

            // Drawn last so the rotate button sits above both views.
            if (ShowRotateButtons) {
                DrawRotateButtons(3, 3);
            }

            // With both view flags false only the white background and the optional button are
            // drawn.
            _graphics.DrawEnd();
        }

        /// <summary>
        /// Draws into a scaled copy of world coordinates with the y axis flipped; it does not use
        /// Connection data and does not touch _connections.
        /// </summary>
        public void DrawRegion(Node node) {
            _graphics.DrawStart();
            _graphics.SetAntiAliasMode(true);
            _graphics.FillClientRectangle(Brushes.White);

            var pen = new Pen(Color.Gray, 2);
            _DrawRectangle.X = (int)Settings.PaddingLeft;
            _DrawRectangle.Y = (int)Settings.PaddingTop;
            _DrawRectangle.Width = (int)(_graphics.m_clientRectangle.Width - Settings.PaddingLeft - Settings.PaddingRight);
            _DrawRectangle.Height = (int)(_graphics.m_clientRectangle.Height - Settings.PaddingTop - Settings.PaddingBottom);
            // The footprint vertices and the observation points together define the extent, so
            // observations outside the polygon stay in view.
            List<Point3D> points = new List<Point3D>();
            points.AddRange(node.ShapeWkt.Points);
            // Observations lacking either coordinate are dropped here and neither count for the
            // extent nor are drawn; a null Observations collection is treated as empty.
            var observations = (node.Observations ?? Enumerable.Empty<NodeObservation>()).Where(obs => obs.ShapeWktX != null && obs.ShapeWktY != null).ToList();
            points.AddRange(observations.Select(obs => new Point3D((double)obs.ShapeWktX.Value, (double)obs.ShapeWktY.Value, 0)));

            // Each bound is widened by 10 world units, so even a single point gives a 20-unit span
            // and the scales below never divide by zero; if there are no points at all Max throws
            // InvalidOperationException.
            double maxX = points.Max(point => point.X + 10);
            double minX = points.Min(point => point.X - 10);
            double maxY = points.Max(point => point.Y + 10);
            double minY = points.Min(point => point.Y - 10);

            // Separate scales are computed for both axes and the smaller one is used, which keeps
            // the aspect ratio: an 800x390 area over a 100x50 span gives 8 and 7.8, so 7.8 px per
            // unit.
            double scaleX = _DrawRectangle.Width / ((double)(maxX - minX));
            double scaleY = _DrawRectangle.Height / ((double)(maxY - minY));
            double scale = scaleX < scaleY ? scaleX : scaleY;
            Point3D center = node.ShapeWkt.GetCentroid().GetValueOrDefault();

            // Subtracting from the area height flips the y axis, because world y grows upward
            // while screen y grows downward.
            IEnumerable<PointF> drawPoints = node.ShapeWkt.Points.Select(point => new PointF((float)((point.X - minX) * scale), (float)(_DrawRectangle.Height - ((point.Y - minY) * scale))));

            _graphics.DrawPolygon(pen, drawPoints.ToArray());

            // Each observation is marked with a cross and labelled with its SortOrder, using the
            // same scale and flip as the polygon.
            foreach (NodeObservation obs in observations) {
                string obsString = obs.SortOrder.ToString();
                // The nullable coordinates are safe to cast here because the filter above kept
                // only observations with both values.
                float x = (float)(((double)obs.ShapeWktX - minX) * scale);
                float y = (float)(_DrawRectangle.Height - ((double)obs.ShapeWktY - minY) * scale);
                DrawObsKey(obsString, Brushes.Black, x, y, true);
            }

            // Drawn after the polygon and labels so it stays on top.
            DrawNorthArrowImage();

            _graphics.DrawEnd();
        }
        #endregion

        #region DrawManholeFrontView

        /// <summary>
        /// Guards every height-based computation, since Position2Pixels divides by node.Height; any
        /// height up to 0.1 skips inlets, water level, channel and legend.
        /// </summary>
        private bool IllegalHeight(double height) => height <= 0.1f;

        /// <summary>
        /// Draws a thick line with diagonal hatching below it just under the lowest outlet, as a
        /// floor beneath it.
        /// </summary>
        private void DrawManholeFrontGerinne(Node node, Rectangle manHoleWallInner) {
            // Nothing is drawn when any outlet has a positive BackDrop.
            if (node.OutLets.Any(c => c.BackDrop > 0) == true) return;
            DrawAtBottomOutlet(node, ref manHoleWallInner, (pY, lowestOutlet) => {
                // The lowest outlet must sit within 0.1 of the zero point (by ZeroBottomHeight) or
                // the floor is skipped.
                if (lowestOutlet.ZeroBottomHeight(_nodeEntryZeroPointBottom) > 0.1)
                    return;
                // The floor line is half an inlet height above the outlet's bottom pixel, e.g. 25
                // px above for a 50 px inlet.
                int sizePerClock = InOutLetSizeFrontView(ref manHoleWallInner);
                // Because rectangles in calcRectConnection end at their position pixel, pY is the
                // outlet's bottom edge and this lands halfway up the symbol.
                int pyGerinne = pY - sizePerClock / 2;
                using (var penGerinne = new Pen(Color.Black, 3)) {
                    _graphics.DrawLine(penGerinne, manHoleWallInner.Left, pyGerinne, manHoleWallInner.Right, pyGerinne);
                }

                // Stock pens from Pens are shared and must not be disposed, unlike the Pen created
                // above.
                var penBlack = Pens.Black;
                int widthHatch = 8;
                // Hatch strokes reach a quarter inlet height below the line; with a 50 px inlet
                // that is 12 px down (truncated from 12.5).
                int hatchEndY = (int)((double)(pyGerinne) + sizePerClock * 0.25);
                // Each stroke starts 8 px to the right on the line and ends at x lower down, so
                // the strokes slant down to the left, one every 8 px; the last one may reach 8 px
                // past the right wall.
                for (int x = manHoleWallInner.Left; x < manHoleWallInner.Right; x += widthHatch) {
                    _graphics.DrawLine(penBlack, x + widthHatch, pyGerinne, x, hatchEndY);
                }
            });
        }

        /// <summary>
        /// Fills the inner wall from the lowest outlet down to the bottom of the inner rectangle
        /// and outlines the surface with a 2 px line.
        /// </summary>
        private void DrawManholeFrontWaterLevel(Node node, Rectangle manHoleWallInner) {
            // Runs before the channel and inlets in DrawManholeFrontView so that those are painted
            // over the water.
            DrawAtBottomOutlet(node, ref manHoleWallInner, (pY, lowestOutlet) => {
                System.Drawing.Color colorWaterStreak = Color.SkyBlue;
                // The brush and pen are created per call and disposed by the using blocks.
                using (Brush brushWater = new SolidBrush(Color.FromArgb(223, 235, 247))) {
                    _graphics.FillRectangle(brushWater, new Rectangle(manHoleWallInner.Left, pY, manHoleWallInner.Width, manHoleWallInner.Bottom - pY));
                }
                using (var penWaterLine = new Pen(colorWaterStreak, 2)) {
                    _graphics.DrawLine(penWaterLine, manHoleWallInner.Left, pY, manHoleWallInner.Right, pY);
                }
            });
        }

        /// <summary>
        /// Shared by the water level and the channel: finds the pixel row of the lowest outlet and
        /// hands it, with that outlet, to the callback.
        /// </summary>
        private void DrawAtBottomOutlet(Node node, ref Rectangle manHoleWallInner, Action<int, Connection> drawAt_pY) {
            // No callback runs for an illegal height or a node without outlets, so neither the
            // water nor the channel appears then.
            if (IllegalHeight(node.Height) || node.OutLets.Count == 0)
                return;
            // OrderBy is stable, so among outlets with equal heights the first in OutLets wins.
            var lowestOutlet = node.OutLets.OrderBy(c => c.ZeroBottomHeight(_nodeEntryZeroPointBottom)).First();
            double positionBottom = lowestOutlet.Position;
            // The pixel row comes from the outlet's Position with the entry zero-point flag, the
            // same mapping calcRectConnection uses for inlet symbols.
            int pY = Position2Pixels(node, ref manHoleWallInner, positionBottom, _nodeEntryZeroPointBottom);
            drawAt_pY(pY, lowestOutlet);
        }

        /// <summary>
        /// Maps a clock hour to an offset along the unrolled wall, which starts at 6: clock 6 gives
        /// 0, 9 gives 3, 12 gives 6, 3 gives 9 and 5.5 gives 11.5.
        /// </summary>
        private double ClockPosition2ClockPosX(double clockPosition) => (clockPosition - 6 < 0 ? clockPosition + 12 : clockPosition) - 6.0;

        /// <summary>
        /// Converts that 0..12 offset to an x pixel; with a 600 px wide rectangle starting at 100,
        /// offset 3 gives 250 and offset 12 gives 700.
        /// </summary>
        private int DrawClockPos2DrawPosX(ref Rectangle boundingRect, double drawClockPos) => (int)(drawClockPos / 12 * boundingRect.Width) + boundingRect.Left;

        /// <summary>
        /// Draws every connection with a non-negative clock position at its x on the unrolled wall;
        /// negative clock positions are not drawn.
        /// </summary>
        private void DrawManholeFrontInOutLets(Node node, ref Rectangle manHoleWallInner) {
            if (IllegalHeight(node.Height)) return;

            var antiAliasSet = _graphics.SetAntiAliasMode(true);

            double drawClockPos;
            // Iterates the shifted list prepared in DrawManhole, so DualPipeShiftX is already set.
            foreach (Connection connection in _connections) {
                if (connection.ClockPosition >= 0) {
                    drawClockPos = ClockPosition2ClockPosX(connection.ClockPosition);
                    DrawFrontInOutLet(node, connection, ref manHoleWallInner, drawClockPos);
                    // Clock 6 maps to the left edge, so the same inlet is drawn again at offset 12
                    // on the right edge, where the wall closes.
                    if (connection.ClockPosition == 6)
                        DrawFrontInOutLet(node, connection, ref manHoleWallInner, 12);
                }
            }

            // Restores whatever anti-alias mode was active before, which SetAntiAliasMode
            // returned.
            _graphics.SetAntiAliasMode(antiAliasSet);
        }

        /// <summary>
        /// Sizes and places one inlet symbol, and for a backdrop adds a second symbol lower on the
        /// wall joined to the first by two gray lines.
        /// </summary>
        private void DrawFrontInOutLet(
            Node node,
            Connection connection,
            ref Rectangle boundingRect,
            double clockPos) {
            // The symbol is square by default, one twelfth of the wall width with a 25 px minimum.
            int frontSize = InOutLetSizeFrontView(ref boundingRect);
            var size = new Size(frontSize, frontSize);

            // A 1.1 factor makes egg, maul and rectangle profiles taller than wide: a 50 px base
            // gives 45 px wide and 55 px tall.
            double scale = 1.1f;
            switch (connection.Shape) {
                case EShape.Egg:
                case EShape.Maul:
                case EShape.Rectangle:
                    size.Width = (int)(frontSize / scale);
                    size.Height = (int)(frontSize * scale);
                    break;
            }
            var rectConnection = calcRectConnection(node, connection, ref boundingRect, clockPos, size);
            DrawFrontInOutLet(rectConnection, connection, frontSize);
            // A backdrop is drawn as a second symbol offset by BackDrop in position units;
            // calcRectConnection applies the offset with the sign that matches the zero point.
            if (connection.BackDrop > 0) {
                var rectConnectionBackDrop = calcRectConnection(node, connection, ref boundingRect, clockPos, size, connection.BackDrop);
                DrawFrontInOutLet(rectConnectionBackDrop, connection, frontSize);
                Pen penGray = Pens.DarkGray;
                // frontSize >> 2 is a quarter of the base size, so for a 50 px base the connecting
                // lines reach 12 px below the upper symbol and 12 px above the lower one.
                int dy = connection.Shape == EShape.Rectangle || connection.Shape == EShape.Square ? frontSize >> 2 : 0;

                // The two lines run 1 px inside the left and right edges of both symbols.
                _graphics.DrawLine(penGray, rectConnection.Left + 1, rectConnection.Bottom + dy, rectConnectionBackDrop.Left + 1, rectConnectionBackDrop.Top - dy);
                _graphics.DrawLine(penGray, rectConnection.Right - 1, rectConnection.Bottom + dy, rectConnectionBackDrop.Right - 1, rectConnectionBackDrop.Top - dy);
            }
        }

        /// <summary>
        /// The returned rectangle ends at the position's pixel row, so Position marks the symbol's
        /// bottom edge, and it is centred horizontally on the clock position.
        /// </summary>
        private Rectangle calcRectConnection(Node node, Connection connection, ref Rectangle boundingRect, double clockPos, Size sizeInOutLet, double backdrop = 0) {
            // With zero at the bottom positions grow upward, so a backdrop is subtracted; with
            // zero at the top it is added; either way the backdrop symbol lies lower on screen.
            double position = connection.Position + (_nodeEntryZeroPointBottom ? -1 : 1) * backdrop;
            int pixel = Position2Pixels(node, ref boundingRect, position, _nodeEntryZeroPointBottom);
            // DualPipeShiftX moves the symbol sideways by half its width plus 1 px per unit: with
            // a 50 px wide symbol a shift of 1 moves it 26 px right.
            return new Rectangle(DrawClockPos2DrawPosX(ref boundingRect, clockPos) - sizeInOutLet.Width / 2 + (int)connection.DualPipeShiftX * (sizeInOutLet.Width / 2 + 1), pixel - sizeInOutLet.Height, sizeInOutLet.Width, sizeInOutLet.Height);
        }

        /// <summary>
        /// Registers the clickable circle for the connection's section, then paints the symbol
        /// colored by flow direction and shaped by profile.
        /// </summary>
        private void DrawFrontInOutLet(Rectangle rectConnection, Connection connection, int inOutLetSize) {
            // Both centre coordinates use the width, so for the taller egg, maul and rectangle
            // profiles the click circle sits above the symbol's true centre.
            PointF centerForHighLight = new PointF(rectConnection.Left + rectConnection.Width / 2, rectConnection.Top + rectConnection.Width / 2);
            // A region is added only when the connection has a section and a click handler is set.
            if (connection.Section != null && ShowSelectedSection != null) {

                string tooltip = Translation.Tip(CLASS_NAME
                                            , "GetManholeSymbolFrontViewWithInOutLets_ConSection", "Click to open connection '{0}'"
                                            , connection.Section.Name);
                WCHighLightRegionCircle highLightRegion = new WCHighLightRegionCircle(ref centerForHighLight, inOutLetSize / 2, connection.Section.Key, tooltip);
                highLightRegion.OnClick = () => ShowSelectedSection(connection.Section.Key);
                _graphics.AddHighLightRegion(highLightRegion);
            }

            Brush brushGray = Brushes.Gray;
            Brush brushWhite = Brushes.White;
            Brush brushCenterBlue = Brushes.SkyBlue;
            Brush brushCenterRed = Brushes.Tomato;

            // Unknown flow leaves the centre gray; FromNode gives sky blue and any other known
            // direction gives tomato red.
            var centerBrush = brushGray;
            if (connection.FlowDirection != FlowDirection.Unknown) {
                centerBrush = connection.FlowDirection == FlowDirection.FromNode ? brushCenterBlue : brushCenterRed;
            }

            // Circle, ellipse and every shape not listed below are drawn as ellipses; rectangle
            // and square share the filled rectangle.
            switch (connection.Shape) {
                case EShape.Circle:
                case EShape.Ellipse:
                default:
                    DrawInOutlet(_graphics.FillEllipse, rectConnection, brushGray, brushWhite, centerBrush);
                    break;
                case EShape.Egg:
                    DrawInOutlet(_graphics.FillEgg, rectConnection, brushGray, brushWhite, centerBrush);
                    break;
                case EShape.Maul:
                    DrawInOutlet(_graphics.FillMaul, rectConnection, brushGray, brushWhite, centerBrush);
                    break;
                case EShape.Rectangle:
                case EShape.Square:
                    DrawInOutlet(_graphics.FillRectangle, rectConnection, brushGray, brushWhite, centerBrush);
                    break;
            }
        }

        /// <summary>
        /// Paints three nested fills, each inset 4 px per side, which gives a 4 px gray rim, a 4 px
        /// white ring and a colored core: 50 px becomes 42 and then 34.
        /// </summary>
        private void DrawInOutlet(Action<Brush, Rectangle> DrawShape, Rectangle rectConnection, Brush brushGray, Brush brushWhite, Brush centerBrush) {
            // The rectangle is a value copy, so shrinking it does not change the caller's
            // rectangle.
            DrawShape(brushGray, rectConnection); rectConnection.X += 4; rectConnection.Y += 4; rectConnection.Width -= 8; rectConnection.Height -= 8;
            DrawShape(brushWhite, rectConnection); rectConnection.X += 4; rectConnection.Y += 4; rectConnection.Width -= 8; rectConnection.Height -= 8;
            DrawShape(centerBrush, rectConnection);
        }

        /// <summary>
        /// Maps a height on the node to a pixel row: with node.Height 3, a 300 px rectangle and
        /// zero at the bottom, height 1 becomes 3 − 1 = 2 and then 2/3 × 300 = 200 px below the
        /// top.
        /// </summary>
        private int Position2Pixels(Node node, ref Rectangle rect, double height, bool zeroPointBottom) {
            return (int)((ZeroTopHeight(node, height, zeroPointBottom) / node.Height) * rect.Height) + rect.Top;
        }

        /// <summary>
        /// Turns a bottom-based height into a top-based one; top-based heights pass through
        /// unchanged.
        /// </summary>
        private double ZeroTopHeight(Node node, double height, bool zeroPointBottom) => zeroPointBottom ? node.Height - height : height;

        /// <summary>
        /// One twelfth of the width matches one clock hour on the unrolled wall; e.g. 600 px gives
        /// 50, while 240 px would give 20 and is raised to 25.
        /// </summary>
        private int InOutLetSizeFrontView(ref Rectangle rect) {
            int size = rect.Width / 12;
            return size < 25 ? 25 : size;
        }

        /// <summary>
        /// Builds the unrolled wall view. Order matters: water, channel and inlets are drawn first,
        /// the side strips are then whitened to trim overhanging inlets, and walls, observations,
        /// height legend and clock axis are drawn on top.
        /// </summary>
        private void DrawManholeFrontView(Node node, int startX, int startY, int width, int height) {
            int paddingLeft = 50;
            int paddingBottom = 40;
            int penManHoleWidth = 4;

            var manHoleWallOuter = new Rectangle(startX + paddingLeft,
                                                    startY,
                                                    width - paddingLeft - 10,
                                                    height - paddingBottom);
            // The inner rectangle is inset by the 4 px wall thickness on every side, and every
            // height and clock mapping uses it.
            var manHoleWallInner = new Rectangle(manHoleWallOuter.X + penManHoleWidth,
                                                    manHoleWallOuter.Y + penManHoleWidth,
                                                    manHoleWallOuter.Width - 2 * penManHoleWidth,
                                                    manHoleWallOuter.Height - 2 * penManHoleWidth);


            // All three receive the inner rectangle, so positions are scaled to the inner wall
            // rather than the outer outline.
            DrawManholeFrontWaterLevel(node, manHoleWallInner);
            DrawManholeFrontGerinne(node, manHoleWallInner);
            DrawManholeFrontInOutLets(node, ref manHoleWallInner);

            // The strip from the view's left edge to the inner wall is painted white, trimming the
            // half of the clock-6 inlet that hangs left of the wall, and a highlight region with
            // no key or tooltip is added over it.
            Rectangle cuttingRect = new Rectangle(startX, startY, manHoleWallInner.Left - startX, height);
            _graphics.FillRectangle(Brushes.White, cuttingRect);
            _graphics.AddHighLightRegion(new WCHighLightRegionRectangle(ref cuttingRect, null, null));

            // The right strip is one inlet size plus 2 px wide, enough to cover the half of a
            // clock-6 inlet drawn at the right edge.
            cuttingRect.X = manHoleWallInner.Right;
            cuttingRect.Width = InOutLetSizeFrontView(ref manHoleWallInner) + 2;
            _graphics.FillRectangle(Brushes.White, cuttingRect);
            _graphics.AddHighLightRegion(new WCHighLightRegionRectangle(ref cuttingRect, null, null));

            var pen = Pens.Gray;
            var format = new StringFormat();

            _graphics.DrawRectangle(pen, manHoleWallOuter);
            _graphics.DrawRectangle(pen, manHoleWallInner);

            // Observations are drawn after the walls so their lines and labels lie on top.
            DrawManholeFrontObservations(node, manHoleWallInner);

            // The legend reads node.Height as the scale, so it is skipped for illegal heights just
            // like the inlets.
            if (!IllegalHeight(node.Height)) {
                //draw legend
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Near;
                double xposHeightLegend = manHoleWallOuter.X - paddingLeft;
                bool legendZeroBottom = _nodeEntryZeroPointBottom;
                // Converts a scaled height to a y pixel measured up from the inner bottom when the
                // entry zero point is at the bottom, otherwise down from the inner top.
                Func<double, double> localScaleHsToH1 = (h1) => legendZeroBottom ? manHoleWallInner.Bottom - h1 : manHoleWallInner.Top + h1;
                // Pixels per height unit; a 300 px inner wall on a 3-unit node gives 100.
                double scale = manHoleWallInner.Height / node.Height;

                double maxHeight = Math.Floor(node.Height);
                double xposLine = manHoleWallOuter.Left - 10;

                //draw height legend
                double step = 1;
                bool increaseTicks = false;
                // Up to a height of 10 the major step stays 1; above that a 5×10^n or 10^n step is
                // chosen from the height's order of magnitude.
                if (node.Height > 10) {
                    // Example: height 35 gives log10 0.544 after subtracting 1, below log10(5) ≈
                    // 0.699, so the step is 5 and minor ticks are enabled; height 80 gives 0.903,
                    // so the step is 10.
                    double log10 = Math.Log10(node.Height) - 1;
                    double flog10 = Math.Floor(log10);
                    double floatPart = log10 - flog10;
                    // An exact power of ten has a zero fraction and falls to the else branch:
                    // height 100 gives step 10.
                    if (floatPart > 0.0001 && floatPart < Math.Log10(5)) {
                        step = 5 * Math.Pow(10, flog10);
                        increaseTicks = true;
                    } else {
                        // The +1 applies only when the fraction exceeds 0.1, which this branch
                        // always does unless the fraction is (near) zero.
                        step = Math.Pow(10, flog10 + (floatPart > 0.1 ? 1 : 0));
                    }
                }

                // Major labels run from 0 to the floored height, so a 3.7 unit node gets labels 0,
                // 1, 2 and 3 followed by the project unit.
                for (double height1 = 0; height1 <= maxHeight; height1 += step) {
                    var y_scaled = localScaleHsToH1(scale * height1);
                    _graphics.DrawLine(pen, xposHeightLegend, y_scaled, xposLine, y_scaled);
                    _graphics.DrawString(string.Format("{0:0}", height1) + _projectUnit, Brushes.Black, xposHeightLegend, y_scaled, format);

                }

                // By default there are ten minor intervals per major step; every tenth tick is
                // skipped because a major line already sits there.
                double step2 = step / 10;
                Func<int, bool> localIsBigTick = (n1) => n1 % 10 == 0;
                Func<int, double> localTickLengthFactor = (n2) => n2 % 5 == 0 ? 0.5f : 0.875f;
                // With a 5×10^n major step, five minor intervals are used instead, every fifth is
                // skipped and all minor ticks share one length.
                if (increaseTicks) {
                    step2 = step / 5;
                    localIsBigTick = (n1) => n1 % 5 == 0;
                    localTickLengthFactor = (n2) => 0.875;
                }

                // Each minor height is computed as step2 × colMinor rather than by repeated
                // addition, so colMinor always matches the tick index tested below.
                int colMinor = 1;
                for (double height2 = step2; height2 <= node.Height; height2 = step2 * (++colMinor)) {
                    if (!localIsBigTick(colMinor)) {
                        // The tick runs from legend x + tickLength to 40 px right of the legend,
                        // so factor 0.5 gives a 20 px tick and 0.875 gives a 5 px tick.
                        int tickLength = (int)((paddingLeft - 10) * localTickLengthFactor(colMinor));
                        var y_scaled = localScaleHsToH1(scale * height2);
                        // Below a height of 1 the step is 1 and step2 is 0.1, so the fifth minor
                        // tick sits at 0.5 and is labelled.
                        if (node.Height < 1 && colMinor % 5 == 0) {
                            _graphics.DrawString("0.5" + _projectUnit, Brushes.Black, xposHeightLegend, y_scaled, format);
                        }

                        if (!(y_scaled < manHoleWallInner.Top) && !(y_scaled > manHoleWallInner.Bottom)) { // falls tatsächlich auf der Wandn
                            _graphics.DrawLine(pen, xposHeightLegend + tickLength, y_scaled, xposLine, y_scaled);
                        }
                    }
                }
            }

            //draw o'clock axis
            _graphics.DrawLine(pen,
                    manHoleWallOuter.Left - 5,
                    manHoleWallOuter.Bottom + 20,
                    manHoleWallOuter.Right + 5,
                    manHoleWallOuter.Bottom + 20);


            // The inner width is split into four quarters for the ticks 6, 9, 12, 3 and 6,
            // matching ClockPosition2ClockPosX.
            double xposGap = manHoleWallInner.Width / 4.0;
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Near;
            double yshift = manHoleWallOuter.Bottom + 25;
            // Labels sit 25 px below the outer wall and each tick line runs up from there to 5 px
            // below the wall.
            Action<string, double> localDrawClockAxeTick = (numberStr, xpos) => {
                _graphics.DrawString(numberStr, Brushes.Black, xpos, yshift, format);
                _graphics.DrawLine(pen, xpos, yshift, xpos, manHoleWallOuter.Bottom + 5);
            };
            // Clock 6 is labelled at both ends because the unrolled wall starts and ends there.
            localDrawClockAxeTick("6", manHoleWallInner.Left);
            localDrawClockAxeTick("9", manHoleWallInner.Left + xposGap);
            localDrawClockAxeTick("12", manHoleWallInner.Left + (xposGap * 2));
            localDrawClockAxeTick("3", manHoleWallInner.Left + (xposGap * 3));
            localDrawClockAxeTick("6", manHoleWallInner.Right);
        }
        #endregion

        #region DrawManholeTopView

        /// <summary>
        /// Draws the plan view: the manhole shape with pipe stubs, an optional north arrow, and a
        /// clock cross that rotates when the node is shown north-up.
        /// </summary>
        private void DrawManholeTopView(Node node, int startX, int startY, int width, int height) {
            var pen = Pens.Black;
            int boxSize = Math.Min(width, height);
            // With a 400 px box the outline's longer side gets 340 px.
            int boxSizeOuterRect = boxSize - _boxSizeOuterRectDiff;
            // Keeps the node's width-to-height ratio while fitting the longer side to the outline
            // size.
            Size normalizedManholeSize = NormalizedManholeSize(node, boxSizeOuterRect);

            int centerX = startX + width / 2;
            int centerY = startY + height / 2;
            var outerRect = new Rectangle(centerX - normalizedManholeSize.Width / 2, centerY - normalizedManholeSize.Height / 2, normalizedManholeSize.Width, normalizedManholeSize.Height);
            // The cross arms are a sixth of the shorter outline side minus 20, e.g. 170 px gives
            // 25 px arms.
            int clockFaceRadius = Math.Min(outerRect.Width, outerRect.Height) - 20;
            // Despite its name, clockFaceRadius is only used through this length and to size the
            // north arrow.
            int clockFaceLen = clockFaceRadius / 6;

            var localAntialiasMode = _graphics.SetAntiAliasMode(true);
            DrawShapeSpecific(node, centerX, centerY, boxSize, outerRect, pen);
            _graphics.SetAntiAliasMode(localAntialiasMode);

            PointF m = new PointF(centerX, centerY);
            var format = new StringFormat();

            // Clock offset in degrees applied to the cross; it stays 0 unless the node has a north
            // direction and is drawn north-up.
            int northUp_offsetClock = 0;
            if (node.NorthDirection != null) {
                DrawNorthDirection((node.NorthUp ? 0 : (int)node.NorthDirection), centerX, centerY, (int)(clockFaceRadius / 7));
                if (node.NorthUp) {
                    // Each clock hour is 30 degrees, so north-up with NorthDirection 2 rotates the
                    // cross by −60 degrees.
                    northUp_offsetClock = -((int)node.NorthDirection) * 30;
                }
            }

            // At 0 degrees cos is 1 and sin 0, so the first line below is horizontal (9 to 3) and
            // the second vertical (12 to 6).
            double cosPhi = Math.Cos(Math.PI * northUp_offsetClock / 180);
            double sinPhi = Math.Sin(Math.PI * northUp_offsetClock / 180);
            double dxSin = cosPhi * clockFaceLen;
            double dySin = sinPhi * clockFaceLen;
            double dxClockNumber = cosPhi * (clockFaceLen + 10);
            double dyClockNumber = sinPhi * (clockFaceLen + 10);
            // The second line swaps the sine and cosine terms, which keeps it perpendicular to the
            // first at any angle.
            _graphics.DrawLine(pen, centerX - dxSin, centerY - dySin, centerX + dxSin, centerY + dySin);
            _graphics.DrawLine(pen, centerX + dySin, centerY - dxSin, centerX - dySin, centerY + dxSin);
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // The labels sit 10 px beyond the arms, on the same rotated axes; with no rotation 12
            // is above the centre and 3 to its right.
            _graphics.DrawString("12", Brushes.Black, (centerX + dyClockNumber), centerY - dxClockNumber, format);
            _graphics.DrawString("6", Brushes.Black, (centerX - dyClockNumber), (centerY + dxClockNumber), format);
            _graphics.DrawString("3", Brushes.Black, (centerX + dxClockNumber), (centerY + dyClockNumber), format);
            _graphics.DrawString("9", Brushes.Black, (centerX - dxClockNumber), (centerY - dyClockNumber), format);
        }

        /// <summary>
        /// Scales the node's size so its longer side equals boxSize: width 2 and height 1 in a 340
        /// px box give 340x170.
        /// </summary>
        private Size NormalizedManholeSize(Node node, int boxSize) {
            // A zero width is treated as 1 and a zero height copies the width, so missing
            // dimensions produce a square.
            double width = node.WidthSize == 0 ? 1 : node.WidthSize;
            double height = node.HeightSize == 0 ? width : node.HeightSize;
            double maxWidthHeight = Math.Max(height, width);
            
            if (maxWidthHeight == 0) {
                return new Size(boxSize, boxSize);
            }
            
            int widthSizePx = (int)((width) * boxSize / maxWidthHeight);
            int heightSizePx = (int)((height) * boxSize / maxWidthHeight);

            return new Size(widthSizePx, heightSizePx);
        }

        /// <summary>
        /// Only circle, oval, rectangle and square nodes are drawn; any other shape leaves the top
        /// view without outline or pipe stubs.
        /// </summary>
        private void DrawShapeSpecific(Node node, int centerX, int centerY, int boxSize, Rectangle outerRect, Pen penBorder) {
            switch (node.Shape) {
                case Node.NodeShape.Circle:
                case Node.NodeShape.Oval:
                    DrawShapeSpecificForOval(node, centerX, centerY, boxSize, outerRect, penBorder);
                    break;
                case Node.NodeShape.Rectangle:
                case Node.NodeShape.Square:
                    DrawShapeSpecificForRectangle(node, centerX, centerY, boxSize, outerRect, penBorder);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Pipe stubs are drawn first from the centre outward and the ellipse is then filled white
        /// over them, so only the parts outside the outline stay visible.
        /// </summary>
        private void DrawShapeSpecificForOval(Node node, int centerX, int centerY, int boxSize, Rectangle outerRect, Pen penBorder) {
            int longSideClockRotation = GetLongSideClockRotation(node);
            var rotationDegrees = longSideClockRotation * 30f;
            DrawManholeTopInOutLets(node, centerX, centerY, boxSize, outerRect, longSideClockRotation);

            // The outline is rotated by the long-side rotation in 30 degree steps about the
            // centre; the pipes were drawn before this with their own transform.
            _graphics.RotateGraphics(centerX, centerY, rotationDegrees);
            // Two ellipses 10 px apart form a wall; the highlight region is registered while the
            // rotation is active.
            _graphics.FillEllipse(Brushes.White, outerRect);
            _graphics.DrawEllipse(penBorder, outerRect);
            _graphics.DrawEllipse(penBorder, outerRect.X + 10, outerRect.Y + 10, outerRect.Width - 20, outerRect.Height - 20);
            _graphics.AddHighLightRegion(new WCHighLightRegionOval(outerRect, null, null));
            _graphics.ClearGraphicsRotation();
        }

        /// <summary>
        /// Works like the oval case, but the outline is a rectangle at 80 percent of the outer size
        /// centred on the node.
        /// </summary>
        private void DrawShapeSpecificForRectangle(Node node, int centerX, int centerY, int boxSize, Rectangle outerRect, Pen penBorder) {
            int longSideClockRotation = GetLongSideClockRotation(node);
            var rotationDegrees = longSideClockRotation * 30f;
            DrawManholeTopInOutLets(node, centerX, centerY, boxSize, outerRect, longSideClockRotation);

            _graphics.RotateGraphics(centerX, centerY, rotationDegrees);
            // With a 340x170 outer rectangle this gives half-sizes 136 and 68, so a 272x136
            // rectangle.
            int innerWidth = (int)(outerRect.Width * 0.4);
            int innerHeight = (int)(outerRect.Height * 0.4);
            outerRect = new Rectangle(centerX - innerWidth, centerY - innerHeight, innerWidth * 2, innerHeight * 2);
            _graphics.FillRectangle(Brushes.White, outerRect);
            _graphics.DrawRectangle(penBorder, outerRect);
            _graphics.DrawRectangle(penBorder, new Rectangle(outerRect.X + 10, outerRect.Y + 10, outerRect.Width - 20, outerRect.Height - 20));
            _graphics.AddHighLightRegion(new WCHighLightRegionRectangle(ref outerRect, null, null));
            _graphics.ClearGraphicsRotation();
        }

        /// <summary>
        /// Returns the outline rotation in clock hours: −3 turns wider-than-tall nodes a quarter
        /// turn, and a north-up node also subtracts its north direction.
        /// </summary>
        private int GetLongSideClockRotation(Node node) {
            // Example: LongSideRef 2 on a wider-than-tall node drawn without north-up gives (2 − 3
            // + 6) % 6 = 5, i.e. 150 degrees.
            int correction = node.WidthSize > node.HeightSize ? -3 : 0;
            correction += node.NorthUp ? ((int)(-node.NorthDirection ?? 0)) : 0;
            // C# remainder keeps the sign of the dividend, so a sum below −6 stays negative, e.g.
            // −7 gives −1, which rotates by −30 degrees.
            return ((node.LongSideRef + correction) + 6) % 6;
        }

        /// <summary>
        /// Each stub is a band from the centre to just beyond the outline, made of a gray band, a
        /// narrower white one and, for a known flow direction, a colored core with an arrow.
        /// </summary>
        private void DrawManholeTopInOutLets(Node node, int centerX, int centerY, int boxSize, Rectangle outerRect, int rotation) {
            int penWidthGrey = 13;
            // Integer division makes this 13 / 2 + 1 = 7 px of sideways shift per DualPipeShiftX
            // unit.
            double dualPipeShift = (penWidthGrey / 2) + 1;
            // Only each pen's width and color are used, to build filled polygons, so the band
            // widths are 13, 9 and 7 px.
            var penGrey = new Pen(Color.Gray, penWidthGrey);
            var penWhite = new Pen(Color.White, penWidthGrey - 4);
            var penBlue = new Pen(Color.SkyBlue, penWidthGrey - 6);
            var penRed = new Pen(Color.Tomato, penWidthGrey - 6);
            PointF pCenter = new PointF(centerX, centerY);
            foreach (Connection connection in _connections) {
                if (connection.ClockPosition >= 0) {
                    var transformFunc = GetTransformFunc(node, connection, pCenter, dualPipeShift, outerRect);
                    // The clock position is made relative to the rotated outline by removing the
                    // north offset and the outline rotation; +12 and % 12 keep ordinary cases in
                    // 0..12.
                    var relativeHeight = GetRelativeHeight(node.Shape, outerRect, boxSize, (connection.ClockPosition - (node.NorthUp ? node.NorthDirection ?? 0f : 0f) - rotation + 12) % 12);

                    // The start and end of the stub centre line on screen are kept for the
                    // clickable region.
                    PointF pTransformedCenter = transformFunc(new PointF(0, 0));
                    PointF pRotate = transformFunc(new PointF(0, relativeHeight));

                    // Fills a quadrilateral half the pen width to each side of the stub axis, from
                    // the centre out to relativeHeight.
                    Action<Pen> drawOutlet = (pen1) => {
                        double pipeWidthHalf = pen1.Width * 0.5f;
                        using (var brushPipe = new SolidBrush(pen1.Color)) {
                            _graphics.FillPolygon(brushPipe, new[] {
                                transformFunc(new PointF((float)-pipeWidthHalf, 0)),
                                transformFunc(new PointF((float)-pipeWidthHalf, relativeHeight)),
                                transformFunc(new PointF((float)pipeWidthHalf, relativeHeight)),
                                transformFunc(new PointF((float)pipeWidthHalf, 0))});
                        }
                    };
                    // Gray first and white on top leaves a 2 px gray edge on each side; with
                    // unknown flow no core is drawn and the centre stays white.
                    drawOutlet(penGrey);
                    drawOutlet(penWhite);

                    // FromNode puts the arrowhead at the outer end pointing away from the centre;
                    // ToNode puts it nearer the centre pointing inward.
                    switch (connection.FlowDirection) {
                        case FlowDirection.FromNode:
                            drawOutlet(penBlue);
                            // The shaft runs from 8 to 16 px inside the stub end and the head's
                            // tip sits 3 px inside it.
                            _graphics.DrawLine(Pens.Black, transformFunc(new PointF(0, relativeHeight - 8)), transformFunc(new PointF(0, relativeHeight - 16)));
                            _graphics.FillPolygon(Brushes.Black, new[] {
                                transformFunc(new PointF(0, relativeHeight - 3)),
                                transformFunc(new PointF(2.5f, relativeHeight - 3 - 6)),
                                transformFunc(new PointF(-2.5f, relativeHeight - 3 - 6))});
                            break;
                        case FlowDirection.ToNode:
                            drawOutlet(penRed);
                            // Here the shaft runs from 3 to 11 px inside the stub end and the tip
                            // sits 16 px inside it, so the arrow points toward the centre.
                            _graphics.DrawLine(Pens.Black, transformFunc(new PointF(0, relativeHeight - 3)), transformFunc(new PointF(0, relativeHeight - 11)));
                            _graphics.FillPolygon(Brushes.Black, new[] {
                                transformFunc(new PointF(0, relativeHeight - 16)),
                                transformFunc(new PointF(-2.5f, (relativeHeight - 16) + 6)),
                                transformFunc(new PointF(2.5f, (relativeHeight - 16) + 6))});
                            break;
                    }

                    //Build Clickable PipeArea
                    GetHighlightRegionForManhole(connection, pTransformedCenter, pRotate, penWidthGrey);

                }
            }
            // The four pens are created per call, so they are disposed here.
            penGrey.Dispose();
            penWhite.Dispose();
            penBlue.Dispose();
            penRed.Dispose();
        }

        /// <summary>
        /// Returns the stub length as the polar radius of an ellipse enlarged by the 60 px margin,
        /// r = 1/√(cos²θ/a² + sin²θ/b²), so stubs end about 30 px outside the outline.
        /// </summary>
        private int GetRelativeHeight(Node.NodeShape nodeShape, Rectangle outerRect, int boxSize, double clockPosition) {
            switch (nodeShape) {
                case Node.NodeShape.Circle:
                case Node.NodeShape.Oval:
                case Node.NodeShape.Rectangle:
                case Node.NodeShape.Square:
                    // Adding 3 hours turns clock angles into math angles measured from the x axis:
                    // clock 3 gives 180 degrees and r = a; clock 12 gives 450 degrees and r = b.
                    double angleRadian = ClockPositionToAngle(clockPosition + 3);
                    // For a 340x170 outer rectangle a = 200 and b = 115.
                    int a = (outerRect.Width + _boxSizeOuterRectDiff) / 2;
                    int b = (outerRect.Height + _boxSizeOuterRectDiff) / 2;
                    // The division and root use doubles and the result is truncated to whole
                    // pixels.
                    return (int)(1 / Math.Sqrt(Math.Pow(Math.Cos(angleRadian), 2) / Math.Pow(a, 2) + Math.Pow(Math.Sin(angleRadian), 2) / Math.Pow(b, 2)));
                default:
                    return boxSize / 2;
            }
        }

        /// <summary>
        /// Makes the whole stub clickable as a 2D cylinder from the centre to its end, with half
        /// the gray band width as radius.
        /// </summary>
        private void GetHighlightRegionForManhole(Connection connection, PointF pTransformedCenter, PointF pRotate, int pipeWidth) {
            if (connection.Section != null && ShowSelectedSection != null) {
                string tooltip = Translation.Tip(CLASS_NAME
                                                , "GetManholeSymbolFrontViewWithInOutLets_ConSection", "Click to open connection '{0}'"
                                                , connection.Section.Name);
                WCHighLightRegionCylinder2D highLightCylinder2D = new WCHighLightRegionCylinder2D(ref pTransformedCenter
                                                , ref pRotate, pipeWidth / 2, connection.Section.Key, tooltip);
                highLightCylinder2D.OnClick = () => ShowSelectedSection(connection.Section.Key);
                _graphics.AddHighLightRegion(highLightCylinder2D);
            }
        }
        private void GetHighlightRegionForManhole(Connection connection, Rectangle rect) {
            if (connection.Section != null && ShowSelectedSection != null) {

                string tooltip = Translation.Tip(CLASS_NAME
                                            , "GetManholeSymbolFrontViewWithInOutLets_ConSection", "Click to open connection '{0}'"
                                            , connection.Section.Name);
                WCHighLightRegionRectangle highLightRegion = new WCHighLightRegionRectangle(ref rect, connection.Section.Key, tooltip);
                highLightRegion.OnClick = () => ShowSelectedSection(connection.Section.Key);
                _graphics.AddHighLightRegion(highLightRegion);
            }
        }


        /// <summary>
        /// Every node shape uses the circle transform.
        /// </summary>
        private Func<PointF, PointF> GetTransformFunc(Node node, Connection connection, PointF pCenter, double dualPipeShift, Rectangle outerRect) {
            return GetTransformFuncForCircle(connection, pCenter, dualPipeShift, outerRect);
        }
        /// <summary>
        /// Builds a map from stub-local coordinates, where x runs across the pipe and y outward, to
        /// screen points around the centre.
        /// </summary>
        private Func<PointF, PointF> GetTransformFuncForCircle(Connection connection, PointF pCenter, double dualPipeShift, Rectangle outerRect) {
            // The angle removes the north-up offset, clock hours × 30 degrees, so the stub points
            // in the connection's real direction.
            double correctionRad = ClockPositionToAngle((connection.ClockPosition - (connection.Node.NorthUp ? connection.Node.NorthDirection ?? 0f : 0f) + 12) % 12);
            double sinA = Math.Sin(correctionRad);
            double cosA = Math.Cos(correctionRad);
            // A local point (0, y) maps to (cx + sin θ·y, cy − cos θ·y): clock 12 points up and
            // clock 3 points right; x picks up DualPipeShiftX × 7 px before rotation so twin pipes
            // lie side by side.
            return (p) => new PointF((float)(pCenter.X + cosA * (p.X + (connection.DualPipeShiftX * dualPipeShift)) + sinA * p.Y),
                (float)(pCenter.Y - (-sinA * (p.X + (connection.DualPipeShiftX * dualPipeShift)) + cosA * p.Y)));
        }
        private Func<PointF, PointF> GetTransformFuncForSquare(Connection connection, PointF pCenter, double dualPipeShift, Rectangle outerRect) {
            int radiusOuter = (outerRect.Width - _boxSizeOuterRectDiff);
            double degreeToRadianCorrectionFactor = Math.PI / 180;
            double translation = 0;
            double correctionRad;
            if (connection.ClockPosition == 1.5 || connection.ClockPosition == 4.5 || connection.ClockPosition == 7.5 || connection.ClockPosition == 10.5) {
                correctionRad = (((Math.Floor(connection.ClockPosition / 3) * 90) + 45) * degreeToRadianCorrectionFactor);
            } else {
                correctionRad = (Math.Floor((connection.ClockPosition + 1.5) / 3) * 90) * degreeToRadianCorrectionFactor;
                float clockAngle = (connection.ClockPosition) % 3;
                double translationAngleCorrected = clockAngle > 1.5 ? (clockAngle - 3) * 30 * degreeToRadianCorrectionFactor : (clockAngle) * 30 * degreeToRadianCorrectionFactor;
                translation = Math.Tan(translationAngleCorrected) * radiusOuter / 2;
            }
            double sinA = Math.Sin(correctionRad);
            double cosA = Math.Cos(correctionRad);
            return (pLocal) => new PointF((float)(pCenter.X + cosA * (pLocal.X + (translation + (connection.DualPipeShiftX * dualPipeShift))) + sinA * pLocal.Y),
                (float)(pCenter.Y - (-sinA * (pLocal.X + (translation + (connection.DualPipeShiftX * dualPipeShift))) + cosA * pLocal.Y)));
        }

        private Func<PointF, PointF> GetTransformFuncForRectangle(Connection connection, PointF pCenter, double dualPipeShift, Rectangle outerRect) {
            double degreeToRadianCorrectionFactor = Math.PI / 180;
            double translation = 0;
            double correctionRad;
            if (connection.ClockPosition == 1.5 || connection.ClockPosition == 4.5 || connection.ClockPosition == 7.5 || connection.ClockPosition == 10.5) {
                correctionRad = (((Math.Floor(connection.ClockPosition / 3) * 90) + 45) * degreeToRadianCorrectionFactor);
            } else {
                correctionRad = (Math.Floor((connection.ClockPosition + 1.5) / 3) * 90) * degreeToRadianCorrectionFactor;
                float clockAngle = (connection.ClockPosition) % 3;
                double translationAngleCorrected = clockAngle > 1.5 ? (clockAngle - 3) * 30 * degreeToRadianCorrectionFactor : (clockAngle) * 30 * degreeToRadianCorrectionFactor;
                int radiusOuter = (connection.ClockPosition + 1.5) % 6 > 3 ? outerRect.Height / 2 : outerRect.Width / 2;
                translation = Math.Tan(translationAngleCorrected) * radiusOuter / 2;
            }
            double sinA = Math.Sin(correctionRad);
            double cosA = Math.Cos(correctionRad);
            return (pLocal) => new PointF((float)(pCenter.X + cosA * (pLocal.X + (translation + (connection.DualPipeShiftX * dualPipeShift))) + sinA * pLocal.Y),
                (float)(pCenter.Y - (-sinA * (pLocal.X + (translation + (connection.DualPipeShiftX * dualPipeShift))) + cosA * pLocal.Y)));
        }

        /// <summary>
        /// Clock hours to radians at 30 degrees per hour: 3 gives π/2 and 12 gives 2π.
        /// </summary>
        private double ClockPositionToAngle(double clockPosition) => ((clockPosition * 30) * Math.PI) / 180;

        #endregion

        #region Basic Draw Methods

        /// <summary>
        /// Fills the rectangle a string would occupy, moving the point to the top-left corner
        /// according to the format's alignment; an empty measured size draws nothing.
        /// </summary>
        protected void DrawStringBackground(string s, Brush brush, double x, double y, StringFormat format) {
            SizeF sizeString = _graphics.MeasureString(s);
            if (sizeString.IsEmpty)
                return;

            // Only centred horizontal alignment shifts x; vertical centre and far alignment shift
            // y by half or all of the height.
            if (format.Alignment == StringAlignment.Center) {
                x -= sizeString.Width / 2;
            }
            if (format.LineAlignment == StringAlignment.Center) {
                y -= sizeString.Height / 2;
            }
            if (format.LineAlignment == StringAlignment.Far) {
                y -= sizeString.Height;
            }

            _graphics.FillRectangle(brush, new Rectangle((int)x, (int)y, (int)sizeString.Width, (int)sizeString.Height));
        }

        /// <summary>
        /// Draws an observation label, optionally over a cross marking the exact point.
        /// </summary>
        protected void DrawObsKey(string s, Brush brush, double x, double y, bool drawCross) {
            var yText = y;
            var format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // A 3 px wide white X of half-size 4 is drawn under a black X of half-size 3, giving a
            // light halo around the cross.
            if (drawCross) {
                int rCross = 3;
                int rQuare = rCross + 1;
                Pen pen = new Pen(Color.White, 3);
                // With a cross the text is moved 5 px up and anchored at its bottom, so it sits
                // above the cross instead of on it; without one it is centred on the point.
                yText -= rCross + 2;
                format.LineAlignment = StringAlignment.Far;
                int x1 = (int)x, y1 = (int)y;
                _graphics.DrawLine(pen, x1 - rQuare, y1 - rQuare, x1 + rQuare, y1 + rQuare);
                _graphics.DrawLine(pen, x1 - rQuare, y1 + rQuare, x1 + rQuare, y1 - rQuare);
                _graphics.DrawLine(Pens.Black, x1 - rCross, y1 - rCross, x1 + rCross, y1 + rCross);
                _graphics.DrawLine(Pens.Black, x1 - rCross, y1 + rCross, x1 + rCross, y1 - rCross);
            }
            _graphics.DrawStringWithOutline(s, brush, x, yText, format);
        }
        #endregion

        #region DrawManholeFrontView - Observations

        /// <summary>
        /// Plots observations on the unrolled wall: single points get a cross, clock ranges get a
        /// horizontal line with labels at both ends, and continuous defects are collected and drawn
        /// last.
        /// </summary>
        public void DrawManholeFrontObservations(Node node, Rectangle boundingRect) {
            // An illegal height or no observations draws nothing.
            if (IllegalHeight(node.Height) || (node.Observations?.Count ?? 0) == 0)
                return;

            // Continuous defects are only collected in the loop and are drawn after all the
            // others.
            List<NodeObservation> continuousDefects = new List<NodeObservation>();

            foreach (var observation in node.Observations) {
                // Observations without a depth or a first clock position are skipped.
                if (observation.Depth != null && observation.ClockPosition1 != null) {
                    string IndexedKamType;
                    // An OpCode whose first three characters (or fewer if shorter), in upper case,
                    // are DCG or DCA is skipped.
                    if (!string.IsNullOrEmpty(observation.OpCode) &&
                        ((IndexedKamType = observation.OpCode.ToUpperInvariant().Substring(0, observation.OpCode.Length > 3 ? 3 : observation.OpCode.Length)) == "DCG" ||
                         IndexedKamType == "DCA"))
                        continue;
                    // - Observations last erstellen um Gefällesprünge zu vermeiden
                    if (observation.IsContinuousDefect) {
                        continuousDefects.Add(observation);
                        continue;
                    }
                    bool drawCross = true;
                    // xStart is the pixel of the first clock position on the unrolled wall.
                    int xStart = DrawClockPos2DrawPosX(ref boundingRect, ClockPosition2ClockPosX((double)observation.ClockPosition1));
                    int xEnd = xStart;
                    // When ClockPosition2 is null, xEnd equals xStart and the observation is drawn
                    // as a single crossed point.
                    if (observation.ClockPosition2 != null) {
                        xEnd = DrawClockPos2DrawPosX(ref boundingRect, ClockPosition2ClockPosX((double)observation.ClockPosition2));
                        // Clock 6 would map to the left edge; as an end point it is moved to the
                        // right edge so ranges ending there run to the close of the wall.
                        if (observation.ClockPosition2 == 6)
                            xEnd = boundingRect.Right;
                        // A range from 12 to 12 is taken as the full circumference and spans the
                        // wall with 5 px insets.
                        if (observation.ClockPosition1 == 12) {
                            if (observation.ClockPosition2 == 12) {
                                xStart = boundingRect.Left + 5;
                                xEnd = boundingRect.Right - 5;
                            }
                        }
                    }
                    // Depth uses the observation zero-point flag, which can differ from the one
                    // used for inlets.
                    int y = Position2Pixels(node, ref boundingRect, (double)observation.Depth, _nodeObsZeroPointBottom);

                    Pen pen = Pens.Black;
                    string s = observation.SortOrder.ToString();
                    // A range ends with a label at each end and no cross.
                    if (xStart != xEnd) {
                        // An end left of the start wraps through clock 6: e.g. clock 3 to 9 starts
                        // at 9/12 of the width, runs to the right edge and resumes from the left
                        // edge to 3/12.
                        if (xEnd < xStart) {
                            _graphics.DrawLine(pen, xStart + 5, y, boundingRect.Right - 5, y);
                            _graphics.DrawLine(pen, boundingRect.Left + 5, y, xEnd - 5, y);
                        } else {
                            _graphics.DrawLine(pen, xStart + 5, y, xEnd - 5, y);
                        }
                        // drawCross is false from here, so the start label below is also drawn
                        // without a cross.
                        drawCross = false;
                        DrawObsKey(s, Brushes.Black, xEnd, y, drawCross);
                    }

                    // Every kept observation gets a label at its start, with a cross only for
                    // single points.
                    DrawObsKey(s, Brushes.Black, xStart, y, drawCross);
                }
            }
            // Drawn last, so their lines overlay the point observations.
            DrawContinuousDefects(continuousDefects, node, boundingRect);
        }

        /// <summary>
        /// Pairs start and end entries of each continuous defect and joins them with a line; a
        /// defect without its partner is drawn alone in red.
        /// </summary>
        private void DrawContinuousDefects(List<NodeObservation> continuousDefects, Node node, Rectangle boundingRect) {
            // Sorting uses NodeObservation's own ordering, which must put entries sharing a
            // ContinuousDefectNr next to each other for them to pair up.
            continuousDefects.Sort();
            // hier werden Beginn und Ende zusammengefasst falls an allen Variablen ablesbar
            while (continuousDefects.Count > 0) {
                // Each pass removes one or two entries, so the loop always ends.
                NodeObservation single = continuousDefects[0];
                // Only neighbours with equal ContinuousDefectNr pair up; a third entry with the
                // same number is drawn alone.
                if (continuousDefects.Count > 1 && continuousDefects[0].ContinuousDefectNr == continuousDefects[1].ContinuousDefectNr) {
                    NodeObservation next = continuousDefects[1];
                    // Unless isStartObs says otherwise, the later entry is taken as the start.
                    NodeObservation startObs = next, endObs = single;
                    if (single.isStartObs(next)) {
                        startObs = single;
                        endObs = next;
                    }
                    // Both entries of the pair are removed together.
                    DrawSingleDefect(startObs, endObs, node, boundingRect);
                    continuousDefects.RemoveRange(0, 2);
                    continue;
                }
                // An entry without a partner is drawn with no end, i.e. in red.
                DrawSingleDefect(single, null, node, boundingRect);
                continuousDefects.RemoveAt(0);
            }
        }

        //Änderung des Zustand ist beabsichtigt (um Relative Pixelposition zu speichern, andernfalls müssten die Pixelposition nocheinmal kalkuliert werden.)
        protected void DrawSingleDefect(
            NodeObservation startObs,
            NodeObservation endObs,
            Node node,
            Rectangle boundingRect) {
            // Writes pixel positions into the observations' X and Y, then draws the connecting
            // line and the labels, black for a pair and red for a lone start.
            Pen pen = Pens.Black;
            Brush s_brush = Brushes.Black;
            startObs.X = DrawClockPos2DrawPosX(ref boundingRect, ClockPosition2ClockPosX((double)startObs.ClockPosition1));
            // A null depth is treated as 0.
            startObs.Y = Position2Pixels(node, ref boundingRect, startObs.Depth ?? 0, _nodeObsZeroPointBottom);
            if (endObs == null) {
                s_brush = Brushes.Red;
            } else {
                endObs.X = DrawClockPos2DrawPosX(ref boundingRect, ClockPosition2ClockPosX((double)endObs.ClockPosition1));
                endObs.Y = Position2Pixels(node, ref boundingRect, endObs.Depth ?? 0, _nodeObsZeroPointBottom);
                // An end left of the start wraps around: the line runs to the right edge,
                // continues from the left edge, and keeps one slope over the combined distance.
                if (endObs.X < startObs.X) {
                    int rightDistance = boundingRect.Right - startObs.X;
                    int leftDistance = endObs.X - boundingRect.Left;
                    // Example: right distance 100, left distance 50 and a 30 px drop give a slope
                    // of 0.2, so the first segment drops 19 px before the edge and the second
                    // starts 9 px above the end.
                    double slope = (double)(endObs.Y - startObs.Y) / (rightDistance + leftDistance);
                    _graphics.DrawLine(pen, startObs.X, startObs.Y, boundingRect.Right - 5, startObs.Y + (int)((rightDistance - 5) * slope));
                    _graphics.DrawLine(pen, boundingRect.Left + 5, endObs.Y - (int)((leftDistance - 5) * slope), endObs.X, endObs.Y);
                } else {
                    // Without wrapping a single straight line joins start and end.
                    _graphics.DrawLine(pen, startObs.X, startObs.Y, endObs.X, endObs.Y);
                }
                DrawObsKey(endObs.SortOrder.ToString(), s_brush, endObs.X, endObs.Y, false);
            }
            // The start label is always drawn, and neither label gets a cross.
            DrawObsKey(startObs.SortOrder.ToString(), s_brush, startObs.X, startObs.Y, false);
        }
        #endregion

        #region DrawNodeImage

        /// <summary>
        /// Runs DrawManhole with the given options against a metafile canvas of the given size.
        /// </summary>
        public Metafile CreateNodeInspectionDrawingMetafile(
            Node graphNode,
            int width, int height,
            bool drawTopView,
            bool drawFrontView,
            bool nodeEntryZeroPoint,
            bool nodeObsZeroPoint) {

            return DrawToMetafile(width, height, () => DrawManhole(
                graphNode,
                drawTopView,
                drawFrontView,
                nodeEntryZeroPoint,
                nodeObsZeroPoint));
        }
        /// <summary>
        /// Runs DrawRegion against a metafile canvas of the given size.
        /// </summary>
        public Metafile CreateNodeInspectionRegionDrawingMetafile(Node graphNode, int width, int height) {

            return DrawToMetafile(width, height, () => DrawRegion(graphNode));
        }

        /// <summary>
        /// Draws into a fresh metafile, using it in place of _graphics only while drawing. A size below 1 falls
        /// back to 400x300.
        /// </summary>
        private Metafile DrawToMetafile(int width, int height, Action draw) {

            // Kept so the finally block can restore the caller's canvas.
            WCGraphics previousGraphics = _graphics;
            using (Stream s = new MemoryStream())
            using (var wg = new WCGraphicsMeta(s)) {
                wg.m_clientRectangle = new Rectangle(0, 0, width < 1 ? 400 : width, (height < 1 ? 300 : height));
                _graphics = wg;
                // draw() works through the _graphics field, so the swap above redirects all its
                // output into the metafile.
                try {
                    draw();
                    return wg.metafile;
                } finally {
                    // Runs even when drawing throws, so the instance never stays bound to the
                    // temporary canvas.
                    _graphics = previousGraphics;
                }
            }
        }

        /// <summary>
        /// When true, DrawManhole adds a rotate button in the top-left corner.
        /// </summary>
        public bool ShowRotateButtons { get; set; } = false;
        /// <summary>
        /// Called with 1 when the rotate button is clicked.
        /// </summary>
        public Action<int> UpdateCurrentInspectionLongSideRef;

        /// <summary>
        /// Draws a 32x32 rotate icon at the given point and registers it as a clickable button with
        /// a translated tooltip.
        /// </summary>
        private void DrawRotateButtons(int startX, int startY) {
            Bitmap b = TORLATIX.ValvaRia.GraphDrawing.Properties.Resources.icon_85_rotate_right;
            Rectangle rect = new Rectangle(startX, startY, 32, 32);
            WCHighLightButonImage highLightButonImage = new WCHighLightButonImage(b, ref rect, this, Translation.Tip(CLASS_NAME, "btnRotateRight", "Rotate right"));
            // Each click requests one rotation step through UpdateCurrentInspectionLongSideRef.
            highLightButonImage.OnClick = () => {
                UpdateCurrentInspectionLongSideRef(1);
            };
            _graphics.DrawImage(b, rect.X, rect.Y);
            _graphics.AddHighLightRegion(highLightButonImage);
        }

        /// <summary>
        /// Draws the north arrow bitmap in a 32x32 box at x = −32, y = 0 of the region view.
        /// </summary>
        private void DrawNorthArrowImage() {
            Bitmap b = Resources.North_Arrow;
            Rectangle rect = new Rectangle(-32, 0, 32, 32);
            _graphics.DrawImage(b, rect.X, rect.Y);
        }

        /// <summary>
        /// Draws a north arrow from the centre pointing to the given clock hour by rotating the
        /// canvas, drawing an upright arrow and undoing the rotation and anti-alias change.
        /// </summary>
        private void DrawNorthDirection(int clock, int centerX, int centerY, int arrowLength) {
            bool modeAA = _graphics.SetAntiAliasMode(true);
            // Each clock hour is 30 degrees, so clock 3 points the arrow to the right.
            float degrees = clock * 30;
            _graphics.RotateGraphics(centerX, centerY, degrees);
            Brush brush = Brushes.Black;
            Pen penThick = new Pen(brush, 4);
            // The head is a third of the length tall and reaches a fifth of it to each side; a 40
            // px arrow gets a 13 px tall head 8 px to each side, and the 4 px shaft stops 3 px
            // below the tip.
            int topY = centerY - arrowLength;
            int arrowHeadHeight = arrowLength / 3;
            int arrowHeadWidth = arrowLength / 5;
            _graphics.DrawLine(penThick, centerX, centerY, centerX, topY + 3);   // line
            _graphics.FillPolygon(brush, new Point[] { new Point(centerX, topY), new Point(centerX - arrowHeadWidth, topY + arrowHeadHeight), new Point(centerX + arrowHeadWidth, topY + arrowHeadHeight), new Point(centerX, topY) }); // arrowhead
            _graphics.ClearGraphicsRotation();
            _graphics.SetAntiAliasMode(modeAA);
        }

        #endregion

        #region Properties

        private Rectangle _DrawRectangle;
        private bool _nodeEntryZeroPointBottom;
        private bool _nodeObsZeroPointBottom;
        private string _projectUnit;

        #endregion

        #region Classes
        /// <summary>
        /// Layout defaults for the views; only the four paddings are read in this class.
        /// </summary>
        private class DrawSettings {
            public enum Align {
                Left, Center, Right
            }

            /// <summary>
            /// Starts with left alignment, a pipe width of 44 and 5 units of padding on every side.
            /// </summary>
            public DrawSettings() {
                AlignGraph = Align.Left;
                SectionStartsMiddleOfManhole = false;
                PipeWidth = 44;
                SectionStartAtPosition = 0;
                Padding(5);
            }
            public double SectionStartAtPosition { get; set; }
            public bool SectionStartsMiddleOfManhole { get; set; }

            public bool Landscape { get; set; }
            public double PaddingTop { get; set; }
            public double PaddingLeft { get; set; }
            public double PaddingRight { get; set; }
            public double PaddingBottom { get; set; }
            public Align AlignGraph { get; set; }
            public double PipeWidth { get; set; }

            /// <summary>
            /// Sets all four paddings to the same value.
            /// </summary>
            public void Padding(double value) {
                PaddingTop = value;
                PaddingLeft = value;
                PaddingBottom = value;
                PaddingRight = value;
            }
        }
        #endregion
    }
}
