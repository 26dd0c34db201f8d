/*
 * Progress counters for a work order, and the success flag the server returns when they are
 * updated.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    public class UpdateProjectMetaData
    {
        public Guid ProjectId { get; set; }

        public int SectionsCount { get; set; }

        public int SectionsDoneCount { get; set; }

        public int NodesCount { get; set; }

        public int NodesDoneCount { get; set; }

        public int InspectionsCount { get; set; }

        public int InspectionsDoneCount { get; set; }
    }

    /// <summary>
    /// The only field the service reads from the metadata update reply.
    /// </summary>
    public class UpdateProjectMetaDataResult
    {
        public bool IsSuccessful { get; set; }
    }
}
