/*
 * Answers lookups against one exported model held from construction: it maps ids to node, operator
 * and participant fields, finds observation media by type, and picks an inspection's first clip.
 * It also converts between time-counter strings and their hour, minute, second and millisecond
 * parts. The methods only read the model, so they can be called in any order. Lookups that find no
 * match, including those given a null id, return null or default. The participant-name lookups
 * return an empty string instead.
 */
using System;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public class ValvariaModelStandardService
    {
        /// <summary>
        /// Shared by all lookups and never replaced after construction.
        /// </summary>
        private readonly Infrastructure.ValvariaModelExport m_model;

        public ValvariaModelStandardService(Infrastructure.ValvariaModelExport model)
        {
            m_model = model;
        }

        public string GetNodeKey(Guid? nodeId)
        {
            // A null id matches no node, so the result is null rather than an exception.
            return m_model.Nodes.Where(f => nodeId.HasValue && f.OBJ_PK == nodeId.Value).Select(f => f.OBJ_Key).FirstOrDefault();
        }

        public Data.EF.SECOBSMM GetSectionMediaInfo (Guid? secobsId, string mediaType)
        {
           // The nullable id is compared directly, and the HasValue check keeps a null id from
           // matching media whose foreign key is null; only the first media of the given type is
           // returned.
           return m_model.SectionObservationMedias.Where(t => secobsId.HasValue && t.OMM_Observation_FK == secobsId && t.OMM_Type == mediaType).FirstOrDefault();
        }

        public Data.EF.NODOBSMM GetNodeMediaInfo(Guid? nodobsId, string mediaType)
        {
            return m_model.NodeObservationMedias.Where(t => nodobsId.HasValue && t.OMM_Observation_FK == nodobsId && t.OMM_Type == mediaType).FirstOrDefault();
        }

        public TResult GetMediaInfoFirstInspectionClip<TResult>(Data.EF.SECINSP insp, Func<Data.EF.SECOBSMM, TResult> selector)
        {
            var inspId = insp.INS_PK;
            // Observation keys are ordered by sort order so that the loop below can find the
            // earliest observation that owns a clip.
            var obsPks = m_model.SectionObservations.Where(t => t.OBS_Inspection_FK == inspId).OrderBy(t => t.OBS_SortOrder).Select(t => t.OBS_PK).ToList();
            var mms = m_model.SectionObservationMedias.Where(t => obsPks.Contains(t.OMM_Observation_FK) && t.OMM_Type == "CLI").ToList();
            // With zero or one "CLI" media there is nothing to rank: this returns the selector
            // result of the single clip, or default(TResult) when there is none.
            if (mms.Count <= 1)
            {
                return mms.Select(selector).FirstOrDefault();
            }
           
            // With several clips, this walks observations in sort order and returns the selector
            // result for the first clip of the first observation that has any.
            foreach (var obsPk in obsPks)
            {
                if (mms.Any(t => t.OMM_Observation_FK == obsPk))
                {
                    return mms.Where(t => t.OMM_Observation_FK == obsPk).Select(selector).FirstOrDefault();
                }
            }
            return default;
        }

        public TResult GetMediaInfoFirstInspectionClip<TResult>(Data.EF.NODINSP insp, Func<Data.EF.NODOBSMM, TResult> selector)
        {
            var inspId = insp.INS_PK;
            // Node-side twin of the section overload: it takes the same steps over node
            // observations and node observation media.
            var obsPks = m_model.NodeObservations.Where(t => t.OBS_Inspection_FK == inspId).OrderBy(t => t.OBS_SortOrder)
                .Select(t => t.OBS_PK).ToList();
            var mms = m_model.NodeObservationMedias.Where(t => obsPks.Contains(t.OMM_Observation_FK) && t.OMM_Type == "CLI")
                .ToList();
            if (mms.Count <= 1)
            {
                return mms.Select(selector).FirstOrDefault();
            }

            foreach (var obsPk in obsPks)
            {
                if (mms.Any(t => t.OMM_Observation_FK == obsPk))
                {
                    return mms.Where(t => t.OMM_Observation_FK == obsPk).Select(selector).FirstOrDefault();
                }
            }

            return default;
        }

        public string GetNodeType(Guid? nodePk)
        {
            return m_model.Nodes.Where(f => nodePk.HasValue && f.OBJ_PK == nodePk.Value).Select(f => f.OBJ_Type).FirstOrDefault();
        }

        public string GetNodeAccuracyLevel(Guid? fromNodeId)
        {
            return m_model.Nodes.Where(f => fromNodeId.HasValue && f.OBJ_PK == fromNodeId.Value).Select(f => f.OBJ_Geo_HeightAccuracy).FirstOrDefault();
        }

        public string GetOperatorName(Guid? operatorId)
        {
            return m_model.Operators.Where(f => operatorId.HasValue && f.OP_PK == operatorId.Value).Select(f => f.OP_Name1).FirstOrDefault();
        }

        /// <summary>
        /// Returns an empty string, never null, when the job is null, has no job participant link,
        /// or none of its linked participants is of type "CON".
        /// </summary>
        public string GetParticipantName1(Guid? jobId)
        {
            if (!jobId.HasValue)
            {
                return string.Empty;
            }

            // This checks that the job has at least one participant link; without one, the method
            // returns an empty string before searching participants.
            var jpx = m_model.Jobpxs.FirstOrDefault(f => f.JPX_Job_FK == jobId);
            if (jpx == null)
            {
                return string.Empty;
            }
            
            // Each link of the job is tried in model order, and the first link whose referenced
            // participant has type "CON" supplies the name. Because FirstOrDefault stops early,
            // later links are not resolved.
            var participant = m_model.Jobpxs.Where(j => j.JPX_Job_FK == jobId)
                .Select(j => m_model.Participants.FirstOrDefault(f=> f.P_PK == j.JPX_Participant_REF && f.P_Type == "CON"))
                .FirstOrDefault(p => p != null);
            if (participant == null)
            {
                return string.Empty;
            }

            return participant.P_Name1;
        }

        public string GetParticipantName1()
        {
            // Unlike the overload above, this takes the first "CON" link across all jobs and
            // filters on the link's type, not the participant's type.
            var jpx = m_model.Jobpxs.FirstOrDefault(f => f.JPX_Type == "CON");
            if (jpx == null)
            {
                return string.Empty;
            }
            
            var participant = m_model.Participants.FirstOrDefault(f=> f.P_PK == jpx.JPX_Participant_REF );
            if (participant == null)
            {
                return string.Empty;
            }

            return participant.P_Name1;
        }

        public Entities.TimeCtrModel GetTimeCtrModel(string timeCtr)
        {
            // A string without a colon is treated as not a time counter, and an empty model is
            // returned.
            if (string.IsNullOrWhiteSpace(timeCtr) || !timeCtr.Contains(":"))
            {
                return new Entities.TimeCtrModel();
            }
            
            // Colon, dot and comma all split, so "01:02:03.500" yields four parts that map to 1
            // hour, 2 minutes, 3 seconds and 500 milliseconds.
            var timeParts = timeCtr.Split(new [] { ':', '.', ','});
     
            return new Entities.TimeCtrModel
            {
                Hours = timeParts.Length > 0 ? timeParts[0].PadRight(2,'0').ToInteger() : null,
                Minutes = timeParts.Length > 1 ? timeParts[1].PadRight(2,'0').ToInteger() : 0,
                Seconds = timeParts.Length > 2 ? timeParts[2].SubstringSafe(0,2).PadRight(2,'0').ToInteger() : 0,
                Miliseconds = timeParts.Length > 3 ? timeParts[3].SubstringSafe(0,3).PadRight(2,'0').ToInteger() : 0
            };
        }
        
        public string GetTimeCtr(int? hours, int? minutes, int? seconds, int? miliseconds = null)
        {
            // Null is returned only when hours, minutes and seconds are all missing; milliseconds
            // alone do not produce a string.
            if (!hours.HasValue && !minutes.HasValue && !seconds.HasValue)
            {
                return null;
            }

            var result = $"{hours:00}:{minutes:00}:{seconds:00}";

            if (miliseconds.HasValue)
            {
                // Milliseconds are zero-padded to three digits: 5 gives "…:05.005", which
                // GetTimeCtrModel reads back as 5.
                result = $"{result}.{miliseconds:000}";
            }

            return result;
        }
    }
}
