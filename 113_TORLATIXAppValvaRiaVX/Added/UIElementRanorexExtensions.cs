using Infragistics.Win;
using ValvaRia.UIExtensions;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// The test details of an element that is drawn, not a control (a ribbon group, an explorer
    /// bar group): set on its accessible object as on a control's.
    /// </summary>
    internal static class UIElementRanorexExtensions
    {
        public static void SetTextRanorex(this UIElement element, string translatedText, string className, string methodName, TranslationTopic translationTopic)
        {
            element.AccessibilityInstance.SetRanorexInfo(translatedText, className, methodName, translationTopic);
        }
    }
}
