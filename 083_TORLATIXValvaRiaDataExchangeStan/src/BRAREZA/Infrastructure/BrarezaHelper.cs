using System;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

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

        /// <summary>
        /// A new job of the import takes the work order as its number, the project as its
        /// description, the import's default catalogs and templates and the key "work order
        /// project" ("-" for a missing part), as the 7.0 import fills it.
        /// </summary>
        public static void FillJobFields(JOB job, ValvariaModelImport model, string workorder, string project)
        {
            var searchedJobProject = project?.Trim();
            job.JOB_Number = workorder;
            job.JOB_Description = searchedJobProject;
            job.JOB_DefSectionCat_REF = model.DefaultSecCatalogId;
            job.JOB_DefSectionTpl_REF = model.DefaultSecTemplateId;
            job.JOB_DefLateralCat_REF = model.DefaultLatCatalogId;
            job.JOB_DefLateralTpl_REF = model.DefaultLatTemplateId;
            job.JOB_DefNodeCat_REF = model.DefaultNodCatalogId;
            job.JOB_DefNodeTpl_REF = model.DefaultNodTemplateId;
            job.JOB_Key = ((string.IsNullOrEmpty(workorder) ? "-" : workorder) + " " + (string.IsNullOrEmpty(searchedJobProject) ? "-" : searchedJobProject)).Trim();
        }

        /// <summary>
        /// The exchange file's coordinates are usable when easting and northing are numbers
        /// (invariant culture) and the elevation is empty (0) or a number.
        /// </summary>
        public static bool AreCoordinatesValid(string easting, string northing, string elevation, out decimal x, out decimal y, out decimal z)
        {
            z = 0;
            return decimal.TryParse(easting, NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                   & decimal.TryParse(northing, NumberStyles.Float, CultureInfo.InvariantCulture, out y)
                   && (string.IsNullOrWhiteSpace(elevation) || decimal.TryParse(elevation, NumberStyles.Float, CultureInfo.InvariantCulture, out z));
        }

        /// <summary>
        /// The key of the participant the job names as its client (JOBPX "CLI") under the given
        /// customer name; null when the job has no such client.
        /// </summary>
        public static Guid? ExtrudeCustomerIdByParticipateMapping(string customer, ValvariaModelImport model, JOB job)
        {
            return model.Jobpxs.Where(px => px.JPX_Job_FK == job.JOB_PK && px.JPX_Type == "CLI")
                .Join(model.Participants, px => px.JPX_Participant_REF, p => p.P_PK, (px, p) => p)
                .FirstOrDefault(p => p.P_Name1 == customer)?.P_PK;
        }
    }
}
