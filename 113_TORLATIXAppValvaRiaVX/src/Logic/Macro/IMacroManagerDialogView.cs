/*
 * View contract for macro management, with methods to show the view model, refresh the grid's
 * macros, and update or read one macro's input.
 */
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
  public interface IMacroManagerDialogView
  {
    void ShowData(MacroManagerDialogViewModel viewModel);
    void UpdateUserInput(MacroViewModel macro);
    void RefreshGridData(IEnumerable<MacroViewModel> macros);
    void ReadUserInput(MacroViewModel macro);
  }
}
