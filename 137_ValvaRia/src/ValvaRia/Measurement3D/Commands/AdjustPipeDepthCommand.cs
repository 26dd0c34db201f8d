/*
 * Applies a measured pipe invert height to the database for the end of a section that touches the
 * chosen node. Execute first checks the same inputs as CanExecute. It then writes the section
 * end's depth and invert. If the measured height is below the node's chamber level, it also lowers
 * the node's ChamberZ and depth-to-invert. The model supplies the node, the section and
 * MeasuredAltitudeToPrint. Every write goes through the injected database handler and is logged
 * through a logger shared by all instances.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core.Logs;
using System;
using System.Windows.Input;

namespace ValvaRia.Measurement3D.Commands
{
   public class AdjustPipeDepthCommand : ICommand
   {
      private readonly Models.AdjustPipeDepthModel model;
      private readonly IMeasurement3DDatabaseHandler databaseHandler;

      public event EventHandler CanExecuteChanged;

      public AdjustPipeDepthCommand(Models.AdjustPipeDepthModel model, IMeasurement3DDatabaseHandler dbHandler)
      {
         this.model = model;
         databaseHandler = dbHandler;
      }

      public void RaiseCanExecuteChanged()
      {
         CanExecuteChanged?.Invoke(this, new EventArgs());
      }

      /// <summary>
      /// Enabled only when the model, its Node, the node's CoverZ and ChamberZ, the Section and the
      /// database handler are all present; Execute needs every one of these to compute depths and
      /// write them.
      /// </summary>
      public bool CanExecute(object parameter)
      {
         return model?.Node != null
             && model.Node.CoverZ is not null
             && model.Node.ChamberZ is not null
             && model.Section is not null
             && databaseHandler is not null;
      }

      public void Execute(object parameter)
      {
         // The command parameter is ignored; Execute re-runs its own CanExecute check, so a direct
         // call with incomplete data logs an error and writes nothing.
         if (!CanExecute(this))
         {
            _logger.Error(
                $"Pipe depth adjustment aborted: missing or invalid data. " +
                $"Node PK: '{model?.Node?.PK}', CoverZ: '{model?.Node?.CoverZ}', ChamberZ: '{model?.Node?.ChamberZ}', " +
                $"Section PK: '{model?.Section?.PK}'. All values must be non-null.");
            return;
         }

         Action<double?> setSectionDepthAction;
         Action<double?> setSectionInvertAction;
         double newDepth = 0;
         double newDepthToInvert = 0;

         // The section end is chosen by matching the node's PK: upstream selects the From-node
         // setters and downstream the To-node setters. If both foreign keys equal the node, the
         // upstream branch wins. If neither matches, nothing is written.
         if (model.Section.UpstreamNodeFK == model.Node.PK)
         {
            setSectionDepthAction = (depth) => databaseHandler.SetSectionFromNodeDepth(model.Section.PK, depth);
            setSectionInvertAction = (invert) => databaseHandler.SetSectionFromNodeInvert(model.Section.PK, invert);
         }
         else if (model.Section.DownstreamNodeFK == model.Node.PK)
         {
            setSectionDepthAction = (depth) => databaseHandler.SetSectionToNodeDepth(model.Section.PK, depth);
            setSectionInvertAction = (invert) => databaseHandler.SetSectionToNodeInvert(model.Section.PK, invert);
         }
         else
         {
            _logger.Error($"Node PK '{model.Node.PK}' does not match UpstreamNodeFK '{model.Section.UpstreamNodeFK}' or DownstreamNodeFK '{model.Section.DownstreamNodeFK}' for Section PK '{model.Section.PK}'. Pipe adjustment aborted.");
            return;
         }

         // Depth is measured down from the cover. For example, CoverZ 102.40 and a measured
         // altitude of 99.90 give a section end depth of 2.50, and the invert is set to 99.90
         // itself.
         newDepth = (double)model.Node.CoverZ - model.MeasuredAltitudeToPrint;

         setSectionDepthAction?.Invoke(newDepth);
         _logger.Info($"SetSectionNodeDepth: Section PK '{model.Section.PK}', Node PK '{model.Node.PK}', new depth: {newDepth:F2}.");

         setSectionInvertAction?.Invoke(model.MeasuredAltitudeToPrint);
         _logger.Info($"SetSectionNodeInvert: Section PK '{model.Section.PK}', Node PK '{model.Node.PK}', new invert: {model.MeasuredAltitudeToPrint:F2}.");

         // For example, a ChamberZ of 100.10 and a measured altitude of 99.90 lower the chamber to
         // 99.90 and set the node depth-to-invert to 2.50 with the numbers above; at or above
         // ChamberZ the node is left unchanged.
         if (model.MeasuredAltitudeToPrint < (double)model.Node.ChamberZ)
         {
            // If the measured altitude is below the node's chamberZ, DB needs to have node.chamber and node.depth adjusted
            databaseHandler.SetNodeChamberZ(model.Node.PK, model.MeasuredAltitudeToPrint);
            _logger.Info($"SetNodeChamberZ: Node PK '{model.Node.PK}', new ChamberZ: {model.MeasuredAltitudeToPrint:F2}.");

            newDepthToInvert = (double)model.Node.CoverZ - model.MeasuredAltitudeToPrint;

            databaseHandler.SetNodeDepthToInvert(model.Node.PK, newDepthToInvert);
            _logger.Info($"SetNodeDepthToInvert: Node PK '{model.Node.PK}', new newDepthToInvert: {newDepthToInvert:F2}.");
         }
      }

      private static ILogger _logger = Logger.Get<AdjustPipeDepthCommand>(VXComponent.GeoSensor);

      /// <summary>
      /// Replaces the static logger, so the change applies to every instance of the command.
      /// </summary>
      internal static void SetLogger(ILogger logger)
      {
         _logger = logger;
      }
   }
}
