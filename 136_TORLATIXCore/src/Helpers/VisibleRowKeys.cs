/*
 * Carries a set of visible row keys with whether a filter is active and which tab is active.
 */
namespace TORLATIX.Core.Helpers
{
    public class VisibleRowKeys
    {
        public System.Collections.Generic.IEnumerable<string>? Keys { get; set; }
        public bool IsFilterActive { get; set; }
        public string? ActiveTab { get; set; }
    }
}
