using System.Data;
using System.Linq;

using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Logging;
using ValvaRia.API.Validations.Models;
using ValvaRia.API.Validations.TestUnits.Catalog;
using ValvaRia.API.Validations.TestUnits.Template;
using ValvaRia.API.Validations.Validators.CatalogEditorValidator;
using ValvaRia.API.Validations.Validators.TemplateEditorValidator;

namespace ValvaRia.API.Validations.Validators
{
    public class ValvaRiaTemplateEditorValidator : APIValidation<ValvaRiaTemplateEditorValidator>
    {
        /// <summary>
        /// Shared sequence for templates; methods in it keep fields from the last call, so
        /// concurrent Execute calls can interfere.
        /// </summary>
        public static ValvaRiaTemplateEditorValidator Instance = new ValvaRiaTemplateEditorValidator()
            .With(new TemplateEditorValidateColumnSettings())
            .Build()
            ;

        private ValvaRiaTemplateEditorValidator() : base() { }

        internal ValvaRiaTemplateEditorValidator(DataSet dataSet) : base() 
        {
            this.ValidationContext = new TemplateEditorValidationContext(dataSet);
        }

        /// <summary>
        /// Return the source file (from the database) to be modified
        /// </summary>
        public TemplateEditorValidationContext? ValidationContext { get; private set; }



         /// <summary>
         /// Uses this instance's context against the shared sequence; the context carries all
         /// results.
         /// </summary>
         public APICallResult<ValidationResult> Execute()
         {
             // Call the original and inner scope method that will call execute for each validation method registered
             return Instance.Execute(ValidationContext);
         }
    }
}
