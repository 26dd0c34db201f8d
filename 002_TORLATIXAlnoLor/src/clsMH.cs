/*
 * Models sewer manholes as nodes joining pipes, and draws each one as a 3D mesh with a label or as
 * a 2D plan outline with text. AddMH reads the upstream and downstream manhole fields from a
 * pipe's XML node. It finds an existing manhole by name in the shared static mhList or creates
 * one, and links the pipe in both directions. Each manhole keeps one leaving pipe in m_outPipe and
 * any number of arriving pipes in m_inPipeList. Add3D and Add2D need at least one linked pipe, and
 * build their entities only once until ClearAll3D resets the cached fields. RemoveMH detaches a
 * pipe and drops manholes that no longer have any pipe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Microsoft.VisualBasic;
using TORLATIX.Core;
using System.Drawing;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;

namespace TORLATIX.AlnoLor
{
	/// <summary>
	/// Instances are made only by AddMH, through the private constructor, so every manhole starts
	/// with exactly one linked pipe.
	/// </summary>
	public class clsMH
	{
		private string m_name;
		private double m_depthM;
		/// <summary>
		/// Filled from the XML position field; Add3D and Add2D place the geometry at the end point
		/// of the given centre line instead.
		/// </summary>
		private Vector3D m_positionM = new Vector3D(0, 0, 0);
		private double m_coverWidthM;
		private string m_shaftShape;
		private double m_shaftWidthM;
		private double m_shaftLengthM;
		/// <summary>
		/// True only when the shape text, upper-cased, equals "C"; any other text gives the
		/// rectangular chamber and shaft.
		/// </summary>
		private bool m_chambIsCircular;
		private double m_chambWidthM;
		private double m_chambLengthM;
		private double m_chambDepthM;
		/// <summary>
		/// A value of 0 is replaced on the first Add3D or Add2D call by a derived default, which is
		/// then stored here and shared by later 2D and 3D builds.
		/// </summary>
		private double m_chambConeDepthM = 0;
		private bool m_chambConeCentric = false;
		/// <summary>
		/// Angle from the +X axis to the centre line direction, recomputed on every Add3D or Add2D
		/// call; for example a line pointing along +Y gives PI/2.
		/// </summary>
		private double m_rotation12RAD = 0;
		/// <summary>
		/// Turn of the off-centre cone; Add3D subtracts it from m_rotation12RAD for circular
		/// chambers only.
		/// </summary>
		private double m_chamConeRotationRAD = Math.PI / 2;

		/// <summary>
		/// The single pipe that leaves this manhole downstream; AddMH rejects a second one.
		/// </summary>
		private clsPipe m_outPipe;
		/// <summary>
		/// Pipes arriving from upstream; AddMH keeps the same pipe object from being added twice.
		/// </summary>
		private List<clsPipe> m_inPipeList = new List<clsPipe>();

		/// <summary>
		/// m_circle, m_rectangle and m_mesh act as build-once caches: while one is non-null the
		/// matching Add2D or Add3D call builds nothing, until ClearAll3D sets them back to null.
		/// </summary>
		private Circle m_circle;
		private LinearPath m_rectangle;

		private Mesh m_mesh;
		/// <summary>
		/// Label added to the viewport by Add3D; it keeps a reference back to this manhole.
		/// </summary>
		internal clsLabelMH m_label;

		// number of triangle slices for cirle polygons
		internal const int SLICES = 36;

		// list of manholes
		internal static List<clsMH> mhList = new List<clsMH>();

		// distance the lower manhole is allowed to intrude into the shaft
		// given as percentage of manholdeMinRadius
		internal static double intrusionDistM = 0.05;

		#region Propertys
		// manhole name
		internal string Name
		{
			get
			{
				return m_name;
			}
		}

		/// <summary>
		/// Half the shaft width; 0 when no shaft width was given, which Add3D then replaces with a
		/// fallback radius.
		/// </summary>
		internal double RadiusShaftM
		{
			get
			{
				return m_shaftWidthM / 2;
			}
		}

		/// <summary>
		/// Prefers the chamber length over the width, e.g. length 1.2 and width 0.8 give 0.6; a
		/// length of 0 gives width/2. Add3D and Add2D draw nothing when this is 0.
		/// </summary>
		internal double RadiusChambM
		{
			get
			{
				if (m_chambLengthM > 0)
					return m_chambLengthM / 2;
				else
					return m_chambWidthM / 2;
			}
		}
		/// <summary>
		/// Half of the smaller positive size, e.g. length 1.2 and width 0.8 give 0.4; if only one
		/// size is positive, half of that one is used.
		/// </summary>
		internal double MinRadiusChambM
		{
			get
			{
				if (m_chambLengthM > 0 & m_chambWidthM > 0)
					return Math.Min(m_chambLengthM, m_chambWidthM) / 2;
				else if (m_chambLengthM > 0)
					return m_chambLengthM / 2;
				else
					return m_chambWidthM / 2;
			}
		}

		internal double RadiusCoverM
		{
			get
			{
				return m_coverWidthM / 2;
			}
		}

		internal double DepthM
		{
			get
			{
				return m_depthM;
			}
		}

		internal double ChambLengthM
		{
			get
			{
				return m_chambLengthM;
			}
		}

		/// <summary>
		/// Returns the live list, so RemoveMH and other callers change the manhole's own
		/// connections through it.
		/// </summary>
		internal List<clsPipe> InPipeList
		{
			get
			{
				return m_inPipeList;
			}
		}

		/// <summary>
		/// The setter lets RemoveMH clear the leaving pipe without checking the in pipes.
		/// </summary>
		internal clsPipe OutPipe
		{
			get
			{
				return m_outPipe;
			}
			set
			{
				m_outPipe = value;
			}
		}
		#endregion 'Ende Propertys

		#region Methods
		// constructor for new manhole
		private clsMH(clsPipe pipe, string MHName, double MHDepthM, double MHCoverWidthM, double MHShaftWidthM, double MHShaftLengthM, string MHChambShape, double MHChambWidthM, double MHChambLengthM, double MHChambDepthM, double MHChambConeDepthM, bool MHChambConeCentric, double MHChambConeRotRAD, Vector3D MHPosXYZM, bool isUpstreamMH)
		{
			m_name = MHName;
			m_depthM = MHDepthM;
			m_coverWidthM = MHCoverWidthM;
			m_shaftWidthM = MHShaftWidthM;
			m_shaftLengthM = MHShaftLengthM;
			// The shape text must not be null, because ToUpper is called on it.
			m_chambIsCircular = (MHChambShape.ToUpper() == "C" ? true : false);
			m_chambWidthM = MHChambWidthM;
			m_chambLengthM = MHChambLengthM;
			m_chambDepthM = MHChambDepthM;
			m_chambConeDepthM = MHChambConeDepthM;
			m_chambConeCentric = MHChambConeCentric;
			m_chamConeRotationRAD = MHChambConeRotRAD;
			m_positionM = MHPosXYZM;

			// For the pipe's upper manhole the pipe leaves here; for its lower manhole the pipe
			// arrives here.
			if (isUpstreamMH)
				m_outPipe = pipe;
			else
				m_inPipeList.Add(pipe);
		}

		// Fluids need to know wich manholes leed to their main output pipe
		internal void UpstreamSetTreeFlag(bool value)
		{
			// Depth-first walk upstream: every arriving pipe is marked as in the tree, and the
			// walk continues from that pipe's upper manhole; it stops at pipes with no upper
			// manhole.
			foreach (clsPipe pipe in InPipeList)
			{
				pipe.isInTree = true;
				if (pipe.UpperMH != null)
					pipe.UpperMH.UpstreamSetTreeFlag(true);
			}
		}

		internal void Add3D(List<Mesh> meshList, clsPipe mainPipe, clsLineCenter mhLine)
		{
			// The end point of the centre line is the manhole centre in world coordinates.
			Point3D aP0 = mhLine.EndPoint;
			double Z;
			double Rk;
			double Rm;
			double Rd;
			double hc;
			double alpha;
			int i;
			int n = 10;
			string aMHInfo;
			double ah, ad, am, hl;
			double x, y, z, hx;
			int n2;

			//  on which depth should manhole be placed? 
			//  must be the depth of the pipe on given by
			//  most upstream downstream pipe
			if (m_outPipe != null)
				Z = m_outPipe.RadiusM * 2;
			else if (m_inPipeList.Count > 0)
				Z = m_inPipeList[0].RadiusM * 2;
			else
			{
				// With no pipe there is no height for the channel, so nothing is drawn.
				clsMB.ErrMsg("clsMH.AddEntities: No pipes connected to manhole.");
				return;
			}

			// calculate angle of rotation from horizontal baseline
			m_rotation12RAD = Vector2D.SignedAngleBetween(new Vector2D(1, 0), new Vector2D(mhLine.EndPoint.X - mhLine.StartPoint.X, mhLine.EndPoint.Y - mhLine.StartPoint.Y));

			//  just do a manhole, if it has a chamber
			if (RadiusChambM > 0 & m_mesh == null)
			{
				m_mesh = new Mesh(meshNatureType.MulticolorSmooth);
				m_mesh.NormalAveragingMode = meshNormalAveragingType.None;
				m_mesh.Selectable = false;
				m_mesh.Material = mainPipe.prefs.matManhole;
				m_mesh.EdgeStyle = meshEdgeStyleType.Smooth;
				m_mesh.ColorMethod = colorMethodType.byEntity;
				m_mesh.Color = mainPipe.prefs.matManhole.Diffuse;

				//  calculate effective radiuses
				if (m_chambIsCircular)
				{
					// Fallback radii, in metres, for sizes left at 0.
					Rk = (RadiusChambM == 0 ? 0.5 : RadiusChambM);
					Rm = (RadiusShaftM == 0 ? 0.35 : RadiusShaftM);
					Rd = (RadiusCoverM == 0 ? 0.25 : RadiusCoverM);
					// A cover wider than the shaft is shrunk to 80% of the shaft radius, e.g. Rm
					// 0.3 and Rd 0.35 give Rd 0.24.
					if (Rd > Rm)
						Rd = Rm * 0.8;
					// A missing cone depth defaults to the chamber radius and is kept in the
					// field.
					if (m_chambConeDepthM == 0)
						m_chambConeDepthM = Rk;
					// Label text: the name, then chamber and shaft diameters in millimetres, each
					// prefixed by Strings.Chr(216), then the depth with one decimal and "m". For
					// example Rk 0.5, Rm 0.35 and depth 3.46 give "…, 1000/700, 3.5m".
					aMHInfo = m_name + ", " + Strings.Chr(216) + Math.Round(Rk * 2 * 1000) + "/" + Strings.Chr(216) + Math.Round(Rm * 2 * 1000) + ", " + m_depthM.ToString("0.0m");
					if (m_depthM > 0)   // m_depthM is not 0, when data is edited in table window
					{
						// 36 slices of 10 vertices each give 360 vertices; the triangle indices
						// below depend on this layout.
						int cnt1 = n * SLICES;
						// set capacity to prevent resizing
						List<Point3D> pts = new List<Point3D>(cnt1);
						List<SmoothTriangle> tris = new List<SmoothTriangle>();
						// A 10 degree step over 36 slices closes the full circle.
						alpha = 10 * Math.PI / 180D;
						// Each slice adds 10 vertices in a fixed order: 0–4 on the chamber wall
						// (floor, channel top twice, cone start twice), 5–8 on the shaft (chamber
						// top twice, ground twice), 9 on the cover ring at ground level. The
						// duplicates split the surface into five separate bands: 0–1, 2–3, 4–5
						// (the cone), 6–7 and 8–9 (the flat ring from shaft to cover).
						for (i = 0; i <= 35; i++)
						{
							//  outer tube
							hc = Rk * Math.Cos(alpha * i);
							ah = Rk * Math.Sin(alpha * i);
							pts.Add(new Point3D(hc, ah, 0));
							pts.Add(new Point3D(hc, ah, Z));
							pts.Add(new Point3D(hc, ah, Z));
							pts.Add(new Point3D(hc, ah, Z + m_chambDepthM - m_chambConeDepthM));
							pts.Add(new Point3D(hc, ah, Z + m_chambDepthM - m_chambConeDepthM));
							//  tube, conical shaft from main channel
							hc = Rm * Math.Cos(alpha * i);
							// The shift moves the shaft so that its edge at angle PI reaches x =
							// -Rk. For example Rk 0.5 and Rm 0.35 move it by -0.15.
							if (!m_chambConeCentric)  // off centric cone, shift to inner left chamber edge
								hc -= Rk - Rm;
							ah = Rm * Math.Sin(alpha * i);
							pts.Add(new Point3D(hc, ah, Z + m_chambDepthM));
							pts.Add(new Point3D(hc, ah, Z + m_chambDepthM));
							pts.Add(new Point3D(hc, ah, m_depthM));
							pts.Add(new Point3D(hc, ah, m_depthM));
							//  tube, cover cylinder
							hc = Rd * Math.Cos(alpha * i);
							// This simplifies to hc - Rk + Rm, the same shift as the shaft, so the
							// cover stays centred on the shifted shaft.
							if (!m_chambConeCentric)  // off centric cone, shift to inner right chamber edge
								hc = hc - (Rk - Rd) + (Rm - Rd);
							ah = Rd * Math.Sin(alpha * i);
							pts.Add(new Point3D(hc, ah, m_depthM));
						}
						// i runs from 0 to 340 in steps of 10, joining slice k to slice k+1 with
						// two triangles per band.
						for (i = 0; i <= 34 * n; i += n)
						{
							tris.Add(new SmoothTriangle(i + 0, i + n, i + 1));
							tris.Add(new SmoothTriangle(i + 1, i + n, i + n + 1));
							tris.Add(new SmoothTriangle(i + 2, i + n + 2, i + 3));
							tris.Add(new SmoothTriangle(i + 3, i + n + 2, i + n + 3));
							tris.Add(new SmoothTriangle(i + 4, i + n + 4, i + 5));
							tris.Add(new SmoothTriangle(i + 5, i + n + 4, i + n + 5));
							tris.Add(new SmoothTriangle(i + 6, i + n + 6, i + 7));
							tris.Add(new SmoothTriangle(i + 7, i + n + 6, i + n + 7));
							tris.Add(new SmoothTriangle(i + 8, i + n + 8, i + 9));
							tris.Add(new SmoothTriangle(i + 9, i + n + 8, i + n + 9));
						}

						// and connect last slice with first
						tris.Add(new SmoothTriangle(cnt1 - n + 0, 0, 1));
						tris.Add(new SmoothTriangle(cnt1 - n + 0, 1, cnt1 - n + 1));
						tris.Add(new SmoothTriangle(cnt1 - n + 2, 2, 3));
						tris.Add(new SmoothTriangle(cnt1 - n + 2, 3, cnt1 - n + 3));
						tris.Add(new SmoothTriangle(cnt1 - n + 4, 4, 5));
						tris.Add(new SmoothTriangle(cnt1 - n + 4, 5, cnt1 - n + 5));
						tris.Add(new SmoothTriangle(cnt1 - n + 6, 6, 7));
						tris.Add(new SmoothTriangle(cnt1 - n + 6, 7, cnt1 - n + 7));
						tris.Add(new SmoothTriangle(cnt1 - n + 8, 8, 9));
						tris.Add(new SmoothTriangle(cnt1 - n + 8, 9, cnt1 - n + 9));

						//  Assign our points and triangles.
						m_mesh.Vertices = pts.ToArray();
						m_mesh.Triangles = tris.ToArray();
						// The mesh is rotated about the local origin before it is translated; in
						// the opposite order it would turn around the world origin. The cone turn
						// is taken from the line direction.
						m_mesh.Rotate(m_rotation12RAD - m_chamConeRotationRAD, Vector3D.AxisZ);
						// Local z 0 ends up at the centre-line end height minus the main pipe
						// radius.
						m_mesh.Translate(aP0.X, aP0.Y, aP0.Z - mainPipe.RadiusM);
						meshList.Add(m_mesh);

						// put text label on manholhe center
						Point3D pos = new Point3D(aP0.X, aP0.Y, aP0.Z + m_depthM - mainPipe.RadiusM);
						m_label = new clsLabelMH(pos, aMHInfo, mainPipe.prefs.fontMH, mainPipe.prefs.colMHInfo, this);
						// Visibility follows the menu state when the label is created; later menu
						// changes are not applied here.
						m_label.Visible = clsW3D.frmM.mnuShowMHInfo.Checked;
						clsW3D.frmM.vpp.Labels.Add(m_label);
					}
				}
				else
				{
					// Chamber width falls back to the length, then to 1 m; the length falls back
					// to the width. For example width 0.8 and length 0 give a chamber of 0.8 by
					// 0.8.
					ah = (m_chambWidthM == 0 ? m_chambLengthM : m_chambWidthM);
					if (ah == 0)
						ah = 1;
					ad = (m_chambLengthM == 0 ? ah : m_chambLengthM);
					am = ah / 2;
					hl = ad / 2;
					// Shaft sizes use the same fallbacks, with 0.8 m in place of 1 m. z and hx are
					// the shaft's half width and half length.
					y = (m_shaftWidthM == 0 ? m_shaftLengthM : m_shaftWidthM);
					if (y == 0)
						y = 0.8;
					x = (m_shaftLengthM == 0 ? y : m_shaftLengthM);
					z = y / 2;
					hx = x / 2;
					Rd = (RadiusCoverM == 0 ? 0.25 : RadiusCoverM);
					// The cover is capped against half the shaft width.
					if (Rd > z)
						Rd = z * 0.8;
					if (m_chambConeDepthM == 0)
						m_chambConeDepthM = am;
					aMHInfo = m_name + ", " + Math.Round(ah * 1000) + "/" + Math.Round(ad * 1000) + ", " + Math.Round(y * 1000) + "/" + Math.Round(x * 1000) + ", " + m_depthM.ToString("0.0m");
					if (m_depthM > 0) // m_DepthM is not 0, when data is edited in table window
					{
						// Four corners of 10 vertices each; each corner uses the same 10-vertex
						// layout as a circular slice.
						n2 = n * 4;
						List<Point3D> pts = new List<Point3D>(n2);
						List<SmoothTriangle> tris = new List<SmoothTriangle>();
						// Corners are added in the order (+am,+hl), (+am,-hl), (-am,-hl),
						// (-am,+hl), so that neighbouring corners go around the rectangle.
						hc = am;
						ah = hl;
						pts.Add(new Point3D(hc, ah, 0));
						pts.Add(new Point3D(hc, ah, Z));
						pts.Add(new Point3D(hc, ah, Z));
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM - m_chambConeDepthM));
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM - m_chambConeDepthM));
						hc = z;
						if (!m_chambConeCentric)  // off centric cone, shift to inner left chamber edge
							hc -= am - z;
						ah = hx;
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM));
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM));
						pts.Add(new Point3D(hc, ah, m_depthM));
						pts.Add(new Point3D(hc, ah, m_depthM));
						hc = Rd;
						if (!m_chambConeCentric)  // off centric cone, shift to inner right chamber edge
							hc = hc - (am - Rd) + (z - Rd);
						ah = Rd;
						pts.Add(new Point3D(hc, ah, m_depthM));
						hc = am;
						ah = -hl;
						pts.Add(new Point3D(hc, ah, 0));
						pts.Add(new Point3D(hc, ah, Z));
						pts.Add(new Point3D(hc, ah, Z));
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM - m_chambConeDepthM));
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM - m_chambConeDepthM));
						hc = z;
						if (!m_chambConeCentric)  // off centric cone, shift to inner left chamber edge
							hc -= am - z;
						ah = -hx;
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM));
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM));
						pts.Add(new Point3D(hc, ah, m_depthM));
						pts.Add(new Point3D(hc, ah, m_depthM));
						hc = Rd;
						if (!m_chambConeCentric)  // off centric cone, shift to inner right chamber edge
							hc = hc - (am - Rd) + (z - Rd);
						ah = -Rd;
						pts.Add(new Point3D(hc, ah, m_depthM));
						hc = -am;
						ah = -hl;
						pts.Add(new Point3D(hc, ah, 0));
						pts.Add(new Point3D(hc, ah, Z));
						pts.Add(new Point3D(hc, ah, Z));
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM - m_chambConeDepthM));
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM - m_chambConeDepthM));
						// With the shift, the -X side of the shaft lands at -z - (am - z) = -am,
						// flush with the chamber wall.
						hc = -z;
						if (!m_chambConeCentric)  // off centric cone, shift to inner left chamber edge
							hc -= am - z;
						ah = -hx;
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM));
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM));
						pts.Add(new Point3D(hc, ah, m_depthM));
						pts.Add(new Point3D(hc, ah, m_depthM));
						hc = -Rd;
						if (!m_chambConeCentric)  // off centric cone, shift to inner right chamber edge
							hc = hc - (am - Rd) + (z - Rd);
						ah = -Rd;
						pts.Add(new Point3D(hc, ah, m_depthM));
						hc = -am;
						ah = hl;
						pts.Add(new Point3D(hc, ah, 0));
						pts.Add(new Point3D(hc, ah, Z));
						pts.Add(new Point3D(hc, ah, Z));
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM - m_chambConeDepthM));
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM - m_chambConeDepthM));
						hc = -z;
						if (!m_chambConeCentric)  // off centric cone, shift to inner left chamber edge
							hc -= am - z;
						ah = hx;
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM));
						pts.Add(new Point3D(hc, ah, Z + m_chambDepthM));
						pts.Add(new Point3D(hc, ah, m_depthM));
						pts.Add(new Point3D(hc, ah, m_depthM));
						hc = -Rd;
						if (!m_chambConeCentric)  // off centric cone, shift to inner right chamber edge
							hc = hc - (am - Rd) + (z - Rd);
						ah = Rd;
						pts.Add(new Point3D(hc, ah, m_depthM));
						// i takes 0, 10 and 20, joining corners 0–1, 1–2 and 2–3.
						for (i = 0; i <= 2 * n; i += n)
						{
							tris.Add(new SmoothTriangle(i + 0, i + n, i + 1));
							tris.Add(new SmoothTriangle(i + 1, i + n, i + n + 1));
							tris.Add(new SmoothTriangle(i + 2, i + n + 2, i + 3));
							tris.Add(new SmoothTriangle(i + 3, i + n + 2, i + n + 3));
							tris.Add(new SmoothTriangle(i + 4, i + n + 4, i + 5));
							tris.Add(new SmoothTriangle(i + 5, i + n + 4, i + n + 5));
							tris.Add(new SmoothTriangle(i + 6, i + n + 6, i + 7));
							tris.Add(new SmoothTriangle(i + 7, i + n + 6, i + n + 7));
							tris.Add(new SmoothTriangle(i + 8, i + n + 8, i + 9));
							tris.Add(new SmoothTriangle(i + 9, i + n + 8, i + n + 9));
						}
						// and connect last slice with first
						tris.Add(new SmoothTriangle(n2 - n + 0, 0, 1));
						tris.Add(new SmoothTriangle(n2 - n + 0, 1, n2 - n + 1));
						tris.Add(new SmoothTriangle(n2 - n + 2, 2, 3));
						tris.Add(new SmoothTriangle(n2 - n + 2, 3, n2 - n + 3));
						tris.Add(new SmoothTriangle(n2 - n + 4, 4, 5));
						tris.Add(new SmoothTriangle(n2 - n + 4, 5, n2 - n + 5));
						tris.Add(new SmoothTriangle(n2 - n + 6, 6, 7));
						tris.Add(new SmoothTriangle(n2 - n + 6, 7, n2 - n + 7));
						tris.Add(new SmoothTriangle(n2 - n + 8, 8, 9));
						tris.Add(new SmoothTriangle(n2 - n + 8, 9, n2 - n + 9));

						//  Assign our points and triangles.
						m_mesh.Vertices = pts.ToArray();
						m_mesh.Triangles = tris.ToArray();
						// The fixed quarter turn maps local +Y, the chamber length, onto the line
						// direction: rotating angle PI/2 by theta - PI/2 gives theta.
						m_mesh.Rotate(m_rotation12RAD - Math.PI / 2, Vector3D.AxisZ);
						m_mesh.Translate(aP0.X, aP0.Y, aP0.Z - mainPipe.RadiusM);
						meshList.Add(m_mesh);

						// put text label in middle of manhole
						Point3D pos = new Point3D(aP0.X, aP0.Y, aP0.Z + m_depthM - mainPipe.RadiusM);
						m_label = new clsLabelMH(pos, aMHInfo, mainPipe.prefs.fontMH, mainPipe.prefs.colMHInfo, this);
						m_label.Visible = clsW3D.frmM.mnuShowMHInfo.Checked;
						clsW3D.frmM.vpp.Labels.Add(m_label);
					}
				}
			}
		}

		/// <summary>
		/// Draws the plan view at height minZ, with the same pipe-based checks and rotation as
		/// Add3D.
		/// </summary>
		internal void Add2D(List<Circle> circleList, List<LinearPath> lineList, List<Text> textList, clsPipe mainPipe, clsLineCenter mhLine, double minZ)
		{
			Point3D aP0 = mhLine.EndPoint;
			double Z = 0;
			double Rk;
			double Rm;
			double Rd;
			string aMHInfo;
			double ah, ad;
			Point3D aP;
			Text aText;
			double am, hc, hk, Hcyl, Hkon;

			//  on which z should manhole be placed? 
			//  must be the z of the pipe on given by
			//  most upstream downstream pipe
			if (m_outPipe != null)
				Z = m_outPipe.RadiusM * 2;
			else if (m_inPipeList.Count > 0)
				Z = m_inPipeList[0].RadiusM * 2;
			else
			{
				clsMB.ErrMsg("clsMH.AddEntities: No pipes connected to manhole.");
				return;
			}

			// calculate angle of rotation from horizontal baseline
			m_rotation12RAD = Vector2D.SignedAngleBetween(new Vector2D(1, 0), new Vector2D(mhLine.EndPoint.X - mhLine.StartPoint.X, mhLine.EndPoint.Y - mhLine.StartPoint.Y));

			//  just do a manhole, if it has a chamber
			if (RadiusChambM > 0 & m_circle == null & m_rectangle == null)
			{
				//  Build Manhole as part of vertices.
				if (m_chambIsCircular)
				{
					Rk = (RadiusChambM == 0 ? 0.5 : RadiusChambM);
					Rm = (RadiusShaftM == 0 ? 0.35 : RadiusShaftM);
					Rd = (RadiusCoverM == 0 ? 0.25 : RadiusCoverM);
					if (Rd > Rm)
						Rd = Rm * 0.8;
					if (m_chambConeDepthM == 0)
						m_chambConeDepthM = Rk;
					aMHInfo = m_name + ", " + Strings.Chr(216) + Math.Round(Rk * 2 * 1000) + "/" + Strings.Chr(216) + Math.Round(Rm * 2 * 1000) + ", " + m_depthM.ToString("0.0m");
					// The circle has the chamber radius and lies flat at minZ around the manhole
					// centre.
					m_circle = new Circle(aP0.X, aP0.Y, minZ, Rk);
					m_circle.LineWeightMethod = colorMethodType.byEntity;
					m_circle.LineWeight = (float)mainPipe.prefs.weightShadowLines;
					m_circle.ColorMethod = colorMethodType.byEntity;
					m_circle.Color = mainPipe.prefs.colShadowLines;
					circleList.Add(m_circle);
					// The text starts one chamber radius to the right of and above the centre.
					aP = new Point3D(aP0.X + Rk, aP0.Y + Rk, minZ);
					aText = new Text(aP, aMHInfo, mainPipe.prefs.text3DHeight);
					aText.Alignment = textAlignment.BottomLeft;
					aText.ColorMethod = colorMethodType.byEntity;
					aText.Color = mainPipe.prefs.colShadowLines;
					textList.Add(aText);
				}
				else
				{
					ah = (m_chambWidthM == 0 ? m_chambLengthM : m_chambWidthM);
					if (ah == 0)
						ah = 1;
					ad = (m_chambLengthM == 0 ? ah : m_chambLengthM);
					am = ah / 2;
					hc = ad / 2;
					hk = (m_shaftWidthM == 0 ? m_shaftLengthM : m_shaftWidthM);
					if (hk == 0)
						hk = 0.8;
					Hcyl = (m_shaftLengthM == 0 ? hk : m_shaftLengthM);
					Hkon = hk / 2;
					Rd = (RadiusCoverM == 0 ? 0.25 : RadiusCoverM);
					if (Rd > hk)
						Rd = Hkon * 0.8;
					// This default is stored in the field and affects a later Add3D build as well.
					if (m_chambConeDepthM == 0)
						m_chambConeDepthM = am;
					aMHInfo = m_name + ", " + Math.Round(ah * 1000) + "/" + Math.Round(ad * 1000) + ", " + Math.Round(hk * 1000) + "/" + Math.Round(Hcyl * 1000) + ", " + m_depthM.ToString("0.0m");
					// The rectangle is ad long along local X and ah wide along Y, with its corner
					// at (-hc, -am), so that it is centred on the origin. Rotating by the line
					// angle lays the length along the line.
					m_rectangle = new LinearPath(-hc, -am, ad, ah);
					m_rectangle.LineWeightMethod = colorMethodType.byEntity;
					m_rectangle.LineWeight = (float)mainPipe.prefs.weightShadowLines;
					m_rectangle.ColorMethod = colorMethodType.byEntity;
					m_rectangle.Color = mainPipe.prefs.colShadowLines;
					m_rectangle.Rotate(m_rotation12RAD, Vector3D.AxisZ);
					m_rectangle.Translate(aP0.X, aP0.Y, minZ);
					lineList.Add(m_rectangle);
					aText = new Text(new Point3D(0, 0, 0), aMHInfo, mainPipe.prefs.text3DHeight);
					aText.Alignment = textAlignment.BottomLeft;
					aText.ColorMethod = colorMethodType.byEntity;
					aText.Color = mainPipe.prefs.colShadowLines;
					// The text is moved in world X only, past the larger half-size plus 0.2 m, and
					// it is not rotated with the rectangle.
					aText.Translate(aP0.X + Math.Max(am, hc) + 0.2, aP0.Y, minZ);
					textList.Add(aText);
				}
			} 
		}
		#endregion 'Ende zu Methods

		#region Statics
		// Create a manhole, a pipe will be added to an existing mahole, if it allready exists
		internal static bool AddMH(clsPipe pipe, XmlNode node)
		{
			 // The u… values describe the pipe's upstream manhole and the d… values its downstream
			 // manhole.
			 string uMHName, dMHName, uMHChambShape, dMHChambShape;
				 double uMHDepthM, uMHCoverWidthM, uMHShaftWidthM, uMHShaftLengthM, uMHChambWidthM, uMHChambLengthM, uMHChambDepthM, uMHChambConeDepthM, uMHChambConeRotRAD;
				 double dMHDepthM, dMHCoverWidthM, dMHShaftWidthM, dMHShaftLengthM, dMHChambWidthM, dMHChambLengthM, dMHChambDepthM, dMHChambConeDepthM, dMHChambConeRotRAD;
				 Vector3D uMHPosXYZM, dMHLocationM;
				 bool uMHChambConeCentric, dMHChambConeCentric;

				 XmlNode node1;

			 uMHName = "";
			 uMHDepthM = 0;
			 uMHCoverWidthM = 0;
			 // Defaults for missing tags: shaft and chamber of 1 m, shape "C", and a cone turn of
			 // PI/2.
			 uMHShaftWidthM = 1;
			 uMHShaftLengthM = 1;
			 uMHChambShape = "C";
			 uMHChambWidthM = 1;
			 uMHChambLengthM = 1;
			 uMHChambDepthM = 0;
			 uMHChambConeDepthM = 0;
			 uMHChambConeCentric = false;
			 uMHChambConeRotRAD = Math.PI / 2;
			 uMHPosXYZM = new Vector3D(0, 0, 0);
			 dMHName = "";
			 dMHDepthM = 0;
			 dMHCoverWidthM = 0;
			 dMHShaftWidthM = 1;
			 dMHShaftLengthM = 1;
			 dMHChambShape = "C";
			 dMHChambWidthM = 1;
			 dMHChambLengthM = 1;
			 dMHChambDepthM = 0;
			 dMHChambConeDepthM = 0;
			 dMHChambConeCentric = false;
			 dMHChambConeRotRAD = Math.PI / 2;
			 dMHLocationM = new Vector3D(0, 0, 0);

				 // Every tag is optional; a missing tag keeps the default above.
				 node1 = node.SelectSingleNode("uMHName");
				 if (node1 != null)
					 uMHName = node1.InnerText;

				 node1 = node.SelectSingleNode("uMHDepthM");
				 if (node1 != null)
					 uMHDepthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("uMHCoverWidthM");
				 if (node1 != null)
					 uMHCoverWidthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("uMHShaftWidthM");
				 if (node1 != null)
					 uMHShaftWidthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("uMHShaftLengthM");
				 if (node1 != null)
					 uMHShaftLengthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("uMHChambShape");
				 if (node1 != null)
					 uMHChambShape = node1.InnerText;

				 node1 = node.SelectSingleNode("uMHChambWidthM");
				 if (node1 != null)
					 uMHChambWidthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("uMHChambLengthM");
				 if (node1 != null)
					 uMHChambLengthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("uMHChambDepthM");
				 if (node1 != null)
					 uMHChambDepthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("uMHChambConeDepthM");
				 if (node1 != null)
					 uMHChambConeDepthM = clsNum.ToDbl(node1.InnerText);

				 // Convert.ToBoolean accepts "true" or "false" in any case and throws
				 // FormatException for other text.
				 node1 = node.SelectSingleNode("uMHChambConeCentric");
				 if (node1 != null)
					 uMHChambConeCentric = Convert.ToBoolean(node1.InnerText);

				 // The stored value passes through modAlnoLor.AngleFromClock before it is used as
				 // the cone rotation.
				 node1 = node.SelectSingleNode("uMHChambConeRotH");
				 if (node1 != null)
					 uMHChambConeRotRAD = modAlnoLor.AngleFromClock(clsNum.ToDbl(node1.InnerText));

				 // The text is trimmed before it is parsed into a vector.
				 node1 = node.SelectSingleNode("uMHPosXYZM");
				 if (node1 != null)
					 uMHPosXYZM = modAlnoLor.VectorFromString(node1.InnerText.Trim());

				 node1 = node.SelectSingleNode("dMHName");
				 if (node1 != null)
					 dMHName = node1.InnerText;

				 node1 = node.SelectSingleNode("dMHDepthM");
				 if (node1 != null)
					 dMHDepthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("dMHCoverWidthM");
				 if (node1 != null)
					 dMHCoverWidthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("dMHShaftWidthM");
				 if (node1 != null)
					 dMHShaftWidthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("dMHShaftLengthM");
				 if (node1 != null)
					 dMHShaftLengthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("dMHChambShape");
				 if (node1 != null)
					 dMHChambShape = node1.InnerText;

				 node1 = node.SelectSingleNode("dMHChambWidthM");
				 if (node1 != null)
					 dMHChambWidthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("dMHChambLengthM");
				 if (node1 != null)
					 dMHChambLengthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("dMHChambDepthM");
				 if (node1 != null)
					 dMHChambDepthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("dMHChambConeDepthM");
				 if (node1 != null)
					 dMHChambConeDepthM = clsNum.ToDbl(node1.InnerText);

				 node1 = node.SelectSingleNode("dMHChambConeCentric");
				 if (node1 != null)
					 dMHChambConeCentric = Convert.ToBoolean(node1.InnerText);

				 node1 = node.SelectSingleNode("dMHChambConeRotH");
				 if (node1 != null)
					 dMHChambConeRotRAD = modAlnoLor.AngleFromClock(clsNum.ToDbl(node1.InnerText));

				 node1 = node.SelectSingleNode("dMHPosXYZM");
				 if (node1 != null)
					 dMHLocationM = modAlnoLor.VectorFromString(node1.InnerText.Trim());

				// An empty name means the pipe has no upstream manhole; names are matched exactly,
				// case-sensitive.
				if (uMHName != "")
			{
				clsMH aMH = null;
				foreach (clsMH aMH1 in mhList)
				{
					if (aMH1.Name == uMHName)
					{
						aMH = aMH1;
						break;
					}
				}
				if (aMH == null)
				{
					//  create new manhole and connect it with upper pipe
					aMH = new clsMH(pipe, uMHName, uMHDepthM, uMHCoverWidthM, uMHShaftWidthM, uMHShaftLengthM, uMHChambShape, uMHChambWidthM, uMHChambLengthM, uMHChambDepthM, uMHChambConeDepthM, uMHChambConeCentric, uMHChambConeRotRAD, uMHPosXYZM, true);
					pipe.UpperMH = aMH;
					mhList.Add(aMH);
				}
				else
				{
					//  check if the manhole allready connected with a downstream pipe
					if (aMH.m_outPipe == null)
					{
						aMH.m_outPipe = pipe;
						pipe.UpperMH = aMH;
					}
					else
					{
						clsMB.ErrMsg(clsW3D.frmM.strMHwithMultipleExists.Text + " " + uMHName);
						// Returning here skips the downstream part, so the pipe gets no lower
						// manhole.
						return false;
					}
				}
			}

			if (dMHName != "")
			{
				clsMH aMH = null;
				foreach (clsMH aMH1 in mhList)
				{
					if (aMH1.Name == dMHName)
					{
						aMH = aMH1;
						break;
					}
				}

				if (aMH == null)
				{
					//  create new manhole and connect it with pipe
					aMH = new clsMH(pipe, dMHName, dMHDepthM, dMHCoverWidthM, dMHShaftWidthM, dMHShaftLengthM, dMHChambShape, dMHChambWidthM, dMHChambLengthM, dMHChambDepthM, dMHChambConeDepthM, dMHChambConeCentric, dMHChambConeRotRAD, dMHLocationM, false);
					pipe.LowerMH = aMH;
					mhList.Add(aMH);
				}
				else
				{
					//  check if pipe allready exists in list
					foreach (clsPipe aPipe1 in aMH.m_inPipeList)
					{
						// The match is by object reference, so the same pipe cannot be attached
						// twice.
						if (aPipe1 == pipe)
						{
							clsMB.ErrMsg("The pipe [" + pipe.SectCntr + "] is allready attached to manhole: " + dMHName);
							return false;
						}
					}
					pipe.LowerMH = aMH;
					aMH.m_inPipeList.Add(pipe);
				}
			} 
			// Also reached when both names are empty, with no links made.
			return true;
		}

		// remove manhole, the given pipe will be removed from manhole
		internal static void RemoveMH(clsPipe pipe)
		{
			// The lower manhole is dropped from mhList only when it has neither in pipes nor a
			// leaving pipe.
			if (pipe.LowerMH != null)
			{
				pipe.LowerMH.InPipeList.Remove(pipe);
				if (pipe.LowerMH.InPipeList.Count == 0 & pipe.LowerMH.OutPipe == null)
					mhList.Remove(pipe.LowerMH);
			}
			if (pipe.UpperMH != null)
			{
				// The upper manhole loses its leaving pipe and is dropped when no in pipes remain;
				// the pipe's own UpperMH and LowerMH are left set.
				pipe.UpperMH.OutPipe = null;
				if (pipe.UpperMH.InPipeList.Count == 0)
					mhList.Remove(pipe.UpperMH);
			}
		}

		/// <summary>
		/// Clearing m_mesh, m_circle and m_rectangle lets Add3D and Add2D build those entities again on their
		/// next call.
		/// </summary>
		internal static void ClearAll3D()
		{
			// m_label is not reset here; only the three geometry caches are.
			foreach (clsMH aMH in mhList)
			{
				aMH.m_circle = null;
				aMH.m_rectangle = null;
				aMH.m_mesh = null;
			}
		}
		#endregion 'Ende Statics
	}
}
