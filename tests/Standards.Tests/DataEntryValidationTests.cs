using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using ValvaRia.Validation.DataEntry.BRAREZA;
using Xunit;

namespace Standards.Tests
{
    /// <summary>The PACP/LACP survey rules the BRAREZA data entry checks an observation against before it is saved.</summary>
    public class DataEntryValidationTests
    {
        public DataEntryValidationTests()
        {
            // the program's folder, as VX sets it at start (the translations the rules' messages go through are looked up there)
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar);
        }

        static SECOBS Obs(string code, decimal distance) => new SECOBS { OBS_OpCode = code, OBS_Distance = distance };

        static List<string> Check(List<IObservation> survey, IObservation entered)
        {
            var messages = new List<string>();
            SectionObservationValidation.ValidateSectionObservationFeetmeter(survey, entered, messages, false);
            return messages;
        }

        [Fact]
        public void ASurveyEndsAtItsSecondAccessPointOrItsAbandonAndTakesNoMoreOfEither()
        {
            var start = Obs("AMH", 0m);
            var crack = Obs("CL", 5m);
            var end = Obs("AMH", 20m);
            var survey = new List<IObservation> { start, crack, end };
            Assert.Empty(Check(survey, crack));

            // a condition beyond the ending access point
            var beyond = Obs("CL", 25m);
            survey.Add(beyond);
            Assert.Single(Check(survey, beyond));

            // a third access point, and an abandon after two access points
            var third = Obs("ACB", 10m);
            Assert.Contains(Check(new List<IObservation> { start, end, third }, third), m => m.Contains("Up to 2 Access Points"));
            var abandon = Obs("MSA", 10m);
            Assert.Contains(Check(new List<IObservation> { start, end, abandon }, abandon), m => m.Contains("more than 1 Access Points"));

            // one access point and one abandon end the survey too; a second abandon is refused
            var secondAbandon = Obs("MSA", 12m);
            var abandoned = new List<IObservation> { start, crack, abandon, secondAbandon };
            Assert.Contains(Check(abandoned, secondAbandon), m => m.Contains("already one MSA"));
            Assert.Empty(Check(new List<IObservation> { start, crack, abandon }, abandon));
        }

        [Fact]
        public void ADeletedAccessPointFartherAlongDoesNotMoveTheSurveysEnd()
        {
            var deleted = Obs("AMH", 50m);
            deleted.OBS_Deleted = System.DateTime.Now;
            var beyond = Obs("CL", 25m);
            Assert.Single(Check(new List<IObservation> { Obs("AMH", 0m), Obs("AMH", 20m), deleted, beyond }, beyond));
        }

        [Fact]
        public void AManholeObservationWithAnEmptyContinuousDefectCodeIsChecked()
        {
            var entered = new SECOBS { OBS_OpCode = "CL", OBS_CD_Code1 = "", OBS_Distance = 1m };
            Assert.True(new BrarezaNodobsValidation("MACP", "m").Validate(null, null, new List<IObservation> { entered }, entered).IsValid);
        }
    }
}
