using System.Reflection;

namespace TORLATIX.ValvaRia
{
    public partial class ValvaRiaLib
    {
        /// <summary>This assembly's name, file location and version, in that order (as the other libraries' AssemblyInfo; the export wizard logs them).</summary>
        public static string[] AssemblyInfo
        {
            get
            {
                AssemblyName name = Assembly.GetExecutingAssembly().GetName();
                return new[] { name.Name, Assembly.GetExecutingAssembly().Location, name.Version.ToString() };
            }
        }
    }
}
