using ValvaRia.API.Shared;

namespace ValvaRia.API.Validations
{
    /// <summary>
    /// One validation step of an <see cref="APIValidation{T}"/> sequence.
    /// </summary>
    public interface IAPIValidationMethod
    {
        APICallResult<ValidationMethodResult> Execute(APIValidationContext validationContext);
    }
}
