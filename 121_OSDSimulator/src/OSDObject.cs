/*
 * Keeps one text label on an overlay and redraws it through the owning frmGenericOSD whenever its
 * text, colours, position or visibility change. The drawn text is pre-text, value and post-text
 * joined into m_sAllText. Erasing writes as many spaces as that text has, in white on transparent,
 * at the same place. m_bVisible tracks whether the text is currently drawn, and Hide adds a
 * temporary hidden state on top that remembers the requested visibility. VerifyPosition clamps
 * positions so the text fits left of column 99 and the row stays between 0 and 98.
 */
using System.Drawing;

namespace OSD_Simulator
{
    internal class OSDObject
    {
        private string m_sUniqueName;
        private Color m_ForeColor;
        private Color m_BackColor;

        private int m_XPos;
        private int m_YPos;
        /// <summary>
        /// Alpha used for the back colour, where 255 is opaque; it already has a value when the
        /// constructor sets BackColor, which reads it.
        /// </summary>
        private int m_BackIntensity = 255;

        private frmGenericOSD m_oServer;

        /// <summary>
        /// True only while the text has been drawn and not erased since.
        /// </summary>
        private bool m_bVisible = false;
        private bool m_bHidden = false;
        /// <summary>
        /// While hidden, holds the visibility to restore when Hide(false) is called.
        /// </summary>
        private bool m_bVisibleSaved;

        private string m_sPreText = "";
        private string m_sPostText = "";
        private string m_sValue = "";
        /// <summary>
        /// Cached combined text; its length drives clamping and how many characters are erased.
        /// </summary>
        private string m_sAllText = "";

        // Constructor
        public OSDObject(frmGenericOSD oServer, string ObjectName, int XPos, int YPos, 
                         Color pForeColor, Color pBackColor, int iBackIntensity)
        {
            m_sUniqueName = ObjectName;
            m_oServer = oServer;
            m_XPos = XPos;
            m_YPos = YPos;
            // These setters call Update, which draws nothing yet because m_bVisible is still
            // false; BackIntensity runs after BackColor so the requested alpha replaces the
            // default 255.
            ForeColor = pForeColor;
            BackColor = pBackColor;
            BackIntensity = iBackIntensity;

            // The label starts with its own name as value; while invisible this only builds
            // m_sAllText.
            sValue = ObjectName;
        }

        /// <summary>
        /// Redraws in place with the current colours; an undrawn label stays undrawn.
        /// </summary>
        public void Update()
        {
            if (m_bVisible)
            {
                DrawMe();
            }
        }

        public void SetNewPos(int XPos, int YPos)
        {
            // An unchanged position is skipped; otherwise the text is erased at the old place
            // first, or it would stay on the overlay after the move.
            if (m_XPos != XPos || m_YPos != YPos)
            {
                bool bVis;

                bVis = m_bVisible;
                if (bVis)
                {
                    RemoveMe();
                }

                m_XPos = XPos;
                m_YPos = YPos;

                // The new position is clamped before redrawing, so XPos and YPos can read back
                // different values than were passed.
                VerifyPosition();

                if (bVis)
                {
                    DrawMe();
                }
            }
        }

        public int XPos
        {
            get { return m_XPos; }
        }

        public int YPos
        {
            get { return m_YPos; }
        }

        public int MaxXPos
        {
            // Returns 40 minus the text length, e.g. 12 characters give 28; text longer than 40
            // gives a negative value.
            get { return (40 - m_sAllText.Length); }
        }

        public Color ForeColor
        {
            set
            {
                m_ForeColor = value;
                Update();
            }
        }

        public Color BackColor
        {
            set
            {
                // Transparent is kept as is; any other colour gets the current intensity as alpha,
                // e.g. intensity 128 with red gives half-transparent red.
                if (value == Color.Transparent)
                {
                    m_BackColor = Color.Transparent;
                }
                else
                {
                    m_BackColor = Color.FromArgb(m_BackIntensity, value);
                }
                Update();
            }
        }

        public int BackIntensity
        {
            get { return m_BackIntensity; }
            set
            {
                m_BackIntensity = value;
                // Re-applies the new alpha to the stored back colour and keeps its RGB; a
                // transparent back colour stays transparent.
                if (m_BackColor != Color.Transparent)
                {
                    m_BackColor = Color.FromArgb(m_BackIntensity, m_BackColor);
                }
                Update();
            }
        }

        public bool IsVisible
        {
            set
            {
                // While hidden, the request is only remembered, and Hide(false) applies it.
                if (m_bHidden)
                {
                    m_bVisibleSaved = value;
                }
                else
                {
                    // The overlay is written only on a real change, so setting the same value
                    // again draws nothing.
                    if (value && (!m_bVisible))
                    {
                        DrawMe();
                    }
                    if (!value && m_bVisible)
                    {
                        RemoveMe();
                    }
                }
            }

            get
            {
                // While hidden this reports the requested visibility, even though nothing is
                // drawn.
                if (m_bHidden)
                {
                    return m_bVisibleSaved;
                }
                else
                {
                    return m_bVisible;
                }
            }
        }

        public void Hide(bool h)
        {
            if (h)
            {
                // Guarded so hiding twice does not overwrite the saved state with false.
                if (!m_bHidden)
                {
                    m_bHidden = true;
                    m_bVisibleSaved = m_bVisible;
                    if (m_bVisible)
                    {
                        RemoveMe();
                    }
                }
            }
            else
            {
                if (m_bHidden)
                {
                    m_bHidden = false;
                    // Restores the remembered state, including any IsVisible set while hidden.
                    m_bVisible = m_bVisibleSaved;
                    if (m_bVisible)
                    {
                        DrawMe();
                    }
                }
            }
        }


        public string sValue
        {
            set
            {
                m_sValue = value;

                // The old length is needed to blank leftover characters when the text gets
                // shorter.
                int OldLenth = m_sAllText.Length;
                m_sAllText = m_sPreText + m_sValue + m_sPostText;

                if (m_bVisible)
                {
                    // Re-clamps for the new length before drawing, so longer text can shift XPos
                    // left.
                    VerifyPosition();
                    if (m_sAllText.Length < OldLenth)
                    {
                        // Example: old text 10 characters, new 7, so 3 spaces are written after it
                        // to blank the tail.
                        DrawMe(OldLenth - m_sAllText.Length);
                    }
                    else
                    {
                        DrawMe();
                    }
                }
            }
        }

        public string sPreText
        {
            get { return m_sPreText; }

            set 
            {
                m_sPreText = value;
                // A null pre-text is stored as an empty string, so the getter never returns null.
                if (m_sPreText == null)
                {
                    m_sPreText = "";
                }
                int OldLenth = m_sAllText.Length;

                m_sAllText = m_sPreText + m_sValue + m_sPostText;
                VerifyPosition();

                if (m_bVisible)
                {
                    if (m_sAllText.Length < OldLenth)
                    {
                        DrawMe(OldLenth - m_sAllText.Length);
                    }
                    else
                    {
                        DrawMe();
                    }
                }
            }
        }

        public string sPostText
        {
            get { return m_sPostText; }

            set
            {
                m_sPostText = value;
                // Same null handling as the pre-text.
                if (m_sPostText == null)
                {
                    m_sPostText = "";
                }

                int OldLenth = m_sAllText.Length;

                m_sAllText = m_sPreText + m_sValue + m_sPostText;
                VerifyPosition();

                if (m_bVisible)
                {
                    if (m_sAllText.Length < OldLenth)
                    {
                        DrawMe(OldLenth - m_sAllText.Length);
                    }
                    else
                    {
                        DrawMe();
                    }
                }
            }
        }


        private void DrawMe()
        {
            // Draws the whole combined text at the current position and colours and marks the
            // label as shown.
            m_oServer.ovlWriteTextWithColorInternal(m_ForeColor, m_BackColor, m_XPos, m_YPos, m_sAllText.ToString());

            m_bVisible = true;
        }
        private void DrawMe(int AddSpaces)
        {
            m_oServer.ovlWriteTextWithColorInternal(m_ForeColor, m_BackColor, m_XPos, m_YPos, m_sAllText.ToString());

            // Blanks the characters left from a longer previous text, starting right after the new
            // text.
            m_oServer.ovlWriteTextWithColorInternal(Color.White, Color.Transparent, m_XPos + m_sAllText.Length, m_YPos, new string(' ', AddSpaces));

            m_bVisible = true;
        }


        private void RemoveMe()
        {
            // Uses the current length and position, so it has to run before either changes or part
            // of the old text would remain.
            m_oServer.ovlWriteTextWithColorInternal(Color.White, Color.Transparent, m_XPos, m_YPos, new string(' ', m_sAllText.Length));

            m_bVisible = false;
        }

        private void VerifyPosition()
        {
            if (m_XPos < 0) m_XPos = 0;
            if (m_YPos < 0) m_YPos = 0;
            // Keeps the row between 0 and 98.
            if (m_YPos >= 99) m_YPos = 98;

            int len = m_sAllText.Length;
            // Shifts left so the text ends before column 99, e.g. 5 characters at X 97 move to X
            // 94.
            if (m_XPos > 99 - len) m_XPos = 99 - len;
        }

    }
}
