/*
 * Merges two 3D measurements of one section into a new stored measurement. A pluggable strategy
 * does the merge, and by default it concatenates their lines. CanExecute requires the license
 * check for 1515 and exactly two measurements, neither already combined. The two measurements must
 * also resolve to different upstream nodes, so they must have been recorded from opposite ends of
 * the section. Execute merges the first and last measurement and records the new measurement's id
 * in LastCreatedMeasurement.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Commands
{
   internal class CombineMeasurementsCommand : ICommand
   {
      public CombineMeasurementsCommand(Section section, IEnumerable<TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D> measurements,
         IMeasurementRepository dbHandler, ILicenseProvider licenseProvider, ICombineMeasurementStrategy combineMeasurementStrategy = null)
      {
         this.measurements = measurements;
         this.section = section;
         this.dbHandler = dbHandler;
         this.combineMeasurementStrategy = combineMeasurementStrategy ?? new SimpleCombineMeasurementByConcatenationOfLines();
         this.licenseProvider = licenseProvider;
      }

      public event EventHandler CanExecuteChanged;
      /// <summary>
      /// Holds Guid.Empty until an Execute call passes CanExecute; after that it holds the id
      /// returned by the repository for the newest combined measurement.
      /// </summary>
      public Guid LastCreatedMeasurement = Guid.Empty;

      public bool CanExecute(object o)
      {
         if ((licenseProvider?.HasLicenseFor(1515) ?? false) && measurements.Count() == 2)
         {
            // check start and end nodes directions:
            var nodeFlow = new Dictionary<Guid?, Guid?>()
            {
               { section.UpstreamNodeFK, section.DownstreamNodeFK },
               { section.DownstreamNodeFK, section.UpstreamNodeFK }
            };

            // A forward measurement keeps its own start node as upstream, and a backward one takes
            // the opposite end. For example, with section ends A and B, a forward run from A and a
            // backward run from A resolve to A and B. These differ, so the pair can be combined.
            var sectionUStreamNode = ((bool)measurements.First().IsForward ? (Guid?)measurements.First().StartNodePK : nodeFlow[measurements.First().StartNodePK]);
            var firstNodeOutside = ((bool)measurements.Last().IsForward ? (Guid?)measurements.Last().StartNodePK : nodeFlow[measurements.Last().StartNodePK]);

            if (sectionUStreamNode != firstNodeOutside) // must have different nodes !!!
            {
               if (measurements.All(m => !m.IsCombined))
               {
                  return true;
               }
            }
         }
         return false;
      }

      public void Execute(object o)
      {
         if (CanExecute(o))
         {
            var combinedMeasurement = combineMeasurementStrategy.CombineMeasurements(section, measurements.First(), measurements.Last());

            // The combined measurement is stored under the section's Key, and the returned id
            // replaces any earlier value in LastCreatedMeasurement.
            LastCreatedMeasurement = dbHandler.AddMeasurementToDB(combinedMeasurement, section.Key);
         }
      }

      private readonly Section section;
      private readonly IEnumerable<TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D> measurements;
      private readonly IMeasurementRepository dbHandler;
      private readonly ICombineMeasurementStrategy combineMeasurementStrategy;
      private readonly ILicenseProvider licenseProvider;
   }
}
