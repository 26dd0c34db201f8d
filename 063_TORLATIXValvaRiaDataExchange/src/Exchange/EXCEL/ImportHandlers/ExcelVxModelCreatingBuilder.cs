/*
 * Turns tabular rows (a header list plus rows of cells) into entity objects and adds them to the
 * ValvariaModelImport held by the context. For each row a new TEntity receives its plain columns
 * by name. Columns ending in _REF or _FK, and dotted "Parent.Field" columns, build related
 * objects; each related object is looked up by key in the model and either merged into the
 * existing one or added under a new GUID, and that primary key is written back into the row
 * object. The row object itself is then merged or added the same way, inspections are linked to an
 * already loaded section or node, and media columns become media records. Because that linking
 * throws when no section or node matches, sections and nodes must be mapped before their
 * inspections.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.Entities;
using TORLATIX.ValvaRia.Standards;
using static TORLATIX.ValvaRia.Standards.Catalog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValvariaModel = TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.Entities.ExcelStandardModel;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.ImportHandlers
{
    /// <summary>
    /// Takes ValvaRia model in excel presentation and creates Data Exchange Valvaria model for future usage
    /// </summary>
    internal class ExcelVxModelCreatingBuilder
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.EXCEL.ImportHandlers.ExcelVxModelCreatingBuilder";
        private readonly ExcelVxModelCreatingHelper m_excelVxModelCreatingHelper;
        private readonly DataExchangeContext m_context;
        private readonly DataExchangeImportConfig m_config;
        private readonly ValvariaModelImport m_model;
        /// <summary>
        /// These columns are never set on the entity; each non-blank string value becomes a media
        /// record, and AddNode/SectionObservationMedias translate exactly these names into PI1, PI2
        /// and CLI.
        /// </summary>
        private readonly string[] m_observationMediaColumns = new string[]
        {
            "OBS_Photo1", "OBS_Photo2", "OBS_Clip"
        };

        public ExcelVxModelCreatingBuilder(DataExchangeContext context)
        {
            m_context = context;
            m_excelVxModelCreatingHelper = new ExcelVxModelCreatingHelper(context);
            m_config = context.GetConfig<DataExchangeImportConfig>();
            m_model = m_context.GetValvariaModel<ValvariaModelImport>();
        }

        /// <summary>
        /// headerRow is indexed by each row's cell positions, so every row must have no more cells
        /// than there are headers. Null or empty data adds nothing.
        /// </summary>
        internal void MapObjectToValvaRiaModel<TEntity>(List<string> headerRow, List<List<object>> data)
            where TEntity : new()
        {
            if(data == null || data.Count == 0) return;
            // Counts the rows of this call from 1 and is written to OBJ_SortOrder after the row
            // has been added or merged.
            var order = 1;

            foreach (var objectRow in data)
            {
                var obj = new TEntity();
                var extraFields = new Dictionary<string, object>();
                var medias = new Dictionary<string, string>();

                for (var i = 0; i < objectRow.Count; i++)
                {
                    var columnName = headerRow[i];
                    var cellValue = objectRow[i];

                    // For a column such as "OBJ_FromNode_REF" with cell "N1", the whole column
                    // name is the parent name and the field is null, so AddExtraFields lets the
                    // helper pick the key property ("node" gives OBJ_Key) and builds a NODE whose
                    // OBJ_Key is "N1".
                    if (columnName.EndsWith("_REF") || columnName.EndsWith("_FK"))
                    {
                        AddExtraFields<TEntity>(extraFields, columnName, null, cellValue);
                        continue;
                    }
                    // "Job.JOB_Number" gives parent "Job" and field "JOB_Number"; any part after a
                    // second dot is ignored. Columns with the same parent fill one shared object.
                    if (columnName.Contains("."))
                    {
                        var columnNameParts = columnName.Split('.');
                        var parentObjectName = columnNameParts[0];
                        var parentObjectFieldName = columnNameParts[1];
                        AddExtraFields<TEntity>(extraFields, parentObjectName, parentObjectFieldName, cellValue);
                        continue;
                    }
                    if (m_observationMediaColumns.Contains(columnName))
                    {
                        var mediaName = cellValue as string;
                        // Only non-blank string cells count. A header that repeats one of these
                        // media column names makes medias.Add throw.
                        if (mediaName != null && !string.IsNullOrWhiteSpace(mediaName))
                        {
                            medias.Add(columnName, mediaName);
                        }
                        continue;
                    }
                    obj.SetValueToObject(columnName, cellValue); 
                }
                
                // The row object's property named by each dictionary key receives the related
                // object's primary key: a fresh GUID for a new object, or the stored object's key
                // after merging.
                foreach (var extraField in extraFields)
                {
                    // Besides looking up, this fills a missing JOB, OPERATOR or EQUIPMENT key, so
                    // the key is present before the object is stored.
                    var existedObject = TryGetExistedObjectAndAddKeyToNewObject(extraField.Value);

                    if (existedObject == null)
                    {
                        var guid = Guid.NewGuid();
                        obj.SetValueToObject(extraField.Key, guid);
                        AddObjectToValvaRiaModel(extraField.Value, guid);
                    }
                    else
                    {
                        var pk = MergeObject(existedObject, extraField.Value);
                        obj.SetValueToObject(extraField.Key, pk);
                    }
                }

                // Types with no lookup rule, such as observations, always come back null here and
                // so are always added as new objects.
                var existedObjectFromModel = TryGetExistedObjectAndAddKeyToNewObject(obj);

                if (existedObjectFromModel == null)
                {
                    AddObjectToValvaRiaModel(obj, Guid.NewGuid());
                }
                else
                {
                    MergeObject(existedObjectFromModel, obj);
                }

                // The row's OBJ_Key column, not the entity's own fields, decides which section or
                // node the inspection belongs to.
                if(obj is SECINSP)
                {
                    AttachToSection(obj as SECINSP, objectRow, headerRow);
                }
                else if(obj is NODINSP)
                {
                    AttachToNode(obj as NODINSP, objectRow, headerRow);
                }
                
                // Media records copy the observation's OBS_PK, which is only assigned by
                // AddObjectToValvaRiaModel above, so this step must follow it.
                if(medias.Count > 0)
                {
                    AddMediaFiles(obj, medias);
                }

                obj.SetValueToObject("OBJ_SortOrder", order++);
            }
        }

        /// <summary>
        /// Takes the first loaded node whose OBJ_Key equals the row's OBJ_Key value. With no match
        /// it logs and throws, which aborts the whole mapping.
        /// </summary>
        private void AttachToNode(NODINSP nodeInsp, List<object> objectRow, List<string> headerRow)
        {
            var objectKey = GetObjectKey(objectRow, headerRow);
            var node = m_model.Nodes.FirstOrDefault(x => x.OBJ_Key == objectKey);
            if(node != null)
            {
                nodeInsp.INS_Node_FK = node.OBJ_PK;
                return;
            }
            var errorMessage = Translation.Txt(CLASS_NAME, "AttachToNodeFailed", "Missing value for node OBJ_Key. Can't connect inspection to node");
            m_context.LogError(errorMessage);
            throw new Exception(errorMessage);
        }

        /// <summary>
        /// The first header ending in "OBJ_Key" wins, so both "OBJ_Key" and a dotted "Node.OBJ_Key"
        /// qualify. A null cell or a missing column yields an empty string.
        /// </summary>
        private string GetObjectKey(List<object> objectRow, List<string> headerRow)
        {
            for(var i = 0; i < headerRow.Count; i++)
            {
                if (headerRow[i].EndsWith("OBJ_Key"))
                {
                    return objectRow[i]?.ToString() ?? string.Empty;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same matching as AttachToNode, against the loaded sections.
        /// </summary>
        private void AttachToSection(SECINSP secInsp, List<object> objectRow, List<string> headerRow)
        {
            //find which column is OBJ_Key. Take its value and then
            var objectKey = GetObjectKey(objectRow, headerRow);
            var section = m_model.Sections.FirstOrDefault(x => x.OBJ_Key == objectKey);
            if(section != null)
            {
                secInsp.INS_Section_FK = section.OBJ_PK;
                return;
            }
            var errorMessage = Translation.Txt(CLASS_NAME, "AttachToSectionFailed", "Missing value for section OBJ_Key. Can't connect inspection to section");
            m_context.LogWarning(errorMessage);
            throw new Exception(errorMessage);
        }

        /// <summary>
        /// With NoImport no media records are created. Objects that are not section or node
        /// observations are ignored.
        /// </summary>
        private void AddMediaFiles(object obj, Dictionary<string, string> mediasToAdd)
        {
            if (m_config.ImportingMediaFilesType == ImportingMediaFilesType.NoImport) return;

            if(obj is SECOBS)
            {
                AddSectionObservationMedias(obj as SECOBS, mediasToAdd);
                return;
            }

            if(obj is NODOBS)
            {
                AddNodeObservationMedias(obj as NODOBS, mediasToAdd);
                return;
            }
        }

        /// <summary>
        /// Creates one NODOBSMM per media column of the row, all pointing at the observation's
        /// primary key.
        /// </summary>
        private void AddNodeObservationMedias(NODOBS nodObs, Dictionary<string, string> mediasToAdd)
        {
            foreach (var media in mediasToAdd)
            {
                // OMM_SysData is the current time as 21 digits (14 of date and time, then 7 of
                // fractional seconds); dividing by 10,000,000 puts the 7 fraction digits after the
                // decimal point.
                var nodObsMedia = new NODOBSMM()
                {
                    OMM_Observation_FK = nodObs.OBS_PK,
                    OMM_FileName = media.Value,
                    //Format  yyyyMMddHHmmssfffffff / decimal
                    OMM_SysData = (decimal.Parse(DateTime.Now.ToString("yyyyMMddHHmmssfffffff")) / 10000000)
                };


                // The file type is the upper-cased text after the last dot, so "clip.mp4" gives
                // "MP4". A name with no dot makes LastIndexOf return -1, so the whole name is
                // used.
                nodObsMedia.OMM_FileType = nodObsMedia.OMM_FileName.Substring(nodObsMedia.OMM_FileName.LastIndexOf(".") + 1).ToUpperInvariant();

                
                // Only DirImportExport records the import file's directory as the media path; the
                // other modes leave it unset.
                if(m_config.ImportingMediaFilesType == ImportingMediaFilesType.DirImportExport)
                {
                    nodObsMedia.OMM_FilePath = new FileInfo(m_config.ImportFileName).DirectoryName;
                }

                switch (media.Key)
                {
                    case "OBS_Photo1":
                        nodObsMedia.OMM_Type = "PI1";
                        break;
                    case "OBS_Photo2":
                        nodObsMedia.OMM_Type = "PI2";
                        break;
                    case "OBS_Clip":
                        nodObsMedia.OMM_Type = "CLI";
                        break;
                    default:
                        continue;
                }
                AddObjectToValvaRiaModel(nodObsMedia, Guid.NewGuid());
            }
        }

        /// <summary>
        /// Mirrors AddNodeObservationMedias for SECOBS, producing SECOBSMM records.
        /// </summary>
        private void AddSectionObservationMedias(SECOBS secObs, Dictionary<string, string> mediasToAdd)
        {
            foreach(var media in mediasToAdd)
            {
                var secObsMedia = new SECOBSMM()
                {
                    OMM_Observation_FK = secObs.OBS_PK,
                    OMM_FileName = media.Value,
                    //Format  yyyyMMddHHmmssfffffff / decimal
                    OMM_SysData = (decimal.Parse(DateTime.Now.ToString("yyyyMMddHHmmssfffffff")) / 10000000)
                };

                secObsMedia.OMM_FileType = secObsMedia.OMM_FileName.Substring(secObsMedia.OMM_FileName.LastIndexOf(".") + 1).ToUpperInvariant();
                if (m_config.ImportingMediaFilesType == ImportingMediaFilesType.DirImportExport)
                {
                    secObsMedia.OMM_FilePath = new FileInfo(m_config.ImportFileName).DirectoryName;
                }

                switch (media.Key)
                {
                    case "OBS_Photo1":
                        secObsMedia.OMM_Type = "PI1";
                        break;
                    case "OBS_Photo2":
                        secObsMedia.OMM_Type = "PI2";
                        break;
                    case "OBS_Clip":
                        secObsMedia.OMM_Type = "CLI";
                        break;
                    default:
                        continue;
                }
                AddObjectToValvaRiaModel(secObsMedia, Guid.NewGuid());
            }
        }

        /// <summary>
        /// Getting not empty members from source object to target object.
        /// </summary>
        private object MergeObject(object targetObj, object sourceObj)
        {
            // Properties are taken from the target's type but read from the source through the
            // same PropertyInfo, so both objects must be of compatible types.
            var targetProperties = targetObj.GetType().GetProperties();
            var targetPK = (object)Guid.Empty;

            // Skips read-only properties, properties whose type name starts with "Entity", and
            // properties whose name starts with "V_".
            foreach (var targetObjectProperty in targetProperties.Where(p => p.CanWrite && !p.PropertyType.Name.StartsWith("Entity") && !p.Name.StartsWith("V_")))
            {
                var propValue = targetObjectProperty.GetValue(sourceObj, null);
                // Null and Guid.Empty never overwrite, so a blank cell or an unset key keeps the
                // stored value. Value-type defaults such as 0 or false do overwrite.
                if ((propValue != null && !(propValue is Guid)) ||
                    (propValue is Guid && (Guid)propValue != Guid.Empty))
                {
                    targetObjectProperty.SetValue(targetObj, targetObjectProperty.GetValue(sourceObj, null), null);
                }

                // The target's _PK value is read after copying; since a new row's PK is Guid.Empty
                // it is not copied, so the stored key is kept and returned. The result is boxed
                // Guid.Empty when no _PK property exists.
                if (targetObjectProperty.Name.EndsWith("_PK"))
                {
                    targetPK = targetObjectProperty.GetValue(targetObj, null);
                }
            }

            return targetPK;
        }

        private void AddExtraFields<TEntity>(Dictionary<string, object> extraFields, string parentFieldName, string fieldName, object fieldValue)
            where TEntity : new()
        {
            // A null cell creates no related object, so the row's reference column is then left
            // unset.
            if (fieldValue == null) return;

            object obj;
            if (extraFields.ContainsKey(parentFieldName))
            {
                obj = extraFields[parentFieldName];
            }
            else
            {
                // The helper returns null for names it does not recognise, and then nothing is
                // recorded for this column.
                obj = m_excelVxModelCreatingHelper.GetObjectInstance<TEntity>(parentFieldName);
            }

            // Only _REF and _FK columns arrive without a field name; their value is stored in the
            // key property chosen by the helper.
            if (fieldName == null)
            {
                fieldName = m_excelVxModelCreatingHelper.GetObjectKey(parentFieldName);
            }

            obj?.SetValueToObject(fieldName, fieldValue);

            if(obj != null && !extraFields.ContainsKey(parentFieldName))
            {
                extraFields.Add(parentFieldName, obj);
            }
        }

        /// <summary>
        /// Writes the given GUID into the type's primary key and appends the object to the matching
        /// model list; unknown types are silently dropped. This replaces any JOB_PK that CreateJob
        /// already set.
        /// </summary>
        private void AddObjectToValvaRiaModel(object obj, Guid guid)
        {
            if (obj is SECTION)
            {
                var section = (SECTION)obj;
                section.OBJ_PK = guid;
                m_model.Sections.Add(section);
                return;
            }

            if (obj is SECINSP)
            {
                var secInsp = (SECINSP)obj;
                secInsp.INS_PK = guid;
                m_model.SectionInspections.Add(secInsp);
                return;
            }

            if (obj is SECOBS)
            {
                var secObs = (SECOBS)obj;
                secObs.OBS_PK = guid;
                m_model.SectionObservations.Add(secObs);
                return;
            }

            if (obj is SECOBSMM)
            {
                var secObsMedia = (SECOBSMM)obj;
                secObsMedia.OMM_PK = guid;
                // Sort order is the list size plus one, so media number 1, 2, 3 in the order they
                // are added across all observations.
                secObsMedia.OMM_SortOrder = m_model.SectionMedias.Count + 1;
                m_model.SectionMedias.Add(secObsMedia);
                return;
            }

            if (obj is NODE)
            {
                var node = (NODE)obj;
                node.OBJ_PK = guid;
                m_model.Nodes.Add(node);
                return;
            }

            if (obj is NODINSP)
            {
                var nodInsp = (NODINSP)obj;
                nodInsp.INS_PK = guid;
                m_model.NodeInspections.Add(nodInsp);
                return;
            }

            if (obj is NODOBS)
            {
                var nodObs = (NODOBS)obj;
                nodObs.OBS_PK = guid;
                m_model.NodeObservations.Add(nodObs);
                return;
            }
            if (obj is NODOBSMM)
            {
                var nodObsMedia = (NODOBSMM)obj;
                nodObsMedia.OMM_PK = guid;
                nodObsMedia.OMM_SortOrder = m_model.NodeObservationMedias.Count + 1;
                m_model.NodeObservationMedias.Add(nodObsMedia);
                return;
            }

            if (obj is JOB)
            {
                var job = (JOB)obj;
                job.JOB_PK = guid;
                m_model.Jobs.Add(job);
                return;
            }

            if (obj is OPERATOR)
            {
                var op = (OPERATOR)obj;
                op.OP_PK = guid;
                m_model.Operators.Add(op);
                return;
            }

            if (obj is EQUIPMENT)
            {
                var eq = (EQUIPMENT)obj;
                eq.EQ_PK = guid;
                m_model.Equipments.Add(eq);
                return;
            }
        }

        /// <summary>
        /// Lookup rules: a section matches on OBJ_Key plus both node references, inspections match
        /// on INS_Key, nodes on OBJ_Key, and jobs, operators and equipment on their keys, which are
        /// generated first if missing. All other types return null.
        /// </summary>
        private object TryGetExistedObjectAndAddKeyToNewObject(object obj)
        {
            if (obj is SECTION)
            {
                var section = (SECTION)obj;
                return m_model.Sections.FirstOrDefault(x => x.OBJ_Key == section.OBJ_Key
                && x.OBJ_FromNode_REF == section.OBJ_FromNode_REF
                && x.OBJ_ToNode_REF == section.OBJ_ToNode_REF);
            }

            if (obj is SECINSP)
            {
                var secInsp = (SECINSP)obj;
                return m_model.SectionInspections.FirstOrDefault(x => x.INS_Key == secInsp.INS_Key);
            }

            if (obj is NODE)
            {
                var node = (NODE)obj;
                return m_model.Nodes.FirstOrDefault(x => x.OBJ_Key == node.OBJ_Key);
            }

            if (obj is NODINSP)
            {
                var nodInsp = (NODINSP)obj;
                return m_model.NodeInspections.FirstOrDefault(x => x.INS_Key == nodInsp.INS_Key);
            }

            if (obj is JOB)
            {
                var job = (JOB)obj;
                if(job.JOB_Key == null)
                {
                    // The job key is derived from JOB_Number, which CreateJob fills for
                    // auto-created jobs.
                    job.JOB_Key = CoreLib.GenKey(job.JOB_Number, true);
                }
                return m_model.Jobs.FirstOrDefault(x => x.JOB_Key == job.JOB_Key);
            }

            if (obj is OPERATOR)
            {
                var op = (OPERATOR)obj;
                if(op.OP_Key == null)
                {
                    op.BuildKey();
                }
                return m_model.Operators.FirstOrDefault(x => x.OP_Key == op.OP_Key);
            }

            if (obj is EQUIPMENT)
            {
                var eq = (EQUIPMENT)obj;
                if(eq.EQ_Key == null)
                {
                    eq.BuildKey();
                }
                return m_model.Equipments.FirstOrDefault(x => x.EQ_Key == eq.EQ_Key);
            }
            return null;
        }
    }
}
