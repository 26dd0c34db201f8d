/*
 * Turns SVG graphics into EMF files and caches them on disk. An EMF already at the target path is
 * returned as is and never regenerated, even if the SVG changed. One overload reads an SVG file
 * and writes the EMF beside it. The other decodes Base64 UTF-8 SVG and writes under the data
 * root's Common/Symbols/Emf folder by name.
 */
using TORLATIX.ValvaRia.Database;
using Svg;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
	public class SvgHelper
	{
		public static string GetEmfFilePath(string svgFilePath)
		{
			string emfFilePath = Path.ChangeExtension(svgFilePath, ".emf");
			if (!File.Exists(emfFilePath))
				CreateEmfFile(File.ReadAllText(svgFilePath), emfFilePath);
			return emfFilePath;
		}

		public static string GetEmfFilePath(string svgBase64, string name)
		{
			string emfFile = name + ".emf";
			string emfFilePath = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common", "Symbols", "Emf", emfFile);
			if (!File.Exists(emfFilePath))
				CreateEmfFile(Base64ToSvgText(svgBase64), emfFilePath);
			return emfFilePath;
		}

		private static string Base64ToSvgText(string svgBase64)
		{
			byte[] encoded = Convert.FromBase64String(svgBase64);
			return Encoding.UTF8.GetString(encoded, 0, encoded.Length);
		}

		private static void CreateEmfFile(string svgText, string metafilePath)
		{
			var svgDocument = SvgDocument.FromSvg<SvgDocument>(svgText);
			// The screen's device context serves as reference for the new metafile.
			using (var referenceGraphics = Graphics.FromHwnd(IntPtr.Zero))
			{
				IntPtr hdc = referenceGraphics.GetHdc();
				using (var metafile = new Metafile(metafilePath, hdc))
				using (var graphics = Graphics.FromImage(metafile))
				{
					// The SVG is drawn into the metafile at 400×400.
					svgDocument.Draw(graphics, new SizeF(400, 400));
				}
			}
		}
	}
}
