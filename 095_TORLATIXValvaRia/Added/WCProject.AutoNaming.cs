using TORLATIX.Core;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// The open project's auto naming made the one used for new names (through ProjectAutonaming).
    /// </summary>
    public partial class WCProject
    {
        /// <summary>
        /// Makes the open project's auto naming the one used for new names. A project whose file
        /// names no format takes the program's format for projects without one.
        /// </summary>
        public void DefaultAutoNaming()
        {
            if (AutonamingAutoNameFormat == AutoNaming.AutoNameFormat.None)
                AutonamingAutoNameFormat = AutoNaming.DefaultInstance.GetDefaultIfEmptyAutonamingFormat();
            AutoNaming.ProjectInstance = new ProjectAutonaming();
        }
    }
}
