using ValvaRia.API.Shared.Enums;

namespace ValvaRia.API
{
    /// <summary>
    /// A data file and the type detected from its content.
    /// </summary>
    public struct ValvaRiaFileInfo
    {
        public string Source;

        public ValvaRiaFileTypes FileType;
    }
}
