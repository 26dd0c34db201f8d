/*
 * A Windows Forms control that lets the user turn scene layers on and off with check boxes, in a
 * 3D group filling the top and a 2D group docked at the bottom. Each box binds to a
 * LayersVisibility property through a single binding source and writes back as soon as it changes.
 * The constructor builds the controls, then replaces their designer captions with translated ones.
 * Call SetModel afterwards to connect the boxes to an actual model instance.
 */
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.App.AlnoLor.VX.Features.Scene
{
    public class VisibleLayers : UserControl
    {
        /// <summary>
        /// The first argument to every Translation.Txt call here; its value is the namespace plus
        /// the type name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.AlnoLor.VX.Features.Scene.VisibleLayers";
        
        /// <summary>
        /// Owns the binding source, which is created with this container, so disposing the
        /// container also disposes the binding source.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox gbGroundLayers;
        private CheckBox cbGroundNodeLabels;
        private CheckBox cbGroundLines;
        private CheckBox cbGroundSectionLabels;
        private CheckBox cbFlowArrows;
        private GroupBox gb3dLayers;
        private CheckBox cbNodeLabels;
        private CheckBox cbSectionLabels;
        private CheckBox cbNode;
        private CheckBox cbSection;
        private CheckBox cbCoordinate;
        private CheckBox cbObservationText;
        private CheckBox cbValvaRiaPosition;
        private CheckBox cbObservationCode;
        private CheckBox cbNodeHeight;
        private CheckBox cbSectionMaterial;
        private CheckBox cbSectionSize;
        private CheckBox cbSectionShape;
        private CheckBox cbSectionSortOrder;
        /// <summary>
        /// Every check box binds its Checked value, and some bind Enabled as well, to properties of
        /// whatever object this source holds. At design time it holds only the LayersVisibility
        /// type.
        /// </summary>
        private BindingSource layerVisibilityBindingSource;
        private CheckBox cbNodeObservationCode;
        private CheckBox cbSecInspection;
        private CheckBox cbSecInspectionLabels;
        private CheckBox cbMapPixelLayers;
        private CheckBox cbSectionMeasurement;
        private CheckBox cbSectionMeasurementLabels;
        private CheckBox cbNodeImported;

        public VisibleLayers()
        {
            // Must run first: the fields are null until it creates the controls, and the captions
            // it sets are then overwritten below.
            InitializeComponent();

            // Each call passes the class name, a key and an English fallback caption.
            gb3dLayers.Text = Translation.Txt(CLASS_NAME, "3dLayers", "3d Layers");
            gbGroundLayers.Text = Translation.Txt(CLASS_NAME, "GroundLayers", "2d Layers");
            cbSection.Text = Translation.Txt(CLASS_NAME, "SectionLayer", "Section");
            cbSecInspection.Text = Translation.Txt(CLASS_NAME, "SectionInspectionLayer", "Section Inspection");
            cbNode.Text = Translation.Txt(CLASS_NAME, "NodeLayer", "Node");
            cbNodeImported.Text = Translation.Txt(CLASS_NAME, "NodeImportedLayer", "Node Imported");

            cbGroundLines.Text = Translation.Txt(CLASS_NAME, "GroundLines", "Ground lines");
            cbFlowArrows.Text = Translation.Txt(CLASS_NAME, "FlowArrows", "Flow Arrows");
            cbGroundNodeLabels.Text = Translation.Txt(CLASS_NAME, "GroundNodeLabels", "Node Labels");
            cbGroundSectionLabels.Text = Translation.Txt(CLASS_NAME, "GroundSectionLabels", "Section labels");

            cbSectionLabels.Text = Translation.Txt(CLASS_NAME, "SectionLabels", "Section Labels");
            cbSectionMaterial.Text = Translation.Txt(CLASS_NAME, "SectionMaterial", "Material");
            cbSectionShape.Text = Translation.Txt(CLASS_NAME, "SectionShape", "Shape");
            cbSectionSize.Text = Translation.Txt(CLASS_NAME, "SectionSize", "Size");
            cbSectionSortOrder.Text = Translation.Txt(CLASS_NAME, "SectionSortOrder", "Sort order");
            cbSecInspectionLabels.Text = Translation.Txt(CLASS_NAME, "SectionInspectionLabels", "Section Inspection Labels");



            cbNodeLabels.Text = Translation.Txt(CLASS_NAME, "NodeLabels", "Node Labels");
            // The designer caption for this box is just "Height"; this call replaces it.
            cbNodeHeight.Text = Translation.Txt(CLASS_NAME, "NodeHeight", "Node Height");
            
            cbValvaRiaPosition.Text = Translation.Txt(CLASS_NAME, "ShowValvaRiaPosition", "ValvaRia Position");
            cbObservationText.Text = Translation.Txt(CLASS_NAME, "ValvaRiaPositionObservationText", "Observation text");
            cbCoordinate.Text = Translation.Txt(CLASS_NAME, "ValvaRiaPositionCoordinate", "Coordinate");

            cbObservationCode.Text = Translation.Txt(CLASS_NAME, "ObservationCode", "Section observation codes");
            cbNodeObservationCode.Text = Translation.Txt(CLASS_NAME, "NodeObservationCode", "Node observation codes");

            cbSectionMeasurement.Text = Translation.Txt(CLASS_NAME,"SectionMeasurement","Section Measurements");
            cbSectionMeasurementLabels.Text = Translation.Txt(CLASS_NAME, "SectionMeasurementLabels", "Section Measurement Labels");

            // This box sits in the 2D group, next to the ground lines and labels.
            cbMapPixelLayers.Text = Translation.Txt(CLASS_NAME, "ShowMapPictureLayers", "ValvaRia Map Picture Layers");

        }

        /// <summary>
        /// Call after construction with the model to edit; until then, the bindings point only at
        /// the type.
        /// </summary>
        public void SetModel(LayersVisibility model)
        {
            // Swapping the source rebinds every box at once, and any later click changes the
            // matching property on this model right away.
            layerVisibilityBindingSource.DataSource = model;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container here also disposes the binding source it owns.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Several boxes bind Enabled to a parent flag: Coordinate and Observation text follow
        /// ValvaRiaPosition, Height follows NodeLabels, and Material, Size, Shape and Sort order
        /// follow SectionLabels. A disabled box keeps its own Checked value in the model.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbGroundLayers = new System.Windows.Forms.GroupBox();
            this.cbMapPixelLayers = new System.Windows.Forms.CheckBox();
            this.layerVisibilityBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cbGroundNodeLabels = new System.Windows.Forms.CheckBox();
            this.cbGroundLines = new System.Windows.Forms.CheckBox();
            this.cbGroundSectionLabels = new System.Windows.Forms.CheckBox();
            this.cbFlowArrows = new System.Windows.Forms.CheckBox();
            this.gb3dLayers = new System.Windows.Forms.GroupBox();
            this.cbNodeImported = new System.Windows.Forms.CheckBox();
            this.cbSectionMeasurementLabels = new System.Windows.Forms.CheckBox();
            this.cbSectionMeasurement = new System.Windows.Forms.CheckBox();
            this.cbSecInspectionLabels = new System.Windows.Forms.CheckBox();
            this.cbSecInspection = new System.Windows.Forms.CheckBox();
            this.cbNodeObservationCode = new System.Windows.Forms.CheckBox();
            this.cbCoordinate = new System.Windows.Forms.CheckBox();
            this.cbObservationText = new System.Windows.Forms.CheckBox();
            this.cbValvaRiaPosition = new System.Windows.Forms.CheckBox();
            this.cbObservationCode = new System.Windows.Forms.CheckBox();
            this.cbNodeHeight = new System.Windows.Forms.CheckBox();
            this.cbSectionMaterial = new System.Windows.Forms.CheckBox();
            this.cbSectionSize = new System.Windows.Forms.CheckBox();
            this.cbSectionShape = new System.Windows.Forms.CheckBox();
            this.cbSectionSortOrder = new System.Windows.Forms.CheckBox();
            this.cbNodeLabels = new System.Windows.Forms.CheckBox();
            this.cbSectionLabels = new System.Windows.Forms.CheckBox();
            this.cbNode = new System.Windows.Forms.CheckBox();
            this.cbSection = new System.Windows.Forms.CheckBox();
            this.gbGroundLayers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layerVisibilityBindingSource)).BeginInit();
            this.gb3dLayers.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbGroundLayers
            // 
            this.gbGroundLayers.Controls.Add(this.cbMapPixelLayers);
            this.gbGroundLayers.Controls.Add(this.cbGroundNodeLabels);
            this.gbGroundLayers.Controls.Add(this.cbGroundLines);
            this.gbGroundLayers.Controls.Add(this.cbGroundSectionLabels);
            this.gbGroundLayers.Controls.Add(this.cbFlowArrows);
            this.gbGroundLayers.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbGroundLayers.Location = new System.Drawing.Point(0, 163);
            this.gbGroundLayers.Name = "gbGroundLayers";
            this.gbGroundLayers.Size = new System.Drawing.Size(644, 72);
            this.gbGroundLayers.TabIndex = 6;
            this.gbGroundLayers.TabStop = false;
            this.gbGroundLayers.Text = "Visible Export 2D layers";
            // 
            // cbMapPixelLayers
            // 
            this.cbMapPixelLayers.AutoSize = true;
            this.cbMapPixelLayers.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "MapPixelLayers", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbMapPixelLayers.Location = new System.Drawing.Point(9, 42);
            this.cbMapPixelLayers.Name = "cbMapPixelLayers";
            this.cbMapPixelLayers.Size = new System.Drawing.Size(158, 17);
            this.cbMapPixelLayers.TabIndex = 8;
            this.cbMapPixelLayers.Text = "ValvaRia Map Picture Layers";
            this.cbMapPixelLayers.UseVisualStyleBackColor = true;
            // 
            // layerVisibilityBindingSource
            // 
            this.layerVisibilityBindingSource.DataSource = typeof(TORLATIX.App.AlnoLor.VX.Features.Scene.LayersVisibility);
            // 
            // cbGroundNodeLabels
            // 
            this.cbGroundNodeLabels.AutoSize = true;
            this.cbGroundNodeLabels.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "Node2dLabels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbGroundNodeLabels.Location = new System.Drawing.Point(475, 19);
            this.cbGroundNodeLabels.Name = "cbGroundNodeLabels";
            this.cbGroundNodeLabels.Size = new System.Drawing.Size(86, 17);
            this.cbGroundNodeLabels.TabIndex = 7;
            this.cbGroundNodeLabels.Text = "Node Labels";
            this.cbGroundNodeLabels.UseVisualStyleBackColor = true;
            // 
            // cbGroundLines
            // 
            this.cbGroundLines.AutoSize = true;
            this.cbGroundLines.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "GroundLines", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbGroundLines.Location = new System.Drawing.Point(9, 19);
            this.cbGroundLines.Name = "cbGroundLines";
            this.cbGroundLines.Size = new System.Drawing.Size(89, 17);
            this.cbGroundLines.TabIndex = 4;
            this.cbGroundLines.Text = "Ground Lines";
            this.cbGroundLines.UseVisualStyleBackColor = true;
            // 
            // cbGroundSectionLabels
            // 
            this.cbGroundSectionLabels.AutoSize = true;
            this.cbGroundSectionLabels.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "Section2dLabels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbGroundSectionLabels.Location = new System.Drawing.Point(313, 19);
            this.cbGroundSectionLabels.Name = "cbGroundSectionLabels";
            this.cbGroundSectionLabels.Size = new System.Drawing.Size(96, 17);
            this.cbGroundSectionLabels.TabIndex = 6;
            this.cbGroundSectionLabels.Text = "Section Labels";
            this.cbGroundSectionLabels.UseVisualStyleBackColor = true;
            // 
            // cbFlowArrows
            // 
            this.cbFlowArrows.AutoSize = true;
            this.cbFlowArrows.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "FlowArrows", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFlowArrows.Location = new System.Drawing.Point(164, 19);
            this.cbFlowArrows.Name = "cbFlowArrows";
            this.cbFlowArrows.Size = new System.Drawing.Size(83, 17);
            this.cbFlowArrows.TabIndex = 5;
            this.cbFlowArrows.Text = "Flow Arrows";
            this.cbFlowArrows.UseVisualStyleBackColor = true;
            // 
            // gb3dLayers
            // 
            this.gb3dLayers.Controls.Add(this.cbNodeImported);
            this.gb3dLayers.Controls.Add(this.cbSectionMeasurementLabels);
            this.gb3dLayers.Controls.Add(this.cbSectionMeasurement);
            this.gb3dLayers.Controls.Add(this.cbSecInspectionLabels);
            this.gb3dLayers.Controls.Add(this.cbSecInspection);
            this.gb3dLayers.Controls.Add(this.cbNodeObservationCode);
            this.gb3dLayers.Controls.Add(this.cbCoordinate);
            this.gb3dLayers.Controls.Add(this.cbObservationText);
            this.gb3dLayers.Controls.Add(this.cbValvaRiaPosition);
            this.gb3dLayers.Controls.Add(this.cbObservationCode);
            this.gb3dLayers.Controls.Add(this.cbNodeHeight);
            this.gb3dLayers.Controls.Add(this.cbSectionMaterial);
            this.gb3dLayers.Controls.Add(this.cbSectionSize);
            this.gb3dLayers.Controls.Add(this.cbSectionShape);
            this.gb3dLayers.Controls.Add(this.cbSectionSortOrder);
            this.gb3dLayers.Controls.Add(this.cbNodeLabels);
            this.gb3dLayers.Controls.Add(this.cbSectionLabels);
            this.gb3dLayers.Controls.Add(this.cbNode);
            this.gb3dLayers.Controls.Add(this.cbSection);
            this.gb3dLayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb3dLayers.Location = new System.Drawing.Point(0, 0);
            this.gb3dLayers.Name = "gb3dLayers";
            this.gb3dLayers.Size = new System.Drawing.Size(644, 163);
            this.gb3dLayers.TabIndex = 5;
            this.gb3dLayers.TabStop = false;
            this.gb3dLayers.Text = "Visible Export 3D Layers";
            // 
            // cbNodeImported
            // 
            this.cbNodeImported.AutoSize = true;
            this.cbNodeImported.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "ImportedNode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbNodeImported.Location = new System.Drawing.Point(164, 42);
            this.cbNodeImported.Name = "cbNodeImported";
            this.cbNodeImported.Size = new System.Drawing.Size(96, 17);
            this.cbNodeImported.TabIndex = 19;
            this.cbNodeImported.Text = "Node Imported";
            this.cbNodeImported.UseVisualStyleBackColor = true;
            // 
            // cbSectionMeasurementLabels
            // 
            this.cbSectionMeasurementLabels.AutoSize = true;
            this.cbSectionMeasurementLabels.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "SectionMeasurementLabel", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSectionMeasurementLabels.Location = new System.Drawing.Point(475, 136);
            this.cbSectionMeasurementLabels.Name = "cbSectionMeasurementLabels";
            this.cbSectionMeasurementLabels.Size = new System.Drawing.Size(163, 17);
            this.cbSectionMeasurementLabels.TabIndex = 18;
            this.cbSectionMeasurementLabels.Text = "Section Measurement Labels";
            this.cbSectionMeasurementLabels.UseVisualStyleBackColor = true;
            // 
            // cbSectionMeasurement
            // 
            this.cbSectionMeasurement.AutoSize = true;
            this.cbSectionMeasurement.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "SectionMeasurement", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSectionMeasurement.Location = new System.Drawing.Point(475, 112);
            this.cbSectionMeasurement.Name = "cbSectionMeasurement";
            this.cbSectionMeasurement.Size = new System.Drawing.Size(129, 17);
            this.cbSectionMeasurement.TabIndex = 17;
            this.cbSectionMeasurement.Text = "Section Measurement";
            this.cbSectionMeasurement.UseVisualStyleBackColor = true;
            // 
            // cbSecInspectionLabels
            // 
            this.cbSecInspectionLabels.AutoSize = true;
            this.cbSecInspectionLabels.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "SectionInspectionLabel", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSecInspectionLabels.Location = new System.Drawing.Point(475, 89);
            this.cbSecInspectionLabels.Name = "cbSecInspectionLabels";
            this.cbSecInspectionLabels.Size = new System.Drawing.Size(148, 17);
            this.cbSecInspectionLabels.TabIndex = 16;
            this.cbSecInspectionLabels.Text = "Section Inspection Labels";
            this.cbSecInspectionLabels.UseVisualStyleBackColor = true;
            // 
            // cbSecInspection
            // 
            this.cbSecInspection.AutoSize = true;
            this.cbSecInspection.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "SectionInspection", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSecInspection.Location = new System.Drawing.Point(475, 66);
            this.cbSecInspection.Name = "cbSecInspection";
            this.cbSecInspection.Size = new System.Drawing.Size(114, 17);
            this.cbSecInspection.TabIndex = 15;
            this.cbSecInspection.Text = "Section Inspection";
            this.cbSecInspection.UseVisualStyleBackColor = true;
            // 
            // cbNodeObservationCode
            // 
            this.cbNodeObservationCode.AutoSize = true;
            this.cbNodeObservationCode.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "NodeObservationCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbNodeObservationCode.Location = new System.Drawing.Point(475, 42);
            this.cbNodeObservationCode.Name = "cbNodeObservationCode";
            this.cbNodeObservationCode.Size = new System.Drawing.Size(143, 17);
            this.cbNodeObservationCode.TabIndex = 14;
            this.cbNodeObservationCode.Text = "Node observation Codes";
            this.cbNodeObservationCode.UseVisualStyleBackColor = true;
            // 
            // cbCoordinate
            // 
            this.cbCoordinate.AutoSize = true;
            this.cbCoordinate.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.layerVisibilityBindingSource, "ValvaRiaPosition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbCoordinate.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "ValvaRiaPositionCoordinate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbCoordinate.Location = new System.Drawing.Point(326, 65);
            this.cbCoordinate.Name = "cbCoordinate";
            this.cbCoordinate.Size = new System.Drawing.Size(77, 17);
            this.cbCoordinate.TabIndex = 13;
            this.cbCoordinate.Text = "Coordinate";
            this.cbCoordinate.UseVisualStyleBackColor = true;
            // 
            // cbObservationText
            // 
            this.cbObservationText.AutoSize = true;
            this.cbObservationText.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "ValvaRiaPositionObservationText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbObservationText.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.layerVisibilityBindingSource, "ValvaRiaPosition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbObservationText.Location = new System.Drawing.Point(326, 42);
            this.cbObservationText.Name = "cbObservationText";
            this.cbObservationText.Size = new System.Drawing.Size(104, 17);
            this.cbObservationText.TabIndex = 12;
            this.cbObservationText.Text = "ObservationText";
            this.cbObservationText.UseVisualStyleBackColor = true;
            // 
            // cbValvaRiaPosition
            // 
            this.cbValvaRiaPosition.AutoSize = true;
            this.cbValvaRiaPosition.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "ValvaRiaPosition", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbValvaRiaPosition.Location = new System.Drawing.Point(313, 19);
            this.cbValvaRiaPosition.Name = "cbValvaRiaPosition";
            this.cbValvaRiaPosition.Size = new System.Drawing.Size(104, 17);
            this.cbValvaRiaPosition.TabIndex = 11;
            this.cbValvaRiaPosition.Text = "ValvaRia Position";
            this.cbValvaRiaPosition.UseVisualStyleBackColor = true;
            // 
            // cbObservationCode
            // 
            this.cbObservationCode.AutoSize = true;
            this.cbObservationCode.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "ObservationCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbObservationCode.Location = new System.Drawing.Point(475, 19);
            this.cbObservationCode.Name = "cbObservationCode";
            this.cbObservationCode.Size = new System.Drawing.Size(153, 17);
            this.cbObservationCode.TabIndex = 10;
            this.cbObservationCode.Text = "Section observation Codes";
            this.cbObservationCode.UseVisualStyleBackColor = true;
            // 
            // cbNodeHeight
            // 
            this.cbNodeHeight.AutoSize = true;
            this.cbNodeHeight.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "NodeHeight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbNodeHeight.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.layerVisibilityBindingSource, "NodeLabels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbNodeHeight.Location = new System.Drawing.Point(177, 89);
            this.cbNodeHeight.Name = "cbNodeHeight";
            this.cbNodeHeight.Size = new System.Drawing.Size(57, 17);
            this.cbNodeHeight.TabIndex = 9;
            this.cbNodeHeight.Text = "Height";
            this.cbNodeHeight.UseVisualStyleBackColor = true;
            // 
            // cbSectionMaterial
            // 
            this.cbSectionMaterial.AutoSize = true;
            this.cbSectionMaterial.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "SectionLabelsMaterial", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSectionMaterial.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.layerVisibilityBindingSource, "SectionLabels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSectionMaterial.Location = new System.Drawing.Point(22, 135);
            this.cbSectionMaterial.Name = "cbSectionMaterial";
            this.cbSectionMaterial.Size = new System.Drawing.Size(63, 17);
            this.cbSectionMaterial.TabIndex = 8;
            this.cbSectionMaterial.Text = "Material";
            this.cbSectionMaterial.UseVisualStyleBackColor = true;
            // 
            // cbSectionSize
            // 
            this.cbSectionSize.AutoSize = true;
            this.cbSectionSize.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "SectionLabelsSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSectionSize.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.layerVisibilityBindingSource, "SectionLabels", true));
            this.cbSectionSize.Location = new System.Drawing.Point(22, 112);
            this.cbSectionSize.Name = "cbSectionSize";
            this.cbSectionSize.Size = new System.Drawing.Size(46, 17);
            this.cbSectionSize.TabIndex = 7;
            this.cbSectionSize.Text = "Size";
            this.cbSectionSize.UseVisualStyleBackColor = true;
            // 
            // cbSectionShape
            // 
            this.cbSectionShape.AutoSize = true;
            this.cbSectionShape.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "SectionLabelsShape", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSectionShape.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.layerVisibilityBindingSource, "SectionLabels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSectionShape.Location = new System.Drawing.Point(22, 89);
            this.cbSectionShape.Name = "cbSectionShape";
            this.cbSectionShape.Size = new System.Drawing.Size(57, 17);
            this.cbSectionShape.TabIndex = 6;
            this.cbSectionShape.Text = "Shape";
            this.cbSectionShape.UseVisualStyleBackColor = true;
            // 
            // cbSectionSortOrder
            // 
            this.cbSectionSortOrder.AutoSize = true;
            this.cbSectionSortOrder.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "SectionLabelsSortOrder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSectionSortOrder.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.layerVisibilityBindingSource, "SectionLabels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSectionSortOrder.Location = new System.Drawing.Point(22, 66);
            this.cbSectionSortOrder.Name = "cbSectionSortOrder";
            this.cbSectionSortOrder.Size = new System.Drawing.Size(72, 17);
            this.cbSectionSortOrder.TabIndex = 5;
            this.cbSectionSortOrder.Text = "Sort order";
            this.cbSectionSortOrder.UseVisualStyleBackColor = true;
            // 
            // cbNodeLabels
            // 
            this.cbNodeLabels.AutoSize = true;
            this.cbNodeLabels.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "NodeLabels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbNodeLabels.Location = new System.Drawing.Point(164, 66);
            this.cbNodeLabels.Name = "cbNodeLabels";
            this.cbNodeLabels.Size = new System.Drawing.Size(86, 17);
            this.cbNodeLabels.TabIndex = 4;
            this.cbNodeLabels.Text = "Node Labels";
            this.cbNodeLabels.UseVisualStyleBackColor = true;
            // 
            // cbSectionLabels
            // 
            this.cbSectionLabels.AutoSize = true;
            this.cbSectionLabels.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "SectionLabels", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSectionLabels.Location = new System.Drawing.Point(9, 42);
            this.cbSectionLabels.Name = "cbSectionLabels";
            this.cbSectionLabels.Size = new System.Drawing.Size(96, 17);
            this.cbSectionLabels.TabIndex = 3;
            this.cbSectionLabels.Text = "Section Labels";
            this.cbSectionLabels.UseVisualStyleBackColor = true;
            // 
            // cbNode
            // 
            this.cbNode.AutoSize = true;
            this.cbNode.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "Node", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbNode.Location = new System.Drawing.Point(164, 19);
            this.cbNode.Name = "cbNode";
            this.cbNode.Size = new System.Drawing.Size(52, 17);
            this.cbNode.TabIndex = 1;
            this.cbNode.Text = "Node";
            this.cbNode.UseVisualStyleBackColor = true;
            // 
            // cbSection
            // 
            this.cbSection.AutoSize = true;
            this.cbSection.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.layerVisibilityBindingSource, "Section", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSection.Location = new System.Drawing.Point(9, 19);
            this.cbSection.Name = "cbSection";
            this.cbSection.Size = new System.Drawing.Size(62, 17);
            this.cbSection.TabIndex = 0;
            this.cbSection.Text = "Section";
            this.cbSection.UseVisualStyleBackColor = true;
            // 
            // VisibleLayers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb3dLayers);
            this.Controls.Add(this.gbGroundLayers);
            this.Name = "VisibleLayers";
            this.Size = new System.Drawing.Size(644, 235);
            this.gbGroundLayers.ResumeLayout(false);
            this.gbGroundLayers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layerVisibilityBindingSource)).EndInit();
            this.gb3dLayers.ResumeLayout(false);
            this.gb3dLayers.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
