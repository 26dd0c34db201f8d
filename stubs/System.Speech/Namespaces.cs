// Stand-in for System.Speech: VX's settings dialog and documents panel import the recognition and
// audio format namespaces without using a type of them; these anchors only make them exist.
namespace System.Speech.Recognition
{
    internal static class NamespaceAnchor
    {
    }
}

namespace System.Speech.AudioFormat
{
    internal static class NamespaceAnchor
    {
    }
}
