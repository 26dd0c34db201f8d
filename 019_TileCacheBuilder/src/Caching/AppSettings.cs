using System.CodeDom.Compiler;
using System.Configuration;

namespace Caching
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.6.0.0")]
    internal sealed class AppSettings : ApplicationSettingsBase
    {
        private static AppSettings defaultInstance = (AppSettings)Synchronized(new AppSettings());

        public static AppSettings Default => defaultInstance;
    }
}
