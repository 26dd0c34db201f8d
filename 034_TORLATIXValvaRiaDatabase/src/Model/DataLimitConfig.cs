/*
 * Carries the export context, the statistics switch and the expected property names as readonly
 * fields that are set once by a constructor.
 */
namespace TORLATIX.ValvaRia.Database.Model
{
    using System.Collections.Generic;

    public class DataLimitConfig
    {
        public readonly ValvaRiaExtensions.ExportContext ExportContext;
        public readonly bool IncludeStatistics;
        public readonly List<string> PropertiesExpectedInResultSet;

        /// <summary>
        /// Defaults: no export context, statistics included, and an empty property list.
        /// </summary>
        public DataLimitConfig()
        {
            ExportContext = ValvaRiaExtensions.ExportContext.None;
            IncludeStatistics = true;
            PropertiesExpectedInResultSet = new List<string>();
        }

        public DataLimitConfig(
            ValvaRiaExtensions.ExportContext exportContext,
            bool includeStatistics,
            List<string> propertiesExpectedInResultSet)
        {
            ExportContext = exportContext;
            IncludeStatistics = includeStatistics;
            // The passed list is stored as is, so changes made to it later are seen here and a
            // null list stays null.
            PropertiesExpectedInResultSet = propertiesExpectedInResultSet;
        }
    }
}
