/*
 * Supplies the column definitions for each GIS layer as lists of ShapeFieldDefinition. Each list
 * property builds a fixed set of entries on its first access and caches the list in its backing
 * field. Most of these properties then copy captions, types, visibility, display formats, units,
 * read-only flags and value-list lookups from matching views of the assigned template, and most
 * then drop entries with repeated keys. GetLayerFields picks one of these lists by layer name. The
 * Template and the restriction level are read only while a list is being built, so after either
 * changes, Clear must run before the next access for the new values to take effect.
 * AddDynamicInspectionField appends fields to the cached inspection list, and ClearCustomFields or
 * Clear removes them again.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.MQ.Model;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    /// <summary>
    /// Callers receive the cached list instances themselves. A caller holding a reference therefore
    /// sees later in-place changes, such as added dynamic fields or removals by ClearCustomFields.
    /// It does not see a rebuild after Clear, because the next access assigns a new list to the
    /// backing field.
    /// </summary>
    public class LayerFieldsProvider
    {
        /// <summary>
        /// Picture1 and Picture2 are the keys of the two trailing entries of
        /// ObservationShapeFields, and Video is the key of the trailing entry of
        /// InspectionShapeFields.
        /// </summary>
        public const string DynamicFieldPicture1 = "Picture1";
        public const string DynamicFieldPicture2 = "Picture2";
        public const string DynamicFieldVideo = "Video";
        public const string DynamicFieldReport = "Report";

        /// <summary>
        /// Backing caches for the list properties. Null means the list has not been built since
        /// construction or since the last Clear, and each property getter fills only its own field.
        /// </summary>
        List<ShapeFieldDefinition>? _sectionShapeFields;
        List<ShapeFieldDefinition>? _inspectionShapeFields;
        List<ShapeFieldDefinition>? _observationShapeFields;
        List<ShapeFieldDefinition>? _nodeShapeFields;
        List<ShapeFieldDefinition>? _originalNodeShapeFields;
        List<ShapeFieldDefinition>? _nodePartsShapeFields;
        List<ShapeFieldDefinition>? _nodeInspectionShapeFields;
        List<ShapeFieldDefinition>? _nodeObservationShapeFields;
        List<ShapeFieldDefinition>? _sectionMeasurementShapeFields;
        List<ShapeFieldDefinition>? _remediationShapeFields;
        List<ShapeFieldDefinition>? _geoareaShapeFields;
        /// <summary>
        /// Starts at 0 and changes only to a value from 1 to 11 through
        /// UserRestrictionsLevelChanged. UpdateColumnsData passes it to UpdateFieldVisibility for
        /// each field that a template column matches while a list is being built.
        /// </summary>
        int restrictionsLevel;

        /// <summary>
        /// Keeps the first entry for each Key and drops the later ones, changing the list in place.
        /// GroupBy yields groups in the order their keys first appear and keeps each group's items
        /// in source order, so keys A, B, A become the first A followed by B. Refilling the same
        /// list object keeps the cached reference valid. A null list is left untouched.
        /// </summary>
        static void EnsureFieldListHasUniqueKeys(List<ShapeFieldDefinition>? shapeFields)
        {
            if (shapeFields != null)
            {
                var uniqueItems = shapeFields.GroupBy(t => t.Key, t => t).Select(t => t.First()).ToArray();
                // ToArray above has already copied the surviving entries, so clearing the source
                // list here does not affect them.
                shapeFields.Clear();
                shapeFields.AddRange(uniqueItems);
            }
                
        }

        /// <summary>
        /// Setting a new template does not rebuild lists that are already cached; the next access
        /// picks up the new views only after Clear. While this is null, every list keeps the
        /// captions, types and visibility its constructor calls give it.
        /// </summary>
        internal WCTemplate? Template { get; set; }
        
        public string? TemplateName => Template?.Name;
        /// <summary>
        /// Null when Template is null. Otherwise it reads the name at index 0 of AssignedCatalogs
        /// without checking the count, so with a template set this needs at least one assigned
        /// catalog.
        /// </summary>
        public string? CatalogName => Template?.AssignedCatalogs[0].Name;

        /// <summary>
        /// Forces every cached list to be rebuilt against the current template and restriction
        /// level on next access. _sectionMeasurementShapeFields is not reset here and keeps its
        /// first build.
        /// </summary>
        public void Clear()
        {
            // Dynamic fields go away with these lists, because a rebuilt list holds only the
            // entries written in its getter.
            _sectionShapeFields = null;
            _inspectionShapeFields = null;
            _observationShapeFields = null;
            _nodeShapeFields = null;
            _originalNodeShapeFields = null;
            _nodeInspectionShapeFields = null;
            _nodeObservationShapeFields = null;
            _nodePartsShapeFields = null;
            _remediationShapeFields = null;
            _geoareaShapeFields = null;
        }

        /// <summary>
        /// Accepts levels 1 through 11 and ignores any other value, keeping the previous one. For
        /// example, 0 or 12 leaves the level unchanged. Only lists built after this call use the
        /// new level; cached lists keep the visibility they were built with.
        /// </summary>
        public void UserRestrictionsLevelChanged(object sender, RestrictionsLevelChangedArgs e)
        {                        
            int l = e.RestrictionsLevel;
            if (l > 0 && l <= 11)
            {
                restrictionsLevel = l;
            }
        }

        public List<ShapeFieldDefinition>? GetLayerFields(string name)
        {
            // The name must match exactly and with the same case, because a string switch compares
            // ordinally. Any name not listed here falls through to RemediationShapeFields.
            // ValvaRia_WorkOders returns the geoarea list. Each branch builds its list on first
            // use, and every property returns a list, so this result is never null despite the
            // nullable return type.
            return name switch
            {
                "ValvaRia_Sections" => SectionShapeFields,
                "ValvaRia_Inspections" => InspectionShapeFields,
                "ValvaRia_Observations" => ObservationShapeFields,
                "ValvaRia_Manholes" => NodeShapeFields,
                "ValvaRia_OriginalManholes" => OriginalNodeShapeFields,
                "ValvaRia_Manhole_Inspections" => NodeInspectionShapeFields,
                "ValvaRia_Manhole_Observations" => NodeObservationShapeFields,
                "ValvaRia_WorkOders" => GeoareaShapeFields,
                _ => RemediationShapeFields,
            };
        }

        /// <summary>
        /// Manhole field list. The first access builds the fixed entries, copies data from the
        /// template view named detail_n and removes repeated keys; later calls return the cached
        /// list untouched.
        /// </summary>
        public List<ShapeFieldDefinition> NodeShapeFields
        {
            get
            {
                // A non-null field means the list has been built. The template and the restriction
                // level are not read again until Clear resets this field to null.
                if (_nodeShapeFields != null)
                {
                    return _nodeShapeFields;
                }
                // Guid keys use length 36, which fits the hyphenated text form of a Guid.
                // OBJ_RenewDate is DateTime here but String in SectionShapeFields. The last two
                // entries are typed with list classes instead of a FieldType, and their keys equal
                // layer names; GetLayerFields resolves the first of them,
                // ValvaRia_Manhole_Inspections, to NodeInspectionShapeFields.
                _nodeShapeFields =
                [
                    new ShapeFieldDefinition("OBJ_PK", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("OBJ_Key", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Type", ShapeFieldDefinition.FieldType.String, 10),
                    new ShapeFieldDefinition("OBJ_DepthToInvert", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_Size1", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_Shape_WKT", ShapeFieldDefinition.FieldType.String, 1000),
                    new ShapeFieldDefinition("ImportedShapeWKT", ShapeFieldDefinition.FieldType.String, 1000),
                    new ShapeFieldDefinition("IsImported", ShapeFieldDefinition.FieldType.Boolean, 0, false, true),
                    new ShapeFieldDefinition("OBJ_Material", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_System", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("OBJ_Ownership", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("OBJ_Usage", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("OBJ_NodeType", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Number", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Spare1", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare2", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare3", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare4", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare5", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare6", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare7", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare8", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare9", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare10", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Memo", ShapeFieldDefinition.FieldType.String, 2000),
                    new ShapeFieldDefinition("OBJ_Street", ShapeFieldDefinition.FieldType.String, 100),
                    new ShapeFieldDefinition("OBJ_District", ShapeFieldDefinition.FieldType.String, 100),
                    new ShapeFieldDefinition("OBJ_City", ShapeFieldDefinition.FieldType.String, 100),
                    new ShapeFieldDefinition("OBJ_Locality", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Group", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_AssetNumber", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_NodeID", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_ProfileState", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_DataState", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_NodeInvert", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_RouteNumber", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Situation", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Shape", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_StepsExist", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_LaddersExist", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Headwall", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Screens", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Sign", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Guardrail", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_SafetyChain", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_SafetyBar", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Vortex", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Vent", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Benching", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Channel", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Trapped", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_SideEntry", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Sump", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_FlowControl", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_FlapValue", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Penstock", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_HandStop", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_SluiceGate", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Weir", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Flume", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Orifice", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Throttle", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Baffle", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_HangWall", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_LandingCount", ShapeFieldDefinition.FieldType.Integer),
                    new ShapeFieldDefinition("OBJ_LandOwner", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_ConstructionDate", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_ConstructionStyle", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Lining", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_LiningMaterial", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_LiningType", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Importance", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Map", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_SubZone", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Size3", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_Size4", ShapeFieldDefinition.FieldType.Double, 0, true),
                    new ShapeFieldDefinition("OBJ_SurfaceInflow", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Protection", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_OldKey", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_PriorityRegister", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_ConnectionType", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Drainage", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_State", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_ProtectionArea", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_WasteWaterType", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Geo_PositionAccuracy", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Geo_HeightAccuracy", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_SortOrder", ShapeFieldDefinition.FieldType.Integer),
                    new ShapeFieldDefinition("OBJ_Access", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_RenewDate", ShapeFieldDefinition.FieldType.DateTime),
                    new ShapeFieldDefinition("OBJ_GradeToInvert", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_RimToGrade", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_RimToGradeExposed", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_RimToInvert", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_CoatingMethod", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_VerticalDatum", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_CoF", ShapeFieldDefinition.FieldType.Double),

                    new ShapeFieldDefinition("ValvaRia_Manhole_Inspections", typeof(NodeInspectionList)),
                    new ShapeFieldDefinition("ValvaRia_Manhole_Parts", typeof(NodePartList))
                ];
                // With no template this returns at once. Otherwise every field that has no
                // matching column in detail_n is flagged IsHiddenInTemplate, and every matched
                // field takes its caption, format and related settings from that column.
                UpdateTemplateData(_nodeShapeFields, "detail_n");
                EnsureFieldListHasUniqueKeys(_nodeShapeFields);
                return _nodeShapeFields;
            }
        }

        /// <summary>
        /// Reduced manhole list with only the key columns and ImportedShapeWKT. It reads the same
        /// detail_n view as NodeShapeFields, so these four fields get the same captions and formats
        /// there. They are separate ShapeFieldDefinition objects, though, so changing one list does
        /// not change the other.
        /// </summary>
        public List<ShapeFieldDefinition> OriginalNodeShapeFields
        {
            get
            {
                if (_originalNodeShapeFields != null)
                {
                    return _originalNodeShapeFields;
                }
                _originalNodeShapeFields =
                [
                    new ShapeFieldDefinition("OBJ_PK", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("OBJ_Key", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Type", ShapeFieldDefinition.FieldType.String, 10),
                    new ShapeFieldDefinition("ImportedShapeWKT", ShapeFieldDefinition.FieldType.String, 1000)
                ];
                UpdateTemplateData(_originalNodeShapeFields, "detail_n");
                EnsureFieldListHasUniqueKeys(_originalNodeShapeFields);
                return _originalNodeShapeFields;
            }
        }

        /// <summary>
        /// Part fields take template data from every view whose name starts with detail_n_part_, in
        /// the order of Template.Views. A later matching view overwrites the caption, format, unit
        /// and read-only state set by an earlier one. A field missing from any one of those views
        /// is flagged IsHiddenInTemplate, even if another view defines it.
        /// </summary>
        public List<ShapeFieldDefinition> NodePartsShapeFields
        {
            get
            {
                if (_nodePartsShapeFields != null)
                {
                    return _nodePartsShapeFields;
                }
                // The Guid columns here, like those in the geoarea and remediation lists, are
                // declared with length 32 rather than 36.
                _nodePartsShapeFields =
                [
                    new ShapeFieldDefinition("NOP_PK", ShapeFieldDefinition.FieldType.Guid, 32, false, true),
                    new ShapeFieldDefinition("NOP_Key", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("NOP_Node_FK", ShapeFieldDefinition.FieldType.Guid, 32, false, true),
                    new ShapeFieldDefinition("NOP_Type", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("NOP_DepthTo", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("NOP_PartType", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("NOP_Shape", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("NOP_Size1", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("NOP_Size2", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("NOP_Material", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("NOP_Shape_WKT", ShapeFieldDefinition.FieldType.String, 1000),
                    new ShapeFieldDefinition("NOP_System", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("NOP_Class", ShapeFieldDefinition.FieldType.String, 32)
                ];
                // A prefix match lets any number of part views contribute, including none, in
                // which case the fields keep their constructor values.
                UpdateTemplateDataFromMultipleViews(_nodePartsShapeFields, "detail_n_part_");
                EnsureFieldListHasUniqueKeys(_nodePartsShapeFields);
                return _nodePartsShapeFields;
            }
        }

        /// <summary>
        /// Manhole inspection list, built from two views. The views are applied in the order they
        /// appear in the template, not in the order of the names passed below. A field present in
        /// both therefore ends up with the settings of whichever view comes later in the template.
        /// </summary>
        public List<ShapeFieldDefinition> NodeInspectionShapeFields
        {
            get
            {
                if (_nodeInspectionShapeFields != null)
                {
                    return _nodeInspectionShapeFields;
                }
                // The trailing entry is typed with NodeObservationList and keyed by the manhole
                // observation layer name, which GetLayerFields maps to NodeObservationShapeFields.
                _nodeInspectionShapeFields =
                [
                    new ShapeFieldDefinition("INS_PK", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("INS_Key", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("INS_Node_FK", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("INS_Shape_WKT", ShapeFieldDefinition.FieldType.String, 1000),
                    new ShapeFieldDefinition("INS_StartDate", ShapeFieldDefinition.FieldType.DateTime),
                    new ShapeFieldDefinition("INS_HighestGrade", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("INS_SortOrder", ShapeFieldDefinition.FieldType.Integer),
                    new ShapeFieldDefinition("INS_Control", ShapeFieldDefinition.FieldType.Integer),
                    new ShapeFieldDefinition("INS_Cleaned", ShapeFieldDefinition.FieldType.Integer),

                    new ShapeFieldDefinition("ValvaRia_Manhole_Observations", typeof(NodeObservationList)),
                ];
                // If neither view exists, nothing changes; if only one exists, fields missing from
                // it are flagged hidden.
                UpdateTemplateData(_nodeInspectionShapeFields, "grid_n_inspection", "detail_n_inspection");
                EnsureFieldListHasUniqueKeys(_nodeInspectionShapeFields);
                return _nodeInspectionShapeFields;
            }
        }

        /// <summary>
        /// Manhole observation list, built from the grid_no view. It is not touched by
        /// ClearCustomFields.
        /// </summary>
        public List<ShapeFieldDefinition> NodeObservationShapeFields
        {
            get
            {
                if (_nodeObservationShapeFields != null)
                {
                    return _nodeObservationShapeFields;
                }
                // Compared with ObservationShapeFields, this list has OBS_Depth instead of
                // OBS_Distance, no inspection foreign key, no OBS_ScoreS, OBS_ScoreH or
                // OBS_WaterLevel, and no picture entries.
                _nodeObservationShapeFields =
                [
                    new ShapeFieldDefinition("OBS_PK", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("OBS_Depth", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_CodeTypeFlags", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("OBS_OpCode", ShapeFieldDefinition.FieldType.String, 64),
                    new ShapeFieldDefinition("OBS_Observation", ShapeFieldDefinition.FieldType.String, 1024),
                    new ShapeFieldDefinition("OBS_ClockPos1", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_ClockPos2", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_BendClkH", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_JointAngle", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("PODParentClkH", ShapeFieldDefinition.FieldType.Double),                    
                    new ShapeFieldDefinition("OBS_GradeH", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_GradeS", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_GradeO", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_ScoreO", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_RateValue", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_Memo", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBS_SortOrder", ShapeFieldDefinition.FieldType.Integer, 0, false, true),
                    new ShapeFieldDefinition("PIDJob", ShapeFieldDefinition.FieldType.String, 64),
                    new ShapeFieldDefinition("PIDJobDate", ShapeFieldDefinition.FieldType.DateTime),
                    new ShapeFieldDefinition("PIDSortOrder", ShapeFieldDefinition.FieldType.Integer, 0, false, true),
                    new ShapeFieldDefinition("OBS_Shape_WKT", ShapeFieldDefinition.FieldType.String, 256)
                ];
                UpdateTemplateData(_nodeObservationShapeFields, "grid_no");
                EnsureFieldListHasUniqueKeys(_nodeObservationShapeFields);
                return _nodeObservationShapeFields;
            }
        }

        /// <summary>
        /// Pipe section list. The first access builds the fixed entries, copies data from the
        /// detail_s view and removes repeated keys. Some types differ from the manhole fields of
        /// the same name: OBJ_ConstructionDate is DateTime here and String there, and OBJ_RenewDate
        /// is the reverse. Code that shares a field name across both lists must therefore check
        /// Type.
        /// </summary>
        public List<ShapeFieldDefinition> SectionShapeFields
        {
            get
            {
                if (_sectionShapeFields != null)
                {
                    return _sectionShapeFields;
                }
                // nodeFromKey, upstream_ddms_node, nodeToKey and downstream_ddms_node take two
                // extra strings. These pair a reference column of this list (OBJ_FromNode_REF or
                // OBJ_ToNode_REF) with a column that exists in the manhole list (OBJ_Key or
                // OBJ_Number). Of the three list-typed entries at the end, ValvaRia_Remediations
                // has no case of its own in GetLayerFields and reaches RemediationShapeFields
                // through the default branch.
                _sectionShapeFields =
                [
                    new ShapeFieldDefinition("OBJ_PK", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("OBJ_Key", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Type", ShapeFieldDefinition.FieldType.String, 10),
                    new ShapeFieldDefinition("OBJ_System", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_SectionType", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Shape", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Size1", ShapeFieldDefinition.FieldType.Double, 0, true),
                    new ShapeFieldDefinition("OBJ_Size2", ShapeFieldDefinition.FieldType.Double, 0, true),
                    new ShapeFieldDefinition("OBJ_Unit", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Material", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Length", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_FromNode_REF", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("OBJ_ToNode_REF", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("nodeFromKey", ShapeFieldDefinition.FieldType.String, 256, false, false, "OBJ_FromNode_REF", "OBJ_Key"),
                    new ShapeFieldDefinition("upstream_ddms_node", ShapeFieldDefinition.FieldType.String, 0, false, false, "OBJ_FromNode_REF", "OBJ_Number"),
                    new ShapeFieldDefinition("nodeToKey", ShapeFieldDefinition.FieldType.String, 256, false, false, "OBJ_ToNode_REF", "OBJ_Key"),
                    new ShapeFieldDefinition("downstream_ddms_node", ShapeFieldDefinition.FieldType.String, 0, false, false, "OBJ_ToNode_REF", "OBJ_Number"),
                    new ShapeFieldDefinition("OBJ_FlowDir", ShapeFieldDefinition.FieldType.Integer),
                    new ShapeFieldDefinition("OBJ_Shape_WKT", ShapeFieldDefinition.FieldType.String, 1000),
                    new ShapeFieldDefinition("OBJ_SortOrder", ShapeFieldDefinition.FieldType.Integer, 0, false, true),
                    new ShapeFieldDefinition("OBJ_City", ShapeFieldDefinition.FieldType.String, 100),
                    new ShapeFieldDefinition("OBJ_Street", ShapeFieldDefinition.FieldType.String, 100),
                    new ShapeFieldDefinition("OBJ_District", ShapeFieldDefinition.FieldType.String, 100),
                    new ShapeFieldDefinition("OBJ_FromNodeDepth", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_ToNodeDepth", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_FromNodeInvert", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_ToNodeInvert", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_Profile", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_WasteWaterType", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Drainage", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_ConstructionDate", ShapeFieldDefinition.FieldType.DateTime, 50),
                    new ShapeFieldDefinition("OBJ_RenewDate", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Criticality", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Surface", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Usage", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Ownership", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_PipeLength", ShapeFieldDefinition.FieldType.Double, 0, true),
                    new ShapeFieldDefinition("OBJ_Group", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_AssetNumber", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Spare1", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare2", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare3", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare4", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare5", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare6", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare7", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare8", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare9", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Spare10", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Memo", ShapeFieldDefinition.FieldType.String, 1000),
                    new ShapeFieldDefinition("OBJ_Number", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Locality", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_DrainageArea", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_PLRSuffix", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_GroupNo", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_RealLength", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_CMPLength", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_DataState", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_SectionID", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBJ_Situation", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_ConnectionCertainty", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_FlowCertainty", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Porous", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Perforated", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Size3", ShapeFieldDefinition.FieldType.Double, 0, true),
                    new ShapeFieldDefinition("OBJ_Size4", ShapeFieldDefinition.FieldType.Double, 0, true),
                    new ShapeFieldDefinition("OBJ_Lining", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_LiningMaterial", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_LiningType", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Importance", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Outfall", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_OldKey", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_ProtectionArea", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_State", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Geo_PositionAccuracy", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_Geo_HeightAccuracy", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("V_OBJ_ArrowReversed", ShapeFieldDefinition.FieldType.Boolean, 0, false, false, null, null, true),
                    new ShapeFieldDefinition("V_OBJ_FromNodePipe_Z", ShapeFieldDefinition.FieldType.Double, 0, false, false, null, null, true),
                    new ShapeFieldDefinition("V_OBJ_ToNodePipe_Z", ShapeFieldDefinition.FieldType.Double, 0, false, false, null, null, true),
                    new ShapeFieldDefinition("URL", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("Inspected", ShapeFieldDefinition.FieldType.Integer),
                    new ShapeFieldDefinition("OBJ_FromOffset", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_ToOffset", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_PipejointLength", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_Geo_ProcessDescription", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_CoatingMethod", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_VerticalDatum", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("OBJ_CoF", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_FromConnectionPointName", ShapeFieldDefinition.FieldType.String, 255),
                    new ShapeFieldDefinition("OBJ_ToConnectionPointName", ShapeFieldDefinition.FieldType.String, 255),
                    new ShapeFieldDefinition("OBJ_PropertyLine", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_CleanOutRimInvert", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBJ_TapLocation", ShapeFieldDefinition.FieldType.Double),                     

                    new ShapeFieldDefinition("ValvaRia_Inspections", typeof(SectionInspectionList)),
                    new ShapeFieldDefinition("ValvaRia_Manholes", typeof(NodeList)),
                    new ShapeFieldDefinition("ValvaRia_Remediations", typeof(RemediationList))
                ];
                // Every entry, the list-typed ones included, goes through the column search, so
                // the same hidden and defined flags apply to them.
                UpdateTemplateData(_sectionShapeFields, "detail_s");
                EnsureFieldListHasUniqueKeys(_sectionShapeFields);
                return _sectionShapeFields;
            }
        }


        /// <summary>
        /// Measurement list. Unlike most lists here, it takes no template data and is not
        /// de-duplicated, so its captions and types stay as the constructor sets them.
        /// GetLayerFields has no branch that returns it.
        /// </summary>
        public List<ShapeFieldDefinition> SectionMeasurementShapeFields
        {
            get
            {
                if (_sectionMeasurementShapeFields != null)
                {
                    return _sectionMeasurementShapeFields;
                }
                // MES_TxtValues is the only string entry here declared without a length.
                _sectionMeasurementShapeFields =
                [
                    new ShapeFieldDefinition("MES_PK", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("MES_Type", ShapeFieldDefinition.FieldType.String, 10),
                    new ShapeFieldDefinition("MES_Name", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("MES_Method", ShapeFieldDefinition.FieldType.String, 50),
                    new ShapeFieldDefinition("MES_Date", ShapeFieldDefinition.FieldType.DateTime),
                    new ShapeFieldDefinition("MES_TxtValues", ShapeFieldDefinition.FieldType.String),
                    new ShapeFieldDefinition("MES_SortOrder", ShapeFieldDefinition.FieldType.Integer)
                ];
                return _sectionMeasurementShapeFields;
            }
        }

        /// <summary>
        /// Section inspection list, built from the detail_s_inspection view.
        /// AddDynamicInspectionField appends to this list through the property, so the first call
        /// to that method builds the list here if it has not been built yet.
        /// </summary>
        public List<ShapeFieldDefinition> InspectionShapeFields
        {
            get
            {
                if (_inspectionShapeFields != null)
                {
                    return _inspectionShapeFields;
                }
                // The ValvaRia_Observations entry is keyed by the observation layer name. The
                // Video entry uses the shared DynamicFieldVideo constant as its key, so code can
                // find it without repeating the string.
                _inspectionShapeFields =
                [
                    new ShapeFieldDefinition("INS_PK", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("INS_Key", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("INS_Section_FK", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("INS_InspectionDir", ShapeFieldDefinition.FieldType.Integer),
                    new ShapeFieldDefinition("INS_Shape_WKT", ShapeFieldDefinition.FieldType.String, 1000),
                    new ShapeFieldDefinition("INS_StartDate", ShapeFieldDefinition.FieldType.DateTime),
                    new ShapeFieldDefinition("INS_HighestGrade", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("INS_SortOrder", ShapeFieldDefinition.FieldType.Integer, 0, false, true),
                    new ShapeFieldDefinition("INS_Control", ShapeFieldDefinition.FieldType.Integer),
                    new ShapeFieldDefinition("INS_Cleaned", ShapeFieldDefinition.FieldType.Integer),

                    new ShapeFieldDefinition("ValvaRia_Observations", typeof(SectionObservationList)),
                    new ShapeFieldDefinition(DynamicFieldVideo, ShapeFieldDefinition.FieldType.String, 256, false, false, null, null, true),
                ];
                // Template data and key de-duplication run only during this first build.
                UpdateTemplateData(_inspectionShapeFields, "detail_s_inspection");
                EnsureFieldListHasUniqueKeys(_inspectionShapeFields);
                return _inspectionShapeFields;
            }
        }

        /// <summary>
        /// Section observation list, built from the grid_so view. Its picture entries use the
        /// DynamicFieldPicture1 and DynamicFieldPicture2 constants as keys.
        /// </summary>
        public List<ShapeFieldDefinition> ObservationShapeFields
        {
            get
            {
                if (_observationShapeFields != null)
                {
                    return _observationShapeFields;
                }
                // Compared with NodeObservationShapeFields, this list adds OBS_Inspection_FK, uses
                // OBS_Distance in place of OBS_Depth, and adds OBS_ScoreS, OBS_ScoreH,
                // OBS_WaterLevel and the two picture entries.
                _observationShapeFields =
                [
                    new ShapeFieldDefinition("OBS_PK", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("OBS_Inspection_FK", ShapeFieldDefinition.FieldType.Guid, 36, false, true),
                    new ShapeFieldDefinition("OBS_Distance", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_CodeTypeFlags", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("OBS_OpCode", ShapeFieldDefinition.FieldType.String, 64),
                    new ShapeFieldDefinition("OBS_Observation", ShapeFieldDefinition.FieldType.String, 1024),
                    new ShapeFieldDefinition("OBS_ClockPos1", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_ClockPos2", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_BendClkH", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_JointAngle", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("PODParentClkH", ShapeFieldDefinition.FieldType.Double),                    
                    new ShapeFieldDefinition("OBS_GradeH", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_GradeS", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_GradeO", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_ScoreO", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_ScoreS", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_ScoreH", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_RateValue", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_WaterLevel", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("OBS_Memo", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("OBS_SortOrder", ShapeFieldDefinition.FieldType.Integer, 0, false, true),
                    new ShapeFieldDefinition("PIDJob", ShapeFieldDefinition.FieldType.String, 64),
                    new ShapeFieldDefinition("PIDJobDate", ShapeFieldDefinition.FieldType.DateTime),
                    new ShapeFieldDefinition("PIDSortOrder", ShapeFieldDefinition.FieldType.Integer, 0, false, true),
                    new ShapeFieldDefinition("OBS_Shape_WKT", ShapeFieldDefinition.FieldType.String, 256),

                    new ShapeFieldDefinition(DynamicFieldPicture1, ShapeFieldDefinition.FieldType.String, 256, false, false, null, null, true),
                    new ShapeFieldDefinition(DynamicFieldPicture2, ShapeFieldDefinition.FieldType.String, 256, false, false, null, null, true)
                ];
                UpdateTemplateData(_observationShapeFields, "grid_so");
                EnsureFieldListHasUniqueKeys(_observationShapeFields);
                return _observationShapeFields;
            }
        }

        /// <summary>
        /// GetLayerFields returns this list for ValvaRia_WorkOders. It is neither matched against a
        /// template view nor de-duplicated, so captions, types and visibility stay as the
        /// constructor sets them.
        /// </summary>
        public List<ShapeFieldDefinition> GeoareaShapeFields
        {
            get
            {
                if (_geoareaShapeFields != null)
                {
                    return _geoareaShapeFields;
                }
                _geoareaShapeFields =
                [
                    new ShapeFieldDefinition("GEA_PK", ShapeFieldDefinition.FieldType.Guid, 32, false, true),
                    new ShapeFieldDefinition("GEA_ParcelID", ShapeFieldDefinition.FieldType.String, 100),
                    new ShapeFieldDefinition("GEA_Number", ShapeFieldDefinition.FieldType.String, 10),
                    new ShapeFieldDefinition("GEA_StreetName", ShapeFieldDefinition.FieldType.String, 100),
                    new ShapeFieldDefinition("GEA_Address", ShapeFieldDefinition.FieldType.String, 100),
                    new ShapeFieldDefinition("GEA_City", ShapeFieldDefinition.FieldType.String, 100),
                    new ShapeFieldDefinition("GEA_MainLineStatus", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("GEA_LateralStatus", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("GEA_Shape_WKT", ShapeFieldDefinition.FieldType.String, 1000),
                    new ShapeFieldDefinition("GEA_InspectionRequired", ShapeFieldDefinition.FieldType.Integer),
                    new ShapeFieldDefinition("GEA_StormDrains", ShapeFieldDefinition.FieldType.Integer),
                    new ShapeFieldDefinition("GEA_RearEasement", ShapeFieldDefinition.FieldType.Integer),
                    new ShapeFieldDefinition("GEA_CornerEasement", ShapeFieldDefinition.FieldType.Integer)
                ];
                return _geoareaShapeFields;
            }
        }

        /// <summary>
        /// GetLayerFields returns this list for any name it does not list. It takes template data
        /// from the grid_job_position view but, unlike most other lists, skips the key
        /// de-duplication step.
        /// </summary>
        public List<ShapeFieldDefinition> RemediationShapeFields
        {
            get
            {
                if (_remediationShapeFields != null)
                {
                    return _remediationShapeFields;
                }
                _remediationShapeFields =
                [
                    new ShapeFieldDefinition("POS_PK", ShapeFieldDefinition.FieldType.Guid, 32, false, true),
                    new ShapeFieldDefinition("POS_Type", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("POS_ItemNo", ShapeFieldDefinition.FieldType.String, 8),
                    new ShapeFieldDefinition("POS_Text1", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("POS_Text2", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("POS_Text3", ShapeFieldDefinition.FieldType.String, 256),
                    new ShapeFieldDefinition("POS_Finished", ShapeFieldDefinition.FieldType.String, 8),
                    new ShapeFieldDefinition("POS_ObjectType", ShapeFieldDefinition.FieldType.String, 8),
                    new ShapeFieldDefinition("POS_Object_REF", ShapeFieldDefinition.FieldType.Guid, 32, false, true),
                    new ShapeFieldDefinition("POS_Material", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("POS_Priority", ShapeFieldDefinition.FieldType.String, 32),
                    new ShapeFieldDefinition("POS_Length", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("POS_Distance", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("POS_ClockPos1", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("POS_ClockPos2", ShapeFieldDefinition.FieldType.Double),
                    new ShapeFieldDefinition("POS_Color", ShapeFieldDefinition.FieldType.Integer),
                    new ShapeFieldDefinition("POS_Shape_WKT", ShapeFieldDefinition.FieldType.String, 1000),
                    new ShapeFieldDefinition("POS_JobVariant_FK", ShapeFieldDefinition.FieldType.Guid, 32, false, true)
                ];
                UpdateTemplateData(_remediationShapeFields, "grid_job_position");
                return _remediationShapeFields;
            }
        }

        #region Dynamic fields

        /// <summary>
        /// Removes every entry flagged IsDynamic from the inspection, section and observation lists
        /// in place, including fields added by AddDynamicInspectionField. The null-conditional
        /// calls skip lists not yet built. Unlike Clear, this keeps each list instance, so
        /// references held by callers stay current, and the template data of the remaining entries
        /// is kept.
        /// </summary>
        public void ClearCustomFields()
        {
            _inspectionShapeFields?.RemoveAll(x=>x.IsDynamic);
            _sectionShapeFields?.RemoveAll(x => x.IsDynamic);
            _observationShapeFields?.RemoveAll(x => x.IsDynamic);
        }

        /// <summary>
        /// Adds a field to InspectionShapeFields, or returns the one already there, from a key that
        /// may end in a type code after the last '|'. The resulting key and caption are the bare
        /// name, or staType, a space and the name.
        /// </summary>
        public ShapeFieldDefinition AddDynamicInspectionField(string fieldKey, string? staType = null)
        {
            ShapeFieldDefinition.FieldType fieldType;
            // The check is index > 0 rather than >= 0, so a '|' at position 0 leaves the whole
            // text as the name with String type.
            int index = fieldKey.LastIndexOf('|');
            if (index > 0)
            {
                // The text after the last '|' is the type code. For example, "Depth|DEC" gives the
                // name "Depth" with type Double, and "A|B|INT" keeps the inner '|' in the name
                // "A|B" with type Integer.
                fieldType = ExtractType(fieldKey[(index+1)..]);
                fieldKey = fieldKey[..index];
            } else
                fieldType = ShapeFieldDefinition.FieldType.String;
            // With staType "X" and name "Depth", the key and the caption both become "X Depth";
            // with no staType they are just "Depth".
            string caption = staType == null ? fieldKey : string.Format("{0} {1}", staType, fieldKey);

            // The search is by the prefixed key, so the same name under two staType values yields
            // two fields. An existing field is returned unchanged, even when this call's type code
            // differs from its type.
            var field = InspectionShapeFields.FirstOrDefault<ShapeFieldDefinition>(x => x.Key == caption);
            if (field != null)
            {
                return field;
            }
            // String fields get length 256, the same length the fixed Video and picture entries
            // use; other types get 0.
            field = new ShapeFieldDefinition
            {
                Key = caption,
                Caption = caption,
                Type = fieldType,
                IsDynamic = true,
                Length = fieldType == ShapeFieldDefinition.FieldType.String ? 256 : 0
            };
            // The field is appended after the first build's template data and de-duplication, so
            // it keeps the caption and type set above. The next Clear or ClearCustomFields drops
            // it.
            InspectionShapeFields.Add(field);
            return field;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "dec", or any code not listed, yields String.
        /// </summary>
        private static ShapeFieldDefinition.FieldType ExtractType(string sysColType)
        {
            return sysColType switch
            {
                "DEC" => ShapeFieldDefinition.FieldType.Double,
                "INT" => ShapeFieldDefinition.FieldType.Integer,
                "DAT" => ShapeFieldDefinition.FieldType.DateTime,
                _ => ShapeFieldDefinition.FieldType.String,
            };            
        }

        #endregion Dynamic fields

        #region Template handling

        /// <summary>
        /// Does nothing without a template. Otherwise it applies each template view whose name
        /// equals one of viewName, walking Template.Views in order. Each view is taken at most
        /// once, even if a name is passed twice, and a name with no matching view changes nothing.
        /// </summary>
        void UpdateTemplateData(List<ShapeFieldDefinition>? shapeFields, params string[] viewName)
        {
            if (Template == null)
            {
                return;
            }
            foreach (TemplateView view in Template.Views.Where(x=> viewName.Any(name => x.Name == name)))
            {
                UpdateColumnsData(shapeFields, view);
            }
        }

        /// <summary>
        /// Works like UpdateTemplateData but selects views by name prefix. StartsWith(string) uses
        /// the current culture for the comparison.
        /// </summary>
        void UpdateTemplateDataFromMultipleViews(List<ShapeFieldDefinition>? shapeFields, string viewNameStart)
        {
            if (Template == null)
            {
                return;
            }
            foreach (TemplateView view in Template.Views.Where(x => x.Name.StartsWith(viewNameStart)))
            {
                if (view != null)
                {
                    UpdateColumnsData(shapeFields, view);
                }
            }
        }

        /// <summary>
        /// For each field, it looks for a column of the view that the field accepts through
        /// IsMatchingTemplateColumn. Since one field can pass through several views, a later view's
        /// column overwrites the values set by an earlier view. A later miss sets
        /// IsHiddenInTemplate without clearing IsDefinedInTemplate, so both flags can end up true.
        /// </summary>
        private void UpdateColumnsData(List<ShapeFieldDefinition>? shapeFields, TemplateView view)
        {
            // The null-forgiving operator relies on the caller passing a freshly built list; every
            // call in this class passes a backing field that was just assigned.
            foreach (ShapeFieldDefinition shapeField in shapeFields!)
            {
                // Only the first matching column counts, so if a view binds two columns to the
                // same property, only the first contributes.
                var col = view.Columns.FirstOrDefault<TemplateColumn>(x => shapeField.IsMatchingTemplateColumn(x.BoundProperty));
                if (col == null)
                {
                    // continue skips all the other updates, so the caption, type, format and
                    // lookup keep their earlier values.
                    shapeField.IsHiddenInTemplate = true;
                    continue;
                }
                shapeField.IsDefinedInTemplate = true;
                // Visibility uses restrictionsLevel as it stands at build time. A later level
                // change reaches this field only after Clear forces a rebuild.
                shapeField.UpdateFieldVisibility(col.VisibilityRestriction, restrictionsLevel);
                // Takes the first caption item cast to string and ignores any further caption
                // items.
                shapeField.Caption = (string)col.Caption.Items[0];
                // Type is replaced only for fields that set UpdateDatatypeFromTemplate; all other
                // fields keep their declared type.
                shapeField.Type = shapeField.UpdateDatatypeFromTemplate ? GetFieldTypeFromTemplateColumnType(col.DataType) : shapeField.Type;
                // This runs after the type update because PrepareDisplayFormat falls back to a
                // numeric format only when Type is Double. For example, a field that the template
                // switches to Double, with no template format, gets "#,##0.00".
                shapeField.DisplayFormat = PrepareDisplayFormat(shapeField, col);
                shapeField.Unit = col.Unit;
                // A column without a read-only restriction leaves the field editable.
                shapeField.ReadOnly = col.ReadOnlyRestriction?.Simple ?? false;
                // With no value list name, or when the named list is not in the template, the
                // field keeps whatever Lookup it already had, possibly from an earlier view.
                if (string.IsNullOrWhiteSpace(col.ValueListName))
                {
                    continue;
                }
                // Both callers return early when Template is null, so Template is non-null by the
                // time this method runs.
                var vList = Template!.ValueLists.FirstOrDefault(x=> x.Name == col.ValueListName);
                if (vList == null)
                {
                    continue;
                }
                List<KeyValuePair<string, string>> lookup = new();
                foreach (var item in vList.Items)
                {
                    // UseKey lists pair each item's Key with the text of its first value. The
                    // INS_Cleaned and INS_InspectionDir fields are the exception: they fall
                    // through to the last branch and use InternalKey instead. Simple lists use the
                    // first value text as both the stored and the shown value. Any other list type
                    // uses InternalKey.
                    if (vList.ListType == TemplateValueListType.UseKey 
                        && shapeField.DBKey != "INS_Cleaned"
                        && shapeField.DBKey != "INS_InspectionDir")
                    {
                        // A missing Key becomes an empty string, and an item with no value items
                        // gives a null display text.
                        lookup.Add(new KeyValuePair<string, string>(item.Key ?? string.Empty, item.Value.Items.FirstOrDefault()?.Value!));
                    }
                    else if (vList.ListType == TemplateValueListType.Simple)
                    {
                        string s = item.Value.Items.FirstOrDefault()?.Value ?? string.Empty;
                        lookup.Add(new KeyValuePair<string, string>(s, s));
                    }
                    else
                    {
                        lookup.Add(new KeyValuePair<string, string>(item.InternalKey ?? string.Empty, item.Value.Items.FirstOrDefault()?.Value!));                            
                    }
                }
                // Replaces any lookup from an earlier view instead of merging with it.
                shapeField.Lookup = lookup;
                // The lookup type follows the column control: a combo box that also takes text, or a fixed list.
                shapeField.LookupType = col.ControlType == TemplateColumnControlType.ComboTextBox ? ShapeFieldDefinition.LookupTypes.ComboTextBox : ShapeFieldDefinition.LookupTypes.ComboList;
            }
        }

        /// <summary>
        /// Integer and Decimal map to Integer and Double; Date and Time both map to DateTime.
        /// Unlisted types become String.
        /// </summary>
        private ShapeFieldDefinition.FieldType GetFieldTypeFromTemplateColumnType(TemplateColumnDataType templateColumnDataType)
        {
            return templateColumnDataType switch
            {
                TemplateColumnDataType.Integer => ShapeFieldDefinition.FieldType.Integer,
                TemplateColumnDataType.Decimal => ShapeFieldDefinition.FieldType.Double,
                TemplateColumnDataType.Time or TemplateColumnDataType.Date => ShapeFieldDefinition.FieldType.DateTime,
                TemplateColumnDataType.Boolean => ShapeFieldDefinition.FieldType.Boolean,
                TemplateColumnDataType.Guid => ShapeFieldDefinition.FieldType.Guid,
                _ => ShapeFieldDefinition.FieldType.String,
            };
        }

        /// <summary>
        /// Picks a .NET format string for the field. When the template has a display format, the
        /// first item's Format is reworked for grouping or year masks. Without one, Double fields
        /// get a default and all other fields get null.
        /// </summary>
        string? PrepareDisplayFormat(ShapeFieldDefinition field, TemplateColumn templateColumn)
        {
            if (templateColumn.DisplayFormat != null && templateColumn.DisplayFormat.Items.Count > 0)
            {
                string df = templateColumn.DisplayFormat.Items.First().Format;
                // "0.00" is tested before "0,00". The "#,##" prefix adds the group separator, so
                // "0.00" becomes "#,##0.00" and shows 1234.5 as "1,234.50" under the invariant
                // culture.
                if (df.StartsWith("0.00"))
                {
                    return "#,##" + df;
                }
                if (df.StartsWith("0,00"))
                {
                    // Replace turns every comma in the format into a dot before the prefix is
                    // added, so "0,000" becomes "#,##0.000".
                    return "#,##" + df.Replace(",", ".");
                }
                var dfUp = df.Trim().ToUpperInvariant();
                // The comparison is trimmed and upper-cased, so " yyyy " and "jjjj" both map to
                // "yyyy". Any other format is returned unchanged and untrimmed.
                if (dfUp == "YYYY" || dfUp == "JJJJ")
                {
                    return "yyyy";
                }
                return df;
            }
            // With no template format, only Double fields get a default; Integer, DateTime and all
            // other types return null.
            if (field.Type == ShapeFieldDefinition.FieldType.Double)
            {
                return "#,##0.00";
            }
            return null;
        }
        #endregion Template handling
    }
}
