using System;
using System.Data;
using System.IO;
using System.Reflection;
using Xunit;
using VXApp = TORLATIX.App.ValvaRia.VX;

namespace VXForms.Tests
{
    /// <summary>The observation remarks list (EditObservationRemarksListDialog): OK writes the rows in the order of their numbers.</summary>
    public class RemarksListTests
    {
        /// <summary>A row whose number cell was emptied is saved with the others, first.</summary>
        [Fact]
        public void A_row_with_an_emptied_number_is_saved()
        {
            string file = Path.Combine(Path.GetTempPath(), "remarks-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "one" + Environment.NewLine + "two");
            using (var dialog = new VXApp.EditObservationRemarksListDialog(file))
            {
                const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                var table = (DataTable)typeof(VXApp.EditObservationRemarksListDialog).GetField("m_dataTable", flags).GetValue(dialog);
                table.Rows[1]["#"] = DBNull.Value;
                typeof(VXApp.EditObservationRemarksListDialog).GetMethod("buttonOK_Click", flags).Invoke(dialog, new object[] { null, EventArgs.Empty });
            }
            Assert.Equal("two" + Environment.NewLine + "one", File.ReadAllText(file));
        }
    }
}
