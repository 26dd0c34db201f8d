/*
 * Sets translated text on Infragistics explorer bar groups and tabs and tags them with
 * accessibility names built from the translation's source class, topic and method. The translation
 * parameters are pulled from the lambda expression passed in. The With... methods return the same
 * object, so calls can be chained.
 */
using Infragistics.Win.UltraWinExplorerBar;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using ValvaRia.UIExtensions;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    internal static class InfragisticsExtensions
    {
        public static void SetTextRanorex(this SharedProps control, string translatedText, string className, string methodName, TranslationTopic translationTopic)
        {
            control.AccessibleDescription = translatedText;
            // The name has the form Class.Topic.Method. For example, class OptionsForm, topic
            // Dialogs and method Title give "OptionsForm.Dialogs.Title". The description carries
            // the translated text itself.
            control.AccessibleName = string.Format("{0}.{1}.{2}", className, translationTopic, methodName);
        }

        public static UltraExplorerBarGroup WithTextRanorex(
            this UltraExplorerBarGroup group,
            Expression<Func<string>> getText)
        {
            string text,
                className,
                methodName;
            TranslationTopic translationTopic;
            getText.GetTranslationParameters(out text, out className, out methodName, out translationTopic);
            group.Text = text;

            // When the expression yields no source class, only the text is set and no
            // accessibility tags are written.
            if (className != null)
            {
                group.AccessibilityObject?.SetRanorexInfo(text, className, methodName, translationTopic);

                group.UIElement?.SetTextRanorex(text, className, methodName, translationTopic);
            }

            return group;
        }

        public static UltraTab WithTextRanorex(
            this UltraTab tab,
            Expression<Func<string>> getText)
        {
            string text,
                className,
                methodName;
            TranslationTopic translationTopic;
            getText.GetTranslationParameters(out text, out className, out methodName, out translationTopic);

            // A tab is tagged whatever className the expression yields, and the tag is written
            // before the text is assigned.
            tab.AccessibilityObject?.SetRanorexInfo(text, className, methodName, translationTopic);

            tab.Text = text;

            return tab;
        }
    }
}
