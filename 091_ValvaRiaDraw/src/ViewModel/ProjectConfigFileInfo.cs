/*
 * Empty class with only a parameterless constructor; it holds no state or behaviour.
 */
using ValvaRia.Draw.ViewModel;
using ValvaRia.Draw.UserControls;
using ValvaRia.Draw.Core;

using TORLATIX.Core;
using TORLATIX.Core.IO;
using TORLATIX.Core.Models.Config;

using Ionic.Zip;

namespace ValvaRia.Draw.ViewModel
{
    class ProjectConfigFileInfo
    {
        public ProjectConfigFileInfo()
        {

        }
    }
}
