/*
 * Builds summary rows for one section inspection and its observations, loaded through
 * PrintingQueriesHelper by inspection key. The inspection constructor copies the stored inspection
 * and replaces its sort order with the number it is given. It takes the video start and end from
 * the observation time counters and the clip file from the first clip-flagged observation. It then
 * wraps each observation in a SummarySectionObservation and passes the list to the report's
 * picture key update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Interfaces;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class SummarySectionInspection : TORLATIX.ValvaRia.Database.WCEntityObjectBase
    {
        public Guid INS_PK { get; set; }
        public int? INS_SortOrder { get; set; }
        public int? INS_InspectionDir { get; set; }
        public DateTime? INS_StartDate { get; set; }
        public decimal? INS_InspectedLength { get; set; }
        public Guid? INS_Template_REF { get; set; }
        public bool V_INS_Abandoned { get; set; }
        public string INS_Observer { get; set; }
        public string INS_Purpose { get; set; }
        public string INS_Method { get; set; }
        public string INS_CleanedMethod { get; set; }
        public string INS_Drainage { get; set; }
        public string INS_Weather { get; set; }
        public string INS_Temperature { get; set; }
        public string INS_Memo { get; set; }
        public Guid? INS_Operator_REF { get; set; }
        public string VideoFileName { get; set; }
        public string VideoKey { get; set; }
        public string VideoStart { get; set; }
        public string VideoEnd { get; set; }
        public List<SummarySectionObservation> Observation { get; set; }

        public SummarySectionInspection(int inspNum, SECTION section, Guid pk, BaseReport baseReport, PrintSettings ps)
        {
            // Takes the first inspection the query returns for this key.
            SECINSP currentInspection = PrintingQueriesHelper.QuerySectionInspByPK(pk, ps).FirstOrDefault();
            CopyProperties(currentInspection);
            // Overwrites the copied stored sort order with the caller's running number. The
            // picture update further down still gets the stored INS_SortOrder from
            // currentInspection.
            INS_SortOrder = inspNum;
            SECOBS[] observations = PrintingQueriesHelper.GetSectionInspectionObservations(pk, ps);
            // Both null and empty counters are dropped, so Min and Max below only see real values
            // and are skipped when none exist.
            SECOBS[] observationWithVideo = 
                observations.Where(x => x.OBS_TimeCtr != "" && x.OBS_TimeCtr != null)
                .ToArray();
            if (observationWithVideo.Length > 0)
            {
                // Min and Max compare the counters as strings. The first and last are the earliest
                // and latest only while all values share one fixed layout.
                VideoStart = observationWithVideo.Min(f => f.OBS_TimeCtr);
                VideoEnd = observationWithVideo.Max(f => f.OBS_TimeCtr);
            }

            // Only the first observation flagged as a clip is used; if it has no "CLI" media,
            // VideoFileName and VideoKey stay null.
            var  observationClip = observations.FirstOrDefault(f => f.V_OBS_Clip == true);
            if (observationClip != null)
            {
                var media = observationClip.SECOBSMM.FirstOrDefault(f => f.OMM_Type == "CLI");
                if (media != null)
                {
                    VideoFileName = media.OMM_FileName;
                    VideoKey = media.OMM_Key;
                }
            }

            // The index from Select gives a 1-based position, so three observations get 1, 2 and
            // 3, whatever their stored order numbers.
            Observation = observations.Select((obs, idx) =>
                new SummarySectionObservation(obs, idx + 1)).ToList();
            baseReport.UpdatePicture_PICx_Key_Field(section.OBJ_SortOrder, currentInspection.INS_SortOrder,
                    Observation, false);
        }
    }

    /// <summary>
    /// Implements IPICx_Key_Field so a list of these can be passed to UpdatePicture_PICx_Key_Field.
    /// </summary>
    public class SummarySectionObservation : TORLATIX.ValvaRia.Database.WCEntityObjectBase, IPICx_Key_Field
    {
        public Guid OBS_PK { get; set; }
        public int? OBS_SortOrder { get; set; }
        public decimal? OBS_Distance { get; set; }
        public string OBS_OpCode { get; set; }
        public string OBS_Observation { get; set; }
        public string OBS_Memo { get; set; }
        public decimal? OBS_GradeS { get; set; }
        public decimal? OBS_GradeO { get; set; }
        public string OBS_PIC1_Key { get; set; }
        public string OBS_PIC2_Key { get; set; }
        public string OBS_PIC1_Name { get; set; }
        public string OBS_PIC2_Name { get; set; }
        public int? OBS_PIC1_PhotoNumber { get; set; }
        public int? OBS_PIC2_PhotoNumber { get; set; }
        public string OBS_CLI_Key { get; set; }
        public string OBS_CLI_Name { get; set; }

        public SummarySectionObservation(SECOBS secobs, int sortOrder)
        {
            CopyProperties(secobs);
            // Replaces the copied OBS_SortOrder with the position assigned by the inspection
            // constructor.
            OBS_SortOrder = sortOrder;
        }
    }
}
