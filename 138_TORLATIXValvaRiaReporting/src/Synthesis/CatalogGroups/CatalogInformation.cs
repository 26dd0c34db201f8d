/*
 * Builds an in-memory tree of the catalog for a standard: each code class holds its base codes,
 * and each base code holds character extensions that can nest to any depth. GetCatalogInformation
 * walks the catalog from the helper in item order, creating one node per row and filling its
 * children before adding it to the parent list. Each node takes the row's item as Name and its
 * catalog row key as Key; only character extension nodes also copy a Code.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups
{
    /// <summary>
    /// Catalog definition
    /// </summary>
    public class CatalogInformation
    {
        /// <summary>
        /// All code classes existing in supported standard
        /// </summary>
        public List<CatalogCodeClassGroup> CodeClasses { get; set; }

        #region CTOR

        public CatalogInformation()
        {
            CodeClasses = new List<CatalogCodeClassGroup>();
        }
        #endregion
    }

    /// <summary>
    /// Helper
    /// </summary>
    public class CatalogInformationService
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="catalogHelper"></param>
        public CatalogInformationService(CatalogHelper catalogHelper)
        {
            m_catalogHelper = catalogHelper;
            m_catalog = catalogHelper.Catalog;
        }

        /// <summary>
        /// Builds catalog info
        /// </summary>
        /// <returns></returns>
        public CatalogInformation GetCatalogInformation()
        {
            return GetCatalog();
        }

        private CatalogInformation GetCatalog()
        {
            // A new result is built on every call; nothing is cached between calls.
            var result = new CatalogInformation();

            // load code catalog
            foreach (CodeClass codeClass in m_catalog.CodeClasses(false, CatalogSortOrder.ByItem))
            {
                // Each code class becomes one node, and its base codes are loaded into it before
                // it is added.
                var catalogCodeClass = CreateCodeClass(codeClass);
                GetCodeBaseClasses(codeClass, catalogCodeClass);
                result.CodeClasses.Add(catalogCodeClass);
            }

            return result;
        }

        /// <summary>
        /// Process codes
        /// </summary>
        /// <param name="code"></param>
        /// <param name="group"></param>
        private void GetCodeBaseClasses(CodeClass code, CatalogCodeClassGroup group)
        {
            // Children are requested in item order, so the order of nodes in each list follows the
            // catalog item order.
            foreach (BaseCode baseCode in code.BaseCodes(false, CatalogSortOrder.ByItem))
            {
                CatalogBaseClassGroup catalogBaseClassGroup = CreateCodeBaseClassGroup(baseCode);
                GetCharExt(baseCode, catalogBaseClassGroup);

                group.CatalogBaseClasses.Add(catalogBaseClassGroup);
            }
        }

        /// <summary>
        /// Process class extension
        /// </summary>
        /// <param name="baseCode"></param>
        /// <param name="catalogBaseClassGroup"></param>
        private void GetCharExt(BaseCode baseCode, CatalogBaseClassGroup catalogBaseClassGroup)
        {
            // This overload starts the extension tree under a base code; its catalog query takes
            // an extra boolean flag that the deeper levels do not pass.
            foreach (CharExt extValvariaBaseClass in baseCode.CharExts(CatalogSortOrder.ByItem, true, m_catalog))
            {
                CatalogCharClassGroup catalogBaseClassGroupToAdd = CreateCatalogCharClassGroup(extValvariaBaseClass);
                // Because the argument is a CharExt, this call resolves to the overload below,
                // which handles every deeper level.
                GetCharExt(extValvariaBaseClass, catalogBaseClassGroupToAdd);
                catalogBaseClassGroup.CatalogCharClasses.Add(catalogBaseClassGroupToAdd);
            }
        }

        private void GetCharExt(CharExt parentExtClass, CatalogCharClassGroup catalogBaseClassGroup)
        {
            // Recursion ends at an extension with no children, so the depth of the tree matches
            // the deepest nesting in the catalog.
            foreach (CharExt extCharExt in parentExtClass.CharExts(CatalogSortOrder.ByItem, m_catalog))
            {
                CatalogCharClassGroup catalogBaseClassGroupToAdd = CreateCatalogCharClassGroup(extCharExt);
                GetCharExt(extCharExt, catalogBaseClassGroupToAdd);
                catalogBaseClassGroup.CatalogCharClasses.Add(catalogBaseClassGroupToAdd);
            }
        }

        private CatalogCodeClassGroup CreateCodeClass(CodeClass code)
        {
            // Code is not set here, so code class nodes keep a null Code, and the same holds for
            // base code nodes.
            return new CatalogCodeClassGroup
            {
                Name = code.Item,
                Key = ((CatalogRow)code).Key
            };
        }

        private CatalogBaseClassGroup CreateCodeBaseClassGroup(BaseCode valvariaBase)
        {
            return new CatalogBaseClassGroup
            {
                Key = ((CatalogRow)valvariaBase).Key,
                Name = valvariaBase.Item
            };
        }

        private CatalogCharClassGroup CreateCatalogCharClassGroup(CharExt valvariaClass)
        {
            return new CatalogCharClassGroup
            {
                Name = valvariaClass.Item,
                Code = valvariaClass.Code,
                Key = ((CatalogRow)valvariaClass).Key
            };
        }

        #region Fields
        readonly CatalogHelper m_catalogHelper;
        readonly Standards.Catalog m_catalog;
        #endregion
    }
}
