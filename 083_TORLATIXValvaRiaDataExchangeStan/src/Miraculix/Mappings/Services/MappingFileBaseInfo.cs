using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services
{
    /// <summary>
    /// Summary of a stored mapping file: the catalogs and templates it uses for inspections,
    /// lateral observations and nodes, each held as both a name and a Pk.
    /// </summary>
    public class MappingFileBaseInfo
    {
        /// <summary>
        /// Дата изменения маппинга
        /// </summary>
        public DateTime ModificationDate { get; set; }

        /// <summary>
        /// Название базового каталога
        /// </summary>
        public string CatalogBase { get; set; }

        /// <summary>
        /// Название каталога проверки(кастомного) каталога
        /// </summary>
        public string CatalogCustom { get; set; }

        /// <summary>
        /// Имя каталога
        /// </summary>
        public string CatalogName { get; set; }

        /// <summary>
        /// Префикс номера проверки
        /// </summary>
        public string CnamePrefix { get; set; }

        /// <summary>
        /// Pk каталога
        /// </summary>
        public Guid CatalogPk { get; set; }

        /// <summary>
        /// Имя шаблона
        /// </summary>
        public string TemplateName { get; set; }

        /// <summary>
        /// Pk шаблона
        /// </summary>
        public Guid TemplatePk { get; set; }

        /// <summary>
        /// Имя каталога второстепенных меток
        /// </summary>
        public string LatheralCatalogName { get; set; }

        /// <summary>
        /// Pk каталога второстепенных меток
        /// </summary>
        public Guid LatheralCatalogPk { get; set; }

        /// <summary>
        /// Имя шаблона второстепенных меток
        /// </summary>
        public string LatheralTemplateName { get; set; }

        /// <summary>
        /// Pk шаблона
        /// </summary>
        public Guid LatheralTemplatePk { get; set; }

        /// <summary>
        /// Имя шаблона
        /// </summary>
        public string NodeTemplateName { get; set; }

        /// <summary>
        /// Pk шаблона
        /// </summary>
        public Guid NodeTemplatePk { get; set; }

        /// <summary>
        /// Имя каталога пути
        /// </summary>
        public string NodeCatalogName { get; set; }

        /// <summary>
        /// Pk каталога пути
        /// </summary>
        public Guid NodeCatalogPk { get; set; }

          /// <summary>
        /// Путь до маппинга
        /// </summary>
        public string FilePath { get; set; }
    }
}
