using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System;
using System.Text;
using OpenTK.Graphics.OpenGL;
using OpenTK;
namespace TORLATIX
{
    /// <summary>
    /// Draws the scan sections as one textured cylinder along Z. Only the sections near the current
    /// distance get textures, held in a small cache.
    /// </summary>
    public class cls3DGL
    {
      /// <summary>
      /// A section of length L is split into round(L / 0.1) stacks, so 1.0 m gives 10 stacks.
      /// </summary>
      const float STACKDIST = 0.100f;//Distanz zwischen im Stack
      const int 	NUMSLICES = 36;		  // 36 slices = 10 deg
	    /// <summary>
	    /// Each stack is drawn as one triangle strip of 2 * (36 + 1) = 74 vertices. The first slice
	    /// is repeated at the end to close the ring.
	    /// </summary>
	    const int	TRIANGLES_PER_STACK = 2*NUMSLICES+2;// need to add 2 extra vertices to close the loop
	    const double  TWOPI = System.Math.PI*2.0;
	    const double  DEG2RAD = System.Math.PI/180.0; 
	    const double  RAD2DEG = 180.0/System.Math.PI; 

      private System.Windows.Forms.Form m_oParentForm;    //parent form, used for message boxes
      private clsTextureGL[] m_oTexCache;                 //texture cache
      private clsVertexBufferGL m_oVBO;                   //one big VertexBuffer
      
      private float m_fDistM;                             //current Distance in m
      private float[] m_fSSMinM;                          //scan sections min distance in m
      private float m_fSSMaxM;
      private int m_iSSWidthPx;                           //scan section width in pixels
      private int m_iSSHeightPx;                          //scan section heigth in pixels
      private float m_fRadiusM;                           //pipe radius in m
      private float m_fStartAngleRAD;                     //start angle for unfolding in RAD
      private float m_fUnfoldDir;                         //unfolding dir: -1 / 1
      private int m_iStacks;                              //number of Stacks
      /// <summary>
      /// Despite their names, m_fSinThetaRAD holds radius * cos(theta) (X) and m_fCosThetaRAD holds
      /// radius * sin(theta) (Y).
      /// </summary>
      private float[] m_fSinThetaRAD;
      private float[] m_fCosThetaRAD;

      /// <summary>
      /// Caches the last distance and its result, so repeated frames at the same distance skip the
      /// binary search.
      /// </summary>
      private int m_iLastIndexSS = int.MinValue;          //bei 33000 Bildern im Stack, sind es 14 Mio if's weniger pro Frame
      private float m_fLastDistM = float.MinValue;

      private int[] m_iSSStackStart;                      //slightly faster then calculating GetStartstack(ssindex) in the loop
      private int[] m_iSSStackEnd;                        //slightly faster then calculating GetStopstack(ssindex) in the loop

      private OpenTK.Graphics.OpenGL.PolygonMode m_fillMode = OpenTK.Graphics.OpenGL.PolygonMode.Fill;
      private int[] m_iSS;                                //cached SS Indices
      private float m_fFovDeg;                            //current field of view

      private clsCameraGL m_oCameraGL;
      
      public clsVertexBufferGL VBO { get { return m_oVBO; } }
      public float FovDEG { get { return m_fFovDeg; } set { m_fFovDeg = value; } }
      public clsCameraGL Camera { get { return m_oCameraGL; } }
      public event GetBitmap3DGL GetBitmap;

      /// <summary>
      /// fSSMinM holds the start distance of each section and must be sorted ascending for the
      /// binary search. It is kept by reference, not copied.
      /// </summary>
      public cls3DGL(System.Windows.Forms.Form oParent, ref float[] fSSMinM, float fSSMaxM, int iSSWidthPx, int iSSHeightPx, float fPipeRadiusM, float fStartAngleDEG, float fUnfoldDir, float fFOVDEG)
      {
        m_oParentForm = oParent;
        m_fSSMinM = fSSMinM;
        m_iSSStackStart = new int[fSSMinM.Length];
        m_iSSStackEnd = new int[fSSMinM.Length];
        m_fSSMaxM = fSSMaxM;
        m_iSSWidthPx = iSSWidthPx;
        m_iSSHeightPx = iSSHeightPx;
        m_fRadiusM = fPipeRadiusM;
        // Adds 180 degrees to the start angle, then converts to radians (0.017453292 = pi/180).
        m_fStartAngleRAD = (fStartAngleDEG + 180f) * 0.017453292f;
        // The unfold direction is inverted before use.
        m_fUnfoldDir = fUnfoldDir * -1f;
        m_fFovDeg = fFOVDEG;

        // One slice step is 10 degrees (0.17453292 rad). Its sign sets which way the texture wraps
        // around the tube.
        float fThetaStepSizeRAD = 0.17453292f * m_fUnfoldDir;
        m_fSinThetaRAD = new float[NUMSLICES + 1];
        m_fCosThetaRAD = new float[NUMSLICES + 1];
        float fTheta = m_fStartAngleRAD;
        // Computes 37 entries, so entry 36 lands on entry 0 again after a full turn, closing the
        // ring.
        for (int i = 0; i < NUMSLICES + 1; i++)
        {
          m_fSinThetaRAD[i] = (float)System.Math.Cos(fTheta) * m_fRadiusM;
          m_fCosThetaRAD[i] = (float)System.Math.Sin(fTheta) * m_fRadiusM;
          fTheta += fThetaStepSizeRAD;
        }


      }

      #region CreateDataAndInitGL()  
      /// <summary>
      /// Builds the geometry and GL state; any exception is shown to the user and reported as
      /// false. Requires a current GL context.
      /// </summary>
      public bool CreateDataAndInitGL()
      {
        try
        {
          CreatedVBO();
          InitGL();
          //Initialize Texture Cache
          if (m_iSSWidthPx < 1000)//6MB Texture restliche Fälle
            m_oTexCache = new clsTextureGL[7];//7 is maximum
          else //8 MB Texture
            m_oTexCache = new clsTextureGL[5];
          // m_iSS holds one visible section per cache slot, so the window of drawn sections is
          // never larger than the cache.
          m_iSS = new int[m_oTexCache.Length];
          for (int i = 0; i < m_oTexCache.Length; i++)
          {
            m_oTexCache[i] = new clsTextureGL();
          }

          return true;
        }
        catch (System.Exception exc)
        {
          System.Windows.Forms.MessageBox.Show(m_oParentForm, "Exception in cls3DGL.CreateDevice: " + exc.ToString(), "ValvaRia ScanExplorer Error Message");
          return false;
        }
      }
      #endregion CreateDataAndInitGL
      #region void InitGL()  
      private void InitGL()
      {
        // Culling removes back faces. The front faces point inward (normals are negated), so the
        // camera must sit inside the tube.
        OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.DepthTest);
        OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.CullFace);
        OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Texture2D);
        OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Multisample);
        OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.ColorMaterial);
        // With Modulate, the texture colour is multiplied by this colour; white leaves textures
        // unchanged.
        OpenTK.Graphics.OpenGL.GL.Color3(Color.White);//beeinflusst die Texturfarben!
        OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Lighting);
        OpenTK.Graphics.OpenGL.GL.Enable(OpenTK.Graphics.OpenGL.EnableCap.Light0);
        float[] LightDiffuse = new float[4] { 5.0f, 5.0f, 5.0f, 1.0f };             // Diffuse Light Values
        OpenTK.Graphics.OpenGL.GL.Light(OpenTK.Graphics.OpenGL.LightName.Light0, OpenTK.Graphics.OpenGL.LightParameter.Diffuse, LightDiffuse);
        OpenTK.Graphics.OpenGL.GL.Light(OpenTK.Graphics.OpenGL.LightName.Light0, OpenTK.Graphics.OpenGL.LightParameter.ConstantAttenuation, 0);
        OpenTK.Graphics.OpenGL.GL.Light(OpenTK.Graphics.OpenGL.LightName.Light0, OpenTK.Graphics.OpenGL.LightParameter.LinearAttenuation, 0);
        // Pure quadratic attenuation: light falls off with 1/d², so a diffuse value of 5 brightens
        // the area near the camera.
        OpenTK.Graphics.OpenGL.GL.Light(OpenTK.Graphics.OpenGL.LightName.Light0, OpenTK.Graphics.OpenGL.LightParameter.QuadraticAttenuation, 1);
        OpenTK.Graphics.OpenGL.GL.TexEnv(OpenTK.Graphics.OpenGL.TextureEnvTarget.TextureEnv, OpenTK.Graphics.OpenGL.TextureEnvParameter.TextureEnvMode, (int)All.Modulate);
        OpenTK.Graphics.OpenGL.GL.ShadeModel(OpenTK.Graphics.OpenGL.ShadingModel.Smooth);
        OpenTK.Graphics.OpenGL.GL.ClearColor(Color.Black);
        OpenTK.Graphics.OpenGL.GL.PolygonMode(MaterialFace.Front, m_fillMode);

        // The camera starts at the origin looking down -Z, with near plane 0.01 and far plane 10.
        m_oCameraGL = new clsCameraGL(new OpenTK.Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f,0.0f,-1.0f), m_fFovDeg, m_oParentForm.Width, m_oParentForm.Height, 0.01f, 10f);
      }
      #endregion InitGL
      #region CreatedVBO()  
      /// <summary>
      /// Two passes: the first counts stacks per section to size the buffer, the second fills the
      /// vertices. Both passes must round the same way, or the counts will not match.
      /// </summary>
      private void CreatedVBO()
      {
        m_iStacks = 0;
        int iStackNumber = 0;
        for (int i = 0; i < m_fSSMinM.Length; i++)
        {
          m_iSSStackStart[i] = m_iStacks;
          // The last section ends at m_fSSMaxM; every other section ends where the next one
          // begins. Adding 0.5 and truncating rounds to the nearest stack count.
          iStackNumber = (int)(((i == m_fSSMinM.Length - 1 ? m_fSSMaxM - m_fSSMinM[i] : m_fSSMinM[i + 1] - m_fSSMinM[i]) / STACKDIST) + 0.5f);
          m_iStacks += iStackNumber;
          m_iSSStackEnd[i] = m_iStacks;
        }

        VertexPNT[] vertices = new VertexPNT[m_iStacks * TRIANGLES_PER_STACK];

        float fStackDistM = m_fSSMinM[0];
        // Texture X goes from 1 down to 0 over the 36 slices; the unfold direction flips the sign
        // of each step.
        float fThetaStepSize = 1f / NUMSLICES * m_fUnfoldDir;
        int iCnt = 0;
        for (int ss = 0; ss < m_fSSMinM.Length; ss++)
        {
          float fSsSize = (ss < m_fSSMinM.Length - 1 ? m_fSSMinM[ss + 1] - m_fSSMinM[ss] : m_fSSMaxM - m_fSSMinM[ss]);
          iStackNumber = (int)((fSsSize / STACKDIST) + 0.5f);
          // Stacks fill the section exactly, so a section of 0.25 m gets 3 stacks of 0.0833 m
          // each. A section shorter than 0.05 m gets 0 stacks, and this division becomes infinite.
          float fStackHeightM = fSsSize / iStackNumber;//height of a stack depends on SS size
          // Texture Y goes from 0 to 1 across the section, so each section maps its whole bitmap.
          float fStackHeightPX = 1f / iStackNumber;
          float ty = 0f;
          for (int stack = 0; stack < iStackNumber; stack++)
          {
            float tx = 1f;
            for (int slice = 0; slice < NUMSLICES + 1; slice++)  //duplicate top and bottom vertex/tex because of the same normal(s)
            {
              vertices[iCnt].P = new Vector3(m_fSinThetaRAD[slice], m_fCosThetaRAD[slice], fStackDistM);
              // Normals point toward the tube axis, so lighting falls on the inner surface.
              vertices[iCnt].N = new Vector3(-m_fSinThetaRAD[slice], -m_fCosThetaRAD[slice], 0f);
              vertices[iCnt++].Tc = new Vector2(ty, tx);

              vertices[iCnt].P = new Vector3(m_fSinThetaRAD[slice], m_fCosThetaRAD[slice], fStackDistM + fStackHeightM);
              vertices[iCnt].N = new Vector3(-m_fSinThetaRAD[slice], -m_fCosThetaRAD[slice], 0f);
              vertices[iCnt++].Tc = new Vector2(ty + fStackHeightPX, tx);

              tx -= fThetaStepSize;
            }
            fStackDistM += fStackHeightM;
            ty += fStackHeightPX;
          }
          if (iStackNumber == 0) fStackDistM += fSsSize;
        }

        // Frees any earlier buffer before creating a new one, so rebuilding does not leak GPU
        // memory.
        if (m_oVBO != null)
        {
          m_oVBO.Dispose();
          m_oVBO = null;
        }
        m_oVBO = new clsVertexBufferGL();
        // 8 floats per vertex: texture coordinates (2), normal (3) and position (3), matching
        // T2fN3fV3f.
        m_oVBO.Generate(vertices, 8, 4, BufferTarget.ArrayBuffer, BufferUsageHint.StaticDraw);
      }
      #endregion CreatedVBO
      #region onResize()  
      public void onResize(int width, int height)
      {
        // Setup is deferred to the first resize or render, when a GL context exists.
        if (m_oCameraGL == null)
          CreateDataAndInitGL();
        m_oCameraGL.SetProjection(width, height);
      }
      #endregion onResize
      #region DrawGLScene()  
      public void Render(float fDistM)
      {
        if (m_oVBO == null)
          CreateDataAndInitGL();
        m_fDistM = fDistM;
        m_oCameraGL.DistM = m_fDistM;
        OpenTK.Graphics.OpenGL.GL.Clear(OpenTK.Graphics.OpenGL.ClearBufferMask.ColorBufferBit | OpenTK.Graphics.OpenGL.ClearBufferMask.DepthBufferBit);
        OpenTK.Graphics.OpenGL.GL.LoadIdentity();//Reset The Current Modelview Matrix
        m_oCameraGL.ApplyViewMatrix();

        // W = 1 makes this a positional light at the camera. It is set after the view matrix, so
        // it is transformed into eye space.
        Vector4 lightPos = new Vector4(m_oCameraGL.Position);
        lightPos.W = 1;
        OpenTK.Graphics.OpenGL.GL.Light(OpenTK.Graphics.OpenGL.LightName.Light0, OpenTK.Graphics.OpenGL.LightParameter.Position, lightPos);

        int iIndex = GetSSIndexAtDistM(m_fDistM);
        // Centres the window of cached sections on the current section: with 7 slots, the sections
        // from index-3 to index+3.
        int iMid = m_iSS.Length / 2;
        for (int i = 0; i < m_iSS.Length; i++)
        {
          int iTmpIndex = iIndex + i - iMid;
          if (iTmpIndex >= 0 && iTmpIndex < m_fSSMinM.Length)
            m_iSS[i] = iTmpIndex;
          else
            m_iSS[i] = -1;//ungültiger Wert
        }
        OpenTK.Graphics.OpenGL.GL.BindBuffer(OpenTK.Graphics.OpenGL.BufferTarget.ArrayBuffer, m_oVBO.VBOId);
        // Offset zero means the layout is read from the bound buffer, not from client memory.
        OpenTK.Graphics.OpenGL.GL.InterleavedArrays(InterleavedArrayFormat.T2fN3fV3f, 0, IntPtr.Zero);//ist OGL für Bufferobjects


        for (int i = 0; i < m_iSS.Length; i++)
        {
          if (m_iSS[i] != -1)
          {
            // A return of 0 means no cache slot was free; binding 0 draws that section untextured.
            int iCurrentTexture = GetCurrentTexture(m_iSS[i]);
            OpenTK.Graphics.OpenGL.GL.BindTexture(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D, iCurrentTexture);
            int iOffset = m_iSSStackStart[m_iSS[i]] * TRIANGLES_PER_STACK;
            for (int stack = m_iSSStackStart[m_iSS[i]]; stack < m_iSSStackEnd[m_iSS[i]]; stack++)
            {
              // Each stack is its own strip, starting at stack number times 74 vertices.
              OpenTK.Graphics.OpenGL.GL.DrawArrays(OpenTK.Graphics.OpenGL.BeginMode.TriangleStrip, iOffset, TRIANGLES_PER_STACK);
              iOffset += TRIANGLES_PER_STACK;
            }
          }
        }

        CheckError();
      }
      #endregion DrawGLScene
      #region void ShowCaps()  
      public void ShowCaps()
      {
        int iTmp;
        OpenTK.Graphics.OpenGL.GL.GetInteger(OpenTK.Graphics.OpenGL.GetPName.MaxTextureSize, out iTmp);
        int iVersionMajor;
        OpenTK.Graphics.OpenGL.GL.GetInteger(OpenTK.Graphics.OpenGL.GetPName.MajorVersion, out iVersionMajor);
        int iVersionMinor;
        OpenTK.Graphics.OpenGL.GL.GetInteger(OpenTK.Graphics.OpenGL.GetPName.MinorVersion, out iVersionMinor);
        string strVendor = OpenTK.Graphics.OpenGL.GL.GetString(OpenTK.Graphics.OpenGL.StringName.Vendor);
        string strRenderer = OpenTK.Graphics.OpenGL.GL.GetString(OpenTK.Graphics.OpenGL.StringName.Renderer);
        MessageBox.Show(m_oParentForm, "OpenGL Version: \t" + iVersionMajor.ToString() + "." + iVersionMinor.ToString() + "\n"
                                    + "OpenGL Vendor: \t" + strVendor + "\n"
                                    + "OpenGL Renderer: \t" + strRenderer + "\n"
                                    + "MaxTextureSize: \t" + iTmp.ToString(), "OpenGL Device Capabilities");
      }
      #endregion ShowCaps()

      #region ReloadTextures() 
      //To not exceed the OpenGL texture memory, not all textures can be stored in texture cache.
      //The cached textures are defined by m_iSS.
      //A reload of all textures is really costly, therefore only invalid textures (TexID == 0) will be reloaded, 
      //and gone textures in m_iSS will be cleared
      public void ReloadTextures()
      {
        // Deletes every live texture and rebuilds it from a fresh bitmap for the same section.
        // Empty slots are skipped.
        if (m_oTexCache != null)
        {
          for (int i = 0; i < m_oTexCache.Length; i++)
          {
            if (m_oTexCache[i] != null && m_oTexCache[i].TexID != 0)
            {
              // Dispose resets TexID to 0, so the check below holds for every slot that still has
              // a section assigned.
              m_oTexCache[i].Dispose();//Dispose the texture in OpenGL
              //Check if there is a new Bitmap and recreate texture
              if (m_oTexCache[i].TexID == 0 && m_oTexCache[i].SSIndex != -1)
              {
                Bitmap oNewBmp = this.GetBitmap(m_oTexCache[i].SSIndex);
                m_oTexCache[i].CreateFromBmp(oNewBmp);
              }
            }
          }
        }
      }
      #endregion ReloadTextures() 
      #region ChangeFillMode() 
      /// <summary>
      /// Changes between Filledmode and wireframmode
      /// </summary>
      public void ChangeFillMode()
      {
        if (m_fillMode == PolygonMode.Fill)
          m_fillMode = PolygonMode.Line;
        else
          m_fillMode = PolygonMode.Fill;
        OpenTK.Graphics.OpenGL.GL.PolygonMode(MaterialFace.Front, m_fillMode);
      }
      #endregion ChangeFillMode


      #region GetSSIndexAtDistM()  
      /// <summary>
      /// Returns the section whose start is at or below fDistM, clamped to the valid range.
      /// </summary>
      private int GetSSIndexAtDistM(float fDistM)
      {
        if (m_fLastDistM != fDistM)
        {
          int iTmp = System.Array.BinarySearch(m_fSSMinM, fDistM);
          if (iTmp < 0)//no exact match, therefore the result is the negative value of the index of the first value larger then fDistM
          {
            iTmp = ~iTmp;
            // When the insertion point is past the last index, no decrement happens and the clamp
            // below maps the distance to the last section.
            if (iTmp <= m_fSSMinM.Length - 1)
              iTmp--;//the next one is larger so the wanted one is the index before
            if (iTmp < 0)
              iTmp = 0;
            if (iTmp > m_fSSMinM.Length - 1)
              iTmp = m_fSSMinM.Length - 1;
          }
          m_fLastDistM = fDistM; 
          m_iLastIndexSS = iTmp; 
          return iTmp;
        }

        return m_iLastIndexSS;              
      }
      #endregion GetSSIndexAtDistM
      #region GetCurrentTexture()  
      /// <summary>
      /// Tries to find the Texture in the Cache.
      /// If not found, try to find an uncached Texture to reload
      /// 
      /// </summary>
      /// <param name="SSIndex"></param>
      /// <returns></returns>
      private int GetCurrentTexture(int SSIndex)
      {
        // Lookup order: a slot already holding this section; then an empty slot; then a slot whose
        // section has left the visible window.
        for (int i = 0; i < m_oTexCache.Length; i++) //SSIndex ist in der Textur gecacht
          if (m_oTexCache[i].SSIndex == SSIndex)
          {
            if (m_oTexCache[i].TexID > 0)
              return m_oTexCache[i].TexID;
            else//Textur existiert noch nicht
            {
              Bitmap oBmp = GetBitmap(m_oTexCache[i].SSIndex);
              m_oTexCache[i].CreateFromBmp(oBmp);
              return m_oTexCache[i].TexID;
            }
          }
        // SSIndex -1 marks a slot that has never been assigned.
        for (int i = 0; i < m_oTexCache.Length; i++) //freie NichtNULL-Textur finden
          if (m_oTexCache[i].SSIndex == -1)
          {
            m_oTexCache[i].SSIndex = SSIndex;
            Bitmap oBmp = GetBitmap(m_oTexCache[i].SSIndex);
            m_oTexCache[i].CreateFromBmp(oBmp);
            return m_oTexCache[i].TexID;
          }
        for (int i = 0; i < m_oTexCache.Length; i++) //ungenutzte Textur finden
        {
          bool bUsed = false;
          for (int j = 0; j < m_iSS.Length; j++)
            if (m_oTexCache[i].SSIndex == m_iSS[j]) 
            { 
              bUsed = true; 
              break; 
            }
          if (!bUsed)
          {
            // Setting SSIndex to a different value disposes the old GL texture first.
            m_oTexCache[i].SSIndex = SSIndex;
            Bitmap oBmp = GetBitmap(m_oTexCache[i].SSIndex);
            m_oTexCache[i].CreateFromBmp(oBmp);
            return m_oTexCache[i].TexID;
          }
        }
        return 0;
      }
      #endregion GetCurrentTexture
      #region void DeleteAll()  
      /// <summary>
      /// m_oVBO is disposed but still referenced here, so Render's null check does not rebuild it.
      /// </summary>
      public void DeleteAll()
      {
        if(m_oVBO!=null)
          m_oVBO.Dispose();
        if (m_oTexCache != null)
          for (int i = 0; i < m_oTexCache.Length; i++)
            m_oTexCache[i].Dispose();

        m_oTexCache = null;
      }
      #endregion DeleteAll
      #region void Dispose()  
      public void Dispose()
      {
        DeleteAll();
        m_oParentForm = null;
      }

      #endregion Dispose
      #region CheckError()  
      /// <summary>
      /// Errors are written to the console only; rendering goes on.
      /// </summary>
      private static void CheckError()
      {
        OpenTK.Graphics.OpenGL.ErrorCode iError = OpenTK.Graphics.OpenGL.GL.GetError();
        if (iError != OpenTK.Graphics.OpenGL.ErrorCode.NoError)
          System.Console.WriteLine("OpenGL Error:" + iError.ToString());
      }
      #endregion CheckError
    }//end of classes

    /// <summary>
  /// Camera Implementation. OpenGL. 
  /// </summary>
  public class clsCameraGL
  {
    #region Constants
    private const double DEG2RAD = System.Math.PI / 180.0;          //convert degree to radians
    private const double RAD2DEG = 180.0 / System.Math.PI;  //convert radians to degree
    #endregion  
    #region Member Variables
    private Matrix4 m_viewMatrix;                       //view matrix
    private Matrix4 m_projectionMatrix;                 //projection matrix
    /// <summary>
    /// BuildViewMatrix recomputes up from dir and right, so setting up directly has no lasting
    /// effect.
    /// </summary>
    private Vector3 m_up = new Vector3(0.0f, 1.0f, 0.0f);              //Up Vector of the camera
    private Vector3 m_right = new Vector3(1.0f, 0.0f, 0.0f);           //Right Vector of the camera
    private Vector3 m_dir = new Vector3(0.0f, 0.0f, 1.0f);             //Direction vector of the camera
    private Vector3 m_pos = new Vector3(0.0f, 0.0f, 0.0f);      //Camera Position 
    private float m_FovDEG;          //Opening Angle of the cone
    private float m_nearPlane = 0.1f;    //camera sees nothing closer than this 
    private float m_farPlane  = 10000f;   //camera sees nothing further away than this 
    private int m_width;                  //width of the viewport
    private int m_height;                 //height of the viewport
    #endregion
    #region Constructors & Destructor
    /// <summary>
    /// 
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="dir"></param>
    /// <param name="fieldOfView"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="nearPlane"></param>
    /// <param name="farPlane"></param>
    public clsCameraGL(Vector3 pos, Vector3 dir, float fieldOfView, int width, int height, float nearPlane, float farPlane)
    {
      m_pos = pos;
      m_dir = dir;
      // The return value is discarded here, so m_viewMatrix stays all zeros until a later rebuild.
      // Render sets DistM, which rebuilds it.
      BuildViewMatrix();
      SetProjection(fieldOfView, width, height, nearPlane, farPlane);
    }
    #endregion Constructors & Destructor
    #region Public Methods
    /// <summary>
    /// Yaw Controls roll movement around Up Vector
    /// </summary>
    /// <param name="fAngleFVDEG"></param>
    public void Yaw(float fAngleFVDEG)
    {
      // Rotates about the world Y axis and does not rebuild the view matrix. The turn shows at the
      // next rebuild.
      Matrix4 matRotation = Matrix4.CreateRotationY(((float)(fAngleFVDEG * DEG2RAD)));
      m_dir = Vector3.TransformVector(m_dir, matRotation);
      m_right = Vector3.TransformVector(m_right, matRotation);
    }
    /// <summary>
    /// Pitch Controls roll perperndicular to up vector and direction vector
    /// </summary>
    /// <param name="fAngleFVDEG"></param>
    public void Pitch(float fAngleFVDEG)
    {
      Matrix4 matRotation = Matrix4.CreateFromAxisAngle(m_right, (float)(fAngleFVDEG * DEG2RAD));
      m_up = Vector3.TransformVector(m_up, matRotation);
      m_dir = Vector3.TransformVector(m_dir, matRotation);

      m_viewMatrix = BuildViewMatrix();
    }
    /// <summary>
    /// Roll Controls roll movement around direction vector
    /// </summary>
    /// <param name="fAngleFVDEG"></param>
    public void Roll(float fAngleFVDEG)
    {
      Matrix4 matRotation = Matrix4.CreateFromAxisAngle(m_dir, (float)(fAngleFVDEG * DEG2RAD));
      m_up = Vector3.TransformVector(m_up, matRotation);
      m_right = Vector3.TransformVector(m_right, matRotation);
      m_viewMatrix = BuildViewMatrix();
    }
    /// <summary>
    /// Moves in Z direction
    /// </summary>
    /// <param name="fUnits"></param>
    public void Walk(float fUnits)
    {
      m_pos.Z += fUnits;
      m_viewMatrix = BuildViewMatrix();
    }
    /// <summary>
    /// Reset the rotation
    /// </summary>
    public void ResetRotation()
    {
      m_up = new Vector3(0.0f, 1.0f, 0.0f);
      m_right = new Vector3(1.0f, 0.0f, 0.0f);
      m_dir = new Vector3(0.0f, 0.0f, -1.0f);
      m_viewMatrix = BuildViewMatrix();
    }
    #endregion Public Methods
    #region Private Methods
    /// <summary>
    /// Re-orthonormalizes the basis: up = dir × right, then right = up × dir. Matrix rows follow
    /// OpenTK's row-vector layout, and the translation is the negated dot product of each axis with
    /// the position.
    /// </summary>
    private Matrix4 BuildViewMatrix()
    {
      Matrix4 mViewM = new Matrix4();
      m_dir = Vector3.Normalize(m_dir);
      m_up = Vector3.Cross(m_dir, m_right);
      m_up = Vector3.Normalize(m_up);
      m_right = Vector3.Cross(m_up, m_dir); 
      
      float fRightDotPos = -Vector3.Dot(m_right, m_pos);
      float fUpDotPos = -Vector3.Dot(m_up, m_pos);
      float fDirDotPos = -Vector3.Dot(m_dir, m_pos);

      mViewM.M11 = m_right.X; mViewM.M12 = m_up.X; mViewM.M13 = m_dir.X; mViewM.M14 = 0;
      mViewM.M21 = m_right.Y; mViewM.M22 = m_up.Y; mViewM.M23 = m_dir.Y; mViewM.M24 = 0;
      mViewM.M31 = m_right.Z; mViewM.M32 = m_up.Z; mViewM.M33 = m_dir.Z; mViewM.M34 = 0;
      mViewM.M41 = fRightDotPos; mViewM.M42 = fUpDotPos; mViewM.M43 = fDirDotPos; mViewM.M44 = 1;

      return mViewM;
    }
    /// <summary>
    /// Build the Projection matrix to perspective
    /// 
    /// </summary>
    /// <param name="width"></param>
    /// <param name="height"></param>
    public void SetProjection(int width, int height)
    {
      SetProjection(m_FovDEG, width, height, m_nearPlane, m_farPlane);
    }
    /// <summary>
    /// </summary>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="fieldOfViewDEG"></param>
    /// <param name="nearPlane"></param>
    /// <param name="farPlane"></param>
    public void SetProjection(float fieldOfViewDEG, int width, int height, float nearPlane, float farPlane)
    {
      m_FovDEG = fieldOfViewDEG;
      // A height of 0 makes the aspect ratio infinite.
      float aspectRatio = width / (float)height;
      m_nearPlane = nearPlane;
      m_farPlane = farPlane;
      m_width = width;
      m_height = height;
      m_projectionMatrix = OpenTK.Matrix4.CreatePerspectiveFieldOfView((float)(fieldOfViewDEG * DEG2RAD), aspectRatio, nearPlane, farPlane);
      // Leaves the matrix mode set to Modelview, which Render expects before LoadIdentity.
      OpenTK.Graphics.OpenGL.GL.Viewport(0, 0, width, height);
      OpenTK.Graphics.OpenGL.GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Projection);
      OpenTK.Graphics.OpenGL.GL.LoadMatrix(ref m_projectionMatrix);
      OpenTK.Graphics.OpenGL.GL.MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode.Modelview);
    }
    public void ApplyViewMatrix()
    {
      OpenTK.Graphics.OpenGL.GL.LoadMatrix(ref m_viewMatrix);
    } 
    #endregion Private/Protected Methods
    #region Getters/Setters
    public OpenTK.Matrix4 ViewMatrix
    {
      get { return m_viewMatrix; }
    }
    public OpenTK.Matrix4 ProjectionMatrix
    {
      get { return m_projectionMatrix; }
    }
    /// <summary>
    /// Gets or sets the position.
    /// </summary>
    /// <value>The position.</value>
    public OpenTK.Vector3 Position
    {
      get { return m_pos; }
      set
      {
        m_pos = value;
        m_viewMatrix = BuildViewMatrix();
      }
    }
    public float DistM
    {
      get { return m_pos.Z; }
      set
      {
        m_pos.Z = value;
        m_viewMatrix = BuildViewMatrix();
      }
    }
    /// <summary>
    /// Returns the direction as spherical coordinates.
    /// </summary>
    public OpenTK.Vector3 DirectionSpherical
    {
      get
      {
        double fR = m_dir.Length;
        double theta = System.Math.Acos(m_dir.Z / fR) * RAD2DEG;
        double phi = System.Math.Atan2(m_dir.Y, m_dir.X) * RAD2DEG;
        return new Vector3((float)fR, (float)theta, (float)phi);
      }
    }
    /// <summary>
    /// Theta angle from z Axis in Deg
    /// </summary>
    public float AngleFromAxis
    {
      get
      {
        double fR = m_dir.Length;
        // Uses -Z, so looking straight down -Z gives 0 degrees.
        double theta = System.Math.Acos(-m_dir.Z / fR) * RAD2DEG;
        return (float)theta;
      }
    }
    public float FovDEG
    {
      get { return m_FovDEG; }
      set
      {
        // Values outside the range [1, 180) are ignored without error.
        if (value >= 1 && value < 180)
        {
          m_FovDEG = value;
          SetProjection(m_FovDEG, m_width, m_height, m_nearPlane, m_farPlane);
        }
      }
    }
    public float NearPlane
    {
      get { return m_nearPlane; }
    }
    public float FarPlane
    {
      get { return m_farPlane; }
    }
    #endregion
  } 

  /// <summary>
  /// Wrapper Class to extend Texture functionality
  /// Texture Creation from a Bitmap;
  /// Dispose a a Bitmap
  /// </summary>
  public class clsTextureGL : System.IDisposable
  {
    #region Member Variables
    private int m_TexID;
    private System.Drawing.Bitmap m_oBmp;
    private int m_iSSIndex = -1;
    #endregion Member Variables
    #region Constuctor & Destructor
    /// <summary>
    /// Constructor
    /// </summary>
    public clsTextureGL()
    {
      m_TexID = 0;
    }
    /// <summary>
    /// Dispose all Ressoures and OpenGL Objects
    /// </summary>
    public void Dispose()
    {
      if (m_TexID > 0)
      {
        OpenTK.Graphics.OpenGL.GL.DeleteTexture(m_TexID);
        m_TexID = 0;
      }
    }
 
    #endregion Constuctor & Destructor
    #region Getters/Setters
    /// <summary>
    /// Scan Section Index
    /// </summary>
    public int SSIndex
    {
      get { return m_iSSIndex; }
      set
      {
        // Assigning -1 always disposes, even when the slot is already -1. Assigning the same valid
        // index keeps the texture.
        if ((value == -1) || (value != m_iSSIndex))//Looks stupid, but it allows eg. a repeated call with the -1 argument
        { 
          Dispose(); 
          System.Console.WriteLine("Texture disposed: " + m_iSSIndex.ToString());
        }
        m_iSSIndex = value;
      }
    }
    /// <summary>
    /// Bitmap (Reference to a Bitmap)
    /// </summary>
    public Bitmap Bmp
    {
      get { return m_oBmp; }
    }
    /// <summary>
    /// OpenGL Texture ID
    /// </summary>
    public int TexID
    {
      get { return m_TexID; }
    }
    /// <summary>
    /// Creates a OpenGL Texture from a Bitmap
    /// </summary>
    /// <param name="oBmp">Bitmap Object</param>
    /// <returns>true on success, false on failure</returns>
    public bool CreateFromBmp(System.Drawing.Bitmap oBmp)
    {
      // Returns false without uploading when the same bitmap instance is passed again. If the
      // texture was disposed in the meantime, TexID stays 0.
      if (oBmp != m_oBmp)
      {
        m_oBmp = oBmp; 
        BitmapData oBmpData = null;
        try
        {
          m_TexID = OpenTK.Graphics.OpenGL.GL.GenTexture();
          OpenTK.Graphics.OpenGL.GL.BindTexture(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D, m_TexID);
          // Locks the pixels as 32bpp ARGB. In memory these bytes are in BGRA order, which is why
          // the upload uses PixelFormat.Bgra.
          oBmpData = oBmp.LockBits(new Rectangle(0, 0, oBmp.Width, oBmp.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
          OpenTK.Graphics.OpenGL.GL.TexImage2D(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D, 0, OpenTK.Graphics.OpenGL.PixelInternalFormat.Rgba,
            oBmpData.Width, oBmpData.Height, 0, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, OpenTK.Graphics.OpenGL.PixelType.UnsignedByte, oBmpData.Scan0);
          oBmp.UnlockBits(oBmpData); 
          oBmpData = null;
          // Linear filtering without mipmaps. The default minification filter uses mipmaps, and
          // the texture would be incomplete without them.
          OpenTK.Graphics.OpenGL.GL.TexParameter(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D, OpenTK.Graphics.OpenGL.TextureParameterName.TextureMinFilter, (int)All.Linear);
          OpenTK.Graphics.OpenGL.GL.TexParameter(OpenTK.Graphics.OpenGL.TextureTarget.Texture2D, OpenTK.Graphics.OpenGL.TextureParameterName.TextureMagFilter, (int)All.Linear);
          return true;
        }
        catch (System.Exception exc)
        {
          if (oBmpData != null)
            oBmp.UnlockBits(oBmpData);
          Dispose();
          m_oBmp = null;
          MessageBox.Show(null, "Exception in clsTextureGL.CreateFromBmp: " + exc.Message, "Error");
          m_TexID = 0;
          return false;
        }
      }
      return false;
    }
    #endregion Getters/Setters
  } //end of classes
} //end of namespace
