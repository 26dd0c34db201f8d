/*
 * Renders a sequence of sidescan images as the inside of a pipe with Direct3D, mapping each image
 * onto its own length of a cylinder along the z axis. The constructor precomputes one ring of
 * points. CreateDevice then builds the device, and InitVBOCreation lays out every ring in one
 * vertex buffer and sets up a small texture cache. Render maps the viewing distance to an image
 * index, picks a window of neighbouring images and draws the stacks of each one with a texture
 * from GetCurrentTexture, which fills cache slots through the GetBitmap event. Device loss sets a
 * flag that makes Render skip frames until OnDeviceReset restores states and textures.
 */
#region Namespaces

using System;
using System.Drawing;
using System.Windows.Forms;
using D3D = Microsoft.DirectX.Direct3D;

#endregion

public class cls3DDX : IDisposable
{
    #region Private Data
    private const double TWOPI = 2 * Math.PI;
    private const double DEG2RAD = Math.PI / 180.0;
    private const double RAD2DEG = 180.0 / Math.PI;
    /// <summary>
    /// Number of slices around the circumference; with the 10 degree step used in the constructor,
    /// 36 slices span a full turn.
    /// </summary>
    private const int NUMSLICES = 36;
    /// <summary>
    /// A strip of NUMSLICES+1 vertex pairs is 2*36+2 = 74 vertices, which gives 72 triangles. This
    /// count is the number of vertices of each stack.
    /// </summary>
    private const int TRIANGLES_PER_STACK = 2 * NUMSLICES + 2;
    /// <summary>
    /// Length in metres of one stack (ring segment) along the pipe; each image gets the truncated
    /// quotient of its length by this value, e.g. 0.35 m gives 3 stacks.
    /// </summary>
    private const float STACKDIST = 0.1f;
    private Form m_oParentForm;
    private D3D.Device m_oDev;
    private D3D.Caps m_oCaps;
    private D3D.Material m_oMaterial;
    private D3D.VertexBuffer m_oVBO;
    /// <summary>
    /// Fixed-size pool of textures; a slot whose SSIndex is -1 is free.
    /// </summary>
    private clsTextureDX[] m_oTexCache;
    /// <summary>
    /// Set on device loss, by DeleteAll and by a failed reset; while it is true, Render returns at
    /// once.
    /// </summary>
    private bool m_deviceIsLost;
    private clsCameraDX m_oCamera;
    private float m_fDistM = 0.0f;
    private D3D.PresentParameters m_devParms = new D3D.PresentParameters();
    /// <summary>
    /// Together with m_fLastDistM, this remembers the last lookup in GetSSIndexAtDistM; the
    /// MinValue start forces the first call to search.
    /// </summary>
    private int m_iLastIndexSS = int.MinValue;
    private float m_fLastDistM = float.MinValue;
    /// <summary>
    /// Start distance in metres of each image, ascending as Array.BinarySearch requires; the last
    /// image ends at m_fSSMaxM.
    /// </summary>
    private float[] m_fSSMinM;
    /// <summary>
    /// First stack and end stack (exclusive) of each image, counted in stacks of
    /// TRIANGLES_PER_STACK vertices within the vertex buffer.
    /// </summary>
    private int[] m_iSSStackStart;
    private int[] m_iSSStackEnd;
    /// <summary>
    /// Image indexes of the window drawn this frame, one per cache slot, with -1 where the window
    /// runs past either end.
    /// </summary>
    private int[] m_iSS;
    private float m_fSSMaxM;
    private int m_iSSWidthPx;
    private int m_iSSHeightPx;
    private float m_fRadiusM;
    private float m_fStartAngleRAD;
    private float m_fUnfoldDir;
    private int m_iStacks;
    /// <summary>
    /// Per-slice x and y of the ring (radius times cos and sin of the slice angle), shared by every
    /// stack.
    /// </summary>
    private float[] m_fSinThetaRAD;
    private float[] m_fCosThetaRAD;
    #endregion

    #region Constructor

    /// <summary>
    /// Only stores settings and precomputes the ring; no Direct3D object exists until CreateDevice.
    /// The array is kept by reference, and its length fixes the size of the stack tables for the
    /// object's lifetime.
    /// </summary>
    public cls3DDX(Form oParent, ref float[] fSSMinM, float fSSMaxM, int iSSWidthPx, int iSSHeightPx, float fPipeRadiusM, float fStartAngleDEG, float fUnfoldDir)
    {
        m_oParentForm = oParent;
        m_fSSMinM = fSSMinM;
        m_iSSStackStart = new int[fSSMinM.Length];

        m_iSSStackEnd = new int[fSSMinM.Length];
        m_fSSMaxM = fSSMaxM;
        m_iSSWidthPx = iSSWidthPx;
        m_iSSHeightPx = iSSHeightPx;
        m_fRadiusM = fPipeRadiusM;
        m_fStartAngleRAD = fStartAngleDEG * (float)DEG2RAD;
        // The unfold direction is negated here, and its sign sets both the angle step below and
        // the sign of the texture v step in OnCreatedVBO.
        m_fUnfoldDir = fUnfoldDir * -1.0f;

        float fStepRAD = (float)(10.0 * DEG2RAD);
        fStepRAD *= m_fUnfoldDir;
        m_fSinThetaRAD = new float[NUMSLICES + 1];
        m_fCosThetaRAD = new float[NUMSLICES + 1];
        float fThetaRAD = m_fStartAngleRAD;
        // Fills NUMSLICES+1 entries so the last point lands a full turn after the first and closes
        // the strip; e.g. a start of 90 degrees gives x = 0 and y = radius for entry 0.
        for (int i = 0; i <= NUMSLICES; i++)
        {
            m_fSinThetaRAD[i] = (float)Math.Cos(fThetaRAD) * m_fRadiusM;
            m_fCosThetaRAD[i] = (float)Math.Sin(fThetaRAD) * m_fRadiusM;
            fThetaRAD = fThetaRAD + fStepRAD;
        }

    }
    #endregion
    #region Public Methods and Properties
    public clsCameraDX Camera
    {
        get
        {
            return m_oCamera;
        }
    }
    public float[] SSMinM
    {
        get
        {
            return m_fSSMinM;
        }
        set
        {
            // Replacing the starts works only with an array of the same length, because the stack
            // tables were sized in the constructor; any other length is reported on the console
            // and ignored.
            if (m_fSSMinM.Length == value.Length)
            {
                m_fSSMinM = value;
                // Clears the lookup memo so the next Render searches the new starts, then rebuilds
                // the vertex buffer and texture cache, which needs the device from CreateDevice.
                m_fLastDistM = float.MinValue;
                m_iLastIndexSS = int.MinValue;
                InitVBOCreation();
            }
            else
            {
                System.Console.WriteLine("Error in cls3DDX.SSMinM setter");
            }
        }
    }

    /// <summary>
    /// Returns false with a message box if the hardware cannot hold a non-square texture of the
    /// sidescan size, or on any exception. The order matters: InitVBOCreation needs m_oDev, and the
    /// final OnDeviceReset call needs the camera; that call applies render states the DeviceReset
    /// event would otherwise set only after a later reset.
    /// </summary>
    public bool CreateDevice()
    {
        try
        {
            float fAspect;
            int iResult;
            bool bRet;

            // test the default hardware device
            m_oCaps = D3D.Manager.GetDeviceCaps(D3D.Manager.Adapters.Default.Adapter, D3D.DeviceType.Hardware);
            if (m_oCaps.TextureCaps.SupportsSquareOnly)
            {
                iResult = (int)(System.Windows.Forms.MessageBox.Show(null, "DirectX supports only square textures.",
                    "Error"));
                return false;
            }
            else if (m_oCaps.MaxTextureWidth < m_iSSWidthPx)
            {
                iResult = (int)(System.Windows.Forms.MessageBox.Show(null, "DirectX supports texture widths upto: " +
                    m_oCaps.MaxTextureWidth.ToString() + "px.\n(Sidescan width: " + m_iSSWidthPx.ToString() + " px)",
                    "Error"));
                return false;
            }
            else if (m_oCaps.MaxTextureHeight < m_iSSHeightPx)
            {
                iResult = (int)(System.Windows.Forms.MessageBox.Show(null, "DirectX supports texture heights upto: " +
                    m_oCaps.MaxTextureHeight.ToString() + "px.\n(Sidescan height: " + m_iSSHeightPx.ToString() + " px)",
                    "Error"));
                return false;
            }
            m_devParms.Windowed = true;
            m_devParms.SwapEffect = D3D.SwapEffect.Copy;
            m_devParms.EnableAutoDepthStencil = true;
            m_devParms.AutoDepthStencilFormat = D3D.DepthFormat.D16;
            m_devParms.DeviceWindow = m_oParentForm;
            this.m_oDev = new D3D.Device(0, D3D.DeviceType.Hardware,
                m_oParentForm, D3D.CreateFlags.SoftwareVertexProcessing, m_devParms);
            m_oDev.DeviceReset += new System.EventHandler(this.OnDeviceReset);
            m_oDev.DeviceLost += new System.EventHandler(this.OnDeviceLost);
            InitVBOCreation();
            // create camera
            fAspect = (float)m_oParentForm.Width / (float)m_oParentForm.Height;
            m_oCamera = new clsCameraDX(new Microsoft.DirectX.Vector3(0f, 0, 0),
                new Microsoft.DirectX.Vector3(0, 0, 1f), 75, fAspect, 0.01f, 10f);
            // workspace transformation
            m_oDev.Transform.World = Microsoft.DirectX.Matrix.Identity;

            // Mesh Material
            m_oMaterial = new D3D.Material();
            m_oMaterial.Ambient = Color.Black;
            m_oMaterial.Diffuse = Color.White;
            m_oMaterial.Specular = Color.White;
            m_oMaterial.SpecularSharpness = 100.0f;

            OnDeviceReset(m_oDev, null);
            bRet = true;
            return bRet;
        }
        catch (Exception e)
        {
            System.Windows.Forms.MessageBox.Show(m_oParentForm, "Exception in CreateD3DDevice: " + e.ToString(),
                "ValvaRia ScanExplorer Error Message");
            return false;
        }
    }

    /// <summary>
    /// Supplies the bitmap for an image index. It is invoked directly wherever a texture is built,
    /// so a handler must be attached before the first Render.
    /// </summary>
    public event GetBitmap3DDXEvent GetBitmap;

    /// <summary>
    /// Disposes every live cached texture and rebuilds those whose slot holds an image, using a
    /// freshly requested bitmap.
    /// </summary>
    public void ReloadTextures()
    {
        if (m_oTexCache != null)
        {
            for (int i = 0; i < m_oTexCache.Length; i++)
            {
                if (m_oTexCache[i] != null && m_oTexCache[i].Tex != null)
                {
                    if(m_oTexCache[i].Tex.Disposed == false) m_oTexCache[i].Tex.Dispose();
                    // Because the texture is now disposed, CreateFromBmp rebuilds it even when the
                    // handler returns the same bitmap.
                    if (m_oTexCache[i].Tex.Disposed && m_oTexCache[i].SSIndex != -1)
                    {
                        Bitmap oBmp = GetBitmap(m_oTexCache[i].SSIndex);
                        m_oTexCache[i].CreateFromBmp(oBmp);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Toggles between solid and wireframe; a device reset sets the mode back to solid.
    /// </summary>
    public void ChangeFillMode()
    {
        if (m_oDev.RenderState.FillMode == D3D.FillMode.Solid)
            m_oDev.RenderState.FillMode = D3D.FillMode.WireFrame;
        else
            m_oDev.RenderState.FillMode = D3D.FillMode.Solid;
    }
    /// <summary>
    /// Draws one frame for the viewing position fDistM in metres, covering the cache-sized window
    /// of images around the current one. For example, 7 slots and image 10 give images 7 to 13,
    /// while image 1 gives -1 for the two slots before image 0. On any exception the device and all
    /// buffers are torn down and recreated, and the form is asked to repaint.
    /// </summary>
    public void Render(float fDistM)
    {
        if (m_deviceIsLost) return;

        try
        {
            if (m_oDev != null)
            {
                m_fDistM = fDistM;
                m_oDev.Clear(D3D.ClearFlags.Target | D3D.ClearFlags.ZBuffer, Color.Black, 1.0f, 0);
                m_oDev.BeginScene();
                m_oCamera.DistM = m_fDistM;
                m_oDev.Transform.View = m_oCamera.ViewMatrix;
                m_oDev.Transform.World = Microsoft.DirectX.Matrix.Identity;
                m_oDev.Lights[0].Position = m_oCamera.Position;
                m_oDev.Lights[0].Enabled = true;
                m_oDev.Material = m_oMaterial;

                int iSSIndex = GetSSIndexAtDistM(m_fDistM); // determine the index of the sidescan bitmap to be displayed
                int iHalfCacheSize = (m_iSS.Length / 2);
                for (int i = 0; i < m_iSS.Length; i++)
                {
                    int iSSIndexTemp = i + iSSIndex - iHalfCacheSize;
                    if (iSSIndexTemp >= 0 && iSSIndexTemp < m_fSSMinM.Length)
                    {
                        m_iSS[i] = i + iSSIndex - iHalfCacheSize;
                    }
                    else
                    {
                        m_iSS[i] = -1;
                    }
                }

                for (int i = 0; i < m_iSS.Length; i++)
                {
                    if (m_iSS[i] != -1)
                    {
                        // If no texture can be had, nothing new is bound and this image is drawn
                        // with whichever texture was set last.
                        D3D.Texture oTex = GetCurrentTexture(m_iSS[i]); // determine the texture of the sidescan bitmap to display 
                        if (oTex != null)
                        {
                            m_oDev.SetTexture(0, oTex);
                        }
                        m_oDev.SetStreamSource(0, m_oVBO, 0);
                        m_oDev.VertexFormat = D3D.CustomVertex.PositionNormalTextured.Format;
                        // Stacks are laid out back to back in the vertex buffer, so stack s starts
                        // at vertex s * TRIANGLES_PER_STACK and each call draws one ring segment.
                        int iCurrentStackStart = m_iSSStackStart[m_iSS[i]] * TRIANGLES_PER_STACK;
                        for (int k = m_iSSStackStart[m_iSS[i]]; k < m_iSSStackEnd[m_iSS[i]]; k++)
                        {
                            m_oDev.DrawPrimitives(D3D.PrimitiveType.TriangleStrip, iCurrentStackStart,
                                TRIANGLES_PER_STACK - 2);
                            iCurrentStackStart += TRIANGLES_PER_STACK;
                        }
                    }
                }
                m_oDev.EndScene();
                m_oDev.Present();
            }
        }//in case device is lost reset it
        catch (Exception e)
        {
            // DeleteAll marks the device lost and frees everything, and CreateDevice rebuilds the
            // device, buffer, cache and camera. If CreateDevice fails, m_deviceIsLost stays set
            // and later frames are skipped.
            System.Console.WriteLine("Exception in cls3DDX.Render: " + e.Message + "\nBase Exception: " + e.GetBaseException() + "\n");
            this.DeleteAll();
            this.CreateDevice();
            m_oParentForm.Refresh();
        }
    }

    /// <summary>
    /// Pushes the camera's current projection to the device; the camera's matrix itself is not
    /// recomputed here.
    /// </summary>
    public void ApplyProjectionMatrix()
    {
        m_oDev.Transform.Projection = m_oCamera.ProjectionMatrix;
    }
    /// <summary>
    /// Lists the capabilities read in CreateDevice, so CreateDevice must have run first.
    /// </summary>
    public void ShowCaps()
    {
        System.Windows.Forms.MessageBox.Show(m_oParentForm, "SupportsHWTransform: \t" +
            (m_oCaps.DeviceCaps.SupportsHardwareTransformAndLight ? "yes" : "no") +
            "\nSupportsTextureMemory: \t" +
            (m_oCaps.DeviceCaps.SupportsTextureVideoMemory ? "yes" : "no") +
            "\nSupportsPower2: \t\t" + (m_oCaps.TextureCaps.SupportsPower2 ? "yes" : "no") +
            "\nSupportsNonPower2: \t" +
            (m_oCaps.TextureCaps.SupportsNonPower2Conditional ? "yes" : "no") +
            "\nSupportsMipMap: \t\t" + (m_oCaps.TextureCaps.SupportsMipMap ? "yes" : "no") +
            "\nSupportsSquareOnly: \t" +
            (m_oCaps.TextureCaps.SupportsSquareOnly ? "yes" : "no") +
            "\nMaxTextureWidth: \t\t" + m_oCaps.MaxTextureWidth.ToString() +
            "\nMaxTextureHeight: \t\t" + m_oCaps.MaxTextureHeight.ToString() +
            "\nMaxActiveLights: \t\t" + m_oCaps.MaxActiveLights.ToString(),
            "Direct3D Device Capabilities");
    }
    /// <summary>
    /// Overwrites sFilename with the current back buffer as a BMP, and does nothing before a device
    /// exists.
    /// </summary>
    public void SaveFrameAsBmp(string sFilename)
    {
        if (m_oDev != null)
        {
            if (System.IO.File.Exists(sFilename))
            {
                System.IO.File.Delete(sFilename);
            }
            // Saves the back buffer, which holds the last presented frame because Copy leaves
            // its content in place until the next Clear.
            using (D3D.Surface oBackBuffer = m_oDev.GetBackBuffer(0, 0, D3D.BackBufferType.Mono))
            {
                D3D.SurfaceLoader.Save(sFilename, D3D.ImageFileFormat.Bmp, oBackBuffer);
            }
        }

    }
    /// <summary>
    /// Frees the vertex buffer, textures and device, and sets the lost flag so Render does nothing
    /// until a new device has been reset. The form is kept, so CreateDevice can be called again.
    /// </summary>
    public void DeleteAll()
    {
        m_deviceIsLost = true;
        if (m_oVBO != null) m_oVBO.Dispose();
        if (m_oTexCache != null)
        {
            for (int i = 0; i < m_oTexCache.Length; i++)
            {
                m_oTexCache[i].Dispose();
            }
        }
        m_oTexCache = null;
        if (m_oDev != null) m_oDev.Dispose();
        m_oDev = null;
    }
    /// <summary>
    /// Unlike DeleteAll, this also drops the form, after which CreateDevice has no window to use.
    /// </summary>
    public void Dispose()
    {
        this.DeleteAll();
        m_oParentForm = null;
    }
    #endregion
    #region Private Methods

    /// <summary>
    /// Computes the stack range of each image, allocates a vertex buffer with NUMSLICES+1 vertex
    /// pairs per stack and fills it, then replaces the texture cache with empty slots. Example:
    /// starts {0, 0.35} and a max of 0.6 give image 0 stacks 0 to 3 and image 1 stacks 3 to 5, so
    /// the buffer holds 5 * 37 * 2 = 370 vertices.
    /// </summary>
    private void InitVBOCreation()
    {
        m_iStacks = 0;
        for (int i = 0; i < m_fSSMinM.Length - 1; i++)
        {
            m_iSSStackStart[i] = m_iStacks;
            // Truncation drops any remainder shorter than STACKDIST; OnCreatedVBO stretches the
            // stacks so the image still covers its full length.
            m_iStacks = m_iStacks + (int)((m_fSSMinM[i + 1] - m_fSSMinM[i]) / STACKDIST);
            m_iSSStackEnd[i] = m_iStacks;
        }
        m_iSSStackStart[m_fSSMinM.Length - 1] = m_iStacks;
        m_iStacks = m_iStacks + (int)((m_fSSMaxM - m_fSSMinM[m_fSSMinM.Length - 1]) / STACKDIST);
        m_iSSStackEnd[m_fSSMinM.Length - 1] = m_iStacks;

        if (m_oVBO != null)
        {
            m_oVBO.Dispose();
            m_oVBO = null;
        }
        m_oVBO = new D3D.VertexBuffer(typeof(D3D.CustomVertex.PositionNormalTextured), m_iStacks * (NUMSLICES + 1) * 2, m_oDev, D3D.Usage.WriteOnly, D3D.VertexFormats.Texture1 | D3D.VertexFormats.Position | D3D.VertexFormats.Normal, D3D.Pool.Managed);
        // The handler refills the buffer whenever Created is raised, and the direct call fills it
        // the first time.
        m_oVBO.Created += new System.EventHandler(this.OnCreatedVBO);
        OnCreatedVBO(m_oVBO, null);
        #region texture buffers
        // Old textures are released before empty slots replace them, so every image is loaded
        // again on demand.
        if (m_oTexCache != null)
        {
            for (int i = 0; i < m_oTexCache.Length; i++)
            {
                m_oTexCache[i].Dispose();
            }
        }
        // Narrower sidescans get a larger cache; the cache size also sets how many images Render
        // draws around the current one.
        if (m_iSSWidthPx < 1000)
        {
            // upto 7 textures can be cached in m_oTexCache 7*34 MB ~ 240 MB
            m_oTexCache = new clsTextureDX[7]{new clsTextureDX(m_oDev, m_oCaps), new clsTextureDX(m_oDev, m_oCaps), new clsTextureDX(m_oDev, m_oCaps),
                new clsTextureDX(m_oDev, m_oCaps), new clsTextureDX(m_oDev, m_oCaps), new clsTextureDX(m_oDev, m_oCaps), new clsTextureDX(m_oDev, m_oCaps) };

        }
        else
        {
            // upto 5 textures can be cached in m_oTexCache 5*120 MB ~ 600 MB
            m_oTexCache = new clsTextureDX[5]{new clsTextureDX(m_oDev, m_oCaps), new clsTextureDX(m_oDev, m_oCaps), new clsTextureDX(m_oDev, m_oCaps),
                new clsTextureDX(m_oDev, m_oCaps), new clsTextureDX(m_oDev, m_oCaps) };
        }
        m_iSS = new int[m_oTexCache.Length];

        #endregion
    }
    /// <summary>
    /// Writes the vertices in the same stack order that InitVBOCreation counted, so the stack
    /// ranges index the right vertices. Each stack is a strip that alternates the near and far ring
    /// at every slice. u runs from 0 to 1 along an image, and v steps by 1/36 per slice with the
    /// sign of the unfold direction, so one turn spans v from 0 to plus or minus 1. Normals point
    /// toward the axis.
    /// </summary>
    private void OnCreatedVBO(Object sender, EventArgs e)
    {
        D3D.VertexBuffer oVBO = (D3D.VertexBuffer)sender;
        D3D.CustomVertex.PositionNormalTextured[] pVBO = (D3D.CustomVertex.PositionNormalTextured[])oVBO.Lock(0, 0);
        float fDist = m_fSSMinM[0];
        float fNormDir = 1.0f / (float)NUMSLICES;
        fNormDir *= m_fUnfoldDir;
        int iOffset = 0;
        for (int i = 0; i < m_fSSMinM.Length; i++)
        {
            float fDeltaM;
            if (i < m_fSSMinM.Length - 1)
                fDeltaM = m_fSSMinM[i + 1] - m_fSSMinM[i];
            else
                fDeltaM = m_fSSMaxM - m_fSSMinM[i];
            int iStacks = (int)(fDeltaM / STACKDIST);
            // Stacks are stretched to fill the gap exactly, e.g. 0.35 m in 3 stacks of about 0.117
            // m each.
            float fStackDelta = fDeltaM / (float)iStacks;
            float fTu = 0.0f;
            float fTuDelta = 1.0f / (float)iStacks;

            for (int j = 0; j < iStacks; j++)
            {
                float fTv = 0.0f;
                for (int k = 0; k <= NUMSLICES; k++)
                {
                    pVBO[iOffset].Position = new Microsoft.DirectX.Vector3(m_fSinThetaRAD[k], m_fCosThetaRAD[k], fDist);
                    pVBO[iOffset].Normal = new Microsoft.DirectX.Vector3(-m_fSinThetaRAD[k], -m_fCosThetaRAD[k], 0.0f);
                    pVBO[iOffset].Tu = fTu;
                    pVBO[iOffset++].Tv = fTv;
                    pVBO[iOffset].Position = new Microsoft.DirectX.Vector3(m_fSinThetaRAD[k], m_fCosThetaRAD[k], fDist + fStackDelta);
                    pVBO[iOffset].Normal = new Microsoft.DirectX.Vector3(-m_fSinThetaRAD[k], -m_fCosThetaRAD[k], 0.0f);
                    pVBO[iOffset].Tu = fTu + fTuDelta;
                    pVBO[iOffset++].Tv = fTv;
                    fTv += fNormDir;
                }
                fDist += fStackDelta;
                fTu += fTuDelta;
            }
            // An image shorter than STACKDIST gets no stacks, so its length is added here to keep
            // later images at their own start.
            if (iStacks == 0) fDist += fDeltaM;
        }
        oVBO.Unlock();
    }

    /// <summary>
    /// Reapplies the render, light, texture stage and sampler states and rebuilds cached textures
    /// that were disposed. If a texture cannot be rebuilt or anything throws, the lost flag stays
    /// set and Render keeps skipping frames. Only a pass that reaches the projection update for the
    /// current form size clears the flag.
    /// </summary>
    private void OnDeviceReset(Object sender, EventArgs e)
    {
        try
        {
            m_oDev.RenderState.CullMode = D3D.Cull.None;
            m_oDev.RenderState.Lighting = true;
            m_oDev.RenderState.ZBufferEnable = true;
            m_oDev.RenderState.FillMode = D3D.FillMode.Solid;
            m_oDev.Lights[0].Type = D3D.LightType.Directional;
            m_oDev.Lights[0].Ambient = Color.White;
            m_oDev.Lights[0].Diffuse = Color.White;
            m_oDev.Lights[0].Direction = new Microsoft.DirectX.Vector3(0f, 00f, 1f);
            m_oDev.Lights[0].Attenuation0 = 00f;
            m_oDev.Lights[0].Attenuation1 = 00f;
            m_oDev.Lights[0].Attenuation2 = STACKDIST;
            m_oDev.Lights[0].Range = 100.0f;
            m_oDev.Lights[0].Enabled = true;
            if (m_oTexCache != null)
            {
                for (int i = 0; i < m_oTexCache.Length; i++)
                {
                    // Only disposed textures of occupied slots are rebuilt, each from a bitmap
                    // requested again.
                    if (m_oTexCache[i] != null && m_oTexCache[i].Tex != null && m_oTexCache[i].Tex.Disposed && m_oTexCache[i].SSIndex != -1)
                    {
                        Bitmap oBmp = GetBitmap(m_oTexCache[i].SSIndex);
                        if (!m_oTexCache[i].CreateFromBmp(oBmp))
                        {
                            m_deviceIsLost = true;
                            return;
                        }
                    }
                }
            }
            float fAspect = (float)m_oParentForm.Width / (float)m_oParentForm.Height;
            m_oCamera.SetProjection(m_oCamera.FovDEG, fAspect, m_oCamera.NearPlane, m_oCamera.FarPlane);
            m_oDev.Transform.Projection = m_oCamera.ProjectionMatrix;
            m_deviceIsLost = false;

            m_oDev.TextureState[0].ColorOperation = D3D.TextureOperation.Modulate;
            m_oDev.TextureState[0].ColorArgument1 = D3D.TextureArgument.Diffuse;
            m_oDev.TextureState[0].ColorArgument2 = D3D.TextureArgument.TextureColor;
            m_oDev.TextureState[0].AlphaOperation = D3D.TextureOperation.Disable;
            m_oDev.SamplerState[0].MinFilter = D3D.TextureFilter.Linear;
            m_oDev.SamplerState[0].MagFilter = D3D.TextureFilter.Linear;
            m_oCamera.ResetRotation();
        }
        catch (Exception ex)
        {
            Console.WriteLine("Exception in cls3DDX.OnDeviceReset: " + ex.Message);
            m_deviceIsLost = true;
            return;
        }
    }
    private void OnDeviceLost(Object sender, EventArgs e)
    {
        m_deviceIsLost = true;
    }

    /// <summary>
    /// Returns the image whose start is at or before fDistM. A distance before the first start
    /// gives the first image, and one past the end gives the last. Repeated calls with the same
    /// distance reuse the last result.
    /// </summary>
    private int GetSSIndexAtDistM(float fDistM)
    {
        if (m_fLastDistM != fDistM)
        {
            int iRes = Array.BinarySearch(m_fSSMinM, fDistM);
            if (iRes < 0)
            {
                // When there is no exact hit, the complement is the first start greater than the
                // distance. Stepping back one gives the image that contains it, e.g. starts
                // {0,5,9} and 6 gives insert point 2 and then image 1. When the insert point is
                // beyond the last slot, it is not stepped back.
                iRes = ~iRes;
                if (iRes < m_fSSMinM.Length)
                {
                    iRes = iRes - 1;
                }
                // A distance before the first start gives insert point 0, which steps back to -1
                // and is raised here to 0.
                if (iRes < 0) iRes = 0;
                if (iRes > m_fSSMinM.Length - 1) iRes = m_fSSMinM.Length - 1;
            }
            m_fLastDistM = fDistM;
            m_iLastIndexSS = iRes;
            return iRes;
        }
        else
        {
            return m_iLastIndexSS;
        }
    }
    /// <summary>
    /// Finds or loads the texture for an image in three passes. It first looks for a slot already
    /// holding the image and rebuilds that slot's texture if it was dropped. Next it tries a free
    /// slot with SSIndex -1. Last, it takes a slot whose image lies outside the current window in
    /// m_iSS and reassigns it. It returns null when every slot holds a windowed image.
    /// </summary>
    private D3D.Texture GetCurrentTexture(int SSIndex)
    {
        for (int i = 0; i < m_oTexCache.Length; i++)
        {
            if (m_oTexCache[i].SSIndex == SSIndex)
            {
                if (m_oTexCache[i].Tex != null)
                {
                    return m_oTexCache[i].Tex;
                }
                else
                {
                    Bitmap oBmpAct = GetBitmap(m_oTexCache[i].SSIndex);
                    m_oTexCache[i].CreateFromBmp(oBmpAct);
                    return m_oTexCache[i].Tex;
                }
            }
        }
        for (int i = 0; i < m_oTexCache.Length; i++)
        {
            if (m_oTexCache[i].SSIndex == -1)
            {
                m_oTexCache[i].SSIndex = SSIndex;
                Bitmap oBmpAct = GetBitmap(m_oTexCache[i].SSIndex);
                m_oTexCache[i].CreateFromBmp(oBmpAct);
                return m_oTexCache[i].Tex;
            }
        }

        for (int i = 0; i < m_oTexCache.Length; i++)
        {
            bool bFound = false;
            for (int j = 0; j < m_iSS.Length; j++)
            {
                if (m_oTexCache[i].SSIndex == m_iSS[j])
                {
                    bFound = true;
                    break;
                }
            }
            if (!bFound)
            {
                // Setting SSIndex to a different value disposes the old texture, so CreateFromBmp
                // builds a new one.
                m_oTexCache[i].SSIndex = SSIndex;
                Bitmap oBmpAct = GetBitmap(m_oTexCache[i].SSIndex);
                m_oTexCache[i].CreateFromBmp(oBmpAct);
                return m_oTexCache[i].Tex;
            }
        }
        return null;
    }

    #endregion
}
/// <summary>
/// Signature of the GetBitmap event, which returns the bitmap of the image at the given index.
/// </summary>
public delegate Bitmap GetBitmap3DDXEvent(int SSIndex);
