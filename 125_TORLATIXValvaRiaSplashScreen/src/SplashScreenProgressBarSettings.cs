/// <summary>
/// Plain property bag for a progress bar's range, step, starting value and first message.
/// </summary>
public class SplashScreenProgressBarSettings
{
	public int MinValue { get; set; }
	public int MaxValue { get; set; }
	public int Step { get; set; }
	public int InitialValue { get; set; }
	public string InitialMessage { get; set; }
}
