/*
 * Shows a modeless progress window owned by a native window handle. clsIWin32Window wraps the raw
 * handle so it can be given to Form.Show. The caller sets Message and optional flags, calls
 * Show(handle, center), then assigns Progesss repeatedly. Each assignment repaints the labels and
 * pumps the message queue, so the window stays responsive while the caller's work runs on the UI
 * thread. Load centers the form over the owner's window, Shown records the start time for the
 * elapsed-seconds label, and Cancel raises CancelEvent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using TORLATIX.Core;

namespace TORLATIX.Core
{
	/// <summary>
	/// Adapts a bare window handle to IWin32Window, which is the owner type Form.Show accepts.
	/// </summary>
	public class clsIWin32Window : IWin32Window
	{
		private IntPtr _hwnd;

		public clsIWin32Window(IntPtr handle)
		{
			this._hwnd = handle;
		}

		public IntPtr Handle
		{
			get { return this._hwnd; }
		}
	};

	public partial class frmProgressBox : System.Windows.Forms.Form
	{
		private struct API_RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		public delegate void CancelEventDelegate(object sender);
		public event CancelEventDelegate CancelEvent;

		private IntPtr m_hWndOwner;

		/// <summary>
		/// Returns the owner's outer rectangle in screen coordinates. Load does not check the
		/// return value.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetWindowRect", SetLastError = true)]
		static extern IntPtr GetWindowRect(IntPtr hWnd, out API_RECT lpRect);

		public frmProgressBox()
		{
			InitializeComponent();
			InitControls();
		}

		/// <summary>
		/// Values outside 0 to 100 leave the bar and percent label untouched, but the time label is
		/// still updated. Application.DoEvents processes queued messages, including a Cancel click,
		/// so CancelEvent can fire inside this setter.
		/// </summary>
		public int Progesss
		{
			get 
			{
				return progressBar1.Value;
			} 
			set
			{ 
				if ((value >= 0) && (value <= 100))
				{
					progressBar1.Value = value;
					lblProgress.Text = value.ToString() + "%";
					lblProgress.Refresh();
					Application.DoEvents();
				}

				if (m_ShowTime == true)
				{
					// Elapsed time is the current UTC ticks minus the ticks saved in Shown,
					// truncated to whole seconds. For example, 2.9 s shows "2".
					TimeSpan EndTime = new TimeSpan(DateTime.UtcNow.Ticks);

					TimeSpan RunTime = EndTime - this.m_StartTime;

					lblTime.Text = ((int)RunTime.TotalSeconds).ToString();
					lblTime.Refresh();
				}
			}
		}

		public string Message
		{
			set 
			{ 
				lblMessage.Text = value;
				// lblMessage is AutoSize, so new text changes its width and the layout must be
				// recomputed.
				PositionControls();
			}
		}

		public string Caption
		{
			set
			{
				this.Text = value;
			}

		}
		public bool ShowCancelButton
		{
			set
			{
				btnCancel.Visible = value;
			}
		}

		private bool m_CenterInOwner;

		public bool ShowTime
		{
			set
			{
				m_ShowTime = value;
				lblTime.Visible = value;
			}
		}

		/// <summary>
		/// Owner and centering flag are stored before base.Show because the Load handler, raised
		/// while showing, reads them.
		/// </summary>
		public void Show(IntPtr hWndOwner, bool centerInOwner)
		{
			m_hWndOwner = hWndOwner;
			m_CenterInOwner = centerInOwner;
			base.Show(new clsIWin32Window(hWndOwner));
		}

		private void InitControls()
		{
			this.Text = "  ";
			lblProgress.Text = "";
			progressBar1.Value = 0;
		}

		/// <summary>
		/// Stacks the controls vertically and centers them on the form's outer width. Example:
		/// message Top 29 and Height 20 put the bar at 64, and bar height 23 puts Cancel at 102.
		/// The form height then becomes 102 + 23 + 40 = 165.
		/// </summary>
		private void PositionControls()
		{
			lblMessage.Left = (this.Width - lblMessage.Width) / 2;

			progressBar1.Top = lblMessage.Top + lblMessage.Height + 15;
			progressBar1.Left = (this.Width - progressBar1.Width) / 2;
			// Centers the percent label over the bar's middle rather than below it.
			lblProgress.Left = (progressBar1.Width - lblProgress.Width) / 2 + progressBar1.Left;
			lblProgress.Top = (progressBar1.Height - lblProgress.Height) / 2 + progressBar1.Top;

			btnCancel.Top = progressBar1.Top + progressBar1.Height + 15;
			btnCancel.Left = (this.Width - btnCancel.Width) / 2;

			lblTime.Top = btnCancel.Top;
			lblTime.Left = btnCancel.Left + btnCancel.Width + 20;

			this.Height = btnCancel.Top + btnCancel.Height + 40;
		}

		/// <summary>
		/// Only notifies subscribers; the form neither closes nor hides itself.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if (CancelEvent != null)
				CancelEvent(this);
		}

		private TimeSpan m_StartTime;
		private bool m_ShowTime = false;
		private void frmProgressBox_Shown(object sender, System.EventArgs e)
		{
			// The start time is taken when the form first appears, so time spent before Show is
			// not counted.
			m_StartTime = new TimeSpan(DateTime.UtcNow.Ticks);
			this.Refresh();
		}

		private void frmProgressBox_Activated(object sender, System.EventArgs e)
		{
			this.Refresh();
		}

		/// <summary>
		/// Example: an owner spanning x 100 to 900 with a 432-wide form gives Left = 100 + (800 -
		/// 432) / 2 = 284.
		/// </summary>
		private void frmProgressBox_Load(object sender, System.EventArgs e)
		{
			if (m_CenterInOwner)
			{
				API_RECT lpRect = new API_RECT();
				GetWindowRect(m_hWndOwner, out lpRect);

				this.Left = lpRect.left + (lpRect.right - lpRect.left - this.Width) / 2; 
				this.Top = lpRect.top + (lpRect.bottom - lpRect.top - this.Height) / 2;
			}
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Label lblProgress;
		private System.Windows.Forms.Label lblTime;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblProgress = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 79);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(402, 23);
			this.progressBar1.Step = 1;
			this.progressBar1.TabIndex = 0;
			this.progressBar1.Value = 40;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(12, 158);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Visible = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblMessage
			// 
			this.lblMessage.AutoSize = true;
			this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMessage.Location = new System.Drawing.Point(12, 29);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(89, 20);
			this.lblMessage.TabIndex = 2;
			this.lblMessage.Text = "lblMessage";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblProgress
			// 
			this.lblProgress.AutoSize = true;
			this.lblProgress.Location = new System.Drawing.Point(163, 105);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(58, 13);
			this.lblProgress.TabIndex = 3;
			this.lblProgress.Text = "lblProgress";
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.Location = new System.Drawing.Point(337, 163);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(40, 13);
			this.lblTime.TabIndex = 4;
			this.lblTime.Text = "lblTime";
			this.lblTime.Visible = false;
			// 
			// frmProgressBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(426, 266);
			this.ControlBox = false;
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmProgressBox";
			this.ShowInTaskbar = false;
			this.Text = "frmProgressBox";
			this.Load += new System.EventHandler(this.frmProgressBox_Load);
			this.Shown += new System.EventHandler(this.frmProgressBox_Shown);
			this.Activated += new System.EventHandler(this.frmProgressBox_Activated);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}


}
