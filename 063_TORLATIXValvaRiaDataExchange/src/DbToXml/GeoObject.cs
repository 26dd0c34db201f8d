/*
 * Holds the values read from one geodatabase row, in mapping order.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public class GeoObject
    {
        private List<GeoValue> m_values;

        /// <summary>
        /// The getter creates an empty list when none is set, even after null was assigned, so
        /// Values is never null.
        /// </summary>
        public List<GeoValue> Values
        {
            get
            {
                if (m_values == null)
                {
                    m_values = new List<GeoValue>();
                }
                return m_values;
            }
            set
            {
                m_values = value;
            }
        }
    }
}
