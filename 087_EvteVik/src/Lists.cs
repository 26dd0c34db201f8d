/*
 * Holds an instance Weather list, separate from Constants.WeatherCodes.
 */
namespace EvteVik
{
public class Lists
{

    public readonly string[] Weather = {
        "A", "B"
    };
}
}
