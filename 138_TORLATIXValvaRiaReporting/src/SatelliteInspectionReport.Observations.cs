/*
 * Turns inspection data tables into List & Label report data for a satellite (lateral) inspection
 * print. GetObservations converts each observation row into a ReportObservation, fills defaults
 * for blank numeric columns and attaches up to two photos. SetVariablesOnGraphics reads the first
 * rows of m_tblSectionInspection and m_tblLsInspection and registers, on m_LL, flow-direction
 * variables, pipe-dimension variables and symbol image paths. It also registers the lateral's
 * start and end distances along the main section, taken from an AUX004 observation. Both methods
 * rely on GeneralPrintSettings, and SetVariablesOnGraphics needs both tables filled first;
 * m_tblLsInspection must have at least one row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using combit.ListLabel18;
using System.Data;
using System.IO;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SatelliteInspectionReport : SectionInspectionReport
    {
       /// <summary>
       /// Builds one ReportObservation per row, in table order; an empty table yields an empty
       /// list.
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
        private List<SectionInspectionReport.ReportObservation> GetObservations(DataTable tblObs)
        {
            
            List<SectionInspectionReport.ReportObservation> lstObs = new List<SectionInspectionReport.ReportObservation>();
           
            for(int i=0;i<tblObs.Rows.Count;i++)
            {
                SectionInspectionReport.ReportObservation obs = new SectionInspectionReport.ReportObservation();
                // The ID column must hold a Guid string; DBNull gives an empty string and new Guid
                // then throws.
                obs.ID = new Guid(tblObs.Rows[i]["ID"].ToString());
                // OBS_Counter has no blank fallback, unlike distance and code type, so an empty
                // value makes Convert.ToInt32 throw.
                obs.Counter = Convert.ToInt32(tblObs.Rows[i]["OBS_Counter"].ToString());
                // DBNull.ToString() returns an empty string, so a null distance falls back to 0
                // here.
                if (string.IsNullOrEmpty(tblObs.Rows[i]["OBS_Distance"].ToString()))
                {
                    obs.Distance = 0;
                }
                else
                {
                    obs.Distance = Convert.ToDecimal(tblObs.Rows[i]["OBS_Distance"]);
                }
                obs.CDcode1 = (string.IsNullOrEmpty(tblObs.Rows[i]["OBS_Code"].ToString()) ? "" :tblObs.Rows[i]["OBS_Code"].ToString() );
                obs.Opcode = tblObs.Rows[i]["OBS_OpCode"].ToString();
                obs.ObsText = tblObs.Rows[i]["OBS_Text"].ToString();
                if(string.IsNullOrEmpty(tblObs.Rows[i]["OBS_TypeOfCode"].ToString()))
                {
                    obs.CodeTypeFlag = 0;
                }
                else
                {
                    // OBS_TypeOfCode must be an integer string when present; a blank value leaves
                    // CodeTypeFlag at 0.
                    obs.CodeTypeFlag = Convert.ToInt32(tblObs.Rows[i]["OBS_TypeOfCode"].ToString());
                }
                obs.MPEGCounter = tblObs.Rows[i]["MPEG_Counter"].ToString();
                obs.VideoCounter = tblObs.Rows[i]["VIDEO_Counter"].ToString();
                // Joins code and counter as text, e.g. code "A" and counter "12" give "A12".
                obs.ContinuousDefect = tblObs.Rows[i]["OBS_Code"].ToString() + tblObs.Rows[i]["OBS_Counter"].ToString();
                // Level, Rate and MaintGrade get fixed "0" values and WaterLevel gets 0, none of
                // them read from the row.
                obs.Level = "0";
                obs.Rate = "0";
                obs.MaintGrade = "0";
                obs.WaterLevel =0;
                obs.ClockPosition1 = tblObs.Rows[i]["OBS_ClockPosition1"].ToString();
                obs.ClockPosition2 = tblObs.Rows[i]["OBS_ClockPosition2"].ToString();
 
                Guid secObsID = new Guid(tblObs.Rows[i]["ID"].ToString());


                List<SectionInspectionReport.ReportPicture> lstPicture = new List<SectionInspectionReport.ReportPicture>();

                // The two suffixes select columns SecObs_PhotoFile and SecObs1_PhotoFile, so an
                // observation gets at most two pictures.
                string[] PhotoNames = { "", "1" };

                foreach (string PhotoNr in PhotoNames)
                {
                    string PhotoField = string.Format("SecObs{0}_PhotoFile", PhotoNr);
                    string PhotoFieldOriginalName = string.Format("SecObs{0}_PhotoOriginalFile", PhotoNr);
                    // A blank photo column is skipped, so PictureList may hold zero, one or two
                    // entries.
                    if (string.IsNullOrWhiteSpace(tblObs.Rows[i][PhotoField].ToString()))
                        continue;
                    SectionInspectionReport.ReportPicture picObs = new SectionInspectionReport.ReportPicture();
                    picObs.Key = tblObs.Rows[i][PhotoField].ToString();
                    // Every picture gets the same folder under the project root. Key holds the
                    // stored file name, and FileName comes from the matching original-name column.
                    picObs.FilePath = Path.Combine(GeneralPrintSettings.ProjectRootFolder, TORLATIX.ValvaRia.Const.FO_INSPECTIONIMAGES, TORLATIX.ValvaRia.Const.FO_SATELLITEINSPECTIONIMAGES);
                    picObs.FileName = tblObs.Rows[i][PhotoFieldOriginalName].ToString();
                    // Like obs.Distance above, a blank OBS_Distance falls back to 0.
                    picObs.ObsDistance = string.IsNullOrEmpty(tblObs.Rows[i]["OBS_Distance"].ToString()) ? 0 : Convert.ToDecimal(tblObs.Rows[i]["OBS_Distance"]);
                    picObs.ObsText = tblObs.Rows[i]["OBS_Text"].ToString();
                    // Timecode comes from VIDEO_Counter by default and from MPEG_Counter when
                    // printTimecodeMPEG is set.
                    if (!SecPrintOptions.printTimecodeMPEG)
                        picObs.ObsTimecode = tblObs.Rows[i]["VIDEO_Counter"].ToString();
                    else
                        picObs.ObsTimecode = tblObs.Rows[i]["MPEG_Counter"].ToString();
                    lstPicture.Add(picObs);
                }

                // PictureList is assigned even when empty, so it is not left null.
                obs.PictureList = lstPicture;

                lstObs.Add(obs);
            }
            return lstObs;
        }
      
        /// <summary>
        /// Adds the graphic variables once per call. Calling it again would add the same variable
        /// names again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetVariablesOnGraphics()
        {
    
            if (m_tblSectionInspection.Rows.Count > 0)
            {//gather all rest of variables from secinspection
                // Start dimension and flow1.emf go together, and so do End and flow2.emf.
                // INS_Direction "0" with SEC_Direction "1" picks Start, and flipping either value
                // flips the choice. For example, INS "1" with SEC "1" picks End and flow2.emf.
                if (m_tblSectionInspection.Rows[0]["INS_Direction"].ToString().Equals("0"))
                {
                    
                    if (m_tblSectionInspection.Rows[0]["SEC_Direction"].ToString().Equals("1"))
                    {
                        m_LL.Variables.Add("gvFlowDirection",m_tblSectionInspection.Rows[0]["SEC_PipeDimension1Start"]);
                        m_LL.Variables.Add("gvSurfaceProtection",m_tblSectionInspection.Rows[0]["SEC_PipeDimension1End"]);
                        m_LL.Variables.Add("gvPositionImg", Path.Combine(GeneralPrintSettings.CommonResourcesPath, TORLATIX.ValvaRia.Const.FO_SYMBOLS, "flow1.emf"));
                    }
                    else
                    {
                        m_LL.Variables.Add("gvFlowDirection",m_tblSectionInspection.Rows[0]["SEC_PipeDimension1End"]);
                        m_LL.Variables.Add("gvSurfaceProtection",m_tblSectionInspection.Rows[0]["SEC_PipeDimension1Start"]);
                        m_LL.Variables.Add("gvPositionImg", Path.Combine(GeneralPrintSettings.CommonResourcesPath, TORLATIX.ValvaRia.Const.FO_SYMBOLS, "flow2.emf"));
                       
                    }
                    
                }
                else
                {
                    
                    if (m_tblSectionInspection.Rows[0]["SEC_Direction"].ToString().Equals("1"))
                    {
                        m_LL.Variables.Add("gvFlowDirection", m_tblSectionInspection.Rows[0]["SEC_PipeDimension1End"]);
                        m_LL.Variables.Add("gvSurfaceProtection",m_tblSectionInspection.Rows[0]["SEC_PipeDimension1Start"]);
                        m_LL.Variables.Add("gvPositionImg", Path.Combine(GeneralPrintSettings.CommonResourcesPath,TORLATIX.ValvaRia.Const.FO_SYMBOLS, "flow2.emf"));
                    }
                    else
                    {
                        m_LL.Variables.Add("gvFlowDirection",m_tblSectionInspection.Rows[0]["SEC_PipeDimension1Start"]);
                        m_LL.Variables.Add("gvSurfaceProtection",m_tblSectionInspection.Rows[0]["SEC_PipeDimension1End"]);
                        m_LL.Variables.Add("gvPositionImg", Path.Combine(GeneralPrintSettings.CommonResourcesPath,TORLATIX.ValvaRia.Const.FO_SYMBOLS,"flow1.emf"));
                       
                    }
                }
                
            }
            else
            {
                // Without a main-section row, flow and surface values are empty strings and the
                // flow2.emf symbol is used.
                m_LL.Variables.Add("gvFlowDirection", "");
                m_LL.Variables.Add("gvSurfaceProtection", "");
                m_LL.Variables.Add("gvPositionImg",Path.Combine(GeneralPrintSettings.CommonResourcesPath, TORLATIX.ValvaRia.Const.FO_SYMBOLS, "flow2.emf"));
            }
            // The lateral side looks only at its own INS_Direction. "1" pairs End with flow1.emf;
            // any other value pairs Start with flow2.emf. Rows[0] is read without a count check.
            if (m_tblLsInspection.Rows[0]["INS_Direction"].ToString().Equals("1"))
            {
                
                m_LL.Variables.Add("gvLsFlowDirection", m_tblLsInspection.Rows[0]["SEC_PipeDimension1End"]);
                m_LL.Variables.Add("gvLsSurfaceProtection", m_tblLsInspection.Rows[0]["SEC_PipeDimension1Start"]);
                m_LL.Variables.Add("gvLsPosition", Path.Combine(GeneralPrintSettings.CommonResourcesPath, TORLATIX.ValvaRia.Const.FO_SYMBOLS, "flow1.emf"));
            }
            else
            {
               
                m_LL.Variables.Add("gvLsFlowDirection",m_tblLsInspection.Rows[0]["SEC_PipeDimension1Start"]);
                m_LL.Variables.Add("gvLsSurfaceProtection",m_tblLsInspection.Rows[0]["SEC_PipeDimension1End"]);
                m_LL.Variables.Add("gvLsPosition", Path.Combine(GeneralPrintSettings.CommonResourcesPath, TORLATIX.ValvaRia.Const.FO_SYMBOLS ,"flow2.emf"));
            }

            if (m_tblSectionInspection.Rows.Count > 0)
            {
                // Both casts need the columns typed as Guid; the lateral is matched by its SEC_ID,
                // not its own ID.
                Guid secguid = (Guid)m_tblSectionInspection.Rows[0]["ID"];
                Guid lsguid = (Guid)m_tblLsInspection.Rows[0]["SEC_ID"];
                // Finds the main pipe's AUX004 observation that refers to this lateral, sorted by
                // OBS_Distance so element 0 is the nearest one. The filter keeps only rows whose
                // SEC_ID equals the main section's own ID.
                SECOBS[] ObsSectType = GeneralPrintSettings.CommonUserDatabase.SECOBSS("OBSG_Key = N'AUX004' AND SEC_ID = N'" + secguid + "' AND SEC_ID_LateralRef = N'" + lsguid + "'","OBS_Distance",0,0);
                 // With no matching observation, both distances become empty strings.
                 if (ObsSectType.Length >0 )
                 {
                     // Value throws if the nearest match has a null distance. Section length must
                     // be a decimal column. Example: length 50.0 and distance 12.5 give start 12.5
                     // and end 37.5.
                     decimal disLSSecStart = ObsSectType[0].OBS_Distance.Value;
                     decimal sectionLength = (decimal)m_tblSectionInspection.Rows[0]["IN_SecPhysInspectionLength"];
                     m_LL.Variables.Add("gvLsStartDist", disLSSecStart);
                     m_LL.Variables.Add("gvLsEndDist", sectionLength  - disLSSecStart);
                 }
                 else
                 {
                     m_LL.Variables.Add("gvLsStartDist", "");
                     m_LL.Variables.Add("gvLsEndDist","");
                 }
            }
            else
            {
                // With no main-section row, both lateral distances are empty strings.
                m_LL.Variables.Add("gvLsStartDist", "");
                m_LL.Variables.Add("gvLsEndDist", "");
            }
        }
    }

}
