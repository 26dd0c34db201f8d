namespace TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities
{
    /// <summary>
    /// Filled from #TVADM; Lining is not read by the importer, but a subclass can map it in
    /// ModifyMapping.
    /// </summary>
    public class TvAdm : AdminBaseData
    {
        // 노드 FROM - From node
        // 시작지점 키
        public string FromNodeKey { get; set; }

        // 노드 TO - To node
        // 끝지점 키
        public string ToNodeKey { get; set; }

        // 검사 시작 - Inspection start
        // Код просмотра - Код: a, b, c or d
        public string InspectionStartNode { get; set; }

        //내공 길이 - Distance
        public string LengthToLateral { get; set; }
        /// <summary>
        /// Read from the column that directly follows LengthToLateral.
        /// </summary>
        public string ClockOfLateral { get; set; }

        // Направление просмотра - Inspection direction
        // 검사 방향
        public string InspectionDirection { get; set; }

        // Стандарт обследования - Inspection standard
        // 검사 규격
        public string InspectionStandard { get; set; }

        // Контрактная ссылка - Contractor reference
        // 계약자 참고
        public string ContractorReference { get; set; }

        // Тип видео - 동영상 타입
        public string VideoType { get; set; }

        // Видео-Ссылка  - 동영상 위치
        public string VideoRef { get; set; }

        // Видео-клип 1 - 동영상 클립 #1
        public string Clip1 { get; set; }

        // Видео-клип 2 - 동영상 클립 #2
        public string Clip2 { get; set; }

        // Интервал (время В) - TC
        public string TimeCounter { get; set; }

        // Цель - Purpouse (Survey, New, Maintance...)
        public string Purpouse { get; set; }

        // Форма - Code:
        //1 Round
        //2 Horseshoe
        //3 Rectangular
        //4 Egg
        //5 Ellipse
        //6 Arch
        //7 Sole formed
        //8 Channel
        //등등 모양의 종류
        public string Shape { get; set; }

        // Размер 1 - #mm, required
        public string Size1 { get; set; }

        // Размер 2 - #mm
        public string Size2 { get; set; }

        // Материал подготовки - Код 1-10
        public string Material { get; set; }

        // Облицовка - code 1-5, required
        public string Lining { get; set; }

        // Тип облицовки - Text
        public string LiningType { get; set; }

        // Материал облицовки - Текст
        public string LiningMaterial { get; set; }

        // Длина трубы - #M, required
        public string PipeLength { get; set; }

        // Код типа раздела - Code: T1-T13 (table 2.3.3.5.E T1-T10, 11-13 as written)
        public string SectionType { get; set; }

        // Примечание по обработке - 処理前片比
        public string ProcesingMemo { get; set; }

        // Погода - 날씨
        public string Weather { get; set; } // not mandatary, future reference

        // Темп. - 온도
        public string Temperature { get; set; }

        // Бытовой водный сток - Да/Нет - YES or NO
        public string Drainage { get; set; }

        // Камера была продута воздухом или очищена? - Да/Нет
        public string Cleaned { get; set; }

        // Код метода (см. ниже)
        public string RehabMethod { get; set; }

        // Комментарий по обследованию - По усмотрению компании проводившей обследование
        public string Memo { get; set; }
    }
}
