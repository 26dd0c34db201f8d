namespace TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities
{
    /// <summary>
    /// One #BRDAT row; it is linked to its BrAdm only through InspectionId.
    /// </summary>
    public class BrDat
    {
        // BRDAT 데이타 파일
        public string InspectionId { get; set; }

        // 深度/위치(M) - 심도/위치(m), required
        public string Depth { get; set; }

        // Круговое положение 1 - 円形位置 1
        public string ClockPos1 { get; set; }

        // Круговое положение 2 - 円形位置 2
        public string ClockPos2 { get; set; }

        // Код конструкции - 構造コード
        public string ConstructionCode { get; set; }

        // Код дефекта - 欠陥コード
        public string DefectCode { get; set; }

        // Оценка - 評価
        public string Grade { get; set; }

        // Символовой - 文字列
        public string Character1 { get; set; }

        // Символов 2 - 文字列 2
        public string Character2 { get; set; }

        // Метрический 1 - メトリック 1
        public string Metric1 { get; set; }

        // Метрический 2 - メトリック 2
        public string Metric2 { get; set; }

        // Единица 3000 - ユニット 3000
        public string Unit { get; set; }

        // Интервал времени - 時刻位置
        public string TimeCounter { get; set; }

        // Изображение 1 - 画像 1
        public string Picture1 { get; set; }

        // Изображение 2 - 画像 2
        public string Picture2 { get; set; }

        // Видеофайл - 動画
        public string Video { get; set; }

        // Memo - メモ
        public string Memo { get; set; }
    }
}
