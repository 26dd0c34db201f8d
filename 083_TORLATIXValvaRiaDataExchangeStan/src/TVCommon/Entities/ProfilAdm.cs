namespace TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities
{
    /// <summary>
    /// Filled from #PROFILADM in the importer's column order.
    /// </summary>
    public class ProfilAdm : AdminBaseData
    {
        /// <summary>
        /// 노드 FROM - From node
        /// </summary>
        public string FromNodeKey { get; set; }

        /// <summary>
        /// 노드 TO - To node
        /// </summary>
        public string ToNodeKey { get; set; }

        /// <summary>
        /// Read from the fifth column of #PROFILADM.
        /// </summary>
        public string InspectionStartNode { get; set; }

        /// <summary>
        /// Местный - District
        /// </summary>
        public string District { get; set; }

        /// <summary>
        /// Метод обследования . Код(см. ниже)
        /// </summary>
        public string InspectionMethod { get; set; }

        /// <summary>
        /// Клиентская глубина от узла - Numeric
        /// </summary>
        public string CustomersFromNodeDepth { get; set; }

        /// <summary>
        /// Клиентская глубина до узла - Numeric
        /// </summary>
        public string CustomersToNodeDepth { get; set; } 
        
        /// <summary>
        /// Уровень клиента - Numeric
        /// </summary>
        public string LevelFromClient { get; set; }

        /// <summary>
        /// Качество клинетского уровеня - 0,1,2,3,9
        /// </summary>
        public string QualiyOfClientLevel { get; set; }

        /// <summary>
        /// Дно трубы начального узла - Numeric
        /// </summary>
        public string StartNodeInvert { get; set; }

        /// <summary>
        /// Дно трубы конечного узла - Numeric
        /// </summary>
        public string EndNodeInvert { get; set; }

        /// <summary>
        /// Уровень воводы во время измерения - Numeric
        /// </summary>
        public string LevelWhenMeasuring { get; set; }

        /// <summary>
        /// Качество Измеренного уровня - 0,1,2,3,9
        /// </summary>
        public string QualiyOfMeasurmentLevel { get; set; }

        /// <summary>
        /// Отклонение в разнице уровеней - Numeric
        /// </summary>
        public string DeviationLevelDifference { get; set; }

        /// <summary>
        /// Класс Качества - 00, 1,2,3,4,5,6,7,8
        /// </summary>
        public string QualityClass { get; set; }

        /// <summary>
        /// Адапатация - Numeric
        /// </summary>
        public string Adaptation { get; set; }

        /// <summary>
        /// Steep - Numeric
        /// </summary>
        public string Steep { get; set; }

        /// <summary>
        /// Видео-Ссылка (Metadata which will refer video part) - По усмотрению компании проводившей обследование
        /// </summary>
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// Бытовой водный сток - Да/Нет
        /// </summary>
        public string Drainage { get; set; }

        /// <summary>
        /// Код метода (см. ниже)
        /// </summary>
        public string RehabMethod { get; set; }

        /// <summary>
        /// Камера была продута воздухом или очищена? - Да/Нет
        /// </summary>
        public string Cleaned { get; set; }

        /// <summary>
        /// Длительность в метрах - По усмотрению компании проводившей обследование
        /// </summary>
        public string PipeLength { get; set; }

        /// <summary>
        /// Комментарий по обследованию - По усмотрению компании проводившей обследование
        /// </summary>
        public string Memo { get; set; }
    }
}
