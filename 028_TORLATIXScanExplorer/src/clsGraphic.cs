/*
 * Holds one measurement graphic placed on an inspection scan. The graphic keeps its geometry in
 * millimetre coordinates in the point array m_p. Slots 0 and 1 are the frame corners, 2 and 3 span
 * the label rectangle, 4 and 5 are handles placed at clock hours 9.5 and 3.5, and slots from iP1
 * onward are the shape's own points. A graphic is built either from a saved legend line split on
 * ';' or from user input, and CalcMinMax, SetCorners and CalcMeasure then keep its bounds, frame
 * and measures up to date. The draw methods also cache the handle rectangles that the point hit
 * tests read, so a point hit test only works after a draw. WriteToFile emits the NUM20 line format
 * that the first constructor reads back, and static members hold the font, unit, layer list, pens
 * and last-used settings shared by all graphics.
 */
using System;
using VB = Microsoft.VisualBasic;
using Conversions = Microsoft.VisualBasic.CompilerServices.Conversions;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Drawing2D = System.Drawing.Drawing2D;
using Text = System.Drawing.Text;

using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Core;

namespace TORLATIX.ScanExplorer
{
	/// <summary>
	/// Graphic state lives in instance fields. Settings shared by all graphics live in the static
	/// fields declared further down, and they must be set before drawing, for example oGraphicFont
	/// and fFrameSizeFactor.
	/// </summary>
	internal class clsGraphic
	{
		/// <summary>
		/// Frame modes for a graphic. In free mode, SetCorners only widens corners 0 and 1 so they
		/// enclose the shape. Any other value makes SetCorners build a frame of fixed aspect around
		/// the shape's centre, using fFrameSizeFactor indexed by the enum's integer value. Top or
		/// Bottom chooses on which side of the frame the label strip (points 2 and 3) is placed.
		/// </summary>
		internal enum eFrameSize
		{
			free = 0,
			fix4To3Top,
			fix4To3Bottom,
			fix3To2Top,
			fix3To2Bottom,
			fix5To4Top,
			fix5To4Bottom
		}

		private int m_iId;
		private enmGraphicTool m_eType;

		private Pen m_oPenLine;
		private string m_sLabel;
		private string m_sOpCode;
		private bool m_bIsLateral;
		private bool m_bIsInValvaRia;
		private bool m_bShowMeasureSS;
		private bool m_bShowMeasureFV;
		private bool m_bMeasureAsDiameter;

		private eFrameSize m_enmFrameSize;
		private int m_iFVOffsetMM;

		private string m_sLayer;
		private enmDrawingMode m_enmDrawingMode;

		/// <summary>
		/// Slot layout: 0 and 1 are frame corners, 2 and 3 are label corners, 4 and 5 are handles
		/// at 9.5 and 3.5 clock hours, and iP1 onward are shape points. Several loops skip 4 and 5
		/// when computing bounds or shifting unfold values.
		/// </summary>
		private sSSPos[] m_p;
		/// <summary>
		/// Screen rectangles of the handles, filled by DrawInSS only while the graphic is selected.
		/// PointIsHitInSS and GetMinMaxSS read them, so their values are those of the last selected
		/// draw.
		/// </summary>
		private Rectangle[] m_pSS;
		/// <summary>
		/// Screen rectangles of the handles in the projected view, written by DrawInFV and read by
		/// PointIsHitInFV from index 4 upward.
		/// </summary>
		private Rectangle[] m_pFV;
		/// <summary>
		/// Bounds over every point except 4 and 5 (X is DistMM, Y is UnfoldMM), recomputed by
		/// CalcMinMax.
		/// </summary>
		private Point m_min;
		private Point m_max;
		/// <summary>
		/// Bounds over the shape points only (index iP1 onward). Position, DistMM and SetCorners
		/// take their centre from these.
		/// </summary>
		private Point m_minP;
		private Point m_maxP;
		/// <summary>
		/// Pixel bounds of the projected shape, set by GetMinMaxFV during DrawInFV and used by the
		/// mouse overload of IsHitInFV. ZeroMinMaxPFV resets them.
		/// </summary>
		private Point m_minPFV;
		private Point m_maxPFV;
		private string m_valvariaId;

		private clsInspection m_oInsp;
		private Pen m_oPenLineSolid;
		private SolidBrush m_oBrushPoint;

		/// <summary>
		/// Fraction of maxUnfoldMM that a fixed frame spans. The property setter keeps it between
		/// 0.1 and 1.
		/// </summary>
		private float m_fFrameScaleFactor;

		private float m_fArea;
		private float m_fLength;
		/// <summary>
		/// Ratio value set by CalcMeasure for WaterLine, and for Rect and Area in FV drawing mode.
		/// MeasureNumber and MeasureString show it as a percentage.
		/// </summary>
		private float m_fRatio;

		private bool m_bIsSelected;

		private int m_iPic1;
		private int m_iPic2;

		/// <summary>
		/// Y offset of the second drawing pass that DrawInSS last performed. The SS and FV hit
		/// tests use it to also accept hits on the shifted copy.
		/// </summary>
		private int m_iShift2ndDrawY;
		#region Public Methods

		/// <summary>
		/// Defines the ValvaRiaID (ID of ValvaRia graphic defect mapped to ScanEx graphic)
		/// </summary>
		internal string ValvaRiaID
		{
			get
			{
				return m_valvariaId;
			}
			set
			{
				m_valvariaId = value;
			}
		}




		internal int Id
		{
			get
			{
				return m_iId;
			}
		}




		internal enmGraphicTool Type
		{
			get
			{
				return m_eType;
			}
		}




		internal string TypeString
		{
			get
			{
				// Converts with modGlobal.GraphicTool2String, the counterpart of
				// String2GraphicTool used by the legend constructor, so the saved type name
				// round-trips.
				return modGlobal.GraphicTool2String(m_eType);
			}
		}




		internal Pen PenLine
		{
			get
			{
				return m_oPenLine;
			}
			// Besides storing the pen, this derives a solid one-pixel copy that outlines handle
			// markers and sets the point brush to the same colour. Assigning the pen again is
			// therefore how a colour or dash change reaches the derived objects.
			set
			{
				m_oPenLine = value;

				m_oPenLine.DashCap = Drawing2D.DashCap.Round;
				m_oPenLine.EndCap = Drawing2D.LineCap.Round;
				m_oPenLine.LineJoin = Drawing2D.LineJoin.Round;

				// The clone keeps the colour but drops dashes and width, so endpoint markers stay
				// crisp even for thick dashed lines.
				m_oPenLineSolid = ((Pen)(m_oPenLine.Clone()));
				m_oPenLineSolid.DashStyle = Drawing2D.DashStyle.Solid;
				m_oPenLineSolid.Width = 1;

				m_oBrushPoint.Color = m_oPenLine.Color;
			}
		}




		internal string Label
		{
			get
			{
				return m_sLabel;
			}
			set
			{
				m_sLabel = value;
			}
		}

		/// <summary>
		/// Starting font for labels. DrawStringInRectangle copies it and only shrinks the copy, so
		/// label text is never drawn larger than this.
		/// </summary>
		internal static Font oGraphicFont;
		/// <summary>
		/// Unit used by MeasureString, by the video marker label and by ValvaRiaString to choose
		/// metres or feet.
		/// </summary>
		internal static clsUC.enmMeasureUnit eUnit;
		/// <summary>
		/// Layer names shared by all graphics. The Layer setter appends new names, and LayerExist
		/// searches this list.
		/// </summary>
		internal static ArrayList oLayers = new ArrayList();

		internal static Pen oPenSelect = new Pen(Color.White, 1);
		internal static Pen oPenSelect2 = new Pen(Color.White, 1);
		internal static Pen oPenWaterLine = new Pen(Color.Turquoise, 2);

		/// <summary>
		/// Next id for graphics created at runtime. Each non-legend constructor takes the current
		/// value and increments it. The legend constructor keeps the saved id and leaves this
		/// counter alone.
		/// </summary>
		internal static int iNextID = 0;

		/// <summary>
		/// Half size in pixels of a handle marker. iPW is the full size, so the default handles are
		/// 8 by 8 pixels centred on their point.
		/// </summary>
		internal static int iPR = 4; // point calc radius;
		internal static int iPW = iPR + iPR;

		/// <summary>
		/// Slots 0 to 5 of m_p are reserved for frame, label and handle points, so shape geometry
		/// starts here. Changing this shifts every index derived from it.
		/// </summary>
		internal static int iP1 = 6; // index of first point
		internal static int iMMAroundMinMax = 30;
		/// <summary>
		/// DrawInFV draws the label only when the graphic's first shape point is closer than this
		/// many mm to the viewer's position, or 200 mm more in back view.
		/// </summary>
		internal static int iLabelVisibilityMM = 400;

		/// <summary>
		/// Width-to-height factors indexed by the eFrameSize integer value. There is one slot per
		/// enum member, and SetCorners reads the slot for fixed frames.
		/// </summary>
		internal static float[] fFrameSizeFactor = new float[7];

		/// <summary>
		/// Last-used dialog settings, filled by LastPropertySettingsLoad and serialised by
		/// LastPropertySettingsToStr in the same field order.
		/// </summary>
		internal static string bLastLayer;
		internal static bool bLastShowMeasureInFV;
		internal static bool bLastShowMeasureInSS;
		internal static bool bLastMeasureAsDiameter;
		internal static bool bLastLinkToValvaRia;

		internal static bool bLastCopyPhoto1;
		internal static bool bLastCopyPhoto2;

		internal static bool bLastWidthGraphic1;
		internal static bool bLastWidthGraphic2;

		internal static int iLastSource1;
		internal static int iLastSource2;

		/// <summary>
		/// Copied into FrameScaleFactor by the interactive and video-marker constructors, so new
		/// graphics start with the last chosen frame size.
		/// </summary>
		internal static float fLastFrameScaleFactor;

		internal string Layer
		{
			get
			{
				return m_sLayer;
			}
			set
			{
				// An empty name becomes "Standard". Names compare case-sensitively through
				// LayerExist, so "pipe" and "Pipe" would be listed as two layers.
				m_sLayer = Conversions.ToString(VB.Interaction.IIf(Operators.CompareString(value, "", false) == 0, "Standard", value));
				if (!LayerExist(m_sLayer))
					oLayers.Add(m_sLayer);
			}
		}




		internal eFrameSize FrameSize
		{
			get
			{
				return m_enmFrameSize;
			}
			set
			{
				m_enmFrameSize = value;
			}
		}




		internal float FrameScaleFactor
		{
			get
			{
				return m_fFrameScaleFactor;
			}
			set
			{
				// Example: 1.5 is stored as 1, 0.05 as 0.1, and 0.5 unchanged.
				if (value > 1)
					m_fFrameScaleFactor = 1;
				else if (value < 0.1)
					m_fFrameScaleFactor = (float)0.1;
				else
					m_fFrameScaleFactor = value;
			}
		}




		internal string OpCode
		{
			get
			{
				return m_sOpCode;
			}
			set
			{
				m_sOpCode = value;
			}
		}




		internal bool IsLateral
		{
			get
			{
				return m_bIsLateral;
			}
			set
			{
				m_bIsLateral = value;
			}
		}




		internal sSSPos[] P
		{
			get
			{
				return m_p;
			} set { m_p = value; }
		}

		internal Rectangle[] pSS
		{
			get
			{
				return m_pSS;
			}
		}

		private int m_iSectYLabel;
		internal int SectYLabel
		{
			get
			{
				return m_iSectYLabel;
			}
			set
			{
				m_iSectYLabel = value;
			}
		}

		private int m_iSectY;
		internal int SectY
		{
			get
			{
				return m_iSectY;
			}
			set
			{
				m_iSectY = value;
			}
		}




		internal bool ShowMeasureSS
		{
			get
			{
				return m_bShowMeasureSS;
			}
			set
			{
				m_bShowMeasureSS = value;
			}
		}




		internal bool ShowMeasureFV
		{
			get
			{
				return m_bShowMeasureFV;
			}
			set
			{
				m_bShowMeasureFV = value;
			}
		}




		internal bool MeasureAsDiameter
		{
			get
			{
				return m_bMeasureAsDiameter;
			}
			set
			{
				m_bMeasureAsDiameter = value;
			}
		}




		internal string Measure
		{
			get
			{
				// Formats on every read from the cached m_fLength, m_fArea and m_fRatio, so
				// CalcMeasure must have run after the last geometry change.
				return MeasureString();
			}
		}




		internal sSSPos Position
		{
			get
			{
				// Centre of the shape-point bounds with integer division. For example, minP.X 1000
				// and maxP.X 1501 give DistMM 1250. Only DistMM and UnfoldMM are set here.
				sSSPos result = new sSSPos();
				result.DistMM = (m_minP.X + m_maxP.X) / 2;
				result.UnfoldMM = (m_minP.Y + m_maxP.Y) / 2;
				return result;
			}
		}




		internal int DistMM
		{
			get
			{
				int result = 0;
				// SS drawings report their horizontal centre, FV drawings the lowest shape
				// distance, and any other mode 0.
				if (m_enmDrawingMode == enmDrawingMode.SSDrawingMode)
					result = (m_minP.X + m_maxP.X) / 2;
				else if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode)
					result = m_minP.X;
				return result;
			}
		}




		internal sSSPos MinPos
		{
			get
			{
				sSSPos result = new sSSPos();
				result.DistMM = m_minP.X;
				result.UnfoldMM = m_minP.Y;
				return result;
			}
		}




		internal sSSPos MaxPos
		{
			get
			{
				sSSPos result = new sSSPos();
				result.DistMM = m_maxP.X;
				result.UnfoldMM = m_maxP.Y;
				return result;
			}
		}




		/// <summary>
		/// The IndexerName attribute exposes this indexer as PositionString to other .NET
		/// languages. With inverted distance display, MaxDistMM minus OffsetDistMM is passed to
		/// GetString, otherwise 0.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("PositionString")]
		internal string this[clsUC.enmMeasureUnit unit]
		{
			get
			{
				int iMaxDist = 0;
				if (m_oInsp.ShowDistInverted)
				{
					iMaxDist = m_oInsp.MaxDistMM - m_oInsp.OffsetDistMM;
				}
				return Position.GetString(unit == clsUC.enmMeasureUnit.SIUnit, iMaxDist);
			}
		}




		internal Point Min
		{
			get
			{
				return m_min;
			}
		}




		internal Point Max
		{
			get
			{
				return m_max;
			}
		}




		internal Point MinP
		{
			get
			{
				return m_minP;
			}
		}




		internal Point MaxP
		{
			get
			{
				return m_maxP;
			}
		}




		internal double Length
		{
			get
			{
				return m_fLength;
			}
		}




		internal double Area
		{
			get
			{
				return m_fArea;
			}
		}




		internal double DistanceM
		{
			get
			{
				// Converts the centre distance from mm to metres, e.g. 1250 mm gives 1.25.
				return Position.DistMM * 0.001;
			}
		}




		internal double DistanceMM
		{
			get
			{
				return Position.DistMM;
			}
		}




		internal double HourH
		{
			get
			{
				// Folds values above 12 back by 12, e.g. 14.5 becomes 2.5. A value of exactly 12
				// is kept.
				double result = Position.ClockH;
				if (result > 12)
					result -= 12;
				return result;
			}
		}




		internal bool IsSelected
		{
			get
			{
				return m_bIsSelected;
			}
			set
			{
				m_bIsSelected = value;
			}
		}




		internal bool IsInValvaRia
		{
			get
			{
				return m_bIsInValvaRia;
			}
			set
			{
				m_bIsInValvaRia = value;
			}
		}




		internal int Pic1
		{
			get
			{
				return m_iPic1;
			}
			set
			{
				m_iPic1 = value;
			}
		}




		internal int Pic2
		{
			get
			{
				return m_iPic2;
			}
			set
			{
				m_iPic2 = value;
			}
		}




		internal enmDrawingMode enmDrawingMode
		{
			get
			{
				return m_enmDrawingMode;
			}
			set
			{
				m_enmDrawingMode = value;
			}
		}




		internal int FVOffsetMM
		{
			get
			{
				return m_iFVOffsetMM;
			}
			set
			{
				m_iFVOffsetMM = value;
			}
		}

		/// <summary>
		/// Describes the field order of a saved graphic line. WriteToFile writes the fields in this
		/// order and the legend constructor reads them by index.
		/// </summary>
		internal static string sGraphicLegend = "#GRAPHIC=ID;Type;R;G;B;Width;DashStyle;Label;OpCode;FLAGS=IsLateral,IsInValvaRia,ShowMeasureSS,ShowMeasureFV,MeasureAsDiameter,FrameSize,FVOffsetMM;layer;Pic1;Pic2;enmDrawingMode;ValvaRiaVX ID;NUMP20=NumPoints;Points(distMM;clockH;radiusMM);";

		/// <summary>
		/// Parses one saved graphic whose fields are already split on ';'. sa[0] must be the bare
		/// integer id. Fields 9 to 12 have a newer FLAGS layout and an older plain-boolean layout.
		/// Points follow after a NUM20, NUMP or NUM tag, or with no tag at all. Unknown text in a
		/// number field is handled by the clsNum and Conversions helpers, not here.
		/// </summary>
		internal clsGraphic(clsInspection insp, String[] sa) // from legend-string
		{
			int i;
			int j;

			// Defaults are set first, so fields that the chosen format does not carry keep
			// sensible values.
			m_oPenLine = new Pen(Color.White);
			m_sLabel = "";
			m_sOpCode = "";
			m_iFVOffsetMM = 0;
			m_sLayer = "Standard";
			m_valvariaId = "";
			m_oPenLineSolid = new Pen(Color.White);
			m_oBrushPoint = new SolidBrush(Color.White);
			m_iPic1 = 0;
			m_iPic2 = 0;
			m_iShift2ndDrawY = 0;

			m_oInsp = insp;
			// The saved id is used as is. iNextID is not advanced, so the caller has to keep new
			// ids from colliding with loaded ones.
			m_iId = Conversions.ToInteger(sa[0]);

			m_eType = modGlobal.String2GraphicTool(sa[1]);
			// Colour comes from the decimal R, G and B fields 2 to 4, width from field 5, and dash
			// style from field 6.
			m_oPenLine.Color = Color.FromArgb(clsNum.ToInt(sa[2]), clsNum.ToInt(sa[3]), clsNum.ToInt(sa[4]));
			m_oPenLine.Width = clsNum.ToInt(sa[5]);
			m_oPenLine.DashStyle = modGlobal.String2DashStyle(sa[6]);
			// Reassigns the pen through the property so the solid marker pen and round caps are
			// derived from the values just read.
			PenLine = m_oPenLine;
			m_oBrushPoint.Color = m_oPenLine.Color;

			m_sLabel = sa[7];
			m_sOpCode = sa[8];
			j = 0;
			// Newer layout: one FLAGS= field whose comma list ends in frame size and FV offset.
			// The Length checks let lists with only five flags still load. Layer and the two
			// picture numbers follow in fields 10 to 12.
			if (sa[9].IndexOf("FLAGS=") >= 0) {
				string[] s = sa[9].Replace("FLAGS=", "").Split(',');
				m_bIsLateral = Conversions.ToBoolean(s[0]);
				m_bIsInValvaRia = Conversions.ToBoolean(s[1]);
				m_bShowMeasureSS = Conversions.ToBoolean(s[2]);
				m_bShowMeasureFV = Conversions.ToBoolean(s[3]);
				m_bMeasureAsDiameter = Conversions.ToBoolean(s[4]);
				m_enmFrameSize = eFrameSize.free;
				if (s.Length > 5)
					m_enmFrameSize = IntToFrameSize(Conversions.ToInteger(s[5]));
				if (s.Length > 6)
					m_iFVOffsetMM = Conversions.ToInteger(s[6]);
				Layer = sa[10];
				if (clsNum.IsNumeric(sa[11])) {
					m_iPic1 = clsNum.ToInt(sa[11]);
					// Picture numbers outside -4..4 reset to 0, e.g. a saved 7 becomes 0.
					// Non-numeric text also gives 0.
					if ((m_iPic1 < -4) | (m_iPic1 > 4))
						m_iPic1 = 0;
				} else
					m_iPic1 = 0;
				if (clsNum.IsNumeric(sa[12])) {
					m_iPic2 = clsNum.ToInt(sa[12]);
					if ((m_iPic2 < -4) | (m_iPic2 > 4))
						m_iPic2 = 0;
				} else
					m_iPic2 = 0;
			} else {
				// Older layout: four separate booleans in a different order (lateral, SS measure,
				// ValvaRia, FV measure). An empty FV field counts as False, and layer and frame
				// size take their defaults.
				m_bIsLateral = Conversions.ToBoolean(sa[9]);
				m_bShowMeasureSS = Conversions.ToBoolean(sa[10]);
				m_bIsInValvaRia = Conversions.ToBoolean(sa[11]);
				m_bShowMeasureFV = Conversions.ToBoolean(VB.Interaction.IIf(String.Compare(sa[12], "", false) == 0, "False", sa[12]));
				Layer = "Standard";
				m_enmFrameSize = eFrameSize.free;
			}

			// Only "crosssect", matched after trimming and lower-casing, selects FV drawing mode.
			// Every other value gives SS mode.
			if (string.Compare(sa[13].Trim().ToLower(), "crosssect", false) == 0)
				m_enmDrawingMode = enmDrawingMode.FVDrawingMode;
			else
				m_enmDrawingMode = enmDrawingMode.SSDrawingMode;

			int iNumPoints;

			// get wincanvx id
			if (sa[14].IndexOf("NUM") >= 0) {
				ValvaRiaID = String.Empty;
				j = 14;
				iNumPoints = 14;
			} else {
				ValvaRiaID = sa[14];
				j = 15;
				iNumPoints = 15;
			}

			// get points
			if (sa[j].IndexOf("NUM20=") >= 0) {
				iNumPoints += 1;
				m_p = new sSSPos[(int)Math.Round(Math.Round((double)(sa.Length - iNumPoints) / 3) - 1 + 1)];
				m_pSS = new Rectangle[m_p.Length - 1 + 1];
				m_pFV = new Rectangle[m_p.Length - 1 + 1];
				var loopTo = m_p.Length - 1;
				for (i = 0; i <= loopTo; i++)
				{
					m_p[i].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), clsNum.ToInt(sa[iNumPoints + 2]));
					// Each loaded point's distance goes through ClampDist with the inspection's
					// distance range before bounds are computed.
					m_p[i].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					iNumPoints += 3;
				}
				CalcMinMax();

			} else if (sa[j].IndexOf("NUMP=") >= 0) {
				iNumPoints += 1;
				m_p = new sSSPos[(int)Math.Round(Math.Round((double)(sa.Length - iNumPoints) / 3) + 1 + 1)];
				m_pSS = new Rectangle[m_p.Length - 1 + 1];
				m_pFV = new Rectangle[m_p.Length - 1 + 1];
				m_p[0].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), clsNum.ToInt(sa[iNumPoints + 2]));
				iNumPoints += 3;
				m_p[1].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), clsNum.ToInt(sa[iNumPoints + 2]));
				iNumPoints += 3;
				m_p[2].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), clsNum.ToInt(sa[iNumPoints + 2]));
				m_p[4].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), clsNum.ToInt(sa[iNumPoints + 2]));
				iNumPoints += 3;
				m_p[3].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), clsNum.ToInt(sa[iNumPoints + 2]));
				m_p[4].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), clsNum.ToInt(sa[iNumPoints + 2]));
				iNumPoints += 3;
				m_p[1].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[2].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[3].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[4].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				int loopTo1 = m_p.Length - 1;
				for (i = clsGraphic.iP1; i <= loopTo1; i++)
				{
					m_p[i].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), clsNum.ToInt(sa[iNumPoints + 2]));
					m_p[i].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					iNumPoints += 3;
				}
				CalcMinMax();

			} else if (sa[j].IndexOf("NUM=") >= 0) {
				iNumPoints += 1;
				m_p = new sSSPos[(int)Math.Round(Math.Round((double)(sa.Length - iNumPoints) / 2) + 1 + 1)];
				m_pSS = new Rectangle[m_p.Length - 1 + 1];
				m_pFV = new Rectangle[m_p.Length - 1 + 1];
				m_p[0].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), (int)sSSPos.maxRadiusMM);
				iNumPoints += 2;
				m_p[1].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), (int)sSSPos.maxRadiusMM);
				iNumPoints += 2;
				m_p[2].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), (int)sSSPos.maxRadiusMM);
				m_p[4].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), (int)sSSPos.maxRadiusMM);
				iNumPoints += 2;
				m_p[3].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), (int)sSSPos.maxRadiusMM);
				m_p[4].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), (int)sSSPos.maxRadiusMM);
				iNumPoints += 2;
				m_p[1].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[2].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[3].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[4].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				int loopTo2 = m_p.Length - 1;
				for (i = clsGraphic.iP1; i <= loopTo2; i++)
				{
					m_p[i].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), (int)sSSPos.maxRadiusMM);
					m_p[i].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					iNumPoints += 2;
				}
				CalcMinMax();

			} else {
				m_p = new sSSPos[(int)Math.Round(Math.Round((double)(sa.Length - iNumPoints) / 2) + 3 + 1)];
				m_pSS = new Rectangle[m_p.Length + 1 + 1];
				m_pFV = new Rectangle[m_p.Length + 1 + 1];
				m_p[2].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), (int)sSSPos.maxRadiusMM);
				m_p[4].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), (int)sSSPos.maxRadiusMM);
				iNumPoints += 2;
				m_p[3].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), (int)sSSPos.maxRadiusMM);
				m_p[4].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), (int)sSSPos.maxRadiusMM);
				iNumPoints += 2;
				m_p[2].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[3].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[4].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				int loopTo3 = m_p.Length - 1;
				for (i = clsGraphic.iP1; i <= loopTo3; i++)
				{
					m_p[i].SetPos(clsNum.ToInt(sa[iNumPoints]), clsNum.ToSng(sa[iNumPoints + 1]), (int)sSSPos.maxRadiusMM);
					m_p[i].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					iNumPoints += 2;
				}
			}

			// Rebuilds the frame around the loaded points, then shifts points that wrap past the
			// unfold range so the graphic spans at most one circumference.
			SetCorners();
			RemoveCircularOverlapping();

			// Coinciding label corners would give an empty label rectangle in which no text fits,
			// so corner 3 is moved 300 mm along distance or 40 mm along unfold.
			if (m_p[2].DistMM == m_p[3].DistMM) {
				m_p[3].DistMM = m_p[3].DistMM + 300;
				m_p[3].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			}
			if (m_p[2].UnfoldMM == m_p[3].UnfoldMM)
				m_p[3].UnfoldMM = m_p[3].UnfoldMM + 40;
			// The same separation is applied to handles 4 and 5.
			if (m_p[4].DistMM == m_p[5].DistMM) {
				m_p[5].DistMM = m_p[5].DistMM + 300;
				m_p[5].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			}
			if (m_p[4].UnfoldMM == m_p[5].UnfoldMM)
				m_p[5].UnfoldMM = m_p[5].UnfoldMM + 40;
			// Measures are computed last, after every point adjustment above, so Length and Area
			// match the final geometry.
			CalcMeasure();
		}

		/// <summary>
		/// Constructor to generate a new graphic in SS.
		/// </summary>
		/// <param name="thisType">Tool type, e.g. rectangle, circle.</param>
		/// <param name="pen">Pen color for the new graphic.</param>
		/// <param name="first">Position of the mouse button when the user clicked the mouse button.</param>
		/// <param name="mmScrPx">Conversion constant screen pixel to millimeters.</param>
		/// <param name="drawingMode">Defines whether the new graphic is drawn in the SS or the FV.</param>
		/// <remarks></remarks>
		internal clsGraphic(clsInspection insp, enmGraphicTool thisType, Pen pen, sSSPos first, double mmScrPx, enmDrawingMode drawingMode, string sLayer = "Standard", eFrameSize sFrameSize = eFrameSize.free)
		{
			// this constructor is used when the user creates a new graphic in the SS
			m_oPenLine = new Pen(Color.White);
			// Interactive creation: every point starts at the click position and is then offset by
			// a size derived from the screen scale, so the new graphic is visible at once.
			// Measures stay 0 until CalcMeasure runs later.
			m_sLabel = "";
			m_sOpCode = "";
			m_iFVOffsetMM = 0;
			m_sLayer = "Standard";
			m_valvariaId = "";
			m_oPenLineSolid = new Pen(Color.White);
			m_oBrushPoint = new SolidBrush(Color.White);
			m_iPic1 = 0;
			m_iPic2 = 0;
			m_iShift2ndDrawY = 0;

			m_oInsp = insp;
			// Takes the next runtime id. Ids are never reused within a session because only this
			// counter hands them out.
			m_iId = iNextID;
			iNextID += 1;

			// 20 screen pixels expressed in mm. For example, mmScrPx 2.5 gives 50, so corner 3
			// moves 500 mm along distance and 150 mm along unfold.
			int newGraphSize = (int)Math.Round(20 * mmScrPx);
			// The view direction is read from the main form, so the form must exist before
			// graphics are created.
			enmSSDir viewDir = frmBase.SE.FrmM1.SSDir;

			m_eType = thisType;
			PenLine = ((Pen)(pen.Clone()));
			m_bShowMeasureSS = true;
			m_bShowMeasureFV = true;
			m_enmDrawingMode = drawingMode;
			Layer = sLayer;
			m_enmFrameSize = sFrameSize;


			// A WaterPoint has one shape point (slots 0 to 6). Every other tool starts with two
			// shape points (slots 0 to 7) for the drag's start and end.
			int iArray = iP1;
			if (m_eType != enmGraphicTool.WaterPoint)
				iArray += 1;
			m_p = new sSSPos[iArray + 1];
			m_pSS = new Rectangle[iArray + 1];
			m_pFV = new Rectangle[iArray + 1];
			// WaterLine points are pinned to the full radius, and PointMoveInSS and PointMoveInFV
			// keep them there.
			if (m_eType == enmGraphicTool.WaterLine)
				first.RadiusMM = (int)sSSPos.maxRadiusMM;
			int loopTo = m_p.Length - 1;
			for (int i = 0; i <= loopTo; i++)
				m_p[i] = first;

			m_fFrameScaleFactor = fLastFrameScaleFactor;

			// SS mode: corner 0 goes back and up, corner 1 back and down, and label corner 3
			// forward by ten and up by three graphic sizes, giving room for the label.
			if (m_enmDrawingMode == enmDrawingMode.SSDrawingMode)
			{
				if (viewDir == enmSSDir.Outside)
				{
					// SS 02:00
					m_p[0].DistMM -= newGraphSize;
					m_p[0].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					m_p[0].UnfoldMM += newGraphSize;
					m_p[0].RadiusMM = (int)sSSPos.maxRadiusMM;
					m_p[1].DistMM -= newGraphSize;
					m_p[1].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					m_p[1].UnfoldMM -= newGraphSize;
					m_p[1].RadiusMM = (int)sSSPos.maxRadiusMM;
					m_p[2].UnfoldMM += newGraphSize;
					m_p[2].RadiusMM = (int)sSSPos.maxRadiusMM;
					m_p[3].DistMM += 10 * newGraphSize;
					m_p[3].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					m_p[3].UnfoldMM += 3 * newGraphSize;
					m_p[3].RadiusMM = (int)sSSPos.maxRadiusMM;
				}
				else if (viewDir == enmSSDir.Inside)
				{
					// SS 08:00
					m_p[0].DistMM -= newGraphSize;
					m_p[0].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					m_p[0].UnfoldMM += newGraphSize;
					m_p[0].RadiusMM = (int)sSSPos.maxRadiusMM;
					m_p[1].DistMM -= newGraphSize;
					m_p[1].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					m_p[1].UnfoldMM -= newGraphSize;
					m_p[1].RadiusMM = (int)sSSPos.maxRadiusMM;
					m_p[2].UnfoldMM += newGraphSize;
					m_p[2].RadiusMM = (int)sSSPos.maxRadiusMM;
					m_p[3].DistMM += 10 * newGraphSize;
					m_p[3].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					m_p[3].UnfoldMM += 3 * newGraphSize;
					m_p[3].RadiusMM = (int)sSSPos.maxRadiusMM;
				}
				// The handles take the mean distance of the two shape points. WaterPoint has only
				// point 6, so its own distance is used. The handles sit at clock 9.5 and 3.5 on
				// either side of the pipe.
				int iMeanDist = m_p[6].DistMM;
				if (m_eType != enmGraphicTool.WaterPoint)
					iMeanDist = (int)Math.Round(Math.Round((m_p[6].DistMM + m_p[7].DistMM) * 0.5));
				m_p[4].DistMM = iMeanDist;
				m_p[4].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[4].ClockH = (float)9.5;
				m_p[5].DistMM = iMeanDist;
				m_p[5].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[5].ClockH = (float)3.5;
			}
			else if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode)
			{
				// FV mode: the frame covers the whole unfold range, and the handles sit at 60 % of
				// the maximum radius, inside the projected ring.
				m_p[0].UnfoldMM = 0;
				m_p[0].RadiusMM = (int)sSSPos.maxRadiusMM;
				m_p[1].UnfoldMM = (int)sSSPos.maxUnfoldMM;
				m_p[1].RadiusMM = (int)sSSPos.maxRadiusMM;
				m_p[2].UnfoldMM += newGraphSize;
				m_p[2].RadiusMM = (int)sSSPos.maxRadiusMM;
				m_p[3].DistMM += 10 * newGraphSize;
				m_p[3].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[3].UnfoldMM += 3 * newGraphSize;
				m_p[3].RadiusMM = (int)sSSPos.maxRadiusMM;
				int iMeanDist = m_p[6].DistMM;
				if (m_eType != enmGraphicTool.WaterPoint)
					iMeanDist = (int)Math.Round(Math.Round((m_p[6].DistMM + m_p[7].DistMM) * 0.5));
				m_p[4].DistMM = iMeanDist;
				m_p[4].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[4].ClockH = (float)9.5;
				m_p[4].RadiusMM = (int)Math.Round(sSSPos.maxRadiusMM * 0.6);
				m_p[5].DistMM = iMeanDist;
				m_p[5].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[5].ClockH = (float)3.5;
				m_p[5].RadiusMM = (int)Math.Round(sSSPos.maxRadiusMM * 0.6);
			}

			// Bounds are refreshed so hit tests and drawing work before the first drag completes.
			CalcMinMax();
		}

		/// <summary>
		/// Constructor to generate a new graphic (width).
		/// </summary>
		/// <param name="pen">The graphic's pen.</param>
		/// <param name="label">The graphic's label.</param>
		/// <param name="jointDistMM">Distance in SS of joint in mm.</param>
		/// <param name="width">Length of width in mm.</param>
		internal clsGraphic(clsInspection insp, enmGraphicTool graphicType, Pen pen, string label, int jointDistMM, int width, string sLayer = "Standard", eFrameSize sFrameSize = eFrameSize.free)
		{
			// Builds a width graphic around a joint. For example, jointDistMM 5000 and width 100
			// give frame 4900 to 5100, label 4950 to 5050 and shape points at 4950 and 5050.
			m_oPenLine = new Pen(Color.White);
			m_sLabel = "";
			m_sOpCode = "";
			m_iFVOffsetMM = 0;
			m_sLayer = "Standard";
			m_valvariaId = "";
			m_oPenLineSolid = new Pen(Color.White);
			m_oBrushPoint = new SolidBrush(Color.White);
			m_iPic1 = 0;
			m_iPic2 = 0;
			m_iShift2ndDrawY = 0;

			m_oInsp = insp;

			// Half width rounded, e.g. width 101 gives 50.5, which banker's rounding makes 50.
			int width2 = (int)Math.Round(width / 2.0);
			m_iId = iNextID;
			iNextID += 1;

			m_eType = graphicType;
			PenLine = ((Pen)(pen.Clone()));
			m_enmFrameSize = sFrameSize;

			m_p = new sSSPos[iP1 + 1 + 1];
			m_pSS = new Rectangle[iP1 + 1 + 1];
			m_pFV = new Rectangle[iP1 + 1 + 1];
			m_p[0].DistMM = jointDistMM - width;
			m_p[0].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[0].ClockH = sSSPos.startH;
			m_p[0].RadiusMM = (int)sSSPos.maxRadiusMM;
			m_p[1].DistMM = jointDistMM + width;
			m_p[1].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			// Corner 1 takes maxUnfoldMM, so the frame spans the full circumference while corner 0
			// starts at clock startH.
			m_p[1].UnfoldMM = (int)sSSPos.maxUnfoldMM;
			m_p[1].RadiusMM = (int)sSSPos.maxRadiusMM;
			m_p[2].DistMM = jointDistMM - width2;
			m_p[2].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[2].ClockH = sSSPos.startH;
			// The label corners are offset 30 and 60 mm along unfold so the label rectangle has
			// height.
			m_p[2].UnfoldMM += 30;
			m_p[2].RadiusMM = (int)sSSPos.maxRadiusMM;
			m_p[3].DistMM = jointDistMM + width2;
			m_p[3].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[3].ClockH = sSSPos.startH;
			m_p[3].UnfoldMM += 60;
			m_p[3].RadiusMM = (int)sSSPos.maxRadiusMM;
			m_p[4].SetPos(jointDistMM, (float)9.5, (int)Math.Round((double)sSSPos.maxRadiusMM * 0.6));
			m_p[4].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[5].SetPos(jointDistMM, (float)3.5, (int)Math.Round((double)sSSPos.maxRadiusMM * 0.6));
			m_p[5].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[6].SetPos(jointDistMM - width2, sSSPos.startH, (int)sSSPos.maxRadiusMM);
			m_p[6].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[7].SetPos(jointDistMM + width2, (int)sSSPos.maxUnfoldMM, (int)sSSPos.maxRadiusMM);
			m_p[7].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			// The measures are ready immediately. Label and layer are assigned after geometry, so
			// the Layer setter registers the name in oLayers here too.
			CalcMinMax();
			CalcMeasure();

			m_sLabel = label;
			Layer = sLayer;
		}

		/// <summary>
		/// Constructor to generate a new graphic (joint).
		/// </summary>
		/// <param name="pen">The graphic's pen.</param>
		/// <param name="label">The graphic's label.</param>
		/// <param name="pMin">Upper left corner of new graphic in SS in mm.</param>
		/// <param name="pMax">Lower right corner of new graphic in SS in mm.</param>
		internal clsGraphic(clsInspection insp, enmAnalyserObjType analyserObject, enmGraphicTool eTool, Pen pen, string label, sSSPos pMin, sSSPos pMax, string sLayer = "Standard", eFrameSize sFrameSize = eFrameSize.free)
		{
			// Builds a graphic around an analyser object given by its two extreme points, using
			// their 3D distance as a margin around the frame.
			m_oPenLine = new Pen(Color.White);
			m_sLabel = "";
			m_sOpCode = "";
			m_iFVOffsetMM = 0;
			m_sLayer = "Standard";
			m_valvariaId = "";
			m_oPenLineSolid = new Pen(Color.White);
			m_oBrushPoint = new SolidBrush(Color.White);
			m_iPic1 = 0;
			m_iPic2 = 0;
			m_iShift2ndDrawY = 0;

			m_oInsp = insp;

			m_iId = iNextID;
			iNextID += 1;

			// Margin in mm: the rounded 3D distance between pMin and pMax, passed through
			// Math.Abs.
			int iDiamMM = (int)Math.Round((double)Math.Abs(pMin.Length3DToPos(pMax)));
			m_eType = eTool;
			PenLine = ((Pen)(pen.Clone()));
			m_enmFrameSize = sFrameSize;

			m_p = new sSSPos[iP1 + 1 + 1];
			m_pSS = new Rectangle[iP1 + 1 + 1];
			m_pFV = new Rectangle[iP1 + 1 + 1];
			// Mean distance of the two inputs. For example, 1000 and 1200 give 1100, where the
			// handles and a Distance graphic's vertical line are placed.
			int iMeanDist = (int)Math.Round(((double)pMax.DistMM + pMin.DistMM) * 0.5);
			m_p[0].SetPos(pMin.DistMM - iDiamMM, pMin.UnfoldMM - iDiamMM, (int)sSSPos.maxRadiusMM);
			m_p[1].SetPos(pMax.DistMM + iDiamMM, pMax.UnfoldMM + iDiamMM, (int)sSSPos.maxRadiusMM);
			m_p[2].SetPos(iMeanDist + 30, pMin.UnfoldMM, (int)sSSPos.maxRadiusMM);
			m_p[3].SetPos(pMax.DistMM + iDiamMM, pMax.UnfoldMM, (int)sSSPos.maxRadiusMM);
			m_p[4].SetPos(iMeanDist, (float)9.5, (int)Math.Round((double)sSSPos.maxRadiusMM * 0.6));
			m_p[5].SetPos(iMeanDist, (float)3.5, (int)Math.Round((double)sSSPos.maxRadiusMM * 0.6));
			// A Distance graphic is a line along unfold at a single distance. Other tools use the
			// two input points directly as shape points.
			if (m_eType == enmGraphicTool.Distance) {
				m_p[6].SetPos(iMeanDist, pMin.UnfoldMM, (int)sSSPos.maxRadiusMM);
				m_p[7].SetPos(iMeanDist, pMax.UnfoldMM, (int)sSSPos.maxRadiusMM);
			} else {
				m_p[6].SetPos(pMin.DistMM, pMin.UnfoldMM, (int)sSSPos.maxRadiusMM);
				m_p[7].SetPos(pMax.DistMM, pMax.UnfoldMM, (int)sSSPos.maxRadiusMM);
			}
			m_p[0].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[1].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[2].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[3].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[4].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[5].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[6].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[7].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			// Bounds now include the provisional corners. Recomputing the corners from these
			// bounds widens the frame again: with pMin.DistMM 1000 and margin 150, corner 0 first
			// lands at 850 and then at 700 or lower.
			CalcMinMax();
			m_p[0].SetPos(m_min.X - iDiamMM, m_min.Y - iDiamMM, (int)sSSPos.maxRadiusMM);
			m_p[1].SetPos(m_max.X + iDiamMM, m_max.Y + iDiamMM, (int)sSSPos.maxRadiusMM);
			m_p[3].SetPos(m_max.X + iDiamMM, pMax.UnfoldMM, (int)sSSPos.maxRadiusMM);
			m_p[0].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[1].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[3].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			CalcMinMax();
			CalcMeasure();

			m_sLabel = label;
			Layer = sLayer;
			// Only the Lateral analyser type marks the graphic as lateral. Both measure display
			// flags are switched on.
			m_bIsLateral = analyserObject == enmAnalyserObjType.Lateral;
			m_bShowMeasureSS = true;
			m_bShowMeasureFV = true;
		}

		/// <summary>
		/// Constructor to generate a new graphic (foreign object marker).
		/// </summary>
		internal clsGraphic(clsInspection insp, int distMM, double timeSec)
		{
			// Builds a video marker: a single yellow point with a fixed 4:3 frame, labelled with
			// its distance and time.
			m_oPenLine = new Pen(Color.White);
			m_sLabel = "";
			m_sOpCode = "";
			m_iFVOffsetMM = 0;
			m_sLayer = "Standard";
			m_valvariaId = "";
			m_oPenLineSolid = new Pen(Color.White);
			m_oBrushPoint = new SolidBrush(Color.White);
			m_iPic1 = 0;
			m_iPic2 = 0;
			m_iShift2ndDrawY = 0;

			m_oInsp = insp;

			m_iId = iNextID;
			iNextID += 1;

			// The size is 0, so the view-direction branches below only set radii and leave
			// distance and unfold unchanged.
			int newGraphSize = 0;
			enmSSDir viewDir = frmBase.SE.FrmM1.SSDir;

			m_eType = enmGraphicTool.WaterPoint;
			PenLine = new Pen(Brushes.Yellow, (float)1);
			m_bShowMeasureSS = true;
			m_bShowMeasureFV = true;
			m_enmDrawingMode = enmDrawingMode.SSDrawingMode;
			Layer = "VideoMarker";
			// Example: timeSec 12.345 formats as "(12.35 sec)" after the unit-formatted distance.
			m_sLabel = "Video Marker: " + clsUC.LenStr((float)distMM, eUnit) + ", " + timeSec.ToString("(0.00 sec)");
			m_enmFrameSize = eFrameSize.fix4To3Top;

			// Seven slots, with the single shape point at index 6 (iP1).
			int iArray = iP1;
			m_p = new sSSPos[iArray + 1];
			m_pSS = new Rectangle[iArray + 1];
			m_pFV = new Rectangle[iArray + 1];
			int loopTo = m_p.Length - 1;
			for (int i = 0; i <= loopTo; i++)
				m_p[i] = new sSSPos((float)(distMM / 1000.0), (float)6, -1);

			// The frame scale comes from the last settings so markers match the size the user last
			// chose.
			m_fFrameScaleFactor = fLastFrameScaleFactor;

			if (viewDir == enmSSDir.Outside)
			{
				// SS 02:00
				m_p[0].DistMM -= newGraphSize;
				m_p[0].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[0].UnfoldMM += newGraphSize;
				m_p[0].RadiusMM = (int)sSSPos.maxRadiusMM;
				m_p[1].DistMM -= newGraphSize;
				m_p[1].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[1].UnfoldMM -= newGraphSize;
				m_p[1].RadiusMM = (int)sSSPos.maxRadiusMM;
				m_p[2].UnfoldMM += newGraphSize;
				m_p[2].RadiusMM = (int)sSSPos.maxRadiusMM;
				m_p[3].DistMM += 10 * newGraphSize;
				m_p[3].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[3].UnfoldMM += 3 * newGraphSize;
				m_p[3].RadiusMM = (int)sSSPos.maxRadiusMM;
			}
			else if (viewDir == enmSSDir.Inside)
			{
				// SS 08:00
				m_p[0].DistMM -= newGraphSize;
				m_p[0].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[0].UnfoldMM += newGraphSize;
				m_p[0].RadiusMM = (int)sSSPos.maxRadiusMM;
				m_p[1].DistMM -= newGraphSize;
				m_p[1].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[1].UnfoldMM -= newGraphSize;
				m_p[1].RadiusMM = (int)sSSPos.maxRadiusMM;
				m_p[2].UnfoldMM += newGraphSize;
				m_p[2].RadiusMM = (int)sSSPos.maxRadiusMM;
				m_p[3].DistMM += 10 * newGraphSize;
				m_p[3].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_p[3].UnfoldMM += 3 * newGraphSize;
				m_p[3].RadiusMM = (int)sSSPos.maxRadiusMM;
			}
			int iMeanDist = m_p[6].DistMM;
			m_p[4].DistMM = iMeanDist;
			m_p[4].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[4].ClockH = (float)9.5;
			m_p[5].DistMM = iMeanDist;
			m_p[5].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
			m_p[5].ClockH = (float)3.5;

			// Bounds first, then SetCorners builds the fixed 4:3 frame around the point using
			// those bounds. The order matters because SetCorners centres on m_minP and m_maxP.
			CalcMinMax();

			this.SetCorners();
		}

		#endregion

		#region Public Interface Methods

		/// <summary>
		/// Draws the graphic in stereoscope-mode
		/// </summary>
		/// <param name="drawAll">true draws the lable and selection rectangle as well, otherwise false</param>
		internal void DrawInSS(ref Point[] pW, ref Graphics g, bool drawAll, Rectangle rcSS, enmSSDir viewDir, int shift2ndDrawY = 0)
		{
			// pW holds screen points for every m_p slot, computed by the caller. When
			// shift2ndDrawY is non-zero, the loop runs a second time with every Y moved by that
			// amount, and it writes the shifted values into the caller's array.
			Rectangle rc;

			bool drawingTargetDone = false;
			// Stored so that the hit tests between draws know whether a shifted copy is on screen.
			this.m_iShift2ndDrawY = shift2ndDrawY;

			while (drawingTargetDone == false)
			{
				// die ersten 'iP1' Elemente entfernen
				Point[] pW2 = new Point[pW.Length - iP1 - 1 + 1];
				int loopTo = pW2.Length - 1;
				for (int j = 0; j <= loopTo; j++)
					pW2[j] = pW[j + iP1];

				g.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;
				if (pW2.Length >= 1) {
					if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode) {
						// A graphic drawn in FV appears in SS as a vertical line across the whole
						// SS rectangle at its first shape point's X.
						g.DrawLine(m_oPenLine, pW[iP1].X, rcSS.Y, pW[iP1].X, rcSS.Bottom);
						if (m_eType == enmGraphicTool.Weld) {
							g.DrawRectangle(m_oPenLineSolid, pW[iP1].X - iPR, pW[iP1].Y - iPR, iPW, iPW);
							g.DrawRectangle(m_oPenLineSolid, pW[iP1 + 1].X - iPR, pW[iP1 + 1].Y - iPR, iPW, iPW);
						}
						if (m_eType == enmGraphicTool.WaterLine) {
							// The shared water pen is widened to one more than this graphic's pen
							// before each use, so every caller sees the width of the last graphic
							// drawn.
							oPenWaterLine.Width = m_oPenLine.Width + 1;
							g.DrawLine(oPenWaterLine, pW[iP1].X, pW[iP1].Y, pW[iP1 + 1].X, pW[iP1 + 1].Y);
							g.DrawRectangle(m_oPenLineSolid, pW[iP1].X - iPR, pW[iP1].Y - iPR, iPW, iPW);
							g.DrawRectangle(m_oPenLineSolid, pW[iP1 + 1].X - iPR, pW[iP1 + 1].Y - iPR, iPW, iPW);
						}
					} else if (m_enmDrawingMode == enmDrawingMode.SSDrawingMode) {
						// SS shapes: Polygon is an open polyline, Area a closed polygon, Rect and
						// Circle are spanned by the first two shape points, and Weld and Distance
						// are a line with square or round end markers.
						switch (m_eType) {
							case enmGraphicTool.WaterPoint:
								g.FillEllipse(m_oBrushPoint, pW[iP1].X - iPR, pW[iP1].Y - iPR, iPW, iPW);
								g.DrawEllipse(Pens.Black, pW[iP1].X - iPR - 1, pW[iP1].Y - iPR - 1, iPW + 2, iPW + 2);
								break;
							case enmGraphicTool.Polygon:
								g.DrawLines(m_oPenLine, pW2);
								break;
							case enmGraphicTool.Area:
								g.DrawPolygon(m_oPenLine, pW2);
								break;
							case enmGraphicTool.Weld:
								g.DrawLine(m_oPenLine, pW[iP1].X, pW[iP1].Y, pW[iP1 + 1].X, pW[iP1 + 1].Y);
								g.DrawRectangle(m_oPenLineSolid, pW[iP1].X - iPR, pW[iP1].Y - iPR, iPW, iPW);
								g.DrawRectangle(m_oPenLineSolid, pW[iP1 + 1].X - iPR, pW[iP1 + 1].Y - iPR, iPW, iPW);
								break;
							case enmGraphicTool.Distance:
								g.DrawLine(m_oPenLine, pW[iP1].X, pW[iP1].Y, pW[iP1 + 1].X, pW[iP1 + 1].Y);
								g.DrawEllipse(m_oPenLineSolid, pW[iP1].X - iPR, pW[iP1].Y - iPR, iPW, iPW);
								g.DrawEllipse(m_oPenLineSolid, pW[iP1 + 1].X - iPR, pW[iP1 + 1].Y - iPR, iPW, iPW);
								break;
							case enmGraphicTool.Rect:
								// Min and Abs normalise the rectangle, so dragging toward smaller
								// X or Y still gives a positive size.
								rc = new Rectangle(Math.Min(pW[iP1].X, pW[iP1 + 1].X), Math.Min(pW[iP1].Y, pW[iP1 + 1].Y), Math.Abs(pW[iP1 + 1].X - pW[iP1].X), Math.Abs(pW[iP1 + 1].Y - pW[iP1].Y));
								g.DrawRectangle(m_oPenLine, rc);
								break;
							case enmGraphicTool.Circle:
								rc = new Rectangle(Math.Min(pW[iP1].X, pW[iP1 + 1].X), Math.Min(pW[iP1].Y, pW[iP1 + 1].Y), Math.Abs(pW[iP1 + 1].X - pW[iP1].X), Math.Abs(pW[iP1 + 1].Y - pW[iP1].Y));
								g.DrawEllipse(m_oPenLine, rc);
								break;
						}
					}
				}

				if (drawAll) {
					// Labels and selection markers are drawn without anti-aliasing for crisp
					// one-pixel outlines.
					g.SmoothingMode = Drawing2D.SmoothingMode.None;
					SolidBrush oBrush = new SolidBrush(m_oPenLine.Color);
					string strText = GraphicString(m_bShowMeasureSS);
					if (String.Compare(strText, "", false) != 0) {
						// The label box spans screen points 2 and 3 in whichever order they lie.
						Point pMin = new Point(Math.Min(pW[2].X, pW[3].X), Math.Min(pW[2].Y, pW[3].Y));
						Point pMax = new Point(Math.Max(pW[2].X, pW[3].X), Math.Max(pW[2].Y, pW[3].Y));
						RectangleF oRectangleF = new RectangleF(pMin.X, pMin.Y, pMax.X - pMin.X, pMax.Y - pMin.Y);
						DrawStringInRectangle(g, strText, oGraphicFont, oBrush, oRectangleF, viewDir);

						if (m_bIsSelected)
							g.DrawRectangle(oPenSelect2, oRectangleF.X, oRectangleF.Y, oRectangleF.Width, oRectangleF.Height);
					}
					oBrush.Dispose();

					// A selected graphic gets a bounding box and handle squares. The squares are
					// also stored in m_pSS for PointIsHitInSS, so handle hits only work after a
					// selected draw.
					if (m_bIsSelected) {
						g.DrawRectangle(oPenSelect, GetBoundingRect(ref pW));
						int i = 0;
						// Fixed frames are computed by SetCorners, so slots 0 to 5 get no handles
						// and only shape points can be picked.
						if (m_enmFrameSize != eFrameSize.free)
							i = 6;
						int loopTo1 = pW.Length - 1;
						for (int j = i; j <= loopTo1; j++) {
							m_pSS[j] = new Rectangle(pW[j].X - iPR, pW[j].Y - iPR, iPW, iPW);
							// Handles 4 and 5 are stored for hit testing but not drawn. Corners 0
							// and 1 get white squares with a cross so they stand out from the
							// other handles.
							if (!(j == 4) & !(j == 5)) {
								if (j < 2)
									g.DrawRectangle(Pens.White, m_pSS[j]);
								else
									g.DrawRectangle(oPenSelect, m_pSS[j]);
							}

							if (j < 2) {
								// Kreuz zeichnen
								g.DrawLine(Pens.White, m_pSS[j].X, m_pSS[j].Y, m_pSS[j].X + m_pSS[j].Width, m_pSS[j].Y + m_pSS[j].Height);
								g.DrawLine(Pens.White, m_pSS[j].X, m_pSS[j].Y + m_pSS[j].Height, m_pSS[j].X + m_pSS[j].Width, m_pSS[j].Y);
							}
						}
					}
				}

				// The second pass repeats all drawing with shifted Y. Resetting the local shift to
				// 0 ends the loop after it.
				if (shift2ndDrawY != 0)
				{
					for (int j = 0; j <= m_p.Length - 1; j++)
					{
						pW[j].Y = pW[j].Y + shift2ndDrawY;
					}
					shift2ndDrawY = 0;
				}
				else
				{
					drawingTargetDone = true;
				}

			}
		}



		/// <summary>
		/// pW is the caller's projection: pW[0][0] and pW[1][0] are the screen positions of handles
		/// 4 and 5, pW[2] is the ring curve of an FV-mode graphic, and pW[3] onward are shape
		/// segments. gc must be a container opened on g; it is replaced when the label is drawn.
		/// </summary>
		internal void DrawInFV(ref PointF[][] pW, ref Drawing2D.GraphicsContainer gc, ref Graphics g, int distMM, Rectangle rcFV, bool inBackview, bool drawSelectionRects)
		{
			SolidBrush oBrush;
			string strText;

			// Trick 1: remember the last width and change temporarily the line width according to the current length distance to the mouse
			float iOldPenWidth = m_oPenLine.Width;
			// Scales markers by distance from the viewer. For example, a centre at 5000 mm and
			// distMM 5400 give 0.6, so r = 3.4, w = 6.8 and a 2-pixel pen becomes 1.2. From 1000
			// mm away, the factor is 0.
			float iPlaneFactor = Math.Max((float)(1 - (Math.Abs((m_maxP.X + m_minP.X) / 2 - distMM) / 1000.0)), (float)0);
			float r = Math.Min(iPR * iPlaneFactor, iPR) + 1;
			float w = Math.Min(iPW * iPlaneFactor, iPW) + 2;
			m_oPenLine.Width = Math.Min(m_oPenLine.Width * iPlaneFactor, m_oPenLine.Width);

			// Pixel bounds are refreshed on every draw, so the mouse hit test follows the latest
			// projection.
			GetMinMaxFV(ref pW, ref m_minPFV, ref m_maxPFV);

			// draw label if within a certain distance to the camer position
			if (Math.Abs(m_minP.X - distMM) < iLabelVisibilityMM + Conversions.ToInteger(VB.Interaction.IIf(inBackview, 200, 0))) {
				// Trick 2: disable AA and draw the text in a transformed matrix and then switch back to the old one. This way we get straight text instead of skewed text
				oBrush = new SolidBrush(m_oPenLine.Color);
				strText = GraphicString(m_bShowMeasureFV);
				if (String.Compare(strText, "", false) != 0) {
					Drawing2D.Matrix oMatrixOld;
					// The label is drawn outside the caller's container with its transform saved.
					// A fresh container is then opened and handed back through gc, so the caller's
					// later EndContainer still has a match.
					oMatrixOld = g.Transform;
					g.EndContainer(gc);
					g.SmoothingMode = SmoothingMode.None;
					var pMin = new PointF(Math.Min(pW[0][0].X, pW[1][0].X), Math.Min(pW[0][0].Y, pW[1][0].Y));
					var pMax = new PointF(Math.Max(pW[0][0].X, pW[1][0].X), Math.Max(pW[0][0].Y, pW[1][0].Y));
					RectangleF oRectangle = new RectangleF(pMin.X, pMin.Y, pMax.X - pMin.X, pMax.Y - pMin.Y);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					DrawStringInRectangle(g, strText, oGraphicFont, oBrush, oRectangle, enmSSDir.Outside);
					if (m_bIsSelected & drawSelectionRects) {
						g.SmoothingMode = SmoothingMode.None;
						g.DrawRectangle(oPenSelect2, oRectangle.X, oRectangle.Y, oRectangle.Width, oRectangle.Height);
						// In FV, handles 4 and 5 sit on the label corners, so dragging them
						// reshapes the label box.
						m_pFV[4] = new Rectangle((int)Math.Round((double)pW[0][0].X - iPR), (int)Math.Round((double)pW[0][0].Y - iPR), iPW, iPW);
						g.DrawRectangle(oPenSelect, m_pFV[4]);
						m_pFV[5] = new Rectangle((int)Math.Round((double)pW[1][0].X - iPR), (int)Math.Round((double)pW[1][0].Y - iPR), iPW, iPW);
						g.DrawRectangle(oPenSelect, m_pFV[5]);
					}
					gc = g.BeginContainer();
					g.Transform = oMatrixOld;
				}
				oBrush.Dispose();
			}

			g.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;
			// FV-mode graphics show their cross-section ring as a closed curve before the
			// type-specific shape.
			if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode)
				DrawCurve(ref g, pW[2], ref m_oPenLine, true);

			switch (m_eType) {
				case enmGraphicTool.WaterPoint:
					// The point radius and width shrink with distance, but the stored hit
					// rectangle keeps the full iPW size.
					g.FillEllipse(m_oBrushPoint, pW[3][0].X - r, pW[3][0].Y - r, w, w);
					g.DrawEllipse(Pens.Black, pW[3][0].X - r - 1, pW[3][0].Y - r - 1, w + 1, w + 1);
					if (m_bIsSelected & drawSelectionRects) {
						g.SmoothingMode = Drawing2D.SmoothingMode.None;
						m_pFV[iP1] = new Rectangle((int)Math.Round((double)pW[3][0].X - iPR), (int)Math.Round((double)pW[3][0].Y - iPR), iPW, iPW);
						g.DrawRectangle(oPenSelect, m_pFV[iP1]);
					}
					break;
				// Weld: one curve with squares on its first and last projected points, which
				// become the two shape-point handles.
				case enmGraphicTool.Weld:
					this.DrawCurve(ref g, pW[3], ref m_oPenLine, false);
					g.DrawRectangle(m_oPenLineSolid, pW[3][0].X - r, pW[3][0].Y - r, w, w);
					g.DrawRectangle(m_oPenLineSolid, pW[3][pW[3].Length - 1].X - r, pW[3][pW[3].Length - 1].Y - r, w, w);
					if (m_bIsSelected & drawSelectionRects) {
						g.SmoothingMode = Drawing2D.SmoothingMode.None;
						m_pFV[iP1] = new Rectangle((int)Math.Round((double)pW[3][0].X - iPR), (int)Math.Round((double)pW[3][0].Y - iPR), iPW, iPW);
						g.DrawRectangle(oPenSelect, m_pFV[iP1]);
						m_pFV[(iP1 + 1)] = new Rectangle((int)Math.Round((double)pW[3][pW[3].Length - 1].X - iPR), (int)Math.Round((double)pW[3][pW[3].Length - 1].Y - iPR), iPW, iPW);
						g.DrawRectangle(oPenSelect, m_pFV[iP1 + 1]);
					}
					break;
				case enmGraphicTool.WaterLine:
					oPenWaterLine.Width = m_oPenLine.Width + 1;
					// WaterLine: two curves, pW[3] and pW[4], are drawn with the shared water pen.
					DrawCurve(ref g, pW[3], ref oPenWaterLine, false);
					DrawCurve(ref g, pW[4], ref oPenWaterLine, false);
					g.DrawRectangle(m_oPenLineSolid, pW[3][0].X - r, pW[3][0].Y - r, w, w);
					g.DrawRectangle(m_oPenLineSolid, pW[3][pW[3].Length - 1].X - r, pW[3][pW[3].Length - 1].Y - r, w, w);
					if (m_bIsSelected & drawSelectionRects) {
						g.SmoothingMode = Drawing2D.SmoothingMode.None;
						m_pFV[iP1] = new Rectangle((int)Math.Round((double)pW[3][0].X - iPR), (int)Math.Round((double)pW[3][0].Y - iPR), iPW, iPW);
						g.DrawRectangle(oPenSelect, m_pFV[iP1]);
						m_pFV[(iP1 + 1)] = new Rectangle((int)Math.Round((double)pW[3][pW[3].Length - 1].X - iPR), (int)Math.Round((double)pW[3][pW[3].Length - 1].Y - iPR), iPW, iPW);
						g.DrawRectangle(oPenSelect, m_pFV[iP1 + 1]);
					}
					break;
				case enmGraphicTool.Distance:
					// In FV, a Distance graphic is drawn only when it was created in SS drawing
					// mode.
					if (enmDrawingMode == enmDrawingMode.SSDrawingMode) {
						g.DrawLine(m_oPenLine, pW[3][0].X, pW[3][0].Y, pW[3][1].X, pW[3][1].Y);
						g.DrawEllipse(m_oPenLineSolid, pW[3][0].X - r, pW[3][0].Y - r, w, w);
						g.DrawEllipse(m_oPenLineSolid, pW[3][1].X - r, pW[3][1].Y - r, w, w);
						if (m_bIsSelected & drawSelectionRects) {
							g.SmoothingMode = Drawing2D.SmoothingMode.None;
							m_pFV[iP1] = new Rectangle((int)Math.Round((double)pW[3][0].X - iPR), (int)Math.Round((double)pW[3][0].Y - iPR), iPW, iPW);
							g.DrawRectangle(oPenSelect, m_pFV[iP1]);
							m_pFV[(iP1 + 1)] = new Rectangle((int)Math.Round((double)pW[3][1].X - iPR), (int)Math.Round((double)pW[3][1].Y - iPR), iPW, iPW);
							g.DrawRectangle(oPenSelect, m_pFV[iP1 + 1]);
						}
					}
					break;
				case enmGraphicTool.Rect:
					// Rect is projected as four edge curves. The handles take the start points of
					// the first two edges.
					this.DrawCurve(ref g, pW[3], ref m_oPenLine, false);
					this.DrawCurve(ref g, pW[4], ref m_oPenLine, false);
					this.DrawCurve(ref g, pW[5], ref m_oPenLine, false);
					this.DrawCurve(ref g, pW[6], ref m_oPenLine, false);
					if (m_bIsSelected & drawSelectionRects) {
						g.SmoothingMode = Drawing2D.SmoothingMode.None;
						m_pFV[iP1] = new Rectangle((int)Math.Round((double)pW[3][0].X - iPR), (int)Math.Round((double)pW[3][0].Y - iPR), iPW, iPW);
						g.DrawRectangle(oPenSelect, m_pFV[iP1]);
						m_pFV[iP1 + 1] = new Rectangle((int)Math.Round((double)pW[4][0].X - iPR), (int)Math.Round((double)pW[4][0].Y - iPR), iPW, iPW);
						g.DrawRectangle(oPenSelect, m_pFV[iP1 + 1]);
					}
					break;
				case enmGraphicTool.Circle:
					// The last two projected circle points are handles, not outline. For example,
					// 40 points give a curve over 0 to 37 and handles at 38 and 39.
					PointF[] pWClosed = new PointF[pW[3].Length - 3 + 1];
					int loopTo = pW[3].Length - 3;
					for (int i = 0; i <= loopTo; i++)
						pWClosed[i] = pW[3][i];
					g.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;
					this.DrawCurve(ref g, pWClosed, ref m_oPenLine, false);
					if (m_bIsSelected & drawSelectionRects) {
						g.SmoothingMode = Drawing2D.SmoothingMode.None;
						m_pFV[iP1] = new Rectangle((int)Math.Round((double)pW[3][pW[3].Length - 2].X - iPR), (int)Math.Round((double)pW[3][pW[3].Length - 2].Y - iPR), iPW, iPW);
						g.DrawRectangle(oPenSelect, m_pFV[iP1]);
						m_pFV[iP1 + 1] = new Rectangle((int)Math.Round((double)pW[3][pW[3].Length - 1].X - iPR), (int)Math.Round((double)pW[3][pW[3].Length - 1].Y - iPR), iPW, iPW);
						g.DrawRectangle(oPenSelect, m_pFV[iP1 + 1]);
					}
					break;
				case enmGraphicTool.Polygon:
				case enmGraphicTool.Area:
					int loopTo1 = pW.Length - 1;
					// Segment i starts at shape point i + 3 (pW index 3 maps to point iP1 = 6), so
					// each segment's first vertex becomes that point's handle.
					for (int i = 3; i <= loopTo1; i++) {
						this.DrawCurve(ref g, pW[i], ref m_oPenLine, false);
						if (m_bIsSelected & drawSelectionRects) {
							g.SmoothingMode = Drawing2D.SmoothingMode.None;
							m_pFV[i + 3] = new Rectangle((int)Math.Round((double)pW[i][0].X - iPR), (int)Math.Round((double)pW[i][0].Y - iPR), iPW, iPW);
							g.DrawRectangle(oPenSelect, m_pFV[i + 3]);
						}
					}
					// The final handle goes in the last slot. For Area it is the end of the
					// second-to-last segment, because the last segment closes back to the start.
					// For Polygon it is the end of the last segment.
					if (m_bIsSelected & drawSelectionRects) {
						if (Type == enmGraphicTool.Area)
							m_pFV[m_pFV.Length - 1] = new Rectangle((int)Math.Round((double)pW[pW.Length - 2][pW[pW.Length - 2].Length - 1].X - iPR), (int)Math.Round((double)pW[pW.Length - 2][pW[pW.Length - 2].Length - 1].Y - iPR), iPW, iPW);
						else
							m_pFV[m_pFV.Length - 1] = new Rectangle((int)Math.Round((double)pW[pW.Length - 1][pW[pW.Length - 1].Length - 1].X - iPR), (int)Math.Round((double)pW[pW.Length - 1][pW[pW.Length - 1].Length - 1].Y - iPR), iPW, iPW);
						g.DrawRectangle(oPenSelect, m_pFV[m_pFV.Length - 1]);
					}
					break;
			}

			// Restores the width changed for distance fading, because the pen is owned by this
			// graphic and reused by other draws.
			m_oPenLine.Width = iOldPenWidth;
		}

		/// <summary>
		/// Maps shape points into rc. X is measured from m_min.X, Y is flipped from m_max.Y, and
		/// both are scaled before mmToInch100. For example, scaleFactor 0.1 and a point 500 mm past
		/// m_min.X give 50 before conversion.
		/// </summary>
		internal void DrawInSSForPrint(Rectangle rc, double scaleFactor, ref Graphics g)
		{
			var pW = new Point[m_p.Length - iP1 - 1 + 1];
			var loopTo = pW.Length - 1;
			for (int i = 0; i <= loopTo; i++)
			{
				pW[i].X = rc.X + clsUC.mmToInch100((int)Math.Round(((m_p[i + iP1].DistMM - m_min.X) * scaleFactor)));
				pW[i].Y = rc.Y + clsUC.mmToInch100((int)Math.Round(((m_max.Y - m_p[i + iP1].UnfoldMM) * scaleFactor)));
			}
			var oBrush = new SolidBrush(m_oPenLine.Color);
			g.SmoothingMode = SmoothingMode.AntiAlias;

			switch (m_eType)
			{
				case enmGraphicTool.WaterPoint:
					g.FillEllipse(m_oBrushPoint, pW[0].X - iPR, pW[0].Y - iPR, iPW, iPW);
					break;
				case enmGraphicTool.Polygon:
					g.DrawLines(m_oPenLine, pW);
					break;
				case enmGraphicTool.Area:
					g.DrawPolygon(m_oPenLine, pW);
					break;
				case enmGraphicTool.Weld:
					g.DrawLines(m_oPenLine, pW);
					g.DrawRectangle(m_oPenLineSolid, pW[0].X - iPR, pW[0].Y - iPR, iPW, iPW);
					g.DrawRectangle(m_oPenLineSolid, pW[1].X - iPR, pW[1].Y - iPR, iPW, iPW);
					break;
				case enmGraphicTool.Distance:
					g.DrawLines(m_oPenLine, pW);
					g.DrawEllipse(m_oPenLineSolid, pW[0].X - iPR, pW[0].Y - iPR, iPW, iPW);
					g.DrawEllipse(m_oPenLineSolid, pW[1].X - iPR, pW[1].Y - iPR, iPW, iPW);
					break;
				case enmGraphicTool.WaterLine:
					// WaterLine in print: a vertical line over rc's full height at the first
					// point, then the water line itself.
					g.DrawLine(m_oPenLine, pW[0].X, rc.Top, pW[0].X, rc.Bottom);
					g.DrawLines(oPenWaterLine, pW);
					break;
				case enmGraphicTool.Rect:
					var rc3 = new Rectangle(Math.Min(pW[0].X, pW[1].X), Math.Min(pW[0].Y, pW[1].Y), Math.Abs(pW[1].X - pW[0].X), Math.Abs(pW[1].Y - pW[0].Y));
					g.DrawRectangle(m_oPenLine, rc3);
					break;
				case enmGraphicTool.Circle:
					var rc4 = new Rectangle(Math.Min(pW[0].X, pW[1].X), Math.Min(pW[0].Y, pW[1].Y), Math.Abs(pW[1].X - pW[0].X), Math.Abs(pW[1].Y - pW[0].Y));
					g.DrawEllipse(m_oPenLine, rc4);
					break;
			}

			// The label is placed from slots 2 and 3 with the same mapping and always drawn with
			// Outside orientation.
			string strText = GraphicString(m_bShowMeasureSS);
			Point pMin = default;
			Point pMax = default;
			if (string.Compare(strText, "", false) != 0)
			{
				pMin.X = rc.X + clsUC.mmToInch100((int)Math.Round((m_p[2].DistMM - m_min.X) * scaleFactor));
				pMin.Y = rc.Y + clsUC.mmToInch100((int)Math.Round((m_max.Y - m_p[2].UnfoldMM) * scaleFactor));
				pMax.X = rc.X + clsUC.mmToInch100((int)Math.Round((m_p[3].DistMM - m_min.X) * scaleFactor));
				pMax.Y = rc.Y + clsUC.mmToInch100((int)Math.Round((m_max.Y - m_p[3].UnfoldMM) * scaleFactor));
				var pMin2 = new Point(Math.Min(pMin.X, pMax.X), Math.Min(pMin.Y, pMax.Y));
				var pMax2 = new Point(Math.Max(pMin.X, pMax.X), Math.Max(pMin.Y, pMax.Y));
				RectangleF oRectangle = new RectangleF(pMin2.X, pMin2.Y, pMax2.X - pMin2.X, pMax2.Y - pMin2.Y);
				DrawStringInRectangle(g, strText, oGraphicFont, oBrush, oRectangle, enmSSDir.Outside);
			}
			oBrush.Dispose();
		}

		/// <summary>
		/// Renders the graphic into a bitmap scaled to fit its distance extent. The view direction
		/// chooses a rotation, and scale is mm per pixel across whichever bitmap side the distance
		/// axis lands on after rotation.
		/// </summary>
		internal void DrawInBMP(ref clsBMP bmp)
		{
			enmSSDir viewDir = frmBase.SE.FrmM1.SSDir;
			Graphics g = Graphics.FromImage(bmp.bitmap);
			Drawing2D.GraphicsContainer gc = g.BeginContainer();

			// basis für scalierung der zeichenung berechnen
			double scale = 0;
			if (viewDir == enmSSDir.Outside) {
				// Example: an extent of 2000 mm on a 400-pixel-wide bitmap gives scale 5, so a
				// point 1000 mm past m_min.X lands at x 200.
				scale = (double)(m_max.X - m_min.X) / bmp.width;
			} else if (viewDir == enmSSDir.Inside) {
				// A 90° rotation moves content out of view, so the translation by -width brings it
				// back. The other directions pair their rotation with a matching shift.
				g.RotateTransform(90); // rotate context 08:00
				g.TranslateTransform(0, 0 - bmp.width);
				scale = (double)(m_max.X - m_min.X) / bmp.height;
			} else if (viewDir == enmSSDir.RightInside) {
				g.RotateTransform(-90);
				g.TranslateTransform(0 - bmp.height, 0);
				scale = (double)(m_max.X - m_min.X) / bmp.height;
			} else if (viewDir == enmSSDir.LeftInside) {
				g.RotateTransform(180);
				g.TranslateTransform(0 - bmp.width, 0 - bmp.height);
				scale = (double)(m_max.X - m_min.X) / bmp.width;
			}



			var pW = new Point[m_p.Length - iP1 - 1 + 1];
			var loopTo = pW.Length - 1;
			for (int i = 0; i <= loopTo; i++) {
				pW[i].X = (int)Math.Round((m_p[i + iP1].DistMM - m_min.X) / scale);
				pW[i].Y = (int)Math.Round((m_max.Y - m_p[i + iP1].UnfoldMM) / scale);
			}

			var oBrush = new SolidBrush(m_oPenLine.Color);
			g.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;

			switch (m_eType) {
				case enmGraphicTool.WaterPoint:
					g.FillEllipse(m_oBrushPoint, pW[0].X - iPR, pW[0].Y - iPR, iPW, iPW);
					break;
				case enmGraphicTool.Polygon:
					g.DrawLines(m_oPenLine, pW);
					break;
				case enmGraphicTool.Area:
					g.DrawPolygon(m_oPenLine, pW);
					break;
				case enmGraphicTool.Weld:
					g.DrawLines(m_oPenLine, pW);
					g.DrawRectangle(m_oPenLineSolid, pW[0].X - iPR, pW[0].Y - iPR, iPW, iPW);
					g.DrawRectangle(m_oPenLineSolid, pW[1].X - iPR, pW[1].Y - iPR, iPW, iPW);
					break;
				case enmGraphicTool.Distance:
					g.DrawLines(m_oPenLine, pW);
					g.DrawEllipse(m_oPenLineSolid, pW[0].X - iPR, pW[0].Y - iPR, iPW, iPW);
					g.DrawEllipse(m_oPenLineSolid, pW[1].X - iPR, pW[1].Y - iPR, iPW, iPW);
					break;
				case enmGraphicTool.Rect:
					var rc = new Rectangle(Math.Min(pW[0].X, pW[1].X), Math.Min(pW[0].Y, pW[1].Y), Math.Abs(pW[1].X - pW[0].X), Math.Abs(pW[1].Y - pW[0].Y));
					g.DrawRectangle(m_oPenLine, rc);
					break;
				case enmGraphicTool.Circle:
					var rc2 = new Rectangle(Math.Min(pW[0].X, pW[1].X), Math.Min(pW[0].Y, pW[1].Y), Math.Abs(pW[1].X - pW[0].X), Math.Abs(pW[1].Y - pW[0].Y));
					g.DrawEllipse(m_oPenLine, rc2);
					break;
			}

			string strText = GraphicString(m_bShowMeasureSS);
			Point pMin = default;
			Point pMax = default;
			if (string.Compare(strText, "", false) != 0)
			{
				pMin.X = (int)Math.Round((m_p[2].DistMM - m_min.X) / scale);
				pMin.Y = (int)Math.Round((m_max.Y - m_p[2].UnfoldMM) / scale);
				pMax.X = (int)Math.Round((m_p[3].DistMM - m_min.X) / scale);
				pMax.Y = (int)Math.Round((m_max.Y - m_p[3].UnfoldMM) / scale);

				Point pMin2 = new Point(Math.Min(pMin.X, pMax.X), Math.Min(pMin.Y, pMax.Y));
				Point pMax2 = new Point(Math.Max(pMin.X, pMax.X), Math.Max(pMin.Y, pMax.Y));
				RectangleF oRectangle = new RectangleF(pMin2.X, pMin2.Y, pMax2.X - pMin2.X, pMax2.Y - pMin2.Y);
				DrawStringInRectangle(g, strText, oGraphicFont, oBrush, oRectangle, viewDir);
			}

			// Ending the container undoes the rotation before the Graphics object, created here,
			// is disposed.
			g.EndContainer(gc);
			g.Dispose();
			oBrush.Dispose();
		}

		/// <summary>
		/// Draws a curve through the given points with anti-aliasing. Any drawing exception is
		/// caught and dropped, so a degenerate projected segment does not abort the rest of a
		/// graphic's drawing.
		/// </summary>
		internal void DrawCurve(ref Graphics g, PointF[] p, ref Pen pen, bool bClosed = false)
		{
			g.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;
			try
			{
				if (bClosed)
					g.DrawClosedCurve(pen, p);
				else
					g.DrawCurve(pen, p);
			}
			catch (Exception ex)
			{
				// ex: Argumentausnahme: Das Array muss mindestens 2 Elemente enthalten.
				var exTest = ex;
			}
		}

		/// <summary>
		/// Recomputes frame corners 0 to 3 from the shape bounds, then refreshes the bounds.
		/// CalcMinMax runs first because both branches read m_min, m_max, m_minP and m_maxP.
		/// </summary>
		internal void SetCorners()
		{
			CalcMinMax();
			// A free frame only grows: a corner moves when the bounds extend past it and is never
			// pulled inward.
			if (m_enmFrameSize == eFrameSize.free) {
				if (m_min.X < m_p[0].DistMM)
					m_p[0].DistMM = m_min.X;
				if (m_min.Y < m_p[0].UnfoldMM)
					m_p[0].UnfoldMM = m_min.Y;
				if (m_max.X > m_p[1].DistMM)
					m_p[1].DistMM = m_max.X;
				if (m_max.Y > m_p[1].UnfoldMM)
					m_p[1].UnfoldMM = m_max.Y;
			} else {
				var edir = frmBase.SE.FrmM1.SSDir;
				// A scale factor of 0 is replaced by the current frame height as a fraction of
				// maxUnfoldMM. The setter keeps the result between 0.1 and 1.
				if (this.m_fFrameScaleFactor == 0)
					this.FrameScaleFactor = (float)Math.Abs(m_p[1].UnfoldMM - m_p[0].UnfoldMM) / sSSPos.maxUnfoldMM;

				// iAngle is the distance centre and iDist the unfold centre of the shape points,
				// despite their names.
				var iAngle = m_minP.X + (int)((m_maxP.X - m_minP.X) * 0.5);
				var iDist = m_minP.Y + (int)((m_maxP.Y - m_minP.Y) * 0.5);
				if (edir == enmSSDir.Outside || edir == enmSSDir.LeftInside) {
					// SS 02/08
					int iHeightMM = (int)Math.Round(sSSPos.maxUnfoldMM * this.m_fFrameScaleFactor);
					int iWidthMM = (int)Math.Round(iHeightMM * fFrameSizeFactor[(int)m_enmFrameSize]);
					int iOffsetUnfoldMM = iWidthMM / 10;
					int iPartMM = iWidthMM / 30;
					m_p[0].DistMM = iAngle - iWidthMM / 2;
					m_p[1].DistMM = iAngle + iWidthMM / 2;
					m_p[2].DistMM = m_p[0].DistMM + iPartMM;
					m_p[3].DistMM = m_p[1].DistMM - iPartMM;
					if (edir == enmSSDir.Outside) {
						// For Outside Top, the frame is shifted 50 mm up (strip minus margin), and
						// the label strip occupies the band 100 to 25 mm below corner 1.
						if (m_enmFrameSize == eFrameSize.fix4To3Top | m_enmFrameSize == eFrameSize.fix3To2Top | m_enmFrameSize == eFrameSize.fix5To4Top) {
							m_p[0].UnfoldMM = iDist + (iOffsetUnfoldMM - iPartMM) - iHeightMM / 2;
							m_p[1].UnfoldMM = iDist + (iOffsetUnfoldMM - iPartMM) + iHeightMM / 2;
							m_p[2].UnfoldMM = m_p[1].UnfoldMM - iPartMM - iOffsetUnfoldMM;
							m_p[3].UnfoldMM = m_p[1].UnfoldMM - iPartMM;
						} else {
							m_p[0].UnfoldMM = iDist - (iOffsetUnfoldMM - iPartMM) - iHeightMM / 2;
							m_p[1].UnfoldMM = iDist - (iOffsetUnfoldMM - iPartMM) + iHeightMM / 2;
							m_p[2].UnfoldMM = m_p[0].UnfoldMM + iPartMM;
							m_p[3].UnfoldMM = m_p[0].UnfoldMM + iPartMM + iOffsetUnfoldMM;
						}
					} else {
						if (m_enmFrameSize == eFrameSize.fix4To3Top | m_enmFrameSize == eFrameSize.fix3To2Top | m_enmFrameSize == eFrameSize.fix5To4Top) {
							m_p[0].UnfoldMM = iDist - (iOffsetUnfoldMM - iPartMM) - iHeightMM / 2;
							m_p[1].UnfoldMM = iDist - (iOffsetUnfoldMM - iPartMM) + iHeightMM / 2;
							m_p[2].UnfoldMM = m_p[0].UnfoldMM + iPartMM + iOffsetUnfoldMM;
							m_p[3].UnfoldMM = m_p[0].UnfoldMM + iPartMM;
						} else {
							m_p[0].UnfoldMM = iDist + (iOffsetUnfoldMM - iPartMM) - iHeightMM / 2;
							m_p[1].UnfoldMM = iDist + (iOffsetUnfoldMM - iPartMM) + iHeightMM / 2;
							m_p[2].UnfoldMM = m_p[1].UnfoldMM - iPartMM;
							m_p[3].UnfoldMM = m_p[1].UnfoldMM - iPartMM - iOffsetUnfoldMM;
						}
					}
				} else if (edir == enmSSDir.Inside || edir == enmSSDir.RightInside) {
					// FV
					int iWidthMM = (int)Math.Round(sSSPos.maxUnfoldMM * this.m_fFrameScaleFactor);
					int iHeightMM = (int)Math.Round(iWidthMM / fFrameSizeFactor[(int)m_enmFrameSize]);
					int iOffsetUnfoldMM = iWidthMM / 10;
					int iPartMM = iWidthMM / 30;
					m_p[0].UnfoldMM = iDist - iWidthMM / 2;
					m_p[1].UnfoldMM = iDist + iWidthMM / 2;
					m_p[2].UnfoldMM = m_p[0].UnfoldMM + iPartMM;
					m_p[3].UnfoldMM = m_p[1].UnfoldMM - iPartMM;
					if (edir == enmSSDir.Inside) {
						// SS 08
						if (m_enmFrameSize == eFrameSize.fix4To3Top | m_enmFrameSize == eFrameSize.fix3To2Top | m_enmFrameSize == eFrameSize.fix5To4Top) {
							m_p[0].DistMM = iAngle - (iOffsetUnfoldMM - iPartMM) - iHeightMM / 2;
							m_p[1].DistMM = iAngle - (iOffsetUnfoldMM - iPartMM) + iHeightMM / 2;
							m_p[2].DistMM = m_p[0].DistMM + iPartMM + iOffsetUnfoldMM;
							m_p[3].DistMM = m_p[0].DistMM + iPartMM;
						} else {
							m_p[0].DistMM = iAngle + (iOffsetUnfoldMM - iPartMM) - iHeightMM / 2;
							m_p[1].DistMM = iAngle + (iOffsetUnfoldMM - iPartMM) + iHeightMM / 2;
							m_p[2].DistMM = m_p[1].DistMM - iPartMM;
							m_p[3].DistMM = m_p[1].DistMM - iPartMM - iOffsetUnfoldMM;
						}
					} else {
						// SS 02
						if (m_enmFrameSize == eFrameSize.fix4To3Top | m_enmFrameSize == eFrameSize.fix3To2Top | m_enmFrameSize == eFrameSize.fix5To4Top) {
							m_p[0].DistMM = iAngle + (iOffsetUnfoldMM - iPartMM) - iHeightMM / 2;
							m_p[1].DistMM = iAngle + (iOffsetUnfoldMM - iPartMM) + iHeightMM / 2;
							m_p[2].DistMM = m_p[1].DistMM - iPartMM - iOffsetUnfoldMM;
							m_p[3].DistMM = m_p[1].DistMM - iPartMM;
						} else {
							m_p[0].DistMM = iAngle - (iOffsetUnfoldMM - iPartMM) - iHeightMM / 2;
							m_p[1].DistMM = iAngle - (iOffsetUnfoldMM - iPartMM) + iHeightMM / 2;
							m_p[2].DistMM = m_p[0].DistMM + iPartMM;
							m_p[3].DistMM = m_p[0].DistMM + iPartMM + iOffsetUnfoldMM;
						}
					}
				}
			}

			// The final refresh makes the bounds include the new corners used by hit tests.
			CalcMinMax();
		}

		/// <summary>
		/// Recomputes the cached length, area and ratio for the graphic's type. Tools that are not
		/// handled leave all three at 0, and m_fRatio keeps its previous value unless a branch sets
		/// it.
		/// </summary>
		internal void CalcMeasure()
		{
			m_fLength = 0;
			m_fArea = 0;

			if (m_eType != enmGraphicTool.WaterPoint)
			{
				if (m_eType == enmGraphicTool.Polygon)
				{
					int a;
					int b;
					int i1 = iP1;
					int x = 0;
					int y = 0;
					int loopTo = m_p.Length - 1;
					// Polygon length sums 2D segment lengths in mm. For example, (0,0), (30,40),
					// (30,100) give 50 + 60 = 110.
					for (int i = i1; i <= loopTo; i++)
					{
						a = m_p[i].DistMM;
						b = m_p[i].UnfoldMM;
						if (i > iP1)
						{
							var x1 = x - a;
							x1 = x1 * x1;
							var y1 = y - b;
							y1 = y1 * y1;
							m_fLength += (float)Math.Sqrt(x1 + y1);
						}
						x = a;
						y = b;
					}
				}
				else if (m_eType == enmGraphicTool.Weld)
				{
					if (m_enmDrawingMode == enmDrawingMode.SSDrawingMode)
					{
						// Weld length is 2D in SS mode and 3D in FV mode, between the first two
						// shape points.
						m_fLength = (float)m_p[iP1].Length2DToPos(m_p[iP1 + 1]);
					}
					else if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode)
					{
						m_fLength = (float)m_p[iP1].Length3DToPos(m_p[iP1 + 1]);
					}
				}
				else if (m_eType == enmGraphicTool.WaterLine)
				{
					if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode)
					{
						// draw circle segment
						double r = sSSPos.maxRadiusMM; // feather length in mm
						double d = 2 * r; // feather diameter in mm
						double c = m_p[iP1].Length3DToPos(m_p[iP1 + 1]); // feather chord in mm
						double cr = Math.Sqrt(r * r - (c / 2) * (c / 2));
						double h1 = r - cr;
						double a = 2 * Math.Asin(c / (2 * r));                 // arc angle of the circle segment in rad
						double ad = Math.PI * r * r;                        // area of the circle
						double acs = r * r * (Math.PI - a / 2 + Math.Sin(a) / 2);   // arc circle segment in mm
						double areaCircSeg;
						// A clock difference below 6 hours means the endpoints span less than half
						// the circumference, giving the smaller segment. Example: r 100 and c 160
						// give cr 60, height 40, ratio 0.2 and an area of about 4473 mm².
						if (Math.Abs((m_p[iP1].ClockH - m_p[iP1 + 1].ClockH)) < 6)
						{
							// sections smaller than 180°
							areaCircSeg = ad - acs;
						}
						else
						{
							// sections greater than 180°
							areaCircSeg = acs;
							h1 = r + cr;
						}
						m_fArea = (float)areaCircSeg;
						m_fLength = (float)c;
						m_fRatio = (float)(h1 / d);
					}
				}
				else if (m_eType == enmGraphicTool.Distance)
				{
					// Distance always uses the 3D length, whatever the drawing mode.
					m_fLength = (float)m_p[iP1].Length3DToPos(m_p[iP1 + 1]);
				}
				else if (m_eType == enmGraphicTool.Rect)
				{
					if (m_enmDrawingMode == enmDrawingMode.SSDrawingMode)
					{
						// SS area is the axis-aligned product. For example, 100 mm by 60 mm gives
						// 6000 mm².
						double dDist = Math.Abs(m_p[iP1 + 1].DistMM - m_p[iP1].DistMM);
						double dUnfold = Math.Abs(m_p[iP1 + 1].UnfoldMM - m_p[iP1].UnfoldMM);
						m_fArea = (float)(dDist * dUnfold);
					}
					else if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode)
					{
						// FV area multiplies the x and y extents of the 3D vectors, and the ratio
						// relates it to the full cross-section πr².
						double dx = Math.Abs((m_p[iP1 + 1].Vec3D.x - m_p[iP1].Vec3D.x));
						double dy = Math.Abs((m_p[iP1 + 1].Vec3D.y - m_p[iP1].Vec3D.y));
						m_fArea = (float)(dx * dy);
						if ((int)sSSPos.maxRadiusMM != 0)
						{
							m_fRatio = (float)(m_fArea / (Math.PI * (int)sSSPos.maxRadiusMM * (int)sSSPos.maxRadiusMM));
						}
						else
						{
							m_fRatio = (float)0;
						}
					}
				}
				else if (m_eType == enmGraphicTool.Circle)
				{
					// Ellipse area from the half-axes. For example, a 100 by 60 box gives π·50·30
					// ≈ 4712.
					double a = Math.Abs(m_p[iP1 + 1].DistMM - m_p[iP1].DistMM) / 2.0;
					double b = Math.Abs(m_p[iP1 + 1].UnfoldMM - m_p[iP1].UnfoldMM) / 2.0;
					m_fArea = (float)(Math.PI * a * b);
				}
				else if (m_eType == enmGraphicTool.Area)
				{
				if (m_enmDrawingMode == enmDrawingMode.SSDrawingMode)
					{
						//Area und Ratio für 3D-Methode ergeben keinen Sinn
						sSSPos[] p2 = m_p;
						// Appends a copy of the first shape point to a new array so the loop's
						// last term closes the polygon. m_p itself is not enlarged.
						p2 = (sSSPos[])Utils.CopyArray(p2, new sSSPos[p2.Length + 1]);
						p2[p2.Length - 1] = m_p[iP1];
						int i1 = iP1;

						int loopTo = m_p.Length - 1;
						for (int i = i1; i <= loopTo; i++)
						{
							// Shoelace formula. For example, the square (0,0), (10,0), (10,10),
							// (0,10) sums to 200, and half of its absolute value gives 100.
							m_fArea += (float)(p2[i].DistMM * p2[i + 1].UnfoldMM - p2[i].UnfoldMM * p2[i + 1].DistMM);
						}
						m_fArea = Math.Abs(m_fArea / 2);
					}
					else if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode)
					{
						sSSPos[] p2 = m_p;
						p2 = (sSSPos[])Utils.CopyArray(p2, new sSSPos[p2.Length + 1]);
						p2[p2.Length - 1] = m_p[iP1];
						int i1 = iP1;

						int loopTo = m_p.Length - 1;
						for (int i = i1; i <= loopTo; i++)
						{
							m_fArea += (float)(p2[i].Vec3D.x * p2[i + 1].Vec3D.y - p2[i].Vec3D.y * p2[i + 1].Vec3D.x);
						}
						m_fArea = Math.Abs(m_fArea / 2);
						if ((int)sSSPos.maxRadiusMM != 0)
						{
							m_fRatio = (float)(m_fArea / (Math.PI * (int)sSSPos.maxRadiusMM * (int)sSSPos.maxRadiusMM));
						}
						else
						{
							m_fRatio = (float)0;
						}
					}
				}
			}
		}

		/// <summary>
		/// Resets the bounds to extreme values, then widens them over every point except handles 4
		/// and 5. A graphic lying entirely above or entirely below the unfold range is then moved
		/// by one full circumference.
		/// </summary>
		internal void CalcMinMax()
		{
			m_min.X = int.MaxValue;
			m_max.X = int.MinValue;
			m_min.Y = int.MaxValue;
			m_max.Y = int.MinValue;
			m_minP.X = int.MaxValue;
			m_maxP.X = int.MinValue;
			m_minP.Y = int.MaxValue;
			m_maxP.Y = int.MinValue;

			int loopTo = m_p.Length - 1;
			for (int i = 0; i <= loopTo; i++)
			{
				if (!(i == 4) & !(i == 5))
				{
					modGlobal.SetMinMaxPoint(m_p[i], ref m_min, ref m_max);
					// The shape-only bounds skip the frame and label slots, so the centre used by
					// SetCorners ignores the frame.
					if (i >= iP1)
						modGlobal.SetMinMaxPoint(m_p[i], ref m_minP, ref m_maxP);
				}
			}

			// Example with maxUnfoldMM 1000: points at 1100 to 1300 move to 100 to 300. A graphic
			// straddling either edge is left as it is.
			if (m_min.Y > (int)sSSPos.maxUnfoldMM)
			{
				int loopTo1 = m_p.Length - 1;
				for (int i = 0; i <= loopTo1; i++)
				{
					if (!(i == 4) & !(i == 5))
						m_p[i].UnfoldMM -= (int)sSSPos.maxUnfoldMM;
				}
				m_min.Y -= (int)sSSPos.maxUnfoldMM;
				m_minP.Y -= (int)sSSPos.maxUnfoldMM;
				m_max.Y -= (int)sSSPos.maxUnfoldMM;
				m_maxP.Y -= (int)sSSPos.maxUnfoldMM;
			}

			if (m_max.Y < 0)
			{
				int loopTo2 = m_p.Length - 1;
				for (int i = 0; i <= loopTo2; i++)
				{
					if (!(i == 4) & !(i == 5))
						m_p[i].UnfoldMM += (int)sSSPos.maxUnfoldMM;
				}
				m_max.Y += (int)sSSPos.maxUnfoldMM;
				m_maxP.Y += (int)sSSPos.maxUnfoldMM;
				m_min.Y += (int)sSSPos.maxUnfoldMM;
				m_minP.Y += (int)sSSPos.maxUnfoldMM;
			}
		}

		/// <summary>
		/// Bounds of the cached SS handle rectangles, skipping 4 and 5. The rectangles are only as
		/// current as the last selected DrawInSS.
		/// </summary>
		internal void GetMinMaxSS(ref Point min, ref Point max)
		{
			min.X = int.MaxValue;
			max.X = int.MinValue;
			min.Y = int.MaxValue;
			max.Y = int.MinValue;
			int loopTo = m_pSS.Length - 1;
			for (int i = 0; i <= loopTo; i++)
			{
				if (!(i == 4) & !(i == 5))
					modGlobal.SetMinMaxPoint(m_pSS[i], ref min, ref max);
			}
		}

		/// <summary>
		/// Pixel bounds over all projected shape segments (pW[3] onward), then padded by iPW on
		/// every side. For example, a minimum X of 100 becomes 92.
		/// </summary>
		internal void GetMinMaxFV(ref PointF[][] pW, ref Point min, ref Point max)
		{
			min.X = int.MaxValue;
			max.X = int.MinValue;
			min.Y = int.MaxValue;
			max.Y = int.MinValue;
			int loopTo = pW.Length - 1;
			for (int i = 3; i <= loopTo; i++)
			{
				int loopTo1 = pW[i].Length - 1;
				for (int j = 0; j <= loopTo1; j++)
				{
					if (pW[i][j].X < min.X)
						min.X = (int)Math.Round((double)pW[i][j].X);
					if (pW[i][j].X > max.X)
						max.X = (int)Math.Round((double)pW[i][j].X);
					if (pW[i][j].Y < min.Y)
						min.Y = (int)Math.Round((double)pW[i][j].Y);
					if (pW[i][j].Y > max.Y)
						max.Y = (int)Math.Round((double)pW[i][j].Y);
				}
			}
			min.X -= iPW;
			min.Y -= iPW;
			max.X += iPW;
			max.Y += iPW;
		}

		/// <summary>
		/// Gets the bounds in SS.
		/// </summary>
		private Rectangle GetBoundingRect(ref Point[] pW)
		{
			// Bounding box over all screen points except handles 4 and 5. It therefore includes
			// the frame corners and label corners.
			Point min = new Point();
			Point max = new Point();
			min.X = int.MaxValue;
			max.X = int.MinValue;
			min.Y = int.MaxValue;
			max.Y = int.MinValue;

			int loopTo = pW.Length - 1;
			for (int i = 0; i <= loopTo; i++)
			{
				if (!(i == 4) & !(i == 5))
					modGlobal.SetMinMaxPoint(pW[i], ref min, ref max);
			}

			return new Rectangle(min.X, min.Y, max.X - min.X, max.Y - min.Y);
		}

		/// <summary>
		/// Draws <paramref name="sText" /> centered in <paramref name="oRectangleF" /> trying to adjust the font size
		/// until all characters are contained in the rectangle.
		/// </summary>
		/// <param name="g"><c>Graphics</c> object</param>
		/// <param name="sText">Text to draw</param>
		/// <param name="oFont"><c>Font</c> object used as start size</param>
		/// <param name="oBrush"><c>Brush</c> object used for drawing the text</param>
		/// <param name="oRectangleF">Rectangle in which the text is centered and the font size adjusted to</param>
		private void DrawStringInRectangle(Graphics g, string sText, Font oFont, Brush oBrush, RectangleF oRectangleF, enmSSDir viewDir)
		{
			// Draws the text inside a container so the rotation for the Inside, RightInside and
			// LeftInside views is undone at EndContainer. For rotated views, width and height of
			// the box are swapped to match the turned text.
			Drawing2D.GraphicsContainer gc;

			// create copy of font
			Font oNewFont = new Font(oFont.FontFamily, oFont.Size, oFont.Style, oFont.Unit, oFont.GdiCharSet, oFont.GdiVerticalFont);
			Font oPrevFont;

			// draw text highest quality
			g.TextRenderingHint = Text.TextRenderingHint.AntiAlias;

			// rotate and move string if in 08:00 and 05:00 mode
			gc = g.BeginContainer();
			if (viewDir == enmSSDir.Inside) {
				var matrix = g.Transform;
				var p = new PointF(oRectangleF.X, oRectangleF.Y);
				// For Inside, the text is rotated -90° about the box's top-left, and the
				// translation moves it back into the box.
				matrix.RotateAt(-90, p, Drawing2D.MatrixOrder.Append);
				matrix.Translate(-oRectangleF.Height, 0);
				g.Transform = matrix;
				var w = oRectangleF.Height;
				oRectangleF.Height = oRectangleF.Width;
				oRectangleF.Width = w;
			} else if (viewDir == enmSSDir.RightInside) {
				var matrix = g.Transform;
				var p = new PointF(oRectangleF.X, oRectangleF.Y);
				matrix.RotateAt(90, p, Drawing2D.MatrixOrder.Append);
				matrix.Translate(0, -oRectangleF.Width);
				g.Transform = matrix;
				var h = oRectangleF.Height;
				oRectangleF.Height = oRectangleF.Width;
				oRectangleF.Width = h;
			} else if (viewDir == enmSSDir.LeftInside) {
				var matrix = g.Transform;
				var p = new PointF(oRectangleF.X, oRectangleF.Y);
				matrix.RotateAt(180, p, Drawing2D.MatrixOrder.Append);
				matrix.Translate(-oRectangleF.Width, -oRectangleF.Height);
				g.Transform = matrix;
			}

			// check if string fits original font size in rectangle
			if (StringFitsInRectangle(g, sText, oNewFont, oRectangleF)) {
				// enlarge font size until it does not fit anymore or is as big as the original string
				if (oNewFont.Size < oFont.Size) {
					do {
						oPrevFont = oNewFont;
						oNewFont = new Font(oNewFont.FontFamily, oNewFont.Size + 1, oNewFont.Style, oNewFont.Unit, oNewFont.GdiCharSet);
						oPrevFont.Dispose();
					} while (!(!StringFitsInRectangle(g, sText, oNewFont, oRectangleF) | oNewFont.Size > oFont.Size));
					// decrease size minimal
					do {
						oPrevFont = oNewFont;
						oNewFont = new Font(oNewFont.FontFamily, oNewFont.Size - 0.1f, oNewFont.Style, oNewFont.Unit, oNewFont.GdiCharSet);
						oPrevFont.Dispose();
					} while (!StringFitsInRectangle(g, sText, oNewFont, oRectangleF));
				}
			} else {
				// create new font with same style and decrease size
				do {
					// Stops shrinking at about 1 point, so very long text in a tiny box is drawn
					// at the smallest size tried.
					if (oNewFont.Size <= 1.1f)
						break;
					oPrevFont = oNewFont;
					oNewFont = new Font(oNewFont.FontFamily, oNewFont.Size - 1, oNewFont.Style, oNewFont.Unit, oNewFont.GdiCharSet);
					oPrevFont.Dispose();
				} while (!StringFitsInRectangle(g, sText, oNewFont, oRectangleF));
				// increase size minimal
				do {
					oPrevFont = oNewFont;
					oNewFont = new Font(oNewFont.FontFamily, oNewFont.Size + 0.1f, oNewFont.Style, oNewFont.Unit, oNewFont.GdiCharSet);
					oPrevFont.Dispose();
				} while (!(!StringFitsInRectangle(g, sText, oNewFont, oRectangleF) | oNewFont.Size > oFont.Size));
				// decrease to last font size that fits
				oPrevFont = oNewFont;
				oNewFont = new Font(oNewFont.FontFamily, oNewFont.Size - 0.1f, oNewFont.Style, oNewFont.Unit);
				oPrevFont.Dispose();
			}
			// draw string
			g.DrawString(sText, oNewFont, oBrush, oRectangleF);
			oNewFont.Dispose();

			// set text back to system default
			g.TextRenderingHint = Text.TextRenderingHint.SystemDefault;
			g.EndContainer(gc);
		}

		/// <summary>
		/// Checks if <paramref name="sText" /> fits in <paramref name="oRectangleF" /> completely.
		/// </summary>
		/// <param name="g"><c>Graphics</c> object</param>
		/// <param name="sText">Text to draw</param>
		/// <param name="oFont"><c>Font</c> object used for drawing the text</param>
		/// <param name="oRectangleF">Rectangle into which to check if the string fits</param>
		private bool StringFitsInRectangle(Graphics g, string sText, Font oFont, RectangleF oRectangleF)
		{
			// Measures only the first and last character. If both lie inside the box the whole
			// string is treated as fitting. Callers only pass non-empty text, since an empty
			// string would give a range starting at -1.
			bool returnFitsInRectangle;

			// add ranges for first and last char, so we can ensure the string is completely covered
			CharacterRange[] oCharacterRanges = { new CharacterRange(0, 1), new CharacterRange(sText.Length - 1, 1) };
			// Create new instance of StringFormat
			StringFormat oStringFormat = new StringFormat();
			// don't clip outside the rectangle
			oStringFormat.FormatFlags = StringFormatFlags.NoClip;
			// set character ranges
			oStringFormat.SetMeasurableCharacterRanges(oCharacterRanges);

			// get bounding rectangles for the two character ranges
			Region[] oRegions = g.MeasureCharacterRanges(sText, oFont, oRectangleF, oStringFormat);
			RectangleF oRectangleF_CR0 = oRegions[0].GetBounds(g);
			RectangleF oRectangleF_CR1 = oRegions[1].GetBounds(g);
			oStringFormat.Dispose();
			foreach (Region oRegion in oRegions)
				oRegion.Dispose();

			// make sure we don't get evil floating point rounding errors and round the rectangles to whole numbers,
			// because sometimes Contains() returns False because of tiny differences in the rectangles (e.g. 1.375234E-05)

			oRectangleF_CR0.X = (int)Math.Round((double)oRectangleF_CR0.X);
			oRectangleF_CR0.Y = (int)Math.Round((double)oRectangleF_CR0.Y);
			oRectangleF_CR0.Width = (int)Math.Round((double)oRectangleF_CR0.Width);
			oRectangleF_CR0.Height = (int)Math.Round((double)oRectangleF_CR0.Height);

			oRectangleF_CR1.X = (int)Math.Round((double)oRectangleF_CR1.X);
			oRectangleF_CR1.Y = (int)Math.Round((double)oRectangleF_CR1.Y);
			oRectangleF_CR1.Width = (int)Math.Round((double)oRectangleF_CR1.Width);
			oRectangleF_CR1.Height = (int)Math.Round((double)oRectangleF_CR1.Height);

			// An empty bound means the character got no layout area in this box, which counts as
			// not fitting.
			if (oRectangleF_CR0.IsEmpty)
			{
				returnFitsInRectangle = false;
			}
			else if (oRectangleF_CR1.IsEmpty)
			{
				returnFitsInRectangle = false;
			}
			else
			{
				// and now check if the rectangle contains the character range rectangles
				bool bContained0 = oRectangleF.Contains(oRectangleF_CR0);
				bool bContained1 = oRectangleF.Contains(oRectangleF_CR1);
				returnFitsInRectangle = bContained0 & bContained1;
			}

			return returnFitsInRectangle;
		}

		/// <summary>
		/// Largest absolute value of four, e.g. (-5, 3, -8, 2) gives 8. MinAbs gives 2 for the same
		/// input.
		/// </summary>
		private int MaxAbs(int a, int b, int c, int d)
		{
			return Math.Max(Math.Max(Math.Max(Math.Abs(a), Math.Abs(b)), Math.Abs(c)), Math.Abs(d));
		}

		private int MinAbs(int a, int b, int c, int d)
		{
			return Math.Min(Math.Min(Math.Min(Math.Abs(a), Math.Abs(b)), Math.Abs(c)), Math.Abs(d));
		}

		private void DefineAutoTextRect(Graphics g, Rectangle rcFV, ref Rectangle rcAuto)
		{
			// rc1 is the projected graphic's pixel bounds. Its corners are mirrored through the
			// centre of rcFV: with a centre (400, 300), a corner (100, 50) maps to (700, 550).
			Rectangle rc1 = new Rectangle(m_minPFV.X, m_minPFV.Y, m_maxPFV.X - m_minPFV.X, m_maxPFV.Y - m_minPFV.Y);
			// The blue, green and orange outlines drawn here show the object box, the mirrored box
			// and the chosen text box.
			g.DrawRectangle(Pens.Blue, rc1);

			Point pCenter = new Point(rcFV.Width / 2, rcFV.Height / 2);

			Point p1 = new Point(m_minPFV.X - pCenter.X, m_minPFV.Y - pCenter.Y);
			Point p2 = new Point(m_minPFV.X - pCenter.X, m_maxPFV.Y - pCenter.Y);
			Point p3 = new Point(m_maxPFV.X - pCenter.X, m_maxPFV.Y - pCenter.Y);
			Point p4 = new Point(m_maxPFV.X - pCenter.X, m_minPFV.Y - pCenter.Y);

			Point p5 = new Point(0 - p1.X + pCenter.X, 0 - p1.Y + pCenter.Y);
			Point p6 = new Point(0 - p2.X + pCenter.X, 0 - p2.Y + pCenter.Y);
			Point p7 = new Point(0 - p3.X + pCenter.X, 0 - p3.Y + pCenter.Y);
			Point p8 = new Point(0 - p4.X + pCenter.X, 0 - p4.Y + pCenter.Y);

			Point p9 = new Point(MinAbs(p5.X, p6.X, p7.X, p8.X), MinAbs(p5.Y, p6.Y, p7.Y, p8.Y));
			Point p10 = new Point(MaxAbs(p5.X, p6.X, p7.X, p8.X), MaxAbs(p5.Y, p6.Y, p7.Y, p8.Y));

			Rectangle rc2 = new Rectangle(p9.X, p9.Y, p10.X - p9.X, p10.Y - p9.Y);
			g.DrawRectangle(Pens.Green, rc2);

			rcAuto.X = rc2.X;
			rcAuto.Y = rc2.Y;
			rcAuto.Width = rc2.Width;
			rcAuto.Height = rc2.Height;

			// move string rect so it does not overlap the measure object rect
			if (rc2.Left > rc1.Right) {
				rcAuto.X = rc1.Right;
				rcAuto.Width = rc2.Right - rcAuto.X;
				// check if we can place the rect up or below the measure object rect
				if (rc2.Top > rc1.Bottom) {
					rcAuto.Y = rc1.Bottom;
				}
				if (rc2.Bottom < rc1.Top) {
					rcAuto.Y = rc1.Top - rc2.Height;
				}
			} else if (rc2.Right < rc1.Left) {
				rcAuto.Width = rc1.Left - rcAuto.X;
				rcAuto.Height = rc2.Height;
				// check if we can place the rect up or below the measure object rect
				if (rc2.Top > rc1.Bottom) {
					rcAuto.Y = rc1.Bottom;
				}
				if (rc2.Bottom < rc1.Top) {
					rcAuto.Y = rc1.Top - rc2.Height;
				}
			} else if (rc2.Bottom < rc1.Top) {
				rcAuto.Width = rc2.Width;
				rcAuto.Height = rc1.Top - rcAuto.Y;
			} else if (rc2.Top > rc1.Bottom) {
				rcAuto.Y = rc1.Bottom;
				rcAuto.Height = rcAuto.Bottom - rc1.Bottom;
			}

			g.DrawRectangle(Pens.Orange, rcAuto);
		}

		/// <summary>
		/// Checks if the position is within the bounds of the graphic in SS.
		/// </summary>
		/// <param name="pos">sSSPos to check</param>
		/// <returns><c>Boolean</c> value telling whether or not the pos is within or outside the bounds.</returns>
		internal bool IsHitInSS(sSSPos pos)
		{
			// A distance hit alone counts for FV-mode graphics, because in SS they are drawn as a
			// vertical line across the full height.
			bool v_isInSS = false;
			if (pos.DistMM >= m_min.X & pos.DistMM <= m_max.X) {
				if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode) {
					v_isInSS = true;
				} else {
					//Hit target
					if (m_iShift2ndDrawY == 0) {
						//1st target-drawing path (no shift; 2. target-drawing path is deactivated)
						if (pos.UnfoldMM >= m_min.Y & pos.UnfoldMM <= m_max.Y) {
							v_isInSS = true;
						}
					} else {
						//2nd target-drawing path (with y-SS-shift if activated in Scanex here only at the begin or end of the unfold coordinates)
						if (m_iShift2ndDrawY > 0) {
							//shift in positiv direction at the end of the unfold coordinates
							if (pos.UnfoldMM >= m_min.Y & pos.UnfoldMM <= m_max.Y | pos.UnfoldMM + sSSPos.maxUnfoldMM >= m_min.Y & pos.UnfoldMM + sSSPos.maxUnfoldMM <= m_max.Y) {
								v_isInSS = true;
							}
						} else {
							//shift in negativ direction at the start of the unfold coordinates
							if (pos.UnfoldMM >= m_min.Y & pos.UnfoldMM <= m_max.Y | pos.UnfoldMM - sSSPos.maxUnfoldMM >= m_min.Y & pos.UnfoldMM - sSSPos.maxUnfoldMM <= m_max.Y) {
								v_isInSS = true;
							}
						}
					}
				}
			}
			return v_isInSS;
		}

		/// <summary>
		/// Checks if the position is within the bounds of the graphic in FV.
		/// </summary>
		/// <param name="pos">sSSPos to check</param>
		/// <returns><c>Boolean</c> value telling whether or not the pos is within or outside the bounds.</returns>
		internal bool IsHitInFV(sSSPos pos)
		{
			// FV-mode graphics match on distance. Once selected, they also require the position's
			// radius to be at most maxRadiusMM.
			bool v_isInFV;
			if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode) {
				if (pos.DistMM >= m_min.X & pos.DistMM <= m_max.X) {
					if (m_bIsSelected) {
						if (pos.RadiusMM <= sSSPos.maxRadiusMM) {
							v_isInFV = true;
						} else {
							v_isInFV = false;
						}
					} else {
						v_isInFV = true;
					}
				} else {
					v_isInFV = false;
				}
			} else if (m_enmDrawingMode == enmDrawingMode.SSDrawingMode) {
				if (pos.DistMM >= m_min.X & pos.DistMM <= m_max.X) {
					// pos is a copy, so this clock adjustment stays local to the test.
					if (pos.ClockH < sSSPos.startH) {
						pos.ClockH += 12;
					}
					//Hit target
					if (m_iShift2ndDrawY == 0) {
						//1st target-drawing path (no shift; 2. target-drawing path is deactivated)
						if (pos.UnfoldMM >= m_min.Y & pos.UnfoldMM <= m_max.Y) {
							v_isInFV = true;
						} else {
							v_isInFV = false;
						}
					} else {
						//2nd target-drawing path (with y-SS-shift if activated in Scanex here only at the begin or end of the unfold coordinates)
						if (m_iShift2ndDrawY > 0) {
							//shift in positiv direction at the end of the unfold coordinates
							if (pos.UnfoldMM >= m_min.Y & pos.UnfoldMM <= m_max.Y | pos.UnfoldMM + sSSPos.maxUnfoldMM >= m_min.Y & pos.UnfoldMM + sSSPos.maxUnfoldMM <= m_max.Y) {
								v_isInFV = true;
							} else {
								v_isInFV = false;
							}
						} else {
							//shift in negativ direction at the start of the unfold coordinates
							if (pos.UnfoldMM >= m_min.Y & pos.UnfoldMM <= m_max.Y | pos.UnfoldMM - sSSPos.maxUnfoldMM >= m_min.Y & pos.UnfoldMM - sSSPos.maxUnfoldMM <= m_max.Y) {
								v_isInFV = true;
							} else {
								v_isInFV = false;
							}
						}
					}
				} else {
					v_isInFV = false;
				}
			} else {
				v_isInFV = false;
			}
			return v_isInFV;
		}

		/// <summary>
		/// Checks if the given 2D mouse position (screen pixel) is within the bounds of the graphic in 2D FV-mode
		/// </summary>
		/// <param name="mouseX">X pixel coordinate to check</param>
		/// <param name="mouseY">Y pixel coordinate to check</param>
		/// <returns><c>Boolean</c> value telling whether or not the position is within the graphics bounds.</returns>
		internal bool IsHitInFV(int mouseX, int mouseY)
		{
			// Strict comparison against the pixel bounds from the last DrawInFV. After
			// ZeroMinMaxPFV, no mouse position hits.
			bool v_isInFVMode;
			if (mouseX > m_minPFV.X & mouseX < m_maxPFV.X & mouseY > m_minPFV.Y & mouseY < m_maxPFV.Y) {
				v_isInFVMode = true;
			} else {
				v_isInFVMode = false;
			}
			return v_isInFVMode;
		}

		/// <summary>
		/// Returns the first handle whose cached SS rectangle contains (x, y), skipping 4 and 5.
		/// selectedPoint stays -1 when none matches.
		/// </summary>
		internal bool PointIsHitInSS(int x, int y, ref int selectedPoint)
		{
			bool returnHit = false;
			selectedPoint = -1;
			int loopTo = m_pSS.Length - 1;
			for (int i = 0; i <= loopTo; i++)
			{
				if (!(i == 4) & !(i == 5) && x >= m_pSS[i].Left & x <= m_pSS[i].Right)
				{
					if (m_iShift2ndDrawY == 0)
					{
						//1st target-drawing path (no shift; 2. target-drawing path is deactivated)
						if (y >= m_pSS[i].Top & y <= m_pSS[i].Bottom)
						{
							selectedPoint = i;
							returnHit = true;
							break;
						}
					}
					else
					{
						//2nd target-drawing path (with y-shift)
						if (y >= m_pSS[i].Top & y <= m_pSS[i].Bottom | y + m_iShift2ndDrawY >= m_pSS[i].Top & y + m_iShift2ndDrawY <= m_pSS[i].Bottom)
						{
							selectedPoint = i;
							returnHit = true;
							break;
						}
					}
				}
			}

			return returnHit;
		}

		/// <summary>
		/// Starts at 4 because DrawInFV only fills slots 4 and up: the label handles and the
		/// shape-point handles.
		/// </summary>
		internal bool PointIsHitInFV(int x, int y, ref int selectedPoint)
		{
			bool returnHit = false;
			selectedPoint = -1;
			int loopTo = m_pFV.Length - 1;
			for (int i = 4; i <= loopTo; i++)
			{
				if (x >= m_pFV[i].Left & x <= m_pFV[i].Right && y >= m_pFV[i].Top & y <= m_pFV[i].Bottom)
				{
					selectedPoint = i;
					returnHit = true;
					break;
				}
			}
			return returnHit;
		}

		/// <summary>
		/// Moves the whole graphic by fromPos - toPos. In SS mode, handles 4 and 5 only follow in
		/// distance. FV water lines slide only their endpoints' unfold, and other FV graphics shift
		/// every point in 3D.
		/// </summary>
		internal void MoveInFV(sSSPos fromPos, sSSPos toPos)
		{
			if (m_enmDrawingMode == enmDrawingMode.SSDrawingMode)
			{
				int loopTo = m_p.Length - 1;
				for (int i = 0; i <= loopTo; i++)
				{
					m_p[i].DistMM += (fromPos.DistMM - toPos.DistMM);
					m_p[i].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					if (!(i == 4) & !(i == 5))
					{
						m_p[i].UnfoldMM += (fromPos.UnfoldMM - toPos.UnfoldMM);
						m_p[i].RadiusMM += (fromPos.RadiusMM - toPos.RadiusMM);
					}
				}
			}
			else if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode)
			{
				if (m_eType == enmGraphicTool.WaterLine)
				{
					m_p[iP1].UnfoldMM += (fromPos.UnfoldMM - toPos.UnfoldMM);
					m_p[iP1 + 1].UnfoldMM += (fromPos.UnfoldMM - toPos.UnfoldMM);
				}
				else
				{
					clsVec3 vecFrom = fromPos.Vec3D;
					clsVec3 vecTo = toPos.Vec3D;
					int loopTo = m_p.Length - 1;
					for (int i = 0; i <= loopTo; i++)
					{
						// Every point receives the same 3D offset, then its distance goes through
						// ClampDist again.
						m_p[i].Vec3D = clsVec3.Add(m_p[i].Vec3D, clsVec3.Subtract(vecFrom, vecTo));
						m_p[i].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					}
				}
			}

			CalcMinMax();
		}

		/// <summary>
		/// Like MoveInFV in SS mode. For FV-mode graphics only the distance changes, since their
		/// unfold and radius belong to the cross-section.
		/// </summary>
		internal void MoveInSS(sSSPos fromPos, sSSPos toPos)
		{
			if (m_enmDrawingMode == enmDrawingMode.SSDrawingMode)
			{
				int loopTo = m_p.Length - 1;
				for (int i = 0; i <= loopTo; i++)
				{
					m_p[i].DistMM += (fromPos.DistMM - toPos.DistMM);
					m_p[i].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
					if (!(i == 4) & !(i == 5))
					{
						m_p[i].UnfoldMM += (fromPos.UnfoldMM - toPos.UnfoldMM);
						m_p[i].RadiusMM += (fromPos.RadiusMM - toPos.RadiusMM);
					}
				}
			}
			else if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode)
			{
				int loopTo = m_p.Length - 1;
				for (int i = 0; i <= loopTo; i++)
				{
					m_p[i].DistMM += (fromPos.DistMM - toPos.DistMM);
					m_p[i].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				}
			}

			CalcMinMax();
		}

		/// <summary>
		/// Moves one point by fromPos - toPos, rebuilds the corners, and keeps the graphic within
		/// one circumference. Out-of-range indices only produce a message.
		/// </summary>
		internal void PointMoveInSS(sSSPos fromPos, sSSPos toPos, int selectedPoint)
		{
			if (selectedPoint >= 0 & selectedPoint < m_p.Length)
			{
				// Distance changes for SS graphics and for frame and label slots 0 to 3. FV shape
				// points keep their distance.
				if (m_enmDrawingMode == enmDrawingMode.SSDrawingMode | selectedPoint < 4)
				{
					m_p[selectedPoint].DistMM += (fromPos.DistMM - toPos.DistMM);
					m_p[selectedPoint].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				}
				m_p[selectedPoint].UnfoldMM += (fromPos.UnfoldMM - toPos.UnfoldMM);

				// WaterLine shape points are pinned to the full radius so the chord geometry in
				// CalcMeasure stays on the circle.
				if (m_eType == enmGraphicTool.WaterLine & selectedPoint >= iP1) {
					m_p[selectedPoint].RadiusMM = (int)sSSPos.maxRadiusMM;
				} else {
					m_p[selectedPoint].RadiusMM += (fromPos.RadiusMM - toPos.RadiusMM);
				}

				SetCorners();
				// Example with maxUnfoldMM 1000: dragging the top point to 1100 while the bottom
				// is at 0 gives dy 100, and points more than 1000 below the top move up by 100.
				if (m_max.Y - m_min.Y > sSSPos.maxUnfoldMM)
				{
					int dy = m_max.Y - m_min.Y - (int)sSSPos.maxUnfoldMM;
					if (m_p[selectedPoint].UnfoldMM == m_max.Y)
					{
						int loopTo = m_p.Length - 1;
						for (int i = 0; i <= loopTo; i++)
						{
							if (!(i == 4) & !(i == 5) && m_max.Y - m_p[i].UnfoldMM > sSSPos.maxUnfoldMM)
								m_p[i].UnfoldMM += dy;
						}
					}
					else if (m_p[selectedPoint].UnfoldMM == m_min.Y)
					{
						int loopTo1 = m_p.Length - 1;
						for (int i = 0; i <= loopTo1; i++)
						{
							if (!(i == 4) & !(i == 5))
							{
								if (m_p[i].UnfoldMM - Min.Y > sSSPos.maxUnfoldMM)
									m_p[i].UnfoldMM -= dy;
							}
						}
					}
				}

				CalcMeasure();
			}
			else
			{
				frmBase.SE.Msg("clsGraphics::PointMove: selectedPoint out of range: " + selectedPoint.ToString());
			}
		}

		/// <summary>
		/// Unlike PointMoveInSS, distance changes only for SS graphics' slots above 3. Moving
		/// corner 0 or 1 only refreshes bounds, so a manually dragged frame corner is kept.
		/// </summary>
		internal void PointMoveInFV(sSSPos fromPos, sSSPos toPos, int selectedPoint)
		{
			if (selectedPoint >= 0 & selectedPoint < m_p.Length)
			{
				if (m_enmDrawingMode == enmDrawingMode.SSDrawingMode & selectedPoint > 3)
				{
					m_p[selectedPoint].DistMM += (fromPos.DistMM - toPos.DistMM);
					m_p[selectedPoint].ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				}
				m_p[selectedPoint].UnfoldMM += (fromPos.UnfoldMM - toPos.UnfoldMM);

				if (m_eType == enmGraphicTool.WaterLine & selectedPoint >= iP1) {
					m_p[selectedPoint].RadiusMM = (int)sSSPos.maxRadiusMM;
				} else {
					m_p[selectedPoint].RadiusMM += (fromPos.RadiusMM - toPos.RadiusMM);
				}
				if (selectedPoint < 2)
					CalcMinMax();
				else
					SetCorners();
				CalcMeasure();
			}
			else
				frmBase.SE.Msg("clsGraphics::PointMove: selectedPoint out of range: " + selectedPoint.ToString());
		}

		/// <summary>
		/// Removes the point at selectedPoint by shifting later slots down and shrinking all three
		/// arrays by one. Nothing happens when only two shape points remain: a length of 10 becomes
		/// 9, but 8 stays.
		/// </summary>
		internal void PointRemove(int selectedPoint)
		{
			if (m_p.Length > iP1 + 2)
			{
				int loopTo = m_p.Length - 2;
				for (int i = selectedPoint; i <= loopTo; i++)
				{
					m_p[i] = m_p[i + 1];
					m_pSS[i] = m_pSS[i + 1];
					m_pFV[i] = m_pFV[i + 1];
				}
				m_p = (sSSPos[])Utils.CopyArray(m_p, new sSSPos[m_p.Length - 2 + 1]);
				m_pSS = (Rectangle[])Utils.CopyArray(m_pSS, new Rectangle[m_pSS.Length - 2 + 1]);
				m_pFV = (Rectangle[])Utils.CopyArray(m_pFV, new Rectangle[m_pFV.Length - 2 + 1]);
				CalcMinMax();
				CalcMeasure();
			}
		}

		/// <summary>
		/// Grows the three arrays in step so handle indices keep matching point indices. The new
		/// handle rectangles stay empty until the next draw.
		/// </summary>
		internal void PointAppend(sSSPos pos)
		{
			m_p = (sSSPos[])Utils.CopyArray(m_p, new sSSPos[m_p.Length + 1]);
			m_pSS = (Rectangle[])Utils.CopyArray(m_pSS, new Rectangle[m_pSS.Length + 1]);
			m_pFV = (Rectangle[])Utils.CopyArray(m_pFV, new Rectangle[m_pFV.Length + 1]);
			m_p[m_p.Length - 1] = pos;
			CalcMinMax();
			CalcMeasure();
		}

		/// <summary>
		/// With all bounds at 0 the strict mouse test in IsHitInFV fails until DrawInFV sets them
		/// again.
		/// </summary>
		internal void ZeroMinMaxPFV()
		{
			m_minPFV.X = 0;
			m_minPFV.Y = 0;
			m_maxPFV.X = 0;
			m_maxPFV.Y = 0;
		}

		/// <summary>
		/// Length-type tools return mm, area-type tools mm², and WaterLine its ratio as a
		/// percentage, e.g. 0.2 gives 20. WaterPoint returns 0.
		/// </summary>
		internal double MeasureNumber()
		{
			double returnedMeasureNumber = default;
			if (m_eType == enmGraphicTool.Polygon | m_eType == enmGraphicTool.Weld | m_eType == enmGraphicTool.Distance)
			{
				returnedMeasureNumber = m_fLength;
			}
			else if (m_eType == enmGraphicTool.Area | m_eType == enmGraphicTool.Rect | m_eType == enmGraphicTool.Circle)
			{
				returnedMeasureNumber = m_fArea;
			}
			else if (m_eType == enmGraphicTool.WaterLine)
			{
				returnedMeasureNumber = m_fRatio * 100;
			}

			return returnedMeasureNumber;
		}

		/// <summary>
		/// FV mode adds the ratio with one decimal, e.g. 0.2 shows as " (20.0%)". WaterPoint has no
		/// measure, and any other case posts a message and returns "".
		/// </summary>
		internal string MeasureString()
		{
			string returnedMeasureString;
			if (m_eType == enmGraphicTool.Polygon | m_eType == enmGraphicTool.Weld | m_eType == enmGraphicTool.Distance)
			{
				returnedMeasureString = clsUC.LenStr(m_fLength, eUnit);
			}
			else if ((m_eType == enmGraphicTool.Area) | (m_eType == enmGraphicTool.Rect) | (m_eType == enmGraphicTool.Circle) | (m_eType == enmGraphicTool.WaterLine))
			{
				if (m_enmDrawingMode == enmDrawingMode.SSDrawingMode)
				{
					returnedMeasureString = clsUC.AreaStr(m_fArea, eUnit);
				}
				else if (m_enmDrawingMode == enmDrawingMode.FVDrawingMode)
				{
					returnedMeasureString = clsUC.AreaStr(m_fArea, eUnit) + " (" + (m_fRatio * 100).ToString("0.0") + "%)";
				}
				else
				{
					frmBase.SE.Msg("Invalid type in clsGraphic.MeasureString.");
					returnedMeasureString = "";
				}
			}
			else if (m_eType == enmGraphicTool.WaterPoint)
			{
				returnedMeasureString = "";
			}
			else
			{
				frmBase.SE.Msg("Invalid type in clsGraphic.MeasureString.");
				returnedMeasureString = "";
			}

			return returnedMeasureString;
		}

		/// <summary>
		/// Label trimmed of spaces. With a measure, a non-empty label becomes "label, (measure)",
		/// otherwise only the measure is shown. WaterPoint never shows a measure.
		/// </summary>
		internal string GraphicString(bool withMeasure)
		{
			string returnString = m_sLabel.Trim();

			if (withMeasure && (m_eType != enmGraphicTool.WaterPoint))
			{
				if (string.Compare(returnString, "", false) != 0)
				{
					returnString = returnString + ", (" + MeasureString() + ")";
				}
				else
				{
					returnString += MeasureString();
				}
			}

			return returnString;
		}

		internal void WriteToFile(System.IO.StreamWriter sw)
		{
			// Write all the points to the file.

			sw.Write("GRAPHIC=" + m_iId.ToString() + ";" + modGlobal.GraphicTool2String(m_eType) + ";" + m_oPenLine.Color.R.ToString() + ";" + m_oPenLine.Color.G.ToString() + ";" + m_oPenLine.Color.B.ToString() + ";" + m_oPenLine.Width.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + m_oPenLine.DashStyle.ToString() + ";" + m_sLabel.Replace(";", "") + ";" + m_sOpCode.Replace(";", "") + ";" + "FLAGS=" + m_bIsLateral.ToString() + "," + m_bIsInValvaRia.ToString() + "," + m_bShowMeasureSS.ToString() + "," + m_bShowMeasureFV.ToString() + "," + m_bMeasureAsDiameter.ToString() + "," + Conversions.ToString((int)m_enmFrameSize) + "," + m_iFVOffsetMM.ToString() + ";" + m_sLayer + ";" + Conversions.ToString(m_iPic1) + ";" + Conversions.ToString(m_iPic2) + ";" + m_enmDrawingMode.ToString() + ";" + m_valvariaId + ";" + "NUM20=" + m_p.Length.ToString());
			int loopTo = m_p.Length - 1;
			// One dist;clockH;radius triple per slot, including 0 to 5, matching the NUM20
			// reader's count of (fields - 16) / 3.
			for (int i = 0; i <= loopTo; i++)
				sw.Write("; " + m_p[i].DistMM.ToString() + ";" + m_p[i].ClockH.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + ";" + m_p[i].RadiusMM.ToString());
			sw.WriteLine();
		}

		internal string ValvaRiaString()
		{
			// Clock hours are folded to 12-hour values like HourH, e.g. 15.25 becomes 3.25.
			double minHourH = MinPos.ClockH;
			if (minHourH > 12)
				minHourH -= 12;
			double maxHourH = MaxPos.ClockH;
			if (maxHourH > 12)
				maxHourH -= 12;

			double distMM = DistanceMM;
			// With inverted display, distance counts back from MaxDistMM - OffsetDistMM. For
			// example, max 10000, offset 0 and distance 2500 give 7500.
			if (m_oInsp.ShowDistInverted)
				distMM = (m_oInsp.MaxDistMM - m_oInsp.OffsetDistMM) - distMM;

			// Metres by default; imperial units convert through mmToft instead.
			double dist = distMM * 0.001;
			if (eUnit == clsUC.enmMeasureUnit.ImperialUnit)
				dist = (float)clsUC.mmToft(distMM);

			List<string> fields = new List<string>();
			fields.Add(m_iId.ToString());
			fields.Add(m_sLabel.Replace(";", ""));
			fields.Add(m_sOpCode.Replace(";", ""));
			fields.Add(dist.ToString("0.00"));
			fields.Add(HourH.ToString("0.00"));
			fields.Add(minHourH.ToString("0.00"));
			fields.Add(maxHourH.ToString("0.00"));
			fields.Add(m_iPic1 != 0 ? "TakePic1" : "");
			fields.Add(m_iPic2 != 0 ? "TakePic2" : "");
			fields.Add(TypeString);
			fields.Add(MeasureNumber().ToString("0.00"));
			fields.Add(MeasureAsDiameter.ToString());
			fields.Add(ValvaRiaID);
			// Fields are joined with ';'. Label and opcode are already stripped of semicolons so
			// the field count stays fixed at 13.
			return string.Join(";", fields);
		}

		internal static bool LayerExist(string sLayer)
		{
			// Binary comparison, so the match is case-sensitive.
			foreach (object oLayer in oLayers)
			{
				if (Operators.CompareString(Conversions.ToString(oLayer), sLayer, false) == 0)
					return true;
			}
			return false;
		}

		internal void RemoveCircularOverlapping()
		{
			// If the graphic spans more than one circumference, points more than maxUnfoldMM below
			// the top move up by the excess. For example, min 0 and max 1200 with maxUnfoldMM 1000
			// move points below 200 up by 200.
			if (m_max.Y - m_min.Y > sSSPos.maxUnfoldMM)
			{
				int dy = m_max.Y - m_min.Y - (int)sSSPos.maxUnfoldMM;
				int loopTo = m_p.Length - 1;
				for (int i = 0; i <= loopTo; i++)
				{
					if (m_max.Y - m_p[i].UnfoldMM > sSSPos.maxUnfoldMM)
						m_p[i].UnfoldMM += dy;
				}
				CalcMinMax();
			}
		}

		/// <summary>
		/// Returns the integer value of the FrameSize.
		/// </summary>
		/// <param name="fs">The value of the enumeration.</param>
		/// <returns>The integer value.</returns>
		internal static int FrameSizeToInt(eFrameSize fs)
		{
			return (int)fs;
		}

		/// <summary>
		/// Returns the string name of the FrameSize corresponding enmFrameSizeValue.
		/// </summary>
		/// <param name="fs">The value of the enumeration.</param>
		/// <returns>The name string.</returns>
		internal static string FrameSizeToStr(eFrameSize fs)
		{
			string sFrameSizeText;
			switch ((int)fs)
			{
				case 0:
					// Free shows the form's own text. Fixed frames combine a ratio with the form's
					// Top or Bottom text, e.g. "4:3 (" + Top + ")".
					sFrameSizeText = frmBase.SE.FrmM1.strFrameFree.Text;
					break;

				case 1:
					sFrameSizeText = "4:3 (" + frmBase.SE.FrmM1.strFrameTop.Text + ")";
					break;

				case 2:
					sFrameSizeText = "4:3 (" + frmBase.SE.FrmM1.strFrameBottom.Text + ")";
					break;

				case 3:
					sFrameSizeText = "3:2 (" + frmBase.SE.FrmM1.strFrameTop.Text + ")";
					break;

				case 4:
					sFrameSizeText = "3:2 (" + frmBase.SE.FrmM1.strFrameBottom.Text + ")";
					break;

				case 5:
					sFrameSizeText = "5:4 (" + frmBase.SE.FrmM1.strFrameTop.Text + ")";
					break;

				case 6:
					sFrameSizeText = "5:4 (" + frmBase.SE.FrmM1.strFrameBottom.Text + ")";
					break;

				default:
					sFrameSizeText = "unknown frame size";
					break;
			}
			return sFrameSizeText;
		}

		/// <summary>
		/// Returns the FrameSize corresponding to index i
		/// </summary>
		/// <param name="i">The value of the enumeration.</param>
		/// <returns><c>enmFrameSize</c> to return</returns>
		internal static eFrameSize IntToFrameSize(int i)
		{
			eFrameSize returnFrameSize;
			// Values outside 0 to 6 fall back to free, so a bad saved frame size loads as an
			// unconstrained frame.
			switch (i) {
				case 0:
					returnFrameSize = eFrameSize.free;
					break;
				case 1:
					returnFrameSize = eFrameSize.fix4To3Top;
					break;
				case 2:
					returnFrameSize = eFrameSize.fix4To3Bottom;
					break;
				case 3:
					returnFrameSize = eFrameSize.fix3To2Top;
					break;
				case 4:
					returnFrameSize = eFrameSize.fix3To2Bottom;
					break;
				case 5:
					returnFrameSize = eFrameSize.fix5To4Top;
					break;
				case 6:
					returnFrameSize = eFrameSize.fix5To4Bottom;
					break;
				default:
					returnFrameSize = eFrameSize.free;
					break;
			}
			return returnFrameSize;
		}

		internal static void LastPropertySettingsLoad(string inival)
		{
			// A single field, including an empty string, counts as no settings, so every value
			// takes its default, even the layer name.
			string[] stringArray = inival.Split(';');
			if (stringArray.Length == 1)
				stringArray = new string[0];

			try
			{
				// Missing trailing fields get defaults, so shorter setting strings still load. The
				// scale factor defaults to 0.5.
				if (stringArray.Length > 0)
					bLastLayer = stringArray[0];
				else
					bLastLayer = "Standard";
				if (stringArray.Length > 1)
					bLastShowMeasureInFV = Conversions.ToBoolean(stringArray[1]);
				else
					bLastShowMeasureInFV = false;
				if (stringArray.Length > 2)
					bLastShowMeasureInSS = Conversions.ToBoolean(stringArray[2]);
				else
					bLastShowMeasureInSS = false;
				if (stringArray.Length > 3)
					bLastMeasureAsDiameter = Conversions.ToBoolean(stringArray[3]);
				else
					bLastMeasureAsDiameter = false;
				if (stringArray.Length > 4)
					bLastLinkToValvaRia = Conversions.ToBoolean(stringArray[4]);
				else
					bLastLinkToValvaRia = false;

				if (stringArray.Length > 5)
					bLastCopyPhoto1 = Conversions.ToBoolean(stringArray[5]);
				else
					bLastCopyPhoto1 = false;

				if (stringArray.Length > 6)
					bLastCopyPhoto2 = Conversions.ToBoolean(stringArray[6]);
				else
					bLastCopyPhoto2 = false;

				if (stringArray.Length > 7)
					bLastWidthGraphic1 = Conversions.ToBoolean(stringArray[7]);
				else
					bLastWidthGraphic1 = false;

				if (stringArray.Length > 8)
					bLastWidthGraphic2 = Conversions.ToBoolean(stringArray[8]);
				else
					bLastWidthGraphic2 = false;

				if (stringArray.Length > 9)
					iLastSource1 = clsNum.ToInt(stringArray[9]);
				else
					iLastSource1 = 0;

				if (stringArray.Length > 10)
					iLastSource2 = clsNum.ToInt(stringArray[10]);
				else
					iLastSource2 = 0;

				if (stringArray.Length > 11)
					fLastFrameScaleFactor = clsNum.ToSng(stringArray[11]);
				else
					fLastFrameScaleFactor = (float)0.5;
			}
			catch (Exception ex)
			{
				// A conversion failure stops the loading. Fields before it keep their new values
				// and later fields keep their previous ones, and the message shows the raw
				// settings string.
				frmBase.SE.Msg(ex.ToString() + "\r\n" + inival);
			}
		}

		internal static string LastPropertySettingsToStr()
		{
			// Twelve fields in the same order the loader reads them. The scale factor is written
			// with two decimals.
			return bLastLayer + ";" + bLastShowMeasureInFV.ToString() + ";" + bLastShowMeasureInSS.ToString() + ";" + bLastMeasureAsDiameter.ToString() + ";" + bLastLinkToValvaRia.ToString() + ";" + bLastCopyPhoto1.ToString() + ";" + bLastCopyPhoto2.ToString() + ";" + bLastWidthGraphic1.ToString() + ";" + bLastWidthGraphic2.ToString() + ";" + iLastSource1.ToString() + ";" + iLastSource2.ToString() + ";" + fLastFrameScaleFactor.ToString("0.00");
		}

		#endregion
	}
}
