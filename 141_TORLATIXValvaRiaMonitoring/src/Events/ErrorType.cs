namespace TORLATIX.ValvaRia.Monitoring.Events
{
    /// <summary>
    /// Kinds of monitoring failure: a message that could not be sent, or a server that does not
    /// answer at all.
    /// </summary>
    public enum ErrorType
    {
        SEND_ERROR,
        ServiceUnavailable,
    }
}
