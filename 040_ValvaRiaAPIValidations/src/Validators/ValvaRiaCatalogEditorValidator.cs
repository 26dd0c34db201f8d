using System.Data;

using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Logging;
using ValvaRia.API.Validations.Validators.CatalogEditorValidator;

namespace ValvaRia.API.Validations.Validators
{
    public class ValvaRiaCatalogEditorValidator : APIValidation<ValvaRiaCatalogEditorValidator>
    {
        /// <summary>
        /// Single shared instance holding the method sequence; every dataset validator runs through
        /// it with its own context.
        /// </summary>
        public static ValvaRiaCatalogEditorValidator Instance = new ValvaRiaCatalogEditorValidator()
            .With(new CatalogEditorValidateColumnSettings())
            .Build()
            ;

        /// <summary>
        /// Private so only the shared Instance is built without a dataset.
        /// </summary>
        private ValvaRiaCatalogEditorValidator() : base() { }

        internal ValvaRiaCatalogEditorValidator(DataSet dataSet) : base() 
        {
            this.ValidationContext = new CatalogEditorValidationContext(dataSet);
        }

        /// <summary>
        /// Return the source file (from the database) to be modified
        /// </summary>
        public CatalogEditorValidationContext? ValidationContext { get; private set; }



         /// <summary>
         /// Runs the shared sequence with this object's context; its own method list stays empty
         /// and is not used.
         /// </summary>
         public APICallResult<ValidationResult> Execute()
         {
             // Call the original and inner scope method that will call execute for each validation method registered
             return Instance.Execute(ValidationContext);
         }
    }
}
