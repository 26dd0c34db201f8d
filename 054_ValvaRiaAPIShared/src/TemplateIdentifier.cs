using System;

namespace ValvaRia.API.Shared
{
    /// <summary>
    /// One identifier of a template file with the catalogs assigned to it.
    /// </summary>
    public struct TemplateIdentifier
    {
        public Guid Id;

        public string IdentifierName;

        public bool IsMetric;

        public string TemplateName;

        public CatalogInfo[] AssignedCatalogs;
    }
}
