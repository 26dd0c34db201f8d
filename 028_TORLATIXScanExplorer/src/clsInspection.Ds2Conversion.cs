using System;
using Microsoft.VisualBasic;
using System.Collections;
using System.IO;
using TORLATIX.Core;
using TORLATIX.ScanEx.Base.VB;
using static TORLATIX.Core.clsUC;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TORLATIX.ScanExplorer {
	internal partial class clsInspection {
		/// <summary>
		/// Converts an old-format recording in the header file's folder into the DS2 layout: new
		/// header, side-scan blocks, renamed front-view images. Returns false when the user
		/// declines, the header is not old-format, or an image or info file is missing; these early
		/// returns leave the cursor and progress bar as set. iScanDistanceM is increased by this
		/// section's length and not reset.
		/// </summary>
		internal bool SaveDS1ToDS2(bool runInBatchmode, bool deleteOld, bool createThumbnails, ref float iScanDistanceM) {
			// Create new files DS2 in Valvaria format
			DateTime dtStart = DateAndTime.Now;
			StreamReader oFS = new StreamReader(m_oHeaderFile.FullName);             // old Digisewer headerfile
			string[] sVals;
			string sLine;
			int iCntHeader = 0;
			ArrayList oHeader1 = new ArrayList();
			string[] sTime = new string[] {
				""
			};
			string[] sDate = new string[] {
				""
			};
			ArrayList oSideSurvey = new ArrayList();
			ArrayList oTiltPitch = new ArrayList();
			ArrayList oTiltRoll = new ArrayList();
			ArrayList oTiltRollStd = new ArrayList();
			ArrayList oSSLines = new ArrayList();                             // array holds the file infos for all sidescan images stored in old format
			ArrayList oFVLines = new ArrayList();                             // array holds the file infos for all frontwiew images stored in old format
			int idx = 0;                                                      // array index
			int iTotalSampleCnt = 0;
			m_iSSH = frmBase.SE.Prefs.iMaxSSHeight;                                  // height of sidescan image in pixel
			m_iTNH = frmBase.SE.Prefs.iTNH;
			int BLOCKLENGTH = 1000;
			m_oMain.Cursor = Cursors.WaitCursor;
			((Form)m_oMain).Text = frmBase.SE.AppTitle + ": Old DigiSewer file found";
			sLine = oFS.ReadLine().Trim();
			// Only a file whose first line is exactly "#SSETInfo" is treated as the old format;
			// anything else is rejected before any file is written.
			if ((sLine ?? "") == "#SSETInfo") {
				if (!runInBatchmode && new dlgMsg(m_oMain.strConvertOldDS.Text, frmBase.SE.AppTitle, false, true).ShowDialog() == DialogResult.No) {
					oFS.Close();
					return false;
				}
			} else {
				oFS.Close();
				frmBase.SE.Msg((Form)m_oMain, "This header file is not an old DigiSewer header file: " + m_oHeaderFile.FullName);
				return false;
			}
			((Form)m_oMain).Text = frmBase.SE.AppTitle + ": Read old header file ...";
			// Each line is "LABEL: value". The first colon splits the pair, so values holding a
			// colon ($TIME) stay whole. Lines without a colon, or with one at position 0, are
			// skipped.
			while (oFS.Peek() != -1) {
				sLine = oFS.ReadLine();
				iCntHeader += 1;
				// find header info labelss
				int iDelim = sLine.IndexOf(":");
				if (iDelim > 0) {
					var sLabel = sLine.Substring(0, iDelim).Trim();
					var sValue = sLine.Substring(iDelim + 1).Trim();
					switch (sLabel) {
						case "$FORMATVIRSION": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$INSTRUMENT": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$DATE": {
								// dd/mm/yy
								sDate = sValue.Split('/');
								// Date and time can come in either order; the timestamp is only
								// built once both have three parts, so whichever of the two labels
								// comes second sets it.
								if (sDate.Length == 3 && sTime.Length == 3) {
									m_oObsDateTime = modGlobal.StringsToDateTime(sDate, sTime);
								}
								break;
							}
						case "$TIME": {
								// hh:mm:ss
								sTime = sValue.Split(':');
								if (sDate.Length == 3 && sTime.Length == 3) {
									m_oObsDateTime = modGlobal.StringsToDateTime(sDate, sTime);
								}
								break;
							}
						case "$SN_SSET": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$UNIT": {
								// Any unit other than "M" counts as feet. $UNIT has to come before
								// the altitude and distance labels, because those read eUnit to
								// convert their values.
								clsGraphic.eUnit = (enmMeasureUnit)(Interaction.IIf((sValue.ToUpper() ?? "") == "M", enmMeasureUnit.m, enmMeasureUnit.ft));
								break;
							}
						case "$DATA_ID": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$S_SAMPLE": {
								if (m_iDiameterMM > 0) {
									// Pixels per mm along the unrolled pipe wall: the side-scan
									// height covers the circumference, pi times the diameter. E.g.
									// 576 px at 300 mm gives 576/300/pi = 0.611 px/mm, and
									// maxUnfoldMM = 576/0.611 = 942 mm.
									m_pxMM = (double)m_iSSH / (double)m_iDiameterMM / Math.PI;
									sSSPos.maxUnfoldMM = (int)Math.Round((m_iSSH / m_pxMM));
								}
								break;
							}
						case "$S_INTERVAL": {
								// don't use this - the distnace for one line is determined during scanning (bad tracking) !!!
								clsNum.ToSng(sValue);
								break;
							}
						case "$F_SAMPLE": {
								m_iFVIntervalMM = clsNum.ToInt(sValue);
								break;
							}
						case "$DIAMETER": {
								m_iDiameterMM = clsNum.ToInt(sValue);
								sSSPos.maxRadiusMM = (int)Math.Round((m_iDiameterMM / 2.0));
								if (m_iDiameterMM > 0) {
									m_pxMM = (double)m_iSSH / (double)m_iDiameterMM / Math.PI;
									sSSPos.maxUnfoldMM = (int)Math.Round((m_iSSH / m_pxMM));
								}
								break;
							}
						case "$PROJECT": {
								m_sInspName = sValue;
								break;
							}
						case "$SURVEY": {
								m_sContractorName = sValue;
								break;
							}
						case "$OPERATOR": {
								m_sInspOperator = sValue;
								break;
							}
						case "$CONTRACT": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$BASIN": {
								oHeader1.Add("UNUSED:" + sLine); // has no equivalent in new header !!!
								break;
							}
						case "$STREET": {
								m_sInspName = m_sInspName + ", " + sValue;
								break;
							}
						case "$MATERIAL": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$LINING": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$WEATHER": {
								switch (sValue.ToUpper()) {
									case "D": {
											m_sInspWeather = "dry";
											break;
										}
									case "L": {
											m_sInspWeather = "light rain";
											break;
										}
									case "H": {
											m_sInspWeather = "heavy rain";
											break;
										}

									default: {
											m_sInspWeather = "unknown";
											break;
										}
								}
								break;
							}
						case "$JOINT": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$LOC_CODE": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$DIRECTION": {
								// Only "U" means upstream; any other value, empty included, counts
								// as downstream.
								m_bInspIsDownstreams = Convert.ToBoolean(Interaction.IIf((sValue.ToUpper().Trim() ?? "") == "U", false, true));
								break;
							}
						case "$CLEANING": {
								m_sInspCleaned = Convert.ToString(Interaction.IIf((sValue ?? "") == "Y", "yes", "no"));
								break;
							}
						case "$ST_LOC_Z": {
								if (clsGraphic.eUnit == enmMeasureUnit.m) {
									m_fAltitudeStartMM = (int)Math.Round((clsNum.ToDbl(sValue) * 1000.0));
								} else {
									m_fAltitudeStartMM = (float)clsUC.ftTomm(clsNum.ToDbl(sValue));
								}
								break;
							}
						case "$ED_LOC_Z": {
								if (clsGraphic.eUnit == enmMeasureUnit.m) {
									m_fAltitudeEndMM = (int)Math.Round((clsNum.ToDbl(sValue) * 1000.0));
								} else {
									m_fAltitudeEndMM = (float)clsUC.ftTomm(clsNum.ToDbl(sValue));
								}
								break;
							}
						case "$ST_MANHOLE": {
								m_sSectNodeStart = sValue.Trim();
								break;
							}
						case "$ED_MANHOLE": {
								m_sSectNodeEnd = sValue.Trim();
								break;
							}
						case "$ST_GPS_Z": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$ED_GPS_Z": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$ST_POINT": {
								if (clsGraphic.eUnit == enmMeasureUnit.m) {
									m_iMinDistMM = (int)Math.Round((clsNum.ToDbl(sValue) * 1000.0));
								} else {
									m_iMinDistMM = (int)clsUC.ftTomm(clsNum.ToDbl(sValue));
								}
								break;
							}
						case "$ED_POINT": {
								if (clsGraphic.eUnit == enmMeasureUnit.m) {
									m_iMaxDistMM = (int)Math.Round((clsNum.ToDbl(sValue) * 1000.0));
								} else {
									m_iMaxDistMM = (int)clsUC.ftTomm(clsNum.ToDbl(sValue));
								}
								break;
							}
						case "$TRACK_OFFSET_PITCH": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$TRACK_OFFSET_PITCH_VALUE": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$TRACK_OFFSET_YAW": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$TRACK_OFFSET_DISTANCE": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}
						case "$TRACK_OFFSET_DISTANCE_VALUE": {
								oHeader1.Add("UNUSED:" + sLine);
								break;
							}

						default: {
								// ScanEx canot handle old labels not defined in DigiSewer DS-1 format, so ignore them!
								break;
							}
					}
				}
			}
			// Length in metres from the start and end points, e.g. 12500 mm to 47500 mm adds 35.0.
			iScanDistanceM += (float)((m_iMaxDistMM - m_iMinDistMM) / 1000.0);
			oFS.Close();                                                      // close old headerfile


			((Form)m_oMain).Text = frmBase.SE.AppTitle + ": Write new header file ...";
			// An existing HEADER_DS2.txt is replaced, so running the conversion again starts the
			// header from scratch.
			var oFileInfo = new FileInfo(m_oHeaderFile.DirectoryName + "/HEADER_DS2.txt");
			if (oFileInfo.Exists) {
				oFileInfo.Delete();
			}
			var oFSNew = new StreamWriter(oFileInfo.FullName);
			oFSNew.WriteLine("#ValvaRia ScanExplorer Headerfile (UTF8 encoded)");
			oFSNew.WriteLine("#Converted from old DigiSewer file format");
			oFSNew.WriteLine("#Date of conversion: " + DateAndTime.Now);
			oFSNew.WriteLine("");
			oFSNew.WriteLine("[HEADER]");
			oFSNew.WriteLine("SCANAPPLICATION=DS1");
			oFSNew.WriteLine("LANGUAGE=UK");
			oFSNew.WriteLine("DEFAULT_DATA_PATH=" + oFileInfo.DirectoryName);
			oFSNew.WriteLine("");
			oFSNew.WriteLine("SECTION_NO=1");
			oFSNew.WriteLine("SECTION_NAME=" + m_sInspName);
			oFSNew.WriteLine("SECTION_STARTNODE=" + m_sSectNodeStart);
			oFSNew.WriteLine("SECTION_ENDNODE=" + m_sSectNodeEnd);
			oFSNew.WriteLine("SECTION_FLOW=1");
			oFSNew.WriteLine("SECTION_LENGTH=" + ((float)((m_iMaxDistMM - m_iMinDistMM) / 1000.0)).ToString("0.000"));
			oFSNew.WriteLine("SECTION_ALTSTART=" + m_fAltitudeStartMM);
			oFSNew.WriteLine("SECTION_ALTEND=" + m_fAltitudeEndMM);
			oFSNew.WriteLine("INSPECTION_NO=1");
			oFSNew.WriteLine("INSPECTION_NAME=" + m_sInspName);
			oFSNew.WriteLine("INSPECTION_WEATHER=" + m_sInspWeather);
			oFSNew.WriteLine("INSPECTION_OPERATOR=" + m_sInspOperator);
			oFSNew.WriteLine("INSPECTION_CLEANED=" + m_sInspCleaned);
			oFSNew.WriteLine("INSPECTION_DIRECTION=" + Convert.ToString(Interaction.IIf(m_bInspIsDownstreams, "D", "U")));
			oFSNew.WriteLine("INSPECTION_CATALOGUE= ");
			oFSNew.WriteLine("CONTRACTOR_NAME=" + m_sContractorName);
			oFSNew.WriteLine("CONTRACTOR_STREET= ");
			oFSNew.WriteLine("CONTRACTOR_CITY= ");
			oFSNew.WriteLine("CONTRACTOR_TEL= ");
			oFSNew.WriteLine("CONTRACTOR_FAX= ");
			oFSNew.WriteLine("CONTRACTOR_EMAIL= ");
			oFSNew.WriteLine("OBSERVATION_NO=1");
			// Written as month/day/two-digit year; with no date or time in the old header,
			// m_oObsDateTime keeps whatever value it already had.
			oFSNew.WriteLine("OBSERVATION_DATE=" + m_oObsDateTime.Month + "/" + m_oObsDateTime.Day + "/" + m_oObsDateTime.Year.ToString().Substring(2));
			oFSNew.WriteLine("OBSERVATION_TIME=" + m_oObsDateTime.Hour.ToString("00") + ":" + m_oObsDateTime.Minute.ToString("00") + ":" + m_oObsDateTime.Second.ToString("00"));
			oFSNew.WriteLine("");
			oFSNew.WriteLine("UNIT=" + Convert.ToString(Interaction.IIf(clsGraphic.eUnit == enmMeasureUnit.m, "M", "F")));
			oFSNew.WriteLine("THUMBNAIL_HEIGHT=" + frmBase.SE.Prefs.iTNH);
			oFSNew.WriteLine("JPEGQUALITY_SS=90");
			oFSNew.WriteLine("JPEGQUALITY_FV=90");
			oFSNew.WriteLine("");
			oFSNew.WriteLine("DISTANCE_START=" + m_iMinDistMM);
			oFSNew.WriteLine("DISTANCE_END=" + m_iMaxDistMM);
			oFSNew.WriteLine("STARTOFFSETMM=0");
			oFSNew.WriteLine("STARTOFFSETCLOCKH=0");
			oFSNew.WriteLine("GAMMAEXP_SS=1");
			oFSNew.WriteLine("GAMMAEXP_FV=1");
			oFSNew.WriteLine("GAMMAEXP_OV=1");
			oFSNew.WriteLine("OffsetX=0");
			oFSNew.WriteLine("OffsetX2=0");
			oFSNew.WriteLine("OffsetY=0");
			oFSNew.WriteLine("OffsetY2=0");
			oFSNew.WriteLine("OFFSETR=0");
			oFSNew.WriteLine("OFFSETR2=0");
			oFSNew.WriteLine("UnfoldShiftMM=0");
			oFSNew.WriteLine("");
			oFSNew.WriteLine("[RINGCONFIG]");
			oFSNew.WriteLine("DIAMETER=" + m_iDiameterMM);
			oFSNew.WriteLine("CAMERAHEIGHT=" + (m_iDiameterMM / 2));
			oFSNew.WriteLine("SAMPLEHEIGHT=" + m_iSSH);
			oFSNew.WriteLine("FV_INTERVAL=" + m_iFVIntervalMM);
			oFSNew.WriteLine("UNFOLDDIR=-1");
			oFSNew.WriteLine("SEARCHSTEPS=0");
			oFSNew.WriteLine("TOPWIDTH=20");
			oFSNew.WriteLine("CAMERATWIST=0.0");
			oFSNew.WriteLine("CENTERX=323");
			oFSNew.WriteLine("CENTERY=232");
			oFSNew.WriteLine("VIEWRADIUSX=232");
			oFSNew.WriteLine("FACTORRY=0.98");
			oFSNew.WriteLine("STARTANGLE=270");
			oFSNew.WriteLine("STARTHOUR=6");
			oFSNew.WriteLine("STARTSCANANGLE=72.0");
			oFSNew.WriteLine("");
			oFSNew.WriteLine("[CAMERA]");
			oFSNew.WriteLine("CAMERANAME=OYO");
			oFSNew.WriteLine("WIDTH=640");
			oFSNew.WriteLine("HEIGHT=480");
			oFSNew.WriteLine("VIEWANGLE=168.000000");
			oFSNew.WriteLine("POLY_X3=0.0");
			oFSNew.WriteLine("POLY_X2=0.0");
			oFSNew.WriteLine("POLY_X=172.91046");
			oFSNew.WriteLine("POLY_C=0.0");
			oFSNew.WriteLine("");
			// all changed header entries from old format
			foreach (string sLineLoopVariable in oHeader1) {
				sLine = sLineLoopVariable;
				oFSNew.WriteLine(sLine);
			}
			oFSNew.WriteLine("");
			oFSNew.WriteLine("[Graphics]");
			oFSNew.WriteLine("NEXTID=1");
			oFSNew.Close();                                                   // close new header file
			m_sScanAppString = "DS2";                          // set all images in this DS1 file to be DS2 format (full sidescan images)
			m_eScanApp = enmScanApp.DS2;
			// update the header file full name to the new one (no old DigiSewer format)
			m_oHeaderFile = new FileInfo(m_oHeaderFile.DirectoryName + "/HEADER_DS2.txt");
			// read scan.txt and front.txt and convert images
			((Form)m_oMain).Text = frmBase.SE.AppTitle + ": Read sidescan files ...";
			FileInfo oFile = new FileInfo(m_oHeaderFile.DirectoryName + "/SCAN.txt");
			if (oFile.Exists) {
				// read sidescan info file
				oFS = new StreamReader(oFile.FullName);
				while (oFS.Peek() != -1) {
					sLine = oFS.ReadLine().Trim();
					sVals = sLine.Split(',');
					// Keeps the path from the first backslash on, dropping the drive letter; the
					// remaining part is appended to this folder. A line with no backslash makes
					// IndexOf return -1 and Substring throw.
					sVals[0] = sVals[0].Substring(sVals[0].IndexOf("\\")); // cut of the win driver letter and all subdirectories, we need only the filename
					var oFile0 = new FileInfo(oFile.DirectoryName + "/" + sVals[0]);
					// One missing image stops the whole conversion before any image is written.
					if (oFile0.Exists) {
						// store sidescan line infos in array ONLY IF sample file exists (otherwise the ds2 image couldn't be created for this line!!!)
						oSSLines.Add(sLine);
					} else {
						// for whatever reason sidescan file does not exist
						frmBase.SE.Msg("Sidescan file does not exist: \r\n" + oFile0.FullName);
						oFS.Close();
						return false;
					}
				}
				oFS.Close();                                                  // close sidescan info file
			} else {
				// somehow SCAN.txt does not exist
				frmBase.SE.Msg("Sidescan info file does not exist: \r\n" + oFile.FullName);
				return false;
			}
			// read frontview info file and save files to new location
			((Form)m_oMain).Text = frmBase.SE.AppTitle + ": Read frontview files ...";
			oFile = new FileInfo(m_oHeaderFile.DirectoryName + "/FRONT.txt");
			// Search start in the tilt list for front-view matching; it only moves forward.
			int idx0 = 0; // array index
			if (oFile.Exists) {
				// read frontview info file
				oFS = new StreamReader(oFile.FullName);
				while (oFS.Peek() != -1) {
					sLine = oFS.ReadLine().Trim();
					sVals = sLine.Split(',');
					sVals[0] = sVals[0].Substring(sVals[0].IndexOf("\\")); // cut of the win driver letter and all subdirectories, we need only the filename
					var oFile0 = new FileInfo(oFile.DirectoryName + "/" + sVals[0]);
					if (oFile0.Exists) {
						// store frontview line infos in array ONLY IF frontview file exists
						oFVLines.Add(sLine);
					} else {
						// for whatever reason frontview file does not exist
						frmBase.SE.Msg("Frontview file does not exist: \r\n" + oFile0.FullName);
						oFS.Close();
						return false;
					}
				}
				oFS.Close();                                                  // close frontview info file
			} else {
				// somehow FRONT.txt does not exist
				frmBase.SE.Msg("Frontview info file does not exist: \r\n" + oFile.FullName);
				return false;
			}
			// now rotate and resize sidescan images, create thumbnails and split into single SECTION-ED blocks
			m_oMain.ProgBar.Visible = true;
			m_oMain.ProgBar.Minimum = 0;
			m_oMain.ProgBar.Maximum = oSSLines.Count;
			// Value starts at 1 and each item steps once, so the bar reaches Maximum one item
			// early and stays there.
			m_oMain.ProgBar.Value = 1;
			m_oMain.ProgBar.Step = 1;
			idx = 0;                                                          // jpeg filename index
			int Counter = 1;                                                  // line counter
			foreach (string sSSLine in oSSLines) {
				((Form)m_oMain).Text = frmBase.SE.AppTitle + ": Rotate and resize sidescan file " + Counter + " ...";
				m_oMain.ProgBar.PerformStep();
				Application.DoEvents();
				sVals = sSSLine.Split(',');    // split into filename, x1, x2 values
				sVals[0] = sVals[0].Substring(sVals[0].IndexOf("\\")); // cut of win driver letter and all subdirectory paths, we need only the filename
				int x1 = 0;
				int x2 = 0;
				x1 = Convert.ToInt32(sVals[1]);
				x2 = Convert.ToInt32(sVals[2]);
				// read raw sidescan image and rotate it, calc resulting image width and resize to DS2 format (576 height, variable width)
				clsBMP bsSSHalf = new clsBMP(oFile.DirectoryName + "/" + sVals[0]);
				bsSSHalf.RotateFlip(RotateFlipType.Rotate90FlipNone);
				// Width in pixels is the scanned distance times pixels per mm, e.g. x1=1000,
				// x2=3000 with m_pxMM 0.5 gives 1000 px. m_pxMM is only set once a diameter above
				// zero is read, so without $DIAMETER the width is 0.
				int iWidth = (int)Math.Round(((x2 - x1) * m_pxMM));
				bsSSHalf.Resize(iWidth, m_iSSH, InterpolationMode.Bilinear, false);
				// save full image and split into 1000px blocks
				int iW = bsSSHalf.width;
				int iX;
				int iX2;
				string sFilename;
				if (bsSSHalf.width >= BLOCKLENGTH) {
					// find minimum block size
					int iBlocksizes = (int)Math.Round((double)iWidth / (double)BLOCKLENGTH);
					iTotalSampleCnt = (int)(Math.Round((double)iWidth / iBlocksizes) + 1);
				}
				int iX0 = 0;
				// Cuts full blocks while more than BLOCKLENGTH pixels remain; whatever is left, up
				// to BLOCKLENGTH, goes to the last-part branch. With 2600 px: blocks of 868 and
				// 868, then 864 left over.
				while ((iW > BLOCKLENGTH)) {
					// Keeps the block from reading past the right edge of the image.
					if (iW < iTotalSampleCnt) {
						iTotalSampleCnt = iW;
					}
					clsBMP bsSSBlock = new clsBMP(bsSSHalf.CopyRegion(iX0, 0, iTotalSampleCnt, m_iSSH));
					// Block start and end converted back from pixels to distance in mm from x1, so
					// the file name carries the distance range the block covers.
					iX = x1 + (int)Math.Round((iX0 / m_pxMM));
					iX2 = iX + (int)Math.Round((iTotalSampleCnt / m_pxMM)) - 1;
					// store as jpg
					sFilename = idx.ToString("0000") + "_" + iX.ToString("000000") + "_" + iX2.ToString("000000") + "_" + iTotalSampleCnt.ToString("0000") + ".jpg";
					bsSSBlock.SaveJPG(m_oHeaderFile.DirectoryName + "/SIDESCAN/SS" + sFilename, frmBase.SE.Prefs.iJPEGQualitySS);
					// create and store thumbnail
					if (createThumbnails) {
						// Thumbnail keeps the block's aspect ratio at the fixed height m_iTNH,
						// e.g. a 868x576 block with m_iTNH 100 gives width round(150.7)=151.
						int iTNW = (int)Math.Round((m_iTNH * ((double)bsSSBlock.width / (double)bsSSBlock.height)));
						// The thumbnail is reloaded from the saved JPEG, so it is made from the
						// compressed image, not the in-memory block.
						clsBMP bsThumbnail = new clsBMP(m_oHeaderFile.DirectoryName + "/SIDESCAN/SS" + sFilename);
						bsThumbnail.Resize(iTNW, m_iTNH, InterpolationMode.HighQualityBilinear, false);
						bsThumbnail.SaveJPG(m_oHeaderFile.DirectoryName + "/SIDESCAN/tnSS" + sFilename, frmBase.SE.Prefs.iJPEGQualitySS);
						bsThumbnail.Dispose();
					}
					// decrease number of remaining pixels in full image
					iX0 += iTotalSampleCnt;
					iW -= iTotalSampleCnt;
					// increase block number
					idx += 1;
					bsSSBlock.Dispose();
				}
				if (iW > 0) {
					// store last part
					clsBMP clsSSBlock = new clsBMP(bsSSHalf.CopyRegion(iX0, 0, iW, bsSSHalf.height));
					iX = x1 + (int)Math.Round((iX0 / m_pxMM));
					// The last block ends exactly at x2 instead of a value computed from pixels,
					// so the blocks of one image together reach the full range.
					iX2 = x2;
					sFilename = idx.ToString("0000") + "_" + iX.ToString("000000") + "_" + iX2.ToString("000000") + "_" + iW.ToString("0000") + ".jpg";
					clsSSBlock.SaveJPG(m_oHeaderFile.DirectoryName + "/SIDESCAN/SS" + sFilename, frmBase.SE.Prefs.iJPEGQualitySS);
					// create and store thumbnail
					if (createThumbnails) {
						var iTNW = (int)Math.Round((m_iTNH * ((double)clsSSBlock.width / (double)clsSSBlock.height)));
						clsBMP bsThumbnail = new clsBMP(m_oHeaderFile.DirectoryName + "/SIDESCAN/SS" + sFilename);
						bsThumbnail.Resize(iTNW, m_iTNH, InterpolationMode.HighQualityBilinear, false);
						bsThumbnail.SaveJPG(m_oHeaderFile.DirectoryName + "/SIDESCAN/tnSS" + sFilename, frmBase.SE.Prefs.iJPEGQualitySS);
						bsThumbnail.Dispose();
					}
					idx += 1;
					clsSSBlock.Dispose();
				}
				Counter += 1;
				bsSSHalf.Dispose();
			}
			// read inclination info file
			((Form)m_oMain).Text = frmBase.SE.AppTitle + ": Read inclination file ...";
			FileInfo oFileTilt = new FileInfo(m_oHeaderFile.DirectoryName + "/TEMP_TILT_MEANDER.DAT");
			// The tilt file is optional: without it, front views are still copied with zero tilt,
			// slope and roll.
			if (oFileTilt.Exists) {
				// read inclination info file
				oFS = new StreamReader(oFileTilt.FullName);
				while (oFS.Peek() != -1) {
					string line = oFS.ReadLine().Trim();
					if ((line ?? "") != "") {
						sVals = line.Split(',');
						if (sVals.Length == 8) {
							// Only lines with exactly 8 comma-separated fields are used; others
							// are skipped without a message. Field 1 is the distance the tilt
							// values are matched against.
							oSideSurvey.Add(Convert.ToInt32(sVals[1]));        // ID = distance in old Digisewer
							// Pitch comes in degrees and is stored as its tangent (rise over run);
							// it is multiplied by 100 later to give percent, e.g. 2 degrees ->
							// 0.0349 -> 3.49.
							oTiltPitch.Add((float)Math.Tan(clsNum.ToDbl(sVals[2]) * Math.PI / 180.0));// Tilt in degree
							oTiltRoll.Add(clsNum.ToSng(sVals[3]));
							oTiltRollStd.Add(clsNum.ToSng(sVals[4]));
						}
					}
				}
				oFS.Close();                                                  // close inclination info file
			} else {
				// inclination file not found
				frmBase.SE.Msg("No inclination file found: \r\n" + oFileTilt.FullName);
			}
			// copy frontview and append interpolated inclination info to filename
			m_oMain.ProgBar.Visible = true;
			m_oMain.ProgBar.Minimum = 0;
			m_oMain.ProgBar.Maximum = oFVLines.Count;
			m_oMain.ProgBar.Value = 1;
			m_oMain.ProgBar.Step = 1;
			idx = 0;                                                          // jpeg filename index
			foreach (string sFVLine in oFVLines) {
				((Form)m_oMain).Text = frmBase.SE.AppTitle + ": Copy and rename frontview file " + idx + " ...";
				m_oMain.ProgBar.PerformStep();
				Application.DoEvents();
				sVals = sFVLine.Split(',');    // split into filename, x1, x2 values
				sVals[0] = sVals[0].Substring(sVals[0].IndexOf("\\")); // cut of win driver letter and all subdirectory paths, we need only the filename
				var oFile0 = new FileInfo(oFile.DirectoryName + "/" + sVals[0]);
				if (oFile0.Exists) {
					// frontview file exists
					int iKM = Convert.ToInt32(sVals[1]);
					float Tilt = 0;
					float Slope = 0;
					float Roll = 0;
					if (oSideSurvey.Count > 0) {
						// Starts from the last matched index, because front-view lines are
						// expected in rising distance order, which makes the whole search one
						// pass. Takes the first tilt entry whose distance is above the image's
						// distance. If none is found, all three values stay 0.
						for (int cnt = idx0; cnt <= oSideSurvey.Count - 1; cnt += 1) {
							// find tilt/slope and roll values that lies in the range of current frontview image location
							if (iKM < Convert.ToInt32(oSideSurvey[cnt])) {
								Tilt = Convert.ToSingle(oTiltPitch[cnt]) * 100;
								Slope = Convert.ToSingle(oTiltRoll[cnt]);
								Roll = Convert.ToSingle(oTiltRollStd[cnt]);
								idx0 = cnt; // remember upper bounds index
								break;
							}
						}
					}
					// Tilt, slope and roll are written into the file name in the layout the DS2
					// format expects, with fixed "00.0" and "000" fields between them. Copying
					// overwrites an existing file of the same name.
					oFile0.CopyTo(m_oHeaderFile.DirectoryName + "/FRONTVIEW/FV" + idx.ToString("0000") + "_" + iKM.ToString("000000") + "_" + Tilt.ToString("00.00") + "_00.0_000_" + Slope.ToString("00.00") + "_" + Roll.ToString("00.00") + ".jpg", true);
					idx += 1;
				} else {
					// for whatever reason frontview file does not exist
					frmBase.SE.Msg("Frontview image not found: \r\n" + oFile0.FullName);
					return false;
				}
			}
			DateTime dtEnd = DateAndTime.Now;
			var tsDiff = dtEnd.Subtract(dtStart);
			Console.WriteLine("Time: " + tsDiff);

			// at the end - ask for deleting old SE-D Images
			if (!runInBatchmode) {
				// In interactive mode the user's answer replaces the deleteOld argument; in batch
				// mode the argument is used as given.
				deleteOld = Convert.ToBoolean(Interaction.IIf(MessageBox.Show(m_oMain.strDeleteOldDS1Images.Text, frmBase.SE.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes, true, false));
			}
			if (deleteOld) {
				var oDir = new DirectoryInfo(m_oHeaderFile.DirectoryName + "/SIDESCAN");
				System.Collections.ArrayList oFiles = new System.Collections.ArrayList();
				// Only the old per-section folders named SECTION* are removed; the new SS and FV
				// files sit directly in SIDESCAN and FRONTVIEW and are kept.
				oFiles.AddRange(oDir.GetDirectories("SECTION*"));
				m_oMain.ProgBar.Maximum = oFiles.Count;
				m_oMain.ProgBar.Value = Math.Min(1, oFiles.Count);
				foreach (DirectoryInfo oFileLoopVariable in oFiles) {
					var oFile1 = oFileLoopVariable;
					((Form)m_oMain).Text = frmBase.SE.AppTitle + ": Delete directory: " + oFile1.FullName;
					m_oMain.ProgBar.PerformStep();
					Application.DoEvents();
					oFile1.Delete(true);
				}
				oDir = new DirectoryInfo(m_oHeaderFile.DirectoryName + "/FRONTVIEW");
				oFiles.Clear();
				oFiles.AddRange(oDir.GetDirectories("SECTION*"));
				m_oMain.ProgBar.Maximum = oFiles.Count;
				m_oMain.ProgBar.Value = Math.Min(1, oFiles.Count);
				foreach (DirectoryInfo oFileLoopVariable in oFiles) {
					var Folder = oFileLoopVariable;
					((Form)m_oMain).Text = frmBase.SE.AppTitle + ": Delete directory: " + Folder.FullName;
					m_oMain.ProgBar.PerformStep();
					Application.DoEvents();
					Folder.Delete(true);
				}
				// delete those files too to safe space
				oFile = new FileInfo(m_oHeaderFile.DirectoryName + "/FRONT.txt");
				if (oFile.Exists) {
					oFile.Delete();
				}
				oFile = new FileInfo(m_oHeaderFile.DirectoryName + "/SCAN.txt");
				if (oFile.Exists) {
					oFile.Delete();
				}
				// The old header is deleted by the fixed name HEADER.txt, not by the file name
				// that was actually read.
				oFile = new FileInfo(m_oHeaderFile.DirectoryName + "/HEADER.txt");
				if (oFile.Exists) {
					oFile.Delete();
				}
			}
			((Form)m_oMain).Text = frmBase.SE.AppTitle;
			m_oMain.Cursor = Cursors.Arrow;
			m_oMain.ProgBar.Hide();
			// and return true (ok, success)
			return true;
		}
	}
}
