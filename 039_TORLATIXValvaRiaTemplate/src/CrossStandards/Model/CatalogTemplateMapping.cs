/*
 * Pairs two selectors that pull a template id and a catalog id from a CatalogTemplateInfo, so that
 * one template/catalog pair can be cut out of the combined record.
 */
using System;
using System.Linq.Expressions;

namespace TORLATIX.ValvaRia.Template.CrossStandards.Model
{
    internal class CatalogTemplateMapping
    {
        public CatalogTemplateMapping(
            Func<CatalogTemplateInfo, Guid> templateIdSelector,
            Func<CatalogTemplateInfo, Guid> catalogIdSelector)
        {
            TemplateIdSelector = templateIdSelector;
            CatalogIdSelector = catalogIdSelector;
        }

        public Func<CatalogTemplateInfo, Guid> TemplateIdSelector { get; }

        public Func<CatalogTemplateInfo, Guid> CatalogIdSelector { get; }

        /// <summary>
        /// Builds a fresh item on every call, so callers compare results with the item's
        /// value-based Equals and not by reference.
        /// </summary>
        public CrossCatalogTemplateItem Map(CatalogTemplateInfo info)
        {
            return new CrossCatalogTemplateItem
            {
                TemplateId = TemplateIdSelector.Invoke(info),
                CatalogId = CatalogIdSelector.Invoke(info)
            };
        }
    }

}
