/*
 * Handler type that receives a message together with a CancellationTokenSource it can cancel.
 */
using System.Threading;


namespace TORLATIX.App.ValvaRia.VX.LOGIC.Integration
{
    public delegate void ExternalApplictaionMessageEventHandler(string message, CancellationTokenSource cancellationTokenSource);
}
