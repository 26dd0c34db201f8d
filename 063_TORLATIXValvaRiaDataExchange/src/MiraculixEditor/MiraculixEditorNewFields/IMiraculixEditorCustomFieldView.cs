/*
 * View contract that shows the custom field editor from its view model.
 */
namespace TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields
{
    public interface IMiraculixEditorCustomFieldView
    {
        void Show(MiraculixEditorCustomFieldViewModel viewModel);
    }
}
