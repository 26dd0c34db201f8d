/*
 * Splits the observations between m_startObsIndex and m_endObsIndex across report pages, then
 * works out where each observation is drawn on its page. FillReportPageCollection runs first. It
 * appends ReportPage entries to m_reportPages, each holding its observation index range, counters,
 * distance range and pipe extents. CalculateOptimumScale reads those pipe extents back to find the
 * smallest integer scale, at least 50, at which the first page and the longest later page fit
 * their drawing lengths. The position methods then walk m_reportPages and set PrintPageNo,
 * GuidelineStartY and GuidelineEndY on the observations each page covers. The graphic and listing
 * variants also fill m_obsSpacings with one spacing per page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Reporting
{
	public partial class SectionInspectionReport
	{
		/// <summary>
		/// Builds m_reportPages for the given scale. A page ends at whichever comes first: the
		/// distance window the page's pipe covers, or the page's observation capacity
		/// (m_noOfObsOnPage1 or m_noOfObsOnPageN). Observations that share a distance are never
		/// split across a page border. A second pass then sets each page's pipe start and end. The
		/// page-2 lookup reads m_reportPages at pageNumber - 2, so the list must hold only pages
		/// added by this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void FillReportPageCollection(int iScale)
		{
			int prevToIndex = 0;
			decimal prevToDistance = new decimal(0);

			ReportPage reportPage = new ReportPage();
			int remainingObs = 0;
			decimal lengthPage1 = 0;
			decimal lengthPageN = 0;
			int obsCount = 0;
			int pageNumber = 0;
			decimal sectionLength = 0;
			int backStep = 0;
			decimal borderDistance = 0;
			int next = 0;
			int count = 0;
			decimal remainingLength = 0;
			int index = 0;
			decimal prevCumulative = 0;

			remainingLength = m_sectionLengthToPrint;
			// Turns a drawing length into a section length at scale 1:iScale. For example,
			// m_pipeLengthPage1 = 200 at iScale = 250 gives 200 * 250 / 1000 = 50 as the first
			// page's distance window.
			lengthPage1 = (m_pipeLengthPage1 * iScale) / Convert.ToDecimal(1000);
			lengthPageN = (m_pipeLengthPageN * iScale) / Convert.ToDecimal(1000);

			if (m_observationList.Count == 0)
			{
				obsCount = 0;
			}
			else
			{
				// The index range is inclusive at both ends, so start 3 and end 7 give 5
				// observations.
				obsCount = ((m_endObsIndex - m_startObsIndex) + 1);
			}

			pageNumber = 1;
			sectionLength = remainingLength;
			remainingObs = obsCount;

			count = obsCount;
			if (count == 0)
			{
				// With no observations, one page covers the whole section. Its indices of -1 tell
				// the position methods' noOfObsOnPage check that there is nothing to draw.
				reportPage.pageNo = pageNumber;
				reportPage.noOfObsOnPage = 0;
				reportPage.noOfObsCumulative = 0;
				reportPage.printFromIndex = -1;
				reportPage.printToIndex = -1;
				reportPage.printFromCounter = 0;
				reportPage.printToCounter = 0;
				reportPage.printFromDistance = new decimal(0);
				reportPage.printToDistance = sectionLength;
				reportPage.printPipeStart = new decimal(0);
				reportPage.printPipeEnd = sectionLength;
				m_reportPages.Add(reportPage);
			}
			else
			{
				// Each pass adds one page and lowers remainingLength. The loop ends once
				// remainingLength drops to zero or below, either because a page reaches the
				// section end or because a branch sets it to 0 after placing the last
				// observations.
				while (remainingLength > 0)
				{
					if (pageNumber == 1)
					{
						#region First Page
						// The section is longer than the first page's window, so at least one more
						// page follows.
						if (remainingLength > lengthPage1)
						{
							// more observations need to print in another page

							next = m_startObsIndex;
							// The scan stops at the first observation beyond lengthPage1, so it
							// relies on distances ascending. If none lie beyond, next ends as
							// m_endObsIndex + 1.
							index = m_startObsIndex;
							while (index <= m_endObsIndex)
							{
								if (m_observationList[index].Distance > lengthPage1)
								{
									next = index;
									break;
								}
								else
								{
									next = index + 1;
								}
								index += 1;
							}

							count = (next - m_startObsIndex);
							if (count == 0)
							{
								// No observation lies inside the first window. The page still
								// covers 0 to lengthPage1, and its indices become m_startObsIndex
								// - 1. Page 2 then starts scanning at m_startObsIndex.
								reportPage.pageNo = pageNumber;
								reportPage.noOfObsOnPage = count;
								reportPage.noOfObsCumulative = count;
								reportPage.printFromIndex = next - 1;
								reportPage.printToIndex = next - 1;
								reportPage.printFromCounter = 0;
								reportPage.printToCounter = 0;
								reportPage.printFromDistance = new decimal(0);
								reportPage.printToDistance = lengthPage1;
								m_reportPages.Add(reportPage);

								remainingObs -= count;
								remainingLength = m_sectionLengthToPrint - reportPage.printToDistance;
							}
							else
							{
								if (count > m_noOfObsOnPage1)
								{
									// More observations fall in the window than the page holds.
									// This compares the last one that fits with the first one that
									// does not. If they share a distance, the whole group at that
									// distance moves to the next page.
									if (m_observationList[m_startObsIndex + m_noOfObsOnPage1 - 1].Distance == m_observationList[m_startObsIndex + m_noOfObsOnPage1].Distance)
									{
										// the positions of two or more observations on the borders are the same, only print those before border
										borderDistance = m_observationList[m_startObsIndex + m_noOfObsOnPage1].Distance;
										// Walks back from the last fitting observation while it
										// still has the border distance. With capacity 5, start 0,
										// and obs[3] at 11, obs[4] at 12, obs[5] at 12: backStep =
										// 1 matches obs[4], then backStep = 2 stops at obs[3]. The
										// page keeps indices 0..3, which is 5 - 2 + 1 = 4
										// observations. The loop stops at backStep = capacity, so
										// at least one observation stays on the page.
										backStep = 1;
										while (backStep < m_noOfObsOnPage1)
										{
											if (m_observationList[m_startObsIndex + m_noOfObsOnPage1 - backStep].Distance != borderDistance)
											{
												break;
											}
											backStep += 1;
										}

										reportPage.pageNo = pageNumber;
										reportPage.noOfObsOnPage = m_noOfObsOnPage1 - backStep + 1;
										reportPage.noOfObsCumulative = m_noOfObsOnPage1 - backStep + 1;
										reportPage.printFromIndex = m_startObsIndex;
										reportPage.printToIndex = m_startObsIndex + (m_noOfObsOnPage1 - backStep);
										reportPage.printFromCounter = m_observationList[m_startObsIndex].Counter;
										reportPage.printToCounter = m_observationList[m_startObsIndex + (m_noOfObsOnPage1 - backStep)].Counter;
										reportPage.printFromDistance = m_observationList[m_startObsIndex].Distance;
										reportPage.printToDistance = m_observationList[m_startObsIndex + (m_noOfObsOnPage1 - backStep)].Distance;
										m_reportPages.Add(reportPage);

										remainingObs -= (m_noOfObsOnPage1 - backStep + 1);
										// Here the page ends at its last observation's distance
										// rather than at lengthPage1. The next page's window
										// therefore starts from that distance.
										remainingLength = m_sectionLengthToPrint - reportPage.printToDistance;
									}
									else // print m_noOfObsOnPage1 observations on this page
									{
										reportPage.pageNo = pageNumber;
										reportPage.noOfObsOnPage = m_noOfObsOnPage1;
										reportPage.noOfObsCumulative = m_noOfObsOnPage1;
										reportPage.printFromIndex = m_startObsIndex;
										reportPage.printToIndex = m_startObsIndex + m_noOfObsOnPage1 - 1;
										reportPage.printFromCounter = m_observationList[m_startObsIndex].Counter;
										reportPage.printToCounter = m_observationList[m_startObsIndex + m_noOfObsOnPage1 - 1].Counter;
										reportPage.printFromDistance = m_observationList[m_startObsIndex].Distance;
										reportPage.printToDistance = m_observationList[m_startObsIndex + m_noOfObsOnPage1 - 1].Distance;
										m_reportPages.Add(reportPage);

										remainingObs -= m_noOfObsOnPage1;
										remainingLength = m_sectionLengthToPrint - reportPage.printToDistance;
									}
								}
								else
								{
									// Everything in the window fits, so the page's distance range
									// runs to the full lengthPage1 and not just to its last
									// observation.
									reportPage.pageNo = pageNumber;
									reportPage.noOfObsOnPage = count;
									reportPage.noOfObsCumulative = count;
									reportPage.printFromIndex = m_startObsIndex;
									reportPage.printToIndex = next - 1;
									reportPage.printFromCounter = m_observationList[m_startObsIndex].Counter;
									reportPage.printToCounter = m_observationList[next - 1].Counter;
									reportPage.printFromDistance = m_observationList[m_startObsIndex].Distance;
									reportPage.printToDistance = lengthPage1;
									m_reportPages.Add(reportPage);

									remainingObs -= count;
									remainingLength = m_sectionLengthToPrint - reportPage.printToDistance;
								}
							}
							pageNumber += 1;
						}
						else
						{
							// section length to print is less than the length until when can print observations
							if (remainingObs == 0) // last page
							{
								// The first page is also the last, and it holds no observations.
								// Its printToDistance is the whole remaining length.
								reportPage.pageNo = pageNumber;
								reportPage.noOfObsOnPage = remainingObs;
								reportPage.noOfObsCumulative = remainingObs;
								reportPage.printFromIndex = -1;
								reportPage.printToIndex = -1;
								reportPage.printFromCounter = 0;
								reportPage.printToCounter = 0;
								reportPage.printFromDistance = new decimal(0);
								reportPage.printToDistance = remainingLength;
								m_reportPages.Add(reportPage);

								remainingObs = 0;
								remainingLength = 0;
							}
							else if (remainingObs <= m_noOfObsOnPage1)
							{
								// All observations and the whole length fit on page 1. pageNumber
								// is not incremented here, so after the loop it still equals 1.
								// The pipe pass reads that as "single page".
								reportPage.pageNo = pageNumber;
								reportPage.noOfObsOnPage = remainingObs;
								reportPage.noOfObsCumulative = remainingObs;
								reportPage.printFromIndex = m_startObsIndex;
								reportPage.printToIndex = m_endObsIndex;
								reportPage.printFromCounter = m_observationList[m_startObsIndex].Counter;
								reportPage.printToCounter = m_observationList[m_endObsIndex].Counter;
								reportPage.printFromDistance = m_observationList[m_startObsIndex].Distance;
								reportPage.printToDistance = m_observationList[m_endObsIndex].Distance;

								m_reportPages.Add(reportPage);

								remainingObs = 0;
								remainingLength = 0;
							}
							else
							{
								// The length fits on page 1, but the observations do not. This
								// uses the same border-sharing rule as the window case above.
								if (m_observationList[m_startObsIndex + m_noOfObsOnPage1 - 1].Distance == m_observationList[m_startObsIndex + m_noOfObsOnPage1].Distance)
								{
									// the positions of two or more observations on the borders are the same, only print those before border
									borderDistance = m_observationList[m_startObsIndex + m_noOfObsOnPage1].Distance;
									backStep = 1;
									while (backStep < m_noOfObsOnPage1)
									{
										if (m_observationList[m_startObsIndex + m_noOfObsOnPage1 - backStep].Distance != borderDistance)
										{
											break;
										}
										backStep += 1;
									}

									reportPage.pageNo = pageNumber;
									reportPage.noOfObsOnPage = m_noOfObsOnPage1 - backStep + 1;
									reportPage.noOfObsCumulative = m_noOfObsOnPage1 - backStep + 1;
									reportPage.printFromIndex = m_startObsIndex;
									reportPage.printToIndex = m_startObsIndex + (m_noOfObsOnPage1 - backStep);
									reportPage.printFromCounter = m_observationList[m_startObsIndex].Counter;
									reportPage.printToCounter = m_observationList[m_startObsIndex + (m_noOfObsOnPage1 - backStep)].Counter;
									reportPage.printFromDistance = m_observationList[m_startObsIndex].Distance;
									reportPage.printToDistance = m_observationList[m_startObsIndex + (m_noOfObsOnPage1 - backStep)].Distance;
									m_reportPages.Add(reportPage);

									remainingObs -= (m_noOfObsOnPage1 - backStep + 1);
									// In this branch the remaining length is measured to the last
									// observation's distance, not to m_sectionLengthToPrint.
									remainingLength = m_observationList[m_endObsIndex].Distance - reportPage.printToDistance;
								}
								else // print m_noOfObsOnPage1 observations on this page
								{
									reportPage.pageNo = pageNumber;
									reportPage.noOfObsOnPage = m_noOfObsOnPage1;
									reportPage.noOfObsCumulative = m_noOfObsOnPage1;
									reportPage.printFromIndex = m_startObsIndex;
									reportPage.printToIndex = m_startObsIndex + m_noOfObsOnPage1 - 1;
									reportPage.printFromCounter = m_observationList[m_startObsIndex].Counter;
									reportPage.printToCounter = m_observationList[m_startObsIndex + m_noOfObsOnPage1 - 1].Counter;
									reportPage.printFromDistance = m_observationList[m_startObsIndex].Distance;
									reportPage.printToDistance = m_observationList[m_startObsIndex + m_noOfObsOnPage1 - 1].Distance;
									m_reportPages.Add(reportPage);

									remainingObs -= m_noOfObsOnPage1;
									remainingLength = m_observationList[m_endObsIndex].Distance - reportPage.printToDistance;
								}

								pageNumber += 1;
							}
						}
						#endregion
					}
					else
					{
						#region Page 2 and after

						// Reads the page added in the previous pass. Its last index, its end
						// distance and its running count seed this page.
						prevCumulative = m_reportPages[(pageNumber - 1) - 1].noOfObsCumulative;
						prevToIndex = m_reportPages[(pageNumber - 1) - 1].printToIndex;
						prevToDistance = m_reportPages[(pageNumber - 1) - 1].printToDistance;

						if (remainingLength > lengthPageN)
						{
							// more observations need to print in another page

							next = prevToIndex + 1;
							// The window for this page runs from prevToDistance to prevToDistance
							// + lengthPageN. Scanning starts just after the previous page's last
							// observation.
							index = next;
							while (index <= m_endObsIndex)
							{
								if (m_observationList[index].Distance > (prevToDistance + lengthPageN))
								{
									next = index;
									break;
								}
								else if (m_observationList[index].Distance <= (prevToDistance + lengthPageN))
								{
									next = index + 1;
								}
								index += 1;
							}

							count = next - (prevToIndex + 1);
							// An empty later page reuses the previous page's last index for both
							// ends, so its counters repeat that observation, or are 0 when there is
							// none. Its cumulative count does not grow.
							if (count == 0)
							{
								reportPage.pageNo = pageNumber;
								reportPage.noOfObsOnPage = count;
								reportPage.noOfObsCumulative = Convert.ToInt32(prevCumulative) + count;
								reportPage.printFromIndex = prevToIndex;
								reportPage.printToIndex = prevToIndex;
								reportPage.printFromCounter = (prevToIndex >= 0) ? m_observationList[prevToIndex].Counter : 0;
								reportPage.printToCounter = (prevToIndex >= 0) ? m_observationList[prevToIndex].Counter : 0;
								reportPage.printFromDistance = prevToDistance;
								reportPage.printToDistance = prevToDistance + lengthPageN;
								m_reportPages.Add(reportPage);

								remainingObs -= count;
								remainingLength = m_sectionLengthToPrint - reportPage.printToDistance;
							}
							else
							{
								if (count > this.m_noOfObsOnPageN)
								{
									// Later pages start at prevToIndex + 1, so prevToIndex +
									// m_noOfObsOnPageN is the last observation that fits and the
									// next index is the first that overflows. The two are compared
									// for a shared distance.
									if (m_observationList[prevToIndex + m_noOfObsOnPageN].Distance == m_observationList[prevToIndex + m_noOfObsOnPageN + 1].Distance)
									{
										// the positions of two or more observations on the borders are the same, only print those before border
										borderDistance = m_observationList[(prevToIndex + m_noOfObsOnPageN) + 1].Distance;
										// This has the same walk-back as page 1, shifted by
										// prevToIndex + 1. For example, with prevToIndex 9,
										// capacity 4, obs[13] and obs[14] both at 40 and obs[12]
										// at 38, backStep ends at 2. The page holds indices
										// 10..12.
										backStep = 1;
										while (backStep < m_noOfObsOnPageN)
										{
											if (m_observationList[(prevToIndex + m_noOfObsOnPageN) + 1 - backStep].Distance != borderDistance)
											{
												break;
											}

											backStep += 1;
										}

										reportPage.pageNo = pageNumber;
										reportPage.noOfObsOnPage = m_noOfObsOnPageN - backStep + 1;
										reportPage.noOfObsCumulative = (Convert.ToInt32(prevCumulative) + (m_noOfObsOnPageN - backStep)) + 1;
										reportPage.printFromIndex = prevToIndex + 1;
										reportPage.printToIndex = (prevToIndex + (m_noOfObsOnPageN - backStep)) + 1;
										reportPage.printFromCounter = m_observationList[prevToIndex + 1].Counter;
										reportPage.printToCounter = m_observationList[(prevToIndex + (m_noOfObsOnPageN - backStep)) + 1].Counter;
										// Every later page starts its distance range at the
										// previous page's end, so the distance ranges of
										// consecutive pages meet without a gap.
										reportPage.printFromDistance = prevToDistance;
										reportPage.printToDistance = m_observationList[(prevToIndex + (m_noOfObsOnPageN - backStep)) + 1].Distance;
										m_reportPages.Add(reportPage);

										remainingObs -= (m_noOfObsOnPageN - backStep + 1);
										remainingLength = m_sectionLengthToPrint - reportPage.printToDistance;
									}
									else
									{
										reportPage.pageNo = pageNumber;
										reportPage.noOfObsOnPage = m_noOfObsOnPageN;
										reportPage.noOfObsCumulative = Convert.ToInt32(prevCumulative) + m_noOfObsOnPageN;
										reportPage.printFromIndex = prevToIndex + 1;
										reportPage.printToIndex = prevToIndex + m_noOfObsOnPageN;
										reportPage.printFromCounter = m_observationList[prevToIndex + 1].Counter;
										reportPage.printToCounter = m_observationList[prevToIndex + m_noOfObsOnPageN].Counter;
										reportPage.printFromDistance = prevToDistance;
										reportPage.printToDistance = m_observationList[prevToIndex + m_noOfObsOnPageN].Distance;
										m_reportPages.Add(reportPage);

										remainingObs -= m_noOfObsOnPageN;
										remainingLength = m_sectionLengthToPrint - reportPage.printToDistance;
									}
								}
								else
								{
									// All observations in the window fit, so the page spans the
									// full window of lengthPageN.
									reportPage.pageNo = pageNumber;
									reportPage.noOfObsOnPage = count;
									reportPage.noOfObsCumulative = Convert.ToInt32(prevCumulative) + count;
									reportPage.printFromIndex = prevToIndex + 1;
									reportPage.printToIndex = next - 1;
									reportPage.printFromCounter = m_observationList[prevToIndex + 1].Counter;
									reportPage.printToCounter = m_observationList[next - 1].Counter;
									reportPage.printFromDistance = prevToDistance;
									reportPage.printToDistance = prevToDistance + lengthPageN;
									m_reportPages.Add(reportPage);

									remainingObs -= count;
									remainingLength = m_sectionLengthToPrint - reportPage.printToDistance;
								}
							}
							pageNumber += 1;
						}
						else
						{
							// section length to print is less than the length until when can print observations

							if (remainingObs == 0)
							{
								// No observations are left, so this tail page reuses the previous
								// page's last index and counter. It stretches the distance range
								// to cover the leftover length.
								reportPage.pageNo = pageNumber;
								reportPage.noOfObsOnPage = remainingObs;
								reportPage.noOfObsCumulative = Convert.ToInt32(prevCumulative) + remainingObs;
								reportPage.printFromIndex = prevToIndex;
								reportPage.printToIndex = prevToIndex + remainingObs;
								reportPage.printFromCounter = m_observationList[prevToIndex].Counter;
								reportPage.printToCounter = m_observationList[prevToIndex + remainingObs].Counter;
								reportPage.printFromDistance = prevToDistance;
								reportPage.printToDistance = prevToDistance + remainingLength;
								m_reportPages.Add(reportPage);

								remainingLength = 0;
								remainingObs = 0;
							}
							else if (!(remainingObs > m_noOfObsOnPageN))
							{
								// The remaining observations fit within the page capacity, so they
								// all go on this final page. Its distance range ends at the last
								// observation.
								reportPage.pageNo = pageNumber;
								reportPage.noOfObsOnPage = remainingObs;
								reportPage.noOfObsCumulative = Convert.ToInt32(prevCumulative) + remainingObs;
								reportPage.printFromIndex = prevToIndex + 1;
								reportPage.printToIndex = prevToIndex + remainingObs;
								reportPage.printFromCounter = m_observationList[prevToIndex + 1].Counter;
								reportPage.printToCounter = m_observationList[prevToIndex + remainingObs].Counter;
								reportPage.printFromDistance = prevToDistance;
								reportPage.printToDistance = m_observationList[prevToIndex + remainingObs].Distance;
								m_reportPages.Add(reportPage);

								remainingLength = 0;
								remainingObs = 0;
							}
							else
							{
								// The leftover length fits, but the observations exceed capacity.
								// The same border split applies, and the loop continues with
								// another page.
								if (m_observationList[prevToIndex + m_noOfObsOnPageN].Distance == m_observationList[prevToIndex + m_noOfObsOnPageN + 1].Distance)
								{
									// the positions of two or more observations on the borders are the same, only print those before border
									borderDistance = m_observationList[(prevToIndex + m_noOfObsOnPageN) + 1].Distance;
									backStep = 1;
									while (backStep < m_noOfObsOnPageN)
									{
										if (m_observationList[(prevToIndex + m_noOfObsOnPageN) + 1 - backStep].Distance != borderDistance)
										{
											break;
										}
										backStep += 1;
									}

									reportPage.pageNo = pageNumber;
									reportPage.noOfObsOnPage = m_noOfObsOnPageN - backStep + 1;
									reportPage.noOfObsCumulative = (Convert.ToInt32(prevCumulative) + (m_noOfObsOnPageN - backStep)) + 1;
									reportPage.printFromIndex = prevToIndex + 1;
									reportPage.printToIndex = (prevToIndex + (m_noOfObsOnPageN - backStep)) + 1;
									reportPage.printFromCounter = m_observationList[prevToIndex + 1].Counter;
									reportPage.printToCounter = m_observationList[(prevToIndex + (m_noOfObsOnPageN - backStep)) + 1].Counter;
									reportPage.printFromDistance = prevToDistance;
									reportPage.printToDistance = m_observationList[(prevToIndex + (m_noOfObsOnPageN - backStep)) + 1].Distance;
									m_reportPages.Add(reportPage);

									remainingObs -= (m_noOfObsOnPageN - backStep + 1);
									remainingLength = m_sectionLengthToPrint - reportPage.printToDistance;
								}
								else
								{
									reportPage.pageNo = pageNumber;
									reportPage.noOfObsOnPage = m_noOfObsOnPageN;
									reportPage.noOfObsCumulative = Convert.ToInt32(prevCumulative) + m_noOfObsOnPageN;
									reportPage.printFromIndex = prevToIndex + 1;
									reportPage.printToIndex = prevToIndex + m_noOfObsOnPageN;
									reportPage.printFromCounter = m_observationList[prevToIndex + 1].Counter;
									reportPage.printToCounter = m_observationList[prevToIndex + m_noOfObsOnPageN].Counter;
									reportPage.printFromDistance = prevToDistance;
									reportPage.printToDistance = m_observationList[prevToIndex + m_noOfObsOnPageN].Distance;
									m_reportPages.Add(reportPage);

									remainingObs -= m_noOfObsOnPageN;
									remainingLength = m_sectionLengthToPrint - reportPage.printToDistance;
								}

								pageNumber += 1;
							}
						}
						#endregion
					}
				}// loop to print normally

				// This second pass sets printPipeStart and printPipeEnd for every page. The first
				// pipe starts at 0. The last ends at m_sectionLengthToPrint. Between neighbours,
				// the gap from one page's printToDistance to the next page's printFromDistance is
				// split in half.
				decimal halfGap = new decimal(0);
				// next holds the final pageNumber. A value of 1 means a single page. Otherwise,
				// index next - 1 is the page treated as the section end.
				next = pageNumber;
				halfGap = new decimal(0);
				index = 0;
				while (index < m_reportPages.Count)
				{
					reportPage = m_reportPages[index];
					if (index == 0) // section start
					{
						reportPage.printPipeStart = new decimal(0);
						if (next == 1)
						{
							reportPage.printPipeEnd = m_sectionLengthToPrint;
						}
						else
						{
							// For example, if this page ends at 30 and the next starts at 34,
							// halfGap is 2, so this pipe ends at 32. halfGap carries over, so the
							// next page's pipe starts at 34 - 2 = 32. Pages built above start at
							// the previous printToDistance, which gives a gap of 0.
							halfGap = (m_reportPages[index + 1].printFromDistance - reportPage.printToDistance) / Convert.ToDecimal(2);
							reportPage.printPipeEnd = reportPage.printToDistance + halfGap;
						}
					}
					else
					{
						// This uses the halfGap left by the previous iteration, so each pipe
						// starts exactly where the previous one ended.
						reportPage.printPipeStart = reportPage.printFromDistance - halfGap;

						if (index == next - 1) // section end
						{
							reportPage.printPipeEnd = m_sectionLengthToPrint;
						}
						else
						{
							halfGap = (m_reportPages[index + 1].printFromDistance - reportPage.printToDistance) / Convert.ToDecimal(2);
							reportPage.printPipeEnd = reportPage.printToDistance + halfGap;
						}
					}
					// Writes the updated page back into the list at the same position.
					m_reportPages[index] = reportPage;

					index += 1;
				}
			}
		}
		/// <summary>
		/// Returns the integer scale at which the drawn pipes fit. Page 1's span is checked against
		/// m_pipeLengthPage1. The longest span among later pages is checked against
		/// m_pipeLengthPageN. The larger of the two scales wins.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual int CalculateOptimumScale()
		{
			decimal firstPageLength = new decimal(0);
			decimal maxPageLength = new decimal(0);
			decimal scalePage1 = new decimal(0);
			decimal scalePageN = new decimal(0);
			decimal scale = new decimal(0);
			int i = 0;

			i = 0;
			for (i = 0; i < m_reportPages.Count; i++)
			{
				if (i == 0)
				{
					// The span is the pipe extent set by FillReportPageCollection, not the
					// distance range of the observations.
					firstPageLength = m_reportPages[i].printPipeEnd - m_reportPages[i].printPipeStart;
				}
				else
				{
					if (maxPageLength < (m_reportPages[i].printPipeEnd - m_reportPages[i].printPipeStart))
					{
						maxPageLength = (m_reportPages[i].printPipeEnd - m_reportPages[i].printPipeStart);
					}
				}
			}

			// This inverts the lengthPage1 formula. For example, a span of 42 on a 200 drawing
			// length gives ceil(42000 / 200) = 210. Rounding up keeps the span within the drawing.
			// With only one page, maxPageLength stays 0 and scalePageN is 0.
			scalePage1 = Math.Ceiling((firstPageLength * 1000) / m_pipeLengthPage1);
			scalePageN = Math.Ceiling((maxPageLength * 1000) / m_pipeLengthPageN);

			if (scalePage1 >= scalePageN)
			{
				scale = scalePage1;
			}
			else
			{
				scale = scalePageN;
			}

			// The scale never goes below 50, however short the section.
			if (scale < 50)
			{
				scale = 50;
			}

			return Convert.ToInt32(scale);
		}
		/// <summary>
		/// Places each page's observations by distance along the pipe. It then spaces their
		/// guideline ends at least m_obsLineSpaceMM apart inside a column of pipeHeight. This
		/// variant leaves m_obsSpacings untouched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CalculateObsPositionOnGraphicOld()
		{
			ReportPage reportPage = new ReportPage();
			int pageNo = 0;
			int noObsOnPage = 0;
			int obsIndex = 0;
			decimal pipeLength = new decimal(0);
			decimal pipeHeight = new decimal(0);
			int obsCounter = 0;
			decimal pipeSpare = new decimal(0);
			int i = 0;

			List<decimal> obsDistForPage = new List<decimal>();

			// for each page, calculate start of pipe (the pipe is regardless of obs physical start), 
			// and general center position of the pipe (as the observations physical distance might vary) 
			pageNo = 0;
			while (pageNo < m_reportPages.Count)
			{
				reportPage = m_reportPages[pageNo];
				// Page 1 uses its own drawing length and capacity, and every later page uses the N
				// values.
				pipeLength = ((reportPage.pageNo == 1) ? m_pipeLengthPage1 : m_pipeLengthPageN);
				noObsOnPage = ((reportPage.pageNo == 1) ? m_noOfObsOnPage1 : m_noOfObsOnPageN);
				pipeHeight = (Convert.ToDecimal((noObsOnPage * m_obsLineSpaceMM)));
				// pipeHeight is the column needed for a full page of lines. pipeSpare is half the
				// difference, which centres the pipe in that column. For example, capacity 20 at 8
				// per line gives 160; with a pipe of 120, the spare is 20.
				pipeSpare = (pipeHeight - pipeLength) / 2;

				obsCounter = 0;
				i = 0;
				obsDistForPage.Clear();
				if (reportPage.noOfObsOnPage != 0)
				{
					obsIndex = reportPage.printFromIndex;
					while (obsIndex <= reportPage.printToIndex)
					{
						ReportObservation observation = m_observationList[obsIndex];
						observation.PrintPageNo = reportPage.pageNo;
						// Maps distance to a drawing offset. For example, distance 12 with
						// printPipeStart 10 at scale 100 gives (2 * 1000) / 100 = 20, plus
						// pipeSpare.
						observation.GuidelineStartY = ((observation.Distance - reportPage.printPipeStart) * 1000) / Convert.ToDecimal(m_graphicScale) + pipeSpare;
						obsDistForPage.Add(((observation.Distance - reportPage.printPipeStart) * 1000) / Convert.ToDecimal(m_graphicScale) + pipeSpare);

						obsIndex += 1;
					}

					// This forward pass pushes each entry down until it sits at least one line
					// space below the one before. Entry 0 is never moved here.
					for (i = 1; i < obsDistForPage.Count; i++)
					{
						if ((obsDistForPage[i] - obsDistForPage[i - 1]) < m_obsLineSpaceMM)
						{
							obsDistForPage[i] = obsDistForPage[i - 1] + m_obsLineSpaceMM;
						}
					}

					// now that obsDist is filled check if the observation fall within the printing area
					if (obsDistForPage[obsDistForPage.Count - 1] <= pipeHeight)
					{
						// The spaced run fits, so each observation takes its entry in order.
						// obsCounter follows obsIndex from the page's first index.
						obsIndex = reportPage.printFromIndex;
						while (obsIndex <= reportPage.printToIndex)
						{
							m_observationList[obsIndex].GuidelineEndY = obsDistForPage[obsCounter];
							obsCounter += 1;

							obsIndex += 1;
						}
					}
					else
					{
						// The run spills past pipeHeight, or its start has been pushed above 0.
						// Fitting is done on a copy so the list stays intact until a fitting run
						// is found.
						decimal[] result = new decimal[obsDistForPage.Count];
						int counter = 0;
						obsDistForPage.CopyTo(result);
						// The passes alternate until the last entry is at most pipeHeight and the
						// first is at least 0. Odd passes anchor the end and push earlier entries
						// up. Even passes anchor the start and push later entries down.
						while (result[obsDistForPage.Count - 1] > pipeHeight || result[0] < 0)
						{
							counter += 1;

							if ((counter % 2) == 0)
							{
								// This pins the first entry at 0 and re-applies forward spacing to
								// every entry.
								result[0] = new decimal(0);

								for (i = 1; i < obsDistForPage.Count; i++)
								{
									if ((result[i] - result[i - 1]) < m_obsLineSpaceMM)
									{
										result[i] = result[i - 1] + m_obsLineSpaceMM;
									}
								}
							}
							else
							{
								// This pins the last entry to the column bottom and walks
								// backwards. Walking stops at the first pair already a full line
								// apart, so only the crowded tail moves up.
								result[obsDistForPage.Count - 1] = pipeHeight;

								i = result.Length - 2;
								while (i >= 0)
								{
									if ((result[i + 1] - result[i]) < m_obsLineSpaceMM)
									{
										result[i] = result[i + 1] - m_obsLineSpaceMM;
									}
									else
									{
										break;
									}
									i -= 1;
								}
							}
						}

						for (i = 0; i < obsDistForPage.Count; i++)
						{
							obsDistForPage[i] = result[i];
						}

						obsCounter = 0;
						obsIndex = reportPage.printFromIndex;
						while (obsIndex <= reportPage.printToIndex)
						{
							m_observationList[obsIndex].GuidelineEndY = obsDistForPage[obsCounter];
							obsCounter += 1;

							obsIndex += 1;
						}
					}
				}

				pageNo += 1;
			}
		}
		/// <summary>
		/// This is the graphic layout in use. Each guideline starts at its observation's distance
		/// on the pipe. Guideline ends are then spread evenly from the first observation down to
		/// the printable height. Each page's spacing is recorded in m_obsSpacings and in the shared
		/// m_obsSpacing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void CalculateObsPositionOnGraphic()
		{
			int PAGE_TOP_TO_ZERO = (2);

			ReportPage reportPage = new ReportPage();
			int i = 0;
			int pageNo = 0;
			int noObsOnPage = 0;
			decimal pipeLength = new decimal(0);
			decimal pipeHeight = new decimal(0);
			decimal pipeSpare = new decimal(0);
			int obsIndex = 0;
			int obsCounter = 0;
			decimal pageTop1 = new decimal(0);
			decimal pageTopN = new decimal(0);
			decimal pageTop = new decimal(0);
			int printHeight = 0;

			List<decimal> obsDistForPage = new List<decimal>();

			// The array has one slot per page. Pages with no observations keep the default 0.
			m_obsSpacings = new decimal[m_reportPages.Count];

			if (PAGE_TOP_TO_ZERO == 2)
			{
				// for each page, calculate start of pipe (the pipe is regardless of obs physical start), 
				// and general center position of the pipe (as the observations physical distance might vary) 
				pageNo = 0;
				while (pageNo < m_reportPages.Count)
				{
					reportPage = m_reportPages[pageNo];
					pipeLength = ((reportPage.pageNo == 1) ? m_pipeLengthPage1 : m_pipeLengthPageN);
					noObsOnPage = ((reportPage.pageNo == 1) ? m_noOfObsOnPage1 : m_noOfObsOnPageN);
					pipeHeight = (Convert.ToDecimal((noObsOnPage * m_obsLineSpaceMM)));
					pipeSpare = (pipeHeight - pipeLength) / 2;

					// The top of the observation column sits above each pipe's graphic start by
					// that pipe's pipeSpare.
					pageTop1 = m_pipeGraphicStartY1 - (((m_noOfObsOnPage1 * m_obsLineSpaceMM) - m_pipeLengthPage1) / 2);
					pageTopN = m_pipeGraphicStartYN - (((m_noOfObsOnPageN * m_obsLineSpaceMM) - m_pipeLengthPageN) / 2);

					pageTop = ((reportPage.pageNo == 1) ? pageTop1 : pageTopN);
					obsCounter = 0;

					obsDistForPage.Clear();
					if (reportPage.noOfObsOnPage != 0)
					{
						obsIndex = reportPage.printFromIndex;
						while (obsIndex <= reportPage.printToIndex)
						{
							ReportObservation observation = m_observationList[obsIndex];
							observation.PrintPageNo = reportPage.pageNo;
							// An observation before the section start is drawn 5 above the point
							// for distance 0 instead of at its own negative distance.
							if (observation.Distance < new decimal(0))
							{
								observation.GuidelineStartY = ((new decimal(0) - reportPage.printPipeStart) * 1000) / Convert.ToDecimal(m_graphicScale) - new decimal(5) + pipeSpare;
							}
							else
							{
								// For these three opcodes with m_bNegativeStart set, the guideline
								// starts 5 below the section end rather than at the observation's
								// own distance.
								if (observation.Opcode.Equals("NO", StringComparison.InvariantCultureIgnoreCase) || observation.Opcode.Equals("OB", StringComparison.InvariantCultureIgnoreCase) || observation.Opcode.Equals("PB", StringComparison.InvariantCultureIgnoreCase))
								{
									if (m_bNegativeStart)
									{
										observation.GuidelineStartY = (((m_sectionLengthToPrint) - reportPage.printPipeStart) * 1000) / Convert.ToDecimal(m_graphicScale) + new decimal(5) + pipeSpare;

									}
									else
									{
										observation.GuidelineStartY = ((observation.Distance - reportPage.printPipeStart) * 1000) / Convert.ToDecimal(m_graphicScale) + pipeSpare;
									}
								}
								else
								{
									observation.GuidelineStartY = ((observation.Distance - reportPage.printPipeStart) * 1000) / Convert.ToDecimal(m_graphicScale) + pipeSpare;
								}
							}
							obsDistForPage.Add(observation.GuidelineStartY);

							obsIndex += 1;
						}

						// Forward spacing is applied here. Only the fit test below uses the spaced
						// values, except for entry 0.
						for (i = 1; i < obsDistForPage.Count; i++)
						{
							if ((obsDistForPage[i] - obsDistForPage[i - 1]) < m_obsLineSpaceMM)
							{
								obsDistForPage[i] = obsDistForPage[i - 1] + m_obsLineSpaceMM;
							}
						}

						// The printable bottom is 262 for A4 and 245 otherwise. Spacing is
						// measured from pageTop down to this value.
						printHeight = 262;
						if (m_printOptions.printA4)
						{
							printHeight = 262;
						}
						else
						{
							printHeight = 245;
						}

						// now that obsDist is filled check if the observation fall within the printing area
						if (obsDistForPage[obsDistForPage.Count - 1] <= pipeHeight)
						{
							// The space from the first observation to the printable bottom is
							// divided evenly. For example, printHeight 262, pageTop 40 and a first
							// entry of 10 across 4 observations give (262 - 40 - 10) / 4 = 53.
							m_obsSpacing = ((Convert.ToDecimal(printHeight) - pageTop) - obsDistForPage[0]) / Convert.ToDecimal(reportPage.noOfObsOnPage);

							obsCounter = 0;
							obsIndex = reportPage.printFromIndex;
							while (obsIndex <= reportPage.printToIndex)
							{
								// The first observation's start Y equals obsDistForPage[0], since
								// forward spacing never moves entry 0. For the example above, the
								// ends fall at 10, 63, 116 and 169.
								m_observationList[obsIndex].GuidelineEndY = m_observationList[reportPage.printFromIndex].GuidelineStartY + (Convert.ToDecimal(obsCounter) * m_obsSpacing);
								obsCounter += 1;

								obsIndex += 1;
							}
							m_obsSpacings[pageNo] = m_obsSpacing;
						}
						else
						{
							decimal[] result = new decimal[obsDistForPage.Count];
							int counter3 = 0;
							obsDistForPage.CopyTo(result);
							while (result[obsDistForPage.Count - 1] > pipeHeight || result[0] < 0)
							{
								counter3 += 1;

								if ((counter3 % 2) == 0)
								{
									result[0] = new decimal(0);

									for (i = 1; i < obsDistForPage.Count; i++)
									{
										if ((result[i] - result[i - 1]) < m_obsLineSpaceMM)
										{
											result[i] = result[i - 1] + m_obsLineSpaceMM;
										}
									}
								}
								else
								{
									// Unlike the older variant, the bottom anchor here is 10 above
									// pipeHeight.
									result[obsDistForPage.Count - 1] = pipeHeight - new decimal(10);

									for (obsCounter = result.Length - 2; obsCounter >= 0; obsCounter--)
									{
										if ((result[obsCounter + 1] - result[obsCounter]) < m_obsLineSpaceMM)
										{
											result[obsCounter] = result[obsCounter + 1] - m_obsLineSpaceMM;
										}
										else
										{
											break;
										}
									}
								}
							}

							for (i = 0; i < obsDistForPage.Count; i++)
							{
								obsDistForPage[i] = result[i];
							}

							obsCounter = 0;
							// The spacing is recomputed from the adjusted first entry. The ends
							// below then start there rather than at the first observation's own
							// start Y.
							m_obsSpacing = ((Convert.ToDecimal(printHeight) - pageTop) - obsDistForPage[0]) / Convert.ToDecimal(reportPage.noOfObsOnPage);
							obsIndex = reportPage.printFromIndex;
							while (obsIndex <= reportPage.printToIndex)
							{
								m_observationList[obsIndex].GuidelineEndY = obsDistForPage[0] + (Convert.ToDecimal(obsCounter) * m_obsSpacing);
								obsCounter += 1;

								obsIndex += 1;
							}
							// Records this page's spacing. After the loop, m_obsSpacing holds the
							// value for the last page that had observations.
							m_obsSpacings[pageNo] = m_obsSpacing;
						}

					}

					pageNo += 1;
				}

			}
		}

		/// <summary>
		/// Listing layout: observations are placed one line apart in index order, ignoring
		/// distance. Every page's m_obsSpacings entry is set to m_obsLineSpaceMM.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CalculateObsPositionOnListing()
		{
			ReportPage reportPage = new ReportPage();
			int i = 0;
			int pageNo = 0;
			int noObsOnPage = 0;
			decimal pipeLength = new decimal(0);
			decimal pipeHeight = new decimal(0);
			decimal pipeSpare = new decimal(0);
			int obsIndex = 0;
			int obsCounter = 0;

			List<decimal> obsDistForPage = new List<decimal>();

			// init the spacings array
			m_obsSpacings = new decimal[m_reportPages.Count];

			for (pageNo = 0; pageNo < m_reportPages.Count; pageNo++)
			{
				reportPage = m_reportPages[pageNo];
				pipeLength = ((reportPage.pageNo == 1) ? m_pipeLengthPage1 : m_pipeLengthPageN);
				noObsOnPage = ((reportPage.pageNo == 1) ? m_noOfObsOnPage1 : m_noOfObsOnPageN);
				pipeHeight = (Convert.ToDecimal((noObsOnPage * m_obsLineSpaceMM)));
				pipeSpare = (pipeHeight - pipeLength) / 2;

				obsCounter = 0;
				i = 0;
				obsDistForPage.Clear();
				if (reportPage.noOfObsOnPage != 0)
				{
					obsIndex = reportPage.printFromIndex;
					while (obsIndex <= reportPage.printToIndex)
					{
						ReportObservation observation = m_observationList[obsIndex];
						observation.PrintPageNo = reportPage.pageNo;
						// The k-th observation on the page starts at pipeSpare + k *
						// m_obsLineSpaceMM. With a spare of 20 and 8 per line, the third starts at
						// 36.
						observation.GuidelineStartY = pipeSpare + Convert.ToDecimal(((obsIndex - reportPage.printFromIndex) * m_obsLineSpaceMM));
						obsDistForPage.Add(pipeSpare + Convert.ToDecimal(((obsIndex - reportPage.printFromIndex) * m_obsLineSpaceMM)));

						obsIndex += 1;
					}

					// This recomputes each entry as exactly one line below the previous one, which
					// matches the values just added.
					for (i = 1; i < obsDistForPage.Count; i++)
					{
						obsDistForPage[i] = obsDistForPage[i - 1] + m_obsLineSpaceMM;
					}

					// now that obsDist is filled check if the observation fall within the printing area
					if (obsDistForPage[obsDistForPage.Count - 1] <= pipeHeight)
					{
						// The last line is at pipeSpare + (n - 1) * m_obsLineSpaceMM and lies
						// within pipeHeight. Guideline ends equal the start positions.
						obsIndex = reportPage.printFromIndex;
						while (obsIndex <= reportPage.printToIndex)
						{
							m_observationList[obsIndex].GuidelineEndY = obsDistForPage[obsCounter];
							obsCounter += 1;

							obsIndex += 1;
						}
					}
					else
					{
						// This is reached when the run passes pipeHeight or starts above 0, for
						// example when pipeSpare is negative because the pipe is longer than the
						// column. The alternating fit from the older graphic method is reused.
						decimal[] result = new decimal[obsDistForPage.Count];
						int counter = 0;
						obsDistForPage.CopyTo(result);
						while (result[obsDistForPage.Count - 1] > pipeHeight || result[0] < 0)
						{
							counter += 1;

							if ((counter % 2) == 0)
							{
								result[0] = new decimal(0);

								for (i = 1; i < obsDistForPage.Count; i++)
								{
									if ((result[i] - result[i - 1]) < m_obsLineSpaceMM)
									{
										result[i] = result[i - 1] + m_obsLineSpaceMM;
									}
								}
							}
							else
							{
								result[obsDistForPage.Count - 1] = pipeHeight;

								i = result.Length - 2;
								while (i >= 0)
								{
									if ((result[i + 1] - result[i]) < m_obsLineSpaceMM)
									{
										result[i] = result[i + 1] - m_obsLineSpaceMM;
									}
									else
									{
										break;
									}
									i -= 1;
								}
							}
						}

						for (i = 0; i < obsDistForPage.Count; i++)
						{
							obsDistForPage[i] = result[i];
						}

						obsCounter = 0;
						obsIndex = reportPage.printFromIndex;
						while (obsIndex <= reportPage.printToIndex)
						{
							m_observationList[obsIndex].GuidelineEndY = obsDistForPage[obsCounter];
							obsCounter += 1;

							obsIndex += 1;
						}
					}
				}

				// Listing pages always step by one line, so every page gets m_obsLineSpaceMM,
				// including pages with no observations.
				m_obsSpacings[pageNo] = m_obsLineSpaceMM;
			}
		}
	}
}
