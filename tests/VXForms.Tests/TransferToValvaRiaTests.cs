/*
 * Starts a transfer in TransferToValvaRiaForm, with settings kept in a new temporary folder, then
 * closes the window. A timer answers the confirmation with Cancel. The test expects that
 * CancelingTransfer is never raised and that the form stays visible. TransferCompleted then ends
 * the transfer before the form is disposed and the settings folder is deleted.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Settings;
using TORLATIX.ValvaRia.SDK.GIS.UI.TansferTo;
using Xunit;

namespace VXForms.Tests
{
    /// <summary>The GIS UI's transfer to ValvaRia (064): closing its window while a transfer runs asks first.</summary>
    public class TransferToValvaRiaTests
    {
        [Fact]
        public void ClosingDuringATransferAndAnsweringCancelKeepsTheTransfer()
        {
            // The same path is kept so the folder can be deleted at the end.
            string settings = SettingsProvider.Instance.SettingsPath = Path.Combine(Path.GetTempPath(), "TransferToValvaRiaTests" + Guid.NewGuid());
            int cancelled = 0;
            using (var timer = new Timer { Interval = 100 })
            using (var form = new TransferToValvaRiaForm())
            {
                form.PrapareControl(new TransferToValvaRiaFormCustomization());
                form.TransferPressed += (s, e) => { };
                form.CancelingTransfer += (s, e) => cancelled++;
                form.Show();
                Application.DoEvents();
                ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();

                // The confirmation is answered with Cancel: the transfer goes on. Forms that earlier tests left open are not it.
                var before = Application.OpenForms.Cast<Form>().ToList();
                // A WinForms timer ticks on the UI thread, so it fires only while messages are
                // pumped, such as inside the confirmation shown during Close.
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
                    box?.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Cancel")?.PerformClick();
                };
                timer.Start();
                form.Close();
                timer.Stop();
                Assert.Equal(0, cancelled);
                Assert.True(form.Visible);

                form.TransferCompleted();
            }
            // Runs after the using block, once the form is disposed.
            Directory.Delete(settings, true);
        }
    }
}
