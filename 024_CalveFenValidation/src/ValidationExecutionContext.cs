using System;
using System.Collections.Generic;
using CalveFen.Validation.Interfaces;

namespace CalveFen.Validation
{
    /// <summary>
    /// Binds one validation service to one data provider so callers pass only the configuration and
    /// the shape provider.
    /// </summary>
    public class ValidationExecutionContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationExecutionContext"/> class.
        /// </summary>
        /// <param name="validationService">The validation service.</param>
        /// <param name="validationDataProvider">The validation data provider.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public ValidationExecutionContext(IValidationService validationService, IValidationDataProvider validationDataProvider)
        {
            // Both dependencies are checked once here, so later calls never test them for null.
            ValidationService = validationService ?? throw new ArgumentNullException(nameof(validationService));
            ValidationDataProvider = validationDataProvider ?? throw new ArgumentNullException(nameof(validationDataProvider));
        }

        /// <summary>
        /// Gets the validation service.
        /// </summary>
        /// <value>
        /// The validation service.
        /// </value>
        public IValidationService ValidationService { get; }

        /// <summary>
        /// Gets the validation data provider.
        /// </summary>
        /// <value>
        /// The validation data provider.
        /// </value>
        public IValidationDataProvider ValidationDataProvider { get; }

        /// <summary>
        /// Validates the specified validation configuration.
        /// </summary>
        /// <param name="validationConfig">The validation configuration.</param>
        /// <param name="shapeWktProvider">The shape WKT provider.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public IEnumerable<ValidationResult> Validate<T>(T validationConfig, IShapeWktProvider shapeWktProvider) where T : ValidationConfig
        {
            // The configuration is checked here; the shape WKT provider is passed on as given,
            // even when null.
            if (validationConfig != null)
            {
                // The result is whatever the service returns; if that is a lazy sequence, rules
                // run only when the caller enumerates it.
                return this.ExecuteValidation(validationConfig, shapeWktProvider);
            }
            else
            {
                throw new ArgumentNullException(nameof(validationConfig));
            }
        }

        /// <summary>
        /// Executes the validation.
        /// </summary>
        /// <param name="validationConfig">The validation configuration.</param>
        /// <param name="shapeWktProvider">The shape WKT provider.</param>
        private IEnumerable<ValidationResult> ExecuteValidation<T>(T validationConfig, IShapeWktProvider shapeWktProvider) where T : ValidationConfig
        {
            // The context's own data provider is always used; a caller cannot swap it per call.
            return this.ValidationService.Validate(validationConfig, this.ValidationDataProvider, shapeWktProvider);
        }
    }
}
