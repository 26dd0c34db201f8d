/*
 * Reads a scan file held in an AVI container. Init opens it through the base class, loads the IB01
 * chunk and replaces int.MaxValue fields with 0. After that, the properties turn chunk values and
 * stream headers into millimetre distances, pixel scale and image centres. Stream 2 supplies the
 * sidescan frames, stream 0 the front views, and stream 1 the image height for the second centre.
 * WriteHeaderFile writes these values into a text header beside the file, LoadSSList builds
 * sidescan entries with cached JPEG thumbnails, and LoadFVList gives each front view its distance.
 * Init must succeed before the other members are used.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

using TORLATIX.Tech;
using TORLATIX.Core;

namespace TORLATIX.ScanEx.Base.CS
{
	//""""""""""""""""""""""""""

	public class clsIPF : clsAVI
	{
		/// <summary>
		/// Stays at its default until Init reads it, so members used before a successful Init work
		/// on default values.
		/// </summary>
		private sIB01Chunk m_oIB01Chunk = default(sIB01Chunk);

		//##########################################################################
		#region constructors

		public clsIPF()
		{
		}

		#endregion

		//""""""""""""""""""""""""""

		//##########################################################################
		#region properties

		internal sIB01Chunk IP10Chunk
		{
			get { return m_oIB01Chunk; }
		}

		public int Diameter
		{
			get { return m_oIB01Chunk.iDN; }
		}

		public int DistanceStart
		{
			// Start position minus the cover offset, in mm: 1500 and 200 give 1300.
			get { return m_oIB01Chunk.iStartPos - m_oIB01Chunk.iCoverOffsetMM; }
		}

		public double PxMM
		{
			// Pixels per millimetre, divided as doubles: 600 and 100 give 6.0. A zero divisor
			// yields infinity or NaN instead of an exception.
			get { return (double)m_oIB01Chunk.iSPixel / m_oIB01Chunk.iBAbstand; }
		}

		public int SSWidthPX
		{
			get { return m_arrStream[2].oBMPHEADER.biWidth; }
		}

		public int SSWidthMM
		{
			// Convert.ToInt32 rounds half to even, so 1200 px at 6 px/mm gives 200 mm, and 1203 px
			// (200.5) also gives 200.
			get { return Convert.ToInt32((double)SSWidthPX / PxMM); }
		}

		public int DistanceEnd
		{
			// Assumes every sidescan frame covers the rounded SSWidthMM: 1300 + 50 frames × 200 =
			// 11300.
			get { return DistanceStart + m_arrStream[2].oSTREAMINFO.dwLength * SSWidthMM; }
		}

		public int SampleHeight
		{
			get { return m_arrStream[2].oBMPHEADER.biHeight; }
		}

		public int CenterX
		{
			get { return m_oIB01Chunk.iZentrum_x1; }
		}

		public int CenterY
		{
			// Flips the stored y by subtracting it from stream 0's frame height: height 480 and
			// 100 give 380. CenterY2 does the same with stream 1.
			get { return m_arrStream[0].oBMPHEADER.biHeight - m_oIB01Chunk.iZentrum_y1; }
		}

		public int CenterX2
		{
			get { return m_oIB01Chunk.iZentrum_x2; }
		}

		public int CenterY2
		{
			get { return m_arrStream[1].oBMPHEADER.biHeight - m_oIB01Chunk.iZentrum_y2; }
		}

		public int VieweRadiusX
		{
			get { return m_oIB01Chunk.iOWinkel_1; }
		}

		public int VieweRadiusX2
		{
			get { return m_oIB01Chunk.iOWinkel_2; }
		}

		public int DistPerFV
		{
			get { return m_oIB01Chunk.iBAbstand; }
		}

		public int StartScanAngle
		{
			// This and the other constant properties return fixed values, not values read from the
			// file. They reach the header through WriteHeaderFile.
			get { return 79; }
		}

		public int StartHour
		{
			get { return 12; }
		}

		public int UnfoldDir
		{
			get { return -1; }
		}

		public bool IsSharpened
		{
			// Each flag tests one bit of iFlags. A value of 0x46 sets all three, and 0x40 alone
			// sets only IsHighRes.
			get { return ((m_oIB01Chunk.iFlags & 0x2) == 0x2); }
		}

		public bool IsDistInverted
		{
			get { return ((m_oIB01Chunk.iFlags & 0x4) == 0x4); }
		}

		public bool IsHighRes
		{
			get { return ((m_oIB01Chunk.iFlags & 0x40) == 0x40); }
		}

		public double Angle12RAD
		{
			// Stored as radians × 1000 in an integer: 1571 becomes 1.571 rad, about 90.01 degrees
			// through Angle12DEG.
			get { return this.m_oIB01Chunk.iAngle12RAD1000 / 1000.0; }
		}

		public double Angle12DEG
		{
			get { return (this.m_oIB01Chunk.iAngle12RAD1000 / 1000.0) * 180.0 / Math.PI; }
		}

		public double Poly_X3
		{
			get { return 0.0; }
		}

		public double Poly_X2
		{
			get { return 0.0; }
		}

		public double Poly_X
		{
			get { return 318.5152474; }
		}

		public double Poly_C
		{
			get { return 0.0; }
		}

		public int ViewAngle
		{
			get { return 186; }
		}

		#endregion

		//""""""""""""""""""""""""""

		//##########################################################################
		#region methods

		public bool Init(string ipfFilename, bool isReadOnly)
		{
			try
			{
				// The FileInfo is stored before the existence check, so GetFileInfo returns it
				// even when Init fails.
				m_oFileInfo = new FileInfo(ipfFilename);
				if (!m_oFileInfo.Exists)
				{
					return false;
				}
				// The steps run in order and stop at the first failure, leaving the later ones
				// undone.
				if (!Initialize(isReadOnly))
				{
					return false;
				}
				if (!ReadIB01Chunk(ref m_oIB01Chunk))
				{
					return false;
				}
				// int.MaxValue in these fields is taken as absent and replaced with 0, so derived
				// values and the header treat it as zero.
				if (m_oIB01Chunk.iAngle12RAD1000 == int.MaxValue)
				{
					m_oIB01Chunk.iAngle12RAD1000 = 0;
				}
				if (m_oIB01Chunk.iBildNr1Cloud == int.MaxValue)
				{
					m_oIB01Chunk.iBildNr1Cloud = 0;
				}
				if (m_oIB01Chunk.iCoverOffsetMM == int.MaxValue)
				{
					m_oIB01Chunk.iCoverOffsetMM = 0;
				}
				if (m_oIB01Chunk.iAvgOffsetXMM == int.MaxValue)
				{
					m_oIB01Chunk.iAvgOffsetXMM = 0; //in mm
				}
				if (m_oIB01Chunk.iAvgOffsetYMM == int.MaxValue)
				{
					m_oIB01Chunk.iAvgOffsetYMM = 0;
				}
				if (m_oIB01Chunk.iMHDepthMM == int.MaxValue)
				{
					m_oIB01Chunk.iMHDepthMM = 0;
				}
				return true;
			}
			catch (Exception err)
			{
				// Any exception is reported through clsMB.ErrMsg and turned into false instead of
				// propagating.
				clsMB.ErrMsg(null, "Exception in clsIPF.Init(" + ipfFilename + "): " + err.Message);
				return false;
			}
		}

		//-----------------------------------

		/// <summary>The IPF file opened.</summary>
		public FileInfo GetFileInfo() => m_oFileInfo;

		public void WriteHeaderFile(int iTNH)
		{
			// The writer is closed in a finally block, so an exception while writing still
			// releases the file.
			StreamWriter oFile = new StreamWriter(m_oFileInfo.DirectoryName + "/HEADER_IPF.txt");
			try
			{

			oFile.WriteLine("[HEADER]");
			oFile.WriteLine("SCANAPPLICATION=IPF");
			oFile.WriteLine("DEFAULT_DATA_PATH=" + m_oFileInfo.DirectoryName);
			oFile.WriteLine("LANGUAGE=USA");
			oFile.WriteLine("");
			oFile.WriteLine("SECTION_NO=1");
			oFile.WriteLine("SECTION_NAME=1");
			oFile.WriteLine("SECTION_STARTNODE= Start node");
			oFile.WriteLine("SECTION_ENDNODE= End node");
			oFile.WriteLine("SECTION_FLOW=1");
			oFile.WriteLine("SECTION_LENGTH=0");
			oFile.WriteLine("SECTION_ALTSTART=0");
			oFile.WriteLine("SECTION_ALTEND=0");
			oFile.WriteLine("INSPECTION_NO=1");
			oFile.WriteLine("INSPECTION_NAME=1");
			oFile.WriteLine("INSPECTION_WEATHER= ");
			oFile.WriteLine("INSPECTION_OPERATOR= ");
			oFile.WriteLine("INSPECTION_CLEANED= ");
			oFile.WriteLine("INSPECTION_CATALOGUE= ");
			oFile.WriteLine("INSPECTION_DIRECTION=D");
			oFile.WriteLine("OBSERVATION_NO=1");
			// Observation date and time come from the file system's creation time of the IPF file,
			// not from data inside it.
			DateTime oDatetime = m_oFileInfo.CreationTime;
			// Month and day are unpadded, and the year keeps its characters from index 2 on, so a
			// four-digit year gives its last two digits. The time parts are zero-padded.
			oFile.WriteLine("OBSERVATION_DATE=" + oDatetime.Month.ToString() + "/" + oDatetime.Day.ToString() + "/" + oDatetime.Year.ToString().Substring(2));
			oFile.WriteLine("OBSERVATION_TIME=" + oDatetime.Hour.ToString("00") + ":" + oDatetime.Minute.ToString("00") + ":" + oDatetime.Second.ToString("00"));

			oFile.WriteLine("CONTRACTOR_NAME= ");
			oFile.WriteLine("CONTRACTOR_STREET= ");
			oFile.WriteLine("CONTRACTOR_CITY= ");
			oFile.WriteLine("CONTRACTOR_TEL= ");
			oFile.WriteLine("CONTRACTOR_FAX= ");
			oFile.WriteLine("CONTRACTOR_EMAIL= ");
			oFile.WriteLine("");
			oFile.WriteLine("UNIT=M");
			oFile.WriteLine("THUMBNAIL_HEIGHT=" + iTNH.ToString());
			oFile.WriteLine("JPEGQUALITY_SS=90");
			oFile.WriteLine("JPEGQUALITY_FV=90");
			oFile.WriteLine("DISTANCE_START=" + DistanceStart.ToString());
			oFile.WriteLine("DISTANCE_END=" + DistanceEnd.ToString());
			oFile.WriteLine("STARTOFFSETMM=0");
			oFile.WriteLine("GAMMAEXP_SS=1.0");
			oFile.WriteLine("GAMMAEXP_FV=1.0");
			oFile.WriteLine("GAMMAEXP_OV=1.0");
			oFile.WriteLine("OFFSETX=0");
			oFile.WriteLine("OFFSETX2=0");
			oFile.WriteLine("OFFSETY=0");
			oFile.WriteLine("OFFSETY2=0");
			oFile.WriteLine("OFFSETR=0");
			oFile.WriteLine("OFFSETR2=0");
			oFile.WriteLine("VERTICALSHIFTMM=0");
			oFile.WriteLine("IPF_FILE=" + m_oFileInfo.Name);
			oFile.WriteLine("");
			oFile.WriteLine("[RINGCONFIG]");
			oFile.WriteLine("DIAMETER=" + Diameter.ToString());
			oFile.WriteLine("STARTHOUR=" + StartHour.ToString());
			oFile.WriteLine("UNFOLDDIR=" + UnfoldDir.ToString());
			oFile.WriteLine("SAMPLEHEIGHT=" + SampleHeight.ToString());
			oFile.WriteLine("CENTERX=" + CenterX.ToString());
			oFile.WriteLine("CENTERY=" + CenterY.ToString());
			oFile.WriteLine("CENTERX2=" + CenterX2.ToString());
			oFile.WriteLine("CENTERY2=" + CenterY2.ToString());
			oFile.WriteLine("POLY_X3=" + Poly_X3.ToString());
			oFile.WriteLine("POLY_X2=" + Poly_X2.ToString());
			oFile.WriteLine("POLY_X=" + Poly_X.ToString());
			oFile.WriteLine("POLY_C=" + Poly_C.ToString());
			oFile.WriteLine("STARTSCANANGLE=" + StartScanAngle.ToString());
			oFile.WriteLine("VIEWRADIUSX=" + VieweRadiusX.ToString());
			oFile.WriteLine("VIEWRADIUSX2=" + VieweRadiusX2.ToString());
			oFile.WriteLine("DISTPERFVMM=" + DistPerFV.ToString());
			oFile.WriteLine("VIEWANGLE=" + ViewAngle.ToString());
			oFile.WriteLine("SSWIDTHPX=" + SSWidthPX.ToString());
			// ToString() uses the current culture, so this double may get a comma as decimal
			// separator under some cultures.
			oFile.WriteLine("PXMM=" + PxMM.ToString());
			oFile.WriteLine("");
			}
			finally
			{
				oFile.Close();
			}
		}

		//------------------------------------

		public bool LoadSSList(ref clsSS[] arrSS, ref int iTnMaxPx, int iTNH, ref int iSSH, ref int iSSW_IPF,
			int startOffsetMM, ref ProgressBar progBar, bool isReadOnly, System.Drawing.Drawing2D.InterpolationMode interpol)
		{
			// The ref arrays are replaced rather than filled, with one entry per frame of stream
			// 2.
			arrSS = new clsSS[m_arrStream[2].oSTREAMINFO.dwLength];
			progBar.Visible = true;
			progBar.Minimum = 0;
			progBar.Maximum = arrSS.Length;
			progBar.Value = 1;
			progBar.Step = 1;
			// The frame size goes back through the ref parameters before the zero check, so it is
			// set even when the method returns false.
			iSSW_IPF = m_arrStream[2].oBMPHEADER.biWidth;
			iSSH = m_arrStream[2].oBMPHEADER.biHeight;
			
			if (iSSH == 0 | iSSW_IPF == 0)
			{
				clsMB.ErrMsg(null, "clsIPF.BuildSSList: Sidescan width or height are zero.");
				return false;
			}

			//check if wrong file count
			DirectoryInfo di = new DirectoryInfo(m_oFileInfo.DirectoryName + "/SIDESCAN");
			FileInfo[] fi = di.GetFiles("tnSS*.jpg");
			FileInfo[] fi500 = di.GetFiles("tnSS*_500.jpg"); //TN in 500px res
			// The pattern tnSS*.jpg also matches the _500 files, so fi counts both kinds. If fi
			// exceeds the frame count, or the _500 count differs from it, all of them are deleted,
			// even when read-only, and regenerated below. A missing SIDESCAN folder makes GetFiles
			// throw uncaught.
			if (fi.Length > m_arrStream[2].oSTREAMINFO.dwLength || fi500.Length != m_arrStream[2].oSTREAMINFO.dwLength)
			{
				//delete all existing
				foreach (FileInfo f in fi)
				{
					f.Delete();
				}
			}
			
			// Kept as a double so the per-frame positions below are computed from the exact width
			// instead of adding up rounded widths.
			double dSSWidthMM = (double)iSSW_IPF / PxMM;
			int iDistMM = DistanceStart;

			// iTnMaxPx is only added to and never reset here, so the caller's starting value is
			// included in the total.
			for (int i = 0; i < m_arrStream[2].oSTREAMINFO.dwLength; i++)
			{
				progBar.PerformStep();
				arrSS[i] = new clsSS();
				arrSS[i].oImgSSFile = null;
				// With start 1300, width 200 mm and offset 0, frame 2 gets iMinMM 1700 and iMaxMM
				// 1900. iWidthMM truncates the width, while iMaxMM rounds.
				arrSS[i].iMinMM = iDistMM + Convert.ToInt32((double)(i * dSSWidthMM + startOffsetMM));
				arrSS[i].iMaxMM = Convert.ToInt32((double)arrSS[i].iMinMM + dSSWidthMM);
				arrSS[i].iSSW = m_arrStream[2].oBMPHEADER.biWidth;
				arrSS[i].iWidthMM = (int)dSSWidthMM;

				// ########## thumbnails ####################
				// alte kennung ss verwenden
				FileInfo oTNTestFile = new FileInfo(m_oFileInfo.DirectoryName + "/SIDESCAN/tnSS" + i.ToString("0000") + ".jpg");
				// A thumbnail under the older name without distances is removed unless read-only.
				// A failed delete is only logged to the console, and loading continues.
				if (oTNTestFile.Exists && !isReadOnly)
				{
					try
					{
						oTNTestFile.Delete(); //alte kennung löschen!
					}
					catch (Exception err)
					{
						Console.WriteLine("Exception in clsIPF.LoadSSList: " + err.Message);
					}
				}

				// The name holds the index plus start and end distance without startOffsetMM.
				// Frame 2 above becomes tnSS0002_001700_001900_500.jpg, and the name stays the
				// same when only the offset changes.
				arrSS[i].oImgTNFile = new FileInfo(m_oFileInfo.DirectoryName + "/SIDESCAN/tnSS" + i.ToString("0000") + "_"
					+ (iDistMM + i * dSSWidthMM).ToString("000000") + "_" + (iDistMM + (i + 1) * dSSWidthMM).ToString("000000") + "_500.jpg");

				if (arrSS[i].oImgTNFile.Exists)
				{
					arrSS[i].oImgTN = Image.FromFile(arrSS[i].oImgTNFile.FullName);
					arrSS[i].iTNW = arrSS[i].oImgTN.Width;
				}
				else
				{
					// When GetStreamImage returns null, no thumbnail is made or loaded for that
					// frame.
					Image imgSS = GetStreamImage(2, i);
					if (imgSS != null)
					{
						// Keeps the frame's aspect ratio in integer arithmetic: height 100 and a
						// 1200×600 frame give 200.
						arrSS[i].iTNW = iTNH * imgSS.Width / imgSS.Height;
						clsBMP bmpSS = new clsBMP((Bitmap)imgSS);
						bmpSS.Resize(arrSS[i].iTNW, iTNH, interpol, false);

						// The thumbnail is saved at JPEG quality 90 and then read back, so the
						// kept image is the compressed file, not the in-memory bitmap.
						bmpSS.SaveJPG(arrSS[i].oImgTNFile.FullName, 90);
						bmpSS.Dispose();
						imgSS.Dispose();
						arrSS[i].oImgTN = Image.FromFile(arrSS[i].oImgTNFile.FullName);
					}
				}

				//just calculate total width, scaling is done by the caller
				iTnMaxPx += arrSS[i].iTNW;
			}
			return true;
		}

		//------------------------------------

		public void LoadFVList(ref clsFV[] arrFV, ref int[] arrFVMM, int startOffsetMM, ref ProgressBar progBar)
		{
			// arrFVMM holds the same distances as the entries, index for index.
			arrFV = new clsFV[m_arrStream[0].oSTREAMINFO.dwLength];
			arrFVMM = new int[m_arrStream[0].oSTREAMINFO.dwLength];
			progBar.Visible = true;
			progBar.Minimum = 0;
			progBar.Maximum = arrFV.Length;
			progBar.Value = 1;
			progBar.Step = 1;
			int iDist = DistanceStart;
			for (int i = 0; i <= m_arrStream[0].oSTREAMINFO.dwLength - 1; i++)
			{
				progBar.PerformStep();
				arrFV[i] = new clsFV();
				arrFV[i].oImgFVFile = null;
				// Each front view sits iBAbstand mm after the previous one: start 1300, offset 0
				// and 100 mm give 1300, 1400 and 1500. No image is loaded, and the measurement
				// fields start at 0.
				arrFV[i].iDistMM = iDist + startOffsetMM;
				arrFVMM[i] = arrFV[i].iDistMM;

				arrFV[i].fInclPC = 0.0f;
				arrFV[i].fSpeedMperMin = 0.0f;
				arrFV[i].fWorkloadPC = 0.0f;
				arrFV[i].fDepthMM = 0.0f;
				arrFV[i].fRoll = 0.0f;

				iDist += m_oIB01Chunk.iBAbstand;
			}
		}

		/// <summary>
		/// Takes the first property with id 0x9286 and type 2 whose text is numeric, and divides it
		/// by 1000, so "4500" gives 4.5. Returns -1 when no property matches.
		/// </summary>
		public float GetIPFRotationDEG(Image img)
		{
			PropertyItem[] pi = img.PropertyItems;

			foreach (PropertyItem p in pi)
			{
				if (p.Id == 0x9286 && p.Type == 2)
				{
					string s = System.Text.Encoding.Default.GetString(p.Value);
					if (clsNum.IsNumeric(s))
					{
						float f = clsNum.ToSng(s);
						f /= 1000.0f;
						return f;
					}
				}
			}
			return -1;
		}

		private static ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			int j;
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			// Compares MIME types exactly, such as "image/jpeg", and returns the first encoder
			// that matches, or null when none does.
			for (j = 0; j < encoders.Length; j++)
			{
				if (encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			return null;
		}

		#endregion
	}
}
