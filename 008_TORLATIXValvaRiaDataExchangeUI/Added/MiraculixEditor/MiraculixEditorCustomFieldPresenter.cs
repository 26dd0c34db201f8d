using TORLATIX.ValvaRia.DataExchange.MiraculixEditor.MiraculixEditorNewFields;

namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor.MiraculixEditorNewFields
{
    /// <summary>
    /// Presenter of the custom field dialog: builds the view model from the user database's tables
    /// and columns, shows it, and turns the valid custom fields into mapping fields on save.
    /// </summary>
    public class MiraculixEditorCustomFieldPresenter
    {
        private readonly MiraculixEditorCustomFieldViewModel m_viewModel;

        public MiraculixEditorCustomFieldPresenter(IMiraculixEditorCustomFieldView view, IMiraculixEditorCustomFieldService service)
        {
            m_viewModel = new MiraculixEditorCustomFieldViewModel(service.LoadTableColumnDictionary(), service.LoadTables());
            view.Show(m_viewModel);
        }

        /// <summary>
        /// The view reads the mapping fields back through the view model after the dialog closes.
        /// </summary>
        public void AddFieldsFieldHasBeenClicked()
        {
            m_viewModel.MappingFields = new MiraculixEditorCustomeFieldsMappingFieldCreator().CreateList(m_viewModel.CustomFields);
        }
    }
}
