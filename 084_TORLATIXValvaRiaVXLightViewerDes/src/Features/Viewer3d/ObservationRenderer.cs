/*
 * Gives each observation a text label at its first vertex, shifted by the shared translation; no
 * 3D shape is built. Observations without vertices are skipped, and any exception is swallowed
 * silently.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Model;
using devDept.Eyeshot.Labels;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d
{
    class ObservationRenderer
    {
        internal static void RenderObservation(Observation observation)
        {
            try
            {
                if (observation.Vertices.Count == 0)
                {
                    return;
                }

                // The label is written into ExternalItem, so one is created if it is missing; an
                // existing one is kept.
                if (observation.ExternalItem == null)
                {
                    observation.ExternalItem = new GisObjectEntites();
                }

                Render3dLabel(observation);

            }
            catch
            {
            }
        }

        private static void Render3dLabel(Observation observation)
        {
            var settings = RenderSettings.Instance;

            // Observation labels are drawn in ObservationColor, while node and section labels use
            // their own colors.
            var label = new LeaderAndText(observation.Vertices[0] + RenderSettings.Instance.Translation, observation.Text, settings.LabelFont, settings.ObservationColor, settings.LabelLeaderOffset)
            {
                FillColor = settings.LabelBackground
            };
            observation.ExternalItem.Label3D = label;
        }
    }
}
