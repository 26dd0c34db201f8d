using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.AlnoLor.VX.Features.Scene
{
    partial class ChangeLayerVisibilityDialog
    {
		private global::System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
        {
			this.Cancelbutton = new global::TORLATIX.Core.UI.ButtonCancel();
			this.OKbutton = new global::TORLATIX.Core.UI.ButtonOK();
			this.cbSaveOnClose = new System.Windows.Forms.CheckBox();
			this.visibleLayers = new global::TORLATIX.App.AlnoLor.VX.Features.Scene.VisibleLayers();
			this.SuspendLayout();
			//
			// Cancelbutton
			//
			this.Cancelbutton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.Cancelbutton.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnCancel;
			this.Cancelbutton.Location = new global::System.Drawing.Point( 639, 253 );
			this.Cancelbutton.Name = "Cancelbutton";
			this.Cancelbutton.Size = new global::System.Drawing.Size( 100, 44 );
			this.Cancelbutton.TabIndex = 3;
			this.Cancelbutton.UseVisualStyleBackColor = true;
			//
			// OKbutton
			//
			this.OKbutton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			this.OKbutton.Image = global::TORLATIX.App.AlnoLor.VX.Properties.Resources.btnOK;
			this.OKbutton.Location = new global::System.Drawing.Point( 533, 253 );
			this.OKbutton.Name = "OKbutton";
			this.OKbutton.Size = new global::System.Drawing.Size( 100, 44 );
			this.OKbutton.TabIndex = 2;
			this.OKbutton.UseVisualStyleBackColor = true;
			//
			// cbSaveOnClose
			//
			this.cbSaveOnClose.AutoSize = true;
			this.cbSaveOnClose.Location = new System.Drawing.Point( 21, 268 );
			this.cbSaveOnClose.Name = "cbSaveOnClose";
			this.cbSaveOnClose.Size = new System.Drawing.Size( 95, 17 );
			this.cbSaveOnClose.TabIndex = 4;
			this.cbSaveOnClose.Text = "Save changes";
			this.cbSaveOnClose.UseVisualStyleBackColor = true;
			//
			// visibleLayers
			//
			this.visibleLayers.Location = new global::System.Drawing.Point( 12, 12 );
			this.visibleLayers.Name = "visibleLayers";
			this.visibleLayers.Size = new global::System.Drawing.Size( 727, 235 );
			this.visibleLayers.TabIndex = 0;
			//
			// ChangeLayerVisibilityDialog
			//
			this.AutoScaleDimensions = new global::System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size( 750, 304 );
			this.Controls.Add( this.cbSaveOnClose );
			this.Controls.Add( this.Cancelbutton );
			this.Controls.Add( this.OKbutton );
			this.Controls.Add( this.visibleLayers );
			this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeLayerVisibilityDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ChangeLayerVisibilityDialog";
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private VisibleLayers visibleLayers;
		private TORLATIX.Core.UI.ButtonCancel Cancelbutton;
		private TORLATIX.Core.UI.ButtonOK OKbutton;
        private CheckBox cbSaveOnClose;
    }
}
