/*
 * Outcome of a recorder call: either success with an empty error text, or failure carrying the
 * error text. Success builds a new instance on each read.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;

public class RecorderResult
{
    private RecorderResult(bool isSuccess, string errorType)
    {
        IsSuccess = isSuccess;
        ErrorType = errorType;
    }

    public static RecorderResult Success => new RecorderResult(true, string.Empty);

    public static RecorderResult Failure(string errorType)
    {
        return new RecorderResult(false, errorType);
    }

    public bool IsSuccess { get; }

    public string ErrorType { get; }
}
