/*
 * Exposes one static command that forwards page-list selection changes to
 * ProjectManager.PagesSelectionChanged, gated by CanPagesSelectionChangedExecute.
 */
using ValvaRia.Draw.ViewModel;
using DelegateCommand = ValvaRia.Draw.ViewModel.DelegateCommand<System.Windows.Controls.SelectionChangedEventArgs>;
using ICommand = System.Windows.Input.ICommand;

namespace ValvaRia.Draw.EventsHandling
{
    public class InteractionHandlers
    {
        public InteractionHandlers() { }

        public static ICommand PagesSelectionChanged { get; } = new DelegateCommand(
            ProjectManager.PagesSelectionChanged, ProjectManager.CanPagesSelectionChangedExecute);
    }
}
