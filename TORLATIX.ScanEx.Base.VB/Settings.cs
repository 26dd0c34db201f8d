using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;

namespace TORLATIX.ScanEx.Base.VB
{
    /// <summary>
    /// The print dialog's settings, kept as one ';'-separated line: three fields of the range and label filter
    /// (the label filter third), the paper format, the scale index, whether graphics are printed and the four margins
    /// in mm (left, right, top, bottom).
    /// </summary>
    public class clsPrintSettings
    {
        private readonly string[] m_fields;
        public string filterLabel;
        public string format;
        public int scaleIndex;
        public bool drawGraphics;
        public Margins margins;

        public clsPrintSettings(string settings)
        {
            m_fields = (settings ?? "").Split(';');
            Array.Resize(ref m_fields, Math.Max(m_fields.Length, 10));
            filterLabel = m_fields[2] ?? "";
            format = string.IsNullOrEmpty(m_fields[3]) ? "A4" : m_fields[3];
            int.TryParse(m_fields[4], out scaleIndex);
            bool.TryParse(m_fields[5], out drawGraphics);
            margins = new Margins(MmToInch100(m_fields[6]), MmToInch100(m_fields[7]), MmToInch100(m_fields[8]), MmToInch100(m_fields[9]));
        }

        private static int MmToInch100(string mm) => (int)Math.Round(Core.clsNum.ToDbl(mm) / 25.4 * 100.0);

        private static int Inch100ToMm(int inch100) => (int)Math.Round(inch100 * 25.4 / 100.0);

        public override string ToString()
        {
            return string.Join(";", m_fields[0], m_fields[1], filterLabel, format, scaleIndex.ToString(CultureInfo.InvariantCulture), drawGraphics.ToString(),
                Inch100ToMm(margins.Left), Inch100ToMm(margins.Right), Inch100ToMm(margins.Top), Inch100ToMm(margins.Bottom));
        }
    }

    /// <summary>
    /// What the scan analyser inserts for the joints and laterals it finds, kept as one ';'-separated line: insert
    /// joints, insert laterals, their labels, their pens (width, ARGB colour, dash style), their codes, their graphic
    /// types and the least probability (%) a lateral needs.
    /// </summary>
    public class clsAnalyserSettings
    {
        public bool bInsertJoints;
        public bool bInsertLaterals;
        public string sLabelJoint;
        public string sLabelLateral;
        public Pen oPenJoints;
        public Pen oPenLaterals;
        public string sCodeJoint;
        public string sCodeLateral;
        public enmGraphicTool eGraphicJoint;
        public enmGraphicTool eGraphicLateral;
        public int iMinLateralProbabilty;

        public clsAnalyserSettings(string settings)
        {
            string[] f = (settings ?? "").Split(';');
            Array.Resize(ref f, Math.Max(f.Length, 15));
            bool.TryParse(f[0], out bInsertJoints);
            bool.TryParse(f[1], out bInsertLaterals);
            sLabelJoint = f[2] ?? "";
            sLabelLateral = f[3] ?? "";
            oPenJoints = MakePen(f[4], f[5], f[6]);
            oPenLaterals = MakePen(f[7], f[8], f[9]);
            sCodeJoint = f[10] ?? "";
            sCodeLateral = f[11] ?? "";
            eGraphicJoint = modGlobal.String2GraphicTool(f[12]);
            eGraphicLateral = modGlobal.String2GraphicTool(f[13]);
            iMinLateralProbabilty = Core.clsNum.ToInt(f[14]);
        }

        private static Pen MakePen(string width, string argb, string dash)
        {
            var pen = new Pen(Color.FromArgb(Core.clsNum.ToInt(argb)), (float)Core.clsNum.ToDbl(width));
            pen.DashStyle = modGlobal.String2DashStyle(dash);
            return pen;
        }

        private static string PenString(Pen p) => p.Width.ToString(CultureInfo.InvariantCulture) + ";" + p.Color.ToArgb() + ";" + p.DashStyle;

        public override string ToString()
        {
            return string.Join(";", bInsertJoints, bInsertLaterals, sLabelJoint, sLabelLateral, PenString(oPenJoints), PenString(oPenLaterals),
                sCodeJoint, sCodeLateral, modGlobal.GraphicTool2String(eGraphicJoint), modGlobal.GraphicTool2String(eGraphicLateral), iMinLateralProbabilty);
        }
    }

    /// <summary>A joint or lateral the scan analyser found: where (distance, unfold, size in mm) and how likely (%).</summary>
    public struct sAnalyserObject
    {
        public enmAnalyserObjType eType;
        public int iIndexOfType;
        public int iDistMM;
        public int iUnfoldMM;
        public int iWidthMM;
        public int iHeightMM;
        public int iProbability;
    }

    /// <summary>A marker of the video index: the index of the video point it stands at and the marker's number.</summary>
    public struct sVideoMarker
    {
        public int iIndex;
        public int iMarker;

        public sVideoMarker(int index, int marker)
        {
            iIndex = index;
            iMarker = marker;
        }
    }

    /// <summary>A label of the section view: the height of its line on the pipe, the height of its text, the text and the line's pen.</summary>
    public class cSectLabel
    {
        public int yPipe;
        public int yLabel;
        public string sLabel;
        public Pen penLine;

        public cSectLabel(int yPipe, int yLabel, string label, Pen pen)
        {
            this.yPipe = yPipe;
            this.yLabel = yLabel;
            sLabel = label;
            penLine = pen;
        }
    }

    /// <summary>Orders section labels from top to bottom.</summary>
    public class clsSectLabelComparer : System.Collections.IComparer
    {
        public int Compare(object x, object y) => ((cSectLabel)x).yPipe.CompareTo(((cSectLabel)y).yPipe);
    }

    /// <summary>
    /// A window layout: its name, the places of the main window and of the overview, front, section, panorama and 3D
    /// windows, and which of these were open.
    /// </summary>
    public class clsWndLayout
    {
        public string Name;
        public Rectangle main;
        public Rectangle overview;
        public Rectangle frontview;
        public Rectangle sectview;
        public Rectangle panoview;
        public Rectangle d3dview;
        public bool overviewWasOpen;
        public bool frontviewWasOpen;
        public bool sectviewWasOpen;
        public bool panoviewWasOpen;
        public bool d3dviewWasOpen;

        public clsWndLayout(string name)
        {
            Name = name;
        }

        public void WriteToFile(System.IO.StreamWriter sw) => sw.WriteLine(Name);
    }
}
