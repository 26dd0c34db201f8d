using System.Data;

namespace ValvaRia.API.Validations.Validators.TemplateEditorValidator
{
    /// <summary>
    /// Context for template validation; EnableAutoUpdate is true by default and has no public
    /// setter, so recommended values are written into the rows.
    /// </summary>
    public class TemplateEditorValidationContext : APIValidationContext
    {
        public bool EnableAutoUpdate { get; private set; } = true;

        private TemplateEditorValidationContext() : base() { }

        internal TemplateEditorValidationContext(DataSet dataSet) : base()
        {
            this.TemplateDataSet = dataSet;
        }

        /// <summary>
        /// The DataSet defining complete Template Settings (including Stucture, Column-Definitions, etc)
        /// </summary>
        public DataSet TemplateDataSet { get; private set; }
    }
}
