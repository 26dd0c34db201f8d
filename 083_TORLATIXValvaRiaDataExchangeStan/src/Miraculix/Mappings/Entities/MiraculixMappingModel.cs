/*
 * Serializable mapping editor model. It holds catalog and template names and keys for the main,
 * node and lateral objects, and the list of field mappings. TemplateField stores where a template
 * column is bound, and MiraculixField groups the catalog columns that feed one mapping.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities
{
    [Serializable]
    public class MiraculixEditorModel
    {
        public string CatalogBase { get; set; }

        public string CatalogCustom { get; set; }

        public string CnamePrefix { get; set; }

        public string CatalogName { get; set; }

        public Guid CatalogPk { get; set; }

        public string TemplateName { get; set; }

        /// <summary>
        /// The builder passes this key to TemplateService when it loads internal value lists.
        /// </summary>
        public Guid TemplatePk { get; set; }

        public string NodeCatalogName { get; set; }

        public Guid NodeCatalogPk { get; set; }

        public string NodeTemplateName { get; set; }

        public Guid NodeTemplatePk { get; set; }

        public string LatheralCatalogName { get; set; }

        public Guid LatheralCatalogPk { get; set; }

        public string LatheralTemplateName { get; set; }

        public Guid LatheralTemplatePk { get; set; }

        public DateTime ModificationDate { get; set; }

        public bool InvertPcdStartEnd { get; set; }

        /// <summary>
        /// True only when all six catalog and template Pk values are non-empty and CatalogBase and
        /// CatalogCustom are not blank. Names and Fields are not checked.
        /// </summary>
        public bool IsModelValid => 
            CatalogPk != Guid.Empty && TemplatePk != Guid.Empty && NodeCatalogPk != Guid.Empty &&
            NodeTemplatePk != Guid.Empty && LatheralTemplatePk != Guid.Empty &&
            LatheralCatalogPk != Guid.Empty && !string.IsNullOrWhiteSpace(CatalogBase) && !string.IsNullOrWhiteSpace(CatalogCustom);

        public BindingList<MappingField> Fields { get; set; }
    }

    [Serializable]
    public class TemplateField
    {
        public TemplateField()
        {
        }

        /// <summary>
        /// Takes the first caption item and follows BoundProperty.RefersTo when it is set. The
        /// table directory is the compatible object id when one is present and not empty; otherwise
        /// it is looked up from the object name through ValvaRiaData.GetTableId. TDIR_Key keeps the
        /// object name itself.
        /// </summary>
        public TemplateField(TORLATIX.ValvaRia.Template.TemplateColumn column)
        {
            COL_Caption = column.Caption.Items.FirstOrDefault()?.Value;
            var boundProperty = column.BoundProperty.RefersTo ?? column.BoundProperty;
            COL_Bound_Column = boundProperty?.PropertyName;
            var tableDirectoryKeyStr = boundProperty?.ObjectName;
            var compatibleObjectId = boundProperty?.CompatibleObjectId;
            if (compatibleObjectId == null || compatibleObjectId == Guid.Empty)
            {
                var tableDirectoryKey = Data.ValvaRiaData.GetTableId(tableDirectoryKeyStr);
                COL_Bound_TableDir = tableDirectoryKey.ToString();
            }
            else
                COL_Bound_TableDir = compatibleObjectId.ToString();
            TDIR_Key = tableDirectoryKeyStr;
        }

        public string COL_Caption { get; set; }

        /// <summary>
        /// For example "Length (PIPE.Len)". A null key or column becomes empty but keeps its
        /// separator.
        /// </summary>
        public string Caption => COL_Caption + " (" + (TDIR_Key ?? string.Empty) + "." + (COL_Bound_Column ?? string.Empty) + ")";

        public string COL_Bound_Column { get; set; }

        public string COL_Bound_TableDir { get; set; }

        public string TDIR_Key { get; set; }
    }

    [Serializable]
    public class MiraculixField
    {
        /// <summary>
        /// Joins the column captions with ", ", so two columns give "A, B". Null or empty
        /// CatalogColumns gives an empty string.
        /// </summary>
        public string Caption => CatalogColumns == null || !CatalogColumns.Any() ? string.Empty : string.Join(", ", CatalogColumns.Select(x => x.Caption));

        public System.Collections.Generic.List<MappingElement> CatalogColumns { get; set; }
    }
}
