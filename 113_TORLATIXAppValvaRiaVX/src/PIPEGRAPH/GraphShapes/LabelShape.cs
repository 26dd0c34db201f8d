/*
 * A text label placed beside a pipe drawing and joined to a point on the pipe's edge by a bent
 * leader line. Draw paints only that line, and drawLabel paints the text, so both calls are needed
 * for a full label. The static xPipeEdge and heightClientArea are shared by every label and are
 * read while drawing. Labels sort by their target height DistanceYpos, then by SortNr.
 */
using TORLATIX.Common_CS;
using TORLATIX.ValvaRia.GraphDrawing;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes
{
    public class LabelShape : TextShape, IComparable<LabelShape>
    {
        public static int xPipeEdge;
        public static int heightClientArea;

        public bool HasLabelLine = true;

        protected Point[] LabelLine;
        public int DistanceYpos;

        public bool HasOverlapWithNext;

        public int SortNr;

        public decimal Distance;

        public LabelShape()
        {

        }

        public LabelShape(int x, string text, Graphics g, Font font)
            : base(x, text, g, font)
        {
            useScrollOffset = true; // needed in order to move away from ruler
        }

        public override void Draw(Graphics g)
        {
            drawLabelLine(g);
        }

        public virtual void drawLabel(Graphics g, Font font)
        {
            base.Draw(g);
        }

        public void resetTop()
        {
            // Centers the label on its target height: DistanceYpos 200 and Height 20 give Top 190.
            Top = DistanceYpos - Height / 2;
        }

        public override WCHighLightRegion GetHighlightRegion()
        {
            // The rectangle is shifted down by scrollOffset, the same shift drawLabelLine adds to
            // the label's end of the line.
            Rectangle DistanceMarkerArea = new Rectangle(ShapeRectangle.X, ShapeRectangle.Y + scrollOffset,
               ShapeRectangle.Width, ShapeRectangle.Height);
            return new WCHighLightRegionRectangle(ref DistanceMarkerArea, this, ToolTip) { OnClick = Click };
        }

        private void drawLabelLine(Graphics g)
        {
            if (!HasLabelLine)
                return;

            LabelLine = new Point[4];

            // Only the label's end is shifted by scrollOffset, while the pipe end stays at the
            // unshifted DistanceYpos.
            int LabelEdge = Top + Height / 2 + scrollOffset;
            LabelLine[0] = new Point(xPipeEdge, DistanceYpos);
            LabelLine[1] = new Point(xPipeEdge + 15, DistanceYpos);
            // The line leaves the pipe flat for 15 pixels, slants to 15 pixels short of the label,
            // then runs flat into its left side.
            LabelLine[2] = new Point(Left - 15, LabelEdge);
            LabelLine[3] = new Point(Left, LabelEdge);
            // Gray, or orange for AI labels, when the label's middle lies above 0 or below
            // heightClientArea.
            Pen pen = (LabelEdge < 0) || (LabelEdge > heightClientArea) ? Pens.Gray : Pens.Black;
            if (isAI) pen = (LabelEdge < 0) || (LabelEdge > heightClientArea) ? Pens.Orange : Pens.DarkOrange;
            g.DrawLines(pen, LabelLine);
        }

        public int CompareTo(LabelShape other)
        {

            // Labels with equal DistanceYpos keep a fixed order through SortNr.
            int r = this.DistanceYpos.CompareTo(other.DistanceYpos);
            if (r != 0)
                return r;
            else
                return this.SortNr.CompareTo(other.SortNr);
        }

        public override string ToString()
        {
            return string.Join(" ", this.GetType().Name, this.Text, "Top:", this.Top, "overlap:", this.HasOverlapWithNext);
        }

    }
}
