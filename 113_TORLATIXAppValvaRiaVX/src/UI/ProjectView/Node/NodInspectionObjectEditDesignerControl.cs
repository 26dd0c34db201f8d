/*
 * Provides the edit control for node inspection rows on top of the generic object edit control. It
 * only creates a component container, which is disposed with the control, and sets font-based
 * auto-scaling.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
	public class NodInspectionObjectEditDesignerControl : ObjectEditControl<NodInspRowModel>
	{
		private IContainer components;

		public NodInspectionObjectEditDesignerControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
