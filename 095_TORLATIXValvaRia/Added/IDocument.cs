namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// A document window of the program (a template, catalog or other editor); the one in front is
    /// ValvaRiaCommon.Application.CurrentDocument.
    /// </summary>
    public interface IDocument
    {
    }
}
