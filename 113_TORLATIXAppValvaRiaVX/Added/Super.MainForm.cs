namespace TORLATIX.App.ValvaRia.VX
{
    public static partial class Super
    {
        /// <summary>The main window Program.Main created and runs (kept as WCProject.MainForm).</summary>
        public static MainForm TheMainForm => TORLATIX.ValvaRia.WCProject.MainForm as MainForm;
    }
}
