// The product's own media distribution assembly (TORLATIX.ValvaRia.MediaDistribution), missing from the sources:
// written from its callers (063/116 BaseMediaExDistribution, 063 MediaExDistribution and PrepareDataForExport,
// 083 MediaNameGenerator, 095 media renaming, 113 main window and CallBackDispatcher), with the members they use.
namespace TORLATIX.ValvaRia.MediaDistribution.Entities
{
    /// <summary>
    /// The option a media distribution run passes with a progress text: a plain message, the media count or the media size.
    /// </summary>
    public enum ShowInfoFlags
    {
        None = 0,
        MediaCount = 1,
        MediaSize = 2
    }
}
