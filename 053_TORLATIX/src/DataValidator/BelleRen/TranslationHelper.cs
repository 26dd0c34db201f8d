/*
 * Localizes rule XML in place: ApplyTranslation picks a handler by element name, and each handler
 * looks for a translate element with the full language-and-country code, falling back to the bare
 * language. It then copies that element's texts onto the rule markup. Elements named rules or
 * rule, or starting with translation_, are changed; any other element is left untouched.
 */
using System;
using System.Xml;
using System.Linq;

namespace DataValidator.BelleRen
{
    internal class TranslationHelper
    {
        internal static void ApplyTranslation(XmlElement ele, string languageAndCountry, string language)
        {
            if (ele.Name == "rules")
            {
                TranslateScopeText(ele, languageAndCountry, language);
            }
            else
            if (ele.Name == "rule")
            {
                TranslateRuleText(ele, languageAndCountry, language);
            }
            else
            if (ele.Name.StartsWith("translation_"))
            {
                TranslateGeneralRuleText(ele, languageAndCountry, language);
            }
        }

        private static void TranslateScopeText(XmlElement eleScopeRoot, string languageAndCountry, string language)
        {
            // The more specific code wins; the bare language is tried only when no translate child
            // under translation matches the full code.
            XmlElement eleTranslate = eleScopeRoot.SelectSingleNode($"./translation/translate[@language='{languageAndCountry}']") as XmlElement;
            if (eleTranslate == null)
            {
                eleTranslate = eleScopeRoot.SelectSingleNode($"./translation/translate[@language='{language}']") as XmlElement;
            }
            if (eleTranslate != null)
            {
                // GetAttribute yields an empty string when the translate element has no infoexpr,
                // so the attribute is cleared rather than kept.
                eleScopeRoot.SetAttribute("infoexpr", eleTranslate.GetAttribute("infoexpr"));
            }
        }

        private static void TranslateRuleText(XmlElement eleRuleRoot, string languageAndCountry, string language)
        {
            XmlElement eleTranslate = eleRuleRoot.SelectSingleNode($"./translation/translate[@language='{languageAndCountry}']") as XmlElement;
            if (eleTranslate == null)
            {
                eleTranslate = eleRuleRoot.SelectSingleNode($"./translation/translate[@language='{language}']") as XmlElement;
            }
            if (eleTranslate != null)
            {
                eleRuleRoot.SetAttribute("description", eleTranslate.GetAttribute("description"));
                // GetElementsByTagName searches all descendants, so the first fail element at any
                // depth is used; with none, the indexer gives null and only the description
                // changes.
                XmlElement element = eleRuleRoot.GetElementsByTagName("fail")?[0] as XmlElement;
                if (element is not null)
                    element.InnerText = eleTranslate.GetAttribute("failtext");
            }
        }

        private static void TranslateGeneralRuleText(XmlElement eleRuleRoot, string languageAndCountry, string language)
        {
            // The text after the first underscore names the target, e.g. translation_limits gives
            // limits; that element is looked up only among direct children of the document root.
            string name = eleRuleRoot.Name.Substring(eleRuleRoot.Name.IndexOf('_') + 1);
            XmlElement element = eleRuleRoot.OwnerDocument.DocumentElement.SelectSingleNode($"./{name}") as XmlElement;
            if (element == null)
            {
                return;
            }
            XmlElement eleTranslate = eleRuleRoot.SelectSingleNode($"./translate[@language='{languageAndCountry}']") as XmlElement;
            if (eleTranslate == null)
            {
                eleTranslate = eleRuleRoot.SelectSingleNode($"./translate[@language='{language}']") as XmlElement;
            }
            if (eleTranslate != null)
            {
                // Only attributes the target already has are overwritten; extra attributes on the
                // translate element are ignored.
                foreach (XmlAttribute item in eleTranslate.Attributes.Cast<XmlAttribute>())
                {
                    if (element.HasAttribute(item.Name))
                    {
                        element.SetAttribute(item.Name, item.InnerText);
                    }
                }
            }
        }
    }
}
