/*
 * Event data carrying one standard string, set in the constructor and readable only through the
 * Standard property; null is stored unchecked.
 */
namespace TORLATIX.ValvaRia.UI.NewProject
{
    public class NewStandardAddedEventArgs : System.EventArgs
    {
        public NewStandardAddedEventArgs(string standard)
        {
            this._standard = standard;
        }

        private string _standard;
        public string Standard
        {
            get { return this._standard; }
        }
    }
}
