namespace TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities
{
    /// <summary>
    /// Filled from #PROFILDAT, one row for each measuring point.
    /// </summary>
    public class ProfilDat
    {
        // PROFILdat 데이타 파일
        public string InspectionId { get; set; }

        // 深度/위치(M) - 심도/위치(m), required
        public string Distance { get; set; }

        // Изменения в мм - mmでの変更
        public string ChangeInMM { get; set; }

        // Уровень воды при измерении - 測定時の水位
        public string WaterLevelAtMeasurement { get; set; }

        // Комментарий - コメント
        public string Comment { get; set; }
    }
}
