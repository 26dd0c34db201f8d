using Microsoft.VisualBasic.CompilerServices;

namespace TORLATIX.AlnoLor
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    partial class frmLabel : System.Windows.Forms.Form
    {

        // Das Formular überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }

            finally
            {
                base.Dispose(disposing);
            }

        }

        // Wird vom Windows Form-Designer benötigt.
        private System.ComponentModel.IContainer components;

        // Hinweis: Das Folgende ist für den Windows Form-Designer erforderlich.
        // Das Bearbeiten ist mit dem Windows Form-Designer möglich.  
        // Die Bearbeitung mit dem Code-Editor ist nicht möglich.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLabel));
            txtLabel = new System.Windows.Forms.TextBox();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            FontDialogLabelFont = new System.Windows.Forms.FontDialog();
            LabelFontName = new System.Windows.Forms.Label();
            ButtonSelectFont = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // txtLabel
            // 
            txtLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtLabel.Location = new System.Drawing.Point(15, 12);
            txtLabel.Multiline = true;
            txtLabel.Name = "txtLabel";
            txtLabel.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtLabel.Size = new System.Drawing.Size(337, 142);
            txtLabel.TabIndex = 1;
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnOK.BackColor = System.Drawing.Color.White;
            btnOK.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnOK.BackgroundImage");
            btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnOK.Enabled = false;
            btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnOK.Image = (System.Drawing.Image)resources.GetObject("btnOK.Image");
            btnOK.Location = new System.Drawing.Point(85, 169);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(64, 32);
            btnOK.TabIndex = 2;
            btnOK.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnCancel.BackColor = System.Drawing.Color.White;
            btnCancel.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnCancel.BackgroundImage");
            btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnCancel.Image = (System.Drawing.Image)resources.GetObject("btnCancel.Image");
            btnCancel.Location = new System.Drawing.Point(15, 169);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(64, 32);
            btnCancel.TabIndex = 3;
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // FontDialogLabelFont
            // 
            FontDialogLabelFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FontDialogLabelFont.ShowColor = true;
            // 
            // LabelFontName
            // 
            LabelFontName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            LabelFontName.AutoSize = true;
            LabelFontName.Location = new System.Drawing.Point(198, 179);
            LabelFontName.Name = "LabelFontName";
            LabelFontName.Size = new System.Drawing.Size(28, 13);
            LabelFontName.TabIndex = 4;
            LabelFontName.Text = "Font";
            // 
            // ButtonSelectFont
            // 
            ButtonSelectFont.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            ButtonSelectFont.Image = (System.Drawing.Image)resources.GetObject("ButtonSelectFont.Image");
            ButtonSelectFont.Location = new System.Drawing.Point(168, 174);
            ButtonSelectFont.Name = "ButtonSelectFont";
            ButtonSelectFont.Size = new System.Drawing.Size(24, 23);
            ButtonSelectFont.TabIndex = 5;
            ButtonSelectFont.UseVisualStyleBackColor = true;
            // 
            // frmLabel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(360, 213);
            ControlBox = false;
            Controls.Add(ButtonSelectFont);
            Controls.Add(LabelFontName);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(txtLabel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmLabel";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Label text";
            Load += new System.EventHandler(frmLabel_Load);
            Activated += new System.EventHandler(frmLabel_Activated);
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.TextBox _txtLabel;

        internal virtual System.Windows.Forms.TextBox txtLabel
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _txtLabel;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.KeyEventHandler KeyDownEventHandler = new System.Windows.Forms.KeyEventHandler(txtLabel_KeyDown);
                System.EventHandler TextChangedEventHandler = new System.EventHandler(txtLabel_TextChanged);

                if (_txtLabel is object)
                {
                    _txtLabel.KeyDown -= KeyDownEventHandler;
                    _txtLabel.TextChanged -= TextChangedEventHandler;
                }

                _txtLabel = value;
                if (_txtLabel is object)
                {
                    _txtLabel.KeyDown += KeyDownEventHandler;
                    _txtLabel.TextChanged += TextChangedEventHandler;
                }
            }
        }

        private System.Windows.Forms.Button _btnOK;

        internal virtual System.Windows.Forms.Button btnOK
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnOK;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler ClickEventHandler = new System.EventHandler(btnOK_Click);
                if (_btnOK is object)
                {
                    _btnOK.Click -= ClickEventHandler;
                }

                _btnOK = value;
                if (_btnOK is object)
                {
                    _btnOK.Click += ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.Button _btnCancel;

        internal virtual System.Windows.Forms.Button btnCancel
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _btnCancel;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler ClickEventHandler = new System.EventHandler(btnCancel_Click);
                if (_btnCancel is object)
                {
                    _btnCancel.Click -= ClickEventHandler;
                }

                _btnCancel = value;
                if (_btnCancel is object)
                {
                    _btnCancel.Click += ClickEventHandler;
                }
            }
        }

        private System.Windows.Forms.FontDialog _FontDialogLabelFont;

        internal virtual System.Windows.Forms.FontDialog FontDialogLabelFont
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _FontDialogLabelFont;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _FontDialogLabelFont = value;
            }
        }

        private System.Windows.Forms.Label _LabelFontName;

        internal virtual System.Windows.Forms.Label LabelFontName
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LabelFontName;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelFontName = value;
            }
        }

        private System.Windows.Forms.Button _ButtonSelectFont;

        internal virtual System.Windows.Forms.Button ButtonSelectFont
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ButtonSelectFont;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler ClickEventHandler = new System.EventHandler(ButtonSelectFont_Click);
                if (_ButtonSelectFont is object)
                {
                    _ButtonSelectFont.Click -= ClickEventHandler;
                }

                _ButtonSelectFont = value;
                if (_ButtonSelectFont is object)
                {
                    _ButtonSelectFont.Click += ClickEventHandler;
                }
            }
        }
    }
}
