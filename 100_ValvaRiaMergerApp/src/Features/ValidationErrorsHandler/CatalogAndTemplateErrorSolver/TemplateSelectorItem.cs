/*
 * Data for one entry of the template selection list: an id and a display text for the template and
 * the catalog of each of node, lateral and section, plus a count.
 */
using System;

namespace Valvaria.Merger.App.Features.ValidationErrorsHandler.CatalogAndTemplateErrorSolver
{
    internal class TemplateSelectorItem
    {
        /// <summary>
        /// The ids below pair one to one with the text properties further down.
        /// </summary>
        public Guid NodeTemplateId { get; set; }
        public Guid NodeCatalogId { get; set; }

        public Guid LateralTemplateId { get; set; }
        public Guid LateralCatalogId { get; set; }

        public Guid SectionTemplateId { get; set; }
        public Guid SectionCatalogId { get; set; }

        public string NodeTemplateText { get; set; }
        public string NodeCatalogText { get; set; }

        public string LateralTemplateText { get; set; }
        public string LateralCatalogText { get; set; }

        public string SectionTemplateText { get; set; }
        public string SectionCatalogText { get; set; }

        public int Count { get; set; }
    }
}
