/*
 * Wrapper element around an entity's MetaattributeBase block.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405
{
    public class Metaattribute
    {
        public MetaattributeBase MetaattributeBase { get; set; }
    }
}
