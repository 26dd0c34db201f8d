/*
 * Corrects a node's cover level from a 3D measurement and then writes the measured invert onto the
 * matching section end. The expected cover is derived from the measurement's highest and lowest
 * endpoint heights, the section's height at its lower end and the section's From-node depth.
 * CanExecute enables the command only when that estimate differs from the stored CoverZ by more
 * than 0.2. Execute uses NewNodeCoverLevel when the model has one, and the computed estimate
 * otherwise. The section's lower-end height comes from the GIS provider first, then from the
 * stored section shape, then from the measurement itself.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Linq;
using System.Windows.Input;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Commands
{
   public class AdjustZLevelOfEndNodeCommand : ICommand
   {
      private readonly Models.AdjustZLevelOfEndNodeModel model;
      private readonly IMeasurement3DDatabaseHandler databaseHandler;
      private readonly IGisDataProvider gisProvider;

      public AdjustZLevelOfEndNodeCommand(Models.AdjustZLevelOfEndNodeModel model, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisProvider)
      {
         this.model = model;
         databaseHandler = dbHandler;
         this.gisProvider = gisProvider;
      }

      public event EventHandler CanExecuteChanged;

      public void RaiseCanExecuteChanged()
      {
         CanExecuteChanged?.Invoke(this, new EventArgs());
      }

      public bool CanExecute(object parameter)
      {
         if (GetMeasurementZAtUpperNode() is null)
            return false;

         // Worked example: endpoint heights of 10.0 and 12.5, a lower-end section height of 98.0
         // and a FromNodeDepth of 1.2 give 12.5 - 10.0 + 98.0 + 1.2 = 101.7. A stored CoverZ of
         // 101.4 differs by 0.3, so the command is enabled. Connector nodes and nodes without
         // CoverZ always disable it.
         if (!(model.Node.CoverZ is null) & !model.Node.IsConnectorNode)
            return Math.Abs((double)(model.Node.CoverZ.Value - (GetMeasurementZAtUpperNode() - GetMeasurementZAtLowerNode() + GetSectionEndZAtTheLowerNode() + GetSectionUpperNodeDepth()))) > 0.2;

         return false;
      }

      public void Execute(object parameter)
      {
         Action<double?> setSectionInvertAction = null;

         // Execute does not call CanExecute, so a supplied NewNodeCoverLevel is written even when
         // the estimate is within 0.2 of the stored value.
         var newCoverZ = model.NewNodeCoverLevel ?? GetMeasurementZAtUpperNode() - GetMeasurementZAtLowerNode() + GetSectionEndZAtTheLowerNode() + GetSectionUpperNodeDepth();

         if (newCoverZ is not null)
         {
            // The node's Z is written before the section end is matched. A node that matches
            // neither end of the section still keeps its new cover level, and only the invert
            // write is skipped.
            databaseHandler.SetNodeZValue(model.Node.PK, newCoverZ.Value);
            _logger.Info($"Section {model.Section.Key}, {model.Section.PK}, Node {model.Node.PK} Z level adjusted to {newCoverZ}");

            if (model.Section.UpstreamNodeFK == model.Node.PK)
               setSectionInvertAction = (invert) => databaseHandler.SetSectionFromNodeInvert(model.Section.PK, invert);
            else if (model.Section.DownstreamNodeFK == model.Node.PK)
               setSectionInvertAction = (invert) => databaseHandler.SetSectionToNodeInvert(model.Section.PK, invert);
            else
            {
               _logger.Error($"Node PK '{model.Node.PK}' does not match UpstreamNodeFK '{model.Section.UpstreamNodeFK}' or DownstreamNodeFK '{model.Section.DownstreamNodeFK}' for Section PK '{model.Section.PK}'. Node invert adjustment aborted.");
               return;
            }

            // A MeasuredAltitudeToPrint of exactly 0 counts as no measurement, so the invert is
            // left as it is and an error is logged instead.
            if (setSectionInvertAction is not null && model.MeasuredAltitudeToPrint != 0)
            {
               setSectionInvertAction?.Invoke(model.MeasuredAltitudeToPrint);
               _logger.Info($"SetSectionNodeInvert: Section PK '{model.Section.PK}', Node PK '{model.Node.PK}', new invert: {model.MeasuredAltitudeToPrint:F2}.");
            }
            else if (setSectionInvertAction is not null)
            {
               _logger.Error("MeasuredAltitudeToPrint is not valid. Invert not set.");
            }
         }
      }

      /// <summary>
      /// The lower end of the section is its downstream node. The GIS provider's starting point
      /// from that node is preferred. Without that point, the first point of the stored section
      /// shape is used. Without a shape, the lower measurement height is used, or 0 if there is no
      /// measurement.
      /// </summary>
      private double GetSectionEndZAtTheLowerNode()
      {
         var pipe = databaseHandler.GetSectionShape(model.Section.PK);
         Point3D downstreamNode = default;
         if (model.Section.DownstreamNodeFK is not null)
         {
            if (gisProvider?.TryGetSectionStartingPoint(model.Section.PK, (Guid)model.Section.DownstreamNodeFK, true, 0, out downstreamNode) ?? false)
               return downstreamNode.Z;
         }

         return ((pipe?.Points?.Any() ?? false) ? pipe.Points.First().Z : GetMeasurementZAtLowerNode().GetValueOrDefault());
      }

      /// <summary>
      /// Uses the section's FromNodeDepth whichever end the node is on; when that value is missing,
      /// a virtual node counts as 0 and any other node as Calculations.DefaultNodeHeight.
      /// </summary>
      private double GetSectionUpperNodeDepth()
      {
         return (double)(model.Section.FromNodeDepth ?? (model.Node.IsVirtualNode ? 0 : Calculations.DefaultNodeHeight));
      }

      private double? GetMeasurementZAtUpperNode()
      {
         return GetMeasurementZ(false);
      }

      private double? GetMeasurementZAtLowerNode()
      {
         return GetMeasurementZ(true);
      }

      /// <summary>
      /// Points are ordered by key, and only the first and last are compared: the lower node takes
      /// the smaller of their two Z values and the upper node the larger. Intermediate points never
      /// affect the result. The result is null when there is no measurement or it has no points.
      /// </summary>
      private double? GetMeasurementZ(bool atLowerNode)
      {
         var measurementPoints = model.Measurement3D?.GetCurrentMeasurementPoints()?.OrderBy(x => x.Key).Select(x => x.Value);
         if (measurementPoints?.Any() ?? false)
         {
            return atLowerNode ? Math.Min(measurementPoints.First().Z, measurementPoints.Last().Z) : Math.Max(measurementPoints.First().Z, measurementPoints.Last().Z);
         }

         return null;
      }

      private static ILogger _logger = Logger.Get<AdjustZLevelOfEndNodeCommand>(VXComponent.GeoSensor);
   }
}
