/*
 * View contract for advanced mapping: Show renders from a view model, and Field and
 * ReturnMappingElementList expose what the view holds.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.AdvancedMapping
{
    public interface IAdvancedMappingView
    {
        MiraculixField Field { get; }

        void Show(AdvancedMappingViewModel viewModel);

        List<MappingElement> ReturnMappingElementList();

    }
}
