/*
 * Holds one layer's name together with the caption shown for it.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class AvailableLayerItem
    {
        public string LayerName { get; set; }
        public string LayerCaption { get; set; }
    }
}
