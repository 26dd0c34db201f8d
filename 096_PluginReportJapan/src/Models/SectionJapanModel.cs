/*
 * Holds a section's comment and its check-list marks as '1'/'0' characters.
 */
namespace PluginReportJapan.Models
{
    public class SectionJapanModel
    {
        public string CheckedFields { get; set; }
       
        public string Comment { get; set; }

    }
}
