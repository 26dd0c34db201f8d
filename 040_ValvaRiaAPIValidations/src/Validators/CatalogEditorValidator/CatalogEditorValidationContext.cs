/*
 * Carries the catalog data set that catalog editor validation methods check, together with whether
 * suggested corrections may be written back into it.
 */
using System.Data;

namespace ValvaRia.API.Validations.Validators.CatalogEditorValidator
{
    public class CatalogEditorValidationContext : APIValidationContext
    {
        #region Constructor
        private CatalogEditorValidationContext() { }

        internal CatalogEditorValidationContext(DataSet dataSet)
        {
            CatalogDataSet = dataSet;
        }
        #endregion

        #region Properties
        public DataSet CatalogDataSet { get; private set; }

        /// <summary>
        /// Defaults to true and can only be set inside this class, so validators write suggestions
        /// into the rows.
        /// </summary>
        public bool EnableAutoUpdate { get; private set; } = true;
        #endregion
    }
}
