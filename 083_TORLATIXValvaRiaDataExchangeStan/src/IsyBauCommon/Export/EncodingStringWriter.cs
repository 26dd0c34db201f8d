/*
 * A StringWriter that writes into a caller-supplied StringBuilder but reports the encoding given
 * at construction instead of its default.
 */
using System.IO;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export
{
    public class EncodingStringWriter : StringWriter
    {
        private readonly Encoding _encoding;

        public EncodingStringWriter(StringBuilder builder, Encoding encoding)
            : base(builder)
        {
            _encoding = encoding;
        }

        public override Encoding Encoding => _encoding;
    }
}
