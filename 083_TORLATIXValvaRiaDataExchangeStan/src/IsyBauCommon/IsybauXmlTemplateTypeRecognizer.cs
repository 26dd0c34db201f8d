/*
 * Scans an IsyBau XML file for its template name and standard type. The text of the first element
 * named "version", matched case-insensitively, picks 2013 or 2017. Otherwise the standard is 2006,
 * and a later "kodiersystem" element's text chooses the ISYBAU-2001, ISYBAU-96 or ISYBAU-2006
 * template. An empty file name returns empty strings for both.
 */
using System.Xml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon
{
	public class IsybauXmlTemplateTypeRecognizer
	{
		#region Methods

		public static string ChooseIsybauTemplateType(string dataFileName, out string standardType)
		{
			standardType = string.Empty;

			if (string.IsNullOrEmpty(dataFileName))
			{
				return string.Empty;
			}

			var version = string.Empty;

			using (XmlReader reader = XmlReader.Create(dataFileName))
			{
				while (reader.Read())
				{
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name.ToLower() == "version"))
					{
						// Moves to the node inside the element; an empty element leaves no usable
						// version text.
						reader.Read();
						version = reader.Value;
						break;
					}
				}

				if (version != null && version.Contains("2013"))
				{
					standardType = "IsyBau 2013";
					return "ISYBAU-2013";
				}
				else if (version != null && version.Contains("2017"))
				{
					standardType = "IsyBau 2017";
					return "ISYBAU-2017";
				}

				standardType = "IsyBau 2006";

				var codeSystem = string.Empty;

				// Continues from where the version scan stopped, so with no version element the
				// reader is already at the end and the result is ISYBAU-2006.
				while (reader.Read())
				{
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name.ToLower() == "kodiersystem"))
					{
						reader.Read();
						codeSystem = reader.Value;
						break;
					}
				}

				switch (codeSystem)
				{
					case "4":
						return "ISYBAU-2001";
					case "5":
						return "ISYBAU-96";
					default:
						return "ISYBAU-2006";
				}
			}
		}
		#endregion
	}
}
