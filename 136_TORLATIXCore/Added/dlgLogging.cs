using System;
using System.Windows.Forms;

namespace TORLATIX.Core
{
    /// <summary>
    /// A log window a device writes its messages into: one line a message, the oldest lines dropped once the text
    /// passes its maximum length. Messages may come from any thread.
    /// </summary>
    public class dlgLogging : Form
    {
        private readonly TextBox m_text;
        private readonly int m_maxLength;

        /// <param name="caption">The window's title.</param>
        /// <param name="configName">The window's name (the key its placement is known by).</param>
        /// <param name="maxLength">The most characters the window keeps.</param>
        public dlgLogging(string caption, string configName, int maxLength)
        {
            Text = caption;
            Name = configName;
            m_maxLength = maxLength;
            Width = 600;
            Height = 400;
            m_text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
            Controls.Add(m_text);
        }

        public void LogMessage(string message)
        {
            if (IsDisposed) return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(LogMessage), message);
                return;
            }
            string text = m_text.Text + DateTime.Now.ToString("HH:mm:ss.fff") + "  " + message + Environment.NewLine;
            if (m_maxLength > 0 && text.Length > m_maxLength)
            {
                text = text.Substring(text.Length - m_maxLength);
            }
            m_text.Text = text;
            m_text.SelectionStart = text.Length;
            m_text.ScrollToCaret();
        }
    }
}
