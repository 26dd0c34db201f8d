/*
 * Publishes the translation service to COM under a fixed interface GUID, with IUnknown-based
 * binding so clients call through the vtable in declaration order. A client first initializes it
 * with a base directory and application name. It can then list the available and supported
 * languages, select a language or load a language file, and look up translated text by section and
 * key, falling back to a default string.
 */
using System;

namespace TORLATIX.Core
{
    /// <summary>
    /// The GUID identifies this interface to COM clients, so changing it or reordering members
    /// breaks existing callers.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("B1E1184A-8635-4409-8C47-4E4865BE344A")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IclsTranslation
    {
        [System.Runtime.InteropServices.DispId(1)]
        void InitFromCOM(String baseDir, String appName);
        [System.Runtime.InteropServices.DispId(2)]
        clsTranslation.strISOLanguage[] GetAvailableLanguages();
        [System.Runtime.InteropServices.DispId(3)]
        clsTranslation.strISOLanguage[] GetSupportedLanguages();
        [System.Runtime.InteropServices.DispId(4)]
        bool SetCurrentLanguage(clsTranslation.enmLanguages newLanguage);
        [System.Runtime.InteropServices.DispId(5)]
        clsTranslation.enmLanguages GetCurrentLanguage();
        [System.Runtime.InteropServices.DispId(6)]
        String GetISOLanguage(clsTranslation.enmLanguages language);
        [System.Runtime.InteropServices.DispId(7)]
        String GetISOBaseLanguage(clsTranslation.enmLanguages language);
        [System.Runtime.InteropServices.DispId(8)]
        bool OpenLanguageFile(String fileName, clsTranslation.enmLanguages language);
        [System.Runtime.InteropServices.DispId(9)]
        String Translate(String section, String key, String defaultTranslation);
        /// <summary>
        /// Overload of Translate that also takes a variable number of extra arguments, with DispId
        /// 10 to keep it apart from the first.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        String Translate(String section, String key, String defaultTranslation, params Object[] args);
    }
}
