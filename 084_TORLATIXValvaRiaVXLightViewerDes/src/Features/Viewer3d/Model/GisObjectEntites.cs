/*
 * Pairs the 3D entity with the leader-and-text label drawn for one GIS object.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Model
{
    class GisObjectEntites
    {
        public Entity Shape3D { get; set; }

        public LeaderAndText Label3D { get; set; }
    }
}
