/*
 * A drop target that shows one mapping element as a colored label. Dropping a palette cell from
 * the grid reads its AdvancedMappingDragElement, and CatalogFieldElementControlService opens the
 * matching dialog and builds a MappingElement. The label text and colors are then redrawn. The
 * right-click menu adds a substring function through the service or removes it, and the label then
 * shows the function form. Dragging a filled label with the left button starts a drag that carries
 * this control itself.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    public class CatalogFieldElementControl : UserControl
    {
        private CatalogFieldElementControlService m_service;

        /// <summary>
        /// Kind of source last dropped, which drives the background color. It is set before the
        /// service runs, so it can differ from Element when a dialog is cancelled.
        /// </summary>
        public CatalogFieldElementType ElementType { get; set; }

        private MappingElement m_element;
        /// <summary>
        /// Read-only from outside; it is set only by a drop and cleared by Clear.
        /// </summary>
        public MappingElement Element
        {
            get { return m_element; }
        }
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor.CatalogFieldElementControl";

        private System.ComponentModel.IContainer components;
        private Label lblElementDisplay;
        private ContextMenuStrip contextMenuPredefinedFunctions;
        private ToolStripMenuItem substringToolStripMenuItem;
        private ToolStripMenuItem removeFunctionToolStripMenuItem;

        private readonly Dictionary<MappingElementType, CatalogFieldElementType> m_mappindTypeDictionary = new Dictionary<MappingElementType, CatalogFieldElementType>()
        {
            { MappingElementType.CatalogField, CatalogFieldElementType.CatalogField },
            { MappingElementType.StringTypedInByUser, CatalogFieldElementType.String }
        };

        public CatalogFieldElementControl()
        {
            InitializeComponent();
            m_service = new CatalogFieldElementControlService();
        }

        /// <summary>
        /// Resets to an empty slot; with empty text, ChangeColor paints the label white on white.
        /// </summary>
        public void Clear()
        {
            ElementType = CatalogFieldElementType.Empty;
            m_element = null;
            ChangeAppearance();
        }

        private void lblElementDisplay_DragDrop(object sender, DragEventArgs e)
        {
            // Only a grid text cell is accepted. Data in any other format, such as this control
            // dragged from another slot, gives null and the drop is ignored.
            var data = (DataGridViewTextBoxCell)e.Data.GetData(typeof(DataGridViewTextBoxCell));
            if (data == null)
            {
                return;
            }

            AdvancedMappingDragElement mappingElement = data.Tag as AdvancedMappingDragElement;
            if (mappingElement == null)
            {
                // The previous Element and label text are kept here; only the type is reset.
                ElementType = CatalogFieldElementType.Empty;
                return;
            }
            ElementType = mappingElement.CatalogFieldElementType;

            // Null when the user cancels the dialog. ChangeAppearance then clears the text even
            // though ElementType keeps the dropped kind.
            m_element = m_service.GetElement(mappingElement);
            ChangeAppearance();
        }

        private void lblElementDisplay_DragEnter(object sender, DragEventArgs e)
        {
            // Copy is offered only when the drag carries a grid text cell.
            e.Effect = e.Data.GetDataPresent(typeof(DataGridViewTextBoxCell)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void lblElementDisplay_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void lblElementDisplay_MouseDown(object sender, MouseEventArgs e)
        {
            // An empty slot, or any button other than the left one, starts no drag, which leaves
            // right clicks to the context menu.
            if (string.IsNullOrEmpty(lblElementDisplay.Text) || e.Button != MouseButtons.Left)
            {
                return;
            }

            lblElementDisplay.DoDragDrop(this, DragDropEffects.Copy | DragDropEffects.Move);
        }

        /// <summary>
        /// Menu texts are set each time the menu opens, replacing the designer texts.
        /// </summary>
        private void contextMenuPredefinedFunctions_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SetTranslationsForRightClickMenu();
        }

        private void substringToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddSubstringFunction();
        }

        private void removeFunctionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveFunction();
        }

        private void ChangeAppearance()
        {
            // Text is empty without an element. With a function it takes the function form, such
            // as Substring(Code,2,5); otherwise it is the element caption.
            lblElementDisplay.Text = m_element != null ? m_element.Function != null ? m_service.GetFunctionTypeTranslation(m_element.Function, m_element.Caption) : m_element.Caption : string.Empty;
            ChangeColor();
        }

        private void ChangeColor()
        {
            // These defaults apply to Empty and to any type the switch does not list.
            System.Drawing.Color backgroundColor = System.Drawing.Color.White;
            System.Drawing.Color foregroundColor = System.Drawing.Color.Black;
            switch (ElementType)
            {
                case CatalogFieldElementType.CatalogField:
                    backgroundColor = System.Drawing.Color.NavajoWhite;
                    break;
                case CatalogFieldElementType.String:
                    backgroundColor = System.Drawing.Color.YellowGreen;
                    foregroundColor = System.Drawing.Color.Black;
                    break;
                case CatalogFieldElementType.CatalogCustomField:
                    backgroundColor = System.Drawing.Color.RosyBrown;
                    foregroundColor = System.Drawing.Color.Black;
                    break;
                case CatalogFieldElementType.InternalListField:
                    backgroundColor = System.Drawing.Color.DeepPink;
                    break;
            }

            // A function overrides the type color, so every element with a function shows olive.
            if (m_element != null && m_element.Function != null)
            {
                backgroundColor = System.Drawing.Color.Olive;
            }

            // An empty label is painted white on white, so it looks blank whatever its type.
            lblElementDisplay.BackColor = lblElementDisplay.Text != string.Empty ? backgroundColor : System.Drawing.Color.White;
            lblElementDisplay.ForeColor = lblElementDisplay.Text != string.Empty ? foregroundColor : System.Drawing.Color.White;
        }

        private void SetTranslationsForRightClickMenu()
        {
            substringToolStripMenuItem.Text = Translation.Txt(CLASS_NAME, "substringFunction", "Add substring function");
            removeFunctionToolStripMenuItem.Text = Translation.Txt(CLASS_NAME, "removeFunctionToolStripMenuItem", "Remove function");
        }

        private void RemoveFunction()
        {
            // Without an element, only the display is refreshed.
            if (m_element != null)
            {
                m_element.Function = null;
            }

            ChangeAppearance();
        }

        private void AddSubstringFunction()
        {
            if (m_element == null)
            {
                return;
            }

            // A cancelled parameter dialog makes CreateFunction return null, which also clears a
            // function set earlier.
            m_element.Function = m_service.CreateFunction();
            ChangeAppearance();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 144×32 label fills the control, accepts drops, owns the context menu
        /// and is wired to the drag and mouse handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblElementDisplay = new Label();
            this.contextMenuPredefinedFunctions = new ContextMenuStrip(this.components);
            this.substringToolStripMenuItem = new ToolStripMenuItem();
            this.removeFunctionToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuPredefinedFunctions.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblElementDisplay
            // 
            this.lblElementDisplay.AllowDrop = true;
            this.lblElementDisplay.BackColor = System.Drawing.Color.White;
            this.lblElementDisplay.ContextMenuStrip = this.contextMenuPredefinedFunctions;
            this.lblElementDisplay.Location = new System.Drawing.Point(0, 0);
            this.lblElementDisplay.Name = "lblElementDisplay";
            this.lblElementDisplay.Size = new System.Drawing.Size(144, 32);
            this.lblElementDisplay.TabIndex = 0;
            this.lblElementDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblElementDisplay.DragDrop += new DragEventHandler(this.lblElementDisplay_DragDrop);
            this.lblElementDisplay.DragEnter += new DragEventHandler(this.lblElementDisplay_DragEnter);
            this.lblElementDisplay.DragOver += new DragEventHandler(this.lblElementDisplay_DragOver);
            this.lblElementDisplay.MouseDown += new MouseEventHandler(this.lblElementDisplay_MouseDown);
            // 
            // contextMenuPredefinedFunctions
            // 
            this.contextMenuPredefinedFunctions.Items.AddRange(new ToolStripItem[] {
            this.substringToolStripMenuItem,
            this.removeFunctionToolStripMenuItem});
            this.contextMenuPredefinedFunctions.Name = "contextMenuPredefinedFunctions";
            this.contextMenuPredefinedFunctions.Size = new System.Drawing.Size(166, 48);
            this.contextMenuPredefinedFunctions.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuPredefinedFunctions_Opening);
            // 
            // substringToolStripMenuItem
            // 
            this.substringToolStripMenuItem.Name = "substringToolStripMenuItem";
            this.substringToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.substringToolStripMenuItem.Text = "Substring";
            this.substringToolStripMenuItem.Click += new EventHandler(this.substringToolStripMenuItem_Click);
            // 
            // removeFunctionToolStripMenuItem
            // 
            this.removeFunctionToolStripMenuItem.Name = "removeFunctionToolStripMenuItem";
            this.removeFunctionToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.removeFunctionToolStripMenuItem.Text = "Remove function";
            this.removeFunctionToolStripMenuItem.Click += new EventHandler(this.removeFunctionToolStripMenuItem_Click);
            // 
            // CatalogFieldElementControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblElementDisplay);
            this.Name = "CatalogFieldElementControl";
            this.Size = new System.Drawing.Size(144, 32);
            this.contextMenuPredefinedFunctions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
