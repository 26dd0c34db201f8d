/*
 * Returns the localized downstream and upstream labels from the GridDataSource scope, passing the
 * bracketed abbreviations as default text.
 */
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.TranslationsCompatibility
{
    public class TranslationsFromGridDataSource
    {
        private const string CLASS_NAME = @"TORLATIX.ValvaRia.GridDataSource";

        public static string DownstreamLabel() => Translation.Txt(CLASS_NAME, "DownstreamLabel", @"(D/S)");

        public static string UpstreamLabel() => Translation.Txt(CLASS_NAME, "UpstreamLabel", @"(U/S)");
    }
}
