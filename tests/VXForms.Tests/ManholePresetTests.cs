using System;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace VXForms.Tests
{
    /// <summary>The node wizard's presets (ManholePreset), saved to and read from the presets file in the program's config folder.</summary>
    public class ManholePresetTests
    {
        /// <summary>A preset whose street holds an ampersand is saved, and read back as it was entered.</summary>
        [Fact]
        public void A_preset_with_an_ampersand_in_its_street_is_saved_and_read_back()
        {
            var previous = TORLATIXCommon.Application.Environment;
            string configResourcePath = BaseConfig.ConfigResourcePath;
            var env = new TORLATIXCommon.Environment();
            env.SetDataRoot(Path.Combine(Path.GetTempPath(), "vxpresets-" + Guid.NewGuid().ToString("N")));
            env.SetConfigPath(Path.Combine("ValvaRiaVX", "Config"));
            TORLATIXCommon.Application.Environment = env;
            try
            {
                ManholePreset.WriteToPresetsFile(new[] { new ManholePreset { Name = "Two inlets", Street = "Mill & Main" } });

                Assert.Equal(new[] { "Two inlets|Mill & Main" }, ManholePreset.ReadFromPresetsFile().Select(p => p.Name + "|" + p.Street));
            }
            finally
            {
                TORLATIXCommon.Application.Environment = previous;
                BaseConfig.ConfigResourcePath = configResourcePath;
            }
        }
    }
}
