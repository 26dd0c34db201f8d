using System.Reflection;
using System.Windows.Forms;
using Xunit;
using VXApp = TORLATIX.App.ValvaRia.VX;

namespace VXForms.Tests
{
    /// <summary>The joint counter dialog of the job wizard: the count the user types.</summary>
    public class JointCounterDialogTests
    {
        /// <summary>A count typed past Int32.MaxValue ended the key handler with an OverflowException.</summary>
        [Fact]
        public void A_typed_count_too_large_for_the_counter_keeps_the_last_count()
        {
            using (var dialog = new VXApp.JointCounterDialog { JointCounter = "J3" })
            {
                dialog.Show();
                MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (char digit in "12345678901")
                    keyPress.Invoke(dialog, new object[] { new KeyPressEventArgs(digit) });
                Assert.Equal("J1234567890", dialog.Controls.Find("lblJointCounter", true)[0].Text);
            }
        }
    }
}
