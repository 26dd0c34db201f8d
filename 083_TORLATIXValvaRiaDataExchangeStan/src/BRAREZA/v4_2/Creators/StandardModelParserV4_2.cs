using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure.Providers;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Creators
{

    /// <summary>
    /// Класс, создающий модель стандарта PACP
    /// </summary>
    internal class StandardModelParserV4_2
    {
        /// <summary>
        /// Имя таблицы версии базы данных
        /// </summary>
        private const string DbVersionTableName = "DB_Version";

        /// <summary>
        /// Имя таблицы версии PACP
        /// </summary>
        private const string PacpVersionTableName = "PACP_Version";

        /// <summary>
        /// Имя таблицы инспекций
        /// </summary>
        private const string InspectionTableName = "Inspections";

        /// <summary>
        /// Имя таблицы дефектов
        /// </summary>
        private const string ConditionTableName = "Conditions";

        /// <summary>
        /// Имя таблицы пользовательских полей
        /// </summary>
        private const string PacpCustomFieldTableName = "Custom_Fields";

        /// <summary>
        /// Имя таблицы с медиа по дефектам
        /// </summary>
        private const string MediaConditionsTableName = "Media_Conditions";

        /// <summary>
        /// Имя таблицы с медиа по инспекции
        /// </summary>
        private const string MediaInspectionsTableName = "Media_Inspections";


        /// <summary>
        /// Конвертер параметров из записи базы данных в тип выходного формата
        /// </summary>
        private readonly DataRowToStandardModelConverter m_converter;

        /// <summary>
        /// Провайдер для работы с источником данных
        /// </summary>
        protected readonly IMdbAccessProvider Provider;


        /// <summary>
        /// Конструктор парсера модели заданный провайдером импорта из заданного источника данных
        /// </summary>
        /// <param name="provider">Провайдер данных импорта</param>
        public StandardModelParserV4_2(IMdbAccessProvider provider)
        {
            // Each parser owns one converter, used for every table it reads.
            Provider = provider;
            m_converter = new DataRowToStandardModelConverter();
        }

        /// <summary>
        /// Обработка таблицы с версиями базы
        /// </summary>
        /// <returns>Сформированная коллекция моделей версий базы данных</returns>
        public ICollection<XacpVersion> HandleDbVersion()
        {
            return this.ExecuteMapping<XacpVersion>(DbVersionTableName);
        }

        /// <summary>
        /// Обработка таблицы с версиями PACP
        /// </summary>
        /// <returns>Сформированная коллекция моделей версий PACP</returns>
        public ICollection<XacpVersion> HandlePacpVersion()
        {
            return this.ExecuteMapping<XacpVersion>(PacpVersionTableName);
        }

        /// <summary>
        /// Обработка таблицы инспекций PACP
        /// </summary>
        /// <returns>Сформированная коллекция моделей заданий PACP</returns>
        public ICollection<InspectionsV4_2> HandlePacpInspection()
        {
            return this.ExecuteMapping<InspectionsV4_2>(InspectionTableName);
        }

        /// <summary>
        /// Обработка таблицы дэффектов PACP
        /// </summary>
        /// <returns>Сформированная коллекция моделей дефектов PACP</returns>
        public ICollection<ConditionsV4_2> HandleCondition()
        {
            return this.ExecuteMapping<ConditionsV4_2>(ConditionTableName);
        }

        /// <summary>
        /// Обработка таблицы с пользовательскими полями PACP
        /// </summary>
        /// <returns>Сформированная коллекция моделей пользовательских полей PACP</returns>
        public ICollection<PacpCustomField> HandlePacpCustomField()
        {
            return this.ExecuteMapping<PacpCustomField>(PacpCustomFieldTableName);
        }

		/// <summary>
		/// Обработка таблицы с медиа по инспекциям
		/// </summary>
	    public ICollection<PacpMediaInspections> HandleMediaInspections()
	    {
		    return this.ExecuteMapping<PacpMediaInspections>(MediaInspectionsTableName);
	    }

		/// <summary>
		/// Обработка таблицы с медиа по дефектам
		/// </summary>
	    public ICollection<PacpMediaConditions> HandleMediaConditions()
	    {
		    return this.ExecuteMapping<PacpMediaConditions>(MediaConditionsTableName);
	    }

        /// <summary>
        /// Обработка сырых данных источника с помощью преобразователя для каждой строки данных таблицы
        /// </summary>
        /// <typeparam name="T"> Тип преобразуемого компонента ValvaRia </typeparam>
        /// <param name="tableName">Имя таблицы в базе данных для импорта</param>
        /// <returns> Коллекция преобразованных объектов ValvaRia</returns>
        private ICollection<T> ExecuteMapping<T>(string tableName) where T : class, new()
        {
            // Any failure, such as a table the file does not contain, gives an empty list rather
            // than an exception, so one absent table does not stop the other reads.
            try
            {
                // Rows keep their table order, and each becomes a new T filled by the converter.
                return Provider.ReadSingleTable(tableName).Rows.Cast<DataRow>().Select(m_converter.MapToPacpModel<T>).ToList();
            }
            catch
            {
                return new List<T>();
            }
        }
    }
}
