/*
 * Keeps the layer names shared by the VX views, a container for the Eyeshot entities drawn for one
 * GIS object, a handler that loads georeferenced raster images into an Eyeshot model, and helpers
 * that build project and settings paths. The handler reads each supported image in the map module
 * folder together with its world data. It copies the bitmap and places a Picture from that data
 * plus the global render translation. It then replaces any earlier map entities and keeps the new
 * bitmaps until they are removed. Both add and remove suspend model updates while entities change,
 * resume them afterwards and raise RenderDataChanged.
 */
using TORLATIX.App.AlnoLor.VX.Features.Program;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.App.AlnoLor.VX.Infrastructure.Messages;
using TORLATIX.App.AlnoLor.VX.Properties;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UserControls;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Features.Applications;
using TORLATIX.ValvaRia.SDK.GIS.Features.ERSData;
using TORLATIX.ValvaRia.SDK.GIS.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.SDK.GIS.UI;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using devDept.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using static TORLATIX.ValvaRia.SDK.GIS.GIS.WorldFile;

namespace TORLATIX.App.AlnoLor.VX.Features.VxIntegration
{
    /// <summary>
    /// Names of valvaria VX layers
    /// </summary>
    class VxLayerName
    {
        /// <summary>
        /// These values are compared by plain string equality against Entity.LayerName, so changing
        /// one changes which entities a lookup such as the map layer check finds.
        /// </summary>
        static public string Node = "Node";
        static public string ImportedNode = "ImportedNode";
        static public string ImportedLabelsNode = "ImportedLabelsNode";
        static public string NodeObservationCode = "NodeObservationCode";
        static public string Section = "Section";
        static public string SectionInspection = "SectionInspection";
        static public string SectionMeasurement = "SectionMeasurement";
        static public string ObservationCode = "ObservationCode";
        static public string FlowArrows = "FlowArrows";
        static public string GroundLines = "GroundLines";
        static public string DropLines = "DropLines";
        static public string ValvaRiaPosition = "ValvaRiaPosition";
        static public string Node2dLabels = "Node2dLabels";
        static public string Section2dLabels = "Section2dLabels";
        static public string Point = "Point";
        static public string PathEdit = "PathEdit";
        static public string MapPixelLayers = "MapPixelLayers";
    }
    /// <summary>
    /// one GIS object render result
    /// </summary>
    class GisObjectEntites
    {
        /// <summary>
        /// label with caption
        /// </summary>
        public LeaderAndText Label3D { get; set; }
        /// <summary>
        /// label that is rendereed to ground 
        /// </summary>
        public Entity LabelGround { get; set; }
        /// <summary>
        /// list of statis shapes 
        /// </summary>
        public List<Entity> Shapes3D { get; set; } = new List<Entity>();

        /// <summary>
        /// list of lines on ground
        /// </summary>
        public List<Entity> GroundLines { get; set; } = new List<Entity>();
        /// <summary>
        /// list of flow arrows
        /// </summary>
        public List<Entity> FlowArrows { get; set; } = new List<Entity>();
        /// <summary>
        /// line in the deepth if data id calculated
        /// </summary>
        public Entity DropLines { get; set; }
        /// <summary>
        /// return all entities
        /// </summary>
        public IEnumerable<Entity> Entites
        {
            // Builds a new list on every call, in the order shapes, ground lines, ground label,
            // flow arrows, drop line, and skips any member that is null; Label3D is not part of
            // the result.
            get
            {
                var result = new List<Entity>();
                if (Shapes3D != null)
                    result.AddRange(Shapes3D);
                if (GroundLines != null)
                    result.AddRange(GroundLines);
                if (LabelGround != null)
                    result.Add(LabelGround);
                if (FlowArrows != null)
                    result.AddRange(FlowArrows);
                if (DropLines != null)
                    result.Add(DropLines);
                return result;
            }
        }
    }
    /// <summary>
    /// Owns the bitmaps behind the map pictures it puts in the model; they are disposed only when
    /// map entities are removed through this handler.
    /// </summary>
    class MapPixelLayerHandler
    {
        devDept.Eyeshot.Model _model;
        private readonly List<Bitmap> _mapBitmaps = new List<Bitmap>();
        public event EventHandler RenderDataChanged;
        /// <summary>
        /// True when any entity in the model sits on the map layer, whoever added it.
        /// </summary>
        internal bool IsMapPictureLoaded
        {
            get
            {
                return _model.Entities.Any(x => x.LayerName == VxLayerName.MapPixelLayers);
            }
        }
        public MapPixelLayerHandler(devDept.Eyeshot.Model model)
        {
            _model = model;

        }
        public void AddMapPixelLayerData(VxLayers vxLayers)
        {
            var moduleRepositoryPath = vxLayers.GetVxMapModulePath(); //RepositoryPath
            var result = new List<Entity>();
            var bitmaps = new List<Bitmap>();
            // Extensions are matched against the lowercased path; GetFiles runs here, outside the
            // try, while the Where filter runs lazily inside the loop below.
            var files = Directory.GetFiles(moduleRepositoryPath).Where(file => WorldFile.SupportedImageFileExtensions.Any(extension => file.ToLower().EndsWith(extension)));
            try
            {
                foreach (var file in files)
                {
                    var worldData = WorldFile.ReadWorldData(file);
                    if (worldData.IsValid)
                    {
                        Bitmap bmp;
                        // The copy lets the using block release the image file; only the copy is
                        // kept and later disposed.
                        using (var source = new Bitmap(file))
                            bmp = new Bitmap(source);
                        bitmaps.Add(bmp);
                        Point3D origin = new Point3D(worldData.TopLeftX, worldData.TopLeftY);
                        // World data usually stores a negative Y scale because pixel rows run
                        // downwards, so negating it gives a positive height, e.g. 1000 rows at
                        // ScaleY -0.5 give 500 units.
                        var height = bmp.Height * -worldData.ScaleY;
                        var width = bmp.Width * worldData.ScaleX;
                        var transl = RenderSettings.Instance.Translation;
                        Picture pic = new Picture(devDept.Geometry.Plane.XY, width, height, bmp, false);
                        // World data gives the top-left corner but the picture grows upwards from
                        // its origin, so it is moved down by its height; e.g. top Y 2000 and
                        // height 500 put the bottom at 1500 before translation; z -0.1 keeps it
                        // just under the ground plane.
                        pic.Translate(origin.X + transl.X, origin.Y + transl.Y - height, -0.1 + transl.Z);
                        result.Add(pic);
                    }
                }
            }
            catch
            {
                // If any file fails, the bitmaps loaded so far are disposed and the error is
                // rethrown, leaving the model unchanged and raising no event.
                bitmaps.ForEach(b => b.Dispose());
                throw;
            }
            try
            {
                // Errors while swapping entities are logged rather than thrown, the finally still
                // resumes updates, and the event below still fires.
                RemoveMapEntities();
                _model.Entities.AddRange(result, VxLayerName.MapPixelLayers);
                _mapBitmaps.AddRange(bitmaps);
            }
            catch (Exception ex)
            {
                Logger.Get<MapPixelLayerHandler>(VXComponent.Common).Exception(ex);
            }
            finally
            {
                _model.SuspendUpdate(false);
            }
            RenderDataChanged?.Invoke(this, new EventArgs());
        }
        public void RemoveMapPixelLayerData()
        {
            try
            {
                RemoveMapEntities();
            }
            finally
            {
                _model.SuspendUpdate(false);
            }
            RenderDataChanged?.Invoke(this, new EventArgs());
        }
        private void RemoveMapEntities()
        {
            // Leaves updates suspended; each caller must resume them with SuspendUpdate(false),
            // which both public methods do in a finally.
            _model.SuspendUpdate(true);
            // ToList takes a snapshot so entities can be removed while iterating.
            foreach (var entity in _model.Entities.Where(x => x.LayerName == VxLayerName.MapPixelLayers).ToList())
            {
                _model.Entities.Remove(entity);
            }
            // Bitmaps are disposed only after their pictures have left the model.
            _mapBitmaps.ForEach(b => b.Dispose());
            _mapBitmaps.Clear();
        }
    }
    class VxPathResolver
    {
        /// <summary>
        /// These only join fixed folder names to a base path; nothing checks that the folder or
        /// file exists.
        /// </summary>
        internal static string GetProjectDocuPath(Project project)
        {
            return Path.Combine(project.Path, "Misc", "Docu");
        }
        internal static string GetProjectPlanSettingsPath(Project project)
        {
            return Path.Combine(project.Path, "Module", "3D", "plan.xml");
        }
        internal static string Get3DSettingsPath()
        {
            return Path.Combine(V9DataStructure.RootFolder, "AlnoLor", "ini", "SettingsVX.xml");
        }
    }
}
