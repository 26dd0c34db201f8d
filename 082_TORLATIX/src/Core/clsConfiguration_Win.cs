/*
 * Adds Font and Pen support on top of a wrapped clsConfiguration. The object overloads of Get and
 * Set pass straight through. The Font and Pen overloads turn values into semicolon-separated
 * strings before storing them and parse them back after reading. The typed Get methods read the
 * raw text through ReadSettingValues and return defValue when the read fails, the text is empty or
 * parsing yields null. Each writer and its parser must keep the same field order, because the
 * parser picks fields by position.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace TORLATIX.Core
{
    public class clsConfiguration_WIN
    {
        private clsConfiguration clsConfiguration;
        public clsConfiguration_WIN(clsConfiguration clsConfiguration)
        {
            this.clsConfiguration = clsConfiguration;
        }
        public object Get(string section, string key, object defValue)
        {
            return clsConfiguration.Get(section, key, defValue);
        }
        public bool Set(string section, string key, object value)
        {
            return clsConfiguration.Set(section, key, value);
        }
        /// <summary>
        /// Stored as name;size;style;unit, so Arial 9 point bold becomes "Arial;9;1;3".
        /// </summary>
        public bool Set(string section, string key, Font value)
        {
            return Set(section, key, Font2String(value));
        }
        public bool Set(string section, string key, Pen value)
        {
            return Set(section, key, Pen2String(value));
        }
        public Font Get(string section, string key, Font defValue)
        {
            if (!clsConfiguration.ReadSettingValues(section, key, out int strLen, out StringBuilder str))
            {
                return defValue;
            }
            if(strLen > 0)
            {
                // Only the first strLen characters are used, so anything later in the buffer is
                // ignored.
                Font retValue = String2Font(str.ToString(0, strLen));
                if(!(retValue is null)) { return retValue; } else { return defValue; }
            } else { return defValue; }
        }
        public Pen Get(string section, string key, Pen defValue)
        {
            if (!clsConfiguration.ReadSettingValues(section, key, out int strLen, out StringBuilder str))
            {
                return defValue;
            }
            if (strLen > 0)
            {
                Pen retValue = String2Pen(str.ToString(0, strLen));
                if (!(retValue is null)) { return retValue; } else { return defValue; }
            }
            else { return defValue; }
        }
        private Pen String2Pen(string str)
        {            
            string[] strLst = str.Split(';');
            // Fewer than 10 fields give null, and so defValue, while fields past the tenth are
            // ignored. Field 0 is the width and field 1 the ARGB color, matching Pen2String.
            if (strLst.Length >= 10)
            {
                return new Pen(Color.FromArgb(clsNum.ToInt(strLst[1])), clsNum.ToSng(strLst[0]))
                {
                    DashStyle = (DashStyle)clsNum.ToInt(strLst[2]),
                    DashCap = (DashCap)clsNum.ToInt(strLst[3]),
                    DashOffset = Convert.ToSingle(strLst[4]),
                    StartCap = (LineCap)clsNum.ToInt(strLst[5]),
                    EndCap = (LineCap)clsNum.ToInt(strLst[6]),
                    LineJoin = (LineJoin)clsNum.ToInt(strLst[7]),
                    Alignment = (PenAlignment)clsNum.ToInt(strLst[8]),
                    MiterLimit = clsNum.ToSng(strLst[9])
                };
            } else { return null; }
        }
        private string Pen2String(Pen p)
        {
            // Writes ten fields in the order width;color;dash style;dash cap;dash offset;start
            // cap;end cap;line join;alignment;miter limit, with each enum written as its integer
            // value. A pen 2 wide in opaque red starts "2;-65536;".
            return (p.Width.ToString() + ";" + p.Color.ToArgb().ToString() + ";" +
                ((int)p.DashStyle).ToString() + ";" + ((int)p.DashCap).ToString() + ";" +
                p.DashOffset.ToString() + ";" + ((int)p.StartCap).ToString() + ";" + ((int)p.EndCap).ToString() + ";" +
                ((int)p.LineJoin).ToString() + ";" + ((int)p.Alignment).ToString() + ";" + p.MiterLimit.ToString());
        }
        private Font String2Font(string str)
        {
            string[] strLst = str.Split(';');
            if (strLst.Length >=4)
            {
                // Only a FormatException becomes null; any other exception from parsing or from
                // the Font constructor reaches the caller.
                try
                {
                    return new Font(strLst[0], clsNum.ToSng(strLst[1]), (FontStyle)Convert.ToInt32(strLst[2]), (GraphicsUnit)Convert.ToInt32(strLst[3]));
                }
                catch (FormatException)
                {
                    return null;
                }
            } else { return null; }
        }
        private string Font2String(Font f)
        {
            return (f.Name + ";" + f.Size.ToString() + ";" + ((int)f.Style).ToString() + ";" + ((int)f.Unit).ToString());
        } 
    }
}
