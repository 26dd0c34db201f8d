namespace ValvaRia.API.Shared
{
    /// <summary>
    /// Text item to return translated and not translated text messages.
    /// </summary>
    public struct ValvaRiaAPITextItem
    {
        /// <summary>
        /// The constant text
        /// </summary>
        public string Text;

        /// <summary>
        /// The translated text
        /// </summary>
        public string TranslatedText;

        /// <summary>
        /// Implicit convert for compatibility reasons.
        /// </summary>
        /// <param name="text"></param>
        public static implicit operator ValvaRiaAPITextItem(string text)
        {
            // Only Text is set; TranslatedText stays null after the conversion.
            return new ValvaRiaAPITextItem { Text = text };
        }

        /// <summary>
        /// Implicit convert for compatibility reasons.
        /// </summary>
        /// <param name="item"></param>
        public static implicit operator string(ValvaRiaAPITextItem item)
        {
            // The untranslated text is returned, never the translated one.
            return item.Text;
        }

        /// <summary>
        /// Convert a given string to an instance of the struct.
        /// </summary>
        /// <param name="text">The original not translated text.</param>
        public ValvaRiaAPITextItem(string text)
        {
            Text = text;
            TranslatedText = null;
        }

        /// <summary>
        /// Create an instance with the original not translated and translated text.
        /// </summary>
        /// <param name="text">The original not translated text</param>
        /// <param name="translatedText">The translated text or null if not available.</param>
        public ValvaRiaAPITextItem(string text, string translatedText)
        {
            Text = text;
            TranslatedText = translatedText;
        }
    }
}
