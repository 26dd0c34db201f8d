/*
 * Describes a column offered by a filter template: its qualified code, caption, data source and
 * precision, with the bare column name derived from the code.
 */
using System;

namespace TORLATIX.ValvaRia.Database.Filter
{
    public class VXFilterTemplateColumn
    {
        /// <summary>
        /// Column in VX table (format: [table.column])
        /// </summary>
        public string Code { get; set; }
        
        /// <summary>
        /// Column caption
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Datasource name
        /// </summary>
        public string DataSourceName { get; set; }

        /// <summary>
        /// Column precision
        /// </summary>
        public int Precision { get; set; }

        private string m_LastColumnCode;

        /// <summary>
        /// Computed on first read and cached, so later changes to Code do not update it. For
        /// "sewer.Manual.Depth" the last dot gives "Depth"; with no dot, or a dot only at the
        /// start, the whole Code is returned.
        /// </summary>
        public string LastColumnCode
        {
            get
            {
                if (this.m_LastColumnCode == null)
                {
                    int i = Code.LastIndexOf('.');
                    if (i > 0)
                    {
                        this.m_LastColumnCode = Code.Substring(i + 1);
                    }
                    else
                    {
                        this.m_LastColumnCode = Code;
                    }
                }

                return this.m_LastColumnCode;
            }
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", this.Code, this.Caption);
        }

    }
}
