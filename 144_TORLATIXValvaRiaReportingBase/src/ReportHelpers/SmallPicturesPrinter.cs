/*
 * Lays out the observation pictures of a section inspection report as captioned 4:3 thumbnails.
 * The constructor copies layout values from the report and derives picture size, margin and gap;
 * positions are in thousandths of a millimetre, while pipeStartY and endOfPipeY stay in
 * millimetres. PrintSmallPictures places every picture of every observation left to right and
 * keeps pictures in the right-hand column while still beside the pipe graphic. It wraps rows at
 * the print width and changes page when picture and caption would pass ObservationEnd. Page
 * changes step LayerID, which writes through to the report, and add pages once existing ones run
 * out.
 */
using System.Collections.Generic;
using System;
using combit.Reporting.Dom;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using System.Linq;
using System.IO;
using TORLATIX.ValvaRia.Inclination;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data.Common;
using System.Data;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
	internal class SmallPicturesPrinter
	{
		#region Variables

		public int ObservationEnd;
		public int ObservationLineSpaceMM; // distance between observation lines
		public int ObservationStartFirst; // printing Y-position on first page
		public int ObservationStartN; // printing Y position on subsequent pages
		public int LayerID
		{
			get
			{
				return this.Report.m_LL_layerID;
			}
			set
			{
				this.Report.m_LL_layerID = value;
			}
		}
		public int SpaceManholeAndText;	// The gap between the diagram of the manholes and the observation texts
		public int TextLineHeightMM;	// Text line height. In paper output this is the height. In case of graphical layout, this value is used to determine the position of the end of the pipe graphic
		public decimal GraphicScale;	// Graphical layout: The scale of the paper output
		public decimal PipeGraphicStartY1;  // The vertical position of the pipe start on the first page with observations 
		public decimal PipeGraphicStartYN;  // The vertical position of the pipe start on subsequent pages with observations

		public bool ShowPlaceholderForObsPictures;

		protected string LightGrey = "RGB(191,191,191)";

		public TORLATIX.ValvaRia.Reporting.Base.Reports.SectionInspectionReport Report;
		public CollectionObjectBases Objects = null;
		public List<TORLATIX.ValvaRia.Reporting.Base.Reports.SectionInspectionReport.ReportObservation> ObservationList;

		public PrintSettings PrintSettings;
		public List<TORLATIX.ValvaRia.Reporting.Base.Reports.SectionInspectionReport.ReportPage> ReportPages;
		public List<TORLATIX.ValvaRia.Reporting.Base.Reports.SectionInspectionReport.ReportPage> AdditionalPages;
		#endregion

		#region Local Variables
		private int pictureHeight;
		private int pictureWidth;
		private int captionHeight;

		private int pipeStartY;
		private int endOfReportContainer;
		private int endOfPipeY;
		private int singleColumnPicturePositionX;
		private int picturesStartX;
		private int spaceBetweenPictures;

		#endregion Local Variables

		#region Constructor

		public SmallPicturesPrinter(TORLATIX.ValvaRia.Reporting.Base.Reports.SectionInspectionReport report)
		{
			this.Report = report;

			this.ObservationStartFirst = (int)this.Report.m_observationStartY1;
			this.ObservationStartN = (int)this.Report.m_observationStartYN;
			this.ObservationEnd = (int)this.Report.m_observationEnd;
			this.ObservationLineSpaceMM = (int)this.Report.m_obsLineSpaceMM;
			this.SpaceManholeAndText = (int)this.Report.m_spaceManholeAndText;
			this.TextLineHeightMM = (int)this.Report.m_textLineHeightMM;

			this.PrintSettings = this.Report.m_printSettings;
			this.ReportPages = this.Report.m_reportPages;
			this.Objects = this.Report.m_LL_Objects;
			this.ObservationList = this.Report.m_observationList;

			this.GraphicScale = this.Report.m_graphicScale;
			this.PipeGraphicStartY1 = this.Report.m_pipeGraphicStartY1;
			this.PipeGraphicStartYN = this.Report.m_pipeGraphicStartYN;

			this.ShowPlaceholderForObsPictures = false;
			// Rewinds the report's layer ID to the first page: layer 7 with 3 pages becomes 5.
			// Each later page change steps it forward one layer per existing page.
			this.LayerID = LayerID - this.ReportPages.Count + 1;

			// 26000 units is 26 mm. The width is 104000 / 3 = 34666 by integer division, and the
			// caption band is 4.5 mm.
			pictureHeight = 260 * 100;
			pictureWidth = pictureHeight * 4 / 3;
			captionHeight = 45 * 100;
			this.pipeStartY = ObservationStartFirst;

			this.endOfReportContainer = this.ObservationEnd * 1000;
			// The single column sits 40 mm left of the print area's right edge, which leaves 5.334
			// mm to the right of a picture.
			this.singleColumnPicturePositionX = (this.PrintSettings.StartX + this.PrintSettings.Width - 40) * 1000;

			// Reads pictureWidth and singleColumnPicturePositionX, so it must stay after they are
			// set.
			CalculateLeftMarginAndHorizontalSpace();
		}

		#endregion Constructor

		#region Public Methods

		public void PrintSmallPictures(ProjectList projList)
		{
			this.Objects = projList.Objects;
			int pageNo = 0;

			int pipeStartYMicrometers = pipeStartY * 1000;
			int posX = picturesStartX;
			int posY = pipeStartYMicrometers;

			CalculateEndOfPipeY(pageNo);

			foreach (TORLATIX.ValvaRia.Reporting.Base.Reports.SectionInspectionReport.ReportObservation obs in ObservationList)
			{
				for (int i = 0; i < obs.PictureList.Count; i++)
				{
					TORLATIX.ValvaRia.Reporting.Base.Reports.SectionInspectionReport.ReportPicture pic = obs.PictureList[i];
					bool positionCalculated = false;
					while (!positionCalculated)
					{
						// endOfPipeY is in millimetres, hence the ×1000. Beside the pipe graphic
						// only the right column is free. After one picture there, the next advance
						// passes the right edge, so the following picture wraps to a new row.
						if (posY < (endOfPipeY * 1000) && posX < singleColumnPicturePositionX)
							posX = singleColumnPicturePositionX;

						// Start new page
						if (posY + pictureHeight + captionHeight > endOfReportContainer)
						{
							pageNo++;
							// Existing pages already have a layer, so the next layer is used; past
							// them a new page and layer are created.
							if (pageNo >= ReportPages.Count)
								LayerID = AddAdditionalPageForSmallPictures(projList, pageNo);
							else
								LayerID++;
							pipeStartY = ObservationStartN;
							int pipeStartN = pipeStartY * 1000;

							CalculateEndOfPipeY(pageNo);

							posX = picturesStartX;
							posY = pipeStartN;
						}
						// If the picture width would be wider than the right end of the report
						else if (posX + pictureWidth > (this.PrintSettings.StartX + this.PrintSettings.Width) * 1000)
						{
							posX = picturesStartX;
							posY = posY + pictureHeight + captionHeight;
						}
						else
						{
							positionCalculated = true;
						}

					}
					PrintOnePicture(pic, posX, posY);
					posX = posX + pictureWidth + spaceBetweenPictures;
				}
			}
		}

		/// <summary>
		/// Appends a page numbered from 1 with no observations, index range -1 and zero distances,
		/// renumbers the report's pages and returns the new layer. A page without observations
		/// gives endOfPipeY 0, so the grid can use the whole page.
		/// </summary>
		private int AddAdditionalPageForSmallPictures(ProjectList projList, int pageNo)
		{
			this.ShowPlaceholderForObsPictures = true;

			TORLATIX.ValvaRia.Reporting.Base.Reports.SectionInspectionReport.ReportPage newPage = new TORLATIX.ValvaRia.Reporting.Base.Reports.SectionInspectionReport.ReportPage();
			newPage.pageNo = pageNo + 1;
			newPage.noOfObsOnPage = 0;
			newPage.noOfObsCumulative = 0;
			newPage.printFromIndex = -1;
			newPage.printToIndex = -1;
			newPage.printFromDistance = default(decimal);
			newPage.printToDistance = default(decimal);
			newPage.printPipeStart = default(decimal);
			newPage.printPipeEnd = default(decimal);

			Report.m_reportPages.Add(newPage);
			Report.SetPageNumberOnReport(projList);
					
			return Report.CreateLayer(projList, newPage, pageNo);
		}

		private void CalculateLeftMarginAndHorizontalSpace()
		{
			int recPositionX = this.PrintSettings.StartX * 1000;
			int recWidth = (this.PrintSettings.Width) * 1000;

			// The right margin is what remains beside the single column. The same margin is kept
			// on the left, and the rest is split into three gaps between four pictures. For a 190
			// mm width: margin 5334, gap (190000 - 10668 - 138664) / 3 = 13556. With these values
			// the fourth grid column starts exactly at singleColumnPicturePositionX.
			int rightMarginWidth = recPositionX + recWidth - (singleColumnPicturePositionX + pictureWidth);
			spaceBetweenPictures = (recWidth - 2 * (rightMarginWidth) - 4 * pictureWidth) / 3;
			picturesStartX = recPositionX + rightMarginWidth;

		}

		private void CalculateEndOfPipeY(int pageNo)
		{
			Reports.SectionInspectionReport.ReportPage reportPage = ReportPages[pageNo];

			if (reportPage.noOfObsOnPage == 0)
			{
				endOfPipeY = 0;
				return;
			}

			// The result is in millimetres. The text layout ends after the observation lines, a
			// symbol, the manhole gap and a text line. It is raised to at least the last guideline
			// end up to printToIndex, plus a text line and half a symbol. Example: 5 lines × 8 =
			// 40, start 60, symbol 4, gap 5, text 4 give 114. With the pipe graphic ending at 50 +
			// 40 = 90, endOfPipeY is max(90, 114) + 4 = 118.
			decimal pipeLength = (decimal)((int)reportPage.noOfObsOnPage * ObservationLineSpaceMM);
			// This is integer division: 4500 becomes 4 mm, and half of that is 2.
			int symbolHeightMM = Report.m_customSymbolWidthHeight / 1000;
			decimal maxEndOfGuideline = this.ObservationList.Where((x, i) => i <= reportPage.printToIndex).Select(x => x.GuidelineEndY).LastOrDefault() + this.TextLineHeightMM + (symbolHeightMM / 2);
			decimal posY4picture = pipeStartY + pipeLength + symbolHeightMM + this.SpaceManholeAndText + this.TextLineHeightMM + 1;
			if (posY4picture < maxEndOfGuideline)
				posY4picture = (int)maxEndOfGuideline;
			int pipeGraphicStartY = Convert.ToInt32(pageNo == 0 ? PipeGraphicStartY1 : PipeGraphicStartYN);

			// In graphical layout only the pipe graphic's length is rescaled from metres;
			// posY4picture keeps the line-based length computed above.
			if (Report.m_printOptions.GraphicalLayout)
				pipeLength = Report.ScalePipeLengthMtoPaperMM(reportPage.printPipeEnd - reportPage.printPipeStart);

			endOfPipeY = Math.Max(Convert.ToInt32(pipeLength + pipeGraphicStartY), Convert.ToInt32(posY4picture)) + TextLineHeightMM;
		}

		private void PrintOnePicture(TORLATIX.ValvaRia.Reporting.Base.Reports.SectionInspectionReport.ReportPicture pic, int positionX, int positionY)
		{
			if (pic.FilePath != null && pic.FileName != null)
			{
				var picFilename = Path.Combine(pic.FilePath, pic.FileName);
				if (this.PrintSettings.OptGeneral.HighQualityPictures)
				{
					Report.LL_Drawing(positionX, positionY, pictureWidth, pictureHeight, picFilename, true);
				}
				else
				{
					// Otherwise the file is first resized to the box with quality 30, and the
					// resized file is drawn.
					int compressedPictureQuality = 30;
					var tmpFilename = BaseReport.ResizePicture(this.PrintSettings, picFilename, pictureWidth, pictureHeight, 300, compressedPictureQuality);
					Report.LL_Drawing(positionX, positionY, pictureWidth, pictureHeight, tmpFilename, true);
				}
			}
			else
			{
				// Without both path parts, a light grey rectangle of picture size takes the
				// image's place.
				Report.LL_Rectangle(positionX, positionY, pictureWidth, pictureHeight, this.LightGrey, false);
			}
			// The caption reads "op code - 12.50 unit", with the distance to two decimals. It sits
			// 0.5 mm below the picture in a 4.3 mm band.
			string picCaption = string.Format("{0} - {1:0.00} {2}", pic.ObsOpCode, pic.ObsDistance, pic.ObsUnit);
			ObjectText picText = this.Report.LL_Text(positionX, (positionY + pictureHeight + 500), pictureWidth, 43 * 100);
			Paragraph para = Report.LL_ParaContent(picText, picCaption);
			para.Font.Size = "7";
			para.Alignment = "1";
			para.Wrapping.Force = "true";
		}
		#endregion

	}
}
