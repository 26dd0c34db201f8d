/*
 * Splits one pipe section into two by inserting a new node between the section's end nodes. The
 * caller passes the entity context to the constructor and then calls Split with a section or an
 * inspection. Split must run before the form is shown, because Form_Shown reads the fields it
 * fills. Split loads the end nodes, clones the upper node and the section, and places the new node
 * on the straight line between the end nodes. When shown, the dialog draws sketches, fills in
 * names and lengths, and proposes a free node name. OK rewires both sections through the new node,
 * saves, auto-names, saves again and broadcasts the changes.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.PIPEGRAPH.GraphShapes;
using TORLATIX.Core;
using TORLATIX.Core.Database.ED;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.App.ValvaRia.VX
{
    public class PipelineSplitDialog : DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PipelineSplitDialog";

        #region Private Members

        /// <summary>
        /// Set on the first Dispose call so that later calls skip the handler unhooking and only
        /// reach the base class.
        /// </summary>
        private bool m_disposed;
        /// <summary>
        /// Either "m" or "ft", chosen once in InitializeLanguage and appended to the distance and
        /// original-length labels.
        /// </summary>
        private string m_unit;

        /// <summary>
        /// The section being split. After OK it keeps its from-node and ends at the new node.
        /// </summary>
        private SECTION m_splitSection;
        private SECINSP m_baseInspection;
        private NODE m_splitSectionFromNode;
        private NODE m_splitSectionToNode;
        /// <summary>
        /// These hold the parsed end-node shapes and are overwritten on every SetWKTPointToNode
        /// call.
        /// </summary>
        private ShapeWKT m_FromNodeWKT;
        private ShapeWKT m_ToNodeWKT;

        private WCUSEREntities _context;

        #endregion

        #region Public Interface

        /// <summary>
        /// The context is used for node lookups, for adding the cloned node and section, and for
        /// both saves, so it must stay alive until the dialog closes.
        /// </summary>
        public PipelineSplitDialog(WCUSEREntities context)
        {
            _context = context;

            InitializeComponent();
            InitializeLanguage();

            HideFunctionButtons();

            Title = Translation.Txt(CLASS_NAME, "Caption", "Insert new manhole");
        }

        #endregion


        #region Event Handlers

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Attaching the section puts it under this context's tracking, so the reference and
            // name changes below are saved with the new objects.
            _context.SECTION.Attach(m_splitSection);

            // Set names of inserted objects from text boxes.
            if (WCProject.CurrentProject.IsStrang)
            {
                // With IsStrang the names typed by the user go to OBJ_AssetNumber, otherwise to
                // OBJ_Key. The same switch is used in Form_Shown and CheckNewNodeNameIsValid.
                m_newNode.OBJ_Group = m_splitSectionFromNode.OBJ_Group;
                m_newNode.OBJ_AssetNumber = txtNameNewNode.Text.Trim();

                m_newSection.OBJ_AssetNumber = txtNameSec2.Text.Trim();

                m_splitSection.OBJ_AssetNumber = txtNameSec1.Text.Trim();
            }
            else
            {
                m_newNode.OBJ_Key = txtNameNewNode.Text.Trim();

                m_newSection.OBJ_Key = txtNameSec2.Text.Trim();

                m_splitSection.OBJ_Key = txtNameSec1.Text.Trim();
            }

            // The second section runs from the new node to the original lower node. Its to-node
            // must be copied before the next assignments redirect the split section to the new
            // node.
            m_newSection.OBJ_FromNode_REF = m_newNode.OBJ_PK;
            m_newSection.OBJ_ToNode_REF = m_splitSection.OBJ_ToNode_REF;

            // Set section's lengths from text boxes.
            m_splitSection.OBJ_ToNode_REF = m_newNode.OBJ_PK;
            // A zero length keeps the length the section already had. For the new section that is
            // the original length copied in CreateSection.
            if (txtLengthSec1.Value > 0)
                m_splitSection.OBJ_Length = txtLengthSec1.Value;

            if (txtLengthSec2.Value > 0)
                m_newSection.OBJ_Length = txtLengthSec2.Value;

            // The point is computed again here so it matches the distance and direction chosen at
            // the moment OK is pressed.
            SetWKTPointToNode(m_newNode);

            // The first save stores the node, section and rewiring. Auto-naming runs afterwards
            // and may replace the typed names, and the second save stores those results.
            _context.SaveChanges();

            PerformAutonaming(m_newNode);
            PerformAutonaming(m_newSection);
            PerformAutonaming(m_splitSection);

            _context.SaveChanges();

            // The new node and new section are announced for UI refresh, the new section also for
            // database refresh, and the split section through the split message.
            Messaging.SpreadMessage(this, Messages.UI_UPDATE_ENTITY_ARRIVED, new object[] { m_newNode, typeof(NODE) });
            Messaging.SpreadMessage(this, Messages.DB_UPDATE_ENTITY_ARRIVED, new object[] { m_newSection, typeof(SECTION) });
            Messaging.SpreadMessage(this, Messages.UI_UPDATE_ENTITY_ARRIVED, new object[] { m_newSection, typeof(SECTION) });
            Messaging.SpreadMessage(this, Messages.UI_SECTION_SPLITTED_ENTITY_ARRIVED, new object[] { m_splitSection });

            // Select inserted section in OSD grid.
            LOGIC.GridSelectionHelper.SelectSection(m_newSection);

            Close();
        }

        /// <summary>
        /// Only the non-null parts of the naming result are applied, so a name the service leaves
        /// null keeps its current value. The node overload below works the same way.
        /// </summary>
        internal void PerformAutonaming(SECTION section)
        {
            AutoNamingService autoNamingService = new AutoNamingService();
            ObjectAutoNamingResult newNames = autoNamingService.GetName(section);

            if (newNames.NewAssetNumber != null)
                section.OBJ_AssetNumber = newNames.NewAssetNumber;

            if (newNames.NewKey != null)
                section.OBJ_Key = newNames.NewKey;
        }

        internal void PerformAutonaming(NODE node)
        {
            AutoNamingService autoNamingService = new AutoNamingService();
            ObjectAutoNamingResult newNames = autoNamingService.GetName(node);

            if (newNames.NewAssetNumber != null)
                node.OBJ_AssetNumber = newNames.NewAssetNumber;

            if (newNames.NewKey != null)
                node.OBJ_Key = newNames.NewKey;
        }

        /// <summary>
        /// Copies every readable and writable OBJ_ property except OBJ_PK and OBJ_SortOrder from
        /// the prototype onto a section made by the project's object creator. The copy therefore
        /// starts with the prototype's node references, names and length, and cmdOk_Click
        /// overwrites the ones that must differ.
        /// </summary>
        private SECTION CreateSection(SECTION prototype)
        {
            IEnumerable<System.Reflection.PropertyInfo> typeProperties = typeof(SECTION).GetProperties()
                .Where(t => t.Name.StartsWith("OBJ_") && t.Name != "OBJ_PK" && t.Name != "OBJ_SortOrder" && t.CanRead && t.CanWrite);

            // The section is added to the context before its properties are copied, so it is saved
            // with the next SaveChanges even if OK only partly changes it.
            SECTION section = WCProject.CurrentProject.ObjectCreator.NewSection(prototype.V_OBJ_IsLateral, true, "TVI");
            _context.SECTION.AddObject(section);

            foreach (var prop in typeProperties)
            {
                object value = PropertyCallAdapterProvider<SECTION>.GetInstance(prop.Name).InvokeGet(prototype);
                PropertyCallAdapterProvider<SECTION>.GetInstance(prop.Name).InvokeSet(section, value);
            }

            return section;
        }
        
        /// <summary>
        /// Clones the node the same way as CreateSection, including OBJ_Shape_WKT. If
        /// SetWKTPointToNode skips for missing shapes, the new node keeps the upper node's
        /// geometry.
        /// </summary>
        private NODE CreateNode(NODE prototype)
        {
            IEnumerable<System.Reflection.PropertyInfo> typeProperties = typeof(NODE).GetProperties()
                .Where(t => t.Name.StartsWith("OBJ_") && t.Name != "OBJ_PK" && t.Name != "OBJ_SortOrder" && t.CanRead && t.CanWrite);

            NODE node = WCProject.CurrentProject.ObjectCreator.NewNode(prototype.OBJ_Type, true, true, "TVI");
            _context.NODE.AddObject(node);

            foreach (var prop in typeProperties)
            {
                object value = PropertyCallAdapterProvider<NODE>.GetInstance(prop.Name).InvokeGet(prototype);
                PropertyCallAdapterProvider<NODE>.GetInstance(prop.Name).InvokeSet(node, value);
            }

            return node;
        }

        /// <summary>
        /// Places the new node at the distance from txtDistance along the straight 3D line between
        /// the two end-node centroids. It measures from the from-node or from the to-node depending
        /// on the selected option. Example: from (0,0,0) to (30,40,0) gives Norm 50, and distance
        /// 10 from the upper node gives (6,8,0). From the lower node it gives (24,32,0). Nothing is
        /// written unless both nodes and both shapes are present.
        /// </summary>
        private void SetWKTPointToNode(NODE newNode)
        {
            if (m_splitSectionFromNode != null && m_splitSectionToNode != null
                && m_splitSectionFromNode.OBJ_Shape_WKT != null && m_splitSectionToNode.OBJ_Shape_WKT != null)
            {
                m_FromNodeWKT = ShapeWKT.Parse(m_splitSectionFromNode.OBJ_Shape_WKT);
                m_ToNodeWKT = ShapeWKT.Parse(m_splitSectionToNode.OBJ_Shape_WKT);

                Point3D PointFrom = m_FromNodeWKT.GetCentroid().Value;
                Point3D PointTo = m_ToNodeWKT.GetCentroid().Value;
                // This reads txtDistance when Split calls it, before Form_Shown fills in the
                // inspection length. cmdOk_Click calls it again, so the point follows the final
                // distance.
                double dblDistance = Convert.ToDouble(txtDistance.Value);

                double X1 = PointTo.X;
                double Y1 = PointTo.Y;
                double Z1 = PointTo.Z;

                double X0 = PointFrom.X;
                double Y0 = PointFrom.Y;
                double Z0 = PointFrom.Z;

                // Norm is the straight-line distance between the centroids. Dividing each
                // difference by it gives a unit direction, so dblDistance is in the same units as
                // the coordinates.
                double Norm = Math.Sqrt(Math.Pow(X1 - X0, 2) + Math.Pow(Y1 - Y0, 2) + Math.Pow(Z1 - Z0, 2));

                double X, Y, Z;
                if (optDistanceFromUpperNode.Checked)
                {
                    X = X0 + dblDistance * ((X1 - X0) / Norm);
                    Y = Y0 + dblDistance * ((Y1 - Y0) / Norm);
                    Z = Z0 + dblDistance * ((Z1 - Z0) / Norm);
                }
                else
                {
                    X = X1 + dblDistance * ((X0 - X1) / Norm);
                    Y = Y1 + dblDistance * ((Y0 - Y1) / Norm);
                    Z = Z1 + dblDistance * ((Z0 - Z1) / Norm);
                }

                // The fourth argument passed to ToWKTPoint is zero.
                newNode.OBJ_Shape_WKT = ShapeWKTHelper.ToWKTPoint(X, Y, Z, 0d);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs once the form is visible, so the picture boxes have their final sizes for the
        /// bitmaps. Every branch here dereferences the fields set by Split.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            foreach (PictureBox pic in new PictureBox[] { picOriginal, picPipeline1, picPipeline2 })
            {
                pic.Image = new Bitmap(pic.Width, pic.Height);
                using (Graphics gr = Graphics.FromImage(pic.Image))
                {
                    DrawSection(gr);
                }

                pic.Invalidate();
            }

            if (WCProject.CurrentProject.IsStrang)
            {
                // The upper node's name replaces the "Upper node" caption set by
                // InitializeLanguage. The new-node captions stay until NameNewNode_TextChanged
                // replaces them.
                lblFromNodeOriginal.Text = m_splitSectionFromNode.OBJ_AssetNumber;
                lblToNodeOriginal.Text = m_splitSectionToNode.OBJ_AssetNumber;

                lblFromNodePipeline1.Text = m_splitSectionFromNode.OBJ_AssetNumber;
                lblToNodePipeline2.Text = m_splitSectionToNode.OBJ_AssetNumber;

                txtFromNodeSec1.Text = m_splitSectionFromNode.OBJ_AssetNumber;
                txtToNodeSec2.Text = m_splitSectionToNode.OBJ_AssetNumber;

                txtNameSec1.Text = m_splitSection.OBJ_AssetNumber;
            }
            else
            {
                lblFromNodeOriginal.Text = m_splitSectionFromNode.OBJ_Key;
                lblToNodeOriginal.Text = m_splitSectionToNode.OBJ_Key;

                lblFromNodePipeline1.Text = m_splitSectionFromNode.OBJ_Key;
                lblToNodePipeline2.Text = m_splitSectionToNode.OBJ_Key;

                txtFromNodeSec1.Text = m_splitSectionFromNode.OBJ_Key;
                txtToNodeSec2.Text = m_splitSectionToNode.OBJ_Key;

                txtNameSec1.Text = m_splitSection.OBJ_Key;
            }

            // Setting the original length fires OriginalLength_ValueChanged, so the section
            // lengths are recalculated before the inspection values are applied.
            if (m_splitSection.OBJ_Length.HasValue)
                txtOriginalLength.Value = m_splitSection.OBJ_Length.Value;

            if (m_baseInspection != null)
            {
                ApplyInspectionBasedInfo();
            }

            // Name proposals run last because they read txtFromNodeSec1 or txtToNodeSec2, which
            // are filled above, and the option that ApplyInspectionBasedInfo may change.
            InitalizePipesNames();
        }
        /// <summary>
        /// The name is built from the proposed new-node name as the from-node, together with the
        /// split section's key, group and to-node. It returns the asset number when IsStrang is set
        /// and the key otherwise.
        /// </summary>
        public string BuildNewSectionName()
        {
            AutoNamingService autoNamingService = new AutoNamingService();

            SectionAutoNamingParameters pars = new SectionAutoNamingParameters()
            {
                FromNodeAssetNumber = txtNameNewNode.Text.Trim(),
                FromNodeKey = txtNameNewNode.Text.Trim(),
                SectionKey = m_splitSection.OBJ_Key,
                SectionObjGroup = m_splitSection.OBJ_Group,
                SectionPk = m_splitSection.OBJ_PK,
                IsLateral = m_splitSection.V_OBJ_IsLateral,
                SectionPlrSuffix = m_splitSection.OBJ_PLRSuffix,
                ToNodeAssetNumber = m_splitSectionToNode.OBJ_AssetNumber,
                ToNodeKey = m_splitSectionToNode.OBJ_Key,
                StartNodeKey = m_splitSection.OBJ_Key,
                EndNodeKey = m_splitSectionToNode.OBJ_Key,
            };

            ObjectAutoNamingResult generatedName = autoNamingService.GetName(pars);

            return WCProject.CurrentProject.IsStrang ? generatedName.NewAssetNumber : generatedName.NewKey;
        }

        #endregion


        #region Private Helpers

        private void InitializeLanguage()
        {
            // OSDDistanceUnitIsMeter only selects the label text. No values are converted between
            // units.
            m_unit = Super.OSDDistanceUnitIsMeter ? "m" : "ft";

            string upperNodeText = Translation.Txt(CLASS_NAME, "InitializeLanguage_UpperNode", "Upper node");
            string lowerNodeText = Translation.Txt(CLASS_NAME, "InitializeLanguage_LowerNode", "Lower node");
            string newNodeText = Translation.Txt(CLASS_NAME, "InitializeLanguage_NewNode", "New node");

            string nameText = Translation.Txt(CLASS_NAME, "InitializeLanguage_PipelineName", "Name");
            string lengthText = Translation.Txt(CLASS_NAME, "InitializeLanguage_Length", "Length");

            // Descriptions
            lblOriginalLengthUnit.Text = m_unit;
            lblDistance.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblDistance", "Distance") + " [" + m_unit + "]";
            lblNameNewNode.Text = newNodeText;

            lblFromNodePipeline1.Text = upperNodeText;
            lblToNodePipeline1.Text = newNodeText;
            lblFromNodePipeline2.Text = newNodeText;
            lblToNodePipeline2.Text = lowerNodeText;

            // Group boxes
            grpOriginal.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_GrpOriginal", "Original pipeline");
            grpNew.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_GrpNew", "New pipelines");

            // Radio buttons
            optDistanceFromUpperNode.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_OptDistanceFromUpperNode", "Distance from upper node");
            optDistanceFromLowerNode.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_OptDistanceFromLowerNode", "Distance from lower node");
            // Checkboxes
            chkOverflow.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_ChkOverflow", "Overflow");
            // Name
            lblNameSec1.Text =
            lblNameSec2.Text = nameText;
            // Length
            lblLengthSec1.Text =
            lblLengthSec2.Text = lengthText;
        }

        /// <summary>
        /// Draws two grey horizontal lines at 30% and 70% of the height, with a square manhole
        /// shape of side h at each end. Example: for the 724x44 original box, w=722 and h=42, so
        /// the lines span x 21 to 701 at y 12.6 and 29.4, and the squares sit at x 0 and 680.
        /// </summary>
        private void DrawSection(Graphics g)
        {
            float w = g.VisibleClipBounds.Width - 2;
            float h = g.VisibleClipBounds.Height - 2;

            using (Pen pen = new Pen(Color.Gray, 3))
            {
                g.DrawLine(pen, h / 2, (float)(h * 0.3), w - h / 2, (float)(h * 0.3));
                g.DrawLine(pen, h / 2, (float)(h * 0.7), w - h / 2, (float)(h * 0.7));
            }

            ManholeShape shape = new ManholeShape() { ShapeRectangle = new Rectangle(0, 0, (int)h, (int)h) };
            shape.Draw(g);

            shape.ShapeRectangle = new Rectangle((int)(w - h), 0, (int)h, (int)h);
            shape.Draw(g);
        }

        /// <summary>
        /// Must be called before the dialog is shown. It fills the fields that Form_Shown and
        /// cmdOk_Click read. A missing node reference leaves the matching node field null.
        /// </summary>
        public void Split(SECTION sec)
        {
            m_splitSection = sec;
            if (m_splitSection.OBJ_FromNode_REF != null)
                m_splitSectionFromNode = _context.NODE.Where(t => t.OBJ_PK == m_splitSection.OBJ_FromNode_REF).FirstOrDefault();
            if (m_splitSection.OBJ_ToNode_REF != null)
                m_splitSectionToNode = _context.NODE.Where(t => t.OBJ_PK == m_splitSection.OBJ_ToNode_REF).FirstOrDefault();

            m_newNode = CreateNode(m_splitSectionFromNode);
            // This first placement uses whatever txtDistance holds before Form_Shown.
            SetWKTPointToNode(m_newNode);

            m_newSection = CreateSection(m_splitSection);
        }

        /// <summary>
        /// Keeps the inspection so that Form_Shown can preset the distance and direction from it.
        /// </summary>
        public void Split(SECINSP secInsp)
        {
            m_baseInspection = secInsp;
            Split(m_baseInspection.SECTION);
        }

        /// <summary>
        /// An inspection direction of 2 selects the lower-node option, and any other value or null
        /// selects the upper-node option. The inspected length becomes the distance and the length
        /// of the section on that side.
        /// </summary>
        private void ApplyInspectionBasedInfo()
        {
            if (m_baseInspection.INS_InspectedLength != null)
            {
                // This assignment fires txtDistance_ValueChanged, which recalculates both lengths
                // for whichever option is checked at that moment. The option and length are then
                // set explicitly below.
                txtDistance.Value = m_baseInspection.INS_InspectedLength.Value;
            }

            if (m_baseInspection.INS_InspectionDir != null)
            {
                if (m_baseInspection.INS_InspectionDir == 2)
                {
                    optDistanceFromLowerNode.Checked = true;
                    txtLengthSec2.Value = txtDistance.Value;
                }
                else
                {
                    optDistanceFromUpperNode.Checked = true;
                    txtLengthSec1.Value = txtDistance.Value;
                }
            }
            else
            {
                optDistanceFromUpperNode.Checked = true;
                txtLengthSec1.Value = txtDistance.Value;
            }
        }
        #endregion

        #region Name handling
        /// <summary>
        /// Mirrors the new-node name into the sketch labels and the read-only node boxes of both
        /// new sections. It fires on every change, including each attempt in InitalizePipesNames.
        /// </summary>
        private void NameNewNode_TextChanged(object sender, EventArgs e)
        {
            lblToNodePipeline1.Text = txtNameNewNode.Text;
            lblFromNodePipeline2.Text = txtNameNewNode.Text;

            txtToNodeSec1.Text = txtNameNewNode.Text;
            txtFromNodeSec2.Text = txtNameNewNode.Text;
        }
        private void DistanceOption_CheckedChanged(object sender, EventArgs e)
        {
            // Switching options raises CheckedChanged on both radio buttons. Acting only on the
            // one that became checked makes the lengths recalculate once.
            if (((RadioButton)sender).Checked)
            {
                RefreshPipesLength();
            }
        }

        /// <summary>
        /// The distance goes to the section on the measured side, and the other section gets the
        /// remainder, floored at zero. Example: with original 50 and distance 20 from the upper
        /// node, the lengths are 20 and 30. With distance 60 they are 60 and 0.
        /// </summary>
        private void RefreshPipesLength()
        {   
            if (optDistanceFromUpperNode.Checked)
            {
                txtLengthSec1.Value = txtDistance.Value;
                
                if ((txtOriginalLength.Value - txtDistance.Value) < 0)
                {
                    txtLengthSec2.Value = 0;
                }
                else
                {
                    txtLengthSec2.Value = txtOriginalLength.Value - txtDistance.Value;
                }
            }
            else
            {
                txtLengthSec2.Value = txtDistance.Value;

                if ((txtOriginalLength.Value - txtDistance.Value) < 0)
                {
                    txtLengthSec1.Value = 0;
                }
                else
                {
                    txtLengthSec1.Value = txtOriginalLength.Value - txtDistance.Value;
                }
            }
        }

        /// <summary>
        /// Appends a to z in turn to the upper node's name, or to the lower node's name when
        /// measuring from below, and stops at the first name CheckNewNodeNameIsValid accepts.
        /// Example: "MH10" is tried as "MH10a", then "MH10b". If all 26 are taken, the loop ends
        /// with the "z" candidate left in the box.
        /// </summary>
        private void InitalizePipesNames()
        {
            int orderNumber = 0;
            while (true)
            {
                char letter;
                if (!TryGetAlphabetLetterByOrderyNumber(orderNumber = orderNumber + 1, out letter))
                    break;

                if (optDistanceFromUpperNode.Checked)
                    txtNameNewNode.Text = txtFromNodeSec1.Text.Trim() + letter;
                else
                    txtNameNewNode.Text = txtToNodeSec2.Text.Trim() + letter;

                if (CheckNewNodeNameIsValid())
                    break;
            }

            txtNameSec2.Text = BuildNewSectionName();
        }

        /// <summary>
        /// This has a side effect: it writes the candidate into m_newNode and runs auto-naming,
        /// which may change it. It then checks the node's resulting OBJ_Key against nodes whose
        /// OBJ_Deleted is null, whichever naming mode is active.
        /// </summary>
        private bool CheckNewNodeNameIsValid()
        {
            string newName = txtNameNewNode.Text;

            if (WCProject.CurrentProject.IsStrang)
                m_newNode.OBJ_AssetNumber = newName;
            else
                m_newNode.OBJ_Key = newName;
            PerformAutonaming(m_newNode);
            
            bool nameIsAlreadyUsed = _context.NODE.Any(node => node.OBJ_Deleted == null && node.OBJ_Key == m_newNode.OBJ_Key);

            return !nameIsAlreadyUsed;
        }

        /// <summary>
        /// Maps 1 to 26 onto a to z. For example, 1 gives 'a' and 26 gives 'z'. Any other number
        /// returns false with 'a', which ends the loop in InitalizePipesNames.
        /// </summary>
        private bool TryGetAlphabetLetterByOrderyNumber(int orderNumber, out char letter)
        {
            // Create a char array from a to z.
            var alphabetLetters = Enumerable.Range('a', 26).Select(i => (char)i).ToArray();

            // Check if orderNumber is within the array as lower and uppder boundries.
            if (orderNumber >= 1 && orderNumber <= alphabetLetters.Length)
            {
                // Adjust the index by subtracting 1 to convert the order to a 0-based index.
                int index = orderNumber - 1;
                letter = alphabetLetters[index];

                return true;
            }

            // Assign a default value if the orderNumber is out of range.
            letter = 'a';
            return false;
        }

        /// <summary>
        /// Passes the currently checked radio button as sender so that the Checked test in
        /// DistanceOption_CheckedChanged passes and the lengths follow the new original length.
        /// </summary>
        private void OriginalLength_ValueChanged(object sender, EventArgs e)
        {
            if (optDistanceFromUpperNode.Checked)
            {
                DistanceOption_CheckedChanged(optDistanceFromUpperNode, e);
            }
            else
            {
                DistanceOption_CheckedChanged(optDistanceFromLowerNode, e);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                m_disposed = true;

                if (disposing)
                {
                    // Unhooks the same handlers that InitializeComponent hooked, before the
                    // components are disposed.
                    cmdCancel.Click -= cmdCancel_Click;
                    cmdOk.Click -= cmdOk_Click;
                    txtDistance.ValueChanged -= txtDistance_ValueChanged;
                    txtOriginalLength.ValueChanged -= OriginalLength_ValueChanged;
                    optDistanceFromLowerNode.CheckedChanged -= DistanceOption_CheckedChanged;
                    optDistanceFromUpperNode.CheckedChanged -= DistanceOption_CheckedChanged;
                    txtNameNewNode.TextChanged -= NameNewNode_TextChanged;

                    Shown -= Form_Shown;

                    if (components != null)
                        components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// A distance change recalculates both section lengths for the current option.
        /// </summary>
        private void txtDistance_ValueChanged(object sender, EventArgs e) => RefreshPipesLength();
        #region New Code
        /// <summary>
        /// Created in Split and filled in by the naming and length steps, then saved by
        /// cmdOk_Click.
        /// </summary>
        private NODE m_newNode;
        private SECTION m_newSection;
        private string m_NewNodeWKT;
        #endregion


        #region Auto Generated

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpOriginal;
        private System.Windows.Forms.Label lblToNodeOriginal;
        private System.Windows.Forms.Label lblFromNodeOriginal;
        private System.Windows.Forms.PictureBox picOriginal;
        private System.Windows.Forms.GroupBox grpNew;
        private System.Windows.Forms.Label lblToNodePipeline2;
        private System.Windows.Forms.Label lblFromNodePipeline2;
        private System.Windows.Forms.Label lblToNodePipeline1;
        private System.Windows.Forms.Label lblFromNodePipeline1;
        private System.Windows.Forms.PictureBox picPipeline2;
        private System.Windows.Forms.PictureBox picPipeline1;
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.Label lblNameNewNode;
        private System.Windows.Forms.Label lblNameSec2;
        private System.Windows.Forms.Label lblToNodeSec2;
        private System.Windows.Forms.Label lblFromNodeSec2;
        private System.Windows.Forms.Label lblNameSec1;
        private System.Windows.Forms.Label lblToNodeSec1;
        private System.Windows.Forms.Label lblFromNodeSec1;
        private System.Windows.Forms.TextBox txtNameNewNode;
        private System.Windows.Forms.TextBox txtNameSec2;
        private System.Windows.Forms.TextBox txtToNodeSec2;
        private System.Windows.Forms.TextBox txtFromNodeSec2;
        private System.Windows.Forms.TextBox txtNameSec1;
        private System.Windows.Forms.TextBox txtToNodeSec1;
        private System.Windows.Forms.TextBox txtFromNodeSec1;
        private System.Windows.Forms.CheckBox chkOverflow;
        private System.Windows.Forms.RadioButton optDistanceFromLowerNode;
        private System.Windows.Forms.RadioButton optDistanceFromUpperNode;
        private Label label10;
        private Label label9;
        private NumericUpDown txtDistance;
        private Label lblOriginalLengthUnit;
        private NumericUpDown txtOriginalLength;
        private NumericUpDown txtLengthSec2;
        private NumericUpDown txtLengthSec1;
        private Label lblLengthSec2;
        private Label lblLengthSec1;

        /// <summary>
        /// The upper-node option starts checked. The distance, original-length and length boxes
        /// allow 0 to 1000000 with two decimals and a step of 0.01. The node boxes of the new
        /// sections are read-only and are filled in code.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpOriginal = new System.Windows.Forms.GroupBox();
            this.lblOriginalLengthUnit = new System.Windows.Forms.Label();
            this.txtOriginalLength = new System.Windows.Forms.NumericUpDown();
            this.lblToNodeOriginal = new System.Windows.Forms.Label();
            this.lblFromNodeOriginal = new System.Windows.Forms.Label();
            this.picOriginal = new System.Windows.Forms.PictureBox();
            this.grpNew = new System.Windows.Forms.GroupBox();
            this.txtLengthSec2 = new System.Windows.Forms.NumericUpDown();
            this.txtLengthSec1 = new System.Windows.Forms.NumericUpDown();
            this.lblLengthSec2 = new System.Windows.Forms.Label();
            this.lblLengthSec1 = new System.Windows.Forms.Label();
            this.txtDistance = new System.Windows.Forms.NumericUpDown();
            this.chkOverflow = new System.Windows.Forms.CheckBox();
            this.optDistanceFromLowerNode = new System.Windows.Forms.RadioButton();
            this.optDistanceFromUpperNode = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.lblNameNewNode = new System.Windows.Forms.Label();
            this.lblNameSec2 = new System.Windows.Forms.Label();
            this.lblToNodeSec2 = new System.Windows.Forms.Label();
            this.lblFromNodeSec2 = new System.Windows.Forms.Label();
            this.lblNameSec1 = new System.Windows.Forms.Label();
            this.lblToNodeSec1 = new System.Windows.Forms.Label();
            this.lblFromNodeSec1 = new System.Windows.Forms.Label();
            this.txtNameNewNode = new System.Windows.Forms.TextBox();
            this.txtNameSec2 = new System.Windows.Forms.TextBox();
            this.txtToNodeSec2 = new System.Windows.Forms.TextBox();
            this.txtFromNodeSec2 = new System.Windows.Forms.TextBox();
            this.txtNameSec1 = new System.Windows.Forms.TextBox();
            this.txtToNodeSec1 = new System.Windows.Forms.TextBox();
            this.txtFromNodeSec1 = new System.Windows.Forms.TextBox();
            this.lblToNodePipeline2 = new System.Windows.Forms.Label();
            this.lblFromNodePipeline2 = new System.Windows.Forms.Label();
            this.lblToNodePipeline1 = new System.Windows.Forms.Label();
            this.lblFromNodePipeline1 = new System.Windows.Forms.Label();
            this.picPipeline2 = new System.Windows.Forms.PictureBox();
            this.picPipeline1 = new System.Windows.Forms.PictureBox();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.grpOriginal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOriginalLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOriginal)).BeginInit();
            this.grpNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLengthSec2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLengthSec1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPipeline2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPipeline1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(663, 4);
            this.cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(206, 4);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(459, 4);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(561, 4);
            this.cmdOk.Click += cmdOk_Click;
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 4);
            // 
            // panelBottom
            // 
            this.panelBottom.Location = new System.Drawing.Point(0, 397);
            this.panelBottom.Size = new System.Drawing.Size(767, 50);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.grpOriginal);
            this.panelContent.Controls.Add(this.grpNew);
            this.panelContent.Size = new System.Drawing.Size(767, 361);
            // 
            // grpOriginal
            // 
            this.grpOriginal.Controls.Add(this.lblOriginalLengthUnit);
            this.grpOriginal.Controls.Add(this.txtOriginalLength);
            this.grpOriginal.Controls.Add(this.lblToNodeOriginal);
            this.grpOriginal.Controls.Add(this.lblFromNodeOriginal);
            this.grpOriginal.Controls.Add(this.picOriginal);
            this.grpOriginal.Location = new System.Drawing.Point(8, 6);
            this.grpOriginal.Name = "grpOriginal";
            this.grpOriginal.Size = new System.Drawing.Size(748, 105);
            this.grpOriginal.TabIndex = 12;
            this.grpOriginal.TabStop = false;
            this.grpOriginal.Text = "Original Pipeline";
            // 
            // lblOriginalLengthUnit
            // 
            this.lblOriginalLengthUnit.AutoSize = true;
            this.lblOriginalLengthUnit.Location = new System.Drawing.Point(422, 71);
            this.lblOriginalLengthUnit.Name = "lblOriginalLengthUnit";
            this.lblOriginalLengthUnit.Size = new System.Drawing.Size(15, 13);
            this.lblOriginalLengthUnit.TabIndex = 41;
            this.lblOriginalLengthUnit.Text = "m";
            // 
            // txtOriginalLength
            // 
            this.txtOriginalLength.DecimalPlaces = 2;
            this.txtOriginalLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtOriginalLength.Location = new System.Drawing.Point(328, 69);
            this.txtOriginalLength.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtOriginalLength.Name = "txtOriginalLength";
            this.txtOriginalLength.Size = new System.Drawing.Size(88, 20);
            this.txtOriginalLength.TabIndex = 40;
            this.txtOriginalLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtOriginalLength.ValueChanged += OriginalLength_ValueChanged;
            // 
            // lblToNodeOriginal
            // 
            this.lblToNodeOriginal.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToNodeOriginal.Location = new System.Drawing.Point(472, 70);
            this.lblToNodeOriginal.Name = "lblToNodeOriginal";
            this.lblToNodeOriginal.Size = new System.Drawing.Size(260, 20);
            this.lblToNodeOriginal.TabIndex = 12;
            this.lblToNodeOriginal.Text = "-";
            this.lblToNodeOriginal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblFromNodeOriginal
            // 
            this.lblFromNodeOriginal.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromNodeOriginal.Location = new System.Drawing.Point(6, 70);
            this.lblFromNodeOriginal.Name = "lblFromNodeOriginal";
            this.lblFromNodeOriginal.Size = new System.Drawing.Size(260, 20);
            this.lblFromNodeOriginal.TabIndex = 11;
            this.lblFromNodeOriginal.Text = "-";
            // 
            // picOriginal
            // 
            this.picOriginal.Location = new System.Drawing.Point(8, 19);
            this.picOriginal.Name = "picOriginal";
            this.picOriginal.Size = new System.Drawing.Size(724, 44);
            this.picOriginal.TabIndex = 10;
            this.picOriginal.TabStop = false;
            // 
            // grpNew
            // 
            this.grpNew.Controls.Add(this.txtLengthSec2);
            this.grpNew.Controls.Add(this.txtLengthSec1);
            this.grpNew.Controls.Add(this.lblLengthSec2);
            this.grpNew.Controls.Add(this.lblLengthSec1);
            this.grpNew.Controls.Add(this.txtDistance);
            this.grpNew.Controls.Add(this.chkOverflow);
            this.grpNew.Controls.Add(this.optDistanceFromLowerNode);
            this.grpNew.Controls.Add(this.optDistanceFromUpperNode);
            this.grpNew.Controls.Add(this.label10);
            this.grpNew.Controls.Add(this.label9);
            this.grpNew.Controls.Add(this.lblDistance);
            this.grpNew.Controls.Add(this.lblNameNewNode);
            this.grpNew.Controls.Add(this.lblNameSec2);
            this.grpNew.Controls.Add(this.lblToNodeSec2);
            this.grpNew.Controls.Add(this.lblFromNodeSec2);
            this.grpNew.Controls.Add(this.lblNameSec1);
            this.grpNew.Controls.Add(this.lblToNodeSec1);
            this.grpNew.Controls.Add(this.lblFromNodeSec1);
            this.grpNew.Controls.Add(this.txtNameNewNode);
            this.grpNew.Controls.Add(this.txtNameSec2);
            this.grpNew.Controls.Add(this.txtToNodeSec2);
            this.grpNew.Controls.Add(this.txtFromNodeSec2);
            this.grpNew.Controls.Add(this.txtNameSec1);
            this.grpNew.Controls.Add(this.txtToNodeSec1);
            this.grpNew.Controls.Add(this.txtFromNodeSec1);
            this.grpNew.Controls.Add(this.lblToNodePipeline2);
            this.grpNew.Controls.Add(this.lblFromNodePipeline2);
            this.grpNew.Controls.Add(this.lblToNodePipeline1);
            this.grpNew.Controls.Add(this.lblFromNodePipeline1);
            this.grpNew.Controls.Add(this.picPipeline2);
            this.grpNew.Controls.Add(this.picPipeline1);
            this.grpNew.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpNew.Location = new System.Drawing.Point(8, 117);
            this.grpNew.Name = "grpNew";
            this.grpNew.Size = new System.Drawing.Size(748, 231);
            this.grpNew.TabIndex = 13;
            this.grpNew.TabStop = false;
            this.grpNew.Text = "New Pipelines";
            // 
            // txtLengthSec2
            // 
            this.txtLengthSec2.DecimalPlaces = 2;
            this.txtLengthSec2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtLengthSec2.Location = new System.Drawing.Point(325, 177);
            this.txtLengthSec2.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtLengthSec2.Name = "txtLengthSec2";
            this.txtLengthSec2.Size = new System.Drawing.Size(88, 20);
            this.txtLengthSec2.TabIndex = 43;
            // 
            // txtLengthSec1
            // 
            this.txtLengthSec1.DecimalPlaces = 2;
            this.txtLengthSec1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtLengthSec1.Location = new System.Drawing.Point(325, 113);
            this.txtLengthSec1.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtLengthSec1.Name = "txtLengthSec1";
            this.txtLengthSec1.Size = new System.Drawing.Size(88, 20);
            this.txtLengthSec1.TabIndex = 42;
            // 
            // lblLengthSec2
            // 
            this.lblLengthSec2.AutoSize = true;
            this.lblLengthSec2.Location = new System.Drawing.Point(325, 161);
            this.lblLengthSec2.Name = "lblLengthSec2";
            this.lblLengthSec2.Size = new System.Drawing.Size(40, 13);
            this.lblLengthSec2.TabIndex = 41;
            this.lblLengthSec2.Text = "Length";
            // 
            // lblLengthSec1
            // 
            this.lblLengthSec1.AutoSize = true;
            this.lblLengthSec1.Location = new System.Drawing.Point(325, 97);
            this.lblLengthSec1.Name = "lblLengthSec1";
            this.lblLengthSec1.Size = new System.Drawing.Size(40, 13);
            this.lblLengthSec1.TabIndex = 40;
            this.lblLengthSec1.Text = "Length";
            // 
            // txtDistance
            // 
            this.txtDistance.DecimalPlaces = 2;
            this.txtDistance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtDistance.Location = new System.Drawing.Point(133, 37);
            this.txtDistance.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtDistance.Name = "txtDistance";
            this.txtDistance.Size = new System.Drawing.Size(88, 20);
            this.txtDistance.TabIndex = 39;
            this.txtDistance.ValueChanged += txtDistance_ValueChanged;
            // 
            // chkOverflow
            // 
            this.chkOverflow.AutoSize = true;
            this.chkOverflow.Location = new System.Drawing.Point(245, 61);
            this.chkOverflow.Name = "chkOverflow";
            this.chkOverflow.Size = new System.Drawing.Size(79, 17);
            this.chkOverflow.TabIndex = 38;
            this.chkOverflow.Text = "Hochpunkt";
            this.chkOverflow.UseVisualStyleBackColor = true;
            this.chkOverflow.Visible = false;
            // 
            // optDistanceFromLowerNode
            // 
            this.optDistanceFromLowerNode.AutoSize = true;
            this.optDistanceFromLowerNode.Location = new System.Drawing.Point(245, 37);
            this.optDistanceFromLowerNode.Name = "optDistanceFromLowerNode";
            this.optDistanceFromLowerNode.Size = new System.Drawing.Size(145, 17);
            this.optDistanceFromLowerNode.TabIndex = 37;
            this.optDistanceFromLowerNode.Text = "Distance from lower node";
            this.optDistanceFromLowerNode.UseVisualStyleBackColor = true;
            this.optDistanceFromLowerNode.CheckedChanged += DistanceOption_CheckedChanged;
            // 
            // optDistanceFromUpperNode
            // 
            this.optDistanceFromUpperNode.AutoSize = true;
            this.optDistanceFromUpperNode.Location = new System.Drawing.Point(245, 17);
            this.optDistanceFromUpperNode.Name = "optDistanceFromUpperNode";
            this.optDistanceFromUpperNode.Size = new System.Drawing.Size(147, 17);
            this.optDistanceFromUpperNode.TabIndex = 36;
            this.optDistanceFromUpperNode.Text = "Distance from upper node";
            this.optDistanceFromUpperNode.Checked = true;
            this.optDistanceFromUpperNode.UseVisualStyleBackColor = true;
            this.optDistanceFromUpperNode.CheckedChanged += DistanceOption_CheckedChanged;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 181);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(20, 13);
            this.label10.TabIndex = 35;
            this.label10.Text = "#2";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 117);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 13);
            this.label9.TabIndex = 34;
            this.label9.Text = "#1";
            // 
            // lblDistance
            // 
            this.lblDistance.AutoSize = true;
            this.lblDistance.Location = new System.Drawing.Point(133, 21);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(49, 13);
            this.lblDistance.TabIndex = 33;
            this.lblDistance.Text = "Distance";
            // 
            // lblNameNewNode
            // 
            this.lblNameNewNode.AutoSize = true;
            this.lblNameNewNode.Location = new System.Drawing.Point(37, 21);
            this.lblNameNewNode.Name = "lblNameNewNode";
            this.lblNameNewNode.Size = new System.Drawing.Size(56, 13);
            this.lblNameNewNode.TabIndex = 32;
            this.lblNameNewNode.Text = "New node";
            // 
            // lblNameSec2
            // 
            this.lblNameSec2.AutoSize = true;
            this.lblNameSec2.Location = new System.Drawing.Point(229, 161);
            this.lblNameSec2.Name = "lblNameSec2";
            this.lblNameSec2.Size = new System.Drawing.Size(35, 13);
            this.lblNameSec2.TabIndex = 31;
            this.lblNameSec2.Text = "Name";
            // 
            // lblToNodeSec2
            // 
            this.lblToNodeSec2.AutoSize = true;
            this.lblToNodeSec2.Location = new System.Drawing.Point(133, 161);
            this.lblToNodeSec2.Name = "lblToNodeSec2";
            this.lblToNodeSec2.Size = new System.Drawing.Size(63, 13);
            this.lblToNodeSec2.TabIndex = 30;
            this.lblToNodeSec2.Text = "Lower node";
            // 
            // lblFromNodeSec2
            // 
            this.lblFromNodeSec2.AutoSize = true;
            this.lblFromNodeSec2.Location = new System.Drawing.Point(37, 161);
            this.lblFromNodeSec2.Name = "lblFromNodeSec2";
            this.lblFromNodeSec2.Size = new System.Drawing.Size(56, 13);
            this.lblFromNodeSec2.TabIndex = 29;
            this.lblFromNodeSec2.Text = "New node";
            // 
            // lblNameSec1
            // 
            this.lblNameSec1.AutoSize = true;
            this.lblNameSec1.Location = new System.Drawing.Point(229, 97);
            this.lblNameSec1.Name = "lblNameSec1";
            this.lblNameSec1.Size = new System.Drawing.Size(35, 13);
            this.lblNameSec1.TabIndex = 28;
            this.lblNameSec1.Text = "Name";
            // 
            // lblToNodeSec1
            // 
            this.lblToNodeSec1.AutoSize = true;
            this.lblToNodeSec1.Location = new System.Drawing.Point(133, 97);
            this.lblToNodeSec1.Name = "lblToNodeSec1";
            this.lblToNodeSec1.Size = new System.Drawing.Size(56, 13);
            this.lblToNodeSec1.TabIndex = 27;
            this.lblToNodeSec1.Text = "New node";
            // 
            // lblFromNodeSec1
            // 
            this.lblFromNodeSec1.AutoSize = true;
            this.lblFromNodeSec1.Location = new System.Drawing.Point(37, 97);
            this.lblFromNodeSec1.Name = "lblFromNodeSec1";
            this.lblFromNodeSec1.Size = new System.Drawing.Size(63, 13);
            this.lblFromNodeSec1.TabIndex = 26;
            this.lblFromNodeSec1.Text = "Upper node";
            // 
            // txtNameNewNode
            // 
            this.txtNameNewNode.Location = new System.Drawing.Point(37, 37);
            this.txtNameNewNode.Name = "txtNameNewNode";
            this.txtNameNewNode.Size = new System.Drawing.Size(88, 20);
            this.txtNameNewNode.TabIndex = 24;
            this.txtNameNewNode.TextChanged += NameNewNode_TextChanged;
            // 
            // txtNameSec2
            // 
            this.txtNameSec2.Location = new System.Drawing.Point(229, 177);
            this.txtNameSec2.Name = "txtNameSec2";
            this.txtNameSec2.Size = new System.Drawing.Size(88, 20);
            this.txtNameSec2.TabIndex = 23;
            // 
            // txtToNodeSec2
            // 
            this.txtToNodeSec2.Location = new System.Drawing.Point(133, 177);
            this.txtToNodeSec2.Name = "txtToNodeSec2";
            this.txtToNodeSec2.ReadOnly = true;
            this.txtToNodeSec2.Size = new System.Drawing.Size(88, 20);
            this.txtToNodeSec2.TabIndex = 22;
            // 
            // txtFromNodeSec2
            // 
            this.txtFromNodeSec2.Location = new System.Drawing.Point(37, 177);
            this.txtFromNodeSec2.Name = "txtFromNodeSec2";
            this.txtFromNodeSec2.ReadOnly = true;
            this.txtFromNodeSec2.Size = new System.Drawing.Size(88, 20);
            this.txtFromNodeSec2.TabIndex = 21;
            // 
            // txtNameSec1
            // 
            this.txtNameSec1.Location = new System.Drawing.Point(229, 113);
            this.txtNameSec1.Name = "txtNameSec1";
            this.txtNameSec1.Size = new System.Drawing.Size(88, 20);
            this.txtNameSec1.TabIndex = 20;
            // 
            // txtToNodeSec1
            // 
            this.txtToNodeSec1.Location = new System.Drawing.Point(133, 113);
            this.txtToNodeSec1.Name = "txtToNodeSec1";
            this.txtToNodeSec1.ReadOnly = true;
            this.txtToNodeSec1.Size = new System.Drawing.Size(88, 20);
            this.txtToNodeSec1.TabIndex = 19;
            // 
            // txtFromNodeSec1
            // 
            this.txtFromNodeSec1.Location = new System.Drawing.Point(37, 113);
            this.txtFromNodeSec1.Name = "txtFromNodeSec1";
            this.txtFromNodeSec1.ReadOnly = true;
            this.txtFromNodeSec1.Size = new System.Drawing.Size(88, 20);
            this.txtFromNodeSec1.TabIndex = 18;
            // 
            // lblToNodePipeline2
            // 
            this.lblToNodePipeline2.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToNodePipeline2.Location = new System.Drawing.Point(581, 205);
            this.lblToNodePipeline2.Name = "lblToNodePipeline2";
            this.lblToNodePipeline2.Size = new System.Drawing.Size(156, 20);
            this.lblToNodePipeline2.TabIndex = 17;
            this.lblToNodePipeline2.Text = "-";
            this.lblToNodePipeline2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblFromNodePipeline2
            // 
            this.lblFromNodePipeline2.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromNodePipeline2.Location = new System.Drawing.Point(425, 205);
            this.lblFromNodePipeline2.Name = "lblFromNodePipeline2";
            this.lblFromNodePipeline2.Size = new System.Drawing.Size(156, 20);
            this.lblFromNodePipeline2.TabIndex = 16;
            this.lblFromNodePipeline2.Text = "-";
            // 
            // lblToNodePipeline1
            // 
            this.lblToNodePipeline1.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToNodePipeline1.Location = new System.Drawing.Point(581, 141);
            this.lblToNodePipeline1.Name = "lblToNodePipeline1";
            this.lblToNodePipeline1.Size = new System.Drawing.Size(156, 20);
            this.lblToNodePipeline1.TabIndex = 15;
            this.lblToNodePipeline1.Text = "-";
            this.lblToNodePipeline1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblFromNodePipeline1
            // 
            this.lblFromNodePipeline1.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromNodePipeline1.Location = new System.Drawing.Point(425, 141);
            this.lblFromNodePipeline1.Name = "lblFromNodePipeline1";
            this.lblFromNodePipeline1.Size = new System.Drawing.Size(156, 20);
            this.lblFromNodePipeline1.TabIndex = 14;
            this.lblFromNodePipeline1.Text = "-";
            // 
            // picPipeline2
            // 
            this.picPipeline2.Location = new System.Drawing.Point(425, 169);
            this.picPipeline2.Name = "picPipeline2";
            this.picPipeline2.Size = new System.Drawing.Size(312, 36);
            this.picPipeline2.TabIndex = 13;
            this.picPipeline2.TabStop = false;
            // 
            // picPipeline1
            // 
            this.picPipeline1.Location = new System.Drawing.Point(425, 105);
            this.picPipeline1.Name = "picPipeline1";
            this.picPipeline1.Size = new System.Drawing.Size(312, 36);
            this.picPipeline1.TabIndex = 12;
            this.picPipeline1.TabStop = false;
            // 
            // PipelineSplitDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 447);
            this.Name = "PipelineSplitDialog";
            this.Shown += Form_Shown;
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.grpOriginal.ResumeLayout(false);
            this.grpOriginal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOriginalLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOriginal)).EndInit();
            this.grpNew.ResumeLayout(false);
            this.grpNew.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLengthSec2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLengthSec1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPipeline2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPipeline1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
