/*
 * Keeps an inclination plot in step with the selected GIS object. Setting SelectedObject redraws
 * at once, and the constructor subscribes to the connector's UpdateReady event, whose handler
 * redraws only when the plot is visible and the incoming package touches the selected section, or
 * the selected inspection or its parent section. A redraw passes node data for a section, node
 * keys for an inspection, and null data with zero values for anything else.
 */
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System.Linq;

namespace TORLATIX.ValvaRia.MapAnd3DSharedUI
{
    public class InclinationUpdater
    {
        private VxConnector vxConnector;
        private InclinationPlot inclinationPlot;
        private IGisObject selectedObject;

        public IGisObject SelectedObject
        {
            get => selectedObject;
            set
            {
                selectedObject = value;
                UpdateInclination();
            }
        }

        public InclinationUpdater(VxConnector vxConnector, InclinationPlot inclinationPlot)
        {
            this.vxConnector = vxConnector;
            this.inclinationPlot = inclinationPlot;
            this.vxConnector.UpdateReady += VxConnector_UpdateReady;
        }

        private void VxConnector_UpdateReady(object sender, UpdateReadyEventArgs e)
        {
            // Returns early on an empty package, no selection or a hidden plot, because
            // UpdateInclination draws nothing while the plot is hidden.
            if (e.Package.IsEmpty || selectedObject == null || !inclinationPlot.Visible)
            {
                return;
            }

            // Check if refresh relevant
            if (selectedObject is Section section && !e.Package.Sections.Any(x => x.Id == section.Id))
            {
                return;
            }

            // An inspection is refreshed when either its own record or its parent section is in
            // the package, so a package holding only the parent section still redraws it.
            if (selectedObject is SectionInspection secinsp && !e.Package.Inspections.Any(x => x.Id == secinsp.Id) && !e.Package.Sections.Any(x => x.Id == secinsp.ParentId))
            {
                return;
            }

            UpdateInclination();
        }

        public void UpdateInclination()
        {
            if (inclinationPlot.Visible)
            {
                if (SelectedObject is Section section)
                {
                    double pipeDiameter = 0;
                    Node nodeStart = vxConnector.GetNode(section.FromNodeReference);
                    Node nodeEnd = vxConnector.GetNode(section.ToNodeReference);
                    // Only lateral sections get a diameter, taken from the parent section's
                    // Size1TemplateUnit, or 0 when there is no parent.
                    if (section.IsLateralType)
                    {
                        pipeDiameter = section.ParentSection != null ? section.ParentSection.Size1TemplateUnit : 0;
                    }
                    inclinationPlot.UpdateData(section, true, nodeStart, nodeEnd, 0, 0, pipeDiameter);
                }
                else if (SelectedObject is SectionInspection inspection)
                {
                    var fromNodeName = string.Empty;
                    var toNodeName = string.Empty;
                    // If the parent is missing or not a Section, both names stay empty strings,
                    // and a missing node object gives a null name.
                    var section1 = vxConnector.GetGisObject(inspection.ParentId) as Section;
                    if (section1 != null)
                    {
                        fromNodeName = vxConnector.GetGisObject(section1.FromNodeReference)?.Key;
                        toNodeName = vxConnector.GetGisObject(section1.ToNodeReference)?.Key;
                    }
                    // An upstream inspection is drawn in order and a downstream one reversed.
                    inclinationPlot.UpdateData(inspection, !inspection.IsUpstream, fromNodeName, toNodeName, null, null, 0, 0, 0);
                }
                else
                {
                    inclinationPlot.UpdateData(null, false, null, null, null, null, 0, 0, 0);
                }
            }
        }
    }
}
