using System.Windows.Forms;
using Infragistics.Win.Misc;
using TORLATIX.ValvaRia.UI;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// The memo editor of the project view's grids: OK hands back the edited text, any other close
    /// gives the text the cell had.
    /// </summary>
    public class TextEditorDialogTests
    {
        static TextEditorDialogTests()
        {
            // The program's install layout, where the dialog's texts are looked up.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ValvaRiaTests_Install", "TORLATIX");
        }

        private static string Edit(string oldText, string newText, bool accept)
        {
            using (var dialog = new TextEditorDialog("Memo", oldText, false))
            {
                dialog.Shown += (s, e) =>
                {
                    dialog.Controls.Find("TextEditor", true)[0].Text = newText;
                    if (accept)
                        ((UltraButton)dialog.Controls.Find("cmdOk", true)[0]).PerformClick();
                    else
                        dialog.Close();
                };
                dialog.ShowDialog();
                return dialog.NewText;
            }
        }

        [Fact]
        public void OkReturnsTheEditedTextAndCancelTheOldOne()
        {
            Assert.Equal("crack at 12 m", Edit("crack", "crack at 12 m", true));
            Assert.Equal("crack", Edit("crack", "crack at 12 m", false));
        }
    }
}
