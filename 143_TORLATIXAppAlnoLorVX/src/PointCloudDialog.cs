/*
 * Plots the points of the given section and node entities as a 2D scatter and lets the user pick
 * and edit them. On load the geometry text of each entity is parsed into m_points, then
 * UpdateBoundingBox chooses the plotted axes from the radio buttons and measures the extent.
 * MapOnPoints is the shared loop: painting draws each projected point, mouse-up gathers those
 * under the cursor square, and UpdateBoundingBox visits them unprojected. Picked points are edited
 * in a PointEditDialog and changed ones are written back to the entities by key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.ValvaRia.MQData;
using devDept.Eyeshot;
using devDept.Geometry;

namespace TORLATIX.App.AlnoLor.VX
{
    using static PointCloudExtensions;

    public partial class PointCloudDialog : Form
    {
        Dictionary<Guid, WCEntity> m_entity;
        List<WCPoint> m_points = new List<WCPoint>();
        public BoundingBox boundingBox = new BoundingBox();
        /// <summary>
        /// Plot area from the last paint; mouse-up reuses it so picks match what was drawn.
        /// </summary>
        Rectangle drawRect;
        bool mouseDown;
        Rectangle mouseROI;

        /// <summary>
        /// Map a 3D point to the plot's horizontal and vertical values; UpdateBoundingBox sets
        /// them, and they are needed before any scaled MapOnPoints call.
        /// </summary>
        Func<Point3D, double> hCoord;
        Func<Point3D, double> vCoord;

        public PointCloudDialog(Dictionary<Guid, WCEntity> entities)
        {
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            m_entity = entities;

            if (!DesignMode)
            {
                // DoubleBuffered is protected on Panel, so it is set through reflection; the panel
                // repaints on every mouse move.
                typeof(Panel).InvokeMember("DoubleBuffered",
                    BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic,
                    null, drawPanel, new object[] { true });
            }
        }

        #region PaintingPoints those drawing methods calls each other (drawPanel_Resize)

        private void drawPanel_Paint(object sender, PaintEventArgs e)
        {
            var panel = sender as Panel;
            var g = e.Graphics;

            drawRect = panel.ClientRectangle;
            // Inset by 2 and shrink by 7 so a 3x3 square at the far edge stays inside: a 695x586
            // panel gives (2,2,688,579), and the rightmost square ends at x 692.
            drawRect.X += 2; drawRect.Y += 2;
            drawRect.Width -= 7; drawRect.Height -= 7;

            MapOnPoints(
                (point, x, y) =>
                {
                    g.FillRectangle(Brushes.Black, new Rectangle((int)x, (int)y, 3, 3));
                },
                drawRect,
                (double x, double y) => { return true; });

            if (mouseDown)
            {
                g.DrawRectangle(Pens.Tomato, mouseROI);
            }
        }

        private void drawPanel_Resize(object sender, EventArgs e)
        {
            InvalidatePanel(sender);
        }

        private void drawPanel_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
            SetMouseROI(e);
            InvalidatePanel(sender);
        }

        private void drawPanel_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
            InvalidatePanel(sender);

            // Points whose projected pixel lies in the cursor square at release, in m_points
            // order.
            var points = new List<WCPoint_Bind>();
            MapOnPoints(
                (point, x, y) =>
                {
                    points.Add(new WCPoint_Bind(point));
                },
                drawRect,
                (double x, double y) => { return mouseROI.Contains((int)x, (int)y); });

            if (points.Count == 0)
            {
                return;
            }

            // Keeps the first 50 hits, so 80 hits drop entries 50 to 79.
            const int maxPoints = 50;
            if (points.Count > maxPoints)
            {
                points.RemoveRange(maxPoints, points.Count - maxPoints);
            }

            using (var dlg = new PointEditDialog())
            {
                dlg.DataSource = points;
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // update modified points
                foreach (var p in points)
                {
                    // Only rows whose setters ran are applied; the entity is found by the
                    // wrapper's Key and its Copy is given the edited point.
                    if (p.Modified)
                    {
                        var found = (m_entity[p.Key] as WCPoint);
                        found.Copy(p.GetWCPoint());
                    }
                }

                // UI update
                UpdateBoundingBox();
                InvalidatePanel(sender);
            }
        }

        private void drawPanel_MouseMove(object sender, MouseEventArgs e)
        {
            SetMouseROI(e);
            InvalidatePanel(sender);
        }

        private void drawPanel_MouseLeave(object sender, EventArgs e)
        {
            mouseDown = false;
            InvalidatePanel(sender);
        }

        private void SetMouseROI(MouseEventArgs e)
        {
            const int rad = 5;
            mouseROI = new Rectangle(e.X - rad, e.Y - rad, 2 * rad, 2 * rad);
        }

        private void InvalidatePanel(object sender)
        {
            (sender as Panel).Invalidate();
        }

        /// <summary>
        /// With xyTest null no projection is done: onPoint gets 0,0 for every point, which
        /// UpdateBoundingBox needs while the bounds are rebuilt. Otherwise values are scaled from
        /// the bounds into drawRect and the test filters on the pixel.
        /// </summary>
        private void MapOnPoints(Action<WCPoint, double, double> onPoint, Rectangle drawRect = new Rectangle(), Func<double, double, bool> xyTest = null)
        {
            double sxpr = 1, sypr = 1;
            if (xyTest != null)
            {
                // Pixels per unit; UpdateBoundingBox pads every axis to at least 1 unit so the
                // range is not zero. A width of 688 over 0..10 gives 68.8.
                sxpr = drawRect.Width / (hCoord(boundingBox.Max) - hCoord(boundingBox.Min));
                sypr = drawRect.Height / (vCoord(boundingBox.Max) - vCoord(boundingBox.Min));
            }

            foreach (var point in m_points)
            {
                var p = new Point3D(point.x, point.y, point.z);

                double xx = 0, yy = 0;
                if (xyTest != null)
                {
                    xx = (hCoord(p) - hCoord(boundingBox.Min)) * sxpr + drawRect.X;
                    // Flipped so larger values sit higher: with height 579, top 2 and range 0..10,
                    // value 10 maps to y 2 and 0 to y 581; horizontally 5 maps to 5*68.8+2 = 346.
                    yy = drawRect.Height - (vCoord(p) - vCoord(boundingBox.Min)) * sypr + drawRect.Y;

                    if (!xyTest(xx, yy))
                    {
                        continue;
                    }
                }

                onPoint(point, xx, yy);
            }
        }

        /// <summary>
        /// Points are extracted before the bounds are measured from them; this runs before the
        /// first paint, which needs hCoord and vCoord.
        /// </summary>
        private void PointCloudDialog_Load(object sender, EventArgs e)
        {
            ExtractPoints();
            UpdateBoundingBox();
        }

        #endregion

        #region Collecting point data from m_entity

        void ExtractPoints()
        {
            m_points.Clear();

            MapWKTOnEntities(UseWKT(PointsFromWKT));
        }

        /// <summary>
        /// Builds the bounds straight from the geometry text instead of m_points and reports
        /// whether any coordinate was found.
        /// </summary>
        public bool ExtractBoundingBox()
        {
            boundingBox.Reset();

            MapWKTOnEntities(UseWKT(BBoxFromWKT));

            return !boundingBox.isEmpty();
        }

        /// <summary>
        /// Each entity is tried as a section and as a node, other types skipped; the id, SEC= or
        /// NOD= plus the name, tags every point made from that text.
        /// </summary>
        private void MapWKTOnEntities(Action<string, string> action)
        {
            foreach (KeyValuePair<Guid, WCEntity> entry in m_entity)
            {
                WCSection wcSec = (entry.Value as WCSection);
                if (wcSec != null)
                {
                    action(wcSec.wkt, "SEC=" + wcSec.name);
                }

                WCNode wcNode = (entry.Value as WCNode);
                if (wcNode != null)
                {
                    action(wcNode.wkt, "NOD=" + wcNode.name);
                }
            }
        }

        /// <summary>
        /// Skips blank text, text WKT.Parse returns null for, and geometry flagged relative by its
        /// M_int.
        /// </summary>
        private Action<string, string> UseWKT(Action<WKT, string> action)
        {
            return (String wktStr, String id) =>
            {
                if (string.IsNullOrWhiteSpace(wktStr))
                {
                    return;
                }
                WKT wkt = WKT.Parse(wktStr);
                if (wkt == null)
                {
                    return;
                }

                if (WKT.isRelative(wkt.M_int))
                {
                    return;
                }
                action(wkt, id);
            };
        }

        /// <summary>
        /// Each Extend overload ignores null, so only the casts that succeed add points.
        /// </summary>
        void PointsFromWKT(WKT wkt, string objectKey)
        {           
            m_points.Extend(wkt as WKTPoint, objectKey);
            m_points.Extend(wkt as WKTLineString, objectKey);
            m_points.Extend(wkt as WKTPolygon, objectKey);
        }

        void BBoxFromWKT(WKT wkt, string objectKey)
        {
            boundingBox.Extend(wkt as WKTPoint);
            boundingBox.Extend(wkt as WKTLineString);
            boundingBox.Extend(wkt as WKTPolygon);
        }

        void PointsFromWKT(string wktStr, string objectKey)
        {
            if (string.IsNullOrWhiteSpace(wktStr))
            {
                return;
            }

            WKT wkt = WKT.Parse(wktStr);

            if (WKT.isRelative(wkt.M_int))
            {
                return;
            }

            m_points.Extend(wkt as WKTPoint, objectKey);
            m_points.Extend(wkt as WKTLineString, objectKey);
            m_points.Extend(wkt as WKTPolygon, objectKey);
        }
        #endregion
 
        void UpdateBoundingBox()
        {
            hCoord = (Point3D p) => { return p.X; };
            vCoord = (Point3D p) => { return p.Z; };

            if (radioBtnXY.Checked)
            {
                vCoord = (Point3D p) => { return p.Y; };
            }

            boundingBox.Reset();
            MapOnPoints(
                (point, x, y) =>
                {
                    boundingBox.Extend(point.x, point.y, point.z);
                });

            // With no points the sentinel bounds would remain, so they collapse to the origin.
            boundingBox.setOriginIfEmpty();

            // update label on the view
            lblHAxisMinMax.Text = boundingBoxMinMax(boundingBox, hCoord);
            lblVAxisMinMax.Text = boundingBoxMinMax(boundingBox, vCoord);

            // drawing held by given sizes on view, be sure to have minimum sizes
            if (boundingBox.Max.X - boundingBox.Min.X < 1) boundingBox.Max.X += 1;
            // An axis narrower than 1 unit gets Max raised by 1 so scaling never divides by zero:
            // all X at 3 makes Max.X 4. The labels above were set first and show the unpadded
            // extent.
            if (boundingBox.Max.Y - boundingBox.Min.Y < 1) boundingBox.Max.Y += 1;
            if (boundingBox.Max.Z - boundingBox.Min.Z < 1) boundingBox.Max.Z += 1;
        }

        /// <summary>
        /// Formats min, max and their difference to four decimals: 0 and 2.5 give "(0 - 2.5)
        /// Δ=2.5000".
        /// </summary>
        private string boundingBoxMinMax(BoundingBox boundingBox, Func<Point3D, double> getCoord)
        {
            return String.Format(
                "({0} - {1}) Δ={2:F4}",
                getCoord(boundingBox.Min),
                getCoord(boundingBox.Max),
                getCoord(boundingBox.Max) - getCoord(boundingBox.Min));
        }

        /// <summary>
        /// Only XY has this handler; CheckedChanged also fires on uncheck, so choosing XZ
        /// re-projects too.
        /// </summary>
        private void radioBtnXY_CheckedChanged(object sender, EventArgs e)
        {
            UpdateBoundingBox();
            drawPanel.Invalidate();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {

        }
    }
}
