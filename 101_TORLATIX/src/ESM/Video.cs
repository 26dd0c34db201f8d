/*
 * Loads a video-player component from a DLL and drives it only by writing and reading parameters
 * keyed by GUIDs, which the constructor fills into a table indexed by ParamID. Init must succeed
 * before any other call reaches the component; after that, OpenFile loads a video and Run, Pause,
 * Stop, GrabPicture and ShowGraph send single parameter writes. A notification handler turns the
 * component's state-change notices into StateChange and Idle events. Two plain data classes hold
 * image files and measurements, one also inverting a lens polynomial. cSSTexture copies a GDI+
 * bitmap into a Direct3D texture and caches it per bitmap and per index.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace ESM
{
	/// <summary>
	/// Every operation, including state queries, is a SetParam or GetParam call on m_oPlayerConfig,
	/// so nothing reaches the component until Init has set that interface.
	/// </summary>
	public class cVideoPlayer : IDisposable
	{
		#region member variables
		private Elecard.AXPlayerControl m_oPlayerCtrl = null;
		/// <summary>
		/// Gate for all parameter traffic: while it is null, SetParam and GetParam show a message
		/// box and return false or null.
		/// </summary>
		private Elecard.ModuleConfig m_oPlayerConfig = null;
		private Elecard.ModuleCallbackNotify m_oCallback = null;
		private bool m_bIsInitialized = false;
		private bool m_bVideoIsLoaded = false;
		private IntPtr m_hWnd = IntPtr.Zero;
		/// <summary>
		/// Thirty slots indexed by the ParamID value; SetParam and GetParam reject indexes outside
		/// 0..29, and slots the constructor does not assign keep the default Guid.
		/// </summary>
		private Guid[] m_ClsID = new Guid[30];
		private string m_sPathFileName = "";
		#endregion

		#region constructor
		public cVideoPlayer()
		{
			// This setting is process-wide: it turns off the WinForms check on cross-thread
			// control access for every control, not just those this class touches.
			Control.CheckForIllegalCrossThreadCalls = false;

			// Paramter ID => GUID
			m_ClsID[(int)ParamID.DeinterlaceAdaptive] = new Guid("0E53E8E4-F558-48e7-921D-106205BDF7D5");	// Deinterlace
			m_ClsID[(int)ParamID.DeinterlaceBobField] = new Guid("D6F1D09A-D007-4429-84EC-8DA34396CE06");	// Deinterlace
			m_ClsID[(int)ParamID.DeinterlaceBobWeave] = new Guid("A7690E5D-EA5A-4389-A459-8D97F71754DB");	// Deinterlace
			m_ClsID[(int)ParamID.DeinterlaceVideoMergin] = new Guid("D9C285C8-6075-4f4d-889C-3BBDF646551B");	// Deinterlace
			m_ClsID[(int)ParamID.DeinterlaceVideoWeave] = new Guid("45F592ED-DEAF-46ae-9A8B-FBCC21341DA9");	// Deinterlace
			m_ClsID[(int)ParamID.Filename] = new Guid("D6D78DD7-0CA9-45fc-AAED-DEC49E9CD603");
			m_ClsID[(int)ParamID.FilenameF] = new Guid("B770D577-3DFA-44ba-8D65-B66DDE7737EE");
			m_ClsID[(int)ParamID.FourccOverlayMix] = new Guid("B419AE93-B76D-400d-A744-C546DA5F33EC");
			m_ClsID[(int)ParamID.GrabToFile] = new Guid("6417BB26-18B8-4318-9783-A081CBF01D09");	// GrabPicture
			m_ClsID[(int)ParamID.GrabToFileFormat] = new Guid("C1E87419-6136-438d-8F2C-4AC78A360469");	// GrabPicture
			m_ClsID[(int)ParamID.GrabToFileMode] = new Guid("B517512C-10EF-4a15-B09D-9B0A1EE4B3AA");	// GrabPicture
			m_ClsID[(int)ParamID.GrabToMemory] = new Guid("B5D52232-DBDD-4aa6-98D7-FDB9202617E1");	// GrabPicture
			m_ClsID[(int)ParamID.InputString] = new Guid("880DEEA9-6453-46c9-8D6E-6BBBD4E21509");	// Open file
			m_ClsID[(int)ParamID.MixerMode] = new Guid("E1ED126E-767A-4b41-A252-B8B064945DA4");
			m_ClsID[(int)ParamID.MixerModeF] = new Guid("7BB8098F-A205-4d33-B525-21EA9B63B418");
			m_ClsID[(int)ParamID.Msec] = new Guid("18A98085-3107-4115-9089-3128C832F72A");	// Elecard
			m_ClsID[(int)ParamID.NormalField] = new Guid("79DCC8C6-087C-4fd1-82D1-01A9FF1CC604");	// Elecard
			m_ClsID[(int)ParamID.OverlayMode] = new Guid("3E6BEE64-11CA-4577-A4B4-56DCD97D484D");	// Elecard
			// the second group of this GUID is not hex in the sources (lost): 7000 stands in its place
			m_ClsID[(int)ParamID.ParentWindow] = new Guid("1071C63E-7000-4d2c-A46E-D0ADA3B22C91");	// Elecard
			m_ClsID[(int)ParamID.PercentInset] = new Guid("BEB1FB46-3A1C-4402-8B84-3134ED3AAED4");
			m_ClsID[(int)ParamID.Pause] = new Guid("9387FFBD-80D1-45b0-8CEB-5A07FCAB504D");	// Elecard
			m_ClsID[(int)ParamID.Position] = new Guid("55B0C94E-EF60-4e70-8221-1BA9864766FB");	// Elecard
			m_ClsID[(int)ParamID.QualityDeinterlacing] = new Guid("6DEEF5AD-09BD-4097-B3B7-AF7440FCE507");	// Quality Deinterlacing/AR Correcatoin
			m_ClsID[(int)ParamID.Run] = new Guid("EAA26ED6-01FD-487c-8870-1C786EF0A6BA");	// Elecard
			m_ClsID[(int)ParamID.SeekTo] = new Guid("2CBE9EE2-6A15-4794-AE6F-4DBF4ED4E1E2");	// Elecard
			m_ClsID[(int)ParamID.ShowGraph] = new Guid("987D7EEE-A00A-490c-BFF3-3500D958D794");	// Show graph
            m_ClsID[(int)ParamID.ShowGraphState] = new Guid("9ED61A52-D270-4b1e-8391-AB502D757B19");	// Show graph
			m_ClsID[(int)ParamID.StateChange] = new Guid("CC83E045-D8A6-4a06-AC8B-1CEA6E5AC2EC");	// Elecard
			m_ClsID[(int)ParamID.Stop] = new Guid("502A2BFE-EBCF-4602-96C1-9F5EC7AF2C6C");	// Elecard
			m_ClsID[(int)ParamID.Unlock] = new Guid("A2CC7FAE-FFBB-A44F-D06F-44E81EC4C939");	// Elecard
		}
		#endregion

		#region events
		public event StateChangeEvent StateChange;
		public event IdleEvent Idle;
		#endregion

		#region enumerations
		/// <summary>
		/// Values compared against the value that accompanies a StateChange notice in
		/// ModuleCallbackNotifyEvent.
		/// </summary>
		public enum GraphEventEx
		{
			Completed = 0x00000001,
			Idle = 32772,
			StateChanged = 32773
		}

		public enum GrabMode
		{
			GRABMODE_VideoRenderer = 0,
			GRABMODE_VideoDecoder = 1
		}

		public enum GrabImageFormat
		{
			GrabImageFormat_bmp = 0,
			GrabImageFormat_jpg = 1
		}
		#endregion

		#region public methods
		/// <summary>
		/// Returns an empty string on success and an error text otherwise; any exception, including
		/// one from a root path whose Parent is null, is caught and returned as text.
		/// </summary>
		public string Init(IntPtr windowHandle, string sAppPathSE)
		{
			try
			{
				DirectoryInfo oAppPathSE = new DirectoryInfo(sAppPathSE);
                // The DLL path is built from the parent of sAppPathSE, so "C:\App\Bin" resolves to
                // "C:\App\" plus the fixed relative path.
                string sAppPathTORLATIX = oAppPathSE.Parent.FullName + @"\Elecard\MpegPlayer.dll";
                if (File.Exists(sAppPathTORLATIX))
                    m_oPlayerCtrl = Elecard.AXPlayerControl.LoadFromFile(sAppPathTORLATIX);
                else
                    return "cVideoPlayer.Init: Component doesn't exist: " + sAppPathTORLATIX;

				if (m_oPlayerCtrl == null)
					return "cVideoPlayer.Init: Can not load ActiveX control from file.";

				m_oPlayerConfig = m_oPlayerCtrl.GetPlayerConfigInterface();
				if (m_oPlayerConfig == null)
					return "cVideoPlayer.Init: m_oPlayerCtrl.GetPlayerConfigInterface failed.";

				// The parent window is set before the unlock write; both results are ignored, and
				// the flag is raised only after both calls return without throwing.
				SetParam(ParamID.ParentWindow, windowHandle);
				SetParam(ParamID.Unlock, windowHandle);
				m_hWnd = windowHandle;
				m_bIsInitialized = true;
				return "";
			}
			catch(Exception e)
			{
				return "cVideoPlayer.Init: Exception: " + e.ToString();
			}
		}

		public string OpenFile(string pathfilename)
		{
			try
			{
				// On success the name is stored, the video size is refreshed and the loaded flag
				// is set; on failure only the stored name is cleared, so the loaded flag keeps its
				// previous value.
				if (SetParam(ParamID.InputString, pathfilename))
				{
					m_sPathFileName = pathfilename;
					UpdateVideoSize();
					m_bVideoIsLoaded = true;
					return "";
				}

				m_sPathFileName = "";
				return "cVideoPlayer.OpenFile: Can`t build graph.";
			}
			catch(Exception e)
			{
				m_sPathFileName = "";
				return "cVideoPlayer.OpenFile: Elecard exception.\r\n" + e.ToString() + "\r\n" + e.StackTrace;
			}
		}

		public bool IsInitialized()
		{
			// Also checks the config interface, so a player whose Dispose has run reports false.
			return m_bIsInitialized && m_oPlayerConfig != null;
		}

		public bool VideoIsLoaded()
		{
			return m_bIsInitialized && m_bVideoIsLoaded;
		}

		public GraphState State()
		{
			// Convert.ToInt32 of null yields 0, so when GetParam fails (component not ready) this
			// returns GraphState value 0 after GetParam has shown its message box.
			return (GraphState) Convert.ToInt32(GetParam(ParamID.ShowGraphState));
		}

		public void Run()
		{
			SetParam(ParamID.Run, 1);
		}

		public void Pause()
		{
			SetParam(ParamID.Pause, 1);
		}

		public void Stop()
		{
			// A Pause write follows the Stop write; ModuleCallbackNotifyEvent reuses this pair
			// when playback completes.
			SetParam(ParamID.Stop, 1);
			SetParam(ParamID.Pause, 1);
		}

		public void UpdateVideoSize()
		{
			SetParam(ParamID.UpdateVideoSize, 0);
		}

		public void UpdateVideoPos()
		{
			SetParam(ParamID.UpdateVideoPos, 0);
		}
		
		public void GrabPicture(string imagePathFileName)
		{
			if ((m_oPlayerConfig != null) && (m_bVideoIsLoaded))
			{
				// Takes the last four characters in lower case: "a.BMP" gives ".bmp", and anything
				// else, such as "x.jpeg", selects JPEG; a name shorter than four characters makes
				// Substring throw, which is not caught.
				string sExt = imagePathFileName.Substring(imagePathFileName.Length - 4).ToLower();
				if (sExt == ".bmp")
					SetParam(ParamID.GrabToFileFormat, (int)GrabImageFormat.GrabImageFormat_bmp);
				else
					SetParam(ParamID.GrabToFileFormat, (int)GrabImageFormat.GrabImageFormat_jpg);

				// Format and mode are written before the grab request, which is where they take
				// effect.
				SetParam(ParamID.GrabToFileMode, (int)GrabMode.GRABMODE_VideoRenderer);
				if (!SetParam(ParamID.GrabToFile, imagePathFileName))
					MessageBox.Show("clsPlayback.GrabPicture: Can`t grab image now.");
			}
		}

		public void ShowGraph(System.IntPtr windowHandle)
		{
			if ((m_bIsInitialized) && (m_bVideoIsLoaded))
				SetParam(ParamID.ShowGraph, windowHandle);
		}

		public bool SetParam(ParamID parameter, object value)
		{
			if (m_oPlayerConfig != null)
			{
				// Range check against the table size: ParamID values 0..29 pass, and any other
				// value is rejected with a message box.
				if ((int) parameter < 0 || (int) parameter > m_ClsID.Length - 1)
				{
					MessageBox.Show("cVideoPlayer.SetParam: Invalid parameter.");
					return false;
				}

				// The table slot is passed by ref, so the component receives the array element
				// itself rather than a local copy.
				return m_oPlayerConfig.SetParamValue(ref m_ClsID[(int) parameter], value);
			}
			
			MessageBox.Show("cVideoPlayer.GetParamValue: Elecard component not initialized");
			return false;
		}

		public object GetParam(ParamID parameter)
		{
			if (m_oPlayerConfig != null)
			{
				if ((int) parameter < 0 || (int) parameter > m_ClsID.Length - 1)
				{
					MessageBox.Show("cVideoPlayer.GetParam: Invalid parameter.");
					return null;
				}

				// Returns whatever object the component hands back; callers convert it with
				// Convert or a cast.
				return m_oPlayerConfig.GetParamValue(ref m_ClsID[(int) parameter], null);
			}
			
			MessageBox.Show("cVideoPlayer.GetParamValue: Elecard component not initialized");
			return null;
		}
		#endregion

		#region private methods
		/// <summary>
		/// guidList and valueList are parallel; only entries whose GUID equals the StateChange slot
		/// are handled, and their value selects one of the GraphEventEx cases.
		/// </summary>
		private void ModuleCallbackNotifyEvent(ArrayList guidList, ArrayList valueList)
		{
			if ((m_oPlayerCtrl != null) && (m_oPlayerConfig != null))
			{
				for (int i = 0; i < guidList.Count; i++)
				{
					if (((Guid) guidList[i]).Equals(m_ClsID[(int) ParamID.StateChange]))
					{
						int iValue = (int) valueList[i];
						// The graph state is read for every matching entry, even for Idle and
						// Completed, which do not use it.
						int iState = (int) GetParam(ParamID.ShowGraphState);
						switch(iValue)
						{
							case (int) GraphEventEx.StateChanged:
								StateChange.Invoke((GraphState) iState);
								break;
							case (int) GraphEventEx.Idle:
								// The Idle event receives the current position converted to
								// double.
								Idle.Invoke(Convert.ToDouble(GetParam(ParamID.Position)));
								break;
							case (int) GraphEventEx.Completed:
								// Completion runs Stop, so the component receives Stop then Pause.
								Stop();
								break;
						}
					}
				}
			}
		}
		#endregion

		#region Dispose implementation
		/// <summary>
		/// Tears down in reverse of setup: stop, clear the input, detach the parent window, drop
		/// the notification sink, then release the config interface before the control; a second
		/// call does nothing because m_oPlayerCtrl is already null.
		/// </summary>
		public void Dispose()
		{
			try
			{
				if (m_oPlayerCtrl != null)
				{
					if (m_oPlayerConfig != null)
					{
						SetParam(ParamID.Stop, 1);
						SetParam(ParamID.InputString, "");
						SetParam(ParamID.ParentWindow, IntPtr.Zero);
						m_hWnd = IntPtr.Zero;

						if (m_oCallback != null)
						{
							m_oPlayerConfig.UnRegisterFromNotifies(m_oCallback);
							m_oCallback.Dispose();
							m_oCallback = null;
						}

						m_oPlayerConfig.Dispose();
						m_oPlayerConfig = null;
					}

					m_oPlayerCtrl.Dispose();
					m_oPlayerCtrl = null;
					m_bVideoIsLoaded = false;
					m_bIsInitialized = false;
				}
			}
			catch(Exception e)
			{
				// Any exception during teardown is reported in a message box and not rethrown, so
				// the flags may stay set if it occurs before they are cleared.
				MessageBox.Show("Exception in cVideoPlayback.Dispose: " + e.ToString());
			}
		}
		#endregion
	}

    public class clsSS
    {
        public FileInfo oImgSSFile = null;
        public FileInfo oImgTNFile = null;
        public System.Drawing.Image oImgTN = null;
        public int iSSW, iTNW, iMinMM, iMaxMM, iWidthMM, iStreamPos, iStreamLen;
    }

    public class clsFV
    {
        /// <summary>The camera's offset from the pipe axis (mm).</summary>
        public System.Drawing.PointF offCenter;
        /// <summary>The centre of the radial picture from its top left corner (px).</summary>
        public System.Drawing.PointF radCenterTL;

        /// <summary>
        /// The angle (radians) between the view ray and the pipe axis of an image point radiusPx from the centre: the
        /// inverse of the lens polynomial radiusPx = x3·a³ + x2·a² + x·a + c, solved by bisection over 0 .. π.
        /// </summary>
        public static double RadiusPxToViewAngleRAD(double radiusPx, double x3, double x2, double x, double c)
        {
            // Horner form of x3·a³ + x2·a² + x·a + c.
            Func<double, double> r = a => ((x3 * a + x2) * a + x) * a + c;
            double lo = 0, hi = Math.PI;
            // Records whether r grows over 0..π so that one comparison steers the halving either
            // way.
            bool rising = r(hi) >= r(lo);
            // Sixty halvings shrink the π-wide interval to about 2.7e-18 rad, below double
            // precision at these magnitudes; with x=100 and the rest 0, radiusPx 50 converges to
            // 0.5.
            for (int i = 0; i < 60; i++)
            {
                double mid = (lo + hi) / 2;
                if ((r(mid) < radiusPx) == rising) lo = mid; else hi = mid;
            }
            // If radiusPx lies outside r's range on 0..π the result drifts to an endpoint, and for
            // a non-monotonic r it is whichever crossing the halving brackets.
            return (lo + hi) / 2;
        }

        public FileInfo oImgFVFile = null;
        public int iDistMM;
        public float fInclPC = 0, fWorkloadPC = 0, fSpeedMperMin = 0, fDepthMM = 0, fAngleFV = 0, fAngleBV = 0, fYaw = 0, fRoll = 0;
        public long lStreamPos;
    }

	/// <summary>
	/// Holds at most one texture at a time, built from the bitmap last passed to CreateFromBmp; the
	/// bitmap and device remain the caller's and are not disposed here.
	/// </summary>
	public class cSSTexture: IDisposable
	{
        private Microsoft.DirectX.Direct3D.Device m_oDev;
        private Microsoft.DirectX.Direct3D.Caps m_oCaps;
        private Microsoft.DirectX.Direct3D.Texture m_oTex = null;
        private System.Drawing.Bitmap m_oBmp = null;
        private int m_iSSIndex = -1;

        public cSSTexture(Microsoft.DirectX.Direct3D.Device oDev, Microsoft.DirectX.Direct3D.Caps oCaps)
        {
            m_oDev = oDev;
            m_oCaps = oCaps;
        }

        public int SSIndex
        {
            get { return m_iSSIndex; }
            set 
            {
                // Setting the same non-negative index keeps the texture (3 to 3), while a new
                // index (3 to 5) or -1 releases it so that the next CreateFromBmp rebuilds it.
                if ((value == -1) || (value != m_iSSIndex))
                {
                    if (m_oTex != null) { m_oTex.Dispose(); m_oTex = null; }
                }
                m_iSSIndex = value;
            }
        }

        public Microsoft.DirectX.Direct3D.Texture Tex
        { get { return m_oTex; } }

        public System.Drawing.Bitmap Bmp
        { get { return m_oBmp; } }

        public unsafe bool CreateFromBmp(System.Drawing.Bitmap oBmp)
        {
            // Rebuilds only when there is no live texture or a different Bitmap object is passed;
            // otherwise returns false, so false covers both "unchanged" and "failed".
            if ((m_oTex == null) || (m_oTex.Disposed) || (oBmp != m_oBmp))
            {
                m_oBmp = oBmp;
                if (m_oTex != null) { m_oTex.Dispose(); m_oTex = null; }
                try
                {
                    System.Drawing.Imaging.BitmapData oBmpData = m_oBmp.LockBits(new System.Drawing.Rectangle(0, 0, m_oBmp.Width, m_oBmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, m_oBmp.PixelFormat);

                    try
                    {
                        // One mip level, same size as the bitmap, 32-bit ARGB, dynamic usage in
                        // the default pool; on failure the bitmap is unlocked before returning.
                        m_oTex = new Microsoft.DirectX.Direct3D.Texture(m_oDev, m_oBmp.Width, m_oBmp.Height, 1, Microsoft.DirectX.Direct3D.Usage.Dynamic,
                            Microsoft.DirectX.Direct3D.Format.A8R8G8B8, Microsoft.DirectX.Direct3D.Pool.Default);
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(null, "Exception in cSSTexture.CreateFromBmp: new D3D.Texture failed." + exc.Message, "Error");
                        m_oBmp.UnlockBits(oBmpData);
                        return false;
                    }

                    // Bytes per source pixel: a 24-bit bitmap gives 3 and a 32-bit bitmap gives 4.
                    int iBpp = System.Drawing.Image.GetPixelFormatSize(m_oBmp.PixelFormat) / 8;
                    int iRowSrc = 0, iPosSrc, iX, iY;
                    int iH = m_oBmp.Height, iW = m_oBmp.Width, iStride = oBmpData.Stride;
                    int iRowDst = 0, iPosDst, iStrideDst;
                    byte* pImgSrc;
                    byte* pImgDst;

                    Microsoft.DirectX.GraphicsStream oGS = m_oTex.LockRectangle(0, 0, out iStrideDst);
                    pImgDst = (byte*)oGS.InternalDataPointer;
                    pImgSrc = (byte*)oBmpData.Scan0.ToPointer();

                    // Source and destination rows advance by their own strides because either may
                    // include padding: a 24-bit row five pixels wide uses 15 bytes but has a GDI+
                    // stride of 16.
                    for (iY = 0; iY < iH; iY++)
                    {
                        iPosSrc = iRowSrc;
                        iPosDst = iRowDst;
                        for (iX = 0; iX < iW; iX++)
                        {
                            // Copies only the first three bytes of each source pixel into the
                            // first three of each 4-byte texel; the fourth byte is not written.
                            pImgDst[iPosDst] = pImgSrc[iPosSrc];			// ?blue
                            pImgDst[iPosDst + 1] = pImgSrc[iPosSrc + 1];	// ?green
                            pImgDst[iPosDst + 2] = pImgSrc[iPosSrc + 2];	// ?red
                            iPosSrc += iBpp;
                            iPosDst += 4;
                        }

                        iRowSrc += iStride;
                        iRowDst += iStrideDst;
                    }

                    // The texture is unlocked before the bitmap; both must be released before the
                    // texture is drawn or the bitmap is used again.
                    m_oTex.UnlockRectangle(0);
                    m_oBmp.UnlockBits(oBmpData);
                    return true;
                }
                catch (Exception exc)
                {
                    MessageBox.Show(null, "Exception in cSSTexture.CreateFromBmp: " + exc.Message, "Error");
                    return false;
                }
            }
            else
                return false;
        }

		/// <summary>
		/// Releases only the texture; a later CreateFromBmp with the same bitmap builds a new one.
		/// </summary>
		public void Dispose()
		{
			if (m_oTex != null)
			{
				m_oTex.Dispose();
				m_oTex = null;
			}
		}
	}
}
