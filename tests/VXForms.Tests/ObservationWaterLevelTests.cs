using System;
using System.Reflection;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using Xunit;
using VXApp = TORLATIX.App.ValvaRia.VX;

namespace VXForms.Tests
{
    /// <summary>The observation dialog's water level of a new observation in an S, FIN or EST catalog, taken from the observations before it.</summary>
    public class ObservationWaterLevelTests
    {
        /// <summary>An observation deleted from the inspection gives its water level to no new observation.</summary>
        [Fact]
        public void A_new_observation_takes_the_water_level_of_the_last_observation_not_deleted()
        {
            var inspection = new SECINSP();
            inspection.SECOBS.Add(new SECOBS { OBS_Distance = 1.0m, OBS_WaterLevel = 5 });
            inspection.SECOBS.Add(new SECOBS { OBS_Distance = 2.0m, OBS_WaterLevel = 10, OBS_Deleted = DateTime.Now });
            var observation = new SECOBS { OBS_Distance = 6.0m };
            inspection.SECOBS.Add(observation);

            Type type = typeof(VXApp.JointCounterDialog).Assembly.GetType("TORLATIX.App.ValvaRia.VX.ObservationEntryDialog", true);
            var dialog = FormatterServices.GetUninitializedObject(type);
            GC.SuppressFinalize(dialog);
            type.GetMethod("CopyWaterLevelFromPreviousObservations", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dialog, new object[] { observation });

            Assert.Equal(5, observation.OBS_WaterLevel);
        }
    }
}
