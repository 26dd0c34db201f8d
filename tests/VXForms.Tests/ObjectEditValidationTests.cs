/*
 * Checks that the pre-save check, built for an MACP-6 template, rejects a frame part with no
 * NOP_HoleDia and accepts it once the value is set. The static constructor builds one environment
 * and config for the class. The instance constructor puts them back into the application-wide
 * statics before each test, because other test classes replace those statics. The check's type is
 * looked up by name and constructed through reflection from a template, the grid columns and a row
 * model over the frame.
 */
using System;
using System.IO;
using System.Reflection;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using Xunit;

namespace VXForms.Tests
{
    /// <summary>The object windows' check before a save (ObjectEditValidation) under an MACP template.</summary>
    public class ObjectEditValidationTests
    {
        static readonly TORLATIXCommon.Environment Env = new TORLATIXCommon.Environment();
        static readonly ProgramConfig Config;

        static ObjectEditValidationTests()
        {
            // A new folder name for each run, so runs never share data; the "N" format gives the
            // GUID as 32 hex digits without hyphens.
            Env.SetDataRoot(Path.Combine(Path.GetTempPath(), "vxvalidation-" + Guid.NewGuid().ToString("N")));
            Env.SetConfigPath(Path.Combine("ValvaRiaVX", "Config"));
            Config = new ProgramConfig(null, "Program.config");
        }

        public ObjectEditValidationTests()
        {
            // xUnit makes a new instance for every test, so this assignment runs before each one.
            TORLATIXCommon.Application.Environment = Env;
            TORLATIXCommon.Application.Configuration = Config;
        }

        /// <summary>
        /// Each column's caption is the same as its bound name.
        /// </summary>
        static GridColumnInfo Column(string bound) => new GridColumnInfo { BoundColumn = bound, Caption = bound };

        /// <summary>A frame part whose frame is sound and measured but has no clear open diameter does not pass.</summary>
        [Fact]
        public void A_frame_part_without_its_clear_open_diameter_does_not_pass()
        {
            var frame = new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Type = "FRA",
                NOP_Height = 5m,
                NOP_Material2 = "CI",
                NOP_Entry = 3m,
                NOP_DepthTo = 2m,
                NOP_Sealing = "N",
                V_NOP_FrameConditionSound = true,
                V_NOP_SealConditionSound = true,
            };
            // NOP_HoleDia is listed, so the check sees that column even while its value is null.
            var columns = new[] { "NOP_Type", "NOP_Height", "NOP_Material2", "NOP_Entry", "NOP_DepthTo", "NOP_HoleDia", "NOP_Sealing", "V_NOP_FrameConditionSound", "V_NOP_SealConditionSound" };
            // the program keeps the check to itself; it is made as the node part list makes it
            var type = typeof(NodePartRowModel).Assembly.GetType("TORLATIX.App.ValvaRia.VX.UI.ProjectView.Validation.ObjectEditValidation", true);
            // NonPublic in the flags lets CreateInstance use a constructor that is not public.
            var validation = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { new WCTemplate { Name = "MACP-6" }, Array.ConvertAll(columns, Column), new NodePartRowModel(frame, null) }, null);
            // A local function, so each call runs the check again on the frame as it stands at
            // that moment.
            bool Validate() => (bool)type.GetMethod("Validate").Invoke(validation, null);

            Assert.False(Validate());

            // The same frame object the row model was given; the test expects the next check to
            // see this value.
            frame.NOP_HoleDia = 60m;
            Assert.True(Validate());
        }
    }
}
