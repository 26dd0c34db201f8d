namespace TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities
{
    /// <summary>
    /// The TV31 importer shown here does not fill this class; the file name properties can only be
    /// set from inside this assembly.
    /// </summary>
    public class DefAdm : AdminBaseData
    {
        public string FromNodeKey { get; set; }

        public string ToNodeKey { get; set; }

        public string InspectionStartNode { get; set; }

        /// <summary>
        /// Видео-Ссылка (Metadata which will refer video part) - По усмотрению компании проводившей обследование
        /// </summary>
        public string VideoRef { get; set; }

        /// <summary>
        /// Размер 1. Внутренний диаметр - 数字
        /// </summary>
        public string Size1 { get; set; }

        /// <summary>
        /// Метод измерения - Код: 1, 2 or 3 (DIA/W/RAD)
        /// </summary>
        public string MeasurementMethod { get; set; }

        /// <summary>
        /// Материал трубы. SN2000 - Форма кода
        /// </summary>
        public string MaterialOvality { get; set; }

        /// <summary>
        /// Класс/Сорт допуска - 0-50
        /// </summary>
        public string ToleranceClassOvality { get; set; }

        /// <summary>
        /// Длительность в метрах - По усмотрению компании проводившей обследование
        /// </summary>
        public string PipeLength { get; set; }

        /// <summary>
        /// Бытовой водный сток - Да/Нет
        /// </summary>
        public string Drainage { get; set; }

        /// <summary>
        /// Камера была продута воздухом или очищена? - Да/Нет
        /// </summary>
        public string Cleaned { get; set; }

        /// <summary>
        /// Код метода (см. ниже)
        /// </summary>
        public string RehabMethod { get; set; }

        /// <summary>
        /// Комментарий по обследованию - По усмотрению компании проводившей обследование
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// Setter is internal, so the file name can be set only inside this assembly.
        /// </summary>
        public string FileNameMovie { get; internal set; }

        public string FileNameMovieIndex { get; internal set; }

        public string FileNamePDFExport { get; internal set; }
    }
}
