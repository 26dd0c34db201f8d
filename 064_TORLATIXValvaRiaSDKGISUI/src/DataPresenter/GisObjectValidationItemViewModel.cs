/*
 * Pairs one validation item with its already translated text for display. Severity is read from
 * the wrapped item on each access, and ValidationText is fixed when the view model is made.
 */
using TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter;
using TORLATIX.ValvaRia.SDK.GIS.Model;

namespace TORLATIX.ValvaRia.SDK.GIS.UI.DataPresenter
{
    public class GisObjectValidationItemViewModel
    {
        private GisObjectValidationItem _validationItem;

        public GisObjectValidationItemViewModel() { }

        public GisObjectValidationItemViewModel(GisObjectValidationItem validationItem, string validationText)
        {
            _validationItem = validationItem;
            ValidationText = validationText;
        }

        public Severity Severity
        {
            get { return _validationItem.Severity; }
        }

        public string ValidationText { get; }
    }
}
