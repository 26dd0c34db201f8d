/*
 * Maps one template record: key, type, description and version text, optional catalog and base
 * references, install and update stamps, default paths, and default symbol, class, rehab and color
 * field names for the Sec, Nod and Lat prefixes, plus import and export maps.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class USRTPL
    {
        public System.Guid TPL_PK { get; set; }
        public Nullable<System.Guid> TPL_Catalog_REF { get; set; }
        /// <summary>
        /// BasedOn_REF is a nullable Guid; this class holds only the key of the referenced record,
        /// not the record.
        /// </summary>
        public Nullable<System.Guid> TPL_BasedOn_REF { get; set; }
        public string TPL_Key { get; set; }
        public string TPL_Type { get; set; }
        public string TPL_Description { get; set; }
        public string TPL_Version { get; set; }
        public string TPL_Unit { get; set; }
        public string TPL_DefaultOSD { get; set; }
        /// <summary>
        /// Editable and Updatable are nullable, so null is a third state callers must handle.
        /// </summary>
        public Nullable<bool> TPL_Editable { get; set; }
        public Nullable<bool> TPL_Updatable { get; set; }
        /// <summary>
        /// Install and update each pair a nullable date with a user string, and the two are set
        /// separately.
        /// </summary>
        public Nullable<DateTime> TPL_InstallDate { get; set; }
        public string TPL_InstallUser { get; set; }
        public Nullable<DateTime> TPL_UpdateDate { get; set; }
        public string TPL_UpdateUser { get; set; }
        public string TPL_ListNamePrefix { get; set; }
        public string TPL_VariantNamePrefix { get; set; }
        public string TPL_DefaultResourcePath { get; set; }
        public string TPL_DefaultSymbolPath { get; set; }
        /// <summary>
        /// Symbol, class, rehab and color defaults repeat for the Sec, Nod and Lat prefixes as
        /// separate strings.
        /// </summary>
        public string TPL_DefaultSecSymbolField { get; set; }
        public string TPL_DefaultNodSymbolField { get; set; }
        public string TPL_DefaultLatSymbolField { get; set; }
        public string TPL_DefaultSecClassName { get; set; }
        public string TPL_DefaultSecClassField { get; set; }
        public string TPL_DefaultNodClassName { get; set; }
        public string TPL_DefaultNodClassField { get; set; }
        public string TPL_DefaultLatClassName { get; set; }
        public string TPL_DefaultLatClassField { get; set; }
        public string TPL_DefaultSecRehabName { get; set; }
        public string TPL_DefaultSecRehabField { get; set; }
        public string TPL_DefaultNodRehabName { get; set; }
        public string TPL_DefaultNodRehabField { get; set; }
        public string TPL_DefaultLatRehabName { get; set; }
        public string TPL_DefaultLatRehabField { get; set; }
        public string TPL_DefaultSecColorField { get; set; }
        public string TPL_DefaultNodColorField { get; set; }
        public string TPL_DefaultLatColorField { get; set; }
        public string TPL_ImportMap { get; set; }
        public string TPL_ExportMap { get; set; }
        public Nullable<int> TPL_SortOrder { get; set; }
        public Nullable<decimal> TPL_SysData { get; set; }
        public Nullable<DateTime> TPL_Deleted { get; set; }
        public Nullable<DateTime> TPL_TimeStamp { get; set; }
    }
}
