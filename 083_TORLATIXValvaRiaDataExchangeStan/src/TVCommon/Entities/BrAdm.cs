namespace TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities
{
	/// <summary>
	/// БашняУзла - Node tower inspection
	/// </summary>
	public class BrAdm : AdminBaseData
	{
		/// <summary>
		/// Situation code 1 (see below)
		/// [RU] Код обстановки 1 - Одноуровневая или  неодноуровневая 
		/// </summary>
		public string Situation { get; set; }

		/// <summary>
		/// Lining – Code 1-5 (see below) 
		/// [RU] Облицовка – Код официального достоверного классификатора 1-5
		/// </summary>
		public string Lining { get; set; } // TYP_9_KANAL

		/// <summary>
		/// LiningType – Text 1-50
		/// [RU] Тип облицовки – По усмотрению компании проводившей обследование
		/// </summary>
		public string LiningType { get; set; } // CPNUM_9_KANAL

        /// <summary>
        /// Код типа узла (см. ниже) 1-5
        /// </summary>
        public string NodeType { get; set; }

		/// <summary>
		/// Идентификационный номер колодца – Текст 1-50
		/// </summary>
		public string NodeId { get; set; } // ID_9_KANAL

        /// <summary>
        /// Координата колодца X (E)
        /// </summary>
        public string CoordX { get; set; }

        /// <summary>
        /// Координата колодца Y (N)
        /// </summary>
        public string CoordY { get; set; }

        /// <summary>
        /// Координата колодца на уровне подошвы канала
        /// </summary>
        public string CoordZ { get; set; }

        /// <summary>
        /// Координата колодца на уровне поверхности канала
        /// </summary>
        public string CoordZGround { get; set; } // [RU] Координата колодца на уровне поверхности канала

        /// <summary>
        /// Видеофайлы - Для совместимости с Инфраструктурой
        /// [RU] Видеофайлы - Для совместимости с Инфраструктурой
        /// </summary>
        public string InspectionVideoFilename { get; set; }

		/// <summary>
		/// Стандарт обследования - Текст 1-50
		/// </summary>
		public string InspectionStandard { get; set; }

		/// <summary>
		/// Контрактная ссылка - По усмотрению компании проводившей обследование
		/// [RU] Контрактная ссылка - По усмотрению компании проводившей обследование
		/// </summary>
		public string ContractorReference { get; set; }

		/// <summary>
		/// Место хранения видеоматериалов - По усмотрению компании проводившей обследование
		/// </summary>
		public string Storage { get; set; }

		/// <summary>
		/// Media Reference – Text 1-50
		/// [RU] Media Reference – По усмотрению компании проводившей обследование
		/// </summary>
		public string MediaReference { get; set; }

		/// <summary>
		/// VerticaLReferencePoint (elevation number) – Текст 1-10
		/// [RU] Вертикальная опорная точка – Номер высоты
		/// </summary>
		public string VerticaLReferencePoint { get; set; }

		/// <summary>
		/// Circular Reference Point (azimuth) – Текст 1-10
		/// [RU] Точка отсчета окружности – Азимут
		/// </summary>
		public string CircularReferencePoint { get; set; }

		/// <summary>
		/// Method of Inspection – Code 1-3 (тип видео-обследования)
		/// [RU] Метод обследования - Код 1-3 (тип видео-обследования)
		/// </summary>
		public string MethodOfInspection { get; set; }
        /// <summary>
        /// Read from the file column that comes after Purpose.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Usage (see below)
        /// [RU] Предназначение (см ниже)
        /// </summary>
        public string Usage { get; set; }

		/// <summary>
		/// Погода при обследовании
		/// </summary>
		public string Weather { get; set; }

		/// <summary>
		/// Текущая температура  
		/// </summary>
		public string Temperature { get; set; }

		/// <summary>
		/// Измеренная концентрация  - Да/Нет
		/// </summary>
		public string Gas { get; set; }

		/// <summary>
		/// Камера была продута воздухом или очищена? - Да/Нет
		/// </summary>
		public string Cleaned { get; set; }

        /// <summary>
        /// Комментарий по обследованию - По усмотрению компании проводившей обследование
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Обследование невозможно / невыполнимо - Да/Нет
        /// [RU] Обследование невозможно / невыполнимо - Да/Нет
        /// </summary>
        public string InspectionImpossible { get; set; } // [RU] Обследование невозможно / невыполнимо - Да/Нет

        /// <summary>
        /// Видео-сопровождение - Text 1-50
        /// [RU] Видео-сопровождение - Text 1-50
        /// </summary>
        public string VideoType { get; set; } // Видео-сопровождение - Text 1-50

        /// <summary>
        /// Ветви / притоки - По усмотрению компании проводившей обследование
        /// </summary>
        public string VideoRef { get; set; } // [RU] Ветви / Притоки - По усмотрению компании проводившей обследование

        /// <summary>
        /// Read from #BRADM between MethodOfInspection and Version.
        /// </summary>
        public string Purpose { get; set; }

        /// <summary>
        /// Бытовой водный сток - Да/Нет
        /// [RU] Бытовой водный сток - Да/Нет
        /// </summary>
        public string Drainage { get; set; }

        /// <summary>
        /// Аборт причина - По усмотрению компании проводившей обследование
        /// [RU] Аборт причина - По усмотрению компании проводившей обследование
        /// </summary>
        public string AbortReason { get; set; }
	}
}
