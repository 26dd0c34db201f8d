using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI;
using Xunit;

namespace VXForms.Tests
{
    /// <summary>The pager under the section and node lists (PagingControl).</summary>
    public class PagingControlTests
    {
        /// <summary>A page number typed into the page box and entered opens that page.</summary>
        [Fact]
        public void A_page_number_typed_into_the_page_box_opens_that_page()
        {
            using (var form = new Form())
            {
                var paging = new PagingControl { PageCount = 5 };
                int opened = 0;
                paging.OnPageChanged = () => opened = paging.CurrentPage;
                form.Controls.Add(paging);
                form.Show();
                Control box = paging.Controls.Find("pages", true).Single();
                box.Focus();
                Application.DoEvents();

                // the keys' messages as the box gets them: 3, then Return
                foreach (var (msg, key) in new[] { (0x100, (int)Keys.D3), (0x102, (int)'3'), (0x101, (int)Keys.D3), (0x100, (int)Keys.Return) })
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { Message.Create(box.Handle, msg, (IntPtr)key, IntPtr.Zero) });

                Assert.Equal(3, opened);
            }
        }
    }
}
