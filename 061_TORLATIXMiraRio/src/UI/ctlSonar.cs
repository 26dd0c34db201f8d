/*
 * A WinForms control that either shows live sonar sweeps, optionally saving each one to a file,
 * or, in viewer mode, browses those saved files next to a grey rendering processed by a
 * scan-analysis assembly loaded at run time. Live sweeps arrive through the sonar's
 * NewDataAvailable event, are moved onto the UI thread, copied into the shared sweep fields by
 * AfterSweep, drawn and possibly saved with a header. ViewFile fills the same fields from a file's
 * header, so Draw and DrawSonarScan work the same for both sources. IsViewer, DataPath,
 * ServiceMode and the comm instance must be set before Load, because Load builds the sonar objects
 * and the viewer state from them. SetViewerSyncData must run after the file list is loaded and
 * before SetViewerPosition, which maps a video time or distance to the nearest recorded file.
 */
using TORLATIX.Core;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.ResourcesPool;
using TORLATIX.MiraRio.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.UI
{
	public class ctlSonar : UserControl
	{
		/// <summary>
		/// Pairs a distance parsed from a file name with that file's position in the sorted
		/// m_ViewerFiles; an index of -1 marks an entry dropped because it breaks the monotonic
		/// order.
		/// </summary>
		private struct ImageDistIndex
		{
			public float distance;

			public int index;
		}

		/// <summary>
		/// Same signature as m_Sonar_NewDataAvailable, so that handler can re-post itself to the UI
		/// thread through BeginInvoke.
		/// </summary>
		private delegate void NewDataAvailableDelegate(byte[][] scanData, int validScanLines, bool scanIsClockwise);

		/// <summary>
		/// Reverses the default ordering so Array.BinarySearch can search a descending array, e.g.
		/// Compare(3, 5) returns Default.Compare(5, 3), which is positive.
		/// </summary>
		private sealed class ReverseComparer<T> : IComparer<T>
		{
			public int Compare(T x, T y)
			{
				return Comparer<T>.Default.Compare(y, x);
			}
		}

		public delegate void TakeSnapshotEvent(Image sonarImage);

		private const string CLASS_NAME = "ctlSonar";

		private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.clsGenericCOMPort;

		private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;

		private SonarMarineETH m_Sonar;

		private clsBMP m_bmpSonar;

		private ValvaRiaCOMM m_ValvaRiaComm;

		private bool m_IsViewer;

		private string m_DataPath;

		private string[] m_ViewerFiles;

		private int m_ViewerIndex;

		private ReverseComparer<float> m_ReverseComparer = new ReverseComparer<float>();

		/// <summary>
		/// Second sonar instance, created only in viewer mode, that renders in grey without a scale
		/// as input for the scan analysis.
		/// </summary>
		private SonarMarineETH m_SonarGrey;

		private Image m_imgSonarGrey;

		private clsBMP m_bmpSonarGrey;

		/// <summary>
		/// Reflection handles into the analysis assembly: Process takes a bitmap and a distance
		/// string, DrawResult returns the result Bitmap, and DebrisAreaPercentage is read after
		/// Process.
		/// </summary>
		private Assembly m_AssemblySonarScan;

		private object m_SonarScanAssembly;

		private MethodInfo m_MethodProcess;

		private MethodInfo m_MethodDrawResult;

		private FieldInfo m_DebrisAreaPercentage;

		private string m_SonarScanFilesPath;

		private string m_SonarScanPicturesPath;

		private string m_SonarScanChartPath;

		private clsBMP m_bmpSonarScan;

		private string m_filenameSonarScan;

		/// <summary>
		/// Points of (file distance, debris percentage), filled by bgWorker_DoWork and read in
		/// bgWorker_Completed.
		/// </summary>
		private List<PointF> m_dataDebrisChart;

		private dlgProgressBox m_progressBox;

		private BackgroundWorker m_bgWorker;

		/// <summary>
		/// Sweep shared by the live path, ViewFile and the chart worker; after a chart run it holds
		/// the last file the worker loaded.
		/// </summary>
		private byte[][] m_SweepData;

		private int m_SweepLines;

		private double m_Range;

		private bool m_ScanIsClockwise;

		private int m_CentreAngle;

		private int m_SectorAngle;

		private float m_RollAngle;

		private float m_PitchAngle;

		private float m_Distance;

		private MeasuringUnits m_DistanceUnit;

		private DateTime m_LastScanTimeStamp;

		private Image m_imgOSDOnline;

		private Image m_imgOSDOffline;

		private int m_ImageCnt;

		private int m_RecordedImageCnt;

		private bool m_Connected;

		private bool m_ImageLoaded;

		private bool m_ServiceMode;

		private clsClipIndexData m_ClipIndexData;

		/// <summary>
		/// Parallel to m_ImageIndices: a strictly monotonic list of distances, where
		/// m_ImageIndices[i] is the m_ViewerFiles index of the file at m_ImageDistances[i].
		/// </summary>
		private float[] m_ImageDistances;

		private int[] m_ImageIndices;

		/// <summary>
		/// True when the kept distances descend, which makes SetViewerPosition search with
		/// m_ReverseComparer.
		/// </summary>
		private bool m_ReverseDistances;

		private bool m_ViewerLogSync;

		private IContainer components;

		private PictureBox picConnectionStatus;

		private PictureBox picSonarData;

		private Button btnConnect;

		private Button btnShowControlPanel;

		private Panel panel1;

		private Label lblImageCnt;

		private Button btnRecStop;

		private Button btnRecStart;

		private Label lblRecordedImageCnt;

		private Button btnViewNextFile;

		private Button btnViewPreviousFile;

		private Button btnSetDataPath;

		private Button btnPhoto;

		private PictureBox picSonarScan;

		private Panel pnlRecorder;

		private Panel pnlViewer;

		private Button btnShowControlPanelViewer;

		private Label lblViewingImageNo;

		private Label label3;

		private Label label2;

		private Label label1;

		private TrackBar trkViewer;

		private Panel pnlReporting;

		private Button btnClearAll;

		private Button btnDebrisChart;

		private Label lblReporting;

		private Button btnAddFrame;

		public event TakeSnapshotEvent TakeSnapshot;

		public ValvaRiaCOMM ValvaRiaCommInstance
		{
			get
			{
				return m_ValvaRiaComm;
			}
			set
			{
				m_ValvaRiaComm = value;
			}
		}

		public bool IsViewer
		{
			get
			{
				return m_IsViewer;
			}
			set
			{
				m_IsViewer = value;
				// Re-running the layout switches at once between the one-picture and two-picture
				// arrangement.
				this.ctlSonar_Resize(this, new EventArgs());
			}
		}

		public string DataPath
		{
			get
			{
				return m_DataPath;
			}
			set
			{
				m_DataPath = value;
			}
		}

		public bool ServiceMode
		{
			get
			{
				return m_ServiceMode;
			}
			set
			{
				m_ServiceMode = value;
			}
		}

		/// <summary>
		/// Builds the sorted distance index used by SetViewerPosition. Both arrays are cleared
		/// first, so every early return leaves syncing turned off. At least two files are needed.
		/// </summary>
		public void SetViewerSyncData(clsClipIndexData cid, clsUC.enmMeasureUnit projectDistanceUnit)
		{
			m_ImageDistances = null;
			m_ImageIndices = null;
			if (!m_IsViewer)
			{
				return;
			}
			if (m_ViewerFiles.Length < 2)
			{
				return;
			}
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.clsGenericCOMPort, "ctlSonar", "SetViewerSyncData", "syncing with indexfile file: " + cid.IndexFileName);
			m_ClipIndexData = cid;
			// Converts the recorded unit to the project unit, e.g. a distance of 10 ft under a
			// METRIC project becomes 3.048 m.
			float distanceFactor = 1f;
			switch (projectDistanceUnit)
			{
			case clsUC.enmMeasureUnit.METRIC:
				if (m_DistanceUnit == MeasuringUnits.Feet)
				{
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.clsGenericCOMPort, "ctlSonar", "SetViewerSyncData", "distance conversion ft -> m");
					distanceFactor = 0.3048f;
				}
				break;
			case clsUC.enmMeasureUnit.NON_METRIC:
				if (m_DistanceUnit == MeasuringUnits.Metres)
				{
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.clsGenericCOMPort, "ctlSonar", "SetViewerSyncData", "distance conversion m -> ft");
					distanceFactor = 3.28084f;
				}
				break;
			}
			ImageDistIndex[] entries = new ImageDistIndex[m_ViewerFiles.Length];
			try
			{
				for (int i = 0; i < entries.Length; i++)
				{
					// Recorder names have the form count_distance*100, e.g. "0012_1550" gives 1550
					// / 100 = 15.5 times the factor. Any name that fails to parse ends syncing for
					// the whole list.
					string[] parts = Path.GetFileNameWithoutExtension(m_ViewerFiles[i]).Split('_');
					entries[i].distance = float.Parse(parts[1]) / 100f * distanceFactor;
					entries[i].index = i;
				}
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(clsCore.enmClassTypes.clsGenericCOMPort, "ctlSonar", "SetViewerSyncData", "Error getting distances from file names", ex);
				m_ImageDistances = null;
				m_ImageIndices = null;
				return;
			}
			// The direction is chosen by comparing the first distance with the maximum: if any
			// file lies farther than the first, the list ascends; otherwise, including when all
			// distances are equal, it descends.
			float firstDistance = entries[0].distance;
			float maxDistance = float.MinValue;
			for (int j = 0; j < entries.Length; j++)
			{
				if (entries[j].distance > maxDistance)
				{
					maxDistance = entries[j].distance;
				}
			}
			// Starts at 1 because the first entry is always kept.
			int count = 1;
			if (maxDistance > firstDistance)
			{
				m_ReverseDistances = false;
				float lastDistance = entries[0].distance;
				// Keeps only entries that strictly extend the run past the last kept value, so
				// binary search stays valid; e.g. 1.0, 1.2, 1.1, 1.5 keeps 1.0, 1.2 and 1.5 and
				// marks 1.1 with -1.
				for (int k = 1; k < entries.Length; k++)
				{
					if (entries[k].distance > lastDistance)
					{
						lastDistance = entries[k].distance;
						count++;
					}
					else
					{
						entries[k].index = -1;
					}
				}
			}
			else
			{
				m_ReverseDistances = true;
				float lastDistance = entries[0].distance;
				for (int l = 1; l < entries.Length; l++)
				{
					if (entries[l].distance < lastDistance)
					{
						lastDistance = entries[l].distance;
						count++;
					}
					else
					{
						entries[l].index = -1;
					}
				}
			}
			m_ImageDistances = new float[count];
			m_ImageIndices = new int[count];
			int source = 0;
			int target = 0;
			// Copies the kept entries in their original order into the two result arrays.
			while (source < entries.Length)
			{
				if (entries[source].index >= 0)
				{
					m_ImageDistances[target] = entries[source].distance;
					m_ImageIndices[target] = entries[source].index;
					target++;
				}
				source++;
			}
		}

		/// <summary>
		/// Selects the recorded file nearest to the current video position. A non-negative time is
		/// converted to a distance through the clip index; a negative time means the given distance
		/// is used as it is.
		/// </summary>
		public void SetViewerPosition(double videoTimeSec, double distance)
		{
			if (!m_IsViewer || m_ImageDistances == null)
			{
				return;
			}
			try
			{
				float videoDistance;
				if (videoTimeSec >= 0.0)
				{
					videoDistance = m_ClipIndexData.VideoTimeToDistance((float)videoTimeSec);
				}
				else
				{
					videoDistance = (float)distance;
				}
				int pos;
				if (m_ReverseDistances)
				{
					pos = Array.BinarySearch(m_ImageDistances, videoDistance, m_ReverseComparer);
				}
				else
				{
					pos = Array.BinarySearch(m_ImageDistances, videoDistance);
				}
				// On a miss, BinarySearch returns the bitwise complement of the insertion point,
				// and Math.Abs(pos) - 1 recovers it; e.g. searching 2.4 in [1, 2, 3] gives -3,
				// which becomes 2.
				if (pos < 0)
				{
					pos = Math.Abs(pos) - 1;
				}
				// Clamps to a valid index, since the insertion point can lie one past the end.
				if (pos <= 0)
				{
					pos = 0;
				}
				if (pos >= m_ImageDistances.Length - 1)
				{
					pos = m_ImageDistances.Length - 1;
				}
				// Steps back when the previous entry is closer: with [1, 2, 3] and 2.4, pos 2
				// (3.0) is 0.6 away but pos 1 (2.0) is 0.4 away, so pos becomes 1. A tie keeps the
				// later entry.
				if (pos > 0 && Math.Abs(videoDistance - m_ImageDistances[pos - 1]) < Math.Abs(videoDistance - m_ImageDistances[pos]))
				{
					pos--;
				}
				if (m_ViewerLogSync)
				{
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.clsGenericCOMPort, "ctlSonar", "SetViewerPosition", "video time: " + videoTimeSec + ", " + TimeSpan.FromSeconds(videoTimeSec) + ", video distance: " + videoDistance.ToString("0.000") + ", pos: " + pos + ", image distance: " + m_ImageDistances[pos].ToString("0.000"));
				}
				// Reloads only when the chosen file changes, so repeated position updates do not
				// redraw or rerun the analysis.
				if (m_ViewerIndex != m_ImageIndices[pos])
				{
					m_ViewerIndex = m_ImageIndices[pos];
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.clsGenericCOMPort, "ctlSonar", "SetViewerPosition", "sync file: " + Path.GetFileNameWithoutExtension(m_ViewerFiles[m_ViewerIndex]));
					ViewFile();
				}
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(clsCore.enmClassTypes.clsGenericCOMPort, "ctlSonar", "SetViewerPosition", "", ex);
			}
		}

		public ctlSonar()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Reads the properties set before Load, creates the live sonar and its bitmap, and in
		/// viewer mode also creates the grey renderer, the analysis object and the chart worker,
		/// then loads the first file.
		/// </summary>
		private void ctlSonar_Load(object sender, EventArgs e)
		{
			m_Sonar = new SonarMarineETH(m_ValvaRiaComm);
			clsConfiguration config = new clsConfiguration(clsCore.RunningAppName);
			if (config.GetBool("SonarViewer", "LogSyncEvents", false))
			{
				m_ViewerLogSync = true;
			}
			m_bmpSonar = new clsBMP(m_Sonar.ImageSize, m_Sonar.ImageSize);
			picSonarData.Image = m_bmpSonar.bitmap;
			btnRecStart.Image = ImageResources.Multimedia_16x16("Record");
			btnRecStart.Text = "";
			btnRecStop.Image = ImageResources.Multimedia_16x16("Stop");
			btnRecStop.Text = "";
			btnViewPreviousFile.Image = ImageResources.Multimedia_16x16("Previous");
			btnViewPreviousFile.Text = "";
			btnViewNextFile.Image = ImageResources.Multimedia_16x16("Next");
			btnViewNextFile.Text = "";
			if (!m_ServiceMode)
			{
				btnSetDataPath.Visible = false;
			}
			m_Sonar.NewDataAvailable += m_Sonar_NewDataAvailable;
			m_Sonar.PaletteRecalc += m_Sonar_PaletteRecalc;
			// The palette is computed before any sweep is drawn.
			m_Sonar.CalculatePalette();
			m_imgOSDOnline = (Bitmap)Resources.ResourceManager.GetObject("pnlicoOnline");
			m_imgOSDOffline = (Bitmap)Resources.ResourceManager.GetObject("pnlicoOffline");
			picConnectionStatus.Image = m_imgOSDOffline;
			if (m_IsViewer)
			{
				m_SonarGrey = new SonarMarineETH(m_ValvaRiaComm);
				m_SonarGrey.PaletteGrey = true;
				m_SonarGrey.DrawScale = false;
				m_SonarGrey.CalculatePalette();
				// m_bmpSonarGrey receives the grey rendering that goes into Process;
				// m_bmpSonarScan holds the analysis result that is shown and saved by Add frame.
				m_bmpSonarScan = new clsBMP(m_SonarGrey.ImageSize, m_SonarGrey.ImageSize);
				picSonarScan.Image = m_bmpSonarScan.bitmap;
				m_bmpSonarGrey = new clsBMP(m_SonarGrey.ImageSize, m_SonarGrey.ImageSize);
				m_imgSonarGrey = m_bmpSonarGrey.bitmap;
				// Loads the assembly by a relative file name and looks up its members by name;
				// GetMethod and GetField return null when a name is absent.
				m_AssemblySonarScan = Assembly.LoadFrom("TORLATIX.SonarScan.dll");
				Type type = m_AssemblySonarScan.GetType("TORLATIX.SonarScan.ValvaRiaSonarScan");
				m_SonarScanAssembly = Activator.CreateInstance(type);
				m_MethodProcess = type.GetMethod("Process");
				m_MethodDrawResult = type.GetMethod("DrawResult");
				m_DebrisAreaPercentage = type.GetField("DebrisAreaPercentage");
				m_dataDebrisChart = new List<PointF>();
				m_progressBox = new dlgProgressBox(this);
				m_bgWorker = new BackgroundWorker();
				m_bgWorker.WorkerReportsProgress = true;
				m_bgWorker.WorkerSupportsCancellation = true;
				m_bgWorker.DoWork += bgWorker_DoWork;
				m_bgWorker.RunWorkerCompleted += bgWorker_Completed;
				m_bgWorker.ProgressChanged += bgWorker_ProgressChanged;
				pnlRecorder.Visible = false;
				pnlViewer.Location = new Point(0, 0);
				pnlViewer.Dock = DockStyle.Fill;
				trkViewer.Width = base.Width - pnlReporting.Width;
				// Fills the file list and shows the first file, which needs m_SonarGrey and the
				// reflection handles created above.
				SetupViewerFiles();
			}
			else
			{
				pnlViewer.Visible = false;
				btnRecStart.Enabled = false;
				btnRecStop.Enabled = false;
				btnPhoto.Enabled = false;
			}
		}

		private void ShutDown()
		{
			m_Sonar.PaletteRecalc -= m_Sonar_PaletteRecalc;
			m_Sonar.NewDataAvailable -= m_Sonar_NewDataAvailable;
			m_Sonar.Disconnect();
		}

		/// <summary>
		/// Viewer mode places two equal squares side by side. If half the width is larger than the
		/// free height, the squares take the height and the spare width is split into three gaps;
		/// e.g. width 877 and height 200 give gap (877 - 400) / 3 = 159, data at 159 and scan at
		/// 518. Otherwise each square is (width - 15) / 2 and centred vertically. Live mode centres
		/// one square sized to the smaller dimension.
		/// </summary>
		private void ctlSonar_Resize(object sender, EventArgs e)
		{
			int width = base.ClientSize.Width;
			int height = base.ClientSize.Height - panel1.Height;
			if (IsViewer)
			{
				int size = width / 2;
				picSonarScan.Visible = true;
				int gap = 5;
				if (size > height)
				{
					gap = (width - 2 * height) / 3;
					picSonarData.Top = 0;
					picSonarData.Height = height;
					picSonarData.Width = height;
					picSonarData.Left = (width - 2 * height) / 3;
					picSonarScan.Top = 0;
					picSonarScan.Height = height;
					picSonarScan.Width = height;
					picSonarScan.Left = picSonarData.Right + gap;
				}
				else
				{
					size = (width - 3 * gap) / 2;
					picSonarData.Left = gap;
					picSonarData.Width = size;
					picSonarData.Height = size;
					picSonarData.Top = (height - size) / 2;
					picSonarScan.Left = picSonarData.Right + gap;
					picSonarScan.Width = size;
					picSonarScan.Height = size;
					picSonarScan.Top = picSonarData.Top;
				}
			}
			else
			{
				picSonarScan.Visible = false;
				pnlReporting.Visible = false;
				if (width > height)
				{
					picSonarData.Top = 0;
					picSonarData.Height = height;
					picSonarData.Width = height;
					picSonarData.Left = (width - height) / 2;
				}
				else
				{
					picSonarData.Left = 0;
					picSonarData.Width = width;
					picSonarData.Height = width;
					picSonarData.Top = (height - width) / 2;
				}
			}
		}

		/// <summary>
		/// Toggles the live connection. Connecting succeeds only when FindSonarUnit and UWUPresent
		/// are both true; otherwise nothing changes. Each connect resets the scan count and starts
		/// with recording off.
		/// </summary>
		private void btnConnect_Click(object sender, EventArgs e)
		{
			if (!m_Connected)
			{
				if (m_Sonar.FindSonarUnit() && m_Sonar.UWUPresent)
				{
					picConnectionStatus.Image = m_imgOSDOnline;
					m_ImageCnt = 0;
					lblImageCnt.Text = "0";
					m_Connected = true;
					btnConnect.Text = "Stop";
					m_Sonar.RecordingMode = false;
					m_Sonar.PrepareSweep();
					m_Sonar.StartStopBackgroundSweep(start: true);
					btnRecStart.Enabled = true;
					btnPhoto.Enabled = true;
				}
			}
			else
			{
				m_Sonar.Disconnect();
				picConnectionStatus.Image = m_imgOSDOffline;
				m_Connected = false;
				lblImageCnt.Text = "----";
				btnConnect.Text = "Start";
				btnRecStart.Enabled = false;
				btnRecStop.Enabled = false;
				btnPhoto.Enabled = false;
			}
		}

		/// <summary>
		/// Allows only one control panel; its second argument is false while a recorded file is
		/// shown.
		/// </summary>
		private void btnShowControlPanel_Click(object sender, EventArgs e)
		{
			foreach (Form openForm in Application.OpenForms)
			{
				if (openForm.GetType() == typeof(dlgSonarControlPanel))
				{
					return;
				}
			}
			dlgSonarControlPanel controlPanel = new dlgSonarControlPanel(m_Sonar, !m_ImageLoaded);
			controlPanel.Show(this);
		}

		private void btnRecStart_Click(object sender, EventArgs e)
		{
			btnRecStart.Enabled = false;
			btnRecStop.Enabled = true;
			m_Sonar.RecordingMode = true;
		}

		private void btnRecStop_Click(object sender, EventArgs e)
		{
			btnRecStart.Enabled = true;
			btnRecStop.Enabled = false;
			m_Sonar.RecordingMode = false;
		}

		private void btnPhoto_Click(object sender, EventArgs e)
		{
			if (this.TakeSnapshot != null)
			{
				this.TakeSnapshot(picSonarData.Image);
			}
		}

		/// <summary>
		/// ViewFile disables this button at index 0, which keeps the index in range; the next
		/// button is handled the same way at the last index.
		/// </summary>
		private void btnViewPreviousFile_Click(object sender, EventArgs e)
		{
			m_ViewerIndex--;
			ViewFile();
		}

		private void btnViewNextFile_Click(object sender, EventArgs e)
		{
			m_ViewerIndex++;
			ViewFile();
		}

		private void trkViewer_Scroll(object sender, EventArgs e)
		{
			m_ViewerIndex = trkViewer.Value;
			ViewFile();
		}

		/// <summary>
		/// The file list is reloaded even when the dialog is cancelled.
		/// </summary>
		private void btnSetDataPath_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.ShowNewFolderButton = true;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				m_DataPath = folderBrowserDialog.SelectedPath;
			}
			if (m_IsViewer)
			{
				SetupViewerFiles();
			}
		}

		/// <summary>
		/// The sonar may raise this event off the UI thread, so the call is re-posted with
		/// BeginInvoke and the original call returns. A null sweep is treated as the end of the
		/// connection: with m_Connected true, btnConnect_Click disconnects. m_ImageLoaded is
		/// cleared because the display now shows live data.
		/// </summary>
		private void m_Sonar_NewDataAvailable(byte[][] scanData, int validScanLines, bool scanIsClockwise)
		{
			if (base.InvokeRequired)
			{
				BeginInvoke(new NewDataAvailableDelegate(m_Sonar_NewDataAvailable), scanData, validScanLines, scanIsClockwise);
				return;
			}
			m_SweepData = scanData;
			m_SweepLines = validScanLines;
			m_ScanIsClockwise = scanIsClockwise;
			m_ImageLoaded = false;
			if (m_SweepData == null)
			{
				btnConnect_Click(null, null);
				m_Sonar.DataProcessed = true;
				return;
			}
			AfterSweep();
			Draw();
			lblImageCnt.Text = (++m_ImageCnt).ToString();
			try
			{
				if (m_Sonar.RecordingMode && m_DataPath != null && Directory.Exists(m_DataPath))
				{
					SonarMarineETH.SonarDataHeader header = default(SonarMarineETH.SonarDataHeader);
					header.Range = m_Range;
					header.ScanIsClockwise = m_ScanIsClockwise;
					header.CentreAngle = m_CentreAngle;
					header.SectorAngle = m_SectorAngle;
					header.RollAngle = m_RollAngle;
					header.PitchAngle = m_PitchAngle;
					header.Distance = m_Distance;
					header.DistanceUnit = (int)m_DistanceUnit;
					header.ScanTimeStamp = m_LastScanTimeStamp;
					header.PaletteThreshold = m_Sonar.PaletteThreshold;
					header.PaletteMaxValue = m_Sonar.PaletteMaxValue;
					header.PaletteColourStep = m_Sonar.PaletteColourStep;
					header.PaletteGrey = m_Sonar.PaletteGrey;
					header.DrawScale = m_Sonar.DrawScale;
					header.BlankingRadius = m_Sonar.BlankingRadius;
					m_RecordedImageCnt++;
					lblRecordedImageCnt.Text = m_RecordedImageCnt.ToString();
					// Builds names such as "0012_1550.scnb" for the 12th recording at distance
					// 15.5 (count padded by "000#", distance times 100 truncated), which is the
					// pattern SetViewerSyncData parses and which sorts in recording order.
					string fileName = Path.Combine(m_DataPath, m_RecordedImageCnt.ToString("000#") + "_" + (int)(m_Distance * 100f) + ".scnb");
					SonarMarineETH.SaveScanDataToFile(fileName, header, m_SweepData);
					if (m_Sonar.LogBackgroundScan)
					{
						clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.clsGenericCOMPort, "ctlSonar", "m_Sonar_NewDataAvailable", "Data saved to file:" + fileName);
					}
				}
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(clsCore.enmClassTypes.clsGenericCOMPort, "ctlSonar", "m_Sonar_NewDataAvailable", "", ex);
			}
			// Set after the sweep has been drawn and saved on the normal path, telling the sonar
			// that this buffer has been handled.
			m_Sonar.DataProcessed = true;
		}

		private void m_Sonar_PaletteRecalc()
		{
			Draw();
		}

		/// <summary>
		/// Copies the sonar's state right after the sweep so the drawing and the saved header
		/// describe the same scan; when not in sector mode the scan is stored as a full circle,
		/// centre 0 and sector 360.
		/// </summary>
		private void AfterSweep()
		{
			m_Range = m_Sonar.Range;
			if (m_Sonar.SectorMode)
			{
				m_CentreAngle = m_Sonar.CentreAngle;
				m_SectorAngle = m_Sonar.SectorAngle;
			}
			else
			{
				m_CentreAngle = 0;
				m_SectorAngle = 360;
			}
			m_RollAngle = (float)m_Sonar.GetSensorData().Roll;
			m_PitchAngle = (float)m_Sonar.GetSensorData().Pitch;
			m_Distance = (float)m_Sonar.Distance;
			m_DistanceUnit = m_Sonar.DistanceUnit;
			m_LastScanTimeStamp = m_Sonar.LastScanTimeStamp;
		}

		/// <summary>
		/// Loads m_ViewerFiles[m_ViewerIndex]; if loading fails, nothing on screen changes. The
		/// header's palette settings are applied to the live sonar so the display matches the
		/// recording. The grey sonar gets the same palette values but keeps its own grey and
		/// no-scale settings.
		/// </summary>
		private void ViewFile()
		{
			SonarMarineETH.SonarDataHeader header;
			if (SonarMarineETH.LoadScanDataFromFile(m_ViewerFiles[m_ViewerIndex], out header, out m_SweepData))
			{
				m_Range = header.Range;
				m_ScanIsClockwise = header.ScanIsClockwise;
				m_CentreAngle = header.CentreAngle;
				m_SectorAngle = header.SectorAngle;
				m_RollAngle = header.RollAngle;
				m_PitchAngle = header.PitchAngle;
				m_Distance = header.Distance;
				m_DistanceUnit = (MeasuringUnits)header.DistanceUnit;
				m_LastScanTimeStamp = header.ScanTimeStamp;
				m_Sonar.PaletteThreshold = header.PaletteThreshold;
				m_Sonar.PaletteMaxValue = header.PaletteMaxValue;
				m_Sonar.PaletteColourStep = header.PaletteColourStep;
				m_Sonar.PaletteGrey = header.PaletteGrey;
				m_Sonar.DrawScale = header.DrawScale;
				m_Sonar.BlankingRadius = header.BlankingRadius;
				m_ImageLoaded = true;
				lblViewingImageNo.Text = (m_ViewerIndex + 1) + "/" + m_ViewerFiles.Length;
				if (m_ViewerIndex == 0)
				{
					btnViewPreviousFile.Enabled = false;
				}
				else
				{
					btnViewPreviousFile.Enabled = true;
				}
				if (m_ViewerIndex == m_ViewerFiles.Length - 1)
				{
					btnViewNextFile.Enabled = false;
				}
				else
				{
					btnViewNextFile.Enabled = true;
				}
				// Setting Value in code does not raise Scroll, so this does not call ViewFile
				// again.
				trkViewer.Value = m_ViewerIndex;
				Draw();
				m_SonarGrey.PaletteThreshold = header.PaletteThreshold;
				m_SonarGrey.PaletteMaxValue = header.PaletteMaxValue;
				m_SonarGrey.PaletteColourStep = header.PaletteColourStep;
				m_SonarGrey.BlankingRadius = header.BlankingRadius;
				DrawSonarScan();
			}
		}

		/// <summary>
		/// Renders the sweep in grey, runs Process on that bitmap with a distance text such as
		/// "15.5m", and shows the bitmap from DrawResult. The Add frame button text reflects
		/// whether a PNG for this file already exists.
		/// </summary>
		private void DrawSonarScan()
		{
			if (m_SweepData != null)
			{
				m_SonarGrey.DisplaySweepDataBMP(m_SweepData, (float)m_Range, m_CentreAngle, m_SectorAngle, m_RollAngle, m_PitchAngle, m_Distance, Utils.MeasuringUnitToStr(m_DistanceUnit), m_imgSonarGrey, m_bmpSonarGrey, 0.9f);
				string distanceUnit = m_Distance + Utils.MeasuringUnitToStr(m_DistanceUnit);
				object[] parameters = new object[2]
				{
					m_bmpSonarGrey.bitmap,
					distanceUnit
				};
				m_MethodProcess.Invoke(m_SonarScanAssembly, parameters);
				m_bmpSonarScan.bitmap = (m_MethodDrawResult.Invoke(m_SonarScanAssembly, null) as Bitmap);
				picSonarScan.Image = m_bmpSonarScan.bitmap;
				picSonarScan.Refresh();
				m_filenameSonarScan = Path.GetFileNameWithoutExtension(m_ViewerFiles[m_ViewerIndex]) + ".png";
				m_filenameSonarScan = Path.Combine(m_SonarScanPicturesPath, m_filenameSonarScan);
				btnAddFrame.Text = (File.Exists(m_filenameSonarScan) ? "Delete frame" : "Add frame");
				btnClearAll.Enabled = Directory.Exists(m_SonarScanFilesPath);
			}
		}

		/// <summary>
		/// Lists every file in DataPath, sorts by name and shows the first one. The reporting
		/// folders are subdirectories, so GetFiles does not include them.
		/// </summary>
		private void SetupViewerFiles()
		{
			if (m_DataPath != null)
			{
				m_ViewerFiles = Directory.GetFiles(m_DataPath);
				if (m_ViewerFiles.Length != 0)
				{
					Array.Sort(m_ViewerFiles);
					m_ViewerIndex = 0;
					if (IsViewer)
					{
						m_SonarScanFilesPath = Path.Combine(m_DataPath, "reporting");
						m_SonarScanPicturesPath = Path.Combine(m_SonarScanFilesPath, "pictures");
						m_SonarScanChartPath = Path.Combine(m_SonarScanFilesPath, "chart");
						btnAddFrame.Enabled = true;
						btnDebrisChart.Enabled = true;
					}
					ViewFile();
					trkViewer.Minimum = 0;
					trkViewer.Maximum = m_ViewerFiles.Length - 1;
				}
			}
			if (m_DataPath == null || m_ViewerFiles.Length == 0)
			{
				btnViewNextFile.Enabled = false;
				btnViewPreviousFile.Enabled = false;
				trkViewer.Enabled = false;
			}
			else
			{
				btnViewNextFile.Enabled = m_ViewerFiles.Length > 1;
				btnViewPreviousFile.Enabled = false;
				trkViewer.Enabled = true;
			}
		}

		/// <summary>
		/// Renders into the PictureBox's image through m_bmpSonar, then forces a repaint.
		/// </summary>
		private void Draw()
		{
			if (m_SweepData != null)
			{
				m_Sonar.DisplaySweepDataBMP(m_SweepData, (float)m_Range, m_CentreAngle, m_SectorAngle, m_RollAngle, m_PitchAngle, m_Distance, Utils.MeasuringUnitToStr(m_DistanceUnit), picSonarData.Image, m_bmpSonar, 0.9f);
				picSonarData.Refresh();
			}
		}

		/// <summary>
		/// Toggles the frame for the current file: an existing PNG is deleted, otherwise the
		/// current analysis result is saved under the file's name.
		/// </summary>
		private void btnAddFrame_Click(object sender, EventArgs e)
		{
			if (!Directory.Exists(m_SonarScanPicturesPath))
			{
				Directory.CreateDirectory(m_SonarScanPicturesPath);
			}
			string fileName = Path.Combine(m_SonarScanPicturesPath, Path.GetFileNameWithoutExtension(m_ViewerFiles[m_ViewerIndex]) + ".png");
			if (File.Exists(fileName))
			{
				File.Delete(fileName);
				btnAddFrame.Text = "Add frame";
				return;
			}
			m_bmpSonarScan.SavePNG(Path.Combine(m_SonarScanPicturesPath, fileName));
			btnAddFrame.Text = "Delete frame";
			btnClearAll.Enabled = true;
		}

		/// <summary>
		/// Deletes the whole reporting folder, with both the saved frames and the cached chart
		/// data.
		/// </summary>
		private void btnClearAll_Click(object sender, EventArgs e)
		{
			if (Directory.Exists(m_SonarScanFilesPath))
			{
				Directory.Delete(m_SonarScanFilesPath, recursive: true);
				btnClearAll.Enabled = false;
				btnAddFrame.Text = "Add frame";
			}
		}

		/// <summary>
		/// If chartData.txt exists, the chart is shown from it without new analysis; otherwise the
		/// worker analyses every file, and the progress box counts files, not percent.
		/// </summary>
		private void btnDebrisChart_Click(object sender, EventArgs e)
		{
			if (!Directory.Exists(m_SonarScanChartPath))
			{
				Directory.CreateDirectory(m_SonarScanChartPath);
			}
			string chartDataFile = Path.Combine(m_SonarScanChartPath, "chartData.txt");
			if (File.Exists(chartDataFile))
			{
				frmDebrisChart.CloseActive();
				frmDebrisChart chart = new frmDebrisChart();
				chart.SetDistanceUnit(Utils.MeasuringUnitToStr(m_DistanceUnit));
				chart.LoadDataFromFile(chartDataFile);
			}
			else
			{
				m_progressBox.Init(m_ViewerFiles.Length);
				m_bgWorker.RunWorkerAsync();
			}
		}

		private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			m_progressBox.SetCurrent(e.ProgressPercentage);
		}

		/// <summary>
		/// Rounds the axes up to multiples of ten: debris max 7.3 times 4 gives 29, then (28 / 10)
		/// * 10 + 10 = 30, which is kept between 20 and 100; distance 47.2 gives 47, then 50. With
		/// no data both maxima become 0, giving 20 and 10. A cancelled run does nothing.
		/// </summary>
		private void bgWorker_Completed(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error == null && !e.Cancelled)
			{
				Tuple<float, float> result = (Tuple<float, float>)e.Result;
				int axisMaxDebris = Convert.ToInt32(Math.Max(0f, result.Item1) * 4f);
				axisMaxDebris = (axisMaxDebris - 1) / 10 * 10 + 10;
				axisMaxDebris = Math.Min(100, axisMaxDebris);
				axisMaxDebris = Math.Max(20, axisMaxDebris);
				int axisMaxDistance = Convert.ToInt32(Math.Max(0f, result.Item2));
				axisMaxDistance = (axisMaxDistance - 1) / 10 * 10 + 10;
				frmDebrisChart.CloseActive();
				frmDebrisChart chart = new frmDebrisChart();
				chart.SetAxisMax(axisMaxDistance, axisMaxDebris);
				string chartDataFile = Path.Combine(m_SonarScanChartPath, "chartData.txt");
				chart.LoadData(m_dataDebrisChart.Select((PointF p) => p.X).ToList(), m_dataDebrisChart.Select((PointF p) => p.Y).ToList(), chartDataFile);
				chart.SaveAsImage(Path.Combine(m_SonarScanChartPath, "debrisData.png"), ImageFormat.Png);
				btnClearAll.Enabled = true;
			}
			else if (e.Error != null)
			{
				clsLogging.WriteException(clsCore.enmClassTypes.clsGenericCOMPort, "ctlSonar", "bgWorker_Completed", "", e.Error);
				MessageBox.Show(this, e.Error.Message, "Debris chart", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Runs on a worker thread, reusing m_SonarGrey, m_bmpSonarGrey and m_SweepData for each
		/// file. A file whose Process returns false or whose percentage does not parse adds no
		/// chart point but still counts toward maxDistance. Progress is reported per file, even
		/// when loading fails.
		/// </summary>
		private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker backgroundWorker = sender as BackgroundWorker;
			float maxDistance = float.MinValue;
			float maxDebris = float.MinValue;
			m_dataDebrisChart.Clear();
			for (int i = 0; i < m_ViewerFiles.Length; i++)
			{
				SonarMarineETH.SonarDataHeader header;
				if (SonarMarineETH.LoadScanDataFromFile(m_ViewerFiles[i], out header, out m_SweepData))
				{
					m_SonarGrey.PaletteThreshold = header.PaletteThreshold;
					m_SonarGrey.PaletteMaxValue = header.PaletteMaxValue;
					m_SonarGrey.PaletteColourStep = header.PaletteColourStep;
					m_SonarGrey.BlankingRadius = header.BlankingRadius;
					m_SonarGrey.DisplaySweepDataBMP(m_SweepData, (float)header.Range, header.CentreAngle, header.SectorAngle, header.RollAngle, header.PitchAngle, header.Distance, Utils.MeasuringUnitToStr((MeasuringUnits)header.DistanceUnit), m_imgSonarGrey, m_bmpSonarGrey, 0.9f);
					string distanceUnit = header.Distance + Utils.MeasuringUnitToStr((MeasuringUnits)header.DistanceUnit);
					object[] parameters = new object[2]
					{
						m_bmpSonarGrey.bitmap,
						distanceUnit
					};
					if ((bool)m_MethodProcess.Invoke(m_SonarScanAssembly, parameters))
					{
						float result = 0f;
						if (float.TryParse(m_DebrisAreaPercentage.GetValue(m_SonarScanAssembly).ToString(), out result))
						{
							maxDebris = Math.Max(maxDebris, result);
							m_dataDebrisChart.Add(new PointF(header.Distance, result));
						}
					}
					maxDistance = Math.Max(maxDistance, header.Distance);
				}
				backgroundWorker.ReportProgress(i + 1);
			}
			e.Result = new Tuple<float, float>(maxDebris, maxDistance);
		}

		/// <summary>
		/// ShutDown removes the event handlers and disconnects the sonar, and it runs only if Load
		/// created m_Sonar.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing && m_Sonar != null)
			{
				ShutDown();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both Control buttons share btnShowControlPanel_Click. The picture positions set here are
		/// replaced by ctlSonar_Resize.
		/// </summary>
		private void InitializeComponent()
		{
			this.picConnectionStatus = new System.Windows.Forms.PictureBox();
			this.picSonarData = new System.Windows.Forms.PictureBox();
			this.btnShowControlPanel = new System.Windows.Forms.Button();
			this.btnConnect = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pnlReporting = new System.Windows.Forms.Panel();
			this.btnClearAll = new System.Windows.Forms.Button();
			this.btnDebrisChart = new System.Windows.Forms.Button();
			this.btnAddFrame = new System.Windows.Forms.Button();
			this.lblReporting = new System.Windows.Forms.Label();
			this.pnlViewer = new System.Windows.Forms.Panel();
			this.trkViewer = new System.Windows.Forms.TrackBar();
			this.label3 = new System.Windows.Forms.Label();
			this.btnShowControlPanelViewer = new System.Windows.Forms.Button();
			this.lblViewingImageNo = new System.Windows.Forms.Label();
			this.btnViewPreviousFile = new System.Windows.Forms.Button();
			this.btnViewNextFile = new System.Windows.Forms.Button();
			this.btnSetDataPath = new System.Windows.Forms.Button();
			this.pnlRecorder = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnPhoto = new System.Windows.Forms.Button();
			this.lblImageCnt = new System.Windows.Forms.Label();
			this.btnRecStop = new System.Windows.Forms.Button();
			this.lblRecordedImageCnt = new System.Windows.Forms.Label();
			this.btnRecStart = new System.Windows.Forms.Button();
			this.picSonarScan = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picConnectionStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSonarData)).BeginInit();
			this.panel1.SuspendLayout();
			this.pnlReporting.SuspendLayout();
			this.pnlViewer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trkViewer)).BeginInit();
			this.pnlRecorder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picSonarScan)).BeginInit();
			this.SuspendLayout();
			// 
			// picConnectionStatus
			// 
			this.picConnectionStatus.Location = new System.Drawing.Point(0, 16);
			this.picConnectionStatus.Name = "picConnectionStatus";
			this.picConnectionStatus.Size = new System.Drawing.Size(24, 24);
			this.picConnectionStatus.TabIndex = 72;
			this.picConnectionStatus.TabStop = false;
			// 
			// picSonarData
			// 
			this.picSonarData.BackColor = System.Drawing.Color.Black;
			this.picSonarData.Location = new System.Drawing.Point(56, 24);
			this.picSonarData.Name = "picSonarData";
			this.picSonarData.Size = new System.Drawing.Size(184, 168);
			this.picSonarData.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picSonarData.TabIndex = 74;
			this.picSonarData.TabStop = false;
			// 
			// btnShowControlPanel
			// 
			this.btnShowControlPanel.Location = new System.Drawing.Point(152, 16);
			this.btnShowControlPanel.Name = "btnShowControlPanel";
			this.btnShowControlPanel.Size = new System.Drawing.Size(56, 24);
			this.btnShowControlPanel.TabIndex = 76;
			this.btnShowControlPanel.Text = "Control";
			this.btnShowControlPanel.UseVisualStyleBackColor = true;
			this.btnShowControlPanel.Click += new System.EventHandler(this.btnShowControlPanel_Click);
			// 
			// btnConnect
			// 
			this.btnConnect.Location = new System.Drawing.Point(88, 16);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(59, 24);
			this.btnConnect.TabIndex = 74;
			this.btnConnect.Text = "Start";
			this.btnConnect.UseVisualStyleBackColor = true;
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.pnlReporting);
			this.panel1.Controls.Add(this.pnlViewer);
			this.panel1.Controls.Add(this.pnlRecorder);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 200);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(877, 64);
			this.panel1.TabIndex = 76;
			// 
			// pnlReporting
			// 
			this.pnlReporting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlReporting.Controls.Add(this.btnClearAll);
			this.pnlReporting.Controls.Add(this.btnDebrisChart);
			this.pnlReporting.Controls.Add(this.btnAddFrame);
			this.pnlReporting.Controls.Add(this.lblReporting);
			this.pnlReporting.Location = new System.Drawing.Point(648, 0);
			this.pnlReporting.Name = "pnlReporting";
			this.pnlReporting.Size = new System.Drawing.Size(229, 64);
			this.pnlReporting.TabIndex = 86;
			// 
			// btnClearAll
			// 
			this.btnClearAll.Enabled = false;
			this.btnClearAll.Location = new System.Drawing.Point(146, 37);
			this.btnClearAll.Name = "btnClearAll";
			this.btnClearAll.Size = new System.Drawing.Size(75, 24);
			this.btnClearAll.TabIndex = 87;
			this.btnClearAll.Text = "Clear all";
			this.btnClearAll.UseVisualStyleBackColor = true;
			this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
			// 
			// btnDebrisChart
			// 
			this.btnDebrisChart.Enabled = false;
			this.btnDebrisChart.Location = new System.Drawing.Point(6, 37);
			this.btnDebrisChart.Name = "btnDebrisChart";
			this.btnDebrisChart.Size = new System.Drawing.Size(75, 24);
			this.btnDebrisChart.TabIndex = 87;
			this.btnDebrisChart.Text = "Debris chart";
			this.btnDebrisChart.UseVisualStyleBackColor = true;
			this.btnDebrisChart.Click += new System.EventHandler(this.btnDebrisChart_Click);
			// 
			// btnAddFrame
			// 
			this.btnAddFrame.Enabled = false;
			this.btnAddFrame.Location = new System.Drawing.Point(146, 8);
			this.btnAddFrame.Name = "btnAddFrame";
			this.btnAddFrame.Size = new System.Drawing.Size(75, 24);
			this.btnAddFrame.TabIndex = 87;
			this.btnAddFrame.Text = "Add frame";
			this.btnAddFrame.UseVisualStyleBackColor = true;
			this.btnAddFrame.Click += new System.EventHandler(this.btnAddFrame_Click);
			// 
			// lblReporting
			// 
			this.lblReporting.AutoSize = true;
			this.lblReporting.Location = new System.Drawing.Point(18, 8);
			this.lblReporting.Name = "lblReporting";
			this.lblReporting.Size = new System.Drawing.Size(48, 13);
			this.lblReporting.TabIndex = 86;
			this.lblReporting.Text = "reporting";
			// 
			// pnlViewer
			// 
			this.pnlViewer.Controls.Add(this.trkViewer);
			this.pnlViewer.Controls.Add(this.label3);
			this.pnlViewer.Controls.Add(this.btnShowControlPanelViewer);
			this.pnlViewer.Controls.Add(this.lblViewingImageNo);
			this.pnlViewer.Controls.Add(this.btnViewPreviousFile);
			this.pnlViewer.Controls.Add(this.btnViewNextFile);
			this.pnlViewer.Controls.Add(this.btnSetDataPath);
			this.pnlViewer.Location = new System.Drawing.Point(408, 0);
			this.pnlViewer.Name = "pnlViewer";
			this.pnlViewer.Size = new System.Drawing.Size(240, 64);
			this.pnlViewer.TabIndex = 86;
			// 
			// trkViewer
			// 
			this.trkViewer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.trkViewer.AutoSize = false;
			this.trkViewer.Location = new System.Drawing.Point(0, 40);
			this.trkViewer.Name = "trkViewer";
			this.trkViewer.Size = new System.Drawing.Size(240, 24);
			this.trkViewer.TabIndex = 87;
			this.trkViewer.Scroll += new System.EventHandler(this.trkViewer_Scroll);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(72, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(43, 13);
			this.label3.TabIndex = 86;
			this.label3.Text = "viewing";
			// 
			// btnShowControlPanelViewer
			// 
			this.btnShowControlPanelViewer.Location = new System.Drawing.Point(128, 16);
			this.btnShowControlPanelViewer.Name = "btnShowControlPanelViewer";
			this.btnShowControlPanelViewer.Size = new System.Drawing.Size(56, 24);
			this.btnShowControlPanelViewer.TabIndex = 85;
			this.btnShowControlPanelViewer.Text = "Control";
			this.btnShowControlPanelViewer.UseVisualStyleBackColor = true;
			this.btnShowControlPanelViewer.Click += new System.EventHandler(this.btnShowControlPanel_Click);
			// 
			// lblViewingImageNo
			// 
			this.lblViewingImageNo.AutoSize = true;
			this.lblViewingImageNo.Location = new System.Drawing.Point(80, 24);
			this.lblViewingImageNo.Name = "lblViewingImageNo";
			this.lblViewingImageNo.Size = new System.Drawing.Size(19, 13);
			this.lblViewingImageNo.TabIndex = 84;
			this.lblViewingImageNo.Text = "----";
			// 
			// btnViewPreviousFile
			// 
			this.btnViewPreviousFile.Location = new System.Drawing.Point(8, 16);
			this.btnViewPreviousFile.Name = "btnViewPreviousFile";
			this.btnViewPreviousFile.Size = new System.Drawing.Size(24, 24);
			this.btnViewPreviousFile.TabIndex = 81;
			this.btnViewPreviousFile.Text = "<";
			this.btnViewPreviousFile.UseVisualStyleBackColor = true;
			this.btnViewPreviousFile.Click += new System.EventHandler(this.btnViewPreviousFile_Click);
			// 
			// btnViewNextFile
			// 
			this.btnViewNextFile.Location = new System.Drawing.Point(40, 16);
			this.btnViewNextFile.Name = "btnViewNextFile";
			this.btnViewNextFile.Size = new System.Drawing.Size(24, 24);
			this.btnViewNextFile.TabIndex = 82;
			this.btnViewNextFile.Text = ">";
			this.btnViewNextFile.UseVisualStyleBackColor = true;
			this.btnViewNextFile.Click += new System.EventHandler(this.btnViewNextFile_Click);
			// 
			// btnSetDataPath
			// 
			this.btnSetDataPath.Location = new System.Drawing.Point(200, 16);
			this.btnSetDataPath.Name = "btnSetDataPath";
			this.btnSetDataPath.Size = new System.Drawing.Size(24, 24);
			this.btnSetDataPath.TabIndex = 83;
			this.btnSetDataPath.Text = "P";
			this.btnSetDataPath.UseVisualStyleBackColor = true;
			this.btnSetDataPath.Click += new System.EventHandler(this.btnSetDataPath_Click);
			// 
			// pnlRecorder
			// 
			this.pnlRecorder.Controls.Add(this.label2);
			this.pnlRecorder.Controls.Add(this.label1);
			this.pnlRecorder.Controls.Add(this.btnShowControlPanel);
			this.pnlRecorder.Controls.Add(this.btnPhoto);
			this.pnlRecorder.Controls.Add(this.lblImageCnt);
			this.pnlRecorder.Controls.Add(this.btnRecStop);
			this.pnlRecorder.Controls.Add(this.picConnectionStatus);
			this.pnlRecorder.Controls.Add(this.lblRecordedImageCnt);
			this.pnlRecorder.Controls.Add(this.btnRecStart);
			this.pnlRecorder.Controls.Add(this.btnConnect);
			this.pnlRecorder.Location = new System.Drawing.Point(0, 0);
			this.pnlRecorder.Name = "pnlRecorder";
			this.pnlRecorder.Size = new System.Drawing.Size(384, 40);
			this.pnlRecorder.TabIndex = 85;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(272, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(49, 13);
			this.label2.TabIndex = 86;
			this.label2.Text = "recorded";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(32, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 13);
			this.label1.TabIndex = 85;
			this.label1.Text = "scanned";
			// 
			// btnPhoto
			// 
			this.btnPhoto.Location = new System.Drawing.Point(328, 16);
			this.btnPhoto.Name = "btnPhoto";
			this.btnPhoto.Size = new System.Drawing.Size(56, 24);
			this.btnPhoto.TabIndex = 84;
			this.btnPhoto.Text = "Photo";
			this.btnPhoto.UseVisualStyleBackColor = true;
			this.btnPhoto.Click += new System.EventHandler(this.btnPhoto_Click);
			// 
			// lblImageCnt
			// 
			this.lblImageCnt.AutoSize = true;
			this.lblImageCnt.Location = new System.Drawing.Point(40, 24);
			this.lblImageCnt.Name = "lblImageCnt";
			this.lblImageCnt.Size = new System.Drawing.Size(19, 13);
			this.lblImageCnt.TabIndex = 77;
			this.lblImageCnt.Text = "----";
			// 
			// btnRecStop
			// 
			this.btnRecStop.Location = new System.Drawing.Point(240, 16);
			this.btnRecStop.Name = "btnRecStop";
			this.btnRecStop.Size = new System.Drawing.Size(24, 24);
			this.btnRecStop.TabIndex = 79;
			this.btnRecStop.Text = "S";
			this.btnRecStop.UseVisualStyleBackColor = true;
			this.btnRecStop.Click += new System.EventHandler(this.btnRecStop_Click);
			// 
			// lblRecordedImageCnt
			// 
			this.lblRecordedImageCnt.AutoSize = true;
			this.lblRecordedImageCnt.Location = new System.Drawing.Point(280, 24);
			this.lblRecordedImageCnt.Name = "lblRecordedImageCnt";
			this.lblRecordedImageCnt.Size = new System.Drawing.Size(19, 13);
			this.lblRecordedImageCnt.TabIndex = 80;
			this.lblRecordedImageCnt.Text = "----";
			// 
			// btnRecStart
			// 
			this.btnRecStart.Location = new System.Drawing.Point(216, 16);
			this.btnRecStart.Name = "btnRecStart";
			this.btnRecStart.Size = new System.Drawing.Size(24, 24);
			this.btnRecStart.TabIndex = 78;
			this.btnRecStart.Text = "R";
			this.btnRecStart.UseVisualStyleBackColor = true;
			this.btnRecStart.Click += new System.EventHandler(this.btnRecStart_Click);
			// 
			// picSonarScan
			// 
			this.picSonarScan.BackColor = System.Drawing.Color.Black;
			this.picSonarScan.Location = new System.Drawing.Point(669, 24);
			this.picSonarScan.Name = "picSonarScan";
			this.picSonarScan.Size = new System.Drawing.Size(184, 168);
			this.picSonarScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picSonarScan.TabIndex = 77;
			this.picSonarScan.TabStop = false;
			// 
			// ctlSonar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.picSonarScan);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.picSonarData);
			this.Name = "ctlSonar";
			this.Size = new System.Drawing.Size(877, 264);
			this.Load += new System.EventHandler(this.ctlSonar_Load);
			this.Resize += new System.EventHandler(this.ctlSonar_Resize);
			((System.ComponentModel.ISupportInitialize)(this.picConnectionStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSonarData)).EndInit();
			this.panel1.ResumeLayout(false);
			this.pnlReporting.ResumeLayout(false);
			this.pnlReporting.PerformLayout();
			this.pnlViewer.ResumeLayout(false);
			this.pnlViewer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trkViewer)).EndInit();
			this.pnlRecorder.ResumeLayout(false);
			this.pnlRecorder.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picSonarScan)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
