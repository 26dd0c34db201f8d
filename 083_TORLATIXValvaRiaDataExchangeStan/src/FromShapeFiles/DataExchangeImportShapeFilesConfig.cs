/*
 * Carries the settings for a shape-file import as plain settable properties layered on
 * DataExchangeImportConfig; it holds no logic or defaults of its own, so each value stays at its
 * type default until a caller sets it.
 */
using System;
using System.Collections.Generic;

using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles
{
    public class DataExchangeImportShapeFilesConfig : DataExchangeImportConfig
    {
        public Dictionary<string,string> MappingRelations { get; set; }

        public Guid DefaultSecCatalogId { get; set; }
        public Guid DefaultLatCatalogId { get; set; }
        public Guid DefaultNodCatalogId { get; set; }

        public string ImportSourceDirectory { get; set; }
        public string MappingDirectory { get; set; }

        /// <summary>
        /// Nullable, so leaving the project unset is kept apart from any Guid value, including
        /// Guid.Empty.
        /// </summary>
        public Guid? ImportToExistingProject { get; set; }

        public bool RecalculateShapes { get; set; }
        public bool Validated { get; set; }
        public bool ConvertDataValues { get; set; }
        public bool CanConvert { get; set; }

        public bool IncludeSubfolders { get; set; }

        public bool ImportFromGeoDB { get; set; }
    }
}
