/*
 * Paints the layered scene for the z-level update control: a background, then a manhole or
 * connector node, a pipe and a camera, each scaled from the background width, followed by a dashed
 * double-headed arrow and white boxed labels. The image methods return the height or bounds of
 * what they drew. DrawDashedLineWithArrows and DrawOverlayTexts take such bounds as parameters and
 * place their output against them. Labels that carry a tooltip record their box in one of two
 * caller-supplied lists, chosen by the Before or After paint context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.UI
{
	/// <summary>
	/// Contains the drawing logic for UpdateZLevelOfEndNodeControl.
	/// </summary>
	internal class UpdateZLevelOfEndNodeRenderer
	{
		private readonly UpdateZLevelOfEndNodeViewModel viewModel;
		private readonly IMeasurementWizardViewModel measurementWizardViewModel;
		private readonly string coverZTooltip;
		private readonly string chamberZTooltip;
		/// <summary>
		/// These lists are held by reference from the constructor's caller. DrawTextWithBackground
		/// only appends hit rectangles with their tooltip text, and nothing in this class clears
		/// them.
		/// </summary>
		private readonly List<(RectangleF Bounds, string ToolTip)> textTooltipsBefore;
		private readonly List<(RectangleF Bounds, string ToolTip)> textTooltipsAfter;

		public UpdateZLevelOfEndNodeRenderer(
			UpdateZLevelOfEndNodeViewModel viewModel,
			IMeasurementWizardViewModel measurementWizardViewModel,
			string coverZTooltip,
			string chamberZTooltip,
			List<(RectangleF Bounds, string ToolTip)> textTooltipsBefore,
			List<(RectangleF Bounds, string ToolTip)> textTooltipsAfter)
		{
			this.viewModel = viewModel;
			this.measurementWizardViewModel = measurementWizardViewModel;
			this.coverZTooltip = coverZTooltip;
			this.chamberZTooltip = chamberZTooltip;
			this.textTooltipsBefore = textTooltipsBefore;
			this.textTooltipsAfter = textTooltipsAfter;
		}

		/// <summary>
		/// Draws the background image and returns its height.
		/// </summary>
		public int DrawBackground(Graphics g, int backgroundWidth)
		{
			using (Bitmap backgroundImage = Properties.Resources.Layer_1_Background)
			if (backgroundImage != null)
			{
				// Keeps the image's aspect ratio: a 400×300 image drawn 200 wide gets height
				// round(300 × 0.5) = 150. A null resource draws nothing and returns 0.
				var backgroundHeight = (int)Math.Round(backgroundImage.Height * ((double)backgroundWidth / backgroundImage.Width));
				g.DrawImage(backgroundImage, 0, 0, backgroundWidth, backgroundHeight);
				return backgroundHeight;
			}
			return 0;
		}

		/// <summary>
		/// Draws the node object (manhole or connector node) and returns its bounding rectangle.
		/// </summary>
		public Rectangle DrawNodeObject(Graphics g, int backgroundWidth, int backgroundHeight, bool drawLargeManhole)
		{
			// Virtual nodes are drawn as a connector node; all other nodes as a manhole, large or
			// small.
			bool isConnectorNode = viewModel.NodeToModify.IsVirtualNode;
			Image nodeImage = null;
			int nodeHeight = 0;
			int nodeWidth = 0;
			int nodeX = 0;
			int nodeY = 0;
			int shiftX = 4;

			if (!isConnectorNode)
			{
				// If the large manhole is requested but its resource is null, the small one is
				// tried next. Each size takes its height from the background and its width from
				// the aspect ratio. With backgroundHeight 200, the large manhole is 162 tall and
				// the small one 120. An 81-wide image on a 300-wide background gets x = 150 − 40 +
				// 4 = 114, because integer division drops the half pixel.
				if (drawLargeManhole && (nodeImage = Properties.Resources.Layer_2b_Large_Manhole) != null)
				{
					nodeHeight = (int)(backgroundHeight * 0.81);
					nodeWidth = (int)Math.Round(nodeImage.Width * ((double)nodeHeight / nodeImage.Height));
					nodeX = backgroundWidth / 2 - nodeWidth / 2 + shiftX;
					nodeY = 15;
				}
				else if ((nodeImage = Properties.Resources.Layer_2a_Small_Manhole) != null)
				{
					nodeHeight = (int)(backgroundHeight * 0.6);
					nodeWidth = (int)Math.Round(nodeImage.Width * ((double)nodeHeight / nodeImage.Height));
					nodeX = backgroundWidth / 2 - nodeWidth / 2 + shiftX;
					nodeY = 15;
				}
			}
			else
			{
				if (isConnectorNode)
				{
					if ((nodeImage = Properties.Resources.Layer_2c_Connector_Node) != null)
					{
						double connectorScale;
						// The connector is scaled by the background's width scale times 1.1 rather
						// than by height; the background resource is loaded again here only to
						// read its width.
						using (Bitmap backgroundImage = Properties.Resources.Layer_1_Background)
						{
							connectorScale = ((double)backgroundWidth / backgroundImage.Width) * 1.1;
						}
						nodeWidth = (int)Math.Round(nodeImage.Width * connectorScale);
						nodeHeight = (int)Math.Round(nodeImage.Height * connectorScale);
						nodeX = backgroundWidth / 2 - nodeWidth / 2 + 10;
						nodeY = 48;
					}
				}
			}

			if (nodeImage != null)
			{
				g.DrawImage(nodeImage, nodeX, nodeY, nodeWidth, nodeHeight);
				// The image is disposed right after drawing, as the using blocks do in the other
				// draw methods.
				nodeImage.Dispose();
			}

			// With no image every field stays 0, giving an empty rectangle; DrawOverlayTexts then
			// skips all node labels.
			return new Rectangle(nodeX, nodeY, nodeWidth, nodeHeight);
		}

		/// <summary>
		/// Draws the pipe image and returns its bounding rectangle.
		/// </summary>
		public Rectangle DrawPipe(Graphics g, int backgroundWidth, int pipeY, int panelWidth)
		{
			int pipeWidth = 0;
			int pipeHeight = 0;
			// Left edge of the background when centred in the panel. The pipe is drawn 8 px left
			// of it, while the fallback rectangle uses backgroundX itself with zero size.
			int backgroundX = (panelWidth - backgroundWidth) / 2;

			using (Bitmap pipeImage = Properties.Resources.Layer_3_Pipe)
			if (pipeImage != null)
			{
				// Pipe and camera get the same width, 41% of the background truncated, so 300
				// gives 123.
				pipeWidth = (int)(backgroundWidth * 0.41);
				pipeHeight = (int)Math.Round(pipeImage.Height * ((double)pipeWidth / pipeImage.Width));
				int pipeX = backgroundX - 8;
				g.DrawImage(pipeImage, pipeX, pipeY, pipeWidth, pipeHeight);
				return new Rectangle(pipeX, pipeY, pipeWidth, pipeHeight);
			}

			return new Rectangle(backgroundX, pipeY, pipeWidth, pipeHeight);
		}

		/// <summary>
		/// Draws the camera image and returns its bounding rectangle.
		/// </summary>
		public Rectangle DrawCamera(Graphics g, int backgroundWidth, int cameraY)
		{
			int camWidth = 0;
			int camHeight = 0;

			using (Bitmap camImage = Properties.Resources.Layer_4_Camera)
			if (camImage != null)
			{
				camWidth = (int)(backgroundWidth * 0.41);
				camHeight = (int)Math.Round(camImage.Height * ((double)camWidth / camImage.Width));
				g.DrawImage(camImage, 2, cameraY, camWidth, camHeight);
			}

			// Returned even when no image was drawn, and then it has zero size at x 2.
			return new Rectangle(2, cameraY, camWidth, camHeight);
		}

		/// <summary>
		/// Draws the dashed connecting line between pipe and camera.
		/// </summary>
		public void DrawDashedLineWithArrows(Graphics g, (int pipeBottom, int cameraTop) yPositions, Rectangle pipeBounds, Rectangle cameraBounds)
		{
			// Matches lineX in DrawOverlayTexts, which puts the variance label 15 px to the right
			// of this line.
			int lineX = 50;
			int pipeTop = pipeBounds.Y;
			int pipeBottom = pipeBounds.Y + pipeBounds.Height;
			int camTop = cameraBounds.Y;
			int camBottom = cameraBounds.Y + cameraBounds.Height;

			int y1, y2;
			// yPositions only decides which object is on top, and the endpoints come from the
			// bounds. With the camera above the pipe, the line runs from the camera bottom to the
			// pipe top; otherwise it runs from the pipe bottom to the camera top.
			if (yPositions.cameraTop < yPositions.pipeBottom)
			{
				y1 = camBottom;
				y2 = pipeTop;
			}
			else
			{
				y1 = pipeBottom;
				y2 = camTop;
			}

			// Ordering y1 ≤ y2 makes the first triangle point up with its tip at y1 and the second
			// point down with its tip at y2. Each triangle is 10 px wide and 10 px tall.
			if (y1 > y2)
			{
				int temp = y1;
				y1 = y2;
				y2 = temp;
			}

			using (Pen dashedPen = new Pen(Color.Black, 2))
			{
				dashedPen.DashStyle = DashStyle.Dash;
				g.DrawLine(dashedPen, lineX, y1, lineX, y2);

				Point[] topArrow = new Point[]
				{
					new Point(lineX, y1),
					new Point(lineX - 5, y1 + 10),
					new Point(lineX + 5, y1 + 10)
				};
				g.FillPolygon(Brushes.Black, topArrow);

				Point[] bottomArrow = new Point[]
				{
					new Point(lineX, y2),
					new Point(lineX - 5, y2 - 10),
					new Point(lineX + 5, y2 - 10)
				};
				g.FillPolygon(Brushes.Black, bottomArrow);
			}
		}

		/// <summary>
		/// Draws texts and measurement labels on the paint region.
		/// </summary>
		public void DrawOverlayTexts(
			Graphics g,
			Rectangle nodeBounds,
			Rectangle pipeBounds,
			Rectangle cameraBounds,
			(int pipeBottom, int cameraTop) yPositions,
			UpdateZLevelOfEndNodeControl.PaintContext context,
			string textAltitudeToPrintAsResult = null,
			double? coverZ = null,
			double? chamberZ = null,
			bool drawLargeManhole = false)
		{
			bool isConnectorNode = viewModel.NodeToModify.IsVirtualNode;

			using (Font font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular))
			{
				int lineX = 50;

				// yPositions.pipeBottom is used as the pipe's top edge here: adding the pipe
				// height gives its bottom. With pipeBottom 100, pipe height 40 and cameraTop 180,
				// varianceY = (140 + 180) / 2 = 160.
				int pipeBottom = yPositions.pipeBottom + pipeBounds.Height;
				int cameraTop = yPositions.cameraTop;
				float varianceY = (pipeBottom + cameraTop) / 2f;
				float varianceX = lineX + 15;

				if (context == UpdateZLevelOfEndNodeControl.PaintContext.Before)
				{
					// Only the size of the difference is shown, not its sign, with two decimals
					// and TemplateUnit appended with no space.
					string varianceText = string.Format("{0:F2}{1}", Math.Abs(viewModel.VarietyBetweenMeasuredAndExpected), measurementWizardViewModel.TemplateUnit);
					DrawTextWithBackground(g, varianceText, font, varianceX, varianceY - (font.Height / 2), null, context);
				}

				// An empty rectangle from DrawNodeObject means no node image was drawn, so every
				// node label is skipped.
				if (nodeBounds.Width > 0 && nodeBounds.Height > 0)
				{
					if (isConnectorNode)
					{
						if (context == UpdateZLevelOfEndNodeControl.PaintContext.Before)
						{
							string nodeName = viewModel.NodeToModify.Key ?? "";
							SizeF nodeNameSize = g.MeasureString(nodeName, font);
							float nodeNameX = nodeBounds.X + (nodeBounds.Width / 2) - (nodeNameSize.Width / 2f);
							// The connector name goes 5 px below the node when the measured
							// altitude is above the expected one, and otherwise 17 px above it.
							float nodeNameY = ((viewModel.MeasuredAltitudeToPrint > viewModel.ExpectedPipeAltitudeToPrint)
								? nodeBounds.Y + nodeBounds.Height + 5
								: nodeBounds.Y - 17);
							DrawTextWithBackground(g, nodeName, font, nodeNameX, nodeNameY, null, context);
						}
					}
					else
					{
						// A non-null coverZ or chamberZ replaces the node's stored value. Cover
						// and chamber labels are drawn in both contexts, beside the node's
						// top-right and bottom-right corners, and register their tooltips in the
						// current context's list.
						string coverText = string.Format("{0:F2}{1}", coverZ ?? viewModel.NodeToModify.CoverZ, measurementWizardViewModel.TemplateUnit);
						float coverX = nodeBounds.X + nodeBounds.Width + 10;
						float coverY = nodeBounds.Y + 2;
						DrawTextWithBackground(g, coverText, font, coverX, coverY, coverZTooltip, context);

						string chamberText = string.Format("{0:F2}{1}", chamberZ ?? viewModel.NodeToModify.ChamberZ, measurementWizardViewModel.TemplateUnit);
						SizeF chamberTextSize = g.MeasureString(chamberText, font);
						float chamberX = nodeBounds.X + nodeBounds.Width + 10;
						float chamberY = nodeBounds.Y + nodeBounds.Height - chamberTextSize.Height - 2;
						DrawTextWithBackground(g, chamberText, font, chamberX, chamberY, chamberZTooltip, context);

						if (context == UpdateZLevelOfEndNodeControl.PaintContext.Before)
						{
							string nodeName = viewModel.NodeToModify.Key ?? "";
							SizeF nodeNameSize = g.MeasureString(nodeName, font);
							float nodeNameX = nodeBounds.X + (nodeBounds.Width / 2) - (nodeNameSize.Width / 2f);
							float nodeNameY = nodeBounds.Y + nodeBounds.Height + 4;
							DrawTextWithBackground(g, nodeName, font, nodeNameX, nodeNameY, null, UpdateZLevelOfEndNodeControl.PaintContext.Before);
						}
					}
				}

				// Pipe altitude / camera altitude
				if (context == UpdateZLevelOfEndNodeControl.PaintContext.Before)
				{
					string expectedAltitudeText = string.Format("{0:F2}{1}", viewModel.ExpectedPipeAltitudeToPrint, measurementWizardViewModel.TemplateUnit);
					SizeF sizeOfText = g.MeasureString(expectedAltitudeText, font);
					// X comes from the bounds' width only, not from its X; the measured-altitude
					// label beside the camera is placed the same way.
					float expectedAltitudeX = pipeBounds.Width + 10;
					float expectedAltitudeY = yPositions.pipeBottom + (pipeBounds.Height / 2) - (sizeOfText.Height / 2f);
					DrawTextWithBackground(g, expectedAltitudeText, font, expectedAltitudeX, expectedAltitudeY, null, context);

					string measuredAltitudeText = string.Format("{0:F2}{1}", viewModel.MeasuredAltitudeToPrint, measurementWizardViewModel.TemplateUnit);
					SizeF sizeOfText2 = g.MeasureString(measuredAltitudeText, font);
					float measuredAltitudeX = cameraBounds.Width + 10;
					float measuredAltitudeY = yPositions.cameraTop + (cameraBounds.Height / 2) - (sizeOfText2.Height / 2f);
					DrawTextWithBackground(g, measuredAltitudeText, font, measuredAltitudeX, measuredAltitudeY, null, context);
				}
				else
				{
					// After context: draw the result text next to the pipe
					if (!string.IsNullOrEmpty(textAltitudeToPrintAsResult))
					{
						SizeF sizeOfText = g.MeasureString(textAltitudeToPrintAsResult, font);
						float textAltitudeToPrintAsResultX = pipeBounds.Width + 10;
						float textAltitudeToPrintAsResultY = yPositions.pipeBottom + (pipeBounds.Height / 2) - (sizeOfText.Height / 2f);
						DrawTextWithBackground(g, textAltitudeToPrintAsResult, font, textAltitudeToPrintAsResultX, textAltitudeToPrintAsResultY, null, UpdateZLevelOfEndNodeControl.PaintContext.After);
					}
				}
			}
		}

		/// <summary>
		/// Draws text with a white background surface and black border.
		/// </summary>
		public void DrawTextWithBackground(Graphics g, string text, Font font, float x, float y, string toolTip = null, UpdateZLevelOfEndNodeControl.PaintContext target = UpdateZLevelOfEndNodeControl.PaintContext.Before)
		{
			SizeF textSize = g.MeasureString(text, font);
			// The box pads 4 px left and right and 2 px above and below. Text measured 50×13 at
			// (100, 20) gets a 58×17 box at (96, 18), which is also the tooltip hit area.
			RectangleF backgroundRect = new RectangleF(
				x - 4,
				y - 2,
				textSize.Width + 8,
				textSize.Height + 4);

			using (SolidBrush backgroundBrush = new SolidBrush(Color.White))
			{
				g.FillRectangle(backgroundBrush, backgroundRect);
			}

			using (Pen borderPen = new Pen(Color.Black, 1))
			{
				g.DrawRectangle(borderPen, backgroundRect.X, backgroundRect.Y, backgroundRect.Width, backgroundRect.Height);
			}

			using (SolidBrush textBrush = new SolidBrush(Color.Black))
			{
				g.DrawString(text, font, textBrush, x, y);
			}

			// Labels without a tooltip are drawn but not recorded, and target picks which list
			// receives the rectangle.
			if (!string.IsNullOrEmpty(toolTip))
			{
				if (target == UpdateZLevelOfEndNodeControl.PaintContext.Before)
				{
					textTooltipsBefore.Add((backgroundRect, toolTip));
				}
				else
				{
					textTooltipsAfter.Add((backgroundRect, toolTip));
				}
			}
		}
	}
}
