namespace TORLATIX.ValvaRia.Monitoring.Events
{
    /// <summary>
    /// Kinds of monitoring failure; SEND_ERROR is the only one defined.
    /// </summary>
    public enum ErrorType
    {
        SEND_ERROR,
    }
}
