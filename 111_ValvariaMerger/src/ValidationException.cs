/*
 * Exception that carries the validator type and the affected entities of a failed validation; the
 * message-only constructor leaves both properties null.
 */
namespace Valvaria.Merger;

public class ValidationException : Exception
{
	public Type ValidatorType { get; }
	public IReadOnlyList<ValidationEntity> ValidationEntities { get; }

	/// <summary>
	/// Takes the message, validator type and entities from a single result, as ValidationManager
	/// does with the first error result.
	/// </summary>
	public ValidationException( ValidationResultData validatorResult ) : base( validatorResult.Message )
	{
		ValidatorType = validatorResult.ValidatorType;
		ValidationEntities = validatorResult.ValidationEntities!;
	}

	public ValidationException( string message, IValidator validator, IReadOnlyList<ValidationEntity> validationEntities ) : base( message )
	{
		ValidatorType = validator.GetType();
		ValidationEntities = validationEntities;
	}

	public ValidationException( string message ) : base( message )
	{
	}
}
