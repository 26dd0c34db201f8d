using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.Validation;
using TORLATIX.ValvaRia.Data.EF;
using Xunit;

namespace VXForms.Tests
{
    /// <summary>The PACP/LACP rules VX checks an entered section observation against before it is saved.</summary>
    public class ObservationValidationTests
    {
        public ObservationValidationTests()
        {
            // the program's folder, as VX sets it at start (the rules' messages go through the translations there)
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar);
        }

        static SECOBS Obs(string code, decimal distance) => new SECOBS { OBS_OpCode = code, OBS_Distance = distance };

        /// <summary>An observation still without a code, or a deleted access point, in an ended survey.</summary>
        [Fact]
        public void A_survey_ends_at_its_second_access_point_whatever_uncoded_or_deleted_observations_it_holds()
        {
            var start = Obs("AMH", 0m);
            var end = Obs("AMH", 20m);
            var crack = Obs("CL", 5m);
            Assert.True(SectionObservationValidation.Validate_SECOBS_PACP6_METER(null, new List<SECOBS> { start, Obs(null, 8m), end, crack }, crack));

            var deleted = Obs("AMH", 50m);
            deleted.OBS_Deleted = DateTime.Now;
            var beyond = Obs("CL", 25m);
            string told = null;
            Application.Idle += Dismiss;
            try
            {
                Assert.False(SectionObservationValidation.Validate_SECOBS_PACP6_METER(null, new List<SECOBS> { start, end, deleted, beyond }, beyond));
            }
            finally
            {
                Application.Idle -= Dismiss;
            }
            Assert.Equal("Conditions after either MSA or ending Access Point is not allowed", told);

            void Dismiss(object sender, EventArgs e)
            {
                var box = Application.OpenForms.OfType<TORLATIX.Core.UI.MessageDialogs.VXMessageBox>().FirstOrDefault(f => f.Visible);
                if (box == null) return;
                told = box.Controls.Find("m_messageLabel", true).Single().Text;
                box.Close();
            }
        }
    }
}
