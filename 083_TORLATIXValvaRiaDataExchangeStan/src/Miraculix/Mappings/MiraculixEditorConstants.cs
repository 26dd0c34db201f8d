using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings
{
    public static class MiraculixEditorConstants
    {
        /// <summary>
        /// Имя предопределенной функции для взятия N-го кол-ва символов в начале строки
        /// </summary>
        public const string PREDEFINED_FUNCTION_SUBSTRING_START_CHAR = "START_CHAR";

        /// <summary>
        /// Имя предопределенной функции для взятия N-го кол-ва символов 
        /// </summary>
        public const string PREDEFINED_FUNCTION_SUBSTRING_LENGTH = "LENGTH";

        /// <summary>
        /// Расширение самих файлов конфигураций
        /// </summary>
        public const string CONFIGURATION_FILE_EXTENSION = "conf";

        /// <summary>
        /// Gives the full path of a configuration file under the MiraculixEditor folder, with the
        /// conf extension added to the name.
        /// </summary>
        public static string GetConfigurationPath(string fileName)
        {
            return Path.Combine(VXRootPathsProvider.DocumentsRootPath, "Common", "Config", "MiraculixEditor", $"{fileName}.{CONFIGURATION_FILE_EXTENSION}");
        }

        /// <summary>
        /// Папка со всеми файлами мапинга
        /// </summary>
        public static string MappingsFolder => $@"{Path.Combine(VXRootPathsProvider.DocumentsRootPath, "Common", "Config", "MiraculixEditor")}{Path.DirectorySeparatorChar}";

        /// <summary>
        /// Таблицы из СУБД, которые импортируются в Miraculix
        /// </summary>
        public static HashSet<Guid> MetaTablesImportedInMiraculix = new HashSet<Guid>
        {
            Guid.Parse("70FF75D8-926F-4839-9750-1968D9073EB6"), // Стандард проверки (INSPECTION)
            Guid.Parse("F6E5EA71-B73C-4B04-9617-17D625A556E0"), // Метка (OBSERVATION) 
            Guid.Parse("430298E6-BB22-4954-9FE6-5CA781ED3CD6") // Патрубки (LATERAL)
        };
    }
}
