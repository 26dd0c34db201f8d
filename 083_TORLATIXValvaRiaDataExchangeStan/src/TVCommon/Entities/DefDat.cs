namespace TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities
{
    /// <summary>
    /// One deformation point: the distance and ovality are stored as text.
    /// </summary>
    public class DefDat
    {
        // DEFDAT 데이타 파일
        public string InspectionId { get; set; }

        // 深度/위치(M) - 심도/위치(m), required
        public string Distance { get; set; }

        // DN-Ovalität in % - DN-Овальность в %
        public string Ovality { get; set; }

        // Изображение 1 - 画像 1
        public string Picture1 { get; set; }

        // Изображение 2 - 画像 2
        public string Picture2 { get; set; }
    }
}
