using System;
using System.Collections.Generic;
using System.ComponentModel;
using Moq;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.ViewModel;
using Xunit;

namespace Graph3D.Tests
{
    public class Measurement3DWizardTests
    {
        // A start that fails (here: the insertion node not chosen yet) must not leave the wizard
        // "in progress", or the Start button stays disabled for every later measurement.
        [Fact]
        public void FailedStart_LeavesStartAvailable()
        {
            var wizard = new Mock<IMeasurementWizardViewModel>();
            wizard.SetupProperty(w => w.IsMeasurementInProgress);
            wizard.SetupGet(w => w.Section).Returns(new Section { PK = Guid.NewGuid(), Key = "H1" });
            wizard.SetupGet(w => w.Inspection).Returns(new SectionInspection { PK = Guid.NewGuid() });
            wizard.SetupGet(w => w.UpstreamNode).Returns(new Node { PK = Guid.NewGuid(), Key = "S1" });
            wizard.SetupGet(w => w.DownstreamNode).Returns(new Node { PK = Guid.NewGuid(), Key = "S2" });
            wizard.SetupGet(w => w.InsertionModel).Returns(new InsertionModel { IsForward = true });
            var start = new StartMeasurementCommand(wizard.Object, null, null, null, null, null, null, new OffsetAndCameraPreset());

            Assert.Throws<InvalidOperationException>(() => start.Execute(null));

            Assert.True(start.CanExecute(null));
        }

        // Entering the direction clock for a backward run takes the tilt from the sensor; the
        // bound Z angle box learns of it only through a ZAngle change.
        [Fact]
        public void BackwardDirectionClock_NotifiesTheSensorTilt()
        {
            var wizard = new Mock<IMeasurementWizardViewModel>();
            wizard.SetupGet(w => w.CurrentStep).Returns(MeasurementWizardViewModel.WizardStep.DirectionClock);
            wizard.SetupGet(w => w.IsForward).Returns(false);
            var sensor = new Mock<IGeoSensorWrapper>();
            double angle = 90, tilt = -2.5;
            sensor.Setup(s => s.GetSensorOrientation(out angle, out tilt));
            var clock = new DirectionClockViewModel(sensor.Object, Mock.Of<IVxMessageHandler>(), wizard.Object, new Direction(), Mock.Of<IGisDataProvider>());
            var changed = new List<string>();
            clock.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            wizard.Raise(w => w.PropertyChanged += null, new PropertyChangedEventArgs(nameof(IMeasurementWizardViewModel.CurrentStep)));

            Assert.Equal(-2.5, clock.ZAngle);
            Assert.Contains(nameof(DirectionClockViewModel.ZAngle), changed);
        }
    }
}
