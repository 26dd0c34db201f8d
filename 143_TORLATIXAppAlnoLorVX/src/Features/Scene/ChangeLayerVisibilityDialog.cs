/*
 * Dialog for choosing which layers are shown. It hosts a VisibleLayers control, OK and Cancel
 * buttons and a save checkbox, and exposes the checkbox state to whoever opens it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.Core;
using devDept.Eyeshot.Entities;

namespace TORLATIX.App.AlnoLor.VX.Features.Scene
{
	public partial class ChangeLayerVisibilityDialog : Form
	{
		private const String CLASS_NAME = "TORLATIX.App.AlnoLor.VX.Features.Scene.ChangeLayerVisibilityDialog";
		/// <summary>
		/// Reads the checkbox directly, so the value reflects the box's state whichever button
		/// closed the dialog.
		/// </summary>
		public bool SaveChanges
		{
			get
			{
				return cbSaveOnClose.Checked;
			}
		}

		public ChangeLayerVisibilityDialog()
		{
			InitializeComponent();
			this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			this.Text = Translation.Txt(CLASS_NAME, "ChangeLayerVisibilityDialog", "Select visible layers");
			cbSaveOnClose.Text = Translation.Txt(CLASS_NAME, "SaveChangesLabel", "Save changes");
		}

		/// <summary>
		/// Passes the model straight to the embedded VisibleLayers control; the dialog keeps no
		/// reference of its own.
		/// </summary>
		internal void SetModel(LayersVisibility layersVisibility)
		{
			visibleLayers.SetModel(layersVisibility);
		}
	}
}
