/*
 * Root object of the macro XML, written as element Root with its Macros list. SelectedMacro is
 * editor state, kept out of the XML, and starts as an empty macro.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Macro
{
    [XmlRoot("Root")]
    public class MacroManagerDialogViewModel
    {
        public List<MacroViewModel> Macros { get; set; }
        [XmlIgnore]
        public MacroViewModel SelectedMacro { get; set; }

        public MacroManagerDialogViewModel()
        {
            Macros = new List<MacroViewModel>();
            SelectedMacro = new MacroViewModel();
        }
    }
}
