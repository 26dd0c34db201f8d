/*
 * Loads a plan drawing into the viewport and keeps it placed under a translation, an X/Y scaling
 * and a Z rotation held in one PlanTransformParameters object. DXF/DWG files are read as entities
 * into an external reference; images, and PDFs first rendered to PNG, become a textured picture
 * inside a block; in both cases the reference is named with the "w3d_Plan" prefix. Assigning
 * Project reads the stored plan settings and loads the plan, while OpenPlan picks a new file.
 * TransformPlan connects a transform dialog, the object manipulator and viewport input so that
 * each parameter change re-applies the transformation, until PlanTransformTransformClose
 * disconnects them and saves on OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.ValvaRia.SplashScreen;
using Translation = TORLATIX.Core.Translation;

namespace TORLATIX.App.AlnoLor.VX.Features.Plan
{
    /// <summary>
    /// Owns one plan at a time. Most members return early when no plan reference exists, and
    /// RenderDataChanged tells listeners to redraw after loads, removals and each applied
    /// transformation.
    /// </summary>
    internal class PlanHandler
    {
        /// <summary>
        /// Context key passed to Translation.Txt for every dialog title, filter and message text
        /// shown here.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.AlnoLor.VX.Features.Plan.PlanHandler";

        #region variables

        /// <summary>
        /// True from TransformPlan until PlanTransformTransformClose; the mouse handlers,
        /// PlanEditApply and PlanEditCancel do nothing while it is false.
        /// </summary>
        private bool _transformActive;
        /// <summary>
        /// Reference added to the viewport entities; null means no plan is loaded.
        /// </summary>
        private BlockReference _planBlockRef;
        #endregion

        #region new member
        private readonly MyViewportLayout _viewportLayout;
        /// <summary>
        /// Bound to the transform dialog as its data source; while editing, its PropertyChanged
        /// event drives ApplyPlanTransform, and SavePlanSettings persists its values.
        /// </summary>
        private readonly PlanTransformParameters _planTransformParameters
            = new PlanTransformParameters();
        /// <summary>
        /// Set only while the manipulator drag handler copies the manipulator translation into the
        /// parameters, so the PropertyChanged handler does not write those values back into the
        /// matrix.
        /// </summary>
        private bool _manipulatorMouseDrag;
        private PlanTransform _dialogTransform;
        /// <summary>
        /// Compared in the Project setter so assigning the same project twice does not reload;
        /// RemovePlan clears it so the next assignment loads again.
        /// </summary>
        private string _planSettingsFilePath;
        private SettingsPlan _planSettings = new SettingsPlan();
        /// <summary>
        /// Filled only for DXF/DWG plans; when non-null, ApplyPlanTransform transforms these
        /// entities in place and does not touch the block reference's transformation.
        /// </summary>
        private List<Entity> _planEntities;
        /// <summary>
        /// Last transformation applied to the plan, used to undo it on entity plans before the next
        /// one and as the manipulator's starting transformation.
        /// </summary>
        private Transformation _appliedTransformation;
        private Project _project;
        #endregion
        #region Events

        public event EventHandler RenderDataChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gates writing and deleting the settings file only; the in-memory settings are still
        /// updated when it is false.
        /// </summary>
        internal bool CanSavePlan { get; set; }

        internal bool IsPlanLoaded => _planBlockRef != null;

        internal bool IsPlanEdit => _transformActive;
        
        public BlockReference Plan => _planBlockRef;

        /// <summary>
        /// Assigning null just stores null and leaves any loaded plan in place.
        /// </summary>
        internal Project Project {
            get => _project;
            set
            {
                _project = value;
                if (_project != null)
                {
                    string settingsPath = VxPathResolver.GetProjectPlanSettingsPath(_project);
                    // The same settings path means this project's plan is already loaded, so
                    // nothing is read again.
                    if(_planSettingsFilePath == settingsPath)
                        return;
                    _planSettingsFilePath = settingsPath;
                    // Deserialize may yield null, which skips loading; otherwise each stored
                    // string is a comma-separated point, e.g. "1.5,2,0" becomes (1.5, 2, 0).
                    LoadPlanSettings();
                    if (_planSettings != null)
                    {
                        LoadPlanData(_planSettings.PlanData,
                            new Point3D(FromStringInvariantCulture(_planSettings.PlanTranslation)),
                            new Point3D(FromStringInvariantCulture(_planSettings.PlanScale)),
                            new Point3D(FromStringInvariantCulture(_planSettings.PlanRotation)));
                    }
                }
            }
        }
        #endregion

        #region public

        internal PlanHandler(MyViewportLayout viewportLayout)
        {
            _viewportLayout = viewportLayout;
            // A change of the global working-area translation re-runs SetPlanTranslation for a
            // loaded plan.
            RenderSettings.Instance.TranslationChanged += RenderSettingsTranslationChanged;
        }

        private void RenderSettingsTranslationChanged(object sender, EventArgs e)
        {
            if (_planBlockRef != null)
                SetPlanTranslation();
        }

        /// <summary>
        /// Needs Project to be set, because the initial folder and the copy target are both the
        /// project's document folder.
        /// </summary>
        internal void OpenPlan()
        {
            // path
            string path = VxPathResolver.GetProjectDocuPath(Project);
            // dialog
            OpenFileDialog dialog = new OpenFileDialog {
                Title = Translation.Txt(CLASS_NAME, "LoadPlanDialog", "Please select plan file"),
                Filter = Translation.Txt(CLASS_NAME, "LoadPlanFileFilter", "Supported files|*.jpg;*.jpeg;*.gif;*.exif;*.tiff;*.bmp;*.png;*.dxf;*.dwg|Image files|*.jpg;*.jpeg;*.gif;*.exif;*.tiff;*.bmp;*.png|AutoCad files|*.dxf;*.dwg|All files (*.*)|*.*"),
                Multiselect = false,
                InitialDirectory = path
            };
            // Cancelling leaves the current plan and settings unchanged.
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            string planPath = dialog.FileName;
            FileInfo fileInfo = new FileInfo(dialog.FileName);
            // A file from elsewhere is copied into the document folder; File.Copy does not
            // overwrite, so if a file of that name is already there the exception is logged and
            // the original path is kept.
            if (fileInfo.DirectoryName != path)
            {
                string copyPath = Path.Combine(path, fileInfo.Name);
                try
                {
                    File.Copy(dialog.FileName, copyPath);
                    planPath = copyPath;
                }
                catch (Exception e)
                {
                    Logger.Get<PlanHandler>(VXComponent.Settings).Exception(e, "");
                }
            }
            // A fresh settings object has no PlanTranslation, so SetPlanTranslation during loading
            // seeds it from the working area and saves.
            _planSettings = new SettingsPlan();
            // Settings store the plan path relative to the project when the plan is in the
            // document folder, which LoadPlanData resolves against the project path when the file
            // is not found as given; otherwise the original path is stored.
            _planSettings.PlanData = planPath != dialog.FileName || fileInfo.DirectoryName == path
                ? Path.Combine("Misc", "Docu", Path.GetFileName(planPath))
                : planPath;
            // New plans start unmoved, unscaled (X and Y scale 1) and unrotated; the Z scale and
            // X/Y rotation values are never used.
            LoadPlanData(planPath, new Point3D(0,0,0), new Point3D(1,1,0), new Point3D(0,0,0));
        }

        /// <summary>
        /// Removes the reference and every layer, block, text style and line type whose name starts
        /// with "w3d_Plan", plus the "plan" material; deleteSettings also removes the stored
        /// settings file.
        /// </summary>
        internal void RemovePlan(bool deleteSettings)
        {
            if (_planBlockRef == null)
                return;
            _viewportLayout.Entities.Remove(_planBlockRef);
            _planEntities = null;
            _appliedTransformation = null;
            _planBlockRef = null;
            // Each query is copied with ToList before removing, since the collections cannot
            // change while being enumerated.
            foreach (var layer in _viewportLayout.Layers.Where(x=>x.Name.StartsWith("w3d_Plan")).ToList()) 
                _viewportLayout.Layers.Remove(layer);
            foreach (var blockName in _viewportLayout.Blocks.Where(x=>x.Name.StartsWith("w3d_Plan"))
                         .Select(x=>x.Name).ToList()) 
                _viewportLayout.Blocks.Remove(blockName);
            foreach (var styleName in _viewportLayout.TextStyles.Where(x=>x.Name
                         .StartsWith("w3d_Plan")).Select(x=>x.Name).ToList()) 
                _viewportLayout.TextStyles.Remove(styleName);
            foreach (var styleName in _viewportLayout.LineTypes.Where(x=>x.Name
                         .StartsWith("w3d_Plan")).Select(x=>x.Name).ToList()) 
                _viewportLayout.LineTypes.Remove(styleName);
            _viewportLayout.Materials.Remove("plan");
            if(deleteSettings) 
                DeletePlanSettings();
            // Cleared so that assigning the same project again reloads its plan.
            _planSettingsFilePath = null;
            RenderDataChanged?.Invoke(this, new EventArgs());
        }

        internal void HidePlan()
        {
            if (_planBlockRef == null)
                return;
            _planBlockRef.Visible = false;
        }

        internal void ShowPlan()
        {
            if (_planBlockRef == null)
                return;
            _planBlockRef.Visible = true;
        }
        #endregion
        #region private

        /// <summary>
        /// Resolves the path, sets the parameters, builds the reference for the file type, adds it
        /// to the viewport and applies the placement; a file that cannot be found anywhere returns
        /// silently with nothing changed.
        /// </summary>
        private void LoadPlanData(string planPath, Point3D translate, Point3D scale, Point3D rotate)
        {
            if (!File.Exists(planPath))
            {
                // Leading separators are removed so Path.Combine does not treat the stored value
                // as rooted; e.g. "\Misc\Docu\a.png" resolves to the project path plus
                // Misc\Docu\a.png.
                planPath = planPath.TrimStart('\\', '/');
                planPath = Path.GetFullPath(Path.Combine(_project.Path, planPath));
                if (!File.Exists(planPath))
                    return;
            }

            // The parameters are set before loading because SetPlanTranslation and
            // ApplyPlanTransform read them at the end.
            _planTransformParameters.TranslateX = translate.X;
            _planTransformParameters.TranslateY = translate.Y;
            _planTransformParameters.TranslateZ = translate.Z;
            _planTransformParameters.ScaleX = scale.X;
            _planTransformParameters.ScaleY = scale.Y;
            _planTransformParameters.RotateZ = rotate.Z;
            
            Entity[] entities;

            string lowerInvariant = planPath.ToLowerInvariant();
            if (lowerInvariant.EndsWith(".dxf") || lowerInvariant.EndsWith(".dwg"))
            {
                using (FileStream fs = new FileStream(planPath, FileMode.Open))
                {
                    // The loading box is shown only for the drawing import, and the finally block
                    // closes it even when reading throws; the exception still propagates.
                    LoadingBoxGateway.Show(_viewportLayout.FindForm(), "Loading dxf plan");
                    try
                    {
                    // Each read entity is kept so later placements can be applied to, and reverted
                    // from, its geometry.
                    _planEntities = new List<Entity>();
                    ReadAutodesk read = new ReadAutodesk(fs);
                    read.DoWork();
                    foreach (Entity e in read.Entities)
                    {
                        _planEntities.Add(e);
                    }
                    // Line types are added to the layout before the reference is created; the
                    // "w3d_Plan" name is the prefix RemovePlan and FixPlanFonts look for.
                    read.FillLineTypes(_viewportLayout);
                    _planBlockRef = read.CreateXRef("w3d_Plan", Point3D.Origin, _viewportLayout);
                    FixPlanFonts();
                    }
                    finally
                    {
                        LoadingBoxGateway.Close();
                    }
                }
            }
            else
            {
                // A PDF is replaced by a rendered PNG; an empty result means conversion failed and
                // nothing is loaded.
                if (lowerInvariant.EndsWith(".pdf"))
                    planPath = GetPlanImageFromPdf(planPath);
                if (string.IsNullOrEmpty(planPath) || !File.Exists(planPath))
                    return;
                // create entity for XREF
                using (FileStream fs = new FileStream(planPath, FileMode.Open))
                {
                    entities = PlanImage(fs);
                    // The picture is wrapped in a block so image and drawing plans are both
                    // handled through one block reference.
                    Block block = new Block("w3d_Plan", Point3D.Origin);
                    block.Entities.AddRange(entities);
                    _viewportLayout.Blocks.Add(block);
                    // This initial transformation is replaced by ApplyPlanTransform whenever no
                    // entity list is held.
                    _planBlockRef =
                        new BlockReference(new devDept.Geometry.Translation(0, 0, 0.001),
                            "w3d_Plan");
                }
            }

            // Not selectable, so viewport picking ignores the plan.
            _planBlockRef.Selectable = false;
            _viewportLayout.Entities.Add(_planBlockRef);
            SetPlanTranslation();
            _viewportLayout.Entities.Regen();
            RenderDataChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// For each plan text style, builds a GDI font from its family name, or its file name when
        /// the family is blank; if the created font reports a different name, the font was
        /// substituted, so the style falls back to Arial with no font file.
        /// </summary>
        private void FixPlanFonts()
        {
            foreach (TextStyle textStyle in _viewportLayout.TextStyles
                         .Where(x => x.Name.StartsWith("w3d_Plan")))
            {
                string fontFamilyName = string.IsNullOrWhiteSpace(textStyle.FontFamilyName)
                    ? textStyle.FileName
                    : textStyle.FontFamilyName;
                using (Font font = new Font(fontFamilyName, 10, FontStyle.Regular))
                {
                    if (font.Name != fontFamilyName)
                    {
                        textStyle.FileName = null;
                        textStyle.FontFamilyName = "Arial";
                    }
                }
            }
        }

        /// <summary>
        /// Stored translations of null or exactly the text "0,0,0" are seeded from the working
        /// area, but only when the plan's box minimum shifted by the working area lies within 10000
        /// of the origin. E.g. working area (100, 200, 0) and box minimum (5, 5, 0) give length
        /// about 214, so the plan moves to (100, 200, 0); a drawing already in large coordinates
        /// keeps its translation.
        /// </summary>
        private void SetPlanTranslation()
        {
            // if plan translation missing - init with working area translation and save
            bool shouldSave = _planSettings.PlanTranslation == null;
            if (_planSettings.PlanTranslation == null || _planSettings.PlanTranslation == "0,0,0")
            {
                Vector3D workingArea = RenderSettings.Instance.Translation;
                Vector3D planBoxMin = new Vector3D(_planBlockRef.BoxMin.X + workingArea.X,
                    _planBlockRef.BoxMin.Y + workingArea.Y,
                    _planBlockRef.BoxMin.Z + workingArea.Z);
                if (planBoxMin.Length < 10000)
                {
                    _planTransformParameters.TranslateX = workingArea.X;
                    _planTransformParameters.TranslateY = workingArea.Y;
                    _planTransformParameters.TranslateZ = workingArea.Z;
                    shouldSave = true;
                }
            }
            // apply to plan
            if(shouldSave)
                SavePlanSettings();
            ApplyPlanTransform();
        }

        /// <summary>
        /// Sizes the picture so its longer side is 100 units: a 2000x1000 image becomes 100 by 50,
        /// an 800x1600 image 50 by 100.
        /// </summary>
        private Entity[] PlanImage(Stream stream)
        {
            Bitmap image = new Bitmap(stream);
            // Registered under the name "plan", which RemovePlan removes again.
            Material material = new Material("plan", image);
            // define material in layout
            _viewportLayout.Materials.Add(material);

            Picture picture;
            if (image.Width > image.Height)
            {
                picture = new Picture(Plane.XY, 100.0, 100.0 * image.Height / image.Width,
                    material.TextureImage, false);
            }
            else
            {
                picture = new Picture(Plane.XY, 100.0 * image.Width / image.Height, 100.0,
                    material.TextureImage, false);
            }
            // No edge and no lighting, so the image is drawn as a flat texture.
            picture.DrawEdge = false;
            picture.Lighted = false;
            Entity[] entities = new Entity[] { picture };
            return entities;
        }

        /// <summary>
        /// The PNG beside the PDF is tried first and reused if it already exists; only if that
        /// fails is a temporary file with a new GUID name and no extension used.
        /// </summary>
        private string GetPlanImageFromPdf(string pdfPath)
        {
            // first choice: the image is saved together with the pdf file
            string destinationPath = Path.ChangeExtension(pdfPath, ".png");
            string imagePath = CreatePlanImage(pdfPath, destinationPath);
            if (!String.IsNullOrEmpty(imagePath))
                return imagePath;
            // second choice: the image is saved in user's local temporary folder,
            // a new random name is chosen every time the image is created. This way
            // locking at creation can be prevented
            destinationPath = Path.GetTempPath() + Guid.NewGuid();
            return CreatePlanImage(pdfPath, destinationPath);
        }

        /// <summary>
        /// Returns an existing destination without converting, otherwise whatever the converter
        /// returns; any exception is logged and turns into an empty string.
        /// </summary>
        private string CreatePlanImage(string pdfPath, string destinationPath)
        {
            try
            {
                if(File.Exists(destinationPath))
                    return destinationPath;
                return PdfToImageConverter.Convert(pdfPath, destinationPath,
                    ImageFormat.Png);
            }
            catch (Exception e)
            {
                Logger.Get<PlanHandler>(VXComponent.Settings).Exception(e, "");
            }
            return String.Empty;
        }

        /// <summary>
        /// Move the plan by mouse.
        /// </summary>
        public void TransformPlan(PlanTransform dialogTransform)
        {
            _dialogTransform = dialogTransform;
            _dialogTransform.setDatasource(_planTransformParameters);
            _planTransformParameters.PropertyChanged += PlanTransformParameters_PropertyChanged;
            _dialogTransform.TransformClose += PlanTransformTransformClose;
            _dialogTransform.RotScaleByMouseStart += PlanTransform_RotScaleByMouseStart;
            _dialogTransform.RotScaleByMouseOk += PlanTransform_RotScaleByMouseOk;
            _dialogTransform.RotScaleByMouseCancel += PlanTransform_RotScaleByMouseCancel;
            _viewportLayout.MouseDoubleClick += ViewportLayout1_MouseDoubleClick;
            _viewportLayout.MouseClick += ViewportLayout1_MouseClick;
            _viewportLayout.KeyDown += ViewportLayout1_KeyDown;
            _viewportLayout.KeyUp += ViewportLayout1_KeyUp;

            // The manipulator is shown at the origin without a rotation axis, and its initial
            // transformation is the plan's current one so its handles start where the plan is.
            Point3D position = new Point3D(0,0,0);
            ObjectManipulatorHelper.ShowObjectManipulator(_viewportLayout, PlanTransform_objManip_MouseDrag, position,
                RotateAxis.None);
            _viewportLayout.ObjectManipulator.InitialTransformation = GetPlanTransformation();
            _viewportLayout.ObjectManipulator.Position = new Point3D(0, 0, 0);
            dialogTransform.show();
            dialogTransform.GuiUpdateForKey();
            _transformActive = true;
        }

        /// <summary>
        /// Get the transformation to be used to show object manipulator.
        /// </summary>
        private Transformation GetPlanTransformation()
        {
            // For entity plans the reference keeps its own transformation, so the last applied one
            // describes the placement better.
            return _appliedTransformation ?? _planBlockRef.Transformation;
        }

        /// <summary>
        /// Undoes each subscription made by TransformPlan; settings are written only when the
        /// dialog ended with OK.
        /// </summary>
        internal void PlanTransformTransformClose(object sender, EventArgs e)
        {
            ObjectManipulatorHelper.HideObjectManipulator(_viewportLayout,
                PlanTransform_objManip_MouseDrag);
            _transformActive = false;
            _planTransformParameters.PropertyChanged -= PlanTransformParameters_PropertyChanged;
            _dialogTransform.TransformClose -= PlanTransformTransformClose;
            _dialogTransform.RotScaleByMouseStart -= PlanTransform_RotScaleByMouseStart;
            _dialogTransform.RotScaleByMouseOk -= PlanTransform_RotScaleByMouseOk;
            _dialogTransform.RotScaleByMouseCancel -= PlanTransform_RotScaleByMouseCancel;
            _viewportLayout.MouseDoubleClick -= ViewportLayout1_MouseDoubleClick;
            _viewportLayout.MouseClick -= ViewportLayout1_MouseClick;
            _viewportLayout.KeyDown -= ViewportLayout1_KeyDown;
            _viewportLayout.KeyUp -= ViewportLayout1_KeyUp;
            if (_dialogTransform.dialogResult == DialogResult.OK)
                SavePlanSettings();
            RenderDataChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Edits from the dialog copy the translation into column 3 of the manipulator matrix so
        /// the handles follow; during a drag the manipulator already holds it.
        /// </summary>
        private void PlanTransformParameters_PropertyChanged(object sender,
            PropertyChangedEventArgs e)
        {
            // Do not set ObjectManipulator.Position (would cause recalculation, but we can keep the translation already calculated).
            if (!_manipulatorMouseDrag)
            {
                ObjectManipulator manip = _viewportLayout.ObjectManipulator;
                manip.Transformation.Matrix[0, 3] = _planTransformParameters.TranslateX;
                manip.Transformation.Matrix[1, 3] = _planTransformParameters.TranslateY;
                manip.Transformation.Matrix[2, 3] = _planTransformParameters.TranslateZ;
            }

            ApplyPlanTransform();
        }

        /// <summary>
        /// Builds Translation * Scaling * Rotation, so points are rotated, then scaled, then moved:
        /// with RotateZ 90, ScaleX 2, ScaleY 3 and translation (10, 0, 0), point (1, 0, 0) goes to
        /// (0, 1, 0), then (0, 3, 0), then (10, 3, 0).
        /// </summary>
        private void ApplyPlanTransform()
        {
            // Entity geometry is first returned to its loaded state; without this each placement
            // would stack on the previous one.
            if (_appliedTransformation != null && _planEntities != null)
                RevertTransformation();
            Transformation transformation =
                new devDept.Geometry.Translation(_planTransformParameters.TranslateX,
                    _planTransformParameters.TranslateY,
                    _planTransformParameters.TranslateZ) *
                new Scaling(_planTransformParameters.ScaleX, _planTransformParameters.ScaleY,
                    1) *
                new Rotation(
                    Utility.DegToRad(_planTransformParameters.RotateZ), Vector3D.AxisZ);

            if (_planEntities != null)
            {
                foreach (Entity e in _planEntities)
                    e.TransformBy(transformation);
            }
            else if (_planBlockRef == null)
                return;
            else
                _planBlockRef.Transformation = transformation;
            _appliedTransformation = transformation;
            
            _viewportLayout.Entities.Regen();
            // Publishes the plan's Z translation as the global plan height.
            RenderSettings.Instance.PlanHeight = _planTransformParameters.TranslateZ;
            RenderDataChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Inverts the stored transformation in place and applies it to each entity; the field then
        /// holds the inverse until ApplyPlanTransform overwrites it.
        /// </summary>
        private void RevertTransformation()
        {
            _appliedTransformation.Invert();
            foreach (Entity e in _planEntities)
            {
                e.TransformBy(_appliedTransformation);
            }
        }

        /// <summary>
        /// Update the translation (Manipulator is shown).
        /// </summary>
        private void PlanTransform_objManip_MouseDrag(object sender,
            devDept.Eyeshot.ObjectManipulator.ObjectManipulatorEventArgs e)
        {
            // Collect the new position.
            ObjectManipulator manip = _viewportLayout.ObjectManipulator;
            // Each assignment can raise PropertyChanged and re-apply the placement; the flag stops
            // that handler writing the values back into the matrix they came from.
            _manipulatorMouseDrag = true;
            _planTransformParameters.TranslateX = manip.Transformation.Matrix[0, 3];
            _planTransformParameters.TranslateY = manip.Transformation.Matrix[1, 3];
            _planTransformParameters.TranslateZ = manip.Transformation.Matrix[2, 3];
            _manipulatorMouseDrag = false;
        }

        /// <summary>
        /// Double-click and right-click are routed through PlanEditApply and PlanEditCancel, which
        /// the dialog handles like Return and Escape.
        /// </summary>
        private void ViewportLayout1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_transformActive)
                PlanEditApply();
        }

        private void ViewportLayout1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && _transformActive)
                PlanEditCancel();
        }

        private void ViewportLayout1_KeyDown(object sender, KeyEventArgs e)
        {
            _dialogTransform.keyDown(e);
        }

        private void ViewportLayout1_KeyUp(object sender, KeyEventArgs e)
        {
            _dialogTransform.keyUp(e);
        }

        public void PlanEditApply()
        {
            if (_transformActive)
                _dialogTransform.keyDown(new KeyEventArgs(Keys.Return));
        }

        public void PlanEditCancel()
        {
            if (_transformActive)
                _dialogTransform.keyDown(new KeyEventArgs(Keys.Escape));
        }

        /// <summary>
        /// Starts the mouse wizard in Rotate mode: the drawing plane sits at the plan's
        /// translation, rotation and scale are reset, and a free starting line from (5, 5) to (10,
        /// 5) is drawn.
        /// </summary>
        private void PlanTransform_RotScaleByMouseStart(object sender, EventArgs e)
        {
            _viewportLayout.SetPlanPlane(new Point3D(_planTransformParameters.TranslateX,
                _planTransformParameters.TranslateY, _planTransformParameters.TranslateZ));
            _viewportLayout.PlanLineMode = PlanLineMode.Free;
            _planTransformParameters.ResetRotateScale();
            _viewportLayout.SetPlanLine(new Point3D(5, 5, 0), new Point3D(10, 5, 0));
            _dialogTransform.RotScaleByMouseMode = RotScaleByMouseMode.Rotate;
        }

        /// <summary>
        /// Runs one wizard step per confirmed line: Rotate leads to ScaleXY, unlinked ScaleXY leads
        /// to ScaleY, and linked ScaleXY or ScaleY ends drawing. A rejected line returns without
        /// changing the mode, so the user can redraw it.
        /// </summary>
        private void PlanTransform_RotScaleByMouseOk(object sender, RotScaleByMouseEventArgs e)
        {
            string title = Translation.Txt(CLASS_NAME, "PlanTransformIllegal", "Illegal");
            RotScaleByMouseMode nextMode = RotScaleByMouseMode.Unknown;
            bool cancel = false;
            Vector3D vector = new Vector3D(_viewportLayout.PlanPoints[0].Position,
                _viewportLayout.PlanPoints[1].Position);
            double length = vector.Length;
            if (length < 0.01)
            {
                // Line is too short.
                MessageBox.Show(
                    Translation.Txt(CLASS_NAME, "PlanTransformShortLine",
                        "Line is too short."), title, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // The entered value over the drawn length: a 4-unit line with value 8 gives scale 2.
            double scale = e.Value / vector.Length;
            // Rotation or scaling...
            if (e.Mode == RotScaleByMouseMode.Rotate)
            {
                // The plan is rotated by the negated line angle so the drawn line ends up along X;
                // a line at 30 degrees gives RotateZ -30.
                double angle = vector.AngleInXY;
                double angleDeg = Utility.RadToDeg(angle);
                _planTransformParameters.RotateZ = -angleDeg;
                // Rotates the second point of a pin by a vector given angle, with origin in first point
                _viewportLayout.RotatePlanPoints(-angle);
                nextMode = RotScaleByMouseMode.ScaleXY;
            }
            else if (e.Mode == RotScaleByMouseMode.ScaleX)
            {
                nextMode = RotScaleByMouseMode.ScaleY;
            }
            else if (e.Mode == RotScaleByMouseMode.ScaleY)
            {
                _planTransformParameters.ScaleY = scale;
                cancel = true;
            }
            else if (e.Mode == RotScaleByMouseMode.ScaleXY)
            {
                if (e.LinkSxSy)
                {
                    _planTransformParameters.ScaleX = scale;
                    _planTransformParameters.ScaleY = scale;
                    cancel = true;
                }
                else
                {
                    // Unlinked X scaling needs a mostly horizontal line; e.g. vector (1, 3) is
                    // rejected.
                    if (Math.Abs(vector.Y) > Math.Abs(vector.X))
                    {
                        MessageBox.Show(
                            Translation.Txt(CLASS_NAME, "PlanTransformVerticalLine",
                                "Vertical line not allowed when Scaling X."), title,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    _planTransformParameters.ScaleX = scale;
                    nextMode = RotScaleByMouseMode.ScaleY;
                    // The next line is preset vertical from the first point with the same length,
                    // ready for the Y step.
                    _viewportLayout.SetPlanLine(_viewportLayout.PlanPoints[0].Position,
                        _viewportLayout.PlanPoints[0].Position +
                        new Vector3D(0, length, 0));
                }
            }
            else
            {
                cancel = true;
            }

            // cancel plan drawing
            if (cancel)
            {
                _viewportLayout.EndDrawPlan();
                _dialogTransform.RotScaleByMouseEnd();
            }
            else
            {
                // Update the users' mode from RotScaleByMouseMode.
                PlanLineMode planLineMode = PlanLineMode.Free;
                // Each scaling mode constrains the drawn line to its axis; any other next mode
                // keeps free drawing.
                switch (nextMode)
                {
                    case RotScaleByMouseMode.ScaleX:
                        planLineMode = PlanLineMode.AxisAlignX;
                        break;
                    case RotScaleByMouseMode.ScaleY:
                        planLineMode = PlanLineMode.AxisAlignY;
                        break;
                    case RotScaleByMouseMode.ScaleXY:
                        planLineMode = PlanLineMode.AxisAlignXY;
                        break;
                }

                _viewportLayout.PlanLineMode = planLineMode;
                _dialogTransform.RotScaleByMouseMode = nextMode;
            }
        }

        /// <summary>
        /// A stored working-area translation other than "0,0,0" replaces a different global one, so
        /// the plan lines up with the working area it was saved against; the stored Z translation
        /// is then taken as TranslateZ.
        /// </summary>
        private void LoadPlanSettings()
        {
            _planSettings = SettingsPlan.Deserialize(_planSettingsFilePath);
            if(_planSettings == null)
                return;
            if (new Vector3D(FromStringInvariantCulture(_planSettings.MQTranslation)) != RenderSettings.Instance.Translation && _planSettings.MQTranslation != "0,0,0")
            {
                RenderSettings.Instance.Translation = new Vector3D(FromStringInvariantCulture(_planSettings.MQTranslation));
                RenderDataChanged?.Invoke(this, new EventArgs());
            }
            _planTransformParameters.TranslateZ = new Point3D(FromStringInvariantCulture(_planSettings.PlanTranslation)).Z;
        }

        /// <summary>
        /// Scale is stored as (X, Y, 1) and rotation as (0, 0, RotateZ), matching the points the
        /// Project setter reads back.
        /// </summary>
        private void SavePlanSettings()
        {
            _planSettings.MQTranslation =
                ToStringInvariantCulture(RenderSettings.Instance.Translation.AsPoint);
            _planSettings.PlanTranslation = ToStringInvariantCulture(
                _planTransformParameters.TranslateX,
                _planTransformParameters.TranslateY, _planTransformParameters.TranslateZ);
            _planSettings.PlanScale =
                ToStringInvariantCulture(_planTransformParameters.ScaleX,
                    _planTransformParameters.ScaleY, 1);
            _planSettings.PlanRotation = ToStringInvariantCulture(0, 0,
                _planTransformParameters.RotateZ);
            if(CanSavePlan)
                clsSettingsHelper.SaveSettings(_planSettings, _planSettingsFilePath);
        }

        /// <summary>
        /// When saving is not allowed nothing changes, including the parameters; otherwise the file
        /// is deleted and the parameters and settings start fresh.
        /// </summary>
        private void DeletePlanSettings()
        {
            if (!CanSavePlan)
                return;
            FileInfo fileInf = new FileInfo(_planSettingsFilePath);
            if (fileInf.Exists)
                fileInf.Delete();
            _planTransformParameters.init(0, 0, 0, 1, 1, 0);
            _planSettings = new SettingsPlan();
        }

        private string ToStringInvariantCulture(Point3D point)
        {
            return ToStringInvariantCulture(point.ToArray());
        }

        /// <summary>
        /// Invariant culture keeps the decimal point, since a comma separates values: 12.5 is
        /// written "12.5", whereas a comma-decimal culture would give "12,5", which would read back
        /// as two numbers.
        /// </summary>
        private string ToStringInvariantCulture(params double[] numbers)
        {
            return string.Join(",",
                numbers.Select(n =>
                    n.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Parses each comma-separated part; "1,2" yields two values and null input throws.
        /// </summary>
        private double[] FromStringInvariantCulture(string pointList)
        {
            return pointList.Split(',').Select(s => double.Parse(s,
                CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>
        /// Leaves the wizard with rotation and scale reset and the drawn line removed.
        /// </summary>
        private void PlanTransform_RotScaleByMouseCancel(object sender, EventArgs e)
        {
            _viewportLayout.EndDrawPlan();
            _planTransformParameters.ResetRotateScale();
            _dialogTransform.RotScaleByMouseEnd();
        }
        #endregion
    }
}
