/*
 * One code with its type, description and active flag, as listed in
 * CategoryCustField.CodeDescList.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public class CodeDesc
    {
        public string Code { get; set; }
        public string CodeType { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
    }
}
