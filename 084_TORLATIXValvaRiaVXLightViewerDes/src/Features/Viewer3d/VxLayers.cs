/*
 * Loads nodes, sections and observations from the SQLite GIS service into dictionaries keyed by Id
 * and passes each item to its renderer. Nodes load first because the first node centroid fixes the
 * default scene translation.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Model;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d
{
    internal class VxLayers
    {
            public Dictionary<Guid, Section> Sections { get; private set; }
            public Dictionary<Guid, Model.Node> Nodes { get; private set; }
        public Dictionary<Guid, Model.Observation> Observations { get; private set; }

        public void PrepareData()
        {
            var db = new SqliteGisService();

            // ToDictionary throws if two nodes share an Id; the same holds for sections and
            // observations below.
            this.Nodes = db.GetNodes().ToDictionary(x => x.Id, x => x);


            var boxCenter = this.Nodes.Values
.FirstOrDefault(x => x.Centroid != null)?
.Centroid;

            // If no node has a centroid, the method stops here: nothing is rendered, and Sections
            // and Observations stay null.
            if (boxCenter == null)
            {
                return;
            }

            if (RenderSettings.Instance.Translation.Length == 0)
            {
                // The first centroid is moved to the XY origin only when no translation was set
                // yet, for example by LoadPlan; Z is left unchanged.
                RenderSettings.Instance.Translation = new devDept.Geometry.Vector3D(-boxCenter.X, -boxCenter.Y, 0);
            }

            foreach (var node in this.Nodes.Values)
            {
                NodeRenderer.RenderNode(node);
            }

            this.Sections = db.GetSections().ToDictionary(x => x.Id, x => x);

            foreach (var section in this.Sections.Values)
            {
                SectionRenderer.RenderSection(section);
            }

            this.Observations = db.GetObservations().ToDictionary(x => x.Id, x => x);

            foreach (var observation in this.Observations.Values)
            {
                ObservationRenderer.RenderObservation(observation);
            }
        }
    }
}
