/*
 * Adapts the static Translation methods to IFaceVXTranslation.IVXTranslation. Each V8Translation
 * method passes its arguments unchanged to the Translation method of the same name. The static
 * constructor places one instance in IFaceV8Translation before the class is first used.
 */
namespace TORLATIX.Core
{
    public class VXToV8Translation
    {
        public class V8Translation : IFaceVXTranslation.IVXTranslation
        {
            public string Txt(string className, string element, string defaultText, params object[] args)
            {
                return Translation.Txt(className, element, defaultText, args);
            }

            public string Tip(string className, string element, string defaultText, params object[] args)
            {
                return Translation.Tip(className, element, defaultText, args);
            }

            public string Msg(string className, string element, string defaultText, params object[] args)
            {
                return Translation.Msg(className, element, defaultText, args);
            }

            public string Alt(string className, string element, string defaultText, params object[] args)
            {
                return Translation.Alt(className, element, defaultText, args);
            }
        }

        /// <summary>
        /// Runs once before IFaceV8Translation is first read, so callers never see it null unless
        /// code assigns null later.
        /// </summary>
        static VXToV8Translation()
        {
            VXToV8Translation.IFaceV8Translation = new V8Translation();
        }

        public static VXToV8Translation.V8Translation IFaceV8Translation;
    }
}
