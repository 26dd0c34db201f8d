/*
 * Turns a node observation into a 3D text label. RenderObservation first makes sure the
 * observation carries a GisObjectEntites holder and skips observations with no shape points.
 * Render3dLabel then builds a LeaderAndText at the first shape point, shifted by the global render
 * translation. It stores the label on the holder and adds it to
 * ChangedEntities.NodeObservationCodes. Exceptions are logged with the observation id instead of
 * being thrown.
 */
using System.Linq;
using devDept.Eyeshot.Labels;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure
{
    /// <summary>
    /// Describes a class to handle rendering a observation object.
    /// </summary>
    internal class NodeObservationRenderer
    {
        /// <summary>
        /// Does the actual rendering.
        /// </summary>
        internal static void RenderObservation(NodeObservation observation, ChangedEntities changes, bool selected)
        {
            try
            {
                if (observation.ExternalItem == null)
                {
                    observation.ExternalItem = new GisObjectEntites();
                }

                // The holder is created before this check, so even a shapeless observation ends up
                // with an empty GisObjectEntites.
                if (observation.Shape == null || observation.Shape.Points.Count() == 0) return;

                Render3dLabel(observation, changes);

            }
            catch (System.Exception ex)
            {
                Logger.Get<NodeObservationRenderer>(VXComponent.Visualization).Exception(ex, $"Id={observation.Id}");
            }
        }

        /// <summary>
        /// Renders a 3d label on the observation.
        /// </summary>
        private static void Render3dLabel(NodeObservation observation, ChangedEntities changes)
        {
            LeaderAndText label = new LeaderAndText(
                observation.Shape.Points.First().ToPoint() + RenderSettings.Instance.Translation,
                observation.Key,
                RenderSettings.Instance.LabelFont,
                System.Drawing.Color.Black,
                RenderSettings.Instance.LabelLeaderOffset);


            (observation.ExternalItem as GisObjectEntites).Label3D = label;
            changes.NodeObservationCodes.Add(label);
        }
    }
}
