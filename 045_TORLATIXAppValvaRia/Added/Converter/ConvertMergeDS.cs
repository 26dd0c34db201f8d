using System;
using System.Data;

namespace TORLATIX.App.ValvaRia.Converter
{
    /// <summary>
    /// The converter's project list (saved and loaded as XML with its schema): one row a V8 project
    /// database to convert and merge, with the target, mapping, catalogs and templates, the merge
    /// strategy, and the run's status and info.
    /// </summary>
    public class ConvertMergeDS : DataSet
    {
        public ConvertMergeDS()
        {
            DataSetName = "ConvertMergeDS";
            DataTable table = Tables.Add("ProjectList");
            table.Columns.Add("CM_PK", typeof(Guid));
            table.Columns.Add("CM_V8_SourceDB", typeof(string));
            table.Columns.Add("CM_Convert", typeof(bool));
            table.Columns.Add("CM_Merge", typeof(bool));
            table.Columns.Add("CM_MappingFile", typeof(string));
            table.Columns.Add("CM_Country", typeof(string));
            table.Columns.Add("CM_Language", typeof(string));
            table.Columns.Add("CM_SectionCatalog_REF", typeof(Guid));
            table.Columns.Add("CM_SectionTemplate_REF", typeof(Guid));
            table.Columns.Add("CM_NodeCatalog_REF", typeof(Guid));
            table.Columns.Add("CM_NodeTemplate_REF", typeof(Guid));
            table.Columns.Add("CM_LateralCatalog_REF", typeof(Guid));
            table.Columns.Add("CM_LateralTemplate_REF", typeof(Guid));
            table.Columns.Add("CM_VX_Target", typeof(string));
            table.Columns.Add("CM_BestStrategy", typeof(int));
            table.Columns.Add("CM_UseUpDownStream", typeof(bool));
            table.Columns.Add("CM_MergeTargetDB", typeof(string));
            table.Columns.Add("CM_Status", typeof(string));
            table.Columns.Add("CM_Info", typeof(string));
            table.PrimaryKey = new[] { table.Columns["CM_PK"] };
        }
    }
}
