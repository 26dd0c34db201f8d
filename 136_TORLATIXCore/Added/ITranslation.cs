/*
 * Three lookups of translated texts, each keyed by class name and element, with a default text and
 * format arguments, one for each kind of text.
 */
namespace ValvaRia.Interfaces
{
    /// <summary>Translation of UI texts (implemented by TORLATIX.Core.TranslationNonStatic).</summary>
    public partial interface ITranslation
    {
        string Txt(string className, string element, string defaultText, params object[] args);
        string Msg(string className, string element, string defaultText, params object[] args);
        string Tip(string className, string element, string defaultText, params object[] args);
    }
}
