using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TORLATIX.ScanExplorer;

[DesignerGenerated]
internal class frmMap : Form
{
	private IContainer components;

	[AccessedThroughProperty("WebBrowser1")]
	private WebBrowser _WebBrowser1;

	public frmMap()
	{
		InitializeComponent();
	}

	[DebuggerNonUserCode]
	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
		}
		finally
		{
			base.Dispose(disposing);
		}
	}

	[DebuggerStepThrough]
	private void InitializeComponent()
	{
		WebBrowser1 = new System.Windows.Forms.WebBrowser();
		this.SuspendLayout();
		WebBrowser1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		WebBrowser1.Location = new System.Drawing.Point(8, 8);
		WebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
		WebBrowser1.Name = "WebBrowser1";
		WebBrowser1.Size = new System.Drawing.Size(531, 363);
		WebBrowser1.TabIndex = 0;
		WebBrowser1.Url = new System.Uri("http://maps.google.com/maps/ms?ie=UTF&msa=0&msid=YOUR_MAP_ID", System.UriKind.Absolute);
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(548, 458);
		this.Controls.Add(WebBrowser1);
		this.Name = "frmMap";
		this.Text = "frmMap";
		this.ResumeLayout(false);
	}

	internal virtual WebBrowser WebBrowser1
	{
		get
		{
			return _WebBrowser1;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		set
		{
			_WebBrowser1 = value;
		}
	}
}
