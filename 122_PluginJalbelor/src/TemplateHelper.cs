namespace PluginJalbelor
{
    public class TemplateHelper
    {
        private const string JALBELOR_TEMPLATE_KEY = "JALBELOR";

        public static bool IsJalbelorTemplate(string templateKey)
        {
            if (string.IsNullOrEmpty(templateKey))
                return false;

            // The match is a case-insensitive substring, so a key such as "jalbelor_2" also
            // qualifies; a null or empty key never does.
            return templateKey.ToUpper().Contains(JALBELOR_TEMPLATE_KEY);
        }
    }
}
