/*
 * Names the possible results of relating one catalog template to another.
 */
namespace TORLATIX.ValvaRia.Template.CrossStandards.Model
{
    public enum CatalogTemplateRelation
    {
        NotEqual,
        Equal,
        CrossStandard
    }
}
