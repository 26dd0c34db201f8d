/*
 * Holds one piece of text with its X/Y position, a group number, a flag for removal after CLS, a
 * short form and an optional key shortcut. Either constructor copies its arguments into the public
 * fields unchanged.
 */
using System;

using System.Windows.Forms;

namespace TORLATIX.MiraRio
{
    class FreeTextObject
    {
        public Guid id;
        public int XPos;
        public int YPos;
        public int group;
        public bool removeAfterCLS;
        public String text;
        public String shortText;
        public Keys shortcutKey;
        public Keys shortcutModifier;


        /// <summary>
        /// Leaves shortcutKey and shortcutModifier at their default, Keys.None, so objects built
        /// here carry no shortcut.
        /// </summary>
        public FreeTextObject(Guid id, int XPos, int YPos, int group, bool removeAfterCLS, String text,string shortText)
        {
            this.id = id;
            this.XPos = XPos;
            this.YPos = YPos;
            this.group = group;
            this.removeAfterCLS = removeAfterCLS; 
            this.text = text;
            this.shortText = shortText;
         }
        public FreeTextObject(Guid id, int XPos, int YPos, int group, bool removeAfterCLS, String text, String shortText, Keys shortcutKey, Keys shortcutModifier)
        {
            this.id = id;
            this.XPos = XPos;
            this.YPos = YPos;
            this.group = group;
            this.removeAfterCLS = removeAfterCLS;
            this.text = text;
            this.shortText = shortText;
            this.shortcutKey = shortcutKey;
            this.shortcutModifier = shortcutModifier;
        }
        /// <summary>
        /// Gives the full text rather than shortText, and null when text is null.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
}
