using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// Ergebnisklasse für alle Filter-Flags und die Liste der noch sichtbaren Keys.
    /// Liegt im App-Projekt.
    /// </summary>
    public class VisibleRowKeys
    {
        /// <summary>
        /// Setters are internal, so only code in this assembly can fill or change the result.
        /// </summary>
        public IEnumerable<string> Keys { get; internal set; }
        /// <summary>
        /// Nothing here ties this flag to Keys; each is set separately.
        /// </summary>
        public bool IsFilterActive { get; internal set; }
        public string ActiveTab { get; internal set; }
    }
}
