/*
 * Shows a dialog that lists the SQL servers found on the network for the database type set through
 * DatabaseType. Construction builds the designer layout first, then applies the translated icon,
 * title and remarks over the designer's fixed texts. The list is filled when the base dialog's
 * timer ticks. The tick then stops the timer, so each timer start runs the lookup once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX;
using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.Data.UI
{
	/// <summary>
	/// Summary description for ServerBrowser.
	/// </summary>
	public class ServerBrowser : BaseDialog
	{
		/// <summary>
		/// Scope key passed to every Translation.Txt call in this class.
		/// </summary>
		const string CLASS_NAME = "TORLATIX.Data.UI_ServerBrowser";
		/// <summary>
		/// Read only on the timer tick, so it must be set before the lookup runs to affect which
		/// servers are listed.
		/// </summary>
		DatabaseType m_databaseType;

		private System.ComponentModel.IContainer components;
		public TORLATIX.Core.UI.AdvancedList listServer;
		

		void InitializeResources()
		{
			this.TopLogo		= global::ValvaRia.SharedResources.Resources.Icon48x48("database_search");
			this.TopTitle		= Translation.Txt(CLASS_NAME, "TxtTopTitle", "Available SQL Servers");
			this.TopRemarks		= Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Show all SQL-Servers found on the network.");
		}


		public ServerBrowser() : base()
		{
			InitializeComponent();
			InitializeResources();
			// Only this constructor sets a translated window title; the titled overload keeps the
			// title given to the base.
			this.Text	= Translation.Txt(CLASS_NAME, "TxtTitle", "Server Browser");
		}

		public ServerBrowser(string title) : base(title)
		{
			InitializeComponent();
			InitializeResources();
		}


		#region Methods
		public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
		{
			return base.ShowDialog(showMode, presetMode, config); 
		}

		#endregion
		
		#region Members

		#endregion

		#region Timer-Control

		protected override void timer_Tick(object sender, EventArgs e)
		{
			// The wait cursor covers the network lookup, which can take a while.
			System.Windows.Forms.Cursor.Current		= Cursors.WaitCursor;

			this.listServer.DataSource			= LoginProperties.SqlServerList(this.m_databaseType);
			System.Windows.Forms.Cursor.Current		= Cursors.Default;

			// Stopping here keeps later ticks from querying the network again.
			this.StopTimer();
			if (m_playSound != 0) Sound.PlayNotify(true);
		}
		#endregion

		#region Button-Controls

		/// <summary>
		/// Overridden to do nothing, so the base OK handling is not run; Cancel below is handled
		/// the same way.
		/// </summary>
		protected override void bottomPanel_ButtonOK_Click(object sender, System.EventArgs e)
		{
			return;
		}

		protected override void bottomPanel_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			return;
		}

		#endregion

		#region Designer-Only-Methods

		/// <summary>
		/// Visible serialization lets the designer store the chosen type in the form's generated
		/// code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]		
		public DatabaseType DatabaseType
		{
			get { return m_databaseType; }
			set { m_databaseType = value; }
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listServer = new TORLATIX.Core.UI.AdvancedList();
			this.midPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// topPanel
			// 
			this.topPanel.Margin = new System.Windows.Forms.Padding(3);
			this.topPanel.Remarks = "Displays all Sql Servers found on the Network";
			this.topPanel.Size = new System.Drawing.Size(710, 80);
			this.topPanel.Title = "Available SQL Servers";
			// 
			// midPanel
			// 
			this.midPanel.Controls.Add(this.listServer);
			this.midPanel.Size = new System.Drawing.Size(710, 303);
			// 
			// bottomPanel
			// 
			this.bottomPanel.Location = new System.Drawing.Point(0, 383);
			this.bottomPanel.Margin = new System.Windows.Forms.Padding(3);
			this.bottomPanel.Size = new System.Drawing.Size(710, 80);
			// 
			// listServer
			// 
			this.listServer.Columns = 2;
			this.listServer.ColumnWidths = null;
			this.listServer.DisplayMember = "Display";
			this.listServer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listServer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listServer.FormattingEnabled = true;
			this.listServer.ImageList = null;
			this.listServer.Location = new System.Drawing.Point(0, 0);
			this.listServer.Margin = new System.Windows.Forms.Padding(2);
			this.listServer.Name = "listServer";
			this.listServer.SelectedDisplay = null;
			this.listServer.SelectedText = null;
			this.listServer.Size = new System.Drawing.Size(710, 303);
			this.listServer.TabIndex = 0;
			this.listServer.ValueMember = "Value";
			// 
			// ServerBrowser
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BottomPanelVisible = true;
			this.ButtonCancelVisible = true;
			this.ButtonHelpVisible = true;
			this.ButtonOKVisible = true;
			this.ClientSize = new System.Drawing.Size(710, 463);
			this.MidPanelVisible = true;
			this.Name = "ServerBrowser";
			this.Text = "ServerBrowser";
			this.TopPanelVisible = true;
			this.TopRemarks = "Displays all Sql Servers found on the Network";
			this.TopTitle = "Available SQL Servers";
			this.midPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
