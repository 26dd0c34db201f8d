namespace msclr.interop
{
    /// <summary>
    /// The base of the buffers a marshal_context holds and disposes (NativeBuffer,
    /// UnmanagedUnicodeString).
    /// </summary>
    internal class context_node_base
    {
    }
}
