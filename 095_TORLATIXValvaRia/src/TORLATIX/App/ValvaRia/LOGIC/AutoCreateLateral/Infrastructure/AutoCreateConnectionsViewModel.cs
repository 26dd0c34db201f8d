/*
 * Options for automatic connection creation, together with the selected naming pattern and the
 * list of patterns offered for selection.
 */
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure
{
    public class AutoCreateConnectionsViewModel
    {
        public bool TriggerAfterLateralAutocreation { get; set; }
        
        public bool UseConnectionType { get; set; }

        public bool Length2D { get; set; }

        public bool Length3D { get; set; }

        public bool Downstream { get; set; }

        public bool Upstream { get; set; }

        public NamingPatternModel SelectedPattern { get; set; }
        /// <summary>
        /// Returns the provider's static list instance on every call, so any change to an entry is
        /// seen by every user of it.
        /// </summary>
        public static List<NamingPatternModel> AvailablePatterns => NamingPatternsProvider.AvailablePatterns;
    }
}
