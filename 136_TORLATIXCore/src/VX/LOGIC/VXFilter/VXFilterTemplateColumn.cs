/*
 * Describes a template column by code, caption, data source and precision, and derives the last
 * dotted segment of the code.
 */
namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    public class VXFilterTemplateColumn
    {
        public string Code { get; set; }
        public string Caption { set; get; }
        public string DataSourceName { set; get; }
        public int Precision { get; set; }
        private string m_LastColumnCode;
        public string LastColumnCode
        {
            get
            {
                // Computed on first read and cached, so changing Code afterwards does not change
                // it. "A.B.C" gives "C"; a code with no dot, or whose last dot is at position 0,
                // is kept whole.
                if (m_LastColumnCode == null)
                {
                    var ind = Code.LastIndexOf('.');
                    if (ind > 0)
                    {
                        m_LastColumnCode = Code.Substring(ind + 1);
                    }
                    else
                    {
                        m_LastColumnCode = Code;
                    }
                }
                return m_LastColumnCode;
            }
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", Code, Caption);
        }

    }
}
