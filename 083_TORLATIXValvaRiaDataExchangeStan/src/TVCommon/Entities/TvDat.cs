namespace TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities
{
    /// <summary>
    /// One #TVDAT row; it is linked to its TvAdm through InspectionId.
    /// </summary>
    public class TvDat
    {
        // TVDAT 데이타 파일
        // 검사 ID. cctv audit
        public string InspectionId { get; set; }

        // 거리 - 深度/위치(M) - 심도/위치(m), required
        public string Distance { get; set; }

        // Интервал (время В) - TC
        public string TimeCounter { get; set; }

        // Код для информации о сточных водах - Код: WW (0.1-0.11), WD (0.12-0.21), SW (0.22-0.31), SD (0.32-0.41), FD (0.42-0.51), CD (0.52-0.61)
        public string CDCode { get; set; }

        // Код ошибки - 欠陥 コード 데이터코드
        public string DefectCode { get; set; }

        // Score - 점수
        public string Grade { get; set; }

        // Код построения - 構造 コード 구조코드
        public string ConstructionCode { get; set; }

        // Символовой - 문자
        public string Character1 { get; set; }

        // Измеренное значение 1 - 測定値 1
        public string MeasuredValue1 { get; set; }

        // Измеренное значение 2 - 측정된 값 2
        public string MeasuredValue2 { get; set; }

        // Устройства - units
        public string Unit { get; set; }

        // Положение 1 - 円形位置 1 (Код 05-8, 08 or 11-4)
        public string ClockPos1 { get; set; }

        // Положение 2 - 円形位置2 (Код 11)
        public string ClockPos2 { get; set; }

        // 水位. ref: 0.2.23
        public string WaterLevel { get; set; }

        // Изображение 1 - 写真 1
        public string Photo1 { get; set; }

        // Изображение 2 - 写真 2
        public string Photo2 { get; set; }

        // Видеофайл - 動画 - 마지막 열
        public string Video { get; set; }

        // Memo - 상세정보
        public string Memo { get; set; }
    }
}
