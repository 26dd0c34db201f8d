/*
 * Declares a service that rates how a principal catalog template relates to a secondary one. It
 * also declares a provider interface that creates that service.
 */
using TORLATIX.ValvaRia.Template.CrossStandards.Model;

namespace TORLATIX.ValvaRia.Template.CrossStandards.Service
{
    public interface ICrossStandardsService
    {
        CatalogTemplateRelation GetCrossStandardRelation(CatalogTemplateInfo principalItem, CatalogTemplateInfo secondaryItem);
    }
}

namespace TORLATIX.ValvaRia.Template.CrossStandards
{
    public interface ICrossStandardsServiceProvider
    {
        Service.ICrossStandardsService CreateCrossStandardsService();
    }
}
