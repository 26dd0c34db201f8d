using System;
using System.Windows.Markup;
using TORLATIX.Core;

namespace ValvaRia.WPF
{
    /// <summary>
    /// Eine Markup-Erweiterung, die einen Text in XAML übersetzt.
    /// </summary>
    public class TranslationExtension : MarkupExtension
    {
        /// <summary>
        /// Name der Klasse aus der der übersetzte Text benötigt wird
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// Schlüsselwort des Textes, der übersetzt werden soll
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Ersatz falls der Text nicht übersetzt werden kann
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Diese Methode stellt die Main-Funktion von TranslationExtensions dar. 
        /// </summary>
        /// <param name="serviceProvider">Dienstanbieter der Markup-Erweiterung (wird nicht verwendet)</param>
        /// <returns>Gibt den übersetzten Text als String Formatiert zurück</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // ProvideValue runs on every use in XAML and returns the text once; it is not a
            // binding, so a later change of language does not update the shown text. No format
            // arguments are passed.
            return _translate(ClassName, Key, DefaultValue);
        }

        /// <summary>
        /// Translation.Txt is bound through a private delegate whose signature must match it,
        /// including the trailing params array.
        /// </summary>
        private readonly TranslationMethod _translate = Translation.Txt;

        private delegate string TranslationMethod(string className, string key, string defaultValue, params object[] args);
    }
}
