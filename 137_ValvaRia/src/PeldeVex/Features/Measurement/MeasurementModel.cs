/*
 * Holds the section being measured and the rows shown for it, and assigning a section empties
 * those rows.
 */
using System.ComponentModel;
using ValvaRia.Measurement3D.Models;

namespace PeldeVex.Features.Measurement
{
    public class MeasurementModel
    {
        Section section;
        public Section Section { 
            get  
            {
                return section;
            }
            set
            {
                section = value;
                // A fresh list is created even when the same section is assigned again, so callers
                // must refill the rows after setting Section.
                Measurements = new BindingList<MeasurementRowViewModel>();
            } 
        }
        public BindingList<MeasurementRowViewModel> Measurements { get; set; } = new BindingList<MeasurementRowViewModel>();
    }

}
