/*
 * Applies one header key/value pair at a time to the fields of clsInspection, choosing the field
 * by an exact, case-sensitive match on the key. ParseHeaderFor_ALL covers section, inspection,
 * contractor, observation time, display and graphic keys, and returns false only when it does not
 * know the key. ParseHeaderFor_DS2_TLI covers scan geometry keys and returns true for every key,
 * known or not. The date and time arrays are passed by reference between calls so that separate
 * date and time lines combine into one value. Diameter and sample height each recompute the scale,
 * so either may come first.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using TORLATIX.Core;
using TORLATIX.ScanEx.Base.VB;

namespace TORLATIX.ScanExplorer
{
    internal partial class clsInspection
    {
        /// <summary>
        /// aDate and aTime keep the last split date and time across calls; both must be non-null on
        /// entry, because each date or time case reads the Length of the other array before
        /// assigning it.
        /// </summary>
        internal bool ParseHeaderFor_ALL(string key, string inival, ref string[] aDate, ref string[] aTime)
        {
            var switchExpr = key;
            switch (switchExpr)
            {
                case "SECTION_NO":
                    {
                        m_iSectNo = clsNum.ToLong(inival);
                        break;
                    }

                case "SECTION_NAME":
                    {
                        m_sSectName = inival;
                        break;
                    }

                // Both key spellings write the same field; node names are trimmed, while names
                // such as SECTION_NAME keep their whitespace.
                case "SECTION_STARTNODE":
                case "MANHOLE_START":
                    {
                        m_sSectNodeStart = inival.Trim();
                        break;
                    }

                case "SECTION_ENDNODE":
                case "MANHOLE_END":
                    {
                        m_sSectNodeEnd = inival.Trim();
                        break;
                    }

                case "SECTION_FLOW":
                    {
                        // "MH" matches in any case but is not trimmed, and leaves the flow flag
                        // unchanged. For any other value, only "2" after trimming sets flow from
                        // node 2 to node 1. Every other value, including empty or " MH ", sets the
                        // flag to true.
                        if (inival.ToUpper() == "MH")
                            m_bIsManhole = true;
                        else
                            m_bSectFlowsFromNode1toNode2 = Conversions.ToBoolean(Interaction.IIf(inival.ToUpper().Trim() == "2", false, true));
                        break;
                    }

                case "SECTION_LENGTH":
                    {
                        // Metres to whole millimetres: "12.3456" gives 12345.6, which rounds to
                        // 12346. Math.Round rounds halves to even, so 0.0005 m gives 0. The
                        // checked cast throws OverflowException for results beyond the int range.
                        m_iSectLengthMM = checked((int)Math.Round(clsNum.ToDbl(inival) * 1000d));
                        break;
                    }

                case "SECTION_ALTSTART":
                case "DEPTH_START":
                    {
                        // Kept as a float in millimetres without rounding: "1.25" gives 1250.
                        m_fAltitudeStartMM = clsNum.ToSng(inival) * 1000f;
                        break;
                    }

                case "SECTION_ALTEND":
                case "DEPTH_END":
                    {
                        m_fAltitudeEndMM = clsNum.ToSng(inival) * 1000f;
                        break;
                    }

                case "INSPECTION_NO":
                    {
                        m_iInspNo = clsNum.ToInt(inival);
                        break;
                    }

                case "INSPECTION_NAME":
                    {
                        m_sInspName = inival;
                        break;
                    }

                case "INSPECTION_WEATHER":
                case "WEATHER":
                    {
                        m_sInspWeather = inival;
                        break;
                    }

                case "INSPECTION_OPERATOR":
                case "OPERATOR":
                    {
                        m_sInspOperator = inival;
                        break;
                    }

                case "INSPECTION_CLEANED":
                case "CLEANING":
                    {
                        m_sInspCleaned = inival;
                        break;
                    }

                case "INSPECTION_CATALOGUE":
                    {
                        m_sInspCatalogue = inival;
                        break;
                    }

                case "INSPECTION_DIRECTION":
                case "DIRECTION":
                    {
                        // Only "U" (any case, trimmed) means upstream; every other value,
                        // including empty, means downstream.
                        m_bInspIsDownstreams = Conversions.ToBoolean(Interaction.IIf(inival.ToUpper().Trim() == "U", false, true));
                        break;
                    }

                case "CONTRACTOR_NAME":
                    {
                        m_sContractorName = inival;
                        break;
                    }

                case "CONTRACTOR_STREET":
                    {
                        m_sContractorStreet = inival;
                        break;
                    }

                case "CONTRACTOR_CITY":
                    {
                        m_sContractorCity = inival;
                        break;
                    }

                case "CONTRACTOR_TEL":
                    {
                        m_sContractorTel = inival;
                        break;
                    }

                case "CONTRACTOR_FAX":
                    {
                        m_sContractorFax = inival;
                        break;
                    }

                case "CONTRACTOR_EMAIL":
                    {
                        m_sContractorEmail = inival;
                        break;
                    }

                case "OBSERVATION_NO":
                    {
                        m_iObsNo = clsNum.ToInt(inival);
                        break;
                    }

                case "OBSERVATION_DATE":
                    {
                        // The DateTime is built only when the date has three '/' parts and the
                        // time has three ':' parts. A date line alone leaves m_oObsDateTime
                        // unchanged until a valid time line arrives, and the reverse also holds.
                        aDate = inival.Split('/');
                        if (aDate.Length == 3 & aTime.Length == 3)
                            m_oObsDateTime = modGlobal.StringsToDateTime(aDate, aTime);
                        break;
                    }

                case "OBSERVATION_TIME":
                    {
                        aTime = inival.Split(':');
                        if (aDate.Length == 3 & aTime.Length == 3)
                            m_oObsDateTime = modGlobal.StringsToDateTime(aDate, aTime);
                        break;
                    }

                case "UNIT":
                    {
                        // Only "M" in any case, untrimmed, selects metres; every other value,
                        // including empty, selects feet. eUnit is reached through the type, so the
                        // setting is shared by every clsGraphic.
                        if (inival.ToUpper() == "M")
                            clsGraphic.eUnit = clsUC.enmMeasureUnit.mu_m;
                        else
                            clsGraphic.eUnit = clsUC.enmMeasureUnit.mu_ft;
                        break;
                    }

                case "GAMMAEXP_SS":
                    {
                        // The suffix picks the target: SS sets m_oMain itself, FV sets its
                        // FrmFront and OV sets its FrmOverview. The same mapping applies to the
                        // CONTRAST keys.
                        m_oMain.GammaExp = clsNum.ToSng(inival);
                        break;
                    }

                case "GAMMAEXP_FV":
                    {
                        m_oMain.FrmFront.GammaExp = clsNum.ToSng(inival);
                        break;
                    }

                case "GAMMAEXP_OV":
                    {
                        m_oMain.FrmOverview.GammaExp = clsNum.ToSng(inival);
                        break;
                    }

                case "CONTRAST_SS":
                    {
                        m_oMain.Contrast = clsNum.ToSng(inival);
                        break;
                    }

                case "CONTRAST_FV":
                    {
                        m_oMain.FrmFront.Contrast = clsNum.ToSng(inival);
                        break;
                    }

                case "CONTRAST_OV":
                    {
                        m_oMain.FrmOverview.Contrast = clsNum.ToSng(inival);
                        break;
                    }

                case "DISTANCE_START":
                    {
                        m_iMinDistMM = clsNum.ToInt(inival);
                        break;
                    }

                case "DISTANCE_END":
                    {
                        // The check uses whatever m_iMinDistMM holds now, so it is meaningful only
                        // if DISTANCE_START came earlier. On failure only a message is shown; both
                        // values are kept.
                        m_iMaxDistMM = clsNum.ToInt(inival);
                        if (m_iMaxDistMM < m_iMinDistMM)
                        {
                            frmBase.SE.Msg("Error in clsInspection.LoadHeaderFile: DISTANCE_END < DISTANCE_START");
                        }

                        break;
                    }

                case "THUMBNAIL_HEIGHT":
                    {
                        m_iTNH = clsNum.ToInt(inival);
                        break;
                    }

                case "STARTOFFSETMM":
                    {
                        m_iOffsetDistMM = clsNum.ToInt(inival);
                        break;
                    }

                case "STARTOFFSETCLOCKH":
                    {
                        m_iOffsetClockMM = clsNum.ToInt(inival);
                        break;
                    }

                case "VERTICALSHIFTMM":
                    {
                        m_iUnfoldShiftMM = clsNum.ToInt(inival);
                        break;
                    }

                case "SSDIR":
                    {
                        // The integer is cast with no range check, so a number with no named
                        // enmSSDir member is stored as is.
                        m_eSSDir = (enmSSDir)clsNum.ToInt(inival);
                        break;
                    }

                case "INVERTDISTANCE":
                    {
                        // Conversions.ToBoolean accepts "True"/"False" text and numeric text,
                        // where zero is false. Any other text throws InvalidCastException, which
                        // is not caught here.
                        m_bShowDistInverted = Conversions.ToBoolean(inival);
                        break;
                    }

                case "NEXTID":
                    {
                        clsGraphic.iNextID = clsNum.ToInt(inival);
                        break;
                    }

                case "GRAPHIC":
                    {
                        try
                        {
                            // Each GRAPHIC line is split on ';' and passed whole to a new
                            // clsGraphic. A failure stops the wait form, shows a message and skips
                            // only that graphic. Parsing continues and the method still returns
                            // true. SetProjectError and ClearProjectError keep the VB Err object
                            // in step with the caught exception.
                            m_oGraphicList.Add(new clsGraphic(this, inival.Split(';')));
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            frmBase.SE.StopWaitForm();
                            frmBase.SE.Msg("An error occured during the reading of the graphics." + Constants.vbCrLf + "This is most probably due to an older graphic data format. " + Constants.vbCrLf + "The graphics will be skipped.");
                            ProjectData.ClearProjectError();
                        }

                        break;
                    }

                default:
                    {
                        // Any key not listed returns false; every matched key returns true,
                        // whatever its value.
                        return false;
                    }
            }

            return true;
        }

        /// <summary>
        /// Geometry keys are stored on this instance and in sSSPos; an unrecognised key falls out
        /// of the switch and the method still returns true.
        /// </summary>
        internal bool ParseHeaderFor_DS2_TLI(string key, string inival)
        {
            var switchExpr = key;
            switch (switchExpr)
            {
                case "DIAMETER":
                    {
                        m_iDiameterMM = clsNum.ToInt(inival);
                        // The radius is half the diameter, rounded half to even: 300 gives 150,
                        // and 301 gives 150.5, which rounds to 150.
                        sSSPos.maxRadiusMM = checked((int)Math.Round(m_iDiameterMM / 2d));
                        if (m_iSSH > 0 & m_iDiameterMM > 0)
                        {
                            // The scale is pixels per millimetre of circumference: sample height /
                            // (diameter · π). maxUnfoldMM = SSH / m_pxMM reduces to diameter · π.
                            // For example, SSH 942 and diameter 300 give about 0.9995 px/mm and
                            // 942 mm, whatever SSH is. Both lines run only when both values are
                            // positive, so the division is never by zero.
                            m_pxMM = m_iSSH / (double)m_iDiameterMM / Math.PI;
                            sSSPos.maxUnfoldMM = checked((int)Math.Round(m_iSSH / m_pxMM));
                        }

                        break;
                    }

                case "SAMPLEHEIGHT":
                    {
                        m_iSSH = clsNum.ToInt(inival);
                        // Without a diameter, or with a SAMPLEHEIGHT of 0, the scale is left
                        // unchanged, as a zero scale cannot be divided by.
                        if (m_iSSH > 0 & m_iDiameterMM > 0)
                        {
                            m_pxMM = m_iSSH / (double)m_iDiameterMM / Math.PI;
                            sSSPos.maxUnfoldMM = checked((int)Math.Round(m_iSSH / m_pxMM));
                        }

                        break;
                    }

                case "STARTHOUR":
                    {
                        // The start hour is kept as a float in sSSPos, next to the radius and
                        // unfold limits set above.
                        sSSPos.startH = clsNum.ToSng(inival);
                        break;
                    }

                case "UNFOLDDIR":
                    {
                        m_iUnfoldDir = clsNum.ToInt(inival);
                        break;
                    }

                case "CENTERX":
                    {
                        // The centre, view radius and factor keys are read as floats, while the
                        // OFFSET keys are read through clsNum.ToInt into integer fields.
                        m_dCenterX = clsNum.ToSng(inival);
                        break;
                    }

                case "OFFSETX":
                    {
                        m_iOffsetX = clsNum.ToInt(inival);
                        break;
                    }

                case "CENTERY":
                    {
                        m_dCenterY = clsNum.ToSng(inival);
                        break;
                    }

                case "OFFSETY":
                    {
                        m_iOffsetY = clsNum.ToInt(inival);
                        break;
                    }

                case "VIEWRADIUSX":
                    {
                        m_dViewRadiusX = clsNum.ToSng(inival);
                        break;
                    }

                case "OFFSETR":
                    {
                        m_iOffsetR = clsNum.ToInt(inival);
                        break;
                    }

                case "FACTORRY":
                    {
                        m_dFactorRY = clsNum.ToSng(inival);
                        break;
                    }

                case "STARTSCANANGLE":
                    {
                        m_dStartScanAngle = clsNum.ToSng(inival);
                        break;
                    }

                case "TOPWIDTH":
                    {
                        m_iTopWidth = clsNum.ToInt(inival);
                        break;
                    }

                case "SEARCHSTEPS":
                    {
                        m_iSearchSteps = clsNum.ToInt(inival);
                        break;
                    }

                case "CAMERATWIST":
                    {
                        m_dCamTwist = clsNum.ToSng(inival);
                        break;
                    }

                case "CAMERAHEIGHT":
                    {
                        m_dCamHeight = clsNum.ToSng(inival);
                        break;
                    }

                // Both key spellings set the same front-view interval in millimetres; the last one
                // read wins.
                case "DISTPERFVMM":
                case "FV_INTERVAL":
                    {
                        m_iFVIntervalMM = clsNum.ToInt(inival);
                        break;
                    }

                case "USEORIGINALDSSCAN":
                    {
                        // The same Conversions.ToBoolean rules as INVERTDISTANCE apply:
                        // unrecognised text throws and is not caught here.
                        m_bUseOriginalDSScan = Conversions.ToBoolean(inival);
                        break;
                    }

                case "VIEWANGLE":
                    {
                        m_viewAngle = clsNum.ToSng(inival);
                        break;
                    }

                case "POLY_X3":
                    {
                        // Each POLY key overwrites only its own coefficient, so a header may set
                        // any subset and the rest keep their earlier values.
                        m_dPolyX3 = clsNum.ToSng(inival);
                        break;
                    }

                case "POLY_X2":
                    {
                        m_dPolyX2 = clsNum.ToSng(inival);
                        break;
                    }

                case "POLY_X":
                    {
                        m_dPolyX = clsNum.ToSng(inival);
                        break;
                    }

                case "POLY_C":
                    {
                        m_dPolyC = clsNum.ToSng(inival);
                        break;
                    }
            }

            // Reached for every key, including unknown ones, so a false result never comes from
            // this method.
            return true;
        }
    }
}
