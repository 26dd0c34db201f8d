namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming
{
    public partial class RenamingWorkflowsHandler
    {
        /// <summary>The renaming works on the open project's media records: without an open project there is nothing to run on.</summary>
        private bool CanRun()
        {
            return WCProject.CurrentProject?.UserDatabase != null;
        }
    }
}
