namespace ValvaRia.API.Shared.CommandLineSwitch
{
    /// <summary>
    /// Verbose levels of the command line output; a lower value is more severe.
    /// </summary>
    public enum VerboseLevelType
    {
        Exception,
        Error,
        Warn,
        Info,
        Debug,
        Trace
    }
}
