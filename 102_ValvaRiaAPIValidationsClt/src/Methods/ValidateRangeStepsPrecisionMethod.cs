/*
 * Passes the data type and the optional range, step and precision values to MeltaVo, and returns
 * true only when that call succeeds and its result reports IsValid.
 */
using ValvaRia.API.Shared.CommandLineSwitch;

namespace ValvaRia.API.Validations.Clt.Methods;

internal class ValidateRangeStepsPrecisionMethod
{
    public static bool Execute(string dataType, decimal? rangeFrom, decimal? rangeTo, decimal? steps,
        int? precision)
    {
        return MeltaVo.ValidateColumnRangeStepPrecision(
            dataType, rangeFrom, rangeTo, steps, precision).EvaluateCallResult()
            .IsSuccess(out var result) && result!.IsValid();
    }
}
