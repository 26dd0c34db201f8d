/*
 * Builds one MediaData for a renaming template by filling its FieldValues, keyed by pattern field
 * name, from a source entity and the job, main object, inspection, observation and media around
 * it. Create(entity) first walks up the parent chain from whichever entity it is given, then the
 * five-object Create fills each field in turn. Node and operator keys are looked up through the
 * two database contexts. The same MediaData instance is written and returned by every Create call
 * on one creator, so values from earlier calls remain unless a later call overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.MediaRenaming;

namespace TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup
{
    public class RenamingDataCreator
    {
        /// <summary>
        /// Field names to fill; each one that resolves becomes a key in _mediaData.FieldValues.
        /// </summary>
        private readonly IEnumerable<string> _patternFields;
        /// <summary>
        /// Created once in the constructor and shared by every Create call on this instance.
        /// </summary>
        private readonly MediaData _mediaData;

        /// <summary>
        /// The user context serves NODE lookups, the meta context serves OPERATOR lookups, and a
        /// null logger silences the per-field exception logging.
        /// </summary>
        private readonly WCUSEREntities _dbContext;
        private readonly WCMETAEntities _metaDbContext;
        private readonly ILogger _logger;

        // INS_InspectionDir as stored: 1 runs from the from-node to the to-node, 2 the other way.
        private enum InspectionDirection { StartToEnd = 1 }

        public RenamingDataCreator(IEnumerable<string> patternFields, Guid templateId, WCUSEREntities dbContext,
            WCMETAEntities metaDbContext, ILogger logger = null)
        {
            _patternFields = patternFields;
            _mediaData = new MediaData { TemplateId = templateId };

            _dbContext = dbContext;
            _metaDbContext = metaDbContext;
            _logger = logger;
        }

        /// <summary>
        /// ommType must not be null. Only SCA, any PI-prefixed type and CLI are accepted. For
        /// example, ("PIC", "SEC", false) gives SectionPhoto and ("CLI", "XYZ", true) gives
        /// CustomPipeVideo.
        /// </summary>
        public static MediaType MapToMediaType(string ommType, string objectType, bool isPipe)
        {
            if (ommType != "SCA" && !ommType.StartsWith("PI") && ommType != "CLI")
            {
                return MediaType.NotSupported;
            }

            if (ommType == "SCA")
            {
                // A SCA type maps to Panoramo whatever the object type is.
                return MediaType.Panoramo;
            }

            switch (objectType)
            {
                case "NOD":
                    return ommType == "CLI" ? MediaType.NodeVideo : MediaType.NodePhoto;
                case "LAT":
                    return ommType == "CLI" ? MediaType.LateralVideo : MediaType.LateralPhoto;
                case "SEC":
                    return ommType == "CLI" ? MediaType.SectionVideo : MediaType.SectionPhoto;
                // For an object type other than NOD, LAT or SEC, isPipe chooses between the pipe
                // and node custom kinds, and CLI chooses video over photo.
                default:
                    return ommType == "CLI"
                        ? (isPipe ? MediaType.CustomPipeVideo : MediaType.CustomNodeVideo)
                        : (isPipe ? MediaType.CustomPipePhoto : MediaType.CustomNodePhoto);
            }
        }

        public MediaData Create(EntityObject sourceEntity, IMainSewerObject sourceParent = null)
        {
            SetSourceObjects(sourceEntity, out var job, out var parent, out var inspection, out var observation,
                out var media);

            // A caller-supplied parent replaces the one resolved from the entity, and job,
            // inspection, observation and media are still taken from the chain.
            if (sourceParent != null)
            {
                parent = sourceParent;
            }

            return Create(job, parent, inspection, observation, media);
        }

        public MediaData Create(JOB job, IMainSewerObject parent, IObjectInspection inspection, IObservation observation,
            IObservationMedia media)
        {   
            // Fields are isolated from one another: an exception while filling one field is logged
            // and that field is skipped, leaving it unset or holding a value from an earlier call.
            foreach (var field in _patternFields)
            {
                try
                {
                    TrySetFieldValue(job, parent, inspection, observation, media, field);
                }
                catch (Exception ex)
                {
                    _logger?.Exception(ex);
                }
            }

            return _mediaData;
        }

        /// <summary>
        /// Virtual fields are matched first; any other field is read by its table prefix. When a
        /// branch's condition fails, nothing is written and control does not fall through to the
        /// prefix branches, so DownstreamNodeId on a node parent stays unset.
        /// </summary>
        private void TrySetFieldValue(JOB job, IMainSewerObject parent, IObjectInspection inspection,
            IObservation observation, IObservationMedia media, string field)
        {
            if (field == VirtualFields.DownstreamNodeId)
            {
                if (parent is SECTION section)
                {
                    // Downstream is the section's to-node; the upstream branch below uses its
                    // from-node.
                    _mediaData.FieldValues[field] = GetNodeKeyOrEmpty(section.OBJ_ToNode_REF);
                    return;
                }
            }
            else if (field == VirtualFields.UpstreamNodeId)
            {
                if (parent is SECTION section)
                {
                    _mediaData.FieldValues[field] = GetNodeKeyOrEmpty(section.OBJ_FromNode_REF);
                    return;
                }
            }
            else if (field == VirtualFields.EndNodeId || field == VirtualFields.StartNodeId)
            {
                if (inspection != null && parent is SECTION section)
                {
                    // Any direction value other than 1, including 2, counts as reversed.
                    var isStart = inspection.INS_InspectionDir == (int)InspectionDirection.StartToEnd;
                    // Example: with direction 2, StartNodeId resolves to the to-node and EndNodeId
                    // to the from-node; with direction 1 it is the other way round.
                    var nodeId = (isStart && field == VirtualFields.StartNodeId) ||
                                 (!isStart && field == VirtualFields.EndNodeId)
                        ? section.OBJ_FromNode_REF
                        : section.OBJ_ToNode_REF;

                    _mediaData.FieldValues[field] = GetNodeKeyOrEmpty(nodeId);
                    return;
                }
            }
            else if (field == VirtualFields.NodeId)
            {
                if (parent is NODE node)
                {
                    _mediaData.FieldValues[field] = node.OBJ_Key;
                    return;
                }
            }
            else if (field == VirtualFields.OperatorKey)
            {
                // Written only when a non-empty key was found.
                var opKeyStr = GetOperatorKeyOrEmpty(inspection);
                if (!string.IsNullOrEmpty(opKeyStr))
                {
                    _mediaData.FieldValues[field] = opKeyStr;
                    return;
                }
            }
            else
            {
                // Prefixes are tested in the order OBJ_, OMM_, INS_, JOB_, OBS_, and the value is
                // read by property name from the matching object cast to EntityObject. A prefix
                // whose object is null writes nothing.
                if (field.StartsWith("OBJ_") && parent != null)
                {
                    _mediaData.FieldValues[field] = ((EntityObject)parent).GetValue(field);
                    return;
                }

                if (field.StartsWith("OMM_") && media != null)
                {
                    _mediaData.FieldValues[field] = ((EntityObject)media).GetValue(field);
                    return;
                }

                if (field.StartsWith("INS_") && inspection != null)
                {
                    _mediaData.FieldValues[field] = ((EntityObject)inspection).GetValue(field);
                    return;
                }

                if (field.StartsWith("JOB_") && job != null)
                {
                    _mediaData.FieldValues[field] = ((EntityObject)job).GetValue(field);
                    return;
                }

                if (field.StartsWith("OBS_") && observation != null)
                {
                    _mediaData.FieldValues[field] = ((EntityObject)observation).GetValue(field);
                    return;
                }
            }
        }

        /// <summary>
        /// Resolves related objects from whichever entity type is given. A main object sets only
        /// the parent, an inspection adds its job and parent, and an observation or media walks
        /// upward. Null-conditional steps leave the rest null when a link is missing, and an
        /// unmatched type leaves all five null.
        /// </summary>
        private void SetSourceObjects(EntityObject sourceEntity, out JOB job, out IMainSewerObject parent, out IObjectInspection inspection, out IObservation observation, out IObservationMedia media)
        {
            job = null;
            parent = null;
            inspection = null;
            observation = null;
            media = null;

            // Type checks run in this order and the first match returns, which matters for an
            // entity implementing more than one interface.
            if (sourceEntity is IMainSewerObject mainSewerObject)
            {
                parent = mainSewerObject;
                return;
            }

            if (sourceEntity is IObjectInspection objectInspection)
            {
                inspection = objectInspection;
                job = objectInspection.JOB;
                parent = objectInspection.ParentMainObject;
                return;
            }

            if (sourceEntity is IObservation obs)
            {
                observation = obs;
                inspection = obs.ParentInspection;
                parent = inspection?.ParentMainObject;
                job = inspection?.JOB;
                return;
            }

            if (sourceEntity is IObservationMedia observationMedia)
            {
                media = observationMedia;
                observation = observationMedia.ParentObservation;
                inspection = observation?.ParentInspection;
                parent = inspection?.ParentMainObject;
                job = inspection?.JOB;
            }
        }

        private string GetOperatorKeyOrEmpty(IObjectInspection inspection)
        {
            // No inspection or no operator reference gives an empty key without querying.
            if (inspection == null || inspection.INS_Operator_REF == null)
            {
                return string.Empty;
            }

            var operId = inspection.INS_Operator_REF.Value;
            // An unknown operator id also gives an empty string.
            return _metaDbContext.OPERATOR.FirstOrDefault(oper => oper.OP_PK == operId)?.OP_Key ?? string.Empty;
        }

        private string GetNodeKeyOrEmpty(Guid? nodeId)
        {
            // Null or Guid.Empty short-circuits to an empty key without a query.
            if (nodeId == null || nodeId == Guid.Empty)
            {
                return string.Empty;
            }

            return _dbContext.NODE.FirstOrDefault(node => node.OBJ_PK == nodeId)?.OBJ_Key ?? string.Empty;
        }
    }
}
