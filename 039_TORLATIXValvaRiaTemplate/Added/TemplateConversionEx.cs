namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// Prepares the conversion of stored (table based) templates into <see cref="WCTemplate"/>s:
    /// a converted column whose data source is a system type (PROJTYPE, CTRYTYPE, ...) takes its
    /// value list from <see cref="ReverseCompatibilityHelper"/>'s system types, which are loaded here.
    /// </summary>
    public static class TemplateConversionEx
    {
        /// <summary>
        /// Loads the system types once; later calls do nothing.
        /// </summary>
        public static void InitConversionOnUpgrade()
        {
            ReverseCompatibilityHelper.LoadSystemTypes();
        }
    }

    public static partial class ReverseCompatibilityHelper
    {
        private static readonly object _systemTypesLock = new object();

        internal static void LoadSystemTypes()
        {
            lock (_systemTypesLock)
            {
                // SetSystemTypes appends, so it runs only while the list is empty.
                if (_systemTypes.Count == 0)
                {
                    SetSystemTypes();
                }
            }
        }
    }
}
