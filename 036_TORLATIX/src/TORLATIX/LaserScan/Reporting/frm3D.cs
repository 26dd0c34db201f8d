/*
 * Shows laser-scan pipe data as a coloured 3D mesh in an Eyeshot viewport. The constructor builds
 * that viewport in code and places it between the toolbar and the status strip. On load the form
 * restores saved window bounds, turns the configuration's LaserData slices into rings of vertices
 * coloured by the colour-map dialog, stitches neighbouring rings into triangles and shows a
 * perspective view. Closing writes the window bounds (when the configuration has a place for them)
 * and the grid state back to the configuration, then clears and disposes the viewport. The view
 * buttons, toolbar buttons and key presses act on the shared viewport m_vpp, and a palette change
 * rebuilds the whole mesh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using devDept.Graphics;
using Color = System.Drawing.Color;
using devDept.Eyeshot.Translators;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ScanEx.Base.CS;

namespace TORLATIX.LaserScan.Reporting;

/*
 * http://www.devdept.com/online-help/eyeshot/index.html?mesh_vertices.htm
 */

public partial class frm3D : Form, I3dExportOptions, IExportViewport
{
    #region Fields

    private static readonly ILogger _logger = Core.Logs.Logger.Get<frm3D>(VXComponent.LaserScan);

    /// <summary>
    /// Eyeshot viewport control, created in the constructor and disposed in frm3D_FormClosed, so
    /// nothing may use it after the form has closed.
    /// </summary>
    internal clsVPP m_vpp;

    /// <summary>
    /// Stays null when the header file passed to the constructor does not exist; otherwise it
    /// supplies the vertex colours and raises the palette event that rebuilds the mesh.
    /// </summary>
    internal ScanEx.Base.CS.dlgColorMap m_oColorMapDlg;

    private I3dConfiguration m_configuration;

    internal List<Mesh> m_meshList = new();
    /// <summary>
    /// Last fixed view that was set; pressing an orthographic button again while its view is
    /// current flips to the opposite side.
    /// </summary>
    internal viewType m_lastViewType = viewType.Bottom;
    internal ToolTip m_ttBtnViewPersp;
    internal ToolTip m_ttBtnViewOrthoTop;
    internal ToolTip m_ttBtnViewOrthoFront;
    internal ToolTip m_ttBtnViewOrthoSide;

    /// <summary>
    /// Kept so the photo dialog can receive it together with the viewport.
    /// </summary>
    private string _scanExHeaderFile;

    #endregion

    #region Properties

    /// <summary>
    /// Always the empty string for this form.
    /// </summary>
    public string DocumentFullName => string.Empty;

    public int ExportFormat { get; set; }

    #endregion

    #region Constructors

    /// <summary>
    /// askForAA sets both the anti-aliasing state and whether the viewport asks about it;
    /// configuration must not be null.
    /// </summary>
    public frm3D(bool askForAA, bool askForHWAcceleration, I3dConfiguration configuration, string scanExHeaderFile)
    {
        // Must run first, because the sizing of m_vpp further down reads the heights of ToolStrip1
        // and statusStrip1 created here.
        InitializeComponent();

        Icon = Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

        m_configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));

        _scanExHeaderFile = scanExHeaderFile;

        // Without the header file m_oColorMapDlg stays null and btnColorMap_Click returns early;
        // the user is only told by a message box.
        if (File.Exists(scanExHeaderFile))
        {
            m_oColorMapDlg = new ScanEx.Base.CS.dlgColorMap(scanExHeaderFile, false, false);
            m_oColorMapDlg.UpdateRadiusPalette += onUpdatePalette;
            // Unit follows the printing unit setting; btnColorMap_Click sets it again each time
            // the dialog is opened.
            m_oColorMapDlg.Unit = configuration.Printing_UnitMM
                ? clsUC.enmMeasureUnit.Millimeter
                : clsUC.enmMeasureUnit.Inch;
            m_oColorMapDlg.LoadConfig();
        }
        else
        {
            System.Windows.Forms.MessageBox.Show("No ScanExplorer headerfile exists.");
        }

        OriginSymbol originSymbol = new OriginSymbol(
            20,
            originSymbolStyleType.Standard,
            Color.Black,
            Color.Black,
            Color.Black,
            Color.Black,
            Color.Red,
            Color.Green,
            Color.Blue,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            true,
            new Transformation(),
            true);
        // Linear background gradient running from bottom to top.
        BackgroundSettings backgroundSettings = new BackgroundSettings(
            backgroundStyleType.LinearBottomToTop,
            Color.White,
            Color.FromArgb(
                223,
                223,
                255),
            Color.FromArgb(
                192,
                192,
                255),
            0.5,
            null,
            colorThemeType.Custom,
            0.33);
        Camera camera = new Camera(
            new Point3D(
                0,
                0,
                45),
            600,
            new Quaternion(
                0.08682408883346517,
                0.15038373318043533,
                0.492403876506104,
                0.8528685319524434),
            projectionType.Perspective,
            50,
            1.5,
            false);
        CoordinateSystemIcon coordinateSystemIcon = new CoordinateSystemIcon(
            new Font(
                "Tahoma",
                8.25f),
            Color.Black,
            Color.Red,
            Color.Green,
            Color.Blue,
            "X",
            "X",
            "Y",
            "Z",
            true,
            coordinateSystemPositionType.LowerRightCorner);
        ToolBar toolBar = new ToolBar(
            ToolBar.positionType.TopCenter,
            true,
            new ToolBarButton[]
            {
            });
        // Grid in the XY plane through the origin; buildMeshes replaces its Max so that its length
        // follows the scanned pipe length in metres.
        Grid grid = new Grid(
            new Point2D(
                -1,
                0),
            new Point2D(
                1,
                2),
            1,
            new Plane(
                new Point3D(
                    0,
                    0,
                    0),
                new Vector3D(
                    0,
                    0,
                    1)),
            Color.Gray,
            Color.Black,
            false,
            true,
            false);
        // Rotation uses the middle mouse button without modifier, matching the help text that
        // setTranslatedStrings copies into the status bar.
        RotateSettings rotateSettings = new RotateSettings(
            new MouseButton(
                mouseButtonsZPR.Middle,
                modifierKeys.None),
            0.5,
            true,
            5.0,
            rotationType.ArcballReverseCameraUp,
            rotationCenterType.Wcs);
        // This is the only viewport added to m_vpp, so ActiveViewport elsewhere refers to it; it
        // starts in Rendered mode, which F9 cycles from.
        Viewport viewport = new Viewport(
            new Point(
                0,
                0),
            new Size(
                360,
                337),
            backgroundSettings,
            camera,
            toolBar,
            new Legend[]
            {
            },
            displayType.Rendered,
            false,
            false,
            false,
            false,
            new Grid[]
            {
                grid
            },
            originSymbol,
            false,
            rotateSettings,
            new ZoomSettings(),
            new PanSettings(),
            new NavigationSettings(),
            coordinateSystemIcon,
            new ViewCubeIcon());
        // The fixed location and size set below are overridden a few lines further down, once the
        // toolbar and status strip heights are known.
        m_vpp = new clsVPP();
        m_vpp.AmbientLight = Color.White;
        m_vpp.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        m_vpp.AntiAliasing = askForAA;
        m_vpp.AskForAntiAliasing = askForAA;
        m_vpp.AskForHardwareAcceleration = askForHWAcceleration;
        m_vpp.ForceHardwareAcceleration = configuration.Application_ForceHWAcceleration;
        m_vpp.Backface = new BackfaceSettings(
            backfaceColorMethodType.Custom,
            Color.Black);
        m_vpp.Cursor = Cursors.Default;
        m_vpp.Viewports.Add(viewport);
        m_vpp.ForeColor = Color.Black;
        m_vpp.Light1 = new LightSettings(
            new Vector3D(
                0,
                1,
                0),
            Color.White,
            Color.Black,
            true,
            true,
            false);
        m_vpp.Light2 = new LightSettings(
            new Vector3D(
                0,
                1,
                0),
            Color.White,
            Color.Black,
            true,
            false,
            false);
        m_vpp.Light3 = new LightSettings(
            new Vector3D(
                -1,
                0,
                0),
            Color.White,
            Color.Black,
            true,
            false,
            false);
        m_vpp.Light4 = new LightSettings(
            new Vector3D(
                1,
                1,
                0),
            Color.White,
            Color.Black,
            true,
            false,
            false);
        m_vpp.Location = new Point(
            0,
            31);
        m_vpp.Margin = new Padding(
            0);
        m_vpp.Name = "vpp";
        m_vpp.PrintDocumentName = "AlnoLor";
        m_vpp.Size = new Size(
            756,
            624);
        m_vpp.TabIndex = 0;
        m_vpp.WaitCursorMode = waitCursorType.Default;

        // Fills the client area between the toolbar and the status strip; with the designer sizes
        // (395 client height, 31 toolbar, 22 status strip) the viewport gets 342 pixels, and the
        // anchors set above keep it filling that area on resize.
        m_vpp.Top = ToolStrip1.Height;
        m_vpp.Left = 0;
        m_vpp.Width = this.ClientRectangle.Width;
        m_vpp.Height = this.ClientRectangle.Height - ToolStrip1.Height - statusStrip1.Height;

        // Key handling is attached to the viewport itself, which is why every view method hands
        // focus back to it.
        m_vpp.KeyDown += vpp_KeyDown;

        Controls.Add(m_vpp);
    }

    #endregion

    #region Methods

    /// <summary>
    /// returns the number of triangles.
    /// </summary>
    public int GetNumOfTriangles()
    {
        // Sums triangles over every Mesh entity, so a scan that buildMeshes split into several
        // meshes is counted in full; other entity types add nothing.
        int cnt = 0;

        foreach (Entity entity in m_vpp.Entities)
        {
            if (entity is Mesh)
            {
                Mesh tmpMesh = (Mesh)entity;

                cnt += tmpMesh.Triangles.Length;
            }
        }

        return cnt;
    }

    /// <summary>
    /// Regenerates the render data first, then refreshes the bounding box from it, then repaints;
    /// onUpdatePalette calls this after rebuilding the entities.
    /// </summary>
    public void RegenerateEntities()
    {
        m_vpp.Entities.Regen(null);
        m_vpp.Entities.UpdateBoundingBox();
        m_vpp.Invalidate();
    }

    /// <summary>
    /// Writes all viewport entities to an OBJ file at filename.
    /// </summary>
    public void ExportObjCallback(string filename)
    {
        new WriteOBJ(m_vpp, filename, false).DoWork();
    }

    /// <summary>
    /// Writes the viewport's entity collection with the Autodesk writer to filename.
    /// </summary>
    public void ExportAutodeskCallback(string filename)
    {
        new WriteAutodesk(new WriteAutodeskParams(m_vpp.Entities), filename).DoWork();
    }

    private void frm3D_Load(object sender, EventArgs e)
    {
        // Missing configuration parts fall back to zeros, giving an empty rectangle; the saved
        // bounds are applied only when clsMaWin.RectangleIsVisibleOnScreens accepts them,
        // otherwise the designer size stays.
        var windowPositionBounds = new Rectangle(
            m_configuration?.WindowPosition?.wndLeft ?? 0,
            m_configuration?.WindowPosition?.wndTop ?? 0,
            m_configuration?.WindowPosition?.wndWidth ?? 0,
            m_configuration?.WindowPosition?.wndHeight ?? 0);

        if (clsMaWin.RectangleIsVisibleOnScreens(windowPositionBounds))
        {
            this.Left = windowPositionBounds.X;
            this.Top = windowPositionBounds.Y;
            this.Width = windowPositionBounds.Width;
            this.Height = windowPositionBounds.Height;
        }

        // The mesh must exist before viewPersp, whose ZoomFit fits the camera to the current
        // entities.
        buildScene();

        viewPersp();

        setTranslatedStrings();

        // Grid visibility and both shadow modes follow this one toggle, restored from the
        // configuration here and saved back in frm3D_FormClosing.
        btnGrid.Checked = m_configuration._3D_ShowGrid;

        m_vpp.ActiveViewport.Grid.Visible = btnGrid.Checked;

        m_vpp.Shaded.ShadowMode = (btnGrid.Checked == true) ? shadowType.Standard : shadowType.None;
        m_vpp.Rendered.ShadowMode = (btnGrid.Checked == true) ? shadowType.Standard : shadowType.None;
    }

    /// <summary>
    /// Static, so it runs without a form instance; it unlocks Eyeshot for the Viewport type through
    /// the devDept license manager.
    /// </summary>
    public static void ActivateDevDeptLicense()
    {
        devDept.LicenseManager.Unlock(typeof(Viewport), "YOUR-EYESHOT-LICENSE-KEY");
    }

    private void frm3D_FormClosing(object sender, FormClosingEventArgs e)
    {
        // save window position
        if (m_configuration.WindowPosition != null)
        {
            m_configuration.WindowPosition.wndTop = this.Top;
            m_configuration.WindowPosition.wndLeft = this.Left;
            m_configuration.WindowPosition.wndWidth = this.Width;
            m_configuration.WindowPosition.wndHeight = this.Height;
        }

        // Reads the state from the viewport grid, which btnGrid_Click keeps equal to the button's
        // checked state.
        m_configuration._3D_ShowGrid = m_vpp.ActiveViewport.Grid.Visible;
    }

    /// <summary>
    /// Clearing and disposing happen only after the form has closed; m_vpp must not be touched
    /// afterwards.
    /// </summary>
    private void frm3D_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Clean up devDept Eyeshot resources
        m_vpp.Clear();
        m_vpp.Dispose();
    }

    private void btnViewOrthoFront_Click(object sender, EventArgs e) => viewOrthoFront();

    private void btnViewOrthoSide_Click(object sender, EventArgs e) => viewOrthoSide();

    private void btnViewOrthoTop_Click(object sender, EventArgs e) => viewOrthoTop();

    private void btnViewPersp_Click(object sender, EventArgs e) => viewPersp();

    /// <summary>
    /// The form passes itself for both export arguments because it implements I3dExportOptions and
    /// IExportViewport; the dialog is disposed when it closes.
    /// </summary>
    private void btnExport_Click(object sender, EventArgs e) { using var dlg = new dlgExport(this, this); dlg.ShowDialog(this); }
    /// <summary>
    /// The photo dialog receives the live viewport and the header file path.
    /// </summary>
    private void btnPhoto_Click(object sender, EventArgs e) { using var dlg = new dlgPic(m_vpp, _scanExHeaderFile); dlg.ShowDialog(this); }

    private void btnPrint_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// btnGrid uses CheckOnClick, so Checked already holds the new state here; the grid and the
    /// shadows in both shaded and rendered modes follow it, then the view repaints.
    /// </summary>
    private void btnGrid_Click(object sender, EventArgs e)
    {
        m_vpp.ActiveViewport.Grid.Visible = btnGrid.Checked;

        m_vpp.Shaded.ShadowMode = (btnGrid.Checked == true) ? shadowType.Standard : shadowType.None;
        m_vpp.Rendered.ShadowMode = (btnGrid.Checked == true) ? shadowType.Standard : shadowType.None;

        m_vpp.Invalidate();
    }

    /// <summary>
    /// Shown modeless, so the palette can be changed while the 3D view stays usable; changes come
    /// back through onUpdatePalette.
    /// </summary>
    private void btnColorMap_Click(object sender, EventArgs e)
    {
        if (m_oColorMapDlg == null)
            return;

        m_oColorMapDlg.Unit = m_configuration.Printing_UnitMM ? clsUC.enmMeasureUnit.Millimeter : clsUC.enmMeasureUnit.Inch;
        m_oColorMapDlg.Show(this);
    }

    /// <summary>
    /// Space fits the view to the model, F9 cycles Rendered to Shaded to Wireframe and back while
    /// leaving any other mode as it is, and F10 toggles the bounding box; each case repaints.
    /// </summary>
    private void vpp_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Space)
        {
            m_vpp.ZoomFit();
            m_vpp.Invalidate();
        }
        else if (e.KeyCode == Keys.F9)
        {
            if (m_vpp.ActiveViewport.DisplayMode == displayType.Rendered)
            {
                m_vpp.ActiveViewport.DisplayMode = displayType.Shaded;
            }
            else if (m_vpp.ActiveViewport.DisplayMode == displayType.Shaded)
            {
                m_vpp.ActiveViewport.DisplayMode = displayType.Wireframe;
            }
            else if (m_vpp.ActiveViewport.DisplayMode == displayType.Wireframe)
            {
                m_vpp.ActiveViewport.DisplayMode = displayType.Rendered;
            }

            m_vpp.Invalidate();
        }
        else if (e.KeyCode == Keys.F10)
        {
            m_vpp.BoundingBox.Visible = !m_vpp.BoundingBox.Visible;
            m_vpp.Invalidate();
        }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Replaces all entities with freshly built meshes and does nothing while m_vpp is null.
    /// </summary>
    private void buildScene()
    {
        if (m_vpp == null)
            return;

        m_vpp.Entities.Clear();

        buildMeshes();

        // The bounding box has to be refreshed so later ZoomFit calls see the new extents.
        m_vpp.Entities.UpdateBoundingBox();
    }

    private void buildMeshes()
    {
        // Only the Gradient, Helios and MiniCombo laser types produce a mesh; any other type
        // leaves the scene empty.
        if (m_configuration.Application_LaserType is not (int)LaserType.Gradient
            and not (int)LaserType.Helios
            and not (int)LaserType.MiniCombo)
        {
            return;
        }

        try
        {
            // Each element holds an axial distance and a ring of radii, both in millimetres; a
            // null value leaves the scene empty.
            var masterdata = m_configuration.LaserData;
            if (masterdata == null)
            {
                return;
            }

            var numSlices = masterdata.GetLength(0);

            // Axial range in metres; every vertex's axial position is measured from the first
            // slice.
            var minMaxSlicesInMM = (
                StartDistance: masterdata[0].distMM / 1000f,
                EndDistance: masterdata[numSlices - 1].distMM / 1000f);

            var numRadii = new int[numSlices];

            // Grid length is the scanned length in metres plus one; slices at 0 mm and 12000 mm
            // give a Max Y of 13.
            m_vpp.ActiveViewport.Grid.Max = new Point2D(
                1,
                ((masterdata[numSlices - 1].distMM - masterdata[0].distMM) / 1000) + 1);
            Color c;

            var scanPropertiesStartAngle = m_configuration.scanProperties.StartAngleDEG;
            // Radius scale bounds are converted from millimetres to metres to match the vertex
            // radii.
            var scanPropertiesMinRadius = m_configuration.scanProperties.MinRadiusScaleMM / 1000;
            var scanPropertiesMaxRadius = m_configuration.scanProperties.MaxRadiusScaleMM / 1000;
            var scanPropertiesDepthStart = m_configuration.scanProperties.StartDepthM;
            var scanPropertiesInclination = m_configuration.scanProperties.AvgInclPC;

            // Vertices are appended ring by ring, so the ring of a slice starts at the sum of the
            // radius counts of all earlier slices; the triangle loop depends on this order.
            var vertexPointList = new List<PipePointRGB>();
            for (var slice = 0; slice < numSlices; slice++)
            {
                var radiiInMM = masterdata[slice].radiiMM;
                numRadii[slice] = radiiInMM.Length;

                // The last radius closes the ring at the start angle, so n radii span 360 degrees
                // in n - 1 steps; 5 radii give 90-degree steps at start, +90, +180, +270 and +360,
                // which the modulo below maps back to the start.
                var degreeStep = 360.0 / (numRadii[slice] - 1);

                var sliceInAxialDirection = (masterdata[slice].distMM / 1000f) - minMaxSlicesInMM.StartDistance;
                // Ring centre height is the negated start depth plus the inclination percentage
                // times the axial distance; start depth 2, inclination 5 and 10 m along give -2 +
                // 0.05 × 10 = -1.5.
                var depthStart = (-scanPropertiesDepthStart) + ((scanPropertiesInclination / 100) * sliceInAxialDirection);

                for (int radius = 0; radius < radiiInMM.Length; radius++)
                {
                    float localPointRadius;
                    if (radius < radiiInMM.Length - 1)
                    {
                        localPointRadius = (float)(radiiInMM[radius]) / 1000;
                    }
                    else
                    {
                        // take first radius for the last one as it is the same
                        localPointRadius = (float)(radiiInMM[0]) / 1000;
                    }

                    var localPointDegree = scanPropertiesStartAngle + degreeStep * radius;
                    localPointDegree %= 360;

                    // Polar to Cartesian around the ring centre: the cosine gives the position
                    // across the pipe, and the sine is added to the centre height.
                    var localX = localPointRadius * Math.Cos(Math.PI / 180 * localPointDegree);
                    var localY = sliceInAxialDirection;
                    var localZ = depthStart + (localPointRadius * Math.Sin(Math.PI / 180 * localPointDegree));
                    // Maps the radius onto the colour scale with 0 at the minimum and 1 at the
                    // maximum; bounds 0.1 and 0.3 with radius 0.2 give 0.5. Values outside the
                    // bounds are passed on unchanged.
                    var radiiPositionMinToMaxScale = (localPointRadius - scanPropertiesMinRadius) /
                                                     (scanPropertiesMaxRadius - scanPropertiesMinRadius);

                    c = m_oColorMapDlg.interpolateColorAtPosition(radiiPositionMinToMaxScale);
                    // The height goes in the second coordinate slot and the axial distance in the
                    // third; the angle, step and slice index are stored with each vertex for the
                    // stitching below.
                    vertexPointList.Add(new PipePointRGB(
                        localX,
                        localZ,
                        localY,
                        c.R,
                        c.G,
                        c.B,
                        localPointDegree,
                        degreeStep,
                        slice));
                }
            }

            //Check if entity would be to big
            const int maxSize = short.MaxValue;
            // Upper estimate of the triangle count: two per vertex of every ring that has a
            // following ring, minus two; three rings of 9 radii give (9 + 9) × 2 - 2 = 34. The
            // total is handed out in portions of at most short.MaxValue.
            var numTrianglesMax = (ulong)numRadii.Take(numSlices - 1).Sum(s => s * 2) - 2;
            // Size of the first portion; whatever is left stays in numTrianglesMax for later
            // meshes.
            var numTrianglesRemaining = numTrianglesMax > maxSize ? maxSize : numTrianglesMax;
            numTrianglesMax -= numTrianglesRemaining;

            var triangleList = new List<SmoothTriangle>((int)numTrianglesRemaining);

            // Index of the first vertex of the current ring within vertexPointList.
            var offsetVertices = 0;
            for (int slice = 0; slice < numSlices - 1; slice++)
            {
                // Largest index shift found so far in this ring when neighbouring rings differ in
                // radius count; it only grows within a ring and resets for the next ring.
                int offsetVertexAdditionLeft = 0;
                int offsetVertexAdditionRight = 0;

                // Each step handles the strip between radius and radius + 1 of this ring and the
                // matching vertices of the next ring.
                for (int radius = 0; radius < numRadii[slice] - 1; radius++)
                {
                    // When a portion is almost full it becomes its own mesh; every such mesh gets
                    // the whole vertex array but only its own triangles, and a new list is sized
                    // for the next portion.
                    if (triangleList.Count > maxSize - 2)
                    {
                        var meshEntity = new Mesh(Mesh.natureType.PlainMesh);
                        meshEntity.Vertices = vertexPointList.ToArray();
                        meshEntity.Triangles = triangleList.ToArray();
                        m_vpp.Entities.Add(meshEntity);

                        numTrianglesRemaining = numTrianglesMax > maxSize ? maxSize : numTrianglesMax;
                        numTrianglesMax -= numTrianglesRemaining;

                        triangleList = new List<SmoothTriangle>((int)numTrianglesRemaining);
                    }
                    else if (slice == numSlices - 2 && radius == numRadii[slice] - 1)
                    {
                        break;
                    }

                    var isDifferentSliceLeft = false;
                    var isDifferentSliceRight = false;

                    // c0 and c1 are neighbours on this ring; with equal ring sizes c3 is the same
                    // radius on the next ring and c2 the vertex after it, forming one quad. Rings
                    // of 9 radii at radius 2 of slice 0 give c0 = 2, c1 = 3, c2 = 12, c3 = 11.
                    var c0 = offsetVertices + radius;
                    var c1 = c0 + 1;

                    var c2 = c0 + numRadii[slice] + 1;
                    var c3 = c2 - 1;

                    // index1 is the last vertex of this ring and index2 the last vertex of the
                    // next ring; they bound the stitching at the closing seam.
                    var index1 = offsetVertices + numRadii[slice] - 1;
                    var index2 = index1 + numRadii[slice + 1];

                    if (index1 >= c0)
                    {
                        // The next ring has fewer radii, so c2 runs ahead in angle; the angle from
                        // c1 to c2, plus 360 when it crosses the seam, gives how many of c1's
                        // steps to move c2 back.
                        if ((slice < numSlices - 1) && (numRadii[slice] > numRadii[slice + 1]))
                        {
                            var degreeDistanceLeft = ((vertexPointList[c2].Degree < vertexPointList[c1].Degree)
                                    ? 360 + vertexPointList[c2].Degree
                                    : vertexPointList[c2].Degree)
                                                     - vertexPointList[c1].Degree;
                            if (degreeDistanceLeft > vertexPointList[c1].Delta)
                            {
                                var numAddLeft = (int)(degreeDistanceLeft / vertexPointList[c1].Delta);

                                if (numAddLeft > offsetVertexAdditionLeft)
                                {
                                    offsetVertexAdditionLeft = numAddLeft;
                                    isDifferentSliceLeft = true;
                                }

                                // The largest shift seen in this ring is applied, not just the one
                                // found in this step.
                                c2 -= offsetVertexAdditionLeft;
                            }

                            // Keeps c2 from going past the last vertex of the next ring.
                            if (index2 < c2)
                            {
                                c2 = index2;
                            }

                            triangleList.Add(new SmoothTriangle(c0, c1, c2));

                            // The same angle check between c0 and c3 decides whether the second
                            // triangle of the quad is added and where c3 lies.
                            degreeDistanceLeft = ((vertexPointList[c3].Degree < vertexPointList[c0].Degree)
                                    ? 360 + vertexPointList[c3].Degree
                                    : vertexPointList[c3].Degree)
                                                 - vertexPointList[c0].Degree;
                            if (degreeDistanceLeft > vertexPointList[c0].Delta)
                            {
                                c3 -= offsetVertexAdditionLeft;

                                // On the ring's last strip both seams meet, so a triangle joining
                                // the two ring ends closes the gap instead.
                                if (c0 + 1 == index1 && c2 + 1 == index2)
                                {
                                    triangleList.Add(new SmoothTriangle(index1, index2, index2 - 1));
                                }
                                else if (!isDifferentSliceLeft && (vertexPointList[c2].Slice == (slice + 1)))
                                {
                                    // Added only when c2 did not move in this step and still lies
                                    // on the next ring, so the triangle does not span more than
                                    // one ring gap.
                                    triangleList.Add(new SmoothTriangle(c0, c2, c3));
                                }
                            }
                            else if (vertexPointList[c2].Slice == vertexPointList[c3].Slice)
                            {
                                // Angles agree within one step; the triangle is added only when c2
                                // and c3 belong to the same ring.
                                triangleList.Add(new SmoothTriangle(c0, c2, c3));
                            }
                        }
                        else if ((slice != 0) && (numRadii[slice] < numRadii[slice + 1]))
                        {
                            // The next ring has more radii (this branch is skipped for slice 0);
                            // when c0 lags c3 by more than c3's step, c2 and c3 move forward by
                            // the largest step count found so far.
                            var degreeDistanceRight = ((vertexPointList[c0].Degree < vertexPointList[c3].Degree)
                                    ? 360 + vertexPointList[c0].Degree
                                    : vertexPointList[c0].Degree)
                                                      - vertexPointList[c3].Degree;
                            if (degreeDistanceRight > vertexPointList[c3].Delta)
                            {
                                var numAddRight = (int)(degreeDistanceRight / vertexPointList[c3].Delta);

                                if (numAddRight > offsetVertexAdditionRight)
                                {
                                    offsetVertexAdditionRight = numAddRight;
                                    isDifferentSliceRight = true;
                                }

                                c2 += offsetVertexAdditionRight;
                                c3 += offsetVertexAdditionRight;
                            }

                            triangleList.Add(new SmoothTriangle(c0, c1, c2));
                            triangleList.Add(new SmoothTriangle(c0, c2, c3));

                            if (isDifferentSliceRight)
                            {
                                // When the shift grew in this step, this triangle fills the gap to
                                // the vertices just before c2 and c3.
                                triangleList.Add(new SmoothTriangle(c0, c2 - 1, c3 - 1));
                            }

                            if (c0 + 1 == index1)
                            {
                                // On the last strip of the ring an extra triangle reaches one
                                // vertex further along the next ring.
                                triangleList.Add(new SmoothTriangle(c0 + 1, c2 + 1, c3 + 1));
                            }
                        }
                        else
                        {
                            // Equal radius counts, or slice 0 followed by a larger ring: a plain
                            // quad made of two triangles.
                            triangleList.Add(new SmoothTriangle(c0, c1, c2));
                            triangleList.Add(new SmoothTriangle(c0, c2, c3));
                        }
                    }
                }

                // Moves to the first vertex of the next ring.
                offsetVertices += numRadii[slice];
            }

            // The remaining triangles form the last mesh, again sharing the whole vertex array.
            var meshEnt = new Mesh(Mesh.natureType.PlainMesh);
            meshEnt.Vertices = vertexPointList.ToArray();
            meshEnt.Triangles = triangleList.ToArray();
            m_vpp.Entities.Add(meshEnt);
        }
        catch (Exception e)
        {
            // The failure is logged and its full text shown; meshes already added before the
            // exception stay in the scene.
            _logger.Exception(e, "Exception while building 3D mesh");

            System.Windows.Forms.MessageBox.Show(e.ToString());
        }
    }

    private void loadCamera()
    {
        // Applies the camera position, target, rotation and distance stored in the View3D
        // configuration values to the active viewport.
        m_vpp.ActiveViewport.Camera.Move(m_configuration.View3D_CX, m_configuration.View3D_CY, m_configuration.View3D_CZ);
        m_vpp.ActiveViewport.Camera.Target = new Point3D(m_configuration.View3D_CDX, m_configuration.View3D_CDY, m_configuration.View3D_CDZ);
        m_vpp.ActiveViewport.Camera.Rotation = new Quaternion(m_configuration.View3D_CRX, m_configuration.View3D_CRY, m_configuration.View3D_CRZ, m_configuration.View3D_CRW);
        m_vpp.ActiveViewport.Camera.Distance = m_configuration.View3D_CD;
    }

    private void onUpdatePalette(ColorPalette newPalette)
    {
        // Vertex colours are fixed when the mesh is built, so a new palette rebuilds the scene
        // from the configuration and then regenerates it for drawing.
        buildScene();

        if (m_vpp != null)
        {
            RegenerateEntities();
        }
    }

    private void viewPersp()
    {
        // --> Look
        // http://www.devdept.com/forum/default.asp?parentforumID=11&postID=1416&view=topic
        //
        btnViewPersp.FlatAppearance.BorderSize = 3;
        btnViewOrthoTop.FlatAppearance.BorderSize = 1;
        btnViewOrthoFront.FlatAppearance.BorderSize = 1;
        btnViewOrthoSide.FlatAppearance.BorderSize = 1;
        // <--

        m_vpp.ActiveViewport.Camera.ProjectionMode = projectionType.Perspective;

        // Perspective always uses the Iso view; recording Iso makes the next press of any
        // orthographic button show its first side.
        m_vpp.SetView(viewType.Iso);
        m_lastViewType = viewType.Iso;
        // Near and far planes are fitted to the model before ZoomFit, and Focus gives keyboard
        // input back to the viewport so vpp_KeyDown keeps working after a button click.
        m_vpp.AdjustNearAndFarPlanes();
        m_vpp.ZoomFit();
        m_vpp.Invalidate();
        m_vpp.Focus();
    }

    private void viewOrthoTop()
    {
        // The thick border marks the active view button; the others are reset to 1.
        btnViewPersp.FlatAppearance.BorderSize = 1;
        btnViewOrthoTop.FlatAppearance.BorderSize = 3;
        btnViewOrthoFront.FlatAppearance.BorderSize = 1;
        btnViewOrthoSide.FlatAppearance.BorderSize = 1;

        m_vpp.ActiveViewport.Camera.ProjectionMode = projectionType.Orthographic;

        // A second press while Top is current flips to Bottom, and the next press goes back to
        // Top.
        if (m_lastViewType == viewType.Top)
        {
            m_vpp.SetView(viewType.Bottom);
            m_lastViewType = viewType.Bottom;
        }
        else
        {
            m_vpp.SetView(viewType.Top);
            m_lastViewType = viewType.Top;
        }

        m_vpp.AdjustNearAndFarPlanes();
        m_vpp.ZoomFit();
        m_vpp.Invalidate();
        m_vpp.Focus();
    }

    private void viewOrthoFront()
    {
        btnViewPersp.FlatAppearance.BorderSize = 1;
        btnViewOrthoTop.FlatAppearance.BorderSize = 1;
        btnViewOrthoFront.FlatAppearance.BorderSize = 3;
        btnViewOrthoSide.FlatAppearance.BorderSize = 1;

        m_vpp.ActiveViewport.Camera.ProjectionMode = projectionType.Orthographic;

        // Repeated presses alternate between Front and Back.
        if (m_lastViewType == viewType.Front)
        {
            m_vpp.SetView(viewType.Back);
            m_lastViewType = viewType.Back;
        }
        else
        {
            m_vpp.SetView(viewType.Front);
            m_lastViewType = viewType.Front;
        }

        m_vpp.AdjustNearAndFarPlanes();
        m_vpp.ZoomFit();
        m_vpp.Invalidate();
        m_vpp.Focus();
    }

    private void viewOrthoSide()
    {
        btnViewPersp.FlatAppearance.BorderSize = 1;
        btnViewOrthoTop.FlatAppearance.BorderSize = 1;
        btnViewOrthoFront.FlatAppearance.BorderSize = 1;
        btnViewOrthoSide.FlatAppearance.BorderSize = 3;

        m_vpp.ActiveViewport.Camera.ProjectionMode = projectionType.Orthographic;

        // Repeated presses alternate between Left and Right.
        if (m_lastViewType == viewType.Left)
        {
            m_vpp.SetView(viewType.Right);
            m_lastViewType = viewType.Right;
        }
        else
        {
            m_vpp.SetView(viewType.Left);
            m_lastViewType = viewType.Left;
        }

        m_vpp.AdjustNearAndFarPlanes();
        m_vpp.ZoomFit();
        m_vpp.Invalidate();
        m_vpp.Focus();
    }

    private void setTranslatedStrings()
    {
        // The hidden group grpT holds the display strings as label texts; the status bar shows the
        // mouse help, and the view buttons take their tooltips from the matching labels.
        statusBar.Text = HowToControlEyeshot.Text;

        m_ttBtnViewPersp = new ToolTip();
        m_ttBtnViewPersp.SetToolTip(btnViewPersp, ttViewPersp.Text);
        m_ttBtnViewOrthoTop = new ToolTip();
        m_ttBtnViewPersp.SetToolTip(btnViewOrthoTop, ttViewOrthoTop.Text);
        m_ttBtnViewOrthoFront = new ToolTip();
        m_ttBtnViewPersp.SetToolTip(btnViewOrthoFront, ttViewOrthoFront.Text);
        m_ttBtnViewOrthoSide = new ToolTip();
        m_ttBtnViewPersp.SetToolTip(btnViewOrthoSide, ttViewOrthoSide.Text);
    }

    #endregion
}
