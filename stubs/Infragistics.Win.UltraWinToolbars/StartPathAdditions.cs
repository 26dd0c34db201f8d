// Stand-in for Infragistics.Win.UltraWinToolbars (not served by any registry): the accessible
// name and description a tool carries, which the main window's ribbon code sets for test
// automation.
namespace Infragistics.Win.UltraWinToolbars
{
    public partial class SharedProps
    {
        public string AccessibleName { get; set; }

        public string AccessibleDescription { get; set; }
    }
}
