/*
 * Shows network data and an optional background plan in an Eyeshot viewport. The constructor
 * subscribes to selection events and builds the plan block from plan.xml. It then loads sections,
 * nodes and observations through VxLayers and adds their shapes and labels on named layers. The
 * plan reference is held back until the window has rendered and a render context exists. Selection
 * messages published through the Prism event aggregator highlight the matching node or section and
 * zoom to fit. Dispose removes the subscription and disposes the viewport.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Converters;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Model;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Plan;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using devDept.Geometry;
using Prism.Events;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot;
using devDept.Graphics;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.Event;
using Block = devDept.Eyeshot.Block;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d
{
    public partial class Viewer3dWindow : Window
    {
        private IEventAggregator eventAggregator;
        private readonly VxLayers vxLayers;
        private BlockReference planBlockRef;

        public Viewer3dWindow()
        {
            InitializeComponent();
            //fill in the user key
            eyeshot.Unlock("YOUR-EYESHOT-LICENSE-KEY");
            RegisterEvents();
            // LoadPlan must run before PrepareData: PrepareData sets a default translation only
            // while it is still zero, so a translation taken from plan.xml takes precedence.
            LoadPlan();
            vxLayers = new VxLayers();
            vxLayers.PrepareData();
            ShowVxData();
        }

        private void Viewer3dWindow_ContentRendered(object sender, EventArgs e)
        {
            // The plan is added only once a render context exists; clearing the field afterwards
            // keeps it from being added a second time.
            if (planBlockRef != null && eyeshot.renderContext != null)
            {
                eyeshot.Entities.Add(planBlockRef);
                planBlockRef = null;
            }
        }

        private void ShowVxData()
        {

            eyeshot.BeginInit();
            eyeshot.Layers.Add(VxLayerName.Section);
            eyeshot.Layers.Add(VxLayerName.Node);

            eyeshot.Layers[VxLayerName.Section].Color = RenderSettings.Instance.SectionColor;
            eyeshot.Layers[VxLayerName.Node].Color = RenderSettings.Instance.NodeColor;

            // The null-conditional chain skips a collection that was never filled, for example
            // Sections and Observations when PrepareData found no node centroid.
            if (vxLayers.Sections?.Values?.Count > 0)
            {
                foreach (var section in vxLayers.Sections.Values.Where(x => x.ExternalItem != null))
                {
                    eyeshot.Entities.Add(section.ExternalItem.Shape3D, VxLayerName.Section);
                    eyeshot.Labels.Add(section.ExternalItem.Label3D);
                }
            }

            if (vxLayers.Nodes?.Values?.Count > 0)
            {
                foreach (var node in vxLayers.Nodes.Values.Where(x => x.ExternalItem != null))
                {
                    eyeshot.Entities.Add(node.ExternalItem.Shape3D, VxLayerName.Node);
                    eyeshot.Labels.Add(node.ExternalItem.Label3D);
                }
            }

            if (vxLayers.Observations?.Values?.Count > 0)
            {
                foreach (var observation in vxLayers.Observations.Values.Where(x => x.ExternalItem != null))
                {
                    // Observations add only their labels and no shape entity.
                    eyeshot.Labels.Add(observation.ExternalItem.Label3D);
                }
            }

            eyeshot.EndInit();
        }

        private void LoadPlan()
        {
            SqliteContext dbContext = SqliteContext.Create();
            var folderPath = dbContext.GetDataPath();
            // Only the data folder comes from the database; plan.xml lives under Module/3D in it,
            // and the PlanData path is resolved against the same folder.
            var settingsFilePath = Path.Combine(folderPath, "Module", "3D", "plan.xml");
            dbContext.Dispose();

            SettingsPlan planInfo = SettingsPlan.Deserialize(settingsFilePath);

            if (planInfo == null)
            {
                return;
            }

            // A null MQTranslation throws in FromStringInvariantCulture; otherwise the stored
            // value replaces the current translation only when it differs and its text is not
            // exactly "0,0,0".
            if (new Vector3D(FromStringInvariantCulture(planInfo.MQTranslation)) != RenderSettings.Instance.Translation)
            {
                if (planInfo.MQTranslation != "0,0,0")
                    RenderSettings.Instance.Translation = new Vector3D(FromStringInvariantCulture(planInfo.MQTranslation));
            }

            //plan data

            var planTranslation = new Point3D(FromStringInvariantCulture(planInfo.PlanTranslation));
            var planScale = new Point3D(FromStringInvariantCulture(planInfo.PlanScale));
            var planRotation = new Point3D(FromStringInvariantCulture(planInfo.PlanRotation));

            // Leading slashes are trimmed because Path.Combine returns the second path alone when
            // it is rooted; "\plans\a.dwg" thus resolves inside the data folder.
            var filePath = planInfo.PlanData.TrimStart(new char[] { '\\', '/' });

            filePath = Path.Combine(folderPath, filePath);

            Entity[] entities;

            // The extension check ignores case; DXF and DWG files become an external reference
            // block, and any other file is read as a raster image, with PDFs converted to PNG
            // first.
            if (filePath.ToLowerInvariant().EndsWith(".dxf") || filePath.ToLowerInvariant().EndsWith(".dwg"))
            {
                if (!File.Exists(filePath))
                    return;

                using (FileStream dwg = new FileStream(filePath, FileMode.Open))
                {
                    ReadAutodesk r = new ReadAutodesk(dwg);
                    r.DoWork();
                    r.FillLineTypes(eyeshot);
                    planBlockRef = r.CreateXRef("w3d_Plan", Point3D.Origin, eyeshot, null, WriteAutodesk.blockExportType.ModelSpace);
                    FixPlanFonts();
                }
            }
            else
            {
                if (filePath.ToLowerInvariant().EndsWith(".pdf"))
                {
                    filePath = GetPlanImageFromPdf(filePath);
                }

                if (String.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                    return;

                using (var b = new FileStream(filePath, FileMode.Open))
                {
                    entities = PlanImage(b);
                    var blk = new Block("w3d_Plan", Point3D.Origin);
                    blk.Entities.AddRange(entities);
                    eyeshot.Blocks.Add(blk);
                    // The image block reference is offset 0.001 along Z, which places it just
                    // above the XY plane.
                    planBlockRef = new BlockReference(new Translation(0, 0, 0.001), "w3d_Plan");
                }
            }

            // Only the Z component of PlanRotation and the X and Y components of PlanScale are
            // used; the Z scale stays 1, and the product applies the rotation first, then the
            // scale, then the translation.
            Transformation move = new Translation(planTranslation.X, planTranslation.Y, planTranslation.Z)
                                * new Scaling(planScale.X, planScale.Y, 1)
                                * new Rotation(Utility.DegToRad(planRotation.Z), Vector3D.AxisZ);

            // The plan transform is multiplied on the left, so it acts after any transform the
            // reference already carries, such as the image's Z offset.
            planBlockRef.Transformation = move * planBlockRef.Transformation;
            planBlockRef.Selectable = false;
        }

        private void FixPlanFonts()
        {
            // Text styles created for the plan carry the w3d_Plan prefix. A System.Drawing Font
            // substitutes another family when the requested one is not installed, so a name
            // mismatch switches the style to Arial.
            var textStyles = eyeshot.TextStyles.Where(x => x.Name.StartsWith("w3d_Plan"));
            foreach (var ts in textStyles)
            {
                var name = String.IsNullOrWhiteSpace(ts.FontFamilyName) ? ts.FileName : ts.FontFamilyName;
                using (var fnt = new Font(name, 10))
                {
                    if (fnt.Name != name)
                    {
                        ts.FileName = null; //Reset filename, if any
                        ts.FontFamilyName = "Arial";
                    }
                }
            }
        }

        private Entity[] PlanImage(Stream stream)
        {
            Bitmap texture = new Bitmap(stream);

            Material m = new Material("plan", texture);
            eyeshot.Materials.Add(m);

            Picture pic;

            // The longer side of the picture is 100 units and the other side keeps the aspect
            // ratio, so a 2000x1000 px image becomes 100 by 50.
            if (texture.Width > texture.Height)
            {
                pic = new Picture(Plane.XY, 100, 100d * texture.Height / texture.Width, m.TextureImage, false);
            }
            else
            {
                pic = new Picture(Plane.XY, 100d * texture.Width / texture.Height, 100, m.TextureImage, false);
            }

            pic.DrawEdge = false;
            pic.Lighted = false;

            return new Entity[] { pic };
        }

        private string GetPlanImageFromPdf(string pdfPath)
        {
            // The PNG is first placed next to the PDF. If that yields an empty result, a uniquely
            // named file in the temp folder is tried, and that path or an empty string is
            // returned.
            var imagePath = System.IO.Path.ChangeExtension(pdfPath, ".png");

            var path = this.CreatePlanImage(pdfPath, imagePath);

            if (!string.IsNullOrEmpty(path))
            {
                return imagePath;
            }

            imagePath = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".png";

            return CreatePlanImage(pdfPath, imagePath);

        }

        private string CreatePlanImage(string pdfPath, string imagePath)
        {
            try
            {
                // An existing file at the image path is returned as it is, without converting the
                // PDF again.
                if (File.Exists(imagePath))
                {
                    return imagePath;
                }
                else
                {
                    return PdfToImageConverter.Convert(pdfPath, imagePath, ImageFormat.Png);
                }
            }
            catch (Exception)
            {
                // Any conversion error becomes an empty string, which LoadPlan treats as no plan.
                return string.Empty;
            }
        }

        private double[] FromStringInvariantCulture(string pointList)
        {
            // Parses "x,y,z" with '.' as the decimal mark, so "1.5,-2,0" gives [1.5, -2, 0]; a
            // null string or a non-numeric part throws.
            return pointList.Split(',').Select(s => double.Parse(s,
                System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        }

        public void Dispose()
        {
            DetachEvents();

            eyeshot.Dispose();
        }

        private void HandleSelection(ProjectItemDTO selectedItem)
        {
            // The previous selection is cleared first, so an unparsable id leaves nothing
            // selected.
            this.eyeshot.Entities.ClearSelection();

            Guid id;
            if (!Guid.TryParse(selectedItem.ContentDocumentId, out id))
            {
                return;
            }

            Entity selectedEntity = null;
            // The node tab looks up Nodes and any other tab looks up Sections, so observations are
            // never selected here.
            if (selectedItem.SelectedTab == WellKnownConst.TabType.NodeTab)
            {
                Node node;
                if (this.vxLayers.Nodes != null && this.vxLayers.Nodes.TryGetValue(id, out node))
                {
                    selectedEntity = node.ExternalItem?.Shape3D;
                }
            }
            else
            {
                Section section;
                if (this.vxLayers.Sections != null && this.vxLayers.Sections.TryGetValue(id, out section))
                {
                    selectedEntity = section.ExternalItem?.Shape3D;
                }
            }

            if (selectedEntity != null)
            {
                selectedEntity.Selected = true;
            }

            // The zoom and refresh run even when no entity matched the id.
            this.eyeshot.ZoomFit(true);

            this.eyeshot.Refresh();
        }

        void RegisterEvents()
        {
            this.eventAggregator = EventInstance.EventAggregator;
            // Passing true keeps a strong reference to this window in the aggregator, so the
            // window is released only after Dispose calls DetachEvents.
            this.eventAggregator.GetEvent<PubSubEvent<ProjectItemDTO>>().Subscribe(HandleSelection, true);

            this.ContentRendered += this.Viewer3dWindow_ContentRendered;
        }

        void DetachEvents()
        {
            this.eventAggregator.GetEvent<PubSubEvent<ProjectItemDTO>>().Unsubscribe(HandleSelection);
        }
    }
}
