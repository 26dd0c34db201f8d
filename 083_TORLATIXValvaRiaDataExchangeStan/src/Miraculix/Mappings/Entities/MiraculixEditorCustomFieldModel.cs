/*
 * A custom field with display wrappers for its target and reference columns that views can bind
 * to, plus a validity check. The setters accept a VxObject and set null for anything else. IsValid
 * needs a target table and a target column, each with a non-blank name and a non-empty Pk. The
 * reference column is not checked.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities
{
    public class MiraculixEditorCustomFieldModel : CustomField
    {
        [XmlIgnore]
        public object TargetColumnDisplay
        {
            get => TargetColumn == null ? string.Empty : TargetColumn.Name;
            set => TargetColumn = value as VxObject;
        }

        [XmlIgnore]
        public object ReferenceColumnDisplay
        {
            get => ReferenceColumn == null ? string.Empty : ReferenceColumn.Name;
            set => ReferenceColumn = value as VxObject;
        }

        [XmlIgnore]
        private bool TargetTableIsValid => TargetTable != null && !string.IsNullOrWhiteSpace(TargetTable.Name) && TargetTable.Pk != Guid.Empty;

        [XmlIgnore]
        private bool TargetColumnIsValid => TargetColumn != null && !string.IsNullOrWhiteSpace(TargetColumn.Name) && TargetColumn.Pk != Guid.Empty;

        [XmlIgnore]
        public bool IsValid => TargetTableIsValid && TargetColumnIsValid;
    }
}
