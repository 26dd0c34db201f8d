using System.Linq;

namespace TORLATIX.App.ValvaRia.VX
{
    public static partial class Super
    {
        /// <summary>The main window Program.Main created and runs (kept as WCProject.MainForm).</summary>
        public static MainForm TheMainForm
        {
            get => TORLATIX.ValvaRia.WCProject.MainForm as MainForm;
            set => TORLATIX.ValvaRia.WCProject.MainForm = value;
        }

        /// <summary>Gives every object window the main window holds the font now set in Fontname and Fontsize.</summary>
        public static void ChangeFont()
        {
            foreach (var form in TheMainForm.MdiChildren.OfType<FormBase>())
                form.ChangeFont();
        }
    }
}
