/*
 * Declares two callback signatures, each taking a sender, a method name, and current and prior
 * ObjectState values.
 */
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Database
{
    public delegate void Database_OnError(object sender, string method, ObjectState currentState, ObjectState priorState);
    /// <summary>
    /// Same parameters as Database_OnError, plus a trailing BaseObjects argument named deleted.
    /// </summary>
    public delegate void Database_OnDeleted(object sender, string method, ObjectState currentState, ObjectState priorState, BaseObjects deleted);
}
