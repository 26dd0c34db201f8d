/*
 * View contract for meta records: it shows a view model and returns a MiraculixField from advanced
 * mapping.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.ParticipantMapping
{
    public interface IMetaRecordView
    {
        MiraculixField AdvancedMapping(string catalogName, string title);
        void Show(MetaRecordViewModel viewModel);
    }
}
