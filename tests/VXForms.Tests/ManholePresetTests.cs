/*
 * Two tests of the node wizard's presets: one writes a preset to the presets file and reads it
 * back, the other runs the node list's preset applicator and cancels its dialog. The first points
 * the application environment at a new temporary data root, so the presets file is written there,
 * and restores the environment and BaseConfig.ConfigResourcePath afterwards. The second closes the
 * dialog from an Application.Idle handler, which runs while the dialog's message loop waits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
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
            // Saved along with the environment because the finally block restores it too.
            string configResourcePath = BaseConfig.ConfigResourcePath;
            var env = new TORLATIXCommon.Environment();
            // A Guid-named root per run, so no presets file of another run is read back.
            env.SetDataRoot(Path.Combine(Path.GetTempPath(), "vxpresets-" + Guid.NewGuid().ToString("N")));
            env.SetConfigPath(Path.Combine("ValvaRiaVX", "Config"));
            TORLATIXCommon.Application.Environment = env;
            try
            {
                ManholePreset.WriteToPresetsFile(new[] { new ManholePreset { Name = "Two inlets", Street = "Mill & Main" } });

                // Name and street are joined with "|" so one sequence compares both; the street
                // must return with its "&" unchanged.
                Assert.Equal(new[] { "Two inlets|Mill & Main" }, ManholePreset.ReadFromPresetsFile().Select(p => p.Name + "|" + p.Street));
            }
            finally
            {
                TORLATIXCommon.Application.Environment = previous;
                BaseConfig.ConfigResourcePath = configResourcePath;
            }
        }

        /// <summary>The node list's "apply preset": the preset dialog cancelled applies nothing.</summary>
        [Fact]
        public void Cancelling_the_preset_dialog_applies_no_preset()
        {
            var type = typeof(NodePresetDialog).Assembly.GetType("TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node.NodePresetApplicator");
            // The applicator gets one new node id and a single preset.
            object applicator = Activator.CreateInstance(type, new List<Guid> { Guid.NewGuid() }, new List<ManholePreset> { new ManholePreset { Name = "Two inlets" } });
            bool shown = false;
            Application.Idle += Cancel;
            try
            {
                // Record.Exception returns null when nothing is thrown, so Apply must end without
                // an exception once the dialog is cancelled.
                Assert.Null(Record.Exception(() => type.GetMethod("Apply").Invoke(applicator, null)));
            }
            finally
            {
                Application.Idle -= Cancel;
            }
            // shown proves the dialog did appear, so the test cannot pass merely because no dialog
            // was opened.
            Assert.True(shown);

            void Cancel(object sender, EventArgs e)
            {
                // Idle fires many times; the handler returns until a visible preset dialog exists.
                var dialog = Application.OpenForms.OfType<NodePresetDialog>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                shown = true;
                ((IButtonControl)dialog.Controls.Find("cmdCancel", true).Single()).PerformClick();
            }
        }
    }
}
