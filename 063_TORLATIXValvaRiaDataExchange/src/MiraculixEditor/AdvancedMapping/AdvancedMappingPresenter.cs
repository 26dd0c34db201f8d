/*
 * Connects a mapping view to the mapping service. The constructor creates an empty view model and
 * hands it to the view straight away. On each save, the presenter takes the view's current mapping
 * element list, passes it to the service, and stores the resulting field on that same view model.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.AdvancedMapping
{
    public class AdvancedMappingPresenter
    {
        private IAdvancedMappingView m_view;
        private readonly AdvancedMappingService m_mappingService;
        private AdvancedMappingViewModel m_viewModel;

        public AdvancedMappingPresenter(IAdvancedMappingView view, AdvancedMappingService mappingService)
        {
            m_view = view;
            m_mappingService = mappingService;
            m_viewModel = new AdvancedMappingViewModel();
            // The view keeps this instance, so a later save changes what the view was shown rather
            // than replacing it.
            m_view.Show(m_viewModel);
        }

        public void SaveButtonClicked()
        {
            CreateMiraculixFieldFromMappingElemntList(m_view.ReturnMappingElementList());
        }

        private void CreateMiraculixFieldFromMappingElemntList(System.Collections.Generic.List<MappingElement> returnMappingElementList)
        {
            // The service returns null for a null or empty list, which clears any field stored by
            // an earlier save.
            m_viewModel.MiraculixField = m_mappingService.CreateMiraculixFieldFromMappingElemntList(returnMappingElementList);
        }
    }
}
