/*
 * Locates Draw module files under a project root's Module/Draw folder. GetDrawImageFolder returns
 * that folder or, given a key, the first subfolder whose name matches through ContainsCaseLess.
 * FindDrawImage takes the first .jpg found there. IsInLandscape checks whether the first XML's
 * first LayoutType element reads "Landscape". Both return empty or false when folder or file is
 * missing. GetDrawSettings deserializes ProjectSettings.xml from a given folder, or returns null.
 */
using TORLATIX.Core;
using TORLATIX.Core.Models.ValvaRiaDraw;
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
	public static class ValvaRiaDrawHelper
	{
		public const string PROJECT_SETTINGS_FILE_NAME = "ProjectSettings.xml";
		public static string FindDrawImage(string projectRootFolder, string subdir = "")
		{
			string path = GetDrawImageFolder(projectRootFolder,subdir);

			// No matching subfolder gives null, for which Directory.Exists returns false.
			if (!Directory.Exists(path))
			{
				return string.Empty;
			}

			var files = Directory.GetFiles(path, "*.jpg", SearchOption.TopDirectoryOnly);

			if (files.Length == 0)
			{
				return string.Empty;
			}

			// "First" means first in the order the file system returns.
			return files[0];
		}

		public static string GetDrawImageFolder(string projectRootFolder, string pk = null)
		{
			var drawPath = Path.Combine(projectRootFolder, "Module", "Draw");

			if (string.IsNullOrEmpty(pk))
			{
				return drawPath;
			}

			return (Directory.Exists(drawPath) ? Directory.GetDirectories(drawPath) : new string[0])
					.FirstOrDefault(f => Path.GetFileName(f).ContainsCaseLess(pk));
		}

		public static bool IsInLandscape(string projectRootFolder, string subdir = "")
		{

			string path = GetDrawImageFolder(projectRootFolder, subdir);

			if (!Directory.Exists(path))
			{
				return false;
			}

			var xmls = Directory.GetFiles(path, "*.xml", SearchOption.TopDirectoryOnly);

			if (xmls.Length == 0)
			{
				return false;
			}

			var doc = new System.Xml.XmlDocument();

			doc.Load(xmls[0]);

			var layoutNodes = doc.GetElementsByTagName("LayoutType");

			if (layoutNodes.Count <= 0)
			{
				return false;
			}
			var layoutNode = layoutNodes.Item(0);
			// The comparison is exact and case-sensitive.
			return layoutNode.InnerText == "Landscape";
		}
		public static DrawProjectSettings GetDrawSettings(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}

			var xS = new XmlSerializer(typeof(DrawProjectSettings));
			string projectXml = Path.Combine(path, PROJECT_SETTINGS_FILE_NAME);
			DrawProjectSettings item;
			if (File.Exists(projectXml))
			{
				using (var sr = new StreamReader(projectXml, System.Text.Encoding.UTF8))
				{
					item = (DrawProjectSettings)xS.Deserialize(sr);
				}
			}
			else
			{
				return null;
			}

			return item;
		}
	}
}
