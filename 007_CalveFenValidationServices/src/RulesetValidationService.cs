using CalveFen.Validation.Interfaces;
using CalveFen.Validation.Services.RulesetValidation;
using System;

namespace CalveFen.Validation.Services
{
    public class RulesetValidationService : IValidationService
    {
        /// <summary>
        /// Executes the validation logic based on the provided ruleset.
        /// </summary>
        /// <typeparam name="T">The type of validation configuration, which must inherit from <see cref="ValidationConfig"/>.</typeparam>
        /// <param name="validationConfig">The validation configuration containing the ruleset.</param>
        /// <param name="validationDataProvider">The validation data provider.</param>
        /// <param name="shapeWktProvider">A shape WKT provider for spatial validation.</param>
        /// <returns>An <see cref="System.Collections.Generic.IEnumerable{ValidationResult}"/> containing the results of the validation process.</returns>
        public System.Collections.Generic.IEnumerable<ValidationResult> Validate<T>(T validationConfig, IValidationDataProvider validationDataProvider, IShapeWktProvider shapeWktProvider)
            where T : ValidationConfig
        {
            if (validationConfig == null)
                throw new ArgumentNullException(nameof(validationConfig), "Validation configuration cannot be null.");

            if (validationDataProvider == null)
                throw new ArgumentNullException(nameof(validationDataProvider), "Validation data provider cannot be null.");

            // Only RulesetValidationConfig is accepted, even though the generic constraint allows
            // any ValidationConfig. Other subtypes are rejected with ArgumentException rather than
            // a null reference.
            var config = validationConfig as RulesetValidationConfig;
            if (config == null)
                throw new ArgumentException("Invalid validation configuration type. Expected RulesetValidationConfig.", nameof(validationConfig));

            // The ruleset file is checked here so that a missing file raises FileNotFoundException
            // before any validation work starts.
            if (!System.IO.File.Exists(config.RulesetFilePath))
                throw new System.IO.FileNotFoundException("Ruleset file not found.", config.RulesetFilePath);

            // shapeWktProvider is passed on without a null check, unlike the other two arguments.
            return RulesetValidation.RulesetValidation.Validate(config, validationDataProvider, shapeWktProvider);
        }
    }
}
