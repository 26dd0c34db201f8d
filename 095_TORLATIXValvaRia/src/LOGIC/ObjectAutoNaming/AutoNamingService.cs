/*
 * Generates names for section, lateral and node inspections from the project's selected
 * auto-naming pattern, and derives default keys and asset numbers for sections and nodes. Each
 * inspection path loads the pattern view model and collects the custom pattern types whose type
 * name starts with the relevant media type. For each one it points a shared MediaNameProvider at
 * that type, builds the required data with RenamingDataCreator and yields the resulting name. The
 * inspection methods are lazy iterators, so nothing runs until the caller enumerates them. The
 * object GetName overloads fill a parameter set, optionally add start and end node keys, and pass
 * a field dictionary to the project's auto-naming instance.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.ValvaRia.CommonBase.AutoNamingSetup;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MediaRenaming;
using static TORLATIX.ValvaRia.ValvaRiaCommon;

namespace TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming
{
    /// <summary>
    /// Static members handle inspection names and read the current project; instance GetName
    /// members build object keys and asset numbers.
    /// </summary>
    public class AutoNamingService
    {
        /// <summary>
        /// Performs the inspection auto naming.
        /// </summary>
        /// <param name="inspection">The inspection.</param>
        /// <param name="section">The section.</param>
        /// <param name="templateId">The template id.</param>
        public static void PerformInspectionAutoNaming(SECINSP inspection, SECTION section, Guid? templateId)
        {
            // The iterator is lazy, so ToArray is what makes it run; without it no name would be
            // computed or written. Passing true stores each name on the inspection.
            PerformInspectionAutoNaming(inspection, section, templateId, true).ToArray();
        }

        public static void PerformInspectionAutoNaming(NODINSP inspection, NODE node, Guid? templateId)
        {
            // Forces the lazy node iterator to run with update true, so each generated name is
            // written onto the node inspection.
            PerformInspectionAutoNaming(inspection, node, templateId, true).ToArray();
        }

        public static SecInspAutoNamingResult[] GetInspectionAutoNaming(NODINSP inspection, NODE node, Guid? templateId)
        {
            // Runs with update false, so names are computed and returned but the inspection's
            // properties are left unchanged.
            return PerformInspectionAutoNaming(inspection, node, templateId, false).ToArray();
        }

        /// <summary>
        /// Performs the inspection auto naming.
        /// </summary>
        /// <param name="inspection">The inspection.</param>
        /// <param name="section">The section.</param>
        public static IEnumerable<SecInspAutoNamingResult> PerformInspectionAutoNaming(SECINSP inspection, SECTION section, Guid? templateId, bool update = false)
        {
            // Because this is an iterator, this check and the ones below only run when the
            // sequence is enumerated. An opted-out inspection yields an empty sequence.
            if (inspection.V_INS_DontApplyAutonaming)
            {
                yield break;
            }

            var autoNamingPatternViewModel = AutoNamingConfig.CreatePatternsViewModel();
            // A missing view model or no selected pattern gives an empty sequence rather than an
            // error.
            if (autoNamingPatternViewModel?.SelectedPattern == null)
            {
                yield break;
            }

            // One provider serves every pattern type in the loop, and its parent type is
            // reassigned on each pass.
            var provider = new MediaNameProvider(autoNamingPatternViewModel.SelectedPattern);

            // Only section type "LAT" selects lateral naming; every other value, including null,
            // falls back to section naming.
            MediaType customMediaType = (section.OBJ_Type == "LAT") ? MediaType.CustomLateralInspectionNaming : MediaType.CustomSectionInspectionNaming;
            var customMediaTypeName = customMediaType.ToString();
            // Pattern types are stored as "<MediaType>_<Property>"; the text after the first
            // underscore is the inspection property name. For example,
            // "CustomSectionInspectionNaming_INS_Key" yields "INS_Key". A type with no underscore yields
            // the whole string, since IndexOf returns -1.
            var customPatternTypes = autoNamingPatternViewModel.SelectedPattern.CustomTypePatterns
                .Where(t => t.Type.StartsWith(customMediaTypeName))
                .Select(t => t.Type.Substring(t.Type.IndexOf('_') + 1)).ToList();

            // Each matching pattern type yields exactly one name, in the order the pattern lists
            // them.
            foreach (var customPatternType in customPatternTypes)
            {
                // This must be set before the required fields are requested and before GetName,
                // because both calls use the provider's current parent type.
                provider.CustomPatternParentType = customPatternType;
                // An explicit templateId takes precedence; otherwise the inspection's own template
                // is used, and .Value throws if that reference is null.
                var requiredData = new RenamingDataCreator(
                            provider.GetPatternRequiredFieldsForType(customMediaType),
                            templateId ?? inspection.INS_Template_REF.Value,
                            WCProject.CurrentProject.UserDatabase.Entity,
                            WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity).Create(inspection, section);

                var name = provider.GetName(customMediaType, requiredData);

                if (update)
                {
                    // The setter is looked up by the stripped pattern type, so a pattern type such
                    // as "INS_Key" writes the generated name into the property of that name.
                    TORLATIX.Core.PropertyCallAdapterProvider<SECINSP>.GetInstance(customPatternType).InvokeSet(inspection, name);
                }

                // Section results carry only the pattern type and the name, unlike the node
                // overload, which also includes the inspection key.
                yield return SecInspAutoNamingResult.New(customPatternType, name);
            }
        }

        /// <summary>
        /// Performs the inspection auto naming.
        /// </summary>
        /// <param name="inspection">The inspection.</param>
        /// <param name="node">The node.</param>
        public static IEnumerable<SecInspAutoNamingResult> PerformInspectionAutoNaming(NODINSP inspection, NODE node, Guid? templateId, bool update = false, string patternName = null)
        {
            // Opted-out node inspections yield nothing; as with the section overload, this runs
            // only on enumeration.
            if (inspection.V_INS_DontApplyAutonaming)
            {
                yield break;
            }

            var autoNamingPatternViewModel = AutoNamingConfig.CreatePatternsViewModel();
            if (autoNamingPatternViewModel?.SelectedPattern == null)
            {
                yield break;
            }

            var provider = new MediaNameProvider(autoNamingPatternViewModel.SelectedPattern);

            // Node inspections always use node inspection naming; there is no lateral variant
            // here.
            MediaType customMediaType = MediaType.CustomNodeInspectionNaming;
            var customMediaTypeName = customMediaType.ToString();
            // The suffix after the first underscore is used as the inspection property name,
            // exactly as in the section overload.
            var customPatternTypes = autoNamingPatternViewModel.SelectedPattern.CustomTypePatterns
                .Where(t => t.Type.StartsWith(customMediaTypeName))
                .Select(t => t.Type.Substring(t.Type.IndexOf('_') + 1)).ToList();

            foreach (var customPatternType in customPatternTypes)
            {
                provider.CustomPatternParentType = customPatternType;
                var requiredData = new RenamingDataCreator(
                            provider.GetPatternRequiredFieldsForType(customMediaType),
                            templateId ?? inspection.INS_Template_REF.Value,
                            WCProject.CurrentProject.UserDatabase.Entity,
                            WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity).Create(inspection, node);

                // GetName uses the parent type set at the top of this iteration.
                var name = provider.GetName(customMediaType, requiredData);

                if (update)
                {
                    TORLATIX.Core.PropertyCallAdapterProvider<NODINSP>.GetInstance(customPatternType).InvokeSet(inspection, name);
                }

                // The inspection's INS_PK is attached, so callers can match each name to its node
                // inspection.
                yield return SecInspAutoNamingResult.New(customPatternType, name, inspection.INS_PK);
            }
        }

        /// <summary>
        /// This batch variant never writes to the inspections. Each result carries its inspection,
        /// so the caller decides whether to apply the name.
        /// </summary>
        public static IEnumerable<SecInspAutoNamingResult> PerformInspectionAutoNaming(IQueryable<SECINSP> sectionInspectionData, Guid? templateId)
        {
            var autoNamingPatternViewModel = AutoNamingConfig.CreatePatternsViewModel();
            if (autoNamingPatternViewModel?.SelectedPattern == null) yield break;

            var provider = new MediaNameProvider(autoNamingPatternViewModel.SelectedPattern);

            // Opted-out inspections are filtered inside the query. ToArray runs the grouped query
            // once, so each section is loaded together with its inspection before the loops start.
            var groupedByType = sectionInspectionData
                .Where(t => t.V_INS_DontApplyAutonaming == false)
                .Select(insp => new { Inspection = insp, Section = insp.SECTION })
                .GroupBy(t => t.Section.OBJ_Type)
                .ToArray();

            foreach (var pair in groupedByType)
            {
                // The media type and the pattern types are worked out once per section type group
                // rather than once per inspection.
                MediaType customMediaType = (pair.Key == "LAT") ? MediaType.CustomLateralInspectionNaming : MediaType.CustomSectionInspectionNaming;
                var customMediaTypeName = customMediaType.ToString();
                var customPatternTypes = autoNamingPatternViewModel.SelectedPattern.CustomTypePatterns
                    .Where(t => t.Type.StartsWith(customMediaTypeName))
                    .Select(t => t.Type.Substring(t.Type.IndexOf('_') + 1)).ToList();

                // Each group holds inspection and section pairs sharing one OBJ_Type. For example,
                // two "LAT" pairs produce one name per lateral pattern type each.
                foreach (var tuple in pair)
                {
                    // Each inspection uses its own template once templateId is null; .Value
                    // throws if that template reference is null.
                    var inspectionTemplateId = templateId ?? tuple.Inspection.INS_Template_REF;
                    foreach (var customPatternType in customPatternTypes)
                    {
                        provider.CustomPatternParentType = customPatternType;
                        var requiredData = new RenamingDataCreator(
                                    provider.GetPatternRequiredFieldsForType(customMediaType),
                                    inspectionTemplateId.Value,
                                    WCProject.CurrentProject.UserDatabase.Entity,
                                    WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity)
                                    .Create(tuple.Inspection, tuple.Section);

                        var name = provider.GetName(customMediaType, requiredData);

                        // The provider is shared across every inspection in the batch, so its
                        // parent type is always reassigned before use.
                        yield return SecInspAutoNamingResult.New(tuple.Inspection, customPatternType, name);
                    }
                }
            }
        }

        /// <summary>
        /// Check if renaming of node inspections is allowed through license and pattern.
        /// </summary>
        public static bool CanRenameNodeInspections()
        {
            // The license feature is checked first; any result other than Valid denies renaming
            // before the patterns are read.
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature((int)LicenseFeature.ObjekteLiefernLaden).Value != TORLATIX.Net.Enums.LicResult.Valid)
            {
                return false;
            }

            var autoNamingPatternViewModel = AutoNamingConfig.CreatePatternsViewModel();
            if (autoNamingPatternViewModel?.SelectedPattern == null)
            {
                return false;
            }

            var customMediaTypeName = MediaType.CustomNodeInspectionNaming.ToString();
            // If CustomTypePatterns is null the comparison is null, and == true turns that into
            // false.
            return autoNamingPatternViewModel.SelectedPattern.CustomTypePatterns?.Any(t => t.Type.StartsWith(customMediaTypeName)) == true;
        }

        /// <summary>
        /// Check if renaming of Section and Lateral inspections is allowed through license and pattern.
        /// </summary>
        public static bool CanRenameSectionInspections()
        {
            // The same license gate as for node inspections applies to sections and laterals.
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature((int)LicenseFeature.ObjekteLiefernLaden).Value != TORLATIX.Net.Enums.LicResult.Valid)
            {
                return false;
            }

            var autoNamingPatternViewModel = AutoNamingConfig.CreatePatternsViewModel();
            if (autoNamingPatternViewModel?.SelectedPattern == null)
            {
                return false;
            }

            var customMediaTypeNameSection = MediaType.CustomSectionInspectionNaming.ToString();
            var customMediaTypeNameLateral = MediaType.CustomLateralInspectionNaming.ToString();
            // Returns true if at least one pattern targets either section or lateral inspection
            // naming.
            return autoNamingPatternViewModel.SelectedPattern.CustomTypePatterns?.Any(t => t.Type.StartsWith(customMediaTypeNameSection) || t.Type.StartsWith(customMediaTypeNameLateral)) == true;
        }

        /// <summary>
        /// Lazy batch for node inspections; like the section batch, it only returns names and never
        /// sets them.
        /// </summary>
        public static IEnumerable<NodInspAutoNamingResult> PerformInspectionAutoNaming(IQueryable<NODINSP> nodeInspectionData, Guid? templateId)
        {
            var autoNamingPatternViewModel = AutoNamingConfig.CreatePatternsViewModel();
            if (autoNamingPatternViewModel?.SelectedPattern == null) yield break;

            var provider = new MediaNameProvider(autoNamingPatternViewModel.SelectedPattern);

            MediaType customMediaType = MediaType.CustomNodeInspectionNaming;
            var customMediaTypeName = customMediaType.ToString();
            var customPatternTypes = autoNamingPatternViewModel.SelectedPattern.CustomTypePatterns
                .Where(t => t.Type.StartsWith(customMediaTypeName))
                .Select(t => t.Type.Substring(t.Type.IndexOf('_') + 1)).ToList();

            // When no node patterns exist, the query is never enumerated, so no database round
            // trip happens.
            if (customPatternTypes.Count > 0)
            {
                // The query is enumerated directly while names are yielded, and each inspection's
                // NODE is read during that enumeration.
                foreach (var inspection in nodeInspectionData)
                {
                    // Unlike the section batch, the opt-out flag is tested in memory here rather
                    // than in the query.
                    if (inspection.V_INS_DontApplyAutonaming == false)
                    {
                        // As in the section overload, each inspection uses its own template once
                        // templateId is null, and .Value throws if its template reference is null.
                        var inspectionTemplateId = templateId ?? inspection.INS_Template_REF;
                        foreach (var customPatternType in customPatternTypes)
                        {
                            provider.CustomPatternParentType = customPatternType;
                            var requiredData = new RenamingDataCreator(
                                        provider.GetPatternRequiredFieldsForType(customMediaType),
                                        inspectionTemplateId.Value,
                                        WCProject.CurrentProject.UserDatabase.Entity,
                                        WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity)
                                        .Create(inspection, inspection.NODE);

                            var name = provider.GetName(customMediaType, requiredData);

                            yield return NodInspAutoNamingResult.New(inspection, customPatternType, name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The dictionary maps pattern field names to values; the asset number is resolved first
        /// because the key pattern may refer to it.
        /// </summary>
        public ObjectAutoNamingResult GetName(SectionAutoNamingParameters parameters)
        {
            string sectionAssetNumber = parameters.SectionAssetNumber;
            Dictionary<string, string> keyValues = new Dictionary<string, string>()
            {
                { "OBJ_FromNode_REF", parameters.FromNodeKey },
                { "OBJ_ToNode_REF", parameters.ToNodeKey },
                { "START_NODE_KEY", parameters.StartNodeKey },
                { "END_NODE_KEY", parameters.EndNodeKey },
                { "OBJ_FromNode_REF.OBJ_AssetNumber", parameters.FromNodeAssetNumber },
                { "OBJ_ToNode_REF.OBJ_AssetNumber", parameters.ToNodeAssetNumber },
                { "OBJ_PLRSuffix", parameters.SectionPlrSuffix },
                { "OBJ_Group", parameters.SectionObjGroup },
                { "OBJ_GroupNo", parameters.SectionObjGroupNo },
                { "INS_StartDate", parameters.OldestInspectionDate.ToString() },
                { "OBJ_Section_REF.OBJ_Key", parameters.LateralParentSectionKey },
                { "$CONT_NUMBER_SEQ", parameters.SequentialNumber.ToString() },
                { "$LATERALSEQPERPARENT", parameters.LateralSequentialNumberPerParent.ToString() },
            };

            // A pattern-derived asset number replaces the given one only if it is not blank;
            // otherwise the section's existing asset number is kept.
            string assetNumber = TORLATIX.Core.AutoNaming.ProjectInstance.GetDefaultSectionAssetNumber(keyValues, parameters.IsLateral);
            if (!String.IsNullOrWhiteSpace(assetNumber))
            {
                sectionAssetNumber = assetNumber;
            }

            // Added only after the asset number is resolved, so the key generation below sees the
            // final value. The key is not in the initializer, so Add does not collide.
            keyValues.Add("OBJ_AssetNumber", sectionAssetNumber?.ToString());
            // The result pairs the generated key with the asset number that was used to build it.
            return new ObjectAutoNamingResult(TORLATIX.Core.AutoNaming.ProjectInstance.GetDefaultSectionKey(keyValues, parameters.IsLateral), sectionAssetNumber);
        }

        public ObjectAutoNamingResult GetName(SECTION section)
        {
            // Both checks run before the database call; a missing project or section throws
            // ArgumentNullException.
            if (WCProject.CurrentProject == null) { throw new ArgumentNullException(nameof(WCProject.CurrentProject)); }
            if (section == null) { throw new ArgumentNullException(nameof(section)); }

            // Both end nodes are looked up by primary key inside one database context. A null or
            // unknown reference gives a null node.
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                Guid? fromNodeRef = section.OBJ_FromNode_REF;
                Guid? toNodeRef = section.OBJ_ToNode_REF;
                NODE fromNode = context.NODE.FirstOrDefault(n => n.OBJ_PK == fromNodeRef);
                NODE toNode = context.NODE.FirstOrDefault(n => n.OBJ_PK == toNodeRef);

                return GetName(section, fromNode, toNode);
            });
        }

        public ObjectAutoNamingResult GetName(SECTION section, NODE fromNode, NODE toNode)
        {
            // A null node passes null for both its key and its asset number, so the pattern
            // receives empty values for that end.
            return GetName(section, fromNode?.OBJ_Key, fromNode?.OBJ_AssetNumber, toNode?.OBJ_Key, toNode?.OBJ_AssetNumber);
        }

        public ObjectAutoNamingResult GetName(SECTION section, string fromNodeKey, string fromNodeAssetNumber, string toNodeKey, string toNodeAssetNumber)
        {
            if (WCProject.CurrentProject == null) { throw new ArgumentNullException(nameof(WCProject.CurrentProject)); }
            if (section == null) { throw new ArgumentNullException(nameof(section)); }

            // An empty Guid and false are the fallbacks if the section's key or lateral flag is
            // missing.
            SectionAutoNamingParameters values = new SectionAutoNamingParameters()
            {
                SectionPk = section?.OBJ_PK ?? Guid.Empty,
                IsLateral = section?.V_OBJ_IsLateral ?? false,
                FromNodeKey = fromNodeKey,
                ToNodeKey = toNodeKey,
                FromNodeAssetNumber = fromNodeAssetNumber,
                ToNodeAssetNumber = toNodeAssetNumber,
                SectionPlrSuffix = section?.OBJ_PLRSuffix,
                SectionObjGroup = section?.OBJ_Group,
                SectionObjGroupNo = section?.OBJ_GroupNo,
                SectionAssetNumber = section?.OBJ_AssetNumber
            };

            // Start and end node keys are computed only when the active pattern for this object
            // kind refers to them, because that requires reading the section's inspections.
            if (TORLATIX.Core.Autonaming.InspectionDirectionAutonamingExtensions.HasStartEndNodeReference(TORLATIX.Core.AutoNaming.ProjectInstance, values.IsLateral))
            {
                // Fills StartNodeKey and EndNodeKey on values before the dictionary is built.
                AddStartEndNodeParametrs(values, section, fromNodeKey, toNodeKey);
            }

            return GetName(values);
        }

        private void AddStartEndNodeParametrs(SectionAutoNamingParameters values, SECTION section, string fromNodeKey, string toNodeKey)
        {
            // Takes the direction of the earliest inspection, ordered by start date and then start
            // time; a section with no inspections gives null.
            int? _direction = section.SECINSP.OrderBy(insp => insp.INS_StartDate).ThenBy(insp => insp.INS_StartTime).FirstOrDefault()?.INS_InspectionDir;
            int inspectionDir = _direction ?? 2;
            // Direction 2, or no inspection at all, swaps the ends. For example, with from "A" and
            // to "B", direction 2 gives start "B" and end "A", and any other value gives start "A"
            // and end "B".
            if (inspectionDir == 2)
            {
                values.StartNodeKey = toNodeKey;
                values.EndNodeKey = fromNodeKey;
            }
            else
            {
                values.StartNodeKey = fromNodeKey;
                values.EndNodeKey = toNodeKey;
            }
        }

        /// <summary>
        /// Only the key is derived for nodes; the asset number is returned unchanged.
        /// </summary>
        public ObjectAutoNamingResult GetName(NodeAutoNamingParameters parameters)
        {
            string assetNumber = parameters.NodeAssetNumber;

            Dictionary<string, string> keyValues = new Dictionary<string, string>()
            {
                { "OBJ_AssetNumber", parameters.NodeAssetNumber },
                { "OBJ_Group", parameters.NodeObjGroup },
                { "OBJ_GroupNo", parameters.NodeObjGroupNo }
            };
            // The key comes from the project's default node pattern using the three fields above.
            return new ObjectAutoNamingResult(TORLATIX.Core.AutoNaming.ProjectInstance.GetDefaultNodeKey(keyValues), assetNumber);
        }

        public ObjectAutoNamingResult GetName(NODE node)
        {
            // A null node produces an empty Guid and null fields rather than an exception.
            NodeAutoNamingParameters values = new NodeAutoNamingParameters()
            {
                NodePk = node?.OBJ_PK ?? Guid.Empty,
                NodeObjGroup = node?.OBJ_Group,
                NodeObjGroupNo = node?.OBJ_GroupNo,
                NodeAssetNumber = node?.OBJ_AssetNumber
            };

            return GetName(values);
        }
    }
}
