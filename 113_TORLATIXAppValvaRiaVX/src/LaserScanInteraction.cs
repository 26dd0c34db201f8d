/*
 * Launches the external laser scan program for the observation selected in the active form, after
 * writing the settings that program needs. StartInterface stops the other scan interfaces and
 * finds the observation's clip through GetClip. It then checks the licence, the video directory
 * and the size. It sets the laser type in the video index file, using DetectSpiralloIndex and
 * CheckRecords. It writes the "LaserScan" configuration, and FillHeaderAndContractor copies report
 * header and contractor fields into it. FillHeaderAndContractor sets the static m_printSettings
 * from a LaserScanReport, and the Get* helpers read through it, so they only work between that
 * assignment and its reset to null. The first output event of the started process goes to
 * P_OutputDataReceived.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.LaserScan.Reporting;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Transfer.UI;
using System.Data.Entity;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.Reporting;
using ContractorAdapter = TORLATIX.LaserScan.Reporting.ContractorAdapter;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// All members are static, so every launch shares m_laserScanProcess and m_printSettings.
    /// </summary>
    public class LaserScanInteraction
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.LaserScanInteraction";
        /// <summary>
        /// Assigned at the start of FillHeaderAndContractor and set back to null at its end; the
        /// Get* helpers at the bottom dereference it.
        /// </summary>
        private static PrintSettings m_printSettings;

        //=====================================================================
        //                                                     LaserScanInteraction METHODS
        //=====================================================================

        static Process m_laserScanProcess;

        #region Helper

        /// <summary>
        /// Returns the file name of the observation's clip, or null when there is none. The clip is
        /// the first multimedia row of type "CLI" that has this observation key and no deletion
        /// mark.
        /// </summary>
        private static string GetClip(EntityObject curObs)
        {
            // The key is read by column name and unboxed, so the entity must carry a Guid under
            // "OBS_PK".
            var obsId = (Guid)curObs.GetValue("OBS_PK");

            string clipName = null;
            
            TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // Section observations search SECOBSMM; every other observation type searches
                // NODOBSMM.
                if (curObs is SECOBS)
                {
                    clipName = context.SECOBSMM.FirstOrDefault(obsMM => obsMM.OMM_Observation_FK == obsId && obsMM.OMM_Type == "CLI" && obsMM.OMM_Deleted == null)?.OMM_FileName;
                }
                else
                {
                    clipName = context.NODOBSMM.FirstOrDefault(obsMM => obsMM.OMM_Observation_FK == obsId && obsMM.OMM_Type == "CLI" && obsMM.OMM_Deleted == null)?.OMM_FileName;
                }
            });

            return clipName;
        }

        #endregion Helper

        /// <summary>
        /// Prepares and launches the laser scan program for the current observation. Some failed
        /// checks show a message: program missing, no clip, or no Spirallo licence. The others
        /// return silently.
        /// </summary>
        public static void StartInterface()
        {
            // The other scan tools are shut down before this one starts.
            ScanExInteraction.StopInterface();
            CleverscanInteraction.EnsureCleverScanStopped();

            // Messages come from the translation table, with the English text as fallback.
            var missingVideo = Translation.Msg(CLASS_NAME, "LaserScan_NoVideo", "Laser scan is only available on observation with a video attached");
            var missingDiameter = Translation.Msg(CLASS_NAME, "LaserScan_NoDiameter", "Laser scan is only available on observation with a diameter attached");

            var spiralloInvalidLicense = Translation.Msg(CLASS_NAME, "LaserScan_SpiralloInvalidLicense", "Spirallo is not licensed on this machine");

            var clipName = string.Empty;
            var diameter = string.Empty;

            // The program is expected in a LaserScan folder under the program root.
            var appPath = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ProgramRoot, "LaserScan", "TORLATIX.LaserScan.App.exe");
            var actionParameter = string.Empty;
            // Viewer licences pass "-viewer". AddParameters then appends, giving "-viewer
            // -checkDiameter", or just "-checkDiameter" for other licences.
            if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode == LicMode.Viewer)
            {
                actionParameter = "-viewer";
            }

            actionParameter = AddParameters(actionParameter,"checkDiameter");

            if (!File.Exists(appPath))
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "LaserScan_Run", "Laser Scan is not installed correctly: ") + appPath, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            // Returns quietly when there is no project, when the active form's model is not an
            // observation model, or when it has no current observation.
            if (TORLATIX.ValvaRia.WCProject.CurrentProject == null || (!((FormBase.ActiveForm.Model as IObservationObjectModel) is IObservationObjectModel myObjectModel)) || myObjectModel.CurrentObservation == null)
            {
                return;
            }
            var curObs = myObjectModel.CurrentObservation;

            if (curObs == null)
                return;

            var clip = GetClip(curObs);

            if (clip == null)
            {
                VXMessageBox.Show(missingVideo, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // Diameter receives the video directory of the observation type, and Diameter2
            // receives the object's OBJ_Size1.
            var OBS_LaserScan = false;
            var Diameter = "";
            decimal? Diameter2 = 0;
            if (curObs is SECOBS)
            {
                OBS_LaserScan = ((SECOBS)curObs).V_OBS_LaserScan;
                // For a section the size comes from the model's current section; for a node it
                // comes from the form's main object cast to NODE.
                Diameter2 = ((ISectionObjectModel)myObjectModel).CurrentSection?.OBJ_Size1;
                Diameter = TORLATIX.ValvaRia.WCProject.CurrentProject.Directory.VideoSecPath;
            }
            if (curObs is NODOBS)
            {
                OBS_LaserScan = ((NODOBS)curObs).V_OBS_LaserScan;
                Diameter2 = ((NODE)FormBase.ActiveForm.CurrentMainObject).OBJ_Size1;
                Diameter = TORLATIX.ValvaRia.WCProject.CurrentProject.Directory.VideoNodPath;
            }

            // An observation of neither type leaves Diameter empty, and nothing is launched.
            if (Diameter == "")
            {
                return;
            }

            // The condition reduces to a full licence or an observation already flagged for laser
            // scan. Otherwise clipName stays empty and the method returns just below.
            if ((TORLATIX.Net.Net.VXKeyMode == LicMode.Full) || ((TORLATIX.Net.Net.VXKeyMode != LicMode.Full) && OBS_LaserScan))
            {
                if (Diameter2.HasValue)
                {
                    // "{0:0}" rounds the size to a whole number, for example 300.4 becomes "300".
                    // A null size leaves diameter empty.
                    diameter = string.Format("{0:0}", Diameter2);
                }

                clipName = Path.Combine(Diameter, clip);
            }

            if (string.IsNullOrWhiteSpace(clipName))
            {
                return;
            }
            
            // The index file sits beside the video with the part after the first dot of its name replaced, for
            // example "D:\Video\clip.mpg" gives "D:\Video\clip.txt".
            var fileName = Path.Combine(Diameter, clip.Substring(0, clip.IndexOf("."))) + ".txt";

            // An observation not yet flagged is registered in the project for a new scan, together
            // with its index file, before launch.
            if (!OBS_LaserScan)
            {
                TORLATIX.ValvaRia.WCProject.CurrentProject.SaveNewLaserScan(curObs, fileName);
            }

            // The index file is opened as a configuration so that its Application/LaserType key
            // can be set.
            var clsFile = new clsConfiguration(fileName);

            // Set the by default one, then we try to overwrite it
            const int litronic = 0;
            // A Spirallo index needs the Spirallo module, or the launch stops with an error; with
            // the module, LaserType is set to 4. Any other index keeps its stored LaserType, or 0
            // when none is stored.
            if (DetectSpiralloIndex(clsFile))
            {
                if(TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.Spirallo).Value != LicResult.Valid)
                {
                    VXMessageBox.Show(spiralloInvalidLicense, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }
                clsFile.Set("Application", "LaserType", 4);
            }
            else
            {
                clsFile.Set("Application", "LaserType", clsFile.Get("Application", "LaserType", litronic));
            }

            // This writable "LaserScan" configuration receives unit, video, scan folder, diameter,
            // header and manhole values before launch.
            var xMLFile = clsConfiguration.GetWritableConfiguration("LaserScan", "LaserScan");
            xMLFile.AppNameGlobal = "LaserScan";
            var defaultUnit = "m";
            // Metres are used when the template unit is null, "m" or "M"; any other unit gives
            // feet.
            switch (FormBase.ActiveForm.CurrentTemplate.Unit())
            {
                case null:
                case "m":
                case "M":
                    break;

                default:
                    defaultUnit = "ft";
                    break;
            }
            xMLFile.Set("Application", "Unit", defaultUnit);
            xMLFile.Set("Application", "UnitInput", defaultUnit);

            xMLFile.Set("Application", "VideoFullName", string.Format("{0}", clipName));
            // Scans go under the project's Module\Laser folder; the trailing backslash is part of
            // the value.
            xMLFile.Set("Application", "ScanDir", TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectPath + "\\Module\\Laser\\");

            // Without a diameter the key is removed. Otherwise the rounded text is written as an
            // integer, so "300" becomes 300.
            if (string.IsNullOrEmpty(diameter))
                xMLFile.DeleteKey("Printing", "ExpectedInnerDiameterMM", true);
            else
                xMLFile.Set("Printing", "ExpectedInnerDiameterMM", Convert.ToInt32(diameter));
            
            // Both adapters write into the same configuration. FillHeaderAndContractor may return
            // early and write nothing.
            FillHeaderAndContractor(new ContractorAdapter(xMLFile, System.Windows.Forms.Application.StartupPath), new HeaderAdapter(xMLFile));

            if (myObjectModel is ISectionObjectModel)
            {
                var sec = (myObjectModel as ISectionObjectModel).CurrentSection;
                var inspection = (myObjectModel as ISectionObjectModel).CurrentInspection;
                string mhStart;
                string mhEnd;
                // For a section whose flow does not run from the to-node to the from-node and an inspection that is not
                // upstream, the start manhole is the from-node. In every other case the two nodes
                // are swapped.
                var flowDirection = sec.OBJ_FlowDir.GetValueOrDefault() != (int) TORLATIX.ValvaRia.MQData.FlowDirection.ToNode_FromNode;
                if ((flowDirection && inspection.INS_InspectionDir.GetValueOrDefault() != (int) TORLATIX.ValvaRia.MQData.InspectionDirection.UpStream))
                {
                    // Node keys are looked up through the section's node references; a missing
                    // node gives null.
                    mhStart = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc<string>(ctx => ctx.NODE.Where(t => t.OBJ_PK == sec.OBJ_FromNode_REF).Select(t => t.OBJ_Key).FirstOrDefault());
                    mhEnd = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc<string>(ctx => ctx.NODE.Where(t => t.OBJ_PK == sec.OBJ_ToNode_REF).Select(t => t.OBJ_Key).FirstOrDefault());
                }
                else
                {
                    mhStart = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc<string>(ctx => ctx.NODE.Where(t => t.OBJ_PK == sec.OBJ_ToNode_REF).Select(t => t.OBJ_Key).FirstOrDefault());
                    mhEnd = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc<string>(ctx => ctx.NODE.Where(t => t.OBJ_PK == sec.OBJ_FromNode_REF).Select(t => t.OBJ_Key).FirstOrDefault());
                }

                // Manhole names and the flow flag are written only when both node keys were found;
                // otherwise none of the three keys is written.
                if (mhStart != null && mhEnd != null)
                {
                    xMLFile.Set("Printing", "mhStartName", mhStart);
                    xMLFile.Set("Printing", "mhEndName", mhEnd);
                    xMLFile.Set("Printing", "inspInFlowDirection", flowDirection);
                }
            }

            xMLFile = null;
            // Output is redirected without the shell so that its lines arrive through
            // OutputDataReceived. The handler is attached before BeginOutputReadLine starts the
            // asynchronous reading.
            m_laserScanProcess = Process.Start(new ProcessStartInfo(appPath, actionParameter)
                {RedirectStandardOutput = true, UseShellExecute = false});

            m_laserScanProcess.OutputDataReceived += P_OutputDataReceived;
            m_laserScanProcess.BeginOutputReadLine();
        }

        /// <summary>
        /// Returns one column of a two-dimensional array, one entry per row (GetLength(0)). For
        /// example, {{"a","1"},{"b","2"}} with dimension 1 gives {"1","2"}; a dimension outside the
        /// second bound throws.
        /// </summary>
        public static string[] GetValuesFromMatrix(string[,] keysValues, int dimension)
        {
            int sizeOfLine = keysValues.GetLength(0);
            string[] value = new string[sizeOfLine];
            for (int i = 0; i < sizeOfLine; i++)
                value[i] = keysValues[i, dimension];

            return value;
        }

        /// <summary>
        /// detects if a video index file is read from a Spirallo device
        /// </summary>
        /// <param name="videoIndexFile">the clsConfiguration object for the video index file</param>
        /// <returns>true/false</returns>
        public static bool DetectSpiralloIndex(clsConfiguration videoIndexFile)
        {
            // Reads the "Indexing" section as key/value pairs. Column 1 of the result holds the
            // values, one index record each.
            var keysValues = videoIndexFile.GetKeysAndValues("Indexing");
            
            if (keysValues != null)
            {
                var allValues = GetValuesFromMatrix(keysValues, 1);

                if (allValues.Length >= 1)
                {
                    // An empty first record means there is no usable index, so the file is not
                    // treated as Spirallo.
                    if (String.IsNullOrEmpty(allValues[0]))
                    {
                        return false;
                    }
                    return CheckRecords(allValues);
                }
            }

            return false;
        }

        /// <summary>
        /// Checks the index records for repeated runs of falling counter values.
        /// </summary>
        /// <param name="values">the values generated by the raw .txt file</param>
        /// <returns>true if more than two such runs were found</returns>
        public static bool CheckRecords(string[] values)
        {
            // The first record needs at least five ';'-separated fields, with numbers in fields 3
            // and 1, or the result is false. Field 3 seeds lastMinute and field 1 seeds
            // diameterMM.
            int lastMinute = -1;
            int INCREASING_SEQUENCE_THRESHOLD = 3;
            int increasing_sequence = 0;
            int num_of_good_sequences = 0;
            double diameterMM = double.MaxValue;
            String[] neededValues = values[0].Split(';');
            if (neededValues.Length < 5 || !Int32.TryParse(neededValues[3], out lastMinute))
            {
                return false;
            }

            if (!double.TryParse(neededValues[1], out diameterMM))
            {
                return false;
            }

            // Each record needs more than four fields and an integer in field 3; any record
            // without them ends the check with false.
            for (int i = 0; i < values.Length; i++)
            {
                neededValues = values[i].Split(';');

                if (neededValues.Length > 4)
                {
                    int frameId;
                    if (!Int32.TryParse(neededValues[4], out frameId))
                    {
                        if (frameId < 80)
                            return false;
                    }

                    double diameter;
                    if (!double.TryParse(neededValues[1], out diameter))
                    {
                        if (diameter > diameterMM)
                            return false;
                    }

                    int minute;
                    if (Int32.TryParse(neededValues[3], out minute))
                    {
                        // A value lower than the previous one extends the current run. An equal or
                        // higher value closes the run, which counts when it held at least three
                        // drops. The first record compares with itself and only resets. For
                        // example, 10,9,8,7,10 closes one counted run. The third counted run
                        // returns true at once, and a run still open at the end is not counted.
                        if (lastMinute - minute > 0)
                        {
                            increasing_sequence++;
                        }
                        else
                        {
                            if (increasing_sequence >= INCREASING_SEQUENCE_THRESHOLD)
                                num_of_good_sequences++;
                            increasing_sequence = 0;
                        }

                        if (num_of_good_sequences > 2)
                            return true;
                        
                        lastMinute = minute;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Fewer than three counted runs means the index is not from a Spirallo device.
            return false;
        }

        /// <summary>
        /// Prefixes the new parameter with "-", adding a space when parameters already exist: ""
        /// gives "-checkDiameter" and "-viewer" gives "-viewer -checkDiameter".
        /// </summary>
        private static string AddParameters(string startParams, string newParameter)
        {
            return startParams + (startParams.Length == 0 ? "-" + newParameter : " -" + newParameter);
        }

        /// <summary>
        /// Acts on the first output event only: the handler detaches itself and the Process object
        /// is disposed. When that line reads "diameterMissing", the laser scan flag of the current
        /// section or node observation is cleared.
        /// </summary>
        private static void P_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            m_laserScanProcess.OutputDataReceived -= P_OutputDataReceived;
            m_laserScanProcess.Dispose();

            if (e.Data == "diameterMissing")
            {
                if (FormBase.ActiveForm.Model is IObservationObjectModel myObjectModel)
                {
                    if (myObjectModel.CurrentObservation is SECOBS)
                        ((SECOBS)myObjectModel.CurrentObservation).V_OBS_LaserScan = false;

                    if (myObjectModel.CurrentObservation is NODOBS)
                        ((NODOBS)myObjectModel.CurrentObservation).V_OBS_LaserScan = false;
                }
            }
        }

        /// <summary>
        /// Fills twelve header label/value pairs and the contractor block from the form's current
        /// main object and inspection. Returns without writing when either is missing, or when the
        /// object is neither a section nor a node.
        /// </summary>
        internal static void FillHeaderAndContractor(IContractor contractor, IHeaderConfig header)
        {
            var objectAndInspection = new ReportObjectAndInspection();

            // Get main object 
            var mainObject = FormBase.ActiveForm.CurrentMainObject;
            if (mainObject == null)
                return;

            // Get inspection 
            var inspection = FormBase.ActiveForm.CurrentInspection;
            if (inspection == null)
                return;

            // Check, if object is section or node 
            var section = mainObject as SECTION;
            if (section != null)
            {
                objectAndInspection.m_section = section;
                objectAndInspection.m_sectionInspection = inspection as SECINSP;
            }

            var node = mainObject as NODE;
            if (node != null)
            {
                objectAndInspection.m_node = node;
                objectAndInspection.m_nodeInspection = inspection as NODINSP;
            }
            if (section == null && node == null)
                return; // Not section or node

            // The report supplies the print settings that the Get* helpers read. Its shared cache
            // is cleared before and after the lookups, and m_printSettings is reset once all cells
            // are filled.
            var x = new LaserScanReport(objectAndInspection, section);

            x.ClearCacheReporting();
            m_printSettings = x.getPrintSettings();
            // Sections and nodes use different template names (detail_s or detail_n, and so on)
            // and the job key of their own inspection.
            var jobGuid = section != null ? objectAndInspection.SectionInspectionJobID : objectAndInspection.NodeInspectionJobID;
            var detail = section != null ? "detail_s" : "detail_n";
            var detailInspection = section != null ? "detail_s_inspection" : "detail_n_inspection";
            var gridOrigin = section != null ? "grid_s" : "grid_n";
            // ---------------- Header -----------------

            // first column
            header.Cell01Label = GetTemplateCaptionWithDefault(detailInspection, "INS_StartDate", "Start date");
            // A missing start date gives an empty value; a present one is formatted as an ISO
            // date.
            header.Cell01Value = (section != null ? objectAndInspection.m_sectionInspection.INS_StartDate : objectAndInspection.m_nodeInspection.INS_StartDate).HasValue        
                ? (section!= null ? objectAndInspection.m_sectionInspection.INS_StartDate : objectAndInspection.m_nodeInspection.INS_StartDate).Value.ToStringISODate()        
                : "";


            // second column
            header.Cell02Label = GetTemplateCaptionWithDefault("detail_job", "JOB_Key", "Job ID");
            header.Cell02Value = GetJobNumber(jobGuid);
            header.Cell03Label = GetTemplateCaptionWithDefault(detailInspection, "INS_Weather", "Weather");
            // Coded values are turned into their template text, using the section or the node
            // tables.
            header.Cell03Value = section != null ? GetTemplateValueByKey("SEC", "SECINSP", "INS_Weather", objectAndInspection.m_sectionInspection.INS_Weather)
            : GetTemplateValueByKey("NOD", "NODINSP", "INS_Weather", objectAndInspection.m_nodeInspection.INS_Weather);
            header.Cell04Label = GetTemplateCaptionWithDefault(detailInspection, "INS_Operator_REF", "Operator");
            // Referenced records are shown by their key: operator by OP_Key, equipment and camera
            // by EQ_Key.
            header.Cell04Value = GetFieldValueByREF((section != null
                    ? objectAndInspection.m_sectionInspection.INS_Operator_REF
                    : objectAndInspection.m_nodeInspection.INS_Operator_REF).DataField(), "OPERATOR", "OP_Key");

            // third column
            header.Cell05Label = GetTemplateCaptionWithDefault(detail, "OBJ_Key", "Object key");
            header.Cell05Value = (section != null ? objectAndInspection.m_section.OBJ_Key : objectAndInspection.m_node.OBJ_Key).DataField();
            header.Cell06Label = GetTemplateCaptionWithDefault(gridOrigin, "OBJ_SortOrder", "Sort order");
            header.Cell06Value = (section != null ? objectAndInspection.m_section.OBJ_SortOrder : objectAndInspection.m_node.OBJ_SortOrder).DataFieldToString();
            header.Cell07Label = GetTemplateCaptionWithDefault(detail, "OBJ_Type", "Object type");
            header.Cell07Value = section != null ? GetTemplateValueByKey("SEC", "SECTION", "OBJ_Type", objectAndInspection.m_section.OBJ_Type)
            : GetTemplateValueByKey("NOD", "NODE", "OBJ_Type", objectAndInspection.m_node.OBJ_Type);

            // fourth column
            header.Cell08Label = GetTemplateCaptionWithDefault(detailInspection, "INS_Equipment_REF", "Equipment");
            header.Cell08Value = GetFieldValueByREF((section != null
                    ? objectAndInspection.m_sectionInspection.INS_Equipment_REF
                    : objectAndInspection.m_nodeInspection.INS_Equipment_REF).DataField(), "EQUIPMENT", "EQ_Key");
            header.Cell09Label = GetTemplateCaptionWithDefault(detailInspection, "INS_Camera_REF", "Camera");
            header.Cell09Value = GetFieldValueByREF((section != null
                    ? objectAndInspection.m_sectionInspection.INS_Camera_REF
                    : objectAndInspection.m_nodeInspection.INS_Camera_REF).DataField(), "EQUIPMENT", "EQ_Key");
            header.Cell10Label = GetTemplateCaptionWithDefault(detailInspection, "INS_CameraPreset", "Camera preset");
            header.Cell10Value = (section != null ? objectAndInspection.m_sectionInspection.INS_CameraPreset : objectAndInspection.m_nodeInspection.INS_CameraPreset).DataFieldToString();
            header.Cell11Label = GetCleanedCaption(detailInspection);
            header.Cell11Value = GetCleanedValue(section, objectAndInspection);

            header.Cell12Label = GetTemplateCaptionWithDefault("detail_job", "JOB_Description", "Job description"); 
            header.Cell12Value = GetFieldValueByREF(jobGuid, "JOB", "JOB_Description"); 

            // Contractor fields come from the contractor participant of the inspection's job.
            x.addToValueList(contractor, jobGuid);
            x.ClearCacheReporting();
            m_printSettings = null;
        }

        /// <summary>
        /// Returns the template caption, or defaultText when the caption is null or empty.
        /// </summary>
        private static string GetTemplateCaptionWithDefault(string detail_inspection, string Field, string defaultText)
        {
            var result = GetTemplateCaption(detail_inspection, Field);
            if (!String.IsNullOrEmpty(result))
                return result;
            
            return defaultText;
        }

        /// <summary>
        /// Returns the caption of INS_Cleaned, with "Cleaned" as its fallback text.
        /// </summary>
        private static string GetCleanedCaption(string detail_inspection)
        {
            var result = GetTemplateCaptionWithDefault(detail_inspection, "INS_Cleaned", "Cleaned"); ;
            if (result != "")
                return result;

            result = GetTemplateCaptionWithDefault(detail_inspection, "INS_CleanedMethod", "Pre-cleaning"); 

            return result;
        }

        /// <summary>
        /// Returns the template text of INS_Cleaned for the section or node inspection. When that
        /// text is empty, it returns the text of INS_CleanedMethod instead.
        /// </summary>
        private static string GetCleanedValue(SECTION sec, ReportObjectAndInspection objectAndInspection)
        {
            var result = (sec != null ? GetTemplateValueByKey("SEC", "SECINSP", "INS_Cleaned", objectAndInspection.m_sectionInspection.INS_Cleaned)
                : GetTemplateValueByKey("NOD", "NODINSP", "INS_Cleaned", objectAndInspection.m_nodeInspection.INS_Cleaned)); 

            if (result != "")
                return result;

            result = sec != null ? GetTemplateValueByKey("SEC", "SECINSP", "INS_CleanedMethod", objectAndInspection.m_sectionInspection.INS_CleanedMethod)
                : GetTemplateValueByKey("NOD", "NODINSP", "INS_CleanedMethod", objectAndInspection.m_nodeInspection.INS_CleanedMethod);

            return result;
        }

        /// <summary>
        /// Returns JOB_Key unless that is "Default". Then it returns JOB_Number, or
        /// JOB_ContractNumber when the number is empty.
        /// </summary>
        private static string GetJobNumber(Guid guid)
        {
            var result = GetFieldValueByREF(guid, "JOB", "JOB_Key"); 
            if (result != "Default")
                return result;

            result = GetFieldValueByREF(guid, "JOB", "JOB_Number"); 
            if (result != "")
                return result;
            
            result = GetFieldValueByREF(guid, "JOB", "JOB_ContractNumber"); 
            return result;
        }

        /// <summary>
        /// The raw value is converted with DataFieldToString before the lookup. Like the two
        /// helpers below, this needs m_printSettings to be set.
        /// </summary>
        private static string GetTemplateValueByKey(string p1, string p2, string p3, object detailInspection)
        {
            return m_printSettings.GetTemplateValueByKey(p1, p2, p3, detailInspection.DataFieldToString());
        }

        private static string GetFieldValueByREF(Guid guid, string p1, string p2)
        {
            return m_printSettings.GetFieldValueByREF(guid,p1,p2);
        }

        private static string GetTemplateCaption(string p1, string p2)
        {
            return m_printSettings.GetTemplateCaption(p1, p2);
        }
    }
}
