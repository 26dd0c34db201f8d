using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using VXApp = TORLATIX.App.ValvaRia.VX;

namespace VXForms.Tests
{
    /// <summary>The image combo box of the observation parameters (Obs1, JSWA node types): its drop-down width.</summary>
    public class ImageComboBoxTests
    {
        /// <summary>The width was measured by casting every item to ObsParamListItem, so a font change threw an InvalidCastException.</summary>
        [Fact]
        public void A_font_change_measures_the_image_items()
        {
            var items = new List<VXApp.ImageSelectionListItem>
            {
                new VXApp.ImageSelectionListItem("", new Bitmap(48, 48)),
                new VXApp.ImageSelectionListItem("HCS30", new Bitmap(48, 48)),
            };
            using (var form = new Form())
            using (var box = new VXApp.ImageComboBox(items, "Image", "Value"))
            {
                form.Controls.Add(box);
                form.Show();
                box.Font = new Font(FontFamily.GenericSansSerif, 20f);
                Assert.Equal(2, box.Items.Count);
                Assert.Equal(box.Items.Cast<object>().Max(item => TextRenderer.MeasureText(box.GetItemText(item), box.Font).Width), box.DropDownWidth);
            }
        }
    }
}
