/*
 * Loads an inspection from a header text file and releases a loaded one. Close disposes
 * thumbnails, closes both streams, disposes the IPF object, deletes its file if it sits in an
 * image cache, and clears the loaded flag. LoadHeaderFile rejects an empty file, picks the photo
 * directory, resets state through InitPrivateMembers, and chooses the scan application from the
 * file name, building a header first from a raw .IPF or .R3D file. It then reads key=value lines,
 * giving each one to ParseHeaderFor_ALL first and then to the parser for that application. Once
 * parsing ends it applies the configured offsets, loads the RPP time-distance file when needed,
 * and calls Init.
 */
using System;
using System.IO;
using TORLATIX.Tech.Multimedia.ScanExplorer;

namespace TORLATIX.ScanExplorer;

internal partial class clsInspection
{
    /// <summary>
    /// Thumbnails, streams and the IPF object are released before the arrays are replaced, because
    /// the old array is the only path to those thumbnails.
    /// </summary>
    internal void Close()
    {
        frmBase.SE.Log("Close inspection");
        if (m_oGraphicList != null)
        {
            m_oGraphicList.Clear();
        }

        if (m_oarrSS != null)
        {
            // Null entries and entries without a thumbnail are skipped, so a partly filled array
            // is handled.
            for (int index = 0; index <= checked(m_oarrSS.Length - 1); ++index)
            {
                if (m_oarrSS[index] != null && m_oarrSS[index].oImgTN != null)
                {
                    m_oarrSS[index].oImgTN.Dispose();
                }
            }
        }

        if (m_oStreamSS != null)
        {
            m_oStreamSS.Close();
            m_oStreamSS = null;
        }

        if (m_oStreamFV != null)
        {
            m_oStreamFV.Close();
            m_oStreamFV = null;
        }

        // Fresh one-element arrays replace the old ones, dropping every reference to the previous
        // entries.
        m_oarrSS = new clsSS[1];
        m_oarrFV = new clsFV[1];
        m_oarrFVMM = new int[1];
        if (m_oIPF != null)
        {
            // The file info is taken before Dispose, so the path is still known after the object
            // is released.
            FileInfo fileInfo = m_oIPF.GetFileInfo();
            m_oIPF.Dispose();
            // Only a file whose full path contains "__IMGCACHE__" is deleted. Any other IPF source
            // file stays on disk.
            if (fileInfo.Exists && fileInfo.FullName.Contains("__IMGCACHE__"))
            {
                fileInfo.Delete();
            }

            m_oIPF = null;
            GC.Collect();
        }

        m_bIsLoaded = false;
    }

    /// <summary>
    /// Returns false on any failure, often after showing a message. A non-empty picturePath
    /// overrides the photo directory search, and videopath is only passed on to the RPP parser.
    /// </summary>
    internal bool LoadHeaderFile(string pathfilename, string videopath = "", string picturePath = "")
    {
        // Filled by reference in SaveDS1ToDS2 for DS1 headers. This method never reads it
        // afterwards.
        float resx = 0.0f;
        frmBase.SE.Log("LoadHeaderFile: Begin");
        frmBase.SE.Log("LoadHeaderFile: File: " + pathfilename);
        m_oHeaderFile = new FileInfo(pathfilename);
        // FileInfo.Length throws if the file does not exist, so a missing header fails here rather
        // than returning false.
        if (m_oHeaderFile.Length == 0L)
        {
            frmBase.SE.StopWaitForm();
            frmBase.SE.Msg("The header file is empty: " + m_oHeaderFile.FullName);
            return false;
        }

        // A read-only header directory switches the app to PrimarExplorer mode, which also stops
        // the PHOTO folder from being created below.
        if ((m_oHeaderFile.Directory.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
        {
            frmBase.SE.AppStarter = TORLATIX.ScanEx.Base.VB.enmAppStarter.PrimarExplorer;
        }

        if (picturePath.Equals(string.Empty))
        {
            // SIDESCAN is preferred. PHOTO is used only when SIDESCAN does not exist.
            m_oPhotoDir = new DirectoryInfo(m_oHeaderFile.Directory.FullName + "\\SIDESCAN\\");
            if (!m_oPhotoDir.Exists)
            {
                m_oPhotoDir = new DirectoryInfo(m_oHeaderFile.Directory.FullName + "\\PHOTO\\");
            }

            if (frmBase.SE.AppStarter != TORLATIX.ScanEx.Base.VB.enmAppStarter.PrimarExplorer &&
                !new DirectoryInfo(m_oHeaderFile.Directory.FullName + "\\PHOTO").Exists)
            {
                var subdir = m_oHeaderFile.Directory;
                subdir.CreateSubdirectory("PHOTO");
            }
        }
        else
        {
            m_oPhotoDir = new DirectoryInfo(picturePath);
        }

        // Runs before the name switch, because that switch sets the scan app fields this call
        // clears.
        InitPrivateMembers();
        // Upper-casing makes the match case-insensitive, e.g. "header_ds2.txt" becomes
        // "HEADER_DS2.TXT".
        string headerName = m_oHeaderFile.Name.ToUpper();
        bool isKnownHeader = true;
        switch (headerName)
        {
            case "HEADER.TXT":
            case "HEADER_DS1.TXT":
                // DS1 and old headers are handed to SaveDS1ToDS2, and this switch sets no scan app
                // for them. A false result aborts the load.
                if (!SaveDS1ToDS2(false, false, true, ref resx))
                {
                    return false;
                }

                break;
            case "HEADER_DS2.TXT":
                m_sScanAppString = "DS2";
                m_eScanApp = TORLATIX.ScanEx.Base.VB.enmScanApp.DS2;
                break;
            case "HEADER_RPP.TXT":
                m_sScanAppString = "RPP";
                m_eScanApp = TORLATIX.ScanEx.Base.VB.enmScanApp.RPP;
                break;
            case "HEADER_IPF.TXT":
                m_sScanAppString = "IPF";
                m_eScanApp = TORLATIX.ScanEx.Base.VB.enmScanApp.IPF;
                break;
            case "HEADER_R3D.TXT":
                m_sScanAppString = "R3D";
                // R3D headers map to the EasyPan enum value, while the app string stays "R3D".
                m_eScanApp = TORLATIX.ScanEx.Base.VB.enmScanApp.EasyPan;
                break;
            case "HEADER_RAD.TXT":
                m_sScanAppString = "RAD";
                m_eScanApp = TORLATIX.ScanEx.Base.VB.enmScanApp.RAD;
                break;
            case "HEADER_DPIM.TXT":
                m_sScanAppString = "DPIM";
                m_eScanApp = TORLATIX.ScanEx.Base.VB.enmScanApp.DPIM;
                break;
            case "HEADER_TLI.TXT":
                m_sScanAppString = "TLI";
                m_eScanApp = TORLATIX.ScanEx.Base.VB.enmScanApp.TLI;
                break;
            default:
                isKnownHeader = false;
                break;
        }

        if (!isKnownHeader)
        {
            // For a raw .IPF file, a HEADER_IPF.txt is written beside it only when none exists
            // yet, and from then on that header is the one parsed.
            if (m_oHeaderFile.Extension.ToUpper() == ".IPF")
            {
                string ipfHeaderFilePath = m_oHeaderFile.DirectoryName + "/HEADER_IPF.txt";
                if (!System.IO.File.Exists(ipfHeaderFilePath))
                {
                    if (!LoadIPFandWriteHeader(m_oHeaderFile.FullName, ipfHeaderFilePath))
                    {
                        return false;
                    }
                }

                m_sScanAppString = "IPF";
                m_eScanApp = TORLATIX.ScanEx.Base.VB.enmScanApp.IPF;
                m_oHeaderFile = new FileInfo(ipfHeaderFilePath);
                if (!m_oHeaderFile.Exists)
                {
                    return false;
                }
            }
            else if (m_oHeaderFile.Extension.ToUpper() == ".R3D")
            {
                // Unlike the IPF case, the R3D header is written again on every load, replacing
                // any earlier one.
                string r3DHeaderFilePath = m_oHeaderFile.DirectoryName + "/HEADER_R3D.txt";
                if (!LoadR3DandWriteHeader(m_oHeaderFile.FullName, r3DHeaderFilePath))
                {
                    return false;
                }

                m_sScanAppString = "R3D";
                m_eScanApp = TORLATIX.ScanEx.Base.VB.enmScanApp.EasyPan;
                m_oHeaderFile = new FileInfo(r3DHeaderFilePath);
                if (!m_oHeaderFile.Exists)
                {
                    return false;
                }
            }
            else
            {
                // Any other name or extension ends the load after listing the accepted names.
                frmBase.SE.StopWaitForm();
                frmBase.SE.Msg("The headerfile: " + m_oHeaderFile.FullName +
                               " has not the correct filename.\r\nAllowed header files are: \r\n   - HEADER.txt (Old DigiSewer (V1) header file)\r\n   - HEADER_DS1.txt (New DigiSewer (V1) header file)\r\n   - HEADER_DS2.txt (DigiSewer (V2) header file)\r\n   - HEADER_RPP.txt (Rico RPP header file)\r\n   - HEADER_R3D.txt (Rausch EasyPan header file)\r\n   - HEADER_IPF.txt (IBAK Panoramo header file)\r\n   - HEADER_TLI.txt (TOSHIBA Teli header file)\r\n   - *.r3d (EasyPan R3D file)\r\n   - *.ipf (IBAK Panoramo file)");
                return false;
            }
        }

        StreamReader file = new StreamReader(m_oHeaderFile.FullName);
        string[] strArray = new string[1] { "" };
        string[] strArray2 = new string[1] { "" };
        while (file.Peek() != -1)
        {
            string str = file.ReadLine();
            // The line is split at the first "=" only. Lines with no "=" or with "=" in first
            // place are skipped. Example: `Name = "A=B"` gives key "Name" and value "A=B".
            int num = str.IndexOf("=");
            if (num <= 0)
            {
                continue;
            }

            string key = str.Substring(0, num).Trim();
            string value = str.Substring(checked(num + 1)).Trim();
            // Trim('"') strips all leading and trailing quote characters, not just one pair.
            value = value.Trim('"');
            // The common parser has first claim on each key. True means it handled the key, and
            // the two arrays it gets by reference may be changed by it.
            if (ParseHeaderFor_ALL(key, value, ref strArray2, ref strArray))
            {
                continue;
            }

            var blnResult = true;
            // An app with no case here, such as UNKNOWN, leaves blnResult true, so its lines are
            // ignored rather than failing.
            switch (m_eScanApp)
            {
                case TORLATIX.ScanEx.Base.VB.enmScanApp.EasyPan:
                    blnResult = ParseHeaderFor_R3D(key, value);
                    break;
                case TORLATIX.ScanEx.Base.VB.enmScanApp.DPIM:
                    blnResult = ParseHeaderFor_DPIM(key, value);
                    break;
                case TORLATIX.ScanEx.Base.VB.enmScanApp.DS2:
                    blnResult = ParseHeaderFor_DS2_TLI(key, value);
                    break;
                case TORLATIX.ScanEx.Base.VB.enmScanApp.RPP:
                    blnResult = ParseHeaderFor_RPP(key, value, pathfilename, videopath);
                    break;
                case TORLATIX.ScanEx.Base.VB.enmScanApp.IPF:
                    blnResult = ParseHeaderFor_IPF(key, value);
                    break;
                case TORLATIX.ScanEx.Base.VB.enmScanApp.RAD:
                    blnResult = ParseHeaderFor_RAD(key, value);
                    break;
                case TORLATIX.ScanEx.Base.VB.enmScanApp.TLI:
                    blnResult = ParseHeaderFor_DS2_TLI(key, value);
                    break;
            }

            if (blnResult)
            {
                continue;
            }

            // A false result from an app-specific parser stops the load. Fields already set stay
            // as they are.
            file.Close();
            return false;
        }

        // Offsets are added once, after every line has been read, so the key order in the header
        // does not matter. For example, a center of 320 with an offset of -4 becomes 316.
        m_dCenterX += m_iOffsetX;
        m_dCenterX2 += m_iOffsetX2;
        m_dCenterY += m_iOffsetY;
        m_dCenterY2 += m_iOffsetY2;
        m_dViewRadiusX += m_iOffsetR;
        m_dViewRadiusX2 += m_iOffsetR2;
        // RPP inspections also need their time-distance file, and failing to load it fails the
        // whole load.
        if (m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.RPP && !LoadRPPTimeDistanceFile())
        {
            file.Close();
            return false;
        }

        // Init runs only after parsing and offset correction, so it sees the final values.
        Init();
        file.Close();
        frmBase.SE.Log("LoadHeaderFile: End");
        return true;
    }

    /// <summary>
    /// Resets the identity, section, contractor and measurement fields to empty or zero, with the
    /// side-scan direction set to RIGHT. The center, radius and offset fields are not among those
    /// reset here.
    /// </summary>
    internal void InitPrivateMembers()
    {
        m_sScanAppString = "";
        m_eScanApp = TORLATIX.ScanEx.Base.VB.enmScanApp.UNKNOWN;
        m_sSectName = "";
        m_iSectNo = 0L;
        m_iSectLengthMM = 0;
        m_sInspName = "";
        m_iInspNo = 0;
        m_iObsNo = 0;
        m_sInspCatalogue = "";
        m_sInspWeather = "";
        m_sInspOperator = "";
        m_sInspCleaned = "";
        m_sSectNodeStart = "";
        m_sSectNodeEnd = "";
        m_sContractorName = "";
        m_sContractorStreet = "";
        m_sContractorCity = "";
        m_sContractorTel = "";
        m_sContractorFax = "";
        m_sContractorEmail = "";
        m_fInclMin = 0.0f;
        m_fInclMax = 0.0f;
        m_fDepthMin = 0.0f;
        m_fDepthMax = 0.0f;
        m_fAltitudeStartMM = 0.0f;
        m_fAltitudeEndMM = 0.0f;
        m_fDepthScale = 0.0f;
        m_iUnfoldShiftMM = 0;
        m_eSSDir = TORLATIX.ScanEx.Base.VB.enmSSDir.RIGHT;
        m_bUseOriginalDSScan = false;
        m_oRPPVideoFileInfo = null;
    }
}
