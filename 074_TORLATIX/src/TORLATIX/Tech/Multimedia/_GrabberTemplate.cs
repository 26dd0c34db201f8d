/*
 * Implements the IVideoGrabber and IBasicVideoGrabber contract without opening any capture device.
 * Its state is a set of boolean flags that Init, StartDevice, StartRecord, PauseRecord,
 * ResumeRecord, StopRecord, StopDevice and Close set and clear, and State packs into
 * enmGrabberStates. The calls must come in order: Init before StartDevice or StopDevice,
 * StartDevice before StartRecord, and StartRecord before pausing, resuming or stopping. Recording
 * time is accumulated from Environment.TickCount, and file size is read from the recording file on
 * disk. GrabPicture takes a frame from GetFrame, saves it as a bitmap and, for JPEG, converts it
 * with clsBMP. Most feature properties return fixed values and ignore what they are set to.
 */
#pragma warning disable CS0067

using System; 
using System.Collections.Concurrent;
using System.Collections.Generic; 
using System.Drawing; 
using System.Drawing.Imaging; 
using System.Windows.Forms; 
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading; 
using ValvaRia.VideoInterfaces; 
using ValvaRia.VideoOverlay; 
using TORLATIX.Core;
using System.Timers;
using LibVLCSharp.Shared;


namespace TORLATIX.Tech.Multimedia
{
	public class _GrabberTemplate : IVideoGrabber, IBasicVideoGrabber
	{
		// this is a template for DIY video code

		private const String CLASS_NAME = "_GrabberTemplate";
		private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.clsTMGeneral;
		/// <summary>
		/// Fully qualified because both System.Threading and System.Timers are imported and each
		/// defines a Timer type; the interval is 100 ms.
		/// </summary>
		private System.Timers.Timer m_BackgroundTimer = new System.Timers.Timer(100);

		/// <summary>
		/// Guards m_bLiveVideo between RepaintVideo and StopLiveVideo, so a repaint's check and a
		/// stop cannot interleave; StartDevice, StopDevice and Close write the flag without taking
		/// it.
		/// </summary>
		private readonly object m_Locker = new object();
		/// <summary>
		/// Serialises the osdObject* calls and the overlay prepare and clear steps against each
		/// other.
		/// </summary>
		private readonly object m_osdLocker = new object();
		/// <summary>
		/// Multiplier set through AspectRatio and returned by its getter; 1.0 leaves the native 4:3
		/// ratio unchanged.
		/// </summary>
		private double m_dOverriteAspectRatio = 1.0f;
		/// <summary>
		/// Effective ratio, the native 4/3 times the override; it starts at 4/3 because the
		/// override starts at 1.0.
		/// </summary>
		private double m_dTrueAspectRatio = m_dNativeAspectRatio;

		/// <summary>
		/// Short aliases for the logging levels passed to clsLogging on every message this class
		/// writes.
		/// </summary>
		private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Detail;
		private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.Warning;
		private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.Error;
		private const clsLogging.enmMsgTypes MSG_DEBUG = clsLogging.enmMsgTypes.Debug;
		private const clsLogging.enmMsgTypes MSG_INSTANCE = clsLogging.enmMsgTypes.Instance;

		/// <summary>
		/// Reports whether the grabber can run. The try body returns success directly; a
		/// DllNotFoundException is logged as a warning and mapped to failHardwareNotDetected, and
		/// any other exception is logged and mapped to failUnknown.
		/// </summary>
		public static enmRetCodes CheckHardware()
		{
			try
			{
				// all ok, no hardware present
				return enmRetCodes.success;
			}
			catch (DllNotFoundException ex)
			{
				clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "");
				// hardware not found
				return enmRetCodes.failHardwareNotDetected;
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "", ex);
				// hardware not found
				return enmRetCodes.failUnknown;
			}
		}


		IntPtr m_HWndVideo;		         // handle for video window
		int m_CodecQuality;
		Size m_szDisplay;
		Size m_szImage;
		bool m_bDeviceValid;		    // device is present
		/// <summary>
		/// Static, so it is shared by every instance: initializing or closing one grabber changes
		/// what every other instance sees in Init, StartDevice, StopDevice and State.
		/// </summary>
		static bool m_bInitialized;		// already initialized
		bool m_bDeviceOpened;			// true if device is opened
		const double m_dNativeAspectRatio = (double)4 / 3; // 1.333333
		bool m_bLiveVideo;				// true if grabber is in LiveVideo mode
		bool m_bRecording;				// true if grabber is recording AVI file
		bool m_bRecordingPaused;		// true if grabber is paused
		FileInfo m_CaptureFileInfo;		// file info about recorded file
		/// <summary>
		/// Recording time accumulated so far; RecordingTime adds each unpaused interval to it.
		/// </summary>
		TimeSpan m_RecordingTime = new TimeSpan(0);	// Timespan of recording
		/// <summary>
		/// Tick count at the last RecordingTime read; the next read adds the time since this mark.
		/// </summary>
		int m_LastRecordingTimeQuery = Environment.TickCount;
		string m_InputChannel = "Composite";
		string m_AudioInputChannel = "----";
		enmVideoCodecs m_AllowedCodecs = enmVideoCodecs.vcodAll;

		private bool m_logging;

		// string for RecordingFileExtension
		private string m_recordingFileExtension = RECORDING_FILE_EXTENSION;

		// const for recording file extension if nothing is set
		private const string RECORDING_FILE_EXTENSION = ".mp4";


		/// <summary>
		/// Static counter; each constructor increments it and copies the new value, so instances
		/// are numbered 1, 2, 3 in creation order for the log messages.
		/// </summary>
		static int _m_instances = 0; // counter of instances
		int _m_instance; // unique number of this instance

		/// <summary>
		/// Always reports true; assignments are ignored.
		/// </summary>
		public bool AutoStopDevice
		{
			set { }
			get { return true; }
		}

		public IntPtr HWndVideo
		{
			get { return this.m_HWndVideo; }
		}

		public enmVideoLicenses EnabledLicenses
		{
			set { }
		}

		/// <summary>
		/// Numbers the instance and logs its creation at the Instance level.
		/// </summary>
		public _GrabberTemplate()
		{
			_m_instances++;
			_m_instance = _m_instances;
			clsLogging.WriteForcedMsg(MSG_INSTANCE, CLASS_TYPE, CLASS_NAME, CLASS_NAME, "creating instance: " + _m_instance.ToString());
		}


		/// <summary>
		/// Calls CheckHardware but does not look at its result. If any grabber is already
		/// initialized, it first calls this instance's Close, which resets every state flag. It
		/// then marks the shared flag initialized and returns success. If an exception occurs, the
		/// exception is logged, Close resets the flags and failUnknown is returned.
		/// </summary>
		public enmRetCodes Init(IntPtr hwnd)
		{
			CheckHardware();

			try
			{
				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "instance = " + _m_instance.ToString());
				if (m_bInitialized)
				{
					// if already initialized close device first
					clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "already initialized, closing first");
					this.Close();
				}

				clsConfiguration cfg = new clsConfiguration("RecorderSettings");

				m_bInitialized = true;
				return enmRetCodes.success;
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "", ex);
				Close();
				return enmRetCodes.failUnknown;
			}
		}


		/// <summary>
		/// Clears all state flags, including the shared initialized flag, so State afterwards
		/// reports no bits and StartDevice fails until Init runs again. The recording file info is
		/// not released here.
		/// </summary>
		public void Close()
		{
			try
			{
				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "instance = " + _m_instance.ToString());
				m_bRecording = false;
				m_bRecordingPaused = false;
				m_bLiveVideo = false;
				m_bDeviceOpened = false;
				m_bInitialized = false;
				m_bDeviceValid = false;
				return;
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "", ex);
				return;
			}
		}


		/// <summary>
		/// Assigning any value marks the device valid, which sets gsDeviceValid in State; reading
		/// returns the class name, not the assigned value.
		/// </summary>
		public string DeviceName
		{
			set { m_bDeviceValid = true; }
			get { return CLASS_NAME; }
		}

		/// <summary>
		/// Requires Init to have run, otherwise returns failNotInitialized. It then marks the
		/// device opened and live video on, which StartRecord needs, and requests a repaint.
		/// </summary>
		public enmRetCodes StartDevice()
		{
			try
			{
				if (!m_bInitialized)
				{
					clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Error: not initialized");
					return enmRetCodes.failNotInitialized;
				}

				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "instance = " + _m_instance.ToString());
				m_bDeviceOpened = true;
				m_bLiveVideo = true;
				this.Repaint();
				return enmRetCodes.success;
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "", ex);
				return enmRetCodes.failUnknown;
			}
		}

		/// <summary>
		/// Requires Init. It clears the opened, live, recording and paused flags in one step, so
		/// any recording ends without StopRecord's logging and without releasing the capture file
		/// info.
		/// </summary>
		public enmRetCodes StopDevice()
		{
			try
			{
				if (!m_bInitialized)
				{
					clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Error: not initialized");
					return enmRetCodes.failNotInitialized;
				}

				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "instance = " + _m_instance.ToString());
				m_bDeviceOpened = false;
				m_bLiveVideo = false;
				m_bRecording = false;
				m_bRecordingPaused = false;
				return enmRetCodes.success;
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "", ex);
				return enmRetCodes.failUnknown;
			}
		}



		/// <summary>
		/// Performs its check under m_Locker and returns at once when live video is off.
		/// </summary>
		private void RepaintVideo(bool internalCall)
		{
			// internalCall == false: repaint for external query
			// internalCall == true: repaint for update

			// exit here if video stopped
			lock (m_Locker)
			{
				if (!m_bLiveVideo) return;
			}

		}


		/// <summary>
		/// Clears the live flag under the same lock RepaintVideo uses; it returns success whether
		/// or not live video was running.
		/// </summary>
		public enmRetCodes StopLiveVideo()
		{
			lock (m_Locker)
			{
				if (m_bLiveVideo)
				{
					m_bLiveVideo = false;
				}
			}
			return enmRetCodes.success;
		}

		public void Repaint()
		{
			this.RepaintVideo(false);
		}

		/// <summary>
		/// The setter stores the multiplier and derives the true ratio from it. For example,
		/// setting 1.5 gives 4/3 × 1.5 = 2.0, after which it repaints. The getter returns the
		/// multiplier (1.5), not the derived ratio.
		/// </summary>
		public double AspectRatio
		{
			set
			{
				m_dOverriteAspectRatio = value;
				m_dTrueAspectRatio = m_dNativeAspectRatio * m_dOverriteAspectRatio;
				this.Repaint();
				return;
			}
			get
			{
				return m_dOverriteAspectRatio;
			}
		}

		public double DisplayAspectRatio
		{
			get
			{
				return 1.0f;
			}
		}

		public bool LiveVideoDeinterlaceAvailable
		{
			get
			{
				return false;
			}
		}

		public bool LiveVideoDeinterlace
		{
			set
			{
				return;
			}
			get
			{
				return false;
			}
		}

		public int LiveVideoDeinterlaceMethod
		{
			set
			{
				return;
			}
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Brightness, contrast and saturation span 0 to 255, and gamma spans -50 to 50. Any other
		/// parameter, hue included, falls through to a range of 0 to 0.
		/// </summary>
		public void ColorCorrectionGetRange(enmColorCorrections param, out int min, out int max)
		{
			switch (param)
			{
				case enmColorCorrections.ccBrightness: min = 0; max = 255; return;
				case enmColorCorrections.ccContrast: min = 0; max = 255; return;
				case enmColorCorrections.ccSaturation: min = 0; max = 255; return;
				case enmColorCorrections.ccGammaCorrection: min = -50; max = 50; return;
			}
			min = 0;
			max = 0;
			return;
		}

		/// <summary>
		/// Returns a flag set without ccHue, although SetValue and GetValue accept hue.
		/// </summary>
		public enmColorCorrections ColorCorrectionSupport()
		{
			return enmColorCorrections.ccBrightness | enmColorCorrections.ccContrast | enmColorCorrections.ccSaturation | enmColorCorrections.ccGammaCorrection;
		}

		public void ColorCorrectionSetValue(enmColorCorrections param, int value)
		{
			switch (param)
			{
				case enmColorCorrections.ccBrightness: return;
				case enmColorCorrections.ccContrast: return;
				case enmColorCorrections.ccHue: return;
				case enmColorCorrections.ccSaturation: return;
			}
		}

		public int ColorCorrectionGetValue(enmColorCorrections param)
		{
			switch (param)
			{
				case enmColorCorrections.ccBrightness: return 0;
				case enmColorCorrections.ccContrast: return 0;
				case enmColorCorrections.ccHue: return 0;
				case enmColorCorrections.ccSaturation: return 0;
				case enmColorCorrections.ccGammaCorrection: return 0;
			}

			return 0;
		}

		/// <summary>
		/// 128 is the midpoint of the 0 to 255 range reported for brightness, contrast and
		/// saturation; gamma defaults to 0, the middle of its -50 to 50 range, and any other
		/// parameter to 0.
		/// </summary>
		public int ColorCorrectionGetDefault(enmColorCorrections param)
		{
			switch (param)
			{
				case enmColorCorrections.ccBrightness: return 128;
				case enmColorCorrections.ccContrast: return 128;
				case enmColorCorrections.ccSaturation: return 128;
				case enmColorCorrections.ccGammaCorrection: return 0;
			}

			return 0;
		}

		public bool AudioLevelFeaturesAvailable
		{
			get
			{
				return false;
			}
		}

		public bool AudioDevicePresent
		{
			get
			{
				return false;
			}
		}

		public bool AudioSampleGrabberEnabled
		{
			set
			{
				return;
			}
			get
			{
				return false;
			}
		}

		public double AudioInputLevel
		{
			set
			{
				return;
			}
			get
			{
				return 0;
			}
		}

		public void AudioGetRecLevels(out int peekL, out int peekR, out int avgL, out int avgR)
		{
			peekL = 0;
			peekR = 0;
			avgL = 0;
			avgR = 0;
			return;
		}

		/// <summary>
		/// The first entry "----" matches the initial value of m_AudioInputChannel.
		/// </summary>
		public String[] GetAudioInputChannelNames()
		{
			return new String[] { "----", "Mic", "Line" };
		}

		/// <summary>
		/// Stores any string, whether or not it appears in GetAudioInputChannelNames.
		/// </summary>
		public string AudioInputChannel
		{
			set
			{
				this.m_AudioInputChannel = value;
				return;
			}
			get
			{
				return this.m_AudioInputChannel;
			}
		}

		/// <summary>
		/// Only allowed while the device is open and no recording is running. Filename is passed by
		/// ref so the caller receives the final path. The configured extension is appended when the
		/// name has none or a different one; the comparison is case-sensitive. With ".mp4", "clip"
		/// becomes "clip.mp4", "clip.avi" becomes "clip.avi.mp4" and "clip.MP4" becomes
		/// "clip.MP4.mp4". An existing file at that path is deleted, and the time counters restart
		/// from zero.
		/// </summary>
		public enmRetCodes StartRecord(ref string Filename)
		{
			try
			{
				if (m_bRecording || !m_bDeviceOpened)
				{
					clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Function not allowed");
					return enmRetCodes.failNotValidInFunction;
				}

				// Prüfe erst, ob die Datei eine Endung hat
				if (!Path.HasExtension(Filename))
				{
					// Keine Endung vorhanden: Füge die gewünschte Endung hinzu
					Filename = Filename + m_recordingFileExtension;
				}
				else
				{
					// Endung ist vorhanden: Prüfe, ob sie auch korrekt ist
					if (Path.GetExtension(Filename) != m_recordingFileExtension)
					{
						// Alternativ: Endung hinzufügen (behält die vorhandene Endung)
						Filename = Filename + m_recordingFileExtension;
					}
				}
				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "File: " + Filename);

				if (File.Exists(Filename))
				{
					File.Delete(Filename);
				}

				this.m_CaptureFileInfo = new FileInfo(Filename);
				this.m_RecordingTime = TimeSpan.FromTicks(0);
				this.m_LastRecordingTimeQuery = Environment.TickCount;
				this.m_bRecording = true;
				return enmRetCodes.success;
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "", ex);
				return enmRetCodes.failUnknown;
			}
		}

		/// <summary>
		/// Requires an active, unpaused recording.
		/// </summary>
		public enmRetCodes PauseRecord()
		{
			try
			{
				if (!m_bRecording || m_bRecordingPaused)
				{
					clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Function not allowed");
					return enmRetCodes.failNotValidInFunction;
				}

				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "");
				// before pause update RecordingTime
				TimeSpan ts = this.RecordingTime;

				this.m_bRecordingPaused = true;
				return enmRetCodes.success;
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "", ex);
				return enmRetCodes.failUnknown;
			}
		}

		/// <summary>
		/// Only the paused flag is checked; it is set only by PauseRecord during a recording, and
		/// StopRecord, StopDevice and Close clear it.
		/// </summary>
		public enmRetCodes ResumeRecord()
		{
			try
			{
				if (!m_bRecordingPaused)
				{
					clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Function not allowed");
					return enmRetCodes.failNotValidInFunction;
				}

				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "");
				// While still paused, this read only moves the reference tick to now, so the
				// paused span is skipped; it must come before the flag is cleared, or the whole
				// pause would be counted.
				TimeSpan ts = this.RecordingTime;
				this.m_bRecordingPaused = false;
				return enmRetCodes.success;
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "", ex);
				return enmRetCodes.failUnknown;
			}
		}


		/// <summary>
		/// Logs the final duration and size before dropping the file info, because
		/// RecordingFileSize reports 0 once it is null.
		/// </summary>
		public enmRetCodes StopRecord()
		{
			try
			{
				if (!m_bRecording)
				{
					clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Function not allowed");
					return enmRetCodes.failNotValidInFunction;
				}

				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, RecordingTime.ToString() + ", " + RecordingFileSize.ToString() + "mb");
				if (m_CaptureFileInfo != null)
				{
					m_CaptureFileInfo = null;
				}
				m_bRecording = false;
				m_bRecordingPaused = false;
				return enmRetCodes.success;
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "", ex);
				return enmRetCodes.failUnknown;
			}
		}

		/// <summary>
		/// Reading this property changes state. While recording and not paused, each read adds the
		/// milliseconds since the last read and moves the mark to now: started at tick 1000 and
		/// read at 4000 gives 3 s. While paused, a read only moves the mark. Outside a recording,
		/// it returns the last total without changes.
		/// </summary>
		public TimeSpan RecordingTime
		{
			get
			{
				if (this.m_bRecording)
				{
					if (this.m_bRecordingPaused)
					{
						this.m_LastRecordingTimeQuery = Environment.TickCount;
					}
					else
					{
						int nowMSec = Environment.TickCount;
						this.m_RecordingTime = this.m_RecordingTime.Add(TimeSpan.FromMilliseconds((double)(nowMSec - this.m_LastRecordingTimeQuery)));
						this.m_LastRecordingTimeQuery = nowMSec;
					}
				}

				return this.m_RecordingTime;
			}
		}

		/// <summary>
		/// Refresh is needed because FileInfo caches Length and Exists from its first read. Bytes
		/// are divided by 1048576: a file of 5,242,880 bytes reports 5.0. A missing file or no
		/// active file info reports 0.
		/// </summary>
		public double RecordingFileSize
		{
			get
			{
				if (this.m_CaptureFileInfo != null)
				{
					this.m_CaptureFileInfo.Refresh();
					if (!this.m_CaptureFileInfo.Exists)
					{
						return 0;
					}
					return (double)(this.m_CaptureFileInfo.Length / 1048576.0);
				}
				return 0;
			}
		}

		public bool RecordingFileSizeAvailable
		{
			get
			{
				return true;
			}
		}

		public string RecordingFileExtension
		{
			get { return this.m_recordingFileExtension; }
			set { this.m_recordingFileExtension = value; }
		}

		public List<KeyValuePair<string, string>> GetEncoderProperties()
		{
			// provides a list that is shown after getting the file name to define Bitrate and Quality for the encoder.
			// if null is returned a default form will be used, containing a checkbox accepting the local Bitrate and Quality settings, a combobox for Quality settings and a trackbar for Bitrate
			return null;
		}


		/// <summary>
		/// Flag set of the formats GrabPicture can produce.
		/// </summary>
		public enmPictureTypes GetPictureTypes()
		{
			#region Code...

			return enmPictureTypes.pctJPEG | enmPictureTypes.pctBMP;

			#endregion
		}

		/// <summary>
		/// Grabs a frame into a file and returns the final path through the ref Filename, with its
		/// extension. The result is failGrabImage when no frame is available and failUnknown on any
		/// exception.
		/// </summary>
		public enmRetCodes GrabPicture(ref string Filename, enmPictureTypes PictureType, int Quality)
		{
			clsLogging.WriteForcedMsg(MSG_DEBUG, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "file=" + Filename);

			try
			{
				string newExtension;
				// The requested type chooses the extension; any type other than BMP is written as
				// JPEG.
				switch (PictureType)
				{
					case enmPictureTypes.pctBMP:
						newExtension = ".bmp";
						break;
					case enmPictureTypes.pctJPEG:
						newExtension = ".jpg";
						break;
					default:
						newExtension = ".jpg";
						break;
				}
				// A literal ".bmp" or ".jpg" ending wins over PictureType and is cut off (both are
				// 4 characters), so "shot.bmp" with JPEG requested still gives "shot.bmp". Other
				// endings are kept: "shot.png" gives "shot.png.jpg", and the case-sensitive match
				// sends "shot.JPG" to "shot.JPG.jpg".
				if (Path.HasExtension(Filename))
				{
					switch (Path.GetExtension(Filename))
					{
						case ".bmp":
							Filename = Filename.Remove(Filename.Length - 4);
							newExtension = ".bmp";
							PictureType = enmPictureTypes.pctBMP;
							break;
						case ".jpg":
							Filename = Filename.Remove(Filename.Length - 4);
							newExtension = ".jpg";
							PictureType = enmPictureTypes.pctJPEG;
							break;
						default:
							break;
					}
				}

				// Clamps quality to the range 25 to 100: 10 becomes 25 and 150 becomes 100.
				if (Quality < 25)
				{
					Quality = 25;
				}
				else if (Quality > 100)
				{
					Quality = 100;
				}

				// always save first as bitmap
				if (File.Exists(Filename + ".bmp"))
				{
					File.Delete(Filename + ".bmp");
				}

				// The using declaration disposes the bitmap when this inner block ends, before the
				// conversion below opens the saved file. Frame failures are logged here and
				// returned as failUnknown.
				try
				{
					using Bitmap bitmap = GetFrame();

					if (bitmap == null)
					{
						// error getting frame
						return enmRetCodes.failGrabImage;
					}

					bitmap.Save(Filename + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
				}
				catch (Exception ex)
				{
					clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "", ex);
					return enmRetCodes.failUnknown;
				}

				// For JPEG, the temporary bitmap is converted with the clamped quality and then
				// deleted. For BMP, the temporary file is the result.
				if (PictureType != enmPictureTypes.pctBMP)
				{
					if (File.Exists(Filename + newExtension))
					{
						File.Delete(Filename + newExtension);
					}
					clsBMP convertedBMP = new clsBMP(Filename + ".bmp");
					convertedBMP.SaveJPG(Filename + newExtension, Quality);
					convertedBMP.Dispose();
					File.Delete(Filename + ".bmp");
				}

				Filename = Filename + newExtension;
				return enmRetCodes.success;
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "", ex);
				return enmRetCodes.failUnknown;
			}
		}

		public int MinFrameIntervall
		{
			get
			{
				return 200;
			}
		}

		/// <summary>
		/// Times the frame acquisition and logs the elapsed milliseconds at debug level; a null
		/// return makes GrabPicture report failGrabImage.
		/// </summary>
		public Bitmap GetFrame()
		{
			Stopwatch sw = new Stopwatch();
			sw.Start();

			sw.Stop();
			clsLogging.WriteForcedMsg(MSG_DEBUG, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "elapsed time = " + sw.ElapsedMilliseconds.ToString());
			return null;
		}

		public string[] GetCodecs()
		{
			return new string[] { "H.264" };
		}

		public string Codec
		{
			get
			{
				return "H264";
			}
			set { }
		}

		public string[] GetCodecQualities()
		{
			return new string[] { "low", "medium", "high", "very high" };
		}

		/// <summary>
		/// The value is an index into GetCodecQualities and is mapped to a bitrate. 0 gives 800, 1
		/// gives 1250, 2 gives 2500 and 3 gives 4500, all inside the 100 to 20000 range from
		/// GetBitrateRange. Any other index, for example 7 or -1, is stored as 2 with 2500.
		/// </summary>
		public int CodecQuality
		{
			set
			{
				clsLogging.WriteForcedMsg(MSG_DEBUG, CLASS_TYPE, CLASS_NAME, "set CodecQuality", value.ToString());
				this.m_CodecQuality = value;
				switch (value)
				{
					case 0:
						this.Bitrate = 800;
						break;
					case 1:
						this.Bitrate = 1250;
						break;
					case 2:
						this.Bitrate = 2500;
						break;
					case 3:
						this.Bitrate = 4500;
						break;
					default:
						this.m_CodecQuality = 2;
						this.Bitrate = 2500;
						break;
				}
			}
			get
			{
				return this.m_CodecQuality;
			}
		}

		public bool CodecQualityAvailable
		{
			get
			{
				return true;
			}
		}

		public enmVideoCodecs AllowedCodecs
		{
			set
			{
				this.m_AllowedCodecs = value;
			}
			get
			{
				return this.m_AllowedCodecs;
			}
		}

		public void CodecConfigDlg()
		{
			return;
		}

		public bool CodecConfigDlgAvailable
		{
			get
			{
				return false;
			}
		}

		public String[] GetVideoNorms()
		{
			return new String[] { "NTSC", "PAL" };
		}

		public string VideoNorm
		{
			set
			{
				return;
			}
			get
			{
				return "";
			}
		}

		public String[] GetInputChannelNames()
		{
			return new String[] { "Composite" };
		}

		public string InputChannel
		{
			set
			{
				this.m_InputChannel = value;
				return;
			}
			get
			{
				return this.m_InputChannel;
			}
		}

		public String[] GetVideoFormats()
		{
			return new String[] { };
		}

		public string VideoFormat
		{
			set
			{
				return;
			}
			get
			{
				return "";
			}
		}

		public int Bitrate
		{
			set
			{
				return;
			}
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Reports the fixed bitrate bounds 100 and 20000, although BitrateAvailable returns false.
		/// </summary>
		public void GetBitrateRange(out int min, out int max)
		{
			min = 100;
			max = 20000;
		}

		public bool BitrateAvailable
		{
			get
			{
				return false;
			}
		}

		public bool FramerateAvailable
		{
			get
			{
				return false;
			}
		}

		public String[] GetFramerates()
		{
			return new String[] { };
		}

		public string Framerate
		{
			set
			{
				return;
			}
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Combines the flags into one bit set. After Init and StartDevice it holds gsInitialized,
		/// gsDeviceOpened and gsLiveVideo. gsDeviceValid appears only after DeviceName has been
		/// assigned. gsInitialized reflects the flag shared by all instances.
		/// </summary>
		public enmGrabberStates State
		{
			get
			{
				enmGrabberStates state = 0;
				if (this.m_bDeviceValid) { state |= enmGrabberStates.gsDeviceValid; }
				if (m_bInitialized) { state |= enmGrabberStates.gsInitialized; }
				if (this.m_bDeviceOpened) { state |= enmGrabberStates.gsDeviceOpened; }
				if (this.m_bLiveVideo) { state |= enmGrabberStates.gsLiveVideo; }
				if (this.m_bRecording) { state |= enmGrabberStates.gsCapturingAVI; }
				if (this.m_bRecordingPaused) { state |= enmGrabberStates.gsRecordingAVIPaused; }

				return state;
			}
		}

		public bool DeviceRemoved
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Writes 0 × 0 into m_szImage before returning it, which also decides the result of
		/// osdRows.
		/// </summary>
		public Size ImageSize
		{
			get
			{
				int width = 0, height = 0;
				m_szImage.Width = width;
				m_szImage.Height = height;
				return m_szImage;
			}
		}

		public Size LiveDisplaySize
		{
			get
			{
				return this.m_szDisplay;
			}
		}

		/// <summary>
		/// Runs test1 for faTest1. Every path, including faTest1, returns failFunctionNotSupported.
		/// </summary>
		public enmRetCodes ExecuteFunction(enmGrabberFunctions f, object o1, object o2)
		{
			switch (f)
			{
				case enmGrabberFunctions.faTest1:
					this.test1();
					break;
				default:
					return enmRetCodes.failFunctionNotSupported;
			}
			return enmRetCodes.failFunctionNotSupported;
		}

		public int QueryFeature(enmGrabberFeatures f, int i1)
		{
			switch (f)
			{
			}
			return 0;
		}

		public bool ovlOverlayAvailable
		{
			get
			{
				return false;
			}
		}

		public int ovlCols
		{
			get
			{
				return 0;
			}
		}

		public int ovlRows
		{
			get
			{
				return 0;
			}
		}

		public void ovlCls()
		{
			return;
		}

		public void ovlSetDefaultColor(Color textColor, Color textBackColor)
		{
			return;
		}

		public void ovlWriteText(int col, int row, string Text)
		{
			return;
		}

		public void ovlWriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string Text)
		{
			return;
		}

		public void ovlDeleteText(int col, int row, int length)
		{
			return;
		}

		public bool ovlEnable
		{
			set
			{
				return;
			}
			get
			{
				return false;
			}
		}

		public bool ovlAutoUpdate
		{
			set
			{
				return;
			}
			get
			{
				return true;
			}
		}

		public int ovlTextBackIntensity
		{
			set
			{
				return;
			}
			get
			{
				return 255;
			}
		}

		public bool ovlTextBackIntensityAvailable
		{
			get
			{
				return false;
			}
		}

		public bool ovlGDIAvailable
		{
			get
			{
				return false;
			}
		}

		public float ovlColToPixel
		{
			get { return 1; }
		}
		public float ovlRowToPixel
		{
			get { return 1; }
		}

		public Color TransparentColor
		{
			get { return Color.Transparent; }
		}

		public void GDIObjectDraw(GDIObject go)
		{
			return;
		}
		public void GDIObjectRemove(GDIObject go)
		{
			return;
		}
		public void GDIObjectMove(GDIObject go, Size ContainerSize, Point Pos)
		{
			return;
		}

		public void GDIObjectSetValue(GDIObject go, int valIndex, float value)
		{
			return;
		}

		public int osdCols
		{
			get
			{
				return 41;
			}
		}
		/// <summary>
		/// An image height of exactly 480 gives 14 rows; any other height, including the 0 set by
		/// ImageSize, gives 17.
		/// </summary>
		public int osdRows
		{
			get
			{
				switch (this.m_szImage.Height)
				{
					case 480:
						return 14;
					default:
						return 17;
				}
			}
		}

		/// <summary>
		/// Logs the call only when m_logging is set, then takes the OSD lock; no object number has
		/// a case, so every value falls to the default branch.
		/// </summary>
		public void osdObjectOnOff(int obj, bool onoff)
		{
			if (m_logging)
			{
				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "obj: " + obj.ToString() + ", onoff: " + onoff.ToString());
			}
			lock (m_osdLocker)
			{
				switch (obj)
				{
					default:
						break;
				}
			}
		}
		/// <summary>
		/// Same pattern as osdObjectOnOff: optional logging, then a lock-protected switch where
		/// every object number reaches the default branch.
		/// </summary>
		public void osdObjectText(int obj, string Text)
		{
			if (m_logging)
			{
				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "obj: " + obj.ToString() + ", Text: " + Text);
			}
			lock (m_osdLocker)
			{
				switch (obj)
				{
					default:
						break;
				}
			}
		}
		public void osdObjectPos(int obj, int x, int y)
		{
			lock (m_osdLocker)
			{
				switch (obj)
				{
					default:
						break;
				}
			}
		}
		public void osdObjectColor(int obj, Color color)
		{
			lock (m_osdLocker)
			{
				switch (obj)
				{
					default:
						break;
				}
			}
		}
		private void UpdateOsdObject(int obj)
		{
			return;
		}


		const int CHAR_SPACING = 17;
		const int ROW_SPACING = 34;
		const int FONT_SIZE = 28;

		/// <summary>
		/// Logs at debug level and takes the OSD lock. Exceptions are logged and not rethrown, so
		/// callers continue.
		/// </summary>
		private void prepareOverlay()
		{
			clsLogging.WriteForcedMsg(MSG_DEBUG, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "");
			try
			{
				lock (m_osdLocker)
				{
				}
			}
			catch (Exception ex)
			{
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "", ex);
			}
		}

		private void clearOverlay()
		{
			clsLogging.WriteForcedMsg(MSG_DEBUG, CLASS_TYPE, CLASS_NAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, "removing all osd objects");
			lock (m_osdLocker)
			{
			}
		}


		public void test1()
		{
		}
	}
}
