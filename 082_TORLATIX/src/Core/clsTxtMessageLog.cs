/*
 * Writes text lines into a WinForms TextBox that the constructor sets to multi-line, unwrapped and
 * scrollable. Each message can get a clock time and the milliseconds since the previous message as
 * a prefix. While paused, messages collect in a string buffer, and releasing the pause flushes
 * that buffer by calling WriteMessage with null. Older text is cut from the front of the box or
 * the buffer once either grows past its limit.
 */
using System;
using System.Windows.Forms;


namespace TORLATIX.Core
{
    public class clsTxtMessageLog
    {
        private bool m_IsPausing;
        private bool m_WriteTime;
        private bool m_WriteRelativeTime;
        /// <summary>
        /// TickCount of the last non-null message, used for the relative-time prefix.
        /// </summary>
        private int m_lastMessageTime;
        private string m_PausedText = "";

        /// <summary>
        /// Once the box holds more characters than this, its oldest 20000 are removed; the setter
        /// ignores values below 50000.
        /// </summary>
        private int m_LogBufferSize = 80000;

        private TextBox m_LogTextBox;


        public clsTxtMessageLog(TextBox LogTextBox)
        {
            m_LogTextBox = LogTextBox;
            m_LogTextBox.Multiline = true;
            m_LogTextBox.ScrollBars = ScrollBars.Both;
            m_LogTextBox.WordWrap = false;
            m_WriteTime = true;
            m_lastMessageTime = Environment.TickCount;
        }


        public bool Pause
        {
            get =>
                m_IsPausing;
            set
            {
                if (value == true)
                {
                    m_IsPausing = true;
                }
                else
                {
                    m_IsPausing = false;
                    // A null message adds no line but still moves any paused text into the box.
                    WriteMessage(null);
                }
            }
        }


        public bool WriteTimeFlag
        {
            get =>
                m_WriteTime;
            set =>
                m_WriteTime = value;
        }


        public bool WriteRelativeTimeFlag
        {
            get =>
                m_WriteRelativeTime;
            set =>
                m_WriteRelativeTime = value;
        }


        public int LogBufferSize
        {
            get =>
                m_LogBufferSize;
            set
            {
                if (value >= 50000)
                {
                    m_LogBufferSize = value;
                }
            }
        }


        public void ClearProtocol()
        {
            m_LogTextBox.Text = "";
        }


        public void WriteMessage(string text)
        {
            var nowTimeStamp = Environment.TickCount;
            string internalText;

            if (text != null)
            {
                internalText = (m_WriteTime ? DateTime.Now.ToLongTimeString() + " " : "")
                    + (m_WriteRelativeTime ? (nowTimeStamp - m_lastMessageTime).ToString("00000") + " " : "")
                    + text + "\r\n";
                m_lastMessageTime = nowTimeStamp;
            }
            else
            {
                internalText = "";
            }

            if (m_IsPausing == true)
            {
                m_PausedText += internalText;

                // Keeps the pause buffer bounded: past 5000 characters its oldest 3000 are
                // dropped, so a long pause loses early messages.
                if (m_PausedText.Length > 5000)
                {
                    m_PausedText = m_PausedText.Remove(0, 3000);
                }
            }
            else
            {
                if (m_PausedText.Length > 0)
                {
                    internalText = m_PausedText + internalText;    //damit evtl. anstehende Texte auch noch ausgegeben werden
                    m_PausedText = "";
                }

                // The trim happens before appending, so the box can end a call above the limit by
                // the appended text.
                if (m_LogTextBox.Text.Length > m_LogBufferSize)
                {
                    m_LogTextBox.Text = m_LogTextBox.Text.Remove(0, 20000);      // reduce text buffer
                }

                m_LogTextBox.AppendText(internalText);   // scroll the box
            }
        }

        public void WriteException(string text, Exception ex)
        {
            WriteMessage(text + "\n" + ex.Message);
        }



        public void CopyToClipboard()
        {
            // Clearing first means an empty box leaves the clipboard empty.
            Clipboard.Clear();
            if (m_LogTextBox.Text.Length > 0)
            {
                Clipboard.SetText(m_LogTextBox.Text);
            }
        }
    }
}
