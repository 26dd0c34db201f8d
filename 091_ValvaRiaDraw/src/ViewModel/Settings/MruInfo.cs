/*
 * Holds the recently used file paths; a new instance starts with an empty array rather than null.
 */
namespace ValvaRia.Draw.ViewModel.Settings
{
    public class MruInfo
    {
        private string[] recentFiles;

        public MruInfo()
        {
            this.recentFiles = new string[] { };
        }

        public string[] RecentFiles
        {
            get { return recentFiles; }
            set { recentFiles = value; }
        }
    }
}
