/*
 * Lets the user choose where an inspection-dir field takes its value from. The editor writes the
 * choice into the given CustomFieldModel in place, as the number of an InspectionDirKeyType in
 * Property. For the user-defined source, five text boxes fill PatternParameters. After every
 * change the parent IEditor is asked to refresh the pattern through UpdatePatternField. The
 * constructor sets m_currentField and m_parent before LoadPropertyValues, because checking a radio
 * button there runs Radio_CheckedChanged, which uses both.
 */
namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using TORLATIX.Core;
    using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Model;

    public class InspectionDirProperty : UserControl
    {
        private const string CLASS_NAME = "PluginProjectMediaFilesRenaming.SettingsPanelControl.InspectionDirProperty";

        /// <summary>
        /// The caller's instance, not a copy, so every edit here changes the field the parent
        /// holds.
        /// </summary>
        private CustomFieldModel m_currentField;
        private IEditor m_parent;
        private IContainer components;
        private GroupBox groupBox;
        private Label labelValue0;
        private Label labelValue1;
        private Label labelValue2;
        private Label labelValue3;
        private Label labelValue4;
        private RadioButton radioBtnTemplateCaption;
        private RadioButton radioBtnTemplateItem;
        private RadioButton radioBtnDatabase;
        private RadioButton radioBtnCustom;
        private TextBox textBoxCustomValue0;
        private TextBox textBoxCustomValue1;
        private TextBox textBoxCustomValue2;
        private TextBox textBoxCustomValue3;
        private TextBox textBoxCustomValue4;

        public InspectionDirProperty(CustomFieldModel currentField, IEditor parent)
        {
            this.InitializeComponent();
            this.ApplyTranslation();
            this.m_currentField = currentField;
            this.m_parent = parent;
            this.LoadPropertyValues();
        }

        /// <summary>
        /// A Property that is null or not an integer returns early, so no radio button is checked
        /// and the custom boxes stay hidden. A number outside 0 to 3 matches no case and does the
        /// same. Setting Checked raises Radio_CheckedChanged, which rewrites the same Property
        /// value, updates visibility and notifies the parent.
        /// </summary>
        private void LoadPropertyValues()
        {
            if (!int.TryParse(this.m_currentField.Property, out int property))
            {
                return;
            }

            switch ((InspectionDirKeyType)property)
            {
                case InspectionDirKeyType.TemplateCaption:
                    this.radioBtnTemplateCaption.Checked = true;
                    break;
                case InspectionDirKeyType.TemplateItem:
                    this.radioBtnTemplateItem.Checked = true;
                    break;
                case InspectionDirKeyType.DatabaseField:
                    this.radioBtnDatabase.Checked = true;
                    break;
                case InspectionDirKeyType.CustomValues:
                    // When PatternParameters is set, it must hold at least five entries, since
                    // indexes 0 to 4 are read.
                    if (this.m_currentField.PatternParameters != null)
                    {
                        this.textBoxCustomValue0.Text = this.m_currentField.PatternParameters[0];
                        this.textBoxCustomValue1.Text = this.m_currentField.PatternParameters[1];
                        this.textBoxCustomValue2.Text = this.m_currentField.PatternParameters[2];
                        this.textBoxCustomValue3.Text = this.m_currentField.PatternParameters[3];
                        this.textBoxCustomValue4.Text = this.m_currentField.PatternParameters[4];
                    }

                    // The boxes are filled before the button is checked, so the parent is notified
                    // with the loaded values already shown.
                    this.radioBtnCustom.Checked = true;
                    break;
            }
        }

        private void ApplyTranslation()
        {
            this.radioBtnTemplateCaption.Text = Translation.Msg(CLASS_NAME, "TemplateTextCaption", "Template text caption");
            this.radioBtnTemplateItem.Text = Translation.Msg(CLASS_NAME, "TemplateItemList", "Template item");
            this.radioBtnDatabase.Text = Translation.Msg(CLASS_NAME, "DatabaseFieldValue", "Database field value");
            this.radioBtnCustom.Text = Translation.Msg(CLASS_NAME, "UserDefined", "User defined");
        }

        /// <summary>
        /// CheckedChanged fires for the button being unchecked as well as the one being checked.
        /// Acting only on the checked one does the work once per switch.
        /// </summary>
        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            var rbutton = sender as RadioButton;

            if (rbutton == null || !rbutton.Checked)
            {
                return; 
            }

            this.UpdateValueSource();
            this.UpdateTextBoxVisibility();
            this.m_parent.UpdatePatternField(this.m_currentField);
        }

        /// <summary>
        /// Stores the enum number as text. For example, choosing "Template item" sets Property to
        /// "3", and Pattern then renders "{Key:3}".
        /// </summary>
        private void UpdateValueSource()
        {
            if (this.radioBtnTemplateCaption.Checked)
            {
                this.m_currentField.Property = ((int)InspectionDirKeyType.TemplateCaption).ToString();
            }
            else if (this.radioBtnTemplateItem.Checked)
            {
                this.m_currentField.Property = ((int)InspectionDirKeyType.TemplateItem).ToString();
            }
            else if (this.radioBtnDatabase.Checked)
            {
                this.m_currentField.Property = ((int)InspectionDirKeyType.DatabaseField).ToString();
            }
            else if (this.radioBtnCustom.Checked)
            {
                this.m_currentField.Property = ((int)InspectionDirKeyType.CustomValues).ToString();   
            }
        }

        /// <summary>
        /// The five labels and text boxes are shown only while the user-defined source is selected.
        /// </summary>
        private void UpdateTextBoxVisibility()
        {
            this.textBoxCustomValue0.Visible = this.radioBtnCustom.Checked;
            this.textBoxCustomValue1.Visible = this.radioBtnCustom.Checked;
            this.textBoxCustomValue2.Visible = this.radioBtnCustom.Checked;
            this.textBoxCustomValue3.Visible = this.radioBtnCustom.Checked;
            this.textBoxCustomValue4.Visible = this.radioBtnCustom.Checked;
            this.labelValue0.Visible = this.radioBtnCustom.Checked;
            this.labelValue1.Visible = this.radioBtnCustom.Checked;
            this.labelValue2.Visible = this.radioBtnCustom.Checked;
            this.labelValue3.Visible = this.radioBtnCustom.Checked;
            this.labelValue4.Visible = this.radioBtnCustom.Checked;
        }

        /// <summary>
        /// Leaving any one of the five boxes rebuilds the whole five-item array from all of them.
        /// The field gets a new array rather than an edit of the old one, and the parent is then
        /// notified.
        /// </summary>
        private void TextBoxLeave(object sender, EventArgs e)
        {
            this.m_currentField.PatternParameters = new [] {
                this.textBoxCustomValue0.Text,
                this.textBoxCustomValue1.Text,
                this.textBoxCustomValue2.Text,
                this.textBoxCustomValue3.Text,
                this.textBoxCustomValue4.Text
            };

            this.m_parent.UpdatePatternField(this.m_currentField);
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// All four radio buttons sit in groupBox, which makes them mutually exclusive, and all use
        /// Radio_CheckedChanged. The five labels and text boxes start hidden and all use
        /// TextBoxLeave. The texts set here for radioBtnDatabase and radioBtnCustom are replaced by
        /// ApplyTranslation.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.radioBtnTemplateCaption = new System.Windows.Forms.RadioButton();
            this.radioBtnTemplateItem = new System.Windows.Forms.RadioButton();
            this.radioBtnDatabase = new System.Windows.Forms.RadioButton();
            this.radioBtnCustom = new System.Windows.Forms.RadioButton();
            this.labelValue0 = new System.Windows.Forms.Label();
            this.labelValue1 = new System.Windows.Forms.Label();
            this.labelValue2 = new System.Windows.Forms.Label();
            this.labelValue3 = new System.Windows.Forms.Label();
            this.labelValue4 = new System.Windows.Forms.Label();
            this.textBoxCustomValue0 = new System.Windows.Forms.TextBox();
            this.textBoxCustomValue1 = new System.Windows.Forms.TextBox();
            this.textBoxCustomValue2 = new System.Windows.Forms.TextBox();
            this.textBoxCustomValue3 = new System.Windows.Forms.TextBox();
            this.textBoxCustomValue4 = new System.Windows.Forms.TextBox();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.radioBtnTemplateCaption);
            this.groupBox.Controls.Add(this.radioBtnTemplateItem);
            this.groupBox.Controls.Add(this.radioBtnDatabase);
            this.groupBox.Controls.Add(this.radioBtnCustom);
            this.groupBox.Location = new System.Drawing.Point(0, 0);
            this.groupBox.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox.Name = "groupBox";
            this.groupBox.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox.Size = new System.Drawing.Size(187, 129);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            // 
            // radioBtnTemplateCaption
            // 
            this.radioBtnTemplateCaption.Location = new System.Drawing.Point(7, 5);
            this.radioBtnTemplateCaption.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioBtnTemplateCaption.Name = "radioBtnTemplateCaption";
            this.radioBtnTemplateCaption.Size = new System.Drawing.Size(187, 25);
            this.radioBtnTemplateCaption.TabIndex = 3;
            this.radioBtnTemplateCaption.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // radioBtnTemplateItem
            // 
            this.radioBtnTemplateItem.Location = new System.Drawing.Point(7, 35);
            this.radioBtnTemplateItem.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioBtnTemplateItem.Name = "radioBtnTemplateItem";
            this.radioBtnTemplateItem.Size = new System.Drawing.Size(187, 25);
            this.radioBtnTemplateItem.TabIndex = 4;
            this.radioBtnTemplateItem.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // radioBtnDatabase
            // 
            this.radioBtnDatabase.Location = new System.Drawing.Point(7, 65);
            this.radioBtnDatabase.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioBtnDatabase.Name = "radioBtnDatabase";
            this.radioBtnDatabase.Size = new System.Drawing.Size(187, 25);
            this.radioBtnDatabase.TabIndex = 5;
            this.radioBtnDatabase.Text = "Template field value";
            this.radioBtnDatabase.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // radioBtnCustom
            // 
            this.radioBtnCustom.Location = new System.Drawing.Point(7, 95);
            this.radioBtnCustom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioBtnCustom.Name = "radioBtnCustom";
            this.radioBtnCustom.Size = new System.Drawing.Size(187, 25);
            this.radioBtnCustom.TabIndex = 7;
            this.radioBtnCustom.Text = "User defined";
            this.radioBtnCustom.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // labelValue0
            // 
            this.labelValue0.AutoSize = true;
            this.labelValue0.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValue0.Location = new System.Drawing.Point(20, 135);
            this.labelValue0.Name = "labelValue0";
            this.labelValue0.Size = new System.Drawing.Size(32, 17);
            this.labelValue0.TabIndex = 2;
            this.labelValue0.Text = "0 = ";
            this.labelValue0.Visible = false;
            // 
            // labelValue1
            // 
            this.labelValue1.AutoSize = true;
            this.labelValue1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValue1.Location = new System.Drawing.Point(20, 166);
            this.labelValue1.Name = "labelValue1";
            this.labelValue1.Size = new System.Drawing.Size(32, 17);
            this.labelValue1.TabIndex = 2;
            this.labelValue1.Text = "1 = ";
            this.labelValue1.Visible = false;
            // 
            // labelValue2
            // 
            this.labelValue2.AutoSize = true;
            this.labelValue2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValue2.Location = new System.Drawing.Point(20, 197);
            this.labelValue2.Name = "labelValue2";
            this.labelValue2.Size = new System.Drawing.Size(32, 17);
            this.labelValue2.TabIndex = 2;
            this.labelValue2.Text = "2 = ";
            this.labelValue2.Visible = false;
            // 
            // labelValue3
            // 
            this.labelValue3.AutoSize = true;
            this.labelValue3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValue3.Location = new System.Drawing.Point(20, 228);
            this.labelValue3.Name = "labelValue3";
            this.labelValue3.Size = new System.Drawing.Size(32, 17);
            this.labelValue3.TabIndex = 2;
            this.labelValue3.Text = "3 = ";
            this.labelValue3.Visible = false;
            // 
            // labelValue4
            // 
            this.labelValue4.AutoSize = true;
            this.labelValue4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValue4.Location = new System.Drawing.Point(20, 258);
            this.labelValue4.Name = "labelValue4";
            this.labelValue4.Size = new System.Drawing.Size(32, 17);
            this.labelValue4.TabIndex = 2;
            this.labelValue4.Text = "4 = ";
            this.labelValue4.Visible = false;
            // 
            // textBoxCustomValue0
            // 
            this.textBoxCustomValue0.Location = new System.Drawing.Point(53, 135);
            this.textBoxCustomValue0.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxCustomValue0.Name = "textBoxCustomValue0";
            this.textBoxCustomValue0.Size = new System.Drawing.Size(89, 22);
            this.textBoxCustomValue0.TabIndex = 6;
            this.textBoxCustomValue0.Visible = false;
            this.textBoxCustomValue0.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // textBoxCustomValue1
            // 
            this.textBoxCustomValue1.Location = new System.Drawing.Point(53, 166);
            this.textBoxCustomValue1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxCustomValue1.Name = "textBoxCustomValue1";
            this.textBoxCustomValue1.Size = new System.Drawing.Size(89, 22);
            this.textBoxCustomValue1.TabIndex = 6;
            this.textBoxCustomValue1.Visible = false;
            this.textBoxCustomValue1.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // textBoxCustomValue2
            // 
            this.textBoxCustomValue2.Location = new System.Drawing.Point(53, 197);
            this.textBoxCustomValue2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxCustomValue2.Name = "textBoxCustomValue2";
            this.textBoxCustomValue2.Size = new System.Drawing.Size(89, 22);
            this.textBoxCustomValue2.TabIndex = 6;
            this.textBoxCustomValue2.Visible = false;
            this.textBoxCustomValue2.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // textBoxCustomValue3
            // 
            this.textBoxCustomValue3.Location = new System.Drawing.Point(53, 228);
            this.textBoxCustomValue3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxCustomValue3.Name = "textBoxCustomValue3";
            this.textBoxCustomValue3.Size = new System.Drawing.Size(89, 22);
            this.textBoxCustomValue3.TabIndex = 6;
            this.textBoxCustomValue3.Visible = false;
            this.textBoxCustomValue3.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // textBoxCustomValue4
            // 
            this.textBoxCustomValue4.Location = new System.Drawing.Point(53, 258);
            this.textBoxCustomValue4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxCustomValue4.Name = "textBoxCustomValue4";
            this.textBoxCustomValue4.Size = new System.Drawing.Size(89, 22);
            this.textBoxCustomValue4.TabIndex = 6;
            this.textBoxCustomValue4.Visible = false;
            this.textBoxCustomValue4.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // InspectionDirProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.labelValue0);
            this.Controls.Add(this.labelValue1);
            this.Controls.Add(this.labelValue2);
            this.Controls.Add(this.labelValue3);
            this.Controls.Add(this.labelValue4);
            this.Controls.Add(this.textBoxCustomValue0);
            this.Controls.Add(this.textBoxCustomValue1);
            this.Controls.Add(this.textBoxCustomValue2);
            this.Controls.Add(this.textBoxCustomValue3);
            this.Controls.Add(this.textBoxCustomValue4);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "InspectionDirProperty";
            this.Size = new System.Drawing.Size(325, 295);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
