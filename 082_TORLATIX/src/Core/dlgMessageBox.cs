/*
 * Shows a replacement for the standard message box as a modal WinForms dialog with a caption, a
 * message, an optional system icon and one, two or three buttons. The constructors only store
 * their arguments. Layout happens in the Load handler, which picks one of three prebuilt button
 * panels, labels its buttons with strings read from the system User32.dll, and sizes the window to
 * fit the text. Activated focuses the requested default button. FormClosing refuses user closes
 * until a button is clicked or CloseDialog is called.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TORLATIX.Core;

public class dlgMessageBox : global::System.Windows.Forms.Form
{
	private string m_Caption;

	private string m_Message;

	private System.Windows.Forms.MessageBoxButtons m_Buttons;

	private System.Windows.Forms.MessageBoxDefaultButton m_DefButton;

	private System.Windows.Forms.MessageBoxIcon m_Icon;

	/// <summary>
	/// Set just before Close() by a button click or CloseDialog. FormClosing requires it, because
	/// Close() itself reports CloseReason.UserClosing, the same reason as the title-bar close.
	/// </summary>
	private bool m_buttonClicked;

	/// <summary>
	/// Read only in Load, so it must be set before the form is shown. When true, no button panel is
	/// shown and the dialog can only be closed through CloseDialog or a non-user close reason.
	/// </summary>
	private bool m_noButtons;

	/// <summary>
	/// These static button captions are shared by every instance. They are filled once by the first
	/// Load that finds ok still null.
	/// </summary>
	private static string ok;

	private static string cancel;

	private static string abort;

	private static string retry;

	private static string ignore;

	private static string yes;

	private static string no;

	private static string close;

	private static string help;

	private static string tryAgain;

	private static string cont;

	private System.ComponentModel.IContainer components;

	private global::System.Windows.Forms.Label lblMessage;

	private global::System.Windows.Forms.Panel pnl1Button;

	private global::System.Windows.Forms.Panel pnl2Button;

	private global::System.Windows.Forms.Panel pnl3Button;

	private global::System.Windows.Forms.Button btn2_2;

	private global::System.Windows.Forms.Button btn2_1;

	private global::System.Windows.Forms.Button btn3_3;

	private global::System.Windows.Forms.Button btn3_2;

	private global::System.Windows.Forms.Button btn3_1;

	private global::System.Windows.Forms.Button btn1_1;

	public bool NoButtons
	{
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
	/// Constructors that omit arguments leave the enum defaults: buttons OK, icon None and default
	/// button Button1. So this overload shows a single OK button with no icon.
	/// </summary>
	public dlgMessageBox(string text)
	{
		InitializeComponent();
		m_Message = text;
		m_Caption = "";
	}

	public dlgMessageBox(string text, string caption)
	{
		InitializeComponent();
		m_Message = text;
		m_Caption = caption;
	}

	public dlgMessageBox(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons)
	{
		InitializeComponent();
		m_Message = text;
		m_Caption = caption;
		m_Buttons = buttons;
	}

	public dlgMessageBox(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
	{
		InitializeComponent();
		m_Message = text;
		m_Caption = caption;
		m_Buttons = buttons;
		m_Icon = icon;
	}

	public dlgMessageBox(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon, System.Windows.Forms.MessageBoxDefaultButton defButton)
	{
		InitializeComponent();
		m_Message = text;
		m_Caption = caption;
		m_Buttons = buttons;
		m_Icon = icon;
		m_DefButton = defButton;
	}

	public void CloseDialog()
	{
		// The flag must be set before Close(), otherwise FormClosing cancels the close.
		m_buttonClicked = true;
		Close();
	}

	private void dlgMessageBox_Load(object sender, System.EventArgs e)
	{
		try
		{
			int width = 0;
			Text = m_Caption;
			lblMessage.Text = m_Message;
			// Runs in Load, where the window handle exists. It passes the form's system-menu
			// handle and fixed numeric arguments to clsWinAPI.EnableMenuItem.
			clsWinAPI.EnableMenuItem(clsWinAPI.GetSystemMenu(base.Handle, bRevert: false), 61536u, 2u);
			System.Drawing.Icon icon = null;
			// Error and Stop share Hand's enum value, Warning shares Exclamation's, and
			// Information shares Asterisk's, so those also get icons. None matches no case and
			// leaves icon null.
			switch (m_Icon)
			{
			case System.Windows.Forms.MessageBoxIcon.Hand:
				icon = System.Drawing.SystemIcons.Error;
				break;
			case System.Windows.Forms.MessageBoxIcon.Question:
				icon = System.Drawing.SystemIcons.Question;
				break;
			case System.Windows.Forms.MessageBoxIcon.Exclamation:
				icon = System.Drawing.SystemIcons.Warning;
				break;
			case System.Windows.Forms.MessageBoxIcon.Asterisk:
				icon = System.Drawing.SystemIcons.Asterisk;
				break;
			}
			if (icon != null)
			{
				lblMessage.Image = icon.ToBitmap();
			}
			// The one StringBuilder of capacity 256 is reused for each LoadString call, and
			// ToString copies each result out before the next call. The library handle is freed
			// after all eleven reads.
			if (ok == null)
			{
				StringBuilder stringBuilder = new StringBuilder(256);
				IntPtr intPtr = clsWinAPI.LoadLibrary(Environment.SystemDirectory + "\\User32.dll");
				clsWinAPI.LoadString(intPtr, 800u, stringBuilder, stringBuilder.Capacity);
				ok = stringBuilder.ToString();
				clsWinAPI.LoadString(intPtr, 801u, stringBuilder, stringBuilder.Capacity);
				cancel = stringBuilder.ToString();
				clsWinAPI.LoadString(intPtr, 802u, stringBuilder, stringBuilder.Capacity);
				abort = stringBuilder.ToString();
				clsWinAPI.LoadString(intPtr, 803u, stringBuilder, stringBuilder.Capacity);
				retry = stringBuilder.ToString();
				clsWinAPI.LoadString(intPtr, 804u, stringBuilder, stringBuilder.Capacity);
				ignore = stringBuilder.ToString();
				clsWinAPI.LoadString(intPtr, 805u, stringBuilder, stringBuilder.Capacity);
				yes = stringBuilder.ToString();
				clsWinAPI.LoadString(intPtr, 806u, stringBuilder, stringBuilder.Capacity);
				no = stringBuilder.ToString();
				clsWinAPI.LoadString(intPtr, 807u, stringBuilder, stringBuilder.Capacity);
				close = stringBuilder.ToString();
				clsWinAPI.LoadString(intPtr, 808u, stringBuilder, stringBuilder.Capacity);
				help = stringBuilder.ToString();
				clsWinAPI.LoadString(intPtr, 809u, stringBuilder, stringBuilder.Capacity);
				tryAgain = stringBuilder.ToString();
				clsWinAPI.LoadString(intPtr, 810u, stringBuilder, stringBuilder.Capacity);
				cont = stringBuilder.ToString();
				clsWinAPI.FreeLibrary(intPtr);
			}
			if (!m_noButtons)
			{
				// Panels 2 and 3 are moved onto panel 1's row so the chosen row sits where the
				// client height is computed. Anchoring only to Top lets the panel drift with the
				// resize below instead of staying pinned to the left edge. Button values the
				// switch does not list leave every panel hidden and width at 0.
				switch (m_Buttons)
				{
				case System.Windows.Forms.MessageBoxButtons.OK:
					pnl1Button.Visible = true;
					pnl1Button.Anchor = System.Windows.Forms.AnchorStyles.Top;
					btn1_1.Text = ok;
					btn1_1.DialogResult = System.Windows.Forms.DialogResult.OK;
					width = pnl1Button.Width;
					break;
				case System.Windows.Forms.MessageBoxButtons.OKCancel:
					pnl2Button.Visible = true;
					pnl2Button.Top = pnl1Button.Top;
					pnl2Button.Anchor = System.Windows.Forms.AnchorStyles.Top;
					btn2_1.Text = ok;
					btn2_2.Text = cancel;
					btn2_1.DialogResult = System.Windows.Forms.DialogResult.OK;
					btn2_2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					width = pnl2Button.Width;
					break;
				case System.Windows.Forms.MessageBoxButtons.RetryCancel:
					pnl2Button.Visible = true;
					pnl2Button.Top = pnl1Button.Top;
					pnl2Button.Anchor = System.Windows.Forms.AnchorStyles.Top;
					btn2_1.Text = retry;
					btn2_2.Text = cancel;
					btn2_1.DialogResult = System.Windows.Forms.DialogResult.Retry;
					btn2_2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					width = pnl2Button.Width;
					break;
				case System.Windows.Forms.MessageBoxButtons.YesNo:
					pnl2Button.Visible = true;
					pnl2Button.Top = pnl1Button.Top;
					pnl2Button.Anchor = System.Windows.Forms.AnchorStyles.Top;
					btn2_1.Text = yes;
					btn2_2.Text = no;
					btn2_1.DialogResult = System.Windows.Forms.DialogResult.Yes;
					btn2_2.DialogResult = System.Windows.Forms.DialogResult.No;
					width = pnl2Button.Width;
					break;
				case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
					pnl3Button.Visible = true;
					pnl3Button.Top = pnl1Button.Top;
					pnl3Button.Anchor = System.Windows.Forms.AnchorStyles.Top;
					btn3_1.Text = yes;
					btn3_2.Text = no;
					btn3_3.Text = cancel;
					btn3_1.DialogResult = System.Windows.Forms.DialogResult.Yes;
					btn3_2.DialogResult = System.Windows.Forms.DialogResult.No;
					btn3_3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					width = pnl3Button.Width;
					break;
				case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
					pnl3Button.Visible = true;
					pnl3Button.Top = pnl1Button.Top;
					pnl3Button.Anchor = System.Windows.Forms.AnchorStyles.Top;
					btn3_1.Text = abort;
					btn3_2.Text = retry;
					btn3_3.Text = ignore;
					btn3_1.DialogResult = System.Windows.Forms.DialogResult.Abort;
					btn3_2.DialogResult = System.Windows.Forms.DialogResult.Retry;
					btn3_3.DialogResult = System.Windows.Forms.DialogResult.Ignore;
					width = pnl3Button.Width;
					break;
				}
			}
			Graphics graphics = lblMessage.CreateGraphics();
			// Worked example: text measuring 150 px plus 20 padding plus twice a 32 px icon gives
			// 234. That beats the OK panel's 104, but the three-button panel's 295 would win
			// instead.
			System.Drawing.Size size = graphics.MeasureString(m_Message, lblMessage.Font).ToSize();
			size.Width += 20;
			if (icon != null)
			{
				size.Width += 2 * icon.Width;
			}
			if (size.Width > width)
			{
				width = size.Width;
			}
			if (!m_noButtons)
			{
				// The height ends at the bottom of the button row; with the designer layout that
				// is 80 + 40 = 120. Without buttons, only the label's docked height is kept.
				base.ClientSize = new System.Drawing.Size(width, pnl1Button.Top + pnl1Button.Height);
			}
			else
			{
				base.ClientSize = new System.Drawing.Size(width, lblMessage.Height);
			}
			graphics.Dispose();
			clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Forms, "dlgMessageBox", "Load", m_Message);
		}
		catch (System.Exception exception)
		{
			clsLogging.WriteException(clsCore.enmClassTypes.Forms, "dlgMessageBox", "Load", "", exception);
		}
	}

	private void dlgMessageBox_Activated(object sender, System.EventArgs e)
	{
		// Activated fires on every activation, so focus returns to the default button each time
		// the dialog regains focus. A requested button beyond the visible count falls back to the
		// last button in the panel, for example Button3 with two buttons focuses the second one.
		switch (m_DefButton)
		{
		case System.Windows.Forms.MessageBoxDefaultButton.Button1:
			if (pnl1Button.Visible)
			{
				btn1_1.Focus();
			}
			else if (pnl2Button.Visible)
			{
				btn2_1.Focus();
			}
			else if (pnl3Button.Visible)
			{
				btn3_1.Focus();
			}
			break;
		case System.Windows.Forms.MessageBoxDefaultButton.Button2:
			if (pnl1Button.Visible)
			{
				btn1_1.Focus();
			}
			else if (pnl2Button.Visible)
			{
				btn2_2.Focus();
			}
			else if (pnl3Button.Visible)
			{
				btn3_2.Focus();
			}
			break;
		case System.Windows.Forms.MessageBoxDefaultButton.Button3:
			if (pnl1Button.Visible)
			{
				btn1_1.Focus();
			}
			else if (pnl2Button.Visible)
			{
				btn2_2.Focus();
			}
			else if (pnl3Button.Visible)
			{
				btn3_3.Focus();
			}
			break;
		}
	}

	private void dlgMessageBox_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		// Only user-initiated closes are blocked. Closes for other reasons, such as application or
		// Windows shutdown, pass through even without a click.
		if (!m_buttonClicked && e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
		{
			e.Cancel = true;
		}
	}

	private void btn_Click(object sender, System.EventArgs e)
	{
		// WinForms copies the clicked button's DialogResult onto the form before raising Click, so
		// the logged value is the chosen result.
		clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Forms, "dlgMessageBox", "btn_Click", base.DialogResult.ToString());
		m_buttonClicked = true;
		Close();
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
	/// All panels start hidden at separate design-time rows, and every button shares btn_Click. The
	/// Load, Activated and FormClosing handlers are attached here, so this must run before the form
	/// is shown, which each constructor guarantees.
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
		base.SuspendLayout();
		this.lblMessage.BackColor = System.Drawing.Color.White;
		this.lblMessage.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.lblMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lblMessage.Location = new System.Drawing.Point(0, 0);
		this.lblMessage.Name = "lblMessage";
		this.lblMessage.Size = new System.Drawing.Size(323, 72);
		this.lblMessage.TabIndex = 1;
		this.lblMessage.Text = "---------";
		this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.pnl1Button.Controls.Add(this.btn1_1);
		this.pnl1Button.Location = new System.Drawing.Point(109, 80);
		this.pnl1Button.Name = "pnl1Button";
		this.pnl1Button.Size = new System.Drawing.Size(104, 40);
		this.pnl1Button.TabIndex = 2;
		this.pnl1Button.Visible = false;
		this.btn1_1.Location = new System.Drawing.Point(8, 8);
		this.btn1_1.Name = "btn1_1";
		this.btn1_1.Size = new System.Drawing.Size(88, 24);
		this.btn1_1.TabIndex = 2;
		this.btn1_1.UseVisualStyleBackColor = true;
		this.btn1_1.Click += new System.EventHandler(btn_Click);
		this.pnl2Button.Controls.Add(this.btn2_2);
		this.pnl2Button.Controls.Add(this.btn2_1);
		this.pnl2Button.Location = new System.Drawing.Point(61, 136);
		this.pnl2Button.Name = "pnl2Button";
		this.pnl2Button.Size = new System.Drawing.Size(200, 40);
		this.pnl2Button.TabIndex = 3;
		this.pnl2Button.Visible = false;
		this.btn2_2.Location = new System.Drawing.Point(104, 8);
		this.btn2_2.Name = "btn2_2";
		this.btn2_2.Size = new System.Drawing.Size(88, 24);
		this.btn2_2.TabIndex = 2;
		this.btn2_2.UseVisualStyleBackColor = true;
		this.btn2_2.Click += new System.EventHandler(btn_Click);
		this.btn2_1.Location = new System.Drawing.Point(8, 8);
		this.btn2_1.Name = "btn2_1";
		this.btn2_1.Size = new System.Drawing.Size(88, 24);
		this.btn2_1.TabIndex = 1;
		this.btn2_1.UseVisualStyleBackColor = true;
		this.btn2_1.Click += new System.EventHandler(btn_Click);
		this.pnl3Button.Controls.Add(this.btn3_3);
		this.pnl3Button.Controls.Add(this.btn3_2);
		this.pnl3Button.Controls.Add(this.btn3_1);
		this.pnl3Button.Location = new System.Drawing.Point(14, 192);
		this.pnl3Button.Name = "pnl3Button";
		this.pnl3Button.Size = new System.Drawing.Size(295, 40);
		this.pnl3Button.TabIndex = 4;
		this.pnl3Button.Visible = false;
		this.btn3_3.Location = new System.Drawing.Point(200, 8);
		this.btn3_3.Name = "btn3_3";
		this.btn3_3.Size = new System.Drawing.Size(88, 24);
		this.btn3_3.TabIndex = 3;
		this.btn3_3.UseVisualStyleBackColor = true;
		this.btn3_3.Click += new System.EventHandler(btn_Click);
		this.btn3_2.Location = new System.Drawing.Point(104, 8);
		this.btn3_2.Name = "btn3_2";
		this.btn3_2.Size = new System.Drawing.Size(88, 24);
		this.btn3_2.TabIndex = 2;
		this.btn3_2.UseVisualStyleBackColor = true;
		this.btn3_2.Click += new System.EventHandler(btn_Click);
		this.btn3_1.Location = new System.Drawing.Point(8, 8);
		this.btn3_1.Name = "btn3_1";
		this.btn3_1.Size = new System.Drawing.Size(88, 24);
		this.btn3_1.TabIndex = 1;
		this.btn3_1.UseVisualStyleBackColor = true;
		this.btn3_1.Click += new System.EventHandler(btn_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(323, 243);
		base.Controls.Add(this.pnl3Button);
		base.Controls.Add(this.pnl2Button);
		base.Controls.Add(this.pnl1Button);
		base.Controls.Add(this.lblMessage);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "dlgMessageBox";
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "dlgMessageBox";
		base.Activated += new System.EventHandler(dlgMessageBox_Activated);
		base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(dlgMessageBox_FormClosing);
		base.Load += new System.EventHandler(dlgMessageBox_Load);
		this.pnl1Button.ResumeLayout(false);
		this.pnl2Button.ResumeLayout(false);
		this.pnl3Button.ResumeLayout(false);
		base.ResumeLayout(false);
	}
}
