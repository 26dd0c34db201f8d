namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.Models
{
    public class VideoModel
    {
        /// <summary>
        /// A new model starts as not played; FullPath and DisplayName stay null until assigned.
        /// </summary>
        public VideoModel()
        {
            IsVideoPlayed = false;
        }

        /// <summary>
        /// Videonun bagli oldugu observasyon yasal videoyu aciyor gibi gosterilir
        /// </summary>
        public bool IsVideoPlayed { get; set; }

        /// <summary>
        /// Tam duserini icerecek bir sekilde atanir
        /// </summary>
        public string FullPath { get; set; }

        /// <summary>
        /// UI'da gosterilmesi gereken isim
        /// </summary>
        public string DisplayName { get; set; }
    }
}
