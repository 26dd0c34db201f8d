/*
 * Declares validation of a config against data and shape providers, yielding validation results.
 */
using System.Collections.Generic;

namespace CalveFen.Validation.Interfaces;

public interface IValidationService
{
    IEnumerable<ValidationResult> Validate<T>(T validationConfig, IValidationDataProvider validationDataProvider, IShapeWktProvider shapeWktProvider) where T : ValidationConfig;
}
