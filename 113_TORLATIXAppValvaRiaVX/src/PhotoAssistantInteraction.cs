/*
 * Connects the application to an external photo-measurement component and turns its measurements
 * into observation parameters. StartInterface creates one shared clsInterface on first use,
 * subscribes to its messages, and sends a semicolon-separated SHOWDIALOG message describing the
 * active section or lateral. SetRequest should run first, because the request code it stores is
 * part of that message. Replies arrive in Interface_MsgFromPhotoAssistant: CLOSED discards the
 * interface, and MEASUREMENT is parsed into typed parameter updates for the observation window
 * service. All state is static and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.Core.UI;
using TORLATIX.PhotoAssistant;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;
using static TORLATIX.ValvaRia.WCProject;
using System.Linq;
using TORLATIX.Core;


namespace TORLATIX.App.ValvaRia.VX
{
    public class PhotoAssistantInteraction
    {
        private const String CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PhotoAssistantInteraction";


       /// <summary>
       /// Null until the first StartInterface and again after the component reports CLOSED, so the
       /// next start builds and subscribes a fresh instance.
       /// </summary>
       private static TORLATIX.PhotoAssistant.clsInterface m_Interface = null;
       /// <summary>
       /// Filled by SetRequest and sent as the third field of each SHOWDIALOG message; stays empty
       /// when no checked flag matched.
       /// </summary>
       private static string m_Request = "";
       /// <summary>
       /// Set by SetRequest: true only when the last request chosen was not empty.
       /// </summary>
       public static bool ObservationDialogHasPhotoAssistantOpcode = false;

       public static void  StartInterface(string picturePath)
        {
	       
            // Creating only when there is no instance keeps the message handler subscribed once
            // per instance.
            if (m_Interface == null)
            {
              Init();
	        }
           Send_ShowDialogMessage(picturePath);

        }
        
        public static void StopInterface()
        {
        }

        /// <summary>
        /// Must run before Send_ShowDialogMessage, which calls m_Interface without a null check.
        /// </summary>
        private static void Init()
        {
            m_Interface = new TORLATIX.PhotoAssistant.clsInterface();
            m_Interface.MsgFromPhotoAssistant += Interface_MsgFromPhotoAssistant;
		    }

        private static void Send_ShowDialogMessage(String photoFile)
        {
            // send diameter
            Boolean isLateral = TORLATIX.ValvaRia.WCProject.CurrentProject.ActiveSecLatNod == "LAT";
            // A lateral is active when ActiveSecLatNod is "LAT", and then observation, inspection
            // and object all come from the lateral getters; otherwise from the section getters.
            SECOBS sectionObservation = isLateral ? CurrentProject.ProjectModel.GetLateralObservation() : CurrentProject.ProjectModel.GetSectionObservation();
            SECINSP sectionInspection = isLateral ? CurrentProject.ProjectModel.GetLateralInspection() : CurrentProject.ProjectModel.GetSectionInspection();
            SECTION section = isLateral ? CurrentProject.ProjectModel.GetLateral() : CurrentProject.ProjectModel.GetSection();
            // Without an inspection nothing is sent, so the dialog does not open.
            if (sectionInspection == null)
	        {
		        return;
	        }
            String cameraKey = "not-defined";
            String projectUnit = CurrentProject.ProjectUnit();
            // Defaults are 300 mm for metric projects (unit "m") and 11 in for any other unit; the
            // section's own size and unit replace them when set.
            double fDiameter = 300;
            string strDiameterUnit = "mm";
            if (projectUnit != "m")
            {
                fDiameter = 11;
                strDiameterUnit = "in";
            }
            if (section.OBJ_Size1 != null)
            {
                fDiameter = (double) section.OBJ_Size1;
            }
            if (section.OBJ_Unit != null)
            {
                strDiameterUnit = section.OBJ_Unit;
            }
            // Find Clock Angle
            double fClockAngle = 3;
            // The clock angle stays 3 unless an observation exists and carries a bend clock hour.
            if (sectionObservation != null)
            {
                if (sectionObservation.OBS_BendClkH != null)
                {
                    fClockAngle = (double)sectionObservation.OBS_BendClkH;
                }
            }

            // Find inspectiondir
            int iInspectionDir = -1; // down
            // A missing direction counts as 1 (up); any other stored value sends -1.
            if (sectionInspection.INS_InspectionDir == null || sectionInspection.INS_InspectionDir == 1)
            {
                iInspectionDir = 1; // up
            }
                                    // Find Camera Key
            if (sectionInspection.INS_Camera_REF != null)
            {
                // The camera key is read from the equipment found by primary key and stays
                // "not-defined" when the equipment, its data or its key is missing or blank;
                // ".txt" is appended later either way.
                TORLATIX.ValvaRia.Database.MetaDatabase metaDatabase = CurrentProject.UserDatabase.MetaDatabase;
                TORLATIX.ValvaRia.Business.Equipment cameraEquipment = metaDatabase.FindEquipmentByPK(sectionInspection.INS_Camera_REF.Value);
                if (cameraEquipment != null)
                {
                    if (cameraEquipment.Data != null)
                    {
                        if (!string.IsNullOrWhiteSpace(cameraEquipment.Data.EQ_Key))
                        {
                            cameraKey = cameraEquipment.Data.EQ_Key;
                        }
                    }
                }

            }

            // Map the UI language to the language name expected by the photo assistant
            String osLanguage = string.Empty;
            // Language codes not listed here are passed through unchanged.
            switch (Translation.CurrentLanguage)
            {
                case "ENG_UK":
                    osLanguage = "UK";
                    break;
                case "DEU_D":
                    osLanguage = "GERMANY";
                    break;
                case "FRA_F":
                    osLanguage = "FRANCE";
                    break;
                case "ENG_AUS":
                    osLanguage = "AUSTRALIA";
                    break;
                case "FRA_B":
                    osLanguage = "BELGIUM_FR";
                    break;
                case "DEU_CH":
                    osLanguage = "SUISSE_GE";
                    break;
                case "FRA_CH":
                    osLanguage = "SUISSE_FR";
                    break;
                case "DEU_A":
                    osLanguage = "AUSTRIA";
                    break;
                case "FRA_CDN":
                    osLanguage = "CANADA_FR";
                    break;
                case "NOR_N":
                    osLanguage = "NORWAY";
                    break;
                case "ENG_OMN":
                    osLanguage = "OMAN_EN";
                    break;
                case "POL_PL":
                    osLanguage = "POLAND";
                    break;
                case "EST_ET":
                    osLanguage = "ESTONIA";
                    break;
                case "FIN_FIN":
                    osLanguage = "FINLAND";
                    break;
                case "ITA_I":
                    osLanguage = "ITALY";
                    break;
                default:
                    osLanguage = Translation.CurrentLanguage;
                    break;
            }

            // Prepare message
            string strMsg = "VALVARIA";
            // Field order is tag, language, request, photo path, diameter converted to mm by
            // UCLib.toMM, upper-case project unit, clock angle, direction, camera key file; e.g. a
            // metric project with no size, UK English and request "BENDANGLE_DEG" gives
            // VALVARIA;UK;BENDANGLE_DEG;<photo>;<toMM(300,"mm")>;M;3;1;not-defined.txt when
            // direction and camera are unset.
            strMsg += ";" + osLanguage;
            strMsg += ";" + m_Request;
            strMsg += ";" + photoFile;
            strMsg += ";" + TORLATIX.Core.UCLib.toMM(fDiameter, strDiameterUnit);
            strMsg += ";" + projectUnit.ToUpperInvariant();
            strMsg += ";" + fClockAngle.ToString();
            strMsg += ";" + iInspectionDir.ToString();
            strMsg += ";" + cameraKey + ".txt";

            m_Interface.MsgFromValvaRia("SHOWDIALOG", strMsg);
        }
        
        /// <summary>
        /// Message names other than CLOSED and MEASUREMENT are ignored.
        /// </summary>
        private static void Interface_MsgFromPhotoAssistant(String msg, String parameters)
        {
            switch (msg)
            {
                case "CLOSED":
                    // Dropping the instance makes the next StartInterface create and subscribe a
                    // new one.
                    m_Interface = null;
                    break;
                case "MEASUREMENT":
                    UpdateCurrentObservation(parameters);
                    break;
            }


        }
        public static void Dispose()
        {
        }
		

       /// <summary>
       /// The measurement has the form "Name:key=value;key=value"; the name selects which key is
       /// read and which parameter flag it fills, and unknown names or a missing key leave the list
       /// empty so nothing is updated.
       /// </summary>
       public static void UpdateCurrentObservation(string measurement)
        {
			
		   MainForm mainFormCasted = TORLATIX.ValvaRia.WCProject.MainForm as MainForm;
           // The cast fails, and the method returns, when WCProject.MainForm is not this
           // application's MainForm.
           if (mainFormCasted == null)  //the observation dialog has not been opened
		    {
                     return;
            }
			
			var updateParameters = new List<Tuple<ParamTypeFlag, string>>();
            // Only the part before the first colon names the measurement and only the part after
            // it is parsed.
            string[] measureTokens = measurement.Split(':');
            switch (measureTokens[0])
            {
                case "Waterlevel":
					addParameter(updateParameters, measureTokens[1], "WaterlevelPC", ParamTypeFlag.PA_Waterlevel);
                    break;

                case "PipeSurface":
                // PipeSurface and CrackLength both read the Distance key and fill the crack width
                // parameter.
                case "CrackLength":
                    addParameter(updateParameters, measureTokens[1], "Distance", ParamTypeFlag.PA_CrackWidth);
                    break;

                case "PipeDeform":
                    addParameter(updateParameters, measureTokens[1], "AreaLossPC", ParamTypeFlag.PA_Deformation);
                    break;

                case "CrossSection":
                    addParameter(updateParameters, measureTokens[1], "AreaPC", ParamTypeFlag.PA_CrossSectionAreaLoss);
                    break;

                case "Lateral":
                    addParameter(updateParameters, measureTokens[1], "AngleDeg", ParamTypeFlag.PA_ConnectionAngle);
                    break;

                case "Bend":
                    addParameter(updateParameters, measureTokens[1], "AngleDeg", ParamTypeFlag.PA_BendAngle);
                    break;

                case "Joint":
                    addParameter(updateParameters, measureTokens[1], "AngleDeg", ParamTypeFlag.PA_JointDisplaced);
                    break;
            }
            if (updateParameters.Count == 0)
            {
                return;
            }

            // Updates go only to an active LSForm or SectionForm child.
            if (mainFormCasted.ActiveMdiChild is LSForm || mainFormCasted.ActiveMdiChild is SectionForm)
            {
                FormBase formBase = mainFormCasted.ActiveMdiChild as FormBase;
                if (formBase != null)
                {
                    // If a dialog is already adding or editing, the values are merged into it;
                    // otherwise editing of the form's current observation starts with them, and
                    // nothing happens when that form has no observation.
                    if (ObservationWindowService.Instance.IsAddingOrEditingObservation)
                    {
                        ObservationWindowService.Instance.UpdateParameters(updateParameters);
                    }
                    else
                    {
                        var observationObj = formBase.CurrentObservation as IObservation;
                        if (observationObj != null)
                        {
                            ObservationWindowService.Instance.EditObservation(observationObj, false, null, updateParameters);
                        }
                    }
                }
            }
        }
		
		
		 /// <summary>
		 /// Suffix-to-millimetre factors, checked in list order; " mm" precedes " m" and "''"
		 /// precedes "'" because each longer suffix contains the shorter one, and the loop stops at
		 /// the first match.
		 /// </summary>
		 static List<Tuple<string, double>> sParam2MM = new List<Tuple<string, double>>
        {
            new Tuple<string, double>(" mm",1.0),
            new Tuple<string, double>(" cm",10.0),
            new Tuple<string, double>(" m",1000.0),
            new Tuple<string, double>("''",25.4),
            new Tuple<string, double>("'",12.0*25.4)
        };

       
        /// <summary>
        /// Reads one named value from a "key=value;key=value" string and adds it with its flag;
        /// trailing percent signs are stripped, and keys must be unique because ToDictionary throws
        /// on a duplicate.
        /// </summary>
        private static void addParameter(List<Tuple<ParamTypeFlag, string>> updateParameters, string paramsStr, string paramName, ParamTypeFlag paramTypeFlag)
        {
 
				var paramDic = paramsStr.Split(';').Select(s => s.Split('=')).ToDictionary(sa => sa[0], sa => sa[1].TrimEnd('%'));
			
				// A missing key adds nothing.
				if (!paramDic.TryGetValue(paramName, out string paramValue)){
					return;
				}
				
				//translate the value in mm, then into the project unit
				foreach (var t in sParam2MM)
				{
						// Example: "25.4 mm" in a metric project gives 25.4 × 1 × 0.001 = 0.0254
						// and "dist=0.0254"; "2''" in any other project gives 2 × 25.4 / (12 ×
						// 25.4) ≈ 0.1667 feet.
						if (paramValue.Contains(t.Item1))
						{
							paramValue=paramValue.Replace(t.Item1, "");
							// An unparseable number adds nothing; parsing uses the current
							// culture.
							if (!double.TryParse(paramValue,out double dist))
							{
								return;
							}
						 
							 //system distance = mm * (0.001 for metres, 1/(12*25.4) for feet)
							 dist = dist * t.Item2 *(CurrentProject.ProjectUnit()=="m" ? 0.001:1.0/12.0/25.4);
							 paramValue="dist="+dist;
							 break;
						}
				}
				
				// A value with no known suffix, such as a percentage, is added as read, without
				// the "dist=" prefix.
				updateParameters.Add(new Tuple<ParamTypeFlag, string>(paramTypeFlag,paramValue));
               
            
        }

        /// <summary>
        /// The first flag in the sequence that matches any checked value wins, and within one flag
        /// the checks run in the order water level, deformation, cross section, bend, connection,
        /// crack, joint; an empty sequence leaves the request empty.
        /// </summary>
        public static void SetRequest(IEnumerable<ParamTypeFlag> paramTypeFlags)
        {
            m_Request = "";

            foreach (ParamTypeFlag paramTypeFlag in paramTypeFlags)
            {
                if (paramTypeFlag.HasFlag(ParamTypeFlag.PA_Waterlevel))
                {
                    m_Request = "WATERLEVEL_PC";
                    break; // break the loop
                }
                if (paramTypeFlag.HasFlag(ParamTypeFlag.PA_Deformation))
                {
                    m_Request = "DEFORMATIONAREALOSS_PC";
                    break; // break the loop
                }
                if (paramTypeFlag.HasFlag(ParamTypeFlag.PA_CrossSectionAreaLoss))
                {
                    m_Request = "CROSSSECTAREA_MM2";
                    break; // break the loop
                }
                if (paramTypeFlag.HasFlag(ParamTypeFlag.PA_BendAngle))
                {
                    m_Request = "BENDANGLE_DEG";
                    break; // break the loop
                }
                if (paramTypeFlag.HasFlag(ParamTypeFlag.PA_ConnectionAngle))
                {
                    m_Request = "LATERALANGLE_DEG";
                    break; // break the loop
                }
                if (paramTypeFlag.HasFlag(ParamTypeFlag.PA_CrackWidth))
                {
                    m_Request = "DISTANCE_MM";
                    break; // break the loop
                }
                if (paramTypeFlag.HasFlag(ParamTypeFlag.PA_JointDisplaced))
                {
                    m_Request = "JOINTDISPLACED_DEG";
                    break; // break the loop
                }
            }

            // The public flag mirrors whether a request was chosen.
            ObservationDialogHasPhotoAssistantOpcode = m_Request != "";
        }

    }
}
