// Stand-in for the .NET Framework's System.Speech (the Windows speech service; Mono has none): a synthesizer
// with no installed voice and no audio device (Synthesis.cs), so VX loads and speaks nothing. VX's settings
// dialog and documents panel import the recognition and audio format namespaces without using a type of
// them; these anchors only make them exist.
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
