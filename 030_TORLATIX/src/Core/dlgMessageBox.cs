/*
 * Shows a modal message box with a message, an optional caption and icon, and one of three
 * prebuilt button rows holding one, two or three buttons. The button captions come from string
 * resources in User32.dll and are cached in static fields that every instance shares. The
 * constructors only store settings, and the Load handler applies them: it sets the texts, picks
 * and labels a panel, and sizes the window to the wider of the measured text and that panel.
 * Activated moves focus to the requested default button. FormClosing rejects user-initiated closes
 * until btn_Click or CloseDialog has set the clicked flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TORLATIX.Core
{
	/// <summary>
	/// Summary description for dlgMessageBox.
	/// </summary>
	public class dlgMessageBox : System.Windows.Forms.Form
	{
		private string m_Caption;
		private string m_Message;
		/// <summary>
		/// A constructor that does not set this leaves it at OK, the enum's zero value, so the
		/// shorter constructors get a single OK button.
		/// </summary>
		private System.Windows.Forms.MessageBoxButtons m_Buttons;
		/// <summary>
		/// Left at Button1, the zero value, unless the five-argument constructor sets it.
		/// </summary>
		private System.Windows.Forms.MessageBoxDefaultButton m_DefButton;
		/// <summary>
		/// Left at None unless set, which maps to no image in Load.
		/// </summary>
		private System.Windows.Forms.MessageBoxIcon m_Icon;

		/// <summary>
		/// Set by btn_Click and CloseDialog before they call Close, so FormClosing lets that close
		/// through.
		/// </summary>
		private bool m_buttonClicked;
		/// <summary>
		/// Read only in Load. When true, no panel is shown and the window shrinks to the label's
		/// height.
		/// </summary>
		private bool m_noButtons;

		/// <summary>
		/// Lazily filled by the first Load in the process. A null ok means none of these captions
		/// has been loaded yet.
		/// </summary>
		static string ok;
		static string cancel;
		static string abort;
		static string retry;
		static string ignore;
		static string yes;
		static string no;
		static string close;
		static string help;
		static string tryAgain;
		static string cont;

		#region Windows Form Designer generated code_

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblMessage;
		/// <summary>
		/// The designer places the panels at different heights. Load moves whichever one it uses up
		/// to pnl1Button.Top, so the sizing code can always measure from pnl1Button.
		/// </summary>
		private System.Windows.Forms.Panel pnl1Button;
		private System.Windows.Forms.Panel pnl2Button;
		private System.Windows.Forms.Panel pnl3Button;
		private System.Windows.Forms.Button btn2_2;
		private System.Windows.Forms.Button btn2_1;
		private System.Windows.Forms.Button btn3_3;
		private System.Windows.Forms.Button btn3_2;
		private System.Windows.Forms.Button btn3_1;
		private System.Windows.Forms.Button btn1_1;

		/// <summary>
		/// Initializes a new instance of the <see cref="dlgMessageBox"/> class.
		/// </summary>
		/// <param name="text">The text.</param>
		public dlgMessageBox(string text) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_Message = text;
			// The title bar stays blank because Load copies this into Text.
			m_Caption = "";
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="dlgMessageBox"/> class.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="caption">The caption.</param>
		public dlgMessageBox(string text, string caption) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_Message = text;
			m_Caption = caption;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="dlgMessageBox"/> class.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="caption">The caption.</param>
		/// <param name="buttons">The buttons.</param>
		public dlgMessageBox(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_Message = text;
			m_Caption = caption;
			m_Buttons = buttons;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="dlgMessageBox"/> class.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="caption">The caption.</param>
		/// <param name="buttons">The buttons.</param>
		/// <param name="icon">The icon.</param>
		public dlgMessageBox(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_Message = text;
			m_Caption = caption;
			m_Buttons = buttons;
			m_Icon = icon;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="dlgMessageBox"/> class.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="caption">The caption.</param>
		/// <param name="buttons">The buttons.</param>
		/// <param name="icon">The icon.</param>
		/// <param name="defButton">The default button.</param>
		public dlgMessageBox(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon, System.Windows.Forms.MessageBoxDefaultButton defButton) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_Message = text;
			m_Caption = caption;
			m_Buttons = buttons;
			m_Icon = icon;
			m_DefButton = defButton;
		}

		/// <summary>
		/// Clean up any resources being used.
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

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.pnl1Button = new System.Windows.Forms.Panel();
			this.btn1_1 = new System.Windows.Forms.Button();
			this.pnl2Button = new System.Windows.Forms.Panel();
			this.btn2_2 = new System.Windows.Forms.Button();
			this.btn2_1 = new System.Windows.Forms.Button();
			this.pnl3Button = new System.Windows.Forms.Panel();
			this.btn3_3 = new System.Windows.Forms.Button();
			this.btn3_2 = new System.Windows.Forms.Button();
			this.btn3_1 = new System.Windows.Forms.Button();
			this.pnl1Button.SuspendLayout();
			this.pnl2Button.SuspendLayout();
			this.pnl3Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.White;
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblMessage.Location = new System.Drawing.Point(0, 0);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(323, 72);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "---------";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnl1Button
			// 
			this.pnl1Button.Controls.Add(this.btn1_1);
			this.pnl1Button.Location = new System.Drawing.Point(109, 80);
			this.pnl1Button.Name = "pnl1Button";
			this.pnl1Button.Size = new System.Drawing.Size(104, 40);
			this.pnl1Button.TabIndex = 2;
			this.pnl1Button.Visible = false;
			// 
			// btn1_1
			// 
			this.btn1_1.Location = new System.Drawing.Point(8, 8);
			this.btn1_1.Name = "btn1_1";
			this.btn1_1.Size = new System.Drawing.Size(88, 24);
			this.btn1_1.TabIndex = 2;
			this.btn1_1.UseVisualStyleBackColor = true;
			this.btn1_1.Click += new System.EventHandler(this.btn_Click);
			// 
			// pnl2Button
			// 
			this.pnl2Button.Controls.Add(this.btn2_2);
			this.pnl2Button.Controls.Add(this.btn2_1);
			this.pnl2Button.Location = new System.Drawing.Point(61, 136);
			this.pnl2Button.Name = "pnl2Button";
			this.pnl2Button.Size = new System.Drawing.Size(200, 40);
			this.pnl2Button.TabIndex = 3;
			this.pnl2Button.Visible = false;
			// 
			// btn2_2
			// 
			this.btn2_2.Location = new System.Drawing.Point(104, 8);
			this.btn2_2.Name = "btn2_2";
			this.btn2_2.Size = new System.Drawing.Size(88, 24);
			this.btn2_2.TabIndex = 2;
			this.btn2_2.UseVisualStyleBackColor = true;
			this.btn2_2.Click += new System.EventHandler(this.btn_Click);
			// 
			// btn2_1
			// 
			this.btn2_1.Location = new System.Drawing.Point(8, 8);
			this.btn2_1.Name = "btn2_1";
			this.btn2_1.Size = new System.Drawing.Size(88, 24);
			this.btn2_1.TabIndex = 1;
			this.btn2_1.UseVisualStyleBackColor = true;
			this.btn2_1.Click += new System.EventHandler(this.btn_Click);
			// 
			// pnl3Button
			// 
			this.pnl3Button.Controls.Add(this.btn3_3);
			this.pnl3Button.Controls.Add(this.btn3_2);
			this.pnl3Button.Controls.Add(this.btn3_1);
			this.pnl3Button.Location = new System.Drawing.Point(14, 192);
			this.pnl3Button.Name = "pnl3Button";
			this.pnl3Button.Size = new System.Drawing.Size(295, 40);
			this.pnl3Button.TabIndex = 4;
			this.pnl3Button.Visible = false;
			// 
			// btn3_3
			// 
			this.btn3_3.Location = new System.Drawing.Point(200, 8);
			this.btn3_3.Name = "btn3_3";
			this.btn3_3.Size = new System.Drawing.Size(88, 24);
			this.btn3_3.TabIndex = 3;
			this.btn3_3.UseVisualStyleBackColor = true;
			this.btn3_3.Click += new System.EventHandler(this.btn_Click);
			// 
			// btn3_2
			// 
			this.btn3_2.Location = new System.Drawing.Point(104, 8);
			this.btn3_2.Name = "btn3_2";
			this.btn3_2.Size = new System.Drawing.Size(88, 24);
			this.btn3_2.TabIndex = 2;
			this.btn3_2.UseVisualStyleBackColor = true;
			this.btn3_2.Click += new System.EventHandler(this.btn_Click);
			// 
			// btn3_1
			// 
			this.btn3_1.Location = new System.Drawing.Point(8, 8);
			this.btn3_1.Name = "btn3_1";
			this.btn3_1.Size = new System.Drawing.Size(88, 24);
			this.btn3_1.TabIndex = 1;
			this.btn3_1.UseVisualStyleBackColor = true;
			this.btn3_1.Click += new System.EventHandler(this.btn_Click);
			// 
			// dlgMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(323, 243);
			this.Controls.Add(this.pnl3Button);
			this.Controls.Add(this.pnl2Button);
			this.Controls.Add(this.pnl1Button);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "dlgMessageBox";
			this.Activated += new System.EventHandler(this.dlgMessageBox_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgMessageBox_FormClosing);
			this.Load += new System.EventHandler(this.dlgMessageBox_Load);
			this.pnl1Button.ResumeLayout(false);
			this.pnl2Button.ResumeLayout(false);
			this.pnl3Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Gets or sets a value indicating whether [no buttons].
		/// </summary>
		/// <value><c>true</c> if [no buttons]; otherwise, <c>false</c>.</value>
		public bool NoButtons
		{
			// This must be set before the form loads, because Load is the only place that reads
			// the flag.
			get
			{
				return m_noButtons;
			}
			set
			{
				m_noButtons = value;
			}
		}

		/// <summary>
		/// Closes the dialog.
		/// </summary>
		public void CloseDialog()
		{
			// Close called from code still raises FormClosing, so the flag is set first to stop
			// that handler from cancelling the close.
			m_buttonClicked = true;
			this.Close();
		}

		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Handles the Load event of the dlgMessageBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void dlgMessageBox_Load(object sender, System.EventArgs e)
		{
			// Any failure below is logged and swallowed, and the dialog still appears with
			// whatever settings were applied before the error.
			try
			{
				int wButtonPanel = 0;
				Icon icSmall = null;

				this.Text = m_Caption;
				lblMessage.Text = m_Message;

				// Changes the state of the close item on the window's system menu, using the flag
				// value 2. FormClosing separately blocks user closes.
				clsWinAPI.EnableMenuItem(clsWinAPI.GetSystemMenu(this.Handle, false),
					clsWinAPI.SC_CLOSE, 2u);

				// Only these four icon kinds give an image, and WinForms maps Information, Error,
				// Stop and Warning onto the same values. None or any other value leaves icSmall
				// null.
				switch(m_Icon)
				{
					case System.Windows.Forms.MessageBoxIcon.Asterisk:
						icSmall = System.Drawing.SystemIcons.Asterisk;
						break;
					case System.Windows.Forms.MessageBoxIcon.Hand:
						icSmall = System.Drawing.SystemIcons.Error;
						break;
					case System.Windows.Forms.MessageBoxIcon.Question:
						icSmall = System.Drawing.SystemIcons.Question;
						break;
					case System.Windows.Forms.MessageBoxIcon.Exclamation:
						icSmall = System.Drawing.SystemIcons.Warning;
						break;
				}

				if(icSmall != null)
				{
					// The label's ImageAlign is MiddleLeft, so the icon is drawn at the left of
					// the centred text.
					lblMessage.Image = icSmall.ToBitmap();
				}

				if(ok == null)
				{
					// One buffer is reused for every caption. Each LoadString overwrites it, so
					// ToString must copy the result before the next call.
					StringBuilder lpBuffer = new StringBuilder(256);
					IntPtr hLibrary = clsWinAPI.LoadLibrary(Environment.SystemDirectory + @"\User32.dll");

					clsWinAPI.LoadString(hLibrary, (int) clsWinAPI.SB.OK, lpBuffer, lpBuffer.Capacity);
					ok = lpBuffer.ToString();

					clsWinAPI.LoadString(hLibrary, (int) clsWinAPI.SB.Cancel, lpBuffer, lpBuffer.Capacity);
					cancel = lpBuffer.ToString();

					clsWinAPI.LoadString(hLibrary, (int) clsWinAPI.SB.Abort, lpBuffer, lpBuffer.Capacity);
					abort = lpBuffer.ToString();

					clsWinAPI.LoadString(hLibrary, (int) clsWinAPI.SB.Retry, lpBuffer, lpBuffer.Capacity);
					retry = lpBuffer.ToString();

					clsWinAPI.LoadString(hLibrary, (int) clsWinAPI.SB.Ignore, lpBuffer, lpBuffer.Capacity);
					ignore = lpBuffer.ToString();

					clsWinAPI.LoadString(hLibrary, (int) clsWinAPI.SB.Yes, lpBuffer, lpBuffer.Capacity);
					yes = lpBuffer.ToString();

					clsWinAPI.LoadString(hLibrary, (int) clsWinAPI.SB.No, lpBuffer, lpBuffer.Capacity);
					no = lpBuffer.ToString();

					clsWinAPI.LoadString(hLibrary, (int) clsWinAPI.SB.Close, lpBuffer, lpBuffer.Capacity);
					close = lpBuffer.ToString();

					clsWinAPI.LoadString(hLibrary, (int) clsWinAPI.SB.Help, lpBuffer, lpBuffer.Capacity);
					help = lpBuffer.ToString();

					clsWinAPI.LoadString(hLibrary, (int) clsWinAPI.SB.TryAgain, lpBuffer, lpBuffer.Capacity);
					tryAgain = lpBuffer.ToString();

					clsWinAPI.LoadString(hLibrary, (int) clsWinAPI.SB.Continue, lpBuffer, lpBuffer.Capacity);
					cont = lpBuffer.ToString();

					// All captions are now managed strings, so the module handle is no longer
					// needed.
					clsWinAPI.FreeLibrary(hLibrary);
				}

				// Each case shows one panel, writes the cached captions onto its buttons and sets
				// each button's DialogResult. Clicking a button then puts that value into the
				// form's DialogResult, which btn_Click logs. Button kinds with no case here leave
				// every panel hidden and wButtonPanel at 0.
				if(m_noButtons == false)
				{
					switch(m_Buttons)
					{
						case System.Windows.Forms.MessageBoxButtons.OK:
							pnl1Button.Visible = true;
							// With only Top anchored, the panel keeps its horizontal centring when
							// the client width changes below.
							pnl1Button.Anchor = AnchorStyles.Top;
							btn1_1.Text = ok;
							btn1_1.DialogResult = System.Windows.Forms.DialogResult.OK;
							wButtonPanel = pnl1Button.Width;
							break;
						case System.Windows.Forms.MessageBoxButtons.OKCancel:
							pnl2Button.Visible = true;
							// The row moves up to pnl1Button's top at 80, because the client
							// height below is computed from pnl1Button.
							pnl2Button.Top = pnl1Button.Top;
							pnl2Button.Anchor = AnchorStyles.Top;
							btn2_1.Text = ok;
							btn2_2.Text = cancel;
							btn2_1.DialogResult = System.Windows.Forms.DialogResult.OK;
							btn2_2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
							wButtonPanel = pnl2Button.Width;
							break;
						case System.Windows.Forms.MessageBoxButtons.RetryCancel:
							pnl2Button.Visible = true;
							pnl2Button.Top = pnl1Button.Top;
							pnl2Button.Anchor = AnchorStyles.Top;
							btn2_1.Text = retry;
							btn2_2.Text = cancel;
							btn2_1.DialogResult = System.Windows.Forms.DialogResult.Retry;
							btn2_2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
							wButtonPanel = pnl2Button.Width;
							break;
						case System.Windows.Forms.MessageBoxButtons.YesNo:
							pnl2Button.Visible = true;
							pnl2Button.Top = pnl1Button.Top;
							pnl2Button.Anchor = AnchorStyles.Top;
							btn2_1.Text = yes;
							btn2_2.Text = no;
							btn2_1.DialogResult = System.Windows.Forms.DialogResult.Yes;
							btn2_2.DialogResult = System.Windows.Forms.DialogResult.No;
							wButtonPanel = pnl2Button.Width;
							break;
						case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
							pnl3Button.Visible = true;
							pnl3Button.Top = pnl1Button.Top;
							pnl3Button.Anchor = AnchorStyles.Top;
							btn3_1.Text = yes;
							btn3_2.Text = no;
							btn3_3.Text = cancel;
							btn3_1.DialogResult = System.Windows.Forms.DialogResult.Yes;
							btn3_2.DialogResult = System.Windows.Forms.DialogResult.No;
							btn3_3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
							wButtonPanel = pnl3Button.Width;
							break;
						case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
							pnl3Button.Visible = true;
							pnl3Button.Top = pnl1Button.Top;
							pnl3Button.Anchor = AnchorStyles.Top;
							btn3_1.Text = abort;
							btn3_2.Text = retry;
							btn3_3.Text = ignore;
							btn3_1.DialogResult = System.Windows.Forms.DialogResult.Abort;
							btn3_2.DialogResult = System.Windows.Forms.DialogResult.Retry;
							btn3_3.DialogResult = System.Windows.Forms.DialogResult.Ignore;
							wButtonPanel = pnl3Button.Width;
							break;
						default:
							break;
					}
				}

				Graphics g = lblMessage.CreateGraphics();
				// Worked example: text measuring 250 wide becomes 270 with the margin, and 334
				// with an icon 32 wide. That beats the 104-wide single-button panel, so the window
				// is 334 wide.
				Size s = g.MeasureString(m_Message, lblMessage.Font).ToSize();
				s.Width += 20;
				if(icSmall != null)
				{
					s.Width += (2 * icSmall.Width);
				}
				// The window never gets narrower than the visible button panel. With no panel it
				// takes the text width alone.
				if(s.Width > wButtonPanel)
				{
					wButtonPanel = s.Width;
				}

				if(m_noButtons == false)
				{
					// The height stops at the button row's bottom, 80 + 40 = 120 with the designer
					// sizes, because the label docked at the top is 72 tall.
					this.ClientSize = new Size(wButtonPanel, pnl1Button.Top+pnl1Button.Height);
				}
				else
				{
					// Without buttons, only the label's height remains.
					this.ClientSize = new Size(wButtonPanel, lblMessage.Height);
				}

				g.Dispose();
				// The message is logged each time a dialog loads.
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, TORLATIX.Core.clsCore.enmClassTypes.System, "dlgMessageBox",
					"Load", m_Message);
			}
			catch (Exception err)
			{
				clsLogging.WriteException(TORLATIX.Core.clsCore.enmClassTypes.System, "dlgMessageBox", "Load", "", err);
			}
		}

		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Handles the Activated event of the dlgMessageBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void dlgMessageBox_Activated(object sender, System.EventArgs e)
		{
			// Activated can fire on every activation, and each time it puts focus back on the
			// default button. A requested button beyond the visible count falls back to the last
			// one. For example, Button3 with a two-button row focuses btn2_2, and Button2 with one
			// button focuses btn1_1.
			switch(m_DefButton)
			{
				case (MessageBoxDefaultButton.Button1):
					if(pnl1Button.Visible)
					{
						btn1_1.Focus();
					}
					else if(pnl2Button.Visible)
					{
						btn2_1.Focus();
					}
					else if(pnl3Button.Visible)
					{
						btn3_1.Focus();
					}
					break;
				case (MessageBoxDefaultButton.Button2):
					if(pnl1Button.Visible)
					{
						btn1_1.Focus();
					}
					else if(pnl2Button.Visible)
					{
						btn2_2.Focus();
					}
					else if(pnl3Button.Visible)
					{
						btn3_2.Focus();
					}
					break;
				case (MessageBoxDefaultButton.Button3):
					if(pnl1Button.Visible)
					{
						btn1_1.Focus();
					}
					else if(pnl2Button.Visible)
					{
						btn2_2.Focus();
					}
					else if(pnl3Button.Visible)
					{
						btn3_3.Focus();
					}
					break;
				default:
					break;
			}
		}

		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Handles the FormClosing event of the dlgMessageBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
		private void dlgMessageBox_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Only user-initiated closes are cancelled, and only until a button has been clicked.
			// Closes for other reasons, such as Windows shutdown, always pass.
			if(m_buttonClicked == false && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
			}
		}

		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Handles the Click event of the btn control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void btn_Click(object sender, System.EventArgs e)
		{
			// By this point the clicked button has already set the form's DialogResult, so the
			// logged value is the user's choice.
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, TORLATIX.Core.clsCore.enmClassTypes.System, "dlgMessageBox",
				"btn_Click", this.DialogResult.ToString());
			// The flag must be set before Close, or FormClosing would treat this close as a user
			// close and cancel it.
			m_buttonClicked = true;
			this.Close();
		}
	}
}
