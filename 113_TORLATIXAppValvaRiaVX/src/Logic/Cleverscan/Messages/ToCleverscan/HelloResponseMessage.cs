/*
 * Outgoing reply to HELLO that carries only the context. Both serializers send its key as HELLO.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal class HelloResponseMessage : ICleverScanMessage
    {
        public string Context { get; set; }

        public override string ToString()
        {
            return $"{nameof(HelloResponseMessage)}";
        }
    }
}
