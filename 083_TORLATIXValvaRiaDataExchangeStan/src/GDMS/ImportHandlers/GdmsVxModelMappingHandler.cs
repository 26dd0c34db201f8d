/*
 * Maps GDMS shapefile imports onto the data model by extending the HADDMS mapping handler, with
 * job rows from Job-context files mapped before the base mapping runs. Survey files are split by
 * file name: files whose name contains the Component shapefile type go through a separate pass
 * that fills sections already present, and the rest take the regular section path. Sections and
 * nodes are matched by a composite key of the form OBJ_Number + "__" + OBJ_Key, built the same way
 * from imported rows and from existing objects. Each pass records the file it is reading in
 * _currentMappingFileName before mapping its rows.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.ValvaRia.DataExchange.Standards.GDMS.Helpers;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.ImportHandlers
{
    public class GdmsVxModelMappingHandler : HaddmsVxModelMappingHandler
    {
        /// <summary>
        /// These Vx columns mark a mapping as carrying job data, and CanMapJob tests against them.
        /// </summary>
        private string[] _jobMappingFields = new[] { "JOB_Key", "JOB_Number" };
        public GdmsVxModelMappingHandler(DataExchangeHandler successor,
            ILincenseProvider lincenseProvider) : base(successor, lincenseProvider)
        {
        }

        /// <summary>
        /// Jobs are mapped first, so job data from Job-context files is already in place when the
        /// base mapping starts.
        /// </summary>
        protected override void MapStandardModelToValvariaModel(DataExchangeContext context)
        {
            HandleJobContext(context);
            base.MapStandardModelToValvariaModel(context);
        }


        /// <summary>
        /// A null model raises ArgumentNullException, and a model with no mapping relations raises
        /// InvalidOperationException, before any mapping begins.
        /// </summary>
        protected override void EnsureModelHasData(FromShapeFilesStandardModel standardModel)
        {
            if (standardModel == null)
            {
                throw new ArgumentNullException(nameof(standardModel));
            }

            if (standardModel.MappingRelationsModels.Count == 0)
                throw new InvalidOperationException("No data to process. There is no data to import.");
        }


        /// <summary>
        /// Walks every Job-context relation, sets _currentMappingFileName to its file, and maps
        /// each of its rows as a job using the fields mapped for the job table.
        /// </summary>
        private void HandleJobContext(DataExchangeContext context)
        {
            var mappedRelation = m_standardModel.MappingRelationsModels.Where(f =>
                f.Mapping.FileMappingContext == GISMappingContext.Job);
            foreach (var item in mappedRelation)
            {
                _currentMappingFileName = item.ImportedFile;
                foreach (var currentRow in item.Fields)
                {
                    var mappedFields = item.Mapping.SelectMappedFieldsForTable("5CB09269-319C-4FD9-B225-B8749F0541E2");
                    MapJob(context, currentRow, mappedFields);
                }
            }
        }

        /// <summary>
        /// A null field list cannot map a job; otherwise a single field mapped to JOB_Key or
        /// JOB_Number is enough.
        /// </summary>
        protected override bool CanMapJob(IList<MappedField> mappedField)
        {
            if (mappedField == null)
            {
                return false;
            }

            return mappedField.Any(f => _jobMappingFields.Contains(f.VxColumnName));
        }

        protected override void HandleSectionsContext(DataExchangeContext context)
        {
            // Survey files whose name contains the Component type name are left out here, and the
            // component pass handles them only after the regular sections have been mapped.
            var models = m_standardModel.MappingRelationsModels
                .Where(f => f.Mapping.FileMappingContext == GISMappingContext.Survey
                && !f.ImportedFile.Contains(ShapeFileType.Component.ToString())).ToList();
            HandleSectionRegularContext(context, models);
            HandleSectionComponentContext();
        }

        private void HandleSectionComponentContext()
        {
            // Only the first Survey file naming Component is processed; if there is none, the pass
            // does nothing.
            var componentSection = m_standardModel.MappingRelationsModels
                .FirstOrDefault(f => f.Mapping.FileMappingContext == GISMappingContext.Survey
                                     && f.ImportedFile.Contains(ShapeFileType.Component.ToString()));

            if (componentSection == null)
            {
                return;
            }

            // The section number and key columns come from the Continuous file's section mapping,
            // not the component file's, so without that file, or with neither column mapped, the
            // check below skips the pass.
            var mappedAssetFields = m_standardModel.MappingRelationsModels
                .FirstOrDefault(f => f.Mapping.FileMappingContext == GISMappingContext.Survey
                                     && f.ImportedFile.Contains(ShapeFileType.Continuous.ToString()))
                ?.Mapping.SelectMappedFieldsForTable("8524D730-9D96-4F03-9504-FBA7C6861EEB");
            var mappedAssetField = mappedAssetFields?.FirstOrDefault(f => f.VxColumnName == "OBJ_Number");
            var mappedAssetSuppRefField = mappedAssetFields?.FirstOrDefault(f => f.VxColumnName == "OBJ_Key");



            if (mappedAssetField == null && mappedAssetSuppRefField == null) return;
            _currentMappingFileName = componentSection.ImportedFile;

            MapSectionComponents(componentSection, mappedAssetField, mappedAssetSuppRefField);
        }

        private void MapSectionComponents(MappingRelationsModel componentRealtions,
            MappedField assetMapping, MappedField suppRefMapping)
        {
            // Rows with neither mapped column are dropped. The rest are grouped by section number,
            // falling back to the key value when the number is empty, and rows with neither value
            // share the empty-string group.
            var groupedComponentSectionFields = componentRealtions.Fields
                .Where(f => (assetMapping != null && f.ContainsKey(assetMapping.MapColumnName))
                            || (suppRefMapping != null && f.ContainsKey(suppRefMapping.MapColumnName)))
                .GroupBy(f =>
                {
                    var key = assetMapping?.GetMapColumnValueFromRow(f);

                    if (string.IsNullOrEmpty(key))
                        key = suppRefMapping?.GetMapColumnValueFromRow(f);

                    return key ?? string.Empty;
                });

            foreach (var item in groupedComponentSectionFields)
            {
                // Rows that have a START_CH column sort first, then by ascending START_CH, so one
                // row stands for each group; for example, rows at START_CH 5 and 0 plus one
                // without START_CH yield the row at 0.
                var container = item.OrderByDescending(x => x.ContainsKey("START_CH")).ThenBy(x => x.GetValueOrDefault("START_CH", null)).FirstOrDefault();

                if (container == null) continue;

                // The node entry is mapped with the node-table fields and the section found here,
                // which is null when the row matched no section.
                var parsedSection = MapSectionComponent(container,
                    componentRealtions.Mapping.SelectMappedFieldsForTable("8524D730-9D96-4F03-9504-FBA7C6861EEB"),
                    assetMapping, suppRefMapping);
                MapNodeEntryBySectionContext(container, componentRealtions.Mapping.SelectMappedFieldsForTable("5D18FC0B-7B86-43AB-9384-D6D1C794EB4E"), parsedSection);
            }
        }

        /// <summary>
        /// Finds the section a component row belongs to and fills it from the mapped fields; a row
        /// that matches no section returns null and changes nothing.
        /// </summary>
        private SECTION MapSectionComponent(Dictionary<string, object> currentRow,
            IList<MappedField> mappedField, MappedField assetMapping, MappedField suppRefMapping)
        {
            // With no key mapping the key is the number followed by "__" alone, for example
            // "S1__".
            var sectionNumber = assetMapping?.GetMapColumnValueFromRow(currentRow);
            // The separator is always added, so this key is never empty and the key lookup below
            // always runs, replacing any match found by number alone when it finds a section.
            var key = sectionNumber + "__" + suppRefMapping?.GetMapColumnValueFromRow(currentRow);

            SECTION section = null;
            if (!string.IsNullOrEmpty(sectionNumber) && SectionsByNumber.TryGetValue(sectionNumber, out SECTION v))
            {
                section = v;
            }
            // A key lookup that finds nothing keeps the section matched by number.
            if (!string.IsNullOrEmpty(key))
            {
                section = GetSectionByKey(key) ?? section;
            }

            if (section != null)
            {
                FillEntity(currentRow, mappedField, section);
            }

            return section;
        }

        /// <summary>
        /// Returns null when no entry exists, aborts the import with ArgumentException when more
        /// than one section shares the key, and otherwise returns the first entry's asset, or null
        /// when that asset is not a SECTION.
        /// </summary>
        private SECTION GetSectionByKey(string key)
        {
            if (!SectionsByJobAndKey.TryGetValue(key, out var v))
                return null;

            if (v.Count > 1)
                throw new ArgumentException("Multiple sections with the same SUPP_Ref " + key + " found, import aborted, please fix data before continuing");

            return v.FirstOrDefault()?.Asset as SECTION;
        }

        /// <summary>
        /// Whatever the local names say, the key is the OBJ_Number value, then "__", then the
        /// OBJ_Key value; number "S1" and key "K7" give "S1__K7", the same shape
        /// GetKey(IMainSewerObject) builds for an existing object.
        /// </summary>
        protected override string GetKey(Dictionary<string, object> currentRow, IList<MappedField> mappedField)
        {
            var jobKey = FindMapValueByVxKey(mappedField, currentRow, "OBJ_Key");
            var suppRef = FindMapValueByVxKey(mappedField, currentRow, "OBJ_Number");
            var key = suppRef + "__" + jobKey;
            return key;
        }

        /// <summary>
        /// A null object has no key.
        /// </summary>
        protected override string GetKey(IMainSewerObject obj)
        {
            return obj != null ? obj.OBJ_Number + "__" + obj.OBJ_Key : null;
        }


        /// <summary>
        /// Looks up a node by the OBJ_Number__OBJ_Key key only when both columns are mapped, and
        /// otherwise returns null with isDataValid still true.
        /// </summary>
        protected override NODE FindNode(Dictionary<string, object> currentRow, IGrouping<string, MappedField> item, MappingRelationsModel rowImportModel, out bool isDataValid)
        {
            NODE node = null;
            isDataValid = true;
            var mappedField = item.FirstOrDefault(f => f.VxColumnName == "OBJ_Key");
            var mappedSuppRef = item.FirstOrDefault(f => f.VxColumnName == "OBJ_Number");
            if (mappedField != null && mappedSuppRef != null)
            {
                // With both parts empty the key is only "__", which counts as missing data.
                var key = mappedSuppRef.GetMapColumnValueFromRow(currentRow)
                          + "__"
                          + mappedField.GetMapColumnValueFromRow(currentRow);
                node = GetNodeByKey(key);
                isDataValid = key != "__";
            }

            // Only nodes found while reading a mapping file ending in point.xml (any case) go on
            // to the second-region check; every other case returns the result of the first lookup.
            if (node == null || rowImportModel == null || !rowImportModel.Mapping.MappingFile.EndsWith("point.xml", StringComparison.InvariantCultureIgnoreCase))
                return node;

            if (mappedField != null && mappedSuppRef != null)
            {
                var nodeSectionsSuppRef = mappedSuppRef.GetMapColumnValueFromRow(currentRow)
                          + "__"
                          + mappedField.GetMapColumnValueFromRow(currentRow);

                if (string.IsNullOrEmpty(nodeSectionsSuppRef))
                    return null;

                // For node types listed in _secondRegionNodeSufix the key gets "_RN", so "N1__K2"
                // becomes "N1__K2_RN". The row's OBJ_Key column is rewritten with the same suffix,
                // so later reads of the row see it, and the node returned is the one under the
                // suffixed key, or null if there is none.
                if (_secondRegionNodeSufix.Contains(node.OBJ_NodeType))
                {
                    nodeSectionsSuppRef = nodeSectionsSuppRef + "_RN";
                    currentRow[mappedField.MapColumnName] = currentRow[mappedField.MapColumnName]?.ToString() + "_RN";
                    node = GetNodeByKey(nodeSectionsSuppRef);
                    isDataValid = !string.IsNullOrEmpty(nodeSectionsSuppRef);
                }
            }
            return node;
        }
    }
}
