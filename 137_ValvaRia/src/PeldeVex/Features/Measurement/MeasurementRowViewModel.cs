using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core;
using System;
using System.ComponentModel;
using System.Drawing;

namespace PeldeVex.Features.Measurement
{
    public class MeasurementRowViewModel
    {
        private const string CLASS_NAME = "PeldeVex.Features.Measurement.MeasurementRowViewModel";
        private Measurement3D _measurement;
        /// <summary>
        /// Every property except IsSelected reads this measurement, so it must not be null.
        /// </summary>
        public MeasurementRowViewModel(Measurement3D sectionMeasurement)
        {
            _measurement = sectionMeasurement;
        }

        public string Direction
        {
            get
            {
                // IsCombined takes precedence, so a combined measurement reads Combined whatever
                // IsForward says.
                if(!_measurement.IsCombined)
                {
                    if(!_measurement.IsForward) 
                   {
                        return Translation.Txt(CLASS_NAME, "BackwardMeasurement", "Backward");
                   }
                    return Translation.Txt(CLASS_NAME, "ForwardMeasurement", "Forward");
                }
                return Translation.Txt(CLASS_NAME, "CombinedMeasurement", "Combined");
            }
        }
        public bool IsSelected { get; set; }
        public Measurement3D Measurement { get { return _measurement; } }

        [Browsable(false)]
        public Color Color
        {
            get
            {
                // Same precedence as Direction, keeping colour and label consistent: combined
                // orange, forward pink, backward blue.
                if (!_measurement.IsCombined)
                {
                    if(!_measurement.IsForward) 
                    {
                        return Color.Blue;
                    }
                    return Color.Pink;
                }
                return Color.Orange;
            }
        }

        [Browsable(false)]
        public Guid PK { get { return _measurement.PK; } }

        public string MeasurementDate 
        { 
            get 
            {
                // A null Date makes both parts null, so the result is a single space rather than
                // an exception.
                return _measurement.Date?.ToShortDateString() + " " + _measurement.Date?.ToShortTimeString();
            } 
        }

        [Browsable(false)]
        public Guid InspectionFk { get { return _measurement.InspectionFk; } }
    }
}
