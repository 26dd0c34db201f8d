/*
 * Describes a work order template by its id, its description, its category and the entity it
 * applies to. A plain bool marks whether it is a template class.
 */
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{

    /// <summary>
    /// Cityworks work order template
    /// </summary>
    public class WOTemplateName
    {
        public string ApplyToEntity { get; set; }
        public string Description { get; set; }
        public bool IsTemplateClass { get; set; }
        public string WOCategory { get; set; }
        public string WOTemplateId { get; set; }
    }
}
