using System.Windows.Forms;

namespace ValvaRia.UIExtensions
{
	/// <summary>
	/// Names a control for test automation by the translation that gives its tooltip or its text, without
	/// changing the text the control shows.
	/// </summary>
	public static class RanorexTipExtensions
	{
		public static void SetTipRanorex<T>(this T? control, string translatedTip, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.Tip) where T : Control
		{
			control.SetKeyRanorex(translatedTip, translationClassName, translationMethodName, translationTopic);
		}

		public static void SetKeyRanorex<T>(this T? control, string translatedText, string translationClassName, string translationKey, TranslationTopic translationTopic = TranslationTopic.Txt) where T : Control
		{
			if (control is null)
			{
				return;
			}

			control.AccessibleName = $"{translationClassName}.{translationTopic}.{translationKey}";
			control.AccessibilityObject.SetRanorexInfo(translatedText, translationClassName, translationKey, translationTopic);
			control.AccessibleDescription = translatedText;
		}
	}
}
