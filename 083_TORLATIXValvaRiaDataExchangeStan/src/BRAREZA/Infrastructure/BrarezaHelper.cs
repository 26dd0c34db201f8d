using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure
{
    public static class BrarezaHelper
    {
        /// <summary>
        /// Returns sourceName unchanged when there is no renaming entry or its target is empty. A
        /// sourceName match is exact and case-sensitive.
        /// </summary>
        public static string GetTargetFileName(this string sourceName, MediaModel mediaModel)
        {
            var rename = mediaModel.MediaRenamings
                                   .FirstOrDefault(m => m.SourceName == sourceName);

            if (rename == null || string.IsNullOrEmpty(rename.TargetName))
            {
                return sourceName;
            }

            return rename.TargetName;
        }

        /// <summary>
        /// Matches on work order or on project. Either one alone is enough, and when both sides are
        /// null that also counts as a match. For example, a job with a null number matches every
        /// call that passes a null work order.
        /// </summary>
        public static Func<JOB, bool> GetJobPredicate(string workorder, string project)
        {
            return job => (job.JOB_Number == null && workorder == null) ||
                          (job.JOB_Number != null && job.JOB_Number.EqualsCaseLess(workorder)) ||
                          (job.JOB_Description == null && project == null) ||
                          (job.JOB_Description != null && job.JOB_Description.EqualsCaseLess(project));
        }

        /// <summary>
        /// The grade an observation carries under its inspection's catalog: the O&amp;M grade where
        /// one above zero is set, else the structural grade above zero, else null (the rule of the
        /// 7.0 condition creator).
        /// </summary>
        public static decimal? GetObservationGrade(Guid catalogRef, SECOBS observation)
        {
            if (observation.OBS_GradeO > 0)
                return observation.OBS_GradeO;
            return observation.OBS_GradeS > 0 ? observation.OBS_GradeS : null;
        }
    }
}
