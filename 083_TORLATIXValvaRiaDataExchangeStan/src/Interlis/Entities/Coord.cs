/*
 * A coordinate pair stored as C1/C2 text. The getters parse it as invariant-culture decimals with
 * any number style. They return zero when the text is null or unparsable, so "abc" gives 0.
 */
using System.Globalization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities
{
	public class Coord
	{
		[XmlElement("C1")]
		public string X { get; set; }

		[XmlElement("C2")]
		public string Y { get; set; }

		public decimal GetX()
		{
			return decimal.TryParse(X, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out decimal value) ? value : 0;
		}

		public decimal GetY()
		{
			return decimal.TryParse(Y, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out decimal value) ? value : 0;
		}
	}
}
