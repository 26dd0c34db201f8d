/*
 * Holds four VxObject references for a custom field and builds a display caption from their names;
 * XmlInclude lets XmlSerializer write and read MiraculixEditorCustomFieldModel instances wherever
 * a CustomField is declared.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities
{
    [XmlInclude(typeof(MiraculixEditorCustomFieldModel))]
    public class CustomField
    {
        public VxObject TargetTable { get; set; }

        public VxObject TargetColumn { get; set; }

        public VxObject ReferenceTable { get; set; }

        public VxObject ReferenceColumn { get; set; }

        public string Caption
        {
            get
            {
                // Each missing part is dropped, e.g. only TargetTable "T" and TargetColumn "C"
                // gives "T. (C)", and with all four null the result is " ()".
                return
                    $"{(ReferenceTable != null ? ReferenceTable.Name + "." : string.Empty)}{(ReferenceColumn != null ? ReferenceColumn.Name + "." : string.Empty)}{(TargetTable != null ? TargetTable.Name + "." : string.Empty)} ({(TargetColumn != null ? TargetColumn.Name : string.Empty)})";
            }
        }
    }
}
