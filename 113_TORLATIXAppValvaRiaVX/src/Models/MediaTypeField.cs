/*
 * Pairs a media type code with display text, and ToString returns only the text so that lists and
 * combo boxes show it.
 */
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    public class MediaTypeField
    {
        public string MMType { get; set; }
        public string Text { get; set; }
        public MediaTypeField(string mmType, string text)
        {
            MMType = mmType;
            Text = text;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
