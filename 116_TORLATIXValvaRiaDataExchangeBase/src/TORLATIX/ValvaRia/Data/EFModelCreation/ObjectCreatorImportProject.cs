/*
 * Supplies object creation with the project context of an import: one job, country, language,
 * project id and runtime version, all fixed at construction. Template ids and the default job come
 * from that job. Every sort-order query answers 0, every value-transfer query answers with an
 * empty list or false, and SetStandardSpecific leaves the new instance unchanged. As a result,
 * imported objects are created without sort numbering or carried-over values.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Data.EFModelCreation
{
    public class ObjectCreatorImportProject : IObjectCreatorProject
    {
        // JOB
        private ObjectCreatorJob _job;
        private string _runtimeVersion;

        private readonly string _country;
        private readonly string _language;
        private readonly Guid _projectId;

        private readonly ILogger _logger = Logger.Get<ObjectCreatorImportProject>(VXComponent.UserDataDatabase);
        
        public ObjectCreatorImportProject(ObjectCreatorJob job, string country, string language, Guid projectId,
            string runtimeVersion)
        {
            _job = job;
            _country = country;
            _language = language;
            _projectId = projectId;
            _runtimeVersion = runtimeVersion;
        }

        /// <summary>
        /// A template id that is missing on the job becomes Guid.Empty instead of null.
        /// </summary>
        public Guid CurrentTemplateSectionId => _job.SectionTemplateId ?? Guid.Empty;

        public Guid CurrentTemplateLateralId => _job.LateralTemplateId ?? Guid.Empty;

        public Guid CurrentTemplateNodeId => _job.NodeTemplateId ?? Guid.Empty;

        public string ProjectCountry => _country;

        public string ProjectLanguage => _language;

        public Guid ProjectId => _projectId;

        /// <summary>
        /// The section template wins and the node template is the fallback; the result is null when
        /// both are missing. The lateral template is not consulted.
        /// </summary>
        public Guid? ProjectDefaultTemplate => _job.SectionTemplateId ?? _job.NodeTemplateId;

        ObjectCreatorJob IObjectCreatorProject.DefaultJob => _job;
        
        /// <summary>
        /// Returns null, not an empty list, so callers reading user templates get null.
        /// </summary>
        public List<WCTemplate> UserTemplates => null;

        public string RuntimeVersion => _runtimeVersion;

        /// <summary>
        /// Each GetNext...SortOrder method ignores its arguments and returns 0, so all items
        /// created during an import share sort order 0.
        /// </summary>
        public int GetNextSectionSortOrder(string objType)
        {
            return 0;
        }

        public int GetNextSectionInspectionSortOrder(Guid oBJ_PK)
        {
            return 0;
        }

        public int GetNextSectionObservationSortOrder(Guid inspId)
        {
            return 0;
        }

        public int GetNextNodeInspectionSortOrder(Guid nodeId)
        {
            return 0;
        }

        public int GetNextNodeObservationSortOrder(Guid inspId)
        {
            return 0;
        }

        public int GetNextNodeEntrySortOrder(Guid inspId)
        {
            return 0;
        }

        public int GetNextNodePartSortOrder(Guid nodePk)
        {
            return 0;
        }

        public int GetNextMetaDbSortOrder(string sortOrderPropName, string tableName)
        {
            return 0;
        }

        public int GetNextUserDbSortOrder(string sortOrderPropName, string tableName)
        {
            return 0;
        }

        /// <summary>
        /// Both overloads return a new empty list on every call, so a caller that adds to it does
        /// not affect later calls.
        /// </summary>
        public List<string> GetColumnsForValueTransfer(EntityObject destObject, ObjectCreatorTemplates templates)
        {
            return new List<string>();
        }

        /// <summary>
        /// As GetColumnsForValueTransfer: an import transfers no column values.
        /// </summary>
        public bool IsValueTransferSetFor(string boundColumn, string entityTypeName, WCTemplate template)
        {
            return false;
        }

        public List<string> GetColumnsForValueTransfer(string entityTypeName, ObjectCreatorTemplates templates)
        {
            return new List<string>();
        }

        /// <summary>
        /// The import's one job when its type is the asked one; null otherwise.
        /// </summary>
        public ObjectCreatorJob GetDefaultJobOfGivenType(string jobType)
        {
            // The comparison ignores case, so a job of type "Section" matches "SECTION". With no
            // job, the result is null.
            return _job != null && string.Equals(_job.JobType, jobType, StringComparison.OrdinalIgnoreCase) ? _job : null;
        }

        public List<ObjectCreatorTransferToDTO> GetColumnsForTransferTo(EntityObject sourceObject,
            EntityObject destObject, ObjectCreatorTemplates templates)
        {
            return new List<ObjectCreatorTransferToDTO>();
        }
        
        /// <summary>
        /// Empty body: no standard-specific values are set on the new instance.
        /// </summary>
        public void SetStandardSpecific(EntityObject newInstance, WCTemplate template)
        {
        }
    }
}
