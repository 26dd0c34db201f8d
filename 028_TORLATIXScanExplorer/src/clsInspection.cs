/*
 * Holds the run-time state of one sewer survey: section, inspection, contractor and observation
 * details, the drawn graphics and which one is selected, the current scan position, and the
 * geometry and calibration values for the side scan and front view. The selection setters keep the
 * owning form's Delete menu items in step with the selection, and notify ValvaRia for graphics
 * linked to it. The position setters clamp to MinDistMM..MaxDistMM and copy the result to the
 * other main form through PosSlave, which does not copy back. Init runs once the loaded values are
 * in place and derives the front view, altitude and Panoramo manhole settings from them.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using TORLATIX.Tech.Multimedia.ScanExplorer;
using static TORLATIX.Core.clsUC;

namespace TORLATIX.ScanExplorer
{
    internal partial class clsInspection
    {

        // The clsInspection class contains all data what is concerning a particular sewer survey event.

        private const string ModulName = "clsInspection";

        // data members

        private bool m_bIsLoaded;
        private FileInfo m_oHeaderFile;
        private DirectoryInfo m_oPhotoDir;
        private string m_sScanAppString;
        /// <summary>
        /// Scanner kind: it picks which branches run in Init, and for ScanApp_FLS it makes
        /// PosString append a diameter and its deviation.
        /// </summary>
        private TORLATIX.ScanEx.Base.VB.enmScanApp m_eScanApp;
        private TORLATIX.ScanEx.Base.VB.enmSSDir m_eSSDir;

        // Section data

        private long m_iSectNo;
        private string m_sSectName = "";
        private int m_iSectLengthMM;
        private string m_sSectNodeStart = "";
        private string m_sSectNodeEnd = "";
        private bool m_bSectFlowsFromNode1toNode2 = true;

        // inspection data

        private int m_iInspNo;
        private string m_sInspName = "";
        private string m_sInspWeather = "";
        private string m_sInspOperator = "";
        private string m_sInspCleaned = "";
        private string m_sInspCatalogue = "";
        /// <summary>
        /// When false, Init swaps the start and end altitudes, so DepthStartMM and DepthEndMM
        /// follow the inspection direction.
        /// </summary>
        private bool m_bInspIsDownstreams = true;

        // contractor data

        private string m_sContractorName = "";
        private string m_sContractorStreet = "";
        private string m_sContractorCity = "";
        private string m_sContractorTel = "";
        private string m_sContractorFax = "";
        private string m_sContractorEmail = "";

        // observation data

        private int m_iObsNo;
        private DateTime m_oObsDateTime;
        private bool m_bIsManhole = false;

        /// <summary>
        /// Init sorts this list with cGraphicComparer. The selection setters search it in order and
        /// take the first match, and its Count decides whether Delete Multiple is enabled.
        /// </summary>
        private ArrayList m_oGraphicList = new ArrayList();
        private clsGraphic m_oSelectedGraphic;
        private clsGraphic m_oObsGraphic;
        /// <summary>
        /// Reset to -1 whenever the selected graphic changes through any of the selection setters.
        /// </summary>
        private int m_iSelectedPoint;

        private FileInfo m_oIPFFileInfo;
        private clsIPF m_oIPF;
        private FileInfo m_oRPPVideoFileInfo;
        private double[] m_darrVideoTimeSec;
        private int[] m_iarrVideoDistMM;
        private ArrayList m_sarrVideoMarker;
        private bool m_bSyncToPos0 = true;

        private FileInfo m_oR3DFileInfo;
        private TORLATIX.ScanEx.Base.VB.clsRausch3D m_oR3D;
        internal TORLATIX.ScanEx.Base.VB.enmLaserType m_laserType;
        internal int m_fovYHeightMM;
        internal float m_dia200MMPX;
        internal float m_dia300MMPX;
        internal float m_dia400MMPX;
        internal float m_dia500MMPX;
        internal float m_dia600MMPX;
        internal float m_minRadiusMM;
        internal float m_minRadiusScaleMM;
        internal int m_minRadiusDistMM;
        internal float m_minRadiusClockH;
        internal float m_maxRadiusScaleMM;
        internal float m_maxRadiusMM;
        internal int m_maxRadiusDistMM;
        internal float m_maxRadiusClockH;
        internal float m_avgOvalityPC;
        internal float m_minOvalityPC;
        internal int m_minOvalityDistMM;
        internal float m_maxOvalityPC;
        internal int m_maxOvalityDistMM;
        internal float m_pc05OvalityPC;
        internal float m_pc10OvalityPC;
        private float m_fInclMin;
        private float m_fInclMax;
        private float m_fDepthMin;
        private float m_fDepthMax;
        private float m_fAltitudeStartMM;
        private float m_fAltitudeEndMM;
        private float m_fDepthScale;

        /// <summary>
        /// The current position. Every setter that writes it clamps the distance to
        /// MinDistMM..MaxDistMM, and all except PosSlave copy it to the other main form.
        /// </summary>
        private TORLATIX.ScanEx.Base.VB.sSSPos m_oPos;
        /// <summary>
        /// When true, AdjustDistMM snaps distances to a 10 mm grid measured from OffsetDistMM; when
        /// false, AdjustDistMM returns distances unchanged.
        /// </summary>
        private bool m_bRoundToCM;

        private ESM.clsSS[] m_oarrSS; // stores the SideScan data
        private ESM.clsFV[] m_oarrFV; // stores the unfolded SideScan data
        /// <summary>
        /// Together with m_iMaxDistMM, the distance range that ClampDist enforces on every position
        /// write; AdjustDistMM also keeps its snapped result inside it.
        /// </summary>
        private int m_iMinDistMM;
        private int m_iMaxDistMM;
        private int m_iDiameterMM;
        private int m_iOffsetDistMM;
        /// <summary>
        /// Clock offset in unfold millimetres. Dividing it by sSSPos.maxUnfoldMM gives a fraction
        /// of a turn, which ClockShiftH, OffsetClockH and OffsetClockDeg scale to hours or degrees.
        /// Init fills it from the IPF angle for Panoramo manholes when it is still 0.
        /// </summary>
        private int m_iOffsetClockMM;
        private int m_iSSH;
        private int m_iSSW_IPF;
        private double m_fTN_MMperPixel;
        private int m_iTNH;
        private double m_pxMM;
        private int m_iTN_TotalLengthPX;
        private int m_iTargetWidthSS_DS;

        private int m_iUnfoldShiftMM;
        private bool m_bShowDistInverted;
        private bool m_bUseOriginalDSScan;
        private int m_iFVIntervalMM;
        private int m_iUnfoldDir;
        /// <summary>
        /// Each centre or radius below is paired with an integer offset. The offset setters move
        /// the centre or radius by the change in offset, so that value stays base value plus
        /// current offset.
        /// </summary>
        private double m_dCenterX;
        private int m_iOffsetX;
        private double m_dCenterY;
        private int m_iOffsetY;
        private double m_dCenterX2;
        private int m_iOffsetX2;
        private double m_dCenterY2;
        private int m_iOffsetY2;
        private double m_dViewRadiusX;
        private int m_iOffsetR;
        private double m_dViewRadiusX2;
        private int m_iOffsetR2;
        private double m_dViewRadiusY;
        private double m_dFactorRY;
        /// <summary>
        /// Init combines the camera height with m_dStartScanAngle to get m_dZInit, and with
        /// sSSPos.maxRadiusMM to get m_dCamOffsetY.
        /// </summary>
        private double m_dCamHeight;
        private double m_dCamTwist;
        private double m_dPolyX3;
        private double m_dPolyX2;
        private double m_dPolyX;
        private double m_dPolyC;

        private int[] m_oarrFVMM;
        private double m_viewAngle;
        private double m_dStartScanAngle;
        private double m_dZInit;
        private int m_iSearchSteps;
        /// <summary>
        /// Init derives m_iOverlap from m_iTopWidth and m_iSearchSteps for Streacom scans; for
        /// other scanners it keeps its loaded value.
        /// </summary>
        private int m_iTopWidth;
        private int m_iOverlap;
        private double m_dCamOffsetY;
        private bool m_bRotCorrectFV;
        private FileStream m_oStreamSS;
        private FileInfo m_oStreamSStxt;
        private FileStream m_oStreamFV;
        private FileInfo m_oStreamFVtxt;

        /// <summary>
        /// Static fields, so every clsInspection instance, in both main forms, shares the same
        /// default path and default names.
        /// </summary>
        private static string m_sDefaultDataPath;
        internal static string DefaultSectName;
        internal static string DefaultInspName;

        /// <summary>
        /// Owning form. The position setters compare it with frmBase.SE.FrmM1 to decide which form
        /// receives the copied position, and the selection setters update its toolbar.
        /// </summary>
        frmMain m_oMain;

        // class properties

        internal bool IsLoaded // loading state of main and andillary files
        {
            // Only stores the flag; nothing in this class reads it.
            get => m_bIsLoaded;

            set => m_bIsLoaded = value;
        }

        internal bool RotCorrectFV => m_bRotCorrectFV;

        internal TORLATIX.ScanEx.Base.VB.enmSSDir SSDir
        {
            get => m_eSSDir;

            set => m_eSSDir = value;
        }

        internal string SectName
        {
            get => m_sSectName;

            set => m_sSectName = value;
        }

        internal long SectNo
        {
            get => m_iSectNo;

            set => m_iSectNo = value;
        }

        internal int SectLengthMM
        {
            get => m_iSectLengthMM;

            set => m_iSectLengthMM = value;
        }

        internal string SectNodeStart => m_sSectNodeStart;

        internal string SectNodeEnd => m_sSectNodeEnd;

        internal bool SectFlowsFromNode1toNode2 => m_bSectFlowsFromNode1toNode2;

        internal int InspNo
        {
            get => m_iInspNo;

            set => m_iInspNo = value;
        }

        internal string InspName
        {
            get => m_sInspName;

            set => m_sInspName = value;
        }

        internal string InspWeather
        {
            get => m_sInspWeather;

            set => m_sInspWeather = value;
        }

        internal string InspOperator
        {
            get => m_sInspOperator;

            set => m_sInspOperator = value;
        }

        internal string InspCleaned => m_sInspCleaned;

        internal string InspCatalogue => m_sInspCatalogue;

        internal bool InspIsDownstreams => m_bInspIsDownstreams;

        internal string ContractorName
        {
            get => m_sContractorName;

            set => m_sContractorName = value;
        }

        internal string ContractorStreet
        {
            get => m_sContractorStreet;

            set => m_sContractorStreet = value;
        }

        internal string ContractorCity
        {
            get => m_sContractorCity;

            set => m_sContractorCity = value;
        }

        internal string ContractorTel
        {
            get => m_sContractorTel;

            set => m_sContractorTel = value;
        }

        internal string ContractorFax
        {
            get => m_sContractorFax;

            set => m_sContractorFax = value;
        }

        internal string ContractorEmail
        {
            get => m_sContractorEmail;

            set => m_sContractorEmail = value;
        }

        internal int ObsNo
        {
            get => m_iObsNo;

            set => m_iObsNo = value;
        }

        internal DateTime ObsDateTime
        {
            get => m_oObsDateTime;

            set => m_oObsDateTime = value;
        }

        internal bool IsManhole
        {
            get => m_bIsManhole;

            set => m_bIsManhole = value;
        }

        // graphic items

        internal ArrayList GraphicList
        {
            get => m_oGraphicList;

            set => m_oGraphicList = value;
        }

        /// <summary>
        /// The setter clears IsSelected on the previous graphic and sets it on the new one. Delete
        /// is enabled only while a graphic is selected, Delete Multiple whenever the list is not
        /// empty, and SelectedPoint is reset to -1. Assigning null clears the selection.
        /// </summary>
        internal clsGraphic SelectedGraphic
        {
            get => m_oSelectedGraphic;

            set
            {
                if (m_oSelectedGraphic != null)
                    m_oSelectedGraphic.IsSelected = false;
                m_oSelectedGraphic = value;
                if (m_oSelectedGraphic is object)
                {
                    m_oSelectedGraphic.IsSelected = true;
                    m_oMain.UltraToolbarsManager1.Tools["Menu1.mnuEdit.mnuDelete"].SharedProps.Enabled = true;
                    // The selection is sent to ValvaRia only for graphics linked to it, and not
                    // while the cross cursor is active.
                    if ((m_oMain.Cursor != Cursors.Cross) & m_oSelectedGraphic.IsInValvaRia)
                        m_oMain.SendMsgToValvaRia("SELECTED", m_oSelectedGraphic.ValvaRiaString());
                }
                else
                    m_oMain.UltraToolbarsManager1.Tools["Menu1.mnuEdit.mnuDelete"].SharedProps.Enabled = false;
                // Set on both branches, so clearing the selection still leaves Delete Multiple
                // usable while graphics remain.
                m_oMain.UltraToolbarsManager1.Tools["Menu1.mnuEdit.mnuDeleteMultiple"].SharedProps.Enabled = m_oGraphicList.Count > 0;
                m_iSelectedPoint = -1;
            }
        }

        /// <summary>
        /// The getter returns -1 when nothing is selected. The setter does nothing if that id is
        /// already selected. Otherwise it selects the first graphic in GraphicList with that id.
        /// Unlike SelectedGraphic, it sends no SELECTED message to ValvaRia. An id that is not
        /// found clears the selection.
        /// </summary>
        internal int SelectedGraphicByID
        {
            get
            {
                if (m_oSelectedGraphic is object)
                    return m_oSelectedGraphic.Id;
                else
                    return -1;
            }

            set
            {
                if (m_oSelectedGraphic is null || m_oSelectedGraphic.Id != value)
                {
                    var bFound = false;
                    foreach (clsGraphic oGraph in GraphicList)
                    {
                        if (oGraph.Id == value)
                        {
                            if (m_oSelectedGraphic != null)
                                m_oSelectedGraphic.IsSelected = false;
                            m_oSelectedGraphic = oGraph;
                            m_oSelectedGraphic.IsSelected = true;
                            m_oMain.UltraToolbarsManager1.Tools["Menu1.mnuEdit.mnuDelete"].SharedProps.Enabled = true;
                            // Enabled directly, because finding a match proves the list is not
                            // empty.
                            m_oMain.UltraToolbarsManager1.Tools["Menu1.mnuEdit.mnuDeleteMultiple"].SharedProps.Enabled = true;
                            m_iSelectedPoint = -1;
                            bFound = true;
                            break;
                        }
                    }
                    // Going through the SelectedGraphic setter with null also disables Delete and
                    // recomputes Delete Multiple from the list count.
                    if (!bFound)
                        SelectedGraphic = null;
                }
            }
        }

        /// <summary>
        /// The getter returns string.Empty when nothing is selected. The setter follows the same
        /// search-and-select steps as SelectedGraphicByID, also without sending a message back to
        /// ValvaRia.
        /// </summary>
        internal string SelectedGraphicByValvaRiaID
        {
            get
            {
                if (m_oSelectedGraphic is object)
                    return m_oSelectedGraphic.ValvaRiaID;
                else
                    return string.Empty;
            }

            set
            {
                // CompareString with false compares as binary text, so ValvaRia ids must match case
                // exactly. An unknown id clears the selection.
                if (m_oSelectedGraphic is null || Operators.CompareString(m_oSelectedGraphic.ValvaRiaID, value, false) != 0)
                {
                    var bFound = false;
                    foreach (clsGraphic oGraph in GraphicList)
                    {
                        if (Operators.CompareString(oGraph.ValvaRiaID, value, false) == 0)
                        {
                            if (m_oSelectedGraphic != null)
                                m_oSelectedGraphic.IsSelected = false;
                            m_oSelectedGraphic = oGraph;
                            m_oSelectedGraphic.IsSelected = true;
                            m_oMain.UltraToolbarsManager1.Tools["Menu1.mnuEdit.mnuDelete"].SharedProps.Enabled = true;
                            m_oMain.UltraToolbarsManager1.Tools["Menu1.mnuEdit.mnuDeleteMultiple"].SharedProps.Enabled = true;
                            m_iSelectedPoint = -1;
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                        SelectedGraphic = null;
                }
            }
        }

        internal int SelectedPoint
        {
            get => m_iSelectedPoint;

            set => m_iSelectedPoint = value;
        }

        internal clsGraphic ObservationGraphic
        {
            get => m_oObsGraphic;

            set => m_oObsGraphic = value;
        }

        /// <summary>
        /// Assigning clamps the distance, then pushes the position to the partner form. FrmM1's
        /// inspection writes FrmM2 only if FrmM2 is a frmMain, so nothing is sent when no second
        /// form exists; any other instance always writes FrmM1. The partner receives it through
        /// PosSlave, so the copy never bounces back.
        /// </summary>
        internal TORLATIX.ScanEx.Base.VB.sSSPos Pos
        {
            get => m_oPos;

            set
            {
                if (value.DistMM == 50)
                    value.DistMM = 50;
                m_oPos = value;
                // Clamping happens before the copy, so the partner receives the clamped value.
                // Because the struct is stored first, ClampDist acts on the field itself and not
                // on a copy.
                m_oPos.ClampDist(MinDistMM, MaxDistMM);
                if (m_oMain == frmBase.SE.FrmM1)
                {
                    if (frmBase.SE.FrmM2 is frmMain)
                        frmBase.SE.FrmM2.Insp.PosSlave = m_oPos;
                }
                else
                    frmBase.SE.FrmM1.Insp.PosSlave = m_oPos;
            }
        }

        // simple position property without side scan/front view sync for snap shots
        internal TORLATIX.ScanEx.Base.VB.sSSPos PosSlave
        {
            get => m_oPos;

            // Clamps again against this instance's own MinDistMM and MaxDistMM, so a copy from a
            // form with a wider range is cut to this form's range.
            set
            {
                m_oPos = value;
                m_oPos.ClampDist(MinDistMM, MaxDistMM);
            }
        }

        /// <summary>
        /// Changes only the distance and keeps the unfold and clock values; it then clamps and
        /// syncs the same way as Pos.
        /// </summary>
        internal int PosDistMM
        {
            get => m_oPos.DistMM;

            set
            {
                m_oPos.DistMM = value;
                m_oPos.ClampDist(MinDistMM, MaxDistMM);

                // sync over mouse click  
                if (m_oMain == frmBase.SE.FrmM1)
                {
                    if (frmBase.SE.FrmM2 is frmMain)
                        frmBase.SE.FrmM2.Insp.PosSlave = m_oPos;
                }
                else
                    frmBase.SE.FrmM1.Insp.PosSlave = m_oPos;
            }
        }

        internal bool RoundToCM
        {
            get => m_bRoundToCM;

            set => m_bRoundToCM = value;
        }

        /// <summary>
        /// Example with RoundToCM on, OffsetDistMM 100, MinDistMM 100, MaxDistMM 5237 and input
        /// 5236. The input becomes 5136 and rounds to 5140. The upper limit 5137 also rounds to
        /// 5140, which is above it, so the limit steps back to 5130. The value is cut to 5130, and
        /// the result is 5230.
        /// </summary>
        internal int AdjustDistMM(int distMM)
        {
            if (!RoundToCM)
                return distMM;
            else
            {
                distMM -= OffsetDistMM;
                int iMaxD = MaxDistMM - OffsetDistMM;
                int iMinD = MinDistMM - OffsetDistMM;
                distMM = RoundCM(distMM);
                int iHelp = RoundCM(iMaxD);
                // Rounding a limit can move it past the real bound. Stepping 10 mm back inside
                // keeps the snapped result both on the grid and within MinDistMM..MaxDistMM.
                if (iHelp > iMaxD)
                    iHelp -= 10;
                if (distMM > iHelp)
                    distMM = iHelp;
                iHelp = RoundCM(iMinD);
                if (iHelp < iMinD)
                    iHelp += 10;
                if (distMM < iHelp)
                    distMM = iHelp;
                return distMM + OffsetDistMM;
            }
        }

        /// <summary>
        /// Math.Round rounds halves to even. So 1234 gives 123.4 and then 1230; 1235 gives 123.5
        /// and then 1240; 1245 gives 124.5, which rounds to 124 and so also 1240.
        /// </summary>
        private int RoundCM(int dMM)
        {
            return (int)Math.Round(Math.Round(dMM / 10.0d) * 10.0d);
        }

        /// <summary>
        /// Changes only the unfold part of the position and syncs it to the partner form. No clamp
        /// is applied here.
        /// </summary>
        internal int PosUnfoldMM
        {
            get => m_oPos.UnfoldMM;

            set
            {
                m_oPos.UnfoldMM = value;
                if (m_oMain == frmBase.SE.FrmM1)
                {
                    if (frmBase.SE.FrmM2 is frmMain)
                        frmBase.SE.FrmM2.Insp.PosSlave = m_oPos;
                }
                else
                    frmBase.SE.FrmM1.Insp.PosSlave = m_oPos;
            }
        }

        /// <summary>
        /// Changes only the clock hour of the position and syncs it like PosUnfoldMM, again without
        /// clamping.
        /// </summary>
        internal float PosClockH
        {
            get => m_oPos.ClockH;

            set
            {
                m_oPos.ClockH = value;
                if (m_oMain == frmBase.SE.FrmM1)
                {
                    if (frmBase.SE.FrmM2 is frmMain)
                        frmBase.SE.FrmM2.Insp.PosSlave = m_oPos;
                }
                else
                    frmBase.SE.FrmM1.Insp.PosSlave = m_oPos;
            }
        }

        /// <summary>
        /// With ShowDistInverted set, m_iMaxDistMM - m_iOffsetDistMM is handed to GetString as an
        /// offset for showing the distance inverted. Otherwise 0 is passed.
        /// </summary>
        internal string PosString
        {
            get
            {
                int iOffsetD = 0;
                if (m_bShowDistInverted)
                    iOffsetD = m_iMaxDistMM - m_iOffsetDistMM;
                // The first argument is the flag clsGraphic.eUnit == 0; the same eUnit also
                // formats the diameter below.
                var sPos = m_oPos.GetString(clsGraphic.eUnit == 0, iOffsetD);
                if (m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.ScanApp_FLS)
                {
                    // The value from GetDiameterMMAtSSPos is rounded to whole millimetres before
                    // use; radiusMM holds this value despite its name.
                    float radiusMM = (int)Math.Round(GetDiameterMMAtSSPos(m_oPos));
                    sPos += ", Ø:" + LenStr((float)(int)Math.Round(radiusMM), clsGraphic.eUnit);
                    // Gives the deviation from the nominal diameter. With DiameterMM 300 and a
                    // value of 306, 306/300 - 1 = 0.02, and the format "0.0 %)" turns that into
                    // "2.0 %)", so the text ends " (2.0 %)".
                    sPos += " (" + (radiusMM / m_iDiameterMM - 1f).ToString("0.0 %)");
                }
                return sPos;
            }
        }

        /// <summary>
        /// The clock offset as a fraction of sSSPos.maxUnfoldMM, scaled to 12 hours. If maxUnfoldMM
        /// were 1000, an offset of 250 would give 3 h.
        /// </summary>
        internal float ClockShiftH => (float)(m_iOffsetClockMM / (double)TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM * 12.0d);

        // xml config


        internal FileInfo HeaderFile
        {
            get => m_oHeaderFile;

            set => m_oHeaderFile = value;
        }

        internal DirectoryInfo PhotoDir
        {
            get => m_oPhotoDir;

            set => m_oPhotoDir = value;
        }

        internal string ScanAppString
        {
            get => m_sScanAppString;

            set => m_sScanAppString = value;
        }

        internal TORLATIX.ScanEx.Base.VB.enmScanApp ScanApp => m_eScanApp;

        internal FileInfo RPPVideoFile => m_oRPPVideoFileInfo;

        internal TORLATIX.ScanEx.Base.VB.enmLaserType LaserType => m_laserType;

        internal int FovYHeightMM => m_fovYHeightMM;

        internal float Dia200MMPX => m_dia200MMPX;

        internal float Dia300MMPX => m_dia300MMPX;

        internal float Dia400MMPX => m_dia400MMPX;

        internal float Dia500MMPX => m_dia500MMPX;

        internal float Dia600MMPX => m_dia600MMPX;

        internal float MinRadiusMM => m_minRadiusMM;

        internal float MaxRadiusMM => m_maxRadiusMM;

        internal float MinRadiusScaleMM => m_minRadiusScaleMM;

        internal float MaxRadiusScaleMM => m_maxRadiusScaleMM;

        internal FileInfo IPFFileInfo => m_oIPFFileInfo;

        internal TORLATIX.ScanEx.Base.CS.clsIPF IPF => m_oIPF;

        internal double InclMin => m_fInclMin;

        internal double InclMax => m_fInclMax;

        internal double DepthMin => m_fDepthMin;

        internal double DepthMax => m_fDepthMax;

        internal float DepthStartMM
        {
            get => m_fAltitudeStartMM;

            set => m_fAltitudeStartMM = value;
        }

        internal float DepthEndMM
        {
            get => m_fAltitudeEndMM;

            set => m_fAltitudeEndMM = value;
        }

        internal double DepthScale => m_fDepthScale;

        internal int MinDistMM => m_iMinDistMM;

        internal int MaxDistMM => m_iMaxDistMM;

        internal int DiameterMM => m_iDiameterMM;

        internal int OffsetDistMM => m_iOffsetDistMM;

        internal int OffsetClockMM => m_iOffsetClockMM;

        internal double OffsetClockH => m_iOffsetClockMM / (double)TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM * 12.0d;

        /// <summary>
        /// The same fraction scaled to 360. With maxUnfoldMM 1000, an offset of 250 gives 90
        /// degrees; RotationFVDeg and get_RotationBVDeg use it.
        /// </summary>
        internal double OffsetClockDeg => m_iOffsetClockMM / (double)TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM * 360.0d;

        /// <summary>
        /// Front view rotation for an FV array index: that entry's fAngleFV minus OffsetClockDeg.
        /// An index outside m_oarrFV throws.
        /// </summary>
        [IndexerName("RotationFVDeg")]
        internal double this[int indexFV]
        {
            get
            {
                {
                    ref var withBlock = ref m_oarrFV[indexFV];
                    return withBlock.fAngleFV - OffsetClockDeg;
                }
            }
        }

        /// <summary>
        /// Back view rotation with the opposite signs: OffsetClockDeg minus the entry's fAngleBV,
        /// read from the same m_oarrFV array.
        /// </summary>
        internal double get_RotationBVDeg(int indexBV)
        {
            {
                ref var withBlock = ref m_oarrFV[indexBV];
                return -withBlock.fAngleBV + OffsetClockDeg;
            }
        }

        internal bool ShowDistInverted
        {
            get => m_bShowDistInverted;

            set => m_bShowDistInverted = value;
        }

        internal ESM.clsSS[] SS => m_oarrSS;

        internal ESM.clsFV[] FV => m_oarrFV;

        internal int[] FVMM => m_oarrFVMM;

        internal int SSH => m_iSSH;

        internal int TNH
        {
            get => m_iTNH;

            set => m_iTNH = value;
        }

        internal int SSW_IPF => m_iSSW_IPF;

        internal double TN_MMperPixel => m_fTN_MMperPixel;

        internal double PxMM => m_pxMM;

        internal int TN_TotalLengthPX => m_iTN_TotalLengthPX;

        internal int TargetWidthSS_DS => m_iTargetWidthSS_DS;

        internal FileStream StreamSS => m_oStreamSS;

        internal FileStream StreamFV => m_oStreamFV;

        internal int UnfoldShiftMM
        {
            get => m_iUnfoldShiftMM;

            set => m_iUnfoldShiftMM = value;
        }

        internal bool UseOriginalDSScan
        {
            get => m_bUseOriginalDSScan;

            set => m_bUseOriginalDSScan = value;
        }

        internal int FvIntervalMM => m_iFVIntervalMM;

        internal int UnfoldDir => m_iUnfoldDir;

        internal double CenterX => m_dCenterX;

        /// <summary>
        /// Moves CenterX by the change in offset. Going from 0 to 5 adds 5, then going to 2
        /// subtracts 3, so CenterX always equals its base value plus the current offset.
        /// </summary>
        internal int OffsetX
        {
            get => m_iOffsetX;

            set
            {
                m_dCenterX += value - m_iOffsetX;
                m_iOffsetX = value;
            }
        }

        internal double CenterY => m_dCenterY;

        internal int OffsetY
        {
            get => m_iOffsetY;

            set
            {
                m_dCenterY += value - m_iOffsetY;
                m_iOffsetY = value;
            }
        }

        internal double CenterX2 => m_dCenterX2;

        internal int OffsetX2
        {
            get => m_iOffsetX2;

            set
            {
                m_dCenterX2 += value - m_iOffsetX2;
                m_iOffsetX2 = value;
            }
        }

        internal double CenterY2 => m_dCenterY2;

        internal int OffsetY2
        {
            get => m_iOffsetY2;

            set
            {
                m_dCenterY2 += value - m_iOffsetY2;
                m_iOffsetY2 = value;
            }
        }

        internal double ViewRadiusX => m_dViewRadiusX;

        /// <summary>
        /// Works like the offset setters: ViewRadiusX is shifted by the change in m_iOffsetR.
        /// </summary>
        internal int ViewRadiusOffset
        {
            get => m_iOffsetR;

            set
            {
                m_dViewRadiusX += value - m_iOffsetR;
                m_iOffsetR = value;
            }
        }

        internal double ViewRadiusX2 => m_dViewRadiusX2;

        internal int ViewRadiusOffset2
        {
            get => m_iOffsetR2;

            set
            {
                m_dViewRadiusX2 += value - m_iOffsetR2;
                m_iOffsetR2 = value;
            }
        }

        internal double FactorRY => m_dFactorRY;

        internal double CamHeight => m_dCamHeight;

        internal double CamTwist => m_dCamTwist;

        internal double PolyX3 => m_dPolyX3;

        internal double PolyX2 => m_dPolyX2;

        internal double PolyX => m_dPolyX;

        internal double PolyC => m_dPolyC;

        internal double ViewAngle => m_viewAngle;

        internal double StartScanAngle => m_dStartScanAngle;

        internal double ZInit => m_dZInit;

        internal int TopWidth => m_iTopWidth;

        internal int Overlap => m_iOverlap;

        internal int SearchSteps => m_iSearchSteps;

        /// <summary>
        /// The setter stores the full path given by DirectoryInfo, so a relative value is resolved
        /// against the current directory at the moment it is set.
        /// </summary>
        internal static string DefaultDataPath
        {
            get => m_sDefaultDataPath;

            set => m_sDefaultDataPath = new DirectoryInfo(value).FullName;
        }

        /// <summary>
        /// Only stores the owning form. The survey values are assigned before Init, which expects
        /// them to be present.
        /// </summary>
        internal clsInspection(frmMain oMain)
        {
            m_oMain = oMain;
        }

        /// <summary>
        /// Checks the diameter and side scan height, fixes altitude order and zero gamma values,
        /// sorts the graphics, then derives the scanner-specific values. The front view values
        /// depend on CamHeight, StartScanAngle, ViewRadiusX and FactorRY already being loaded.
        /// </summary>
        internal void Init()
        {
            frmBase.SE.Log("Init Inspection:");

            // check unfold distance
            if (m_iDiameterMM > 0 & m_iSSH > 0)
            {
                // The expected unfold length is the pipe circumference. For 300 mm, 300 * π =
                // 942.48 rounds to 942, and any sSSPos.maxUnfoldMM outside 937..947 shows the
                // warning. Panoramo scans skip this check.
                int dummy = (int)Math.Round(m_iDiameterMM * Math.PI);
                if (m_eScanApp != TORLATIX.ScanEx.Base.VB.enmScanApp.ScanApp_Panoramo & (TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM < dummy - 5 | TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM > dummy + 5))
                    _ = MessageBox.Show(null, "The unfold distance: " + dummy + " does not correspond to the sampling rate x sidescan height: " + TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Reached when the diameter or side scan height is 0 or negative. The message is
                // shown and then Application.Exit is called.
                frmBase.SE.Msg("clsInspection.Init: invalid m_diameterMM or m_ssH");
                Application.Exit();
            }

            // swap downstream/upstream altitudes
            if (!m_bInspIsDownstreams)
            {
                // Swaps the two altitudes so that start and end follow the upstream inspection
                // direction.
                float dummy = m_fAltitudeStartMM;
                m_fAltitudeStartMM = m_fAltitudeEndMM;
                m_fAltitudeEndMM = dummy;
            }

            // set gamma to 1, if not set before
            if (m_oMain.GammaExp == 0.0f)
                m_oMain.GammaExp = 1.0f;
            // A gamma exponent of 0 is treated as unset and replaced by 1, for the main form, the
            // front view form and the overview form alike.
            if (m_oMain.FrmFront.GammaExp == 0.0f)
                m_oMain.FrmFront.GammaExp = 1.0f;
            if (m_oMain.FrmOverview.GammaExp == 0.0f)
                m_oMain.FrmOverview.GammaExp = 1.0f;

            // sort m_oGraphicList        
            m_oGraphicList.Sort(new cGraphicComparer());

            // precalculate FV paramters
            frmBase.SE.Log("Init Inspection: FV precalculations");
            // Example: with SearchSteps 0 or 3, maxBlendH is 7. With TopWidth 40, Overlap is (40 +
            // 14) / 2 = 27. With TopWidth 41 it is 27.5, which rounds to even, giving 28.
            if (m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.ScanApp_Streacom)
            {
                int maxBlendH;
                if (m_iSearchSteps == 0)
                    maxBlendH = 7;
                else
                    maxBlendH = (1 << m_iSearchSteps) - 1;
                m_iOverlap = (int)Math.Round((m_iTopWidth + 2 * maxBlendH) / 2.0d);
            }
            if ((m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.ScanApp_Streacom) | (m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.ScanApp_Nidetec_3Step_PA_Scan) | (m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.ScanApp_Panoramo))
            {
                // Computed for Streacom, Nidetec 3-step and Panoramo scans; for other scanners
                // these three keep their previous values.
                m_dViewRadiusY = m_dViewRadiusX * m_dFactorRY;
                // The constant converts degrees to radians. With CamHeight 50 and StartScanAngle
                // 45, tan is 1 and ZInit is 50. A start angle of 0 makes tan 0 and ZInit infinite.
                m_dZInit = m_dCamHeight / Math.Tan(0.017453292519943295d * m_dStartScanAngle);
                m_dCamOffsetY = TORLATIX.ScanEx.Base.VB.sSSPos.maxRadiusMM - m_dCamHeight;
            }

            // calc unfold distance and set IPF specific settings for Panoramo/FlowLine scans
            if (m_eScanApp == TORLATIX.ScanEx.Base.VB.enmScanApp.ScanApp_Panoramo & m_bIsManhole)
            {
                // Only Panoramo manhole scans reach here. Zero-valued clock offset and unfold
                // shift get defaults taken from the IPF.
                frmBase.SE.Log("Init Inspection: PanoSI Settings");
                if (m_iOffsetClockMM == 0)
                {
                    double dHelp = m_oIPF.Angle12DEG % 360d;
                    if (dHelp > 180d)
                        dHelp -= 360d; // convert 0 .. 360 in -180 ... +180
                    // Example: Angle12DEG 270 stays 270 after % 360. Being above 180, it becomes
                    // -90, so the offset is -90/360 of maxUnfoldMM, which is -250 for a
                    // maxUnfoldMM of 1000.
                    m_iOffsetClockMM = (int)Math.Round(dHelp / 360d * TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM);
                }
                // A shift of 0 counts as unset and becomes half of sSSPos.maxUnfoldMM.
                if (m_iUnfoldShiftMM == 0)
                    m_iUnfoldShiftMM = TORLATIX.ScanEx.Base.VB.sSSPos.maxUnfoldMM / 2;

                // invert m_frmMain distance: look down on side scan
                {
                    // The IPF decides the distance inversion. FrmM1's invert checkbox is updated
                    // whichever form owns this inspection.
                    m_bShowDistInverted = m_oIPF.IsDistInverted;
                    frmBase.SE.FrmM1.m_invertDistance.Checked = m_bShowDistInverted;
                }
            }

            // pre sized ScanStreamArray
            m_iTargetWidthSS_DS = 1000; // init default maximum    
        }
    }
}
