/*
 * Drives the macro manager dialog. On construction it loads the view model from the given XML
 * document, then edits the macro list and the selected macro's actions in response to the view's
 * button events. When applied, it writes everything back into CurrentXmlDocument. The view
 * receives model objects through ShowData, UpdateUserInput and RefreshGridData and fills the
 * selected macro through ReadUserInput, while each action's 1-based Number is kept equal to its
 * list position.
 */
using System.Linq;
using System.Xml.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
    public class MacroManagerDialogPresenter
    {
        private readonly IMacroManagerDialogView m_view;
        private MacroManagerDialogViewModel m_viewModel;
        private readonly MacroManagerDataService m_service;

        /// <summary>
        /// This holds the source document until WriteMacrosDefinitionsToXmlDocument replaces it
        /// with a freshly serialized one, and callers read the result from here.
        /// </summary>
        public XDocument CurrentXmlDocument { get; set; }

        public MacroManagerDialogPresenter(XDocument document, IMacroManagerDialogView view)
        {
            m_view = view;
            m_viewModel = new MacroManagerDialogViewModel();
            m_service = new MacroManagerDataService();

            CurrentXmlDocument = document;

            // This must run before ShowData so the view receives the loaded model, not the empty
            // one created above.
            ReadMacrosDefinisionsFromXmlDocument();

            m_view.ShowData(m_viewModel);
        }

        public void WriteMacrosDefinitionsToXmlDocument()
        {
            m_service.CreateConfigDirectoryIfNotExist();
            // This runs before serializing because it rewrites each copied macro's IconPath to the
            // bare file name that gets saved.
            m_service.CopyIconsToDestinationDirectory(m_viewModel);
            CurrentXmlDocument = m_service.SaveViewModel(m_viewModel);
        }

        private void ReadMacrosDefinisionsFromXmlDocument()
        {
            m_viewModel = m_service.GetProperViewModel(CurrentXmlDocument);
        }

        public void AddNewClicked()
        {
            // A new macro stays out of the list until SaveClicked adds it.
            m_viewModel.SelectedMacro = new MacroViewModel();
            m_view.UpdateUserInput(m_viewModel.SelectedMacro);
        }

        public void DeleteClicked()
        {
            if (m_viewModel.SelectedMacro == null || m_viewModel.Macros == null) return;

            // The macro is matched by Id; if nothing matches, Remove receives null and leaves the
            // list unchanged.
            MacroViewModel item = m_viewModel.Macros.FirstOrDefault(f => f.Id == m_viewModel.SelectedMacro.Id);
            m_viewModel.Macros.Remove(item);

            m_viewModel.SelectedMacro = new MacroViewModel();
            m_view.UpdateUserInput(m_viewModel.SelectedMacro);
            m_view.RefreshGridData(m_viewModel.Macros);
        }

        public void SaveClicked()
        {
            m_view.ReadUserInput(m_viewModel.SelectedMacro);
            // The Id lookup decides whether the selected macro itself is added or only its fields
            // are copied into the stored one.
            var item = m_viewModel.Macros.FirstOrDefault(f => f.Id == m_viewModel.SelectedMacro.Id);

            if (item == null)
            {
                m_viewModel.Macros.Add(m_viewModel.SelectedMacro);
            }
            else
            {
                // Update copies only the icon path, shortcut, name and tooltip from the selected
                // macro.
                item.Update(m_viewModel.SelectedMacro);
            }

            m_view.RefreshGridData(m_viewModel.Macros);
        }

        public void AddActionAddClicked()
        {
            // The new action gets action id 0 and the next 1-based number; for example, the fourth
            // action gets Number 4.
            m_viewModel.SelectedMacro.Actions.Add(new MacroActionViewModel
            {
                ActionId = 0,
                Number = m_viewModel.SelectedMacro.Actions.Count + 1,
                Value = string.Empty
            });
        }

        public void RemoveAction(MacroActionViewModel currAction)
        {
            if (m_viewModel.SelectedMacro == null || currAction == null) return;
            MacroActionViewModel item =
                m_viewModel.SelectedMacro.Actions.FirstOrDefault(f => f.Id == currAction.Id);
            if (item != null)
            {
                m_viewModel.SelectedMacro.Actions.Remove(item);
            }

            ReindexNumber();
        }

        public void MoveItemOnList(MacroActionViewModel item, MacroMoveDirection direction)
        {
            if (item == null) return;

            // IndexOf compares references, so item must be the instance held in the selected
            // macro's list.
            var index = m_viewModel.SelectedMacro.Actions.IndexOf(item);
            // A move removes the item and inserts it at the neighbour's index, and the first item
            // cannot move up nor the last down. For example, moving index 2 up in [A,B,C] gives
            // [A,C,B].
            switch (direction)
            {
                case MacroMoveDirection.Up:
                    var indexDown = index - 1;
                    if (indexDown >= 0)
                    {
                        m_viewModel.SelectedMacro.Actions.RemoveAt(index);
                        m_viewModel.SelectedMacro.Actions.Insert(indexDown, item);
                    }

                    break;
                case MacroMoveDirection.Down:
                    var indexUp = index + 1;
                    if (indexUp < m_viewModel.SelectedMacro.Actions.Count)
                    {
                        m_viewModel.SelectedMacro.Actions.RemoveAt(index);
                        m_viewModel.SelectedMacro.Actions.Insert(indexUp, item);
                    }

                    break;
            }

            ReindexNumber();
        }

        /// <summary>
        /// Renumbers the actions 1 to Count in list order; for example, after removing the second
        /// of three actions the others become 1 and 2.
        /// </summary>
        private void ReindexNumber()
        {
            for (var i = 0; i < m_viewModel.SelectedMacro.Actions.Count; i++)
            {
                var item = m_viewModel.SelectedMacro.Actions[i];
                item.Number = i + 1;
            }
        }

        /// <summary>
        /// Only a macro already in the list is saved, so an unsaved new macro is not added here.
        /// </summary>
        public void SaveIfSelectedMacroExist()
        {
            if (m_viewModel.SelectedMacro == null) return;
            if (m_viewModel.Macros.Any(f => f.Id == m_viewModel.SelectedMacro.Id))
            {
                SaveClicked();
            }
        }

        public void ApplyButtonClicked()
        {
            // The folders must exist before stale icons are removed from the icons folder and
            // before new icons are copied into it.
            m_service.PrepareDirectoryStructure();
            m_service.ClearMacroConfigurationDirectoryFromIcons(m_viewModel.Macros);
            WriteMacrosDefinitionsToXmlDocument();
        }
    }
}
