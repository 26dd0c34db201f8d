/*
 * Holds one validator's outcome, optionally built from child results whose statuses roll up into
 * the parent's Result.
 */
using Valvaria.Merger.ProjectValidation;

namespace Valvaria.Merger;

public class ValidationResultData
{
    public enum ValidationResult {
        Valid,
        Warning,
        Error,
        Solved
    }

    private List<ValidationResultData>? _childValidationData;

    public ValidationResult Result { get; set; }
    public string? Message { get; set; }
    public bool CanBeSolved { get; set; }
    public object? ValidationData { get; set; }
    public Type ValidatorType { get; set; }

    public ValidationTableModel? ValidationTable { get; init; }
    public IEnumerable<ValidationTableModel>? ValidationTables { get; set; }

    public IReadOnlyList<ValidationEntity>? ValidationEntities { get; internal set; }

    /// <summary>
    /// Starts as Valid and not solvable until the validator changes it.
    /// </summary>
    public ValidationResultData(IValidator validator)
    {
        Result = ValidationResult.Valid;
        ValidatorType = validator.GetType();
        CanBeSolved = false;
    }

    public void AddValidationResult(ValidationResultData childResult)
    {
        _childValidationData ??= new List<ValidationResultData>();

        _childValidationData.Add(childResult);

        // Example: a Valid parent becomes Warning after a Warning child, becomes Error after a
        // later Error child, and stays Error after a Valid one.
        Result = GetValidationStatus(Result, childResult.Result);
    }

    /// <summary>
    /// Error outranks Warning, which outranks every other value; Solved is not kept, so a Solved
    /// parent with a Valid child becomes Valid.
    /// </summary>
    private ValidationResult GetValidationStatus(ValidationResult result1, ValidationResult result2)
    {
        if (result1 == ValidationResult.Error || result2 == ValidationResult.Error)
            return ValidationResult.Error;

        if (result1 == ValidationResult.Warning || result2 == ValidationResult.Warning)
            return ValidationResult.Warning;

        return ValidationResult.Valid;
    }

    /// <summary>
    /// Returns the children when any were added and otherwise the result itself, so callers always
    /// get at least one entry.
    /// </summary>
    public IEnumerable<ValidationResultData> GetValidationResults()
    {
        if ( _childValidationData != null )
	    {
		    foreach ( var result in _childValidationData )
		    {
			    yield return result;
		    }
	    }
	    else
	    {
		    yield return this;
	    }
    }
}
