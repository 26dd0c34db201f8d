// TORLATIX.MiraRio: the text encodings of the OSD devices by code page (DeviceBase reads a device's code page
// setting); the framework's encodings, and for a code page it does not know, none (an ArgumentException the
// device logs, keeping its previous encoding).
using System;
using System.Text;

namespace TORLATIX.MiraRio
{
    public static class TORLATIXEncoding
    {
        public static Encoding GetEncoding(int codepage)
        {
            try
            {
                return Encoding.GetEncoding(codepage);
            }
            catch (NotSupportedException ex)
            {
                throw new ArgumentException("Code page " + codepage + " is not available", nameof(codepage), ex);
            }
        }
    }
}
