using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups
{
    /// <summary>
    /// Codes representation
    /// </summary>
    public class CatalogCodeClassGroup : CatalogClass
    {
        /// <summary>
        /// All base classes for current code
        /// </summary>
        public List<CatalogBaseClassGroup> CatalogBaseClasses { get; set; }

        /// <summary>
        /// The list is created here, so the catalog builder can add to it without a null check.
        /// </summary>
        public CatalogCodeClassGroup()
        {
            CatalogBaseClasses = new List<CatalogBaseClassGroup>();
        }
    }

    /// <summary>
    /// Base code representation for current base class
    /// </summary>
    public class CatalogBaseClassGroup : CatalogClass
    {
        /// <summary>
        /// Character elements
        /// </summary>
        public List<CatalogCharClassGroup> CatalogCharClasses { get; set; }

        /// <summary>
        /// The list starts empty, so a base code without extensions still has a usable list.
        /// </summary>
        public CatalogBaseClassGroup()
        {
            CatalogCharClasses = new List<CatalogCharClassGroup>();
        }
    }

    /// <summary>
    /// Char class element
    /// </summary>
    public class CatalogCharClassGroup : CatalogClass
    {
        /// <summary>
        /// Useful for Recursive classes
        /// </summary>
        public List<CatalogCharClassGroup> CatalogCharClasses { get; set; }

        /// <summary>
        /// Extensions can nest to any depth. Each level starts with an empty list, and the
        /// recursive catalog walk fills it.
        /// </summary>
        public CatalogCharClassGroup()
        {
            CatalogCharClasses = new List<CatalogCharClassGroup>();
        }
    }
}
