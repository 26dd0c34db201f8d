/*
 * Draws the pipe strip of a section inspection report page by adding List & Label DOM objects to
 * the project: a framed rectangle for the pipe, vertical lines at the pipe ends and between
 * segments flagged for division, black ellipses for the start and end nodes, and the start and end
 * labels moved next to them. The caller passes the page index, the left x of the strip and the
 * label y. The observation count for each page comes from m_pageList and the segment flags from
 * m_splitPipeListM, indexed as if every earlier page held m_noOfObsOnPage1 entries. Geometry
 * depends on whether the page is the first, the last or both, and on
 * m_printOptions.printPipeStartAtNodeCentre. Coordinates are computed in report units and scaled
 * by 1000 when set, and each created object is put on the passed layer.
 */
using System;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using combit.ListLabel18.Dom;

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary> Class that defines the content of a section inspection report for JAP version </summary>
    public partial class JAPSectionInspection : SectionInspectionReport
    {
        //-----------------------------------------------------------------------------------------
        /// <summary>
        /// prints the graphical pipe representation in the report
        /// </summary>
        /// <param name="projList">The report layout instance</param>
        /// <param name="oLayer">The layer to use (usually the report layer)</param>
        /// <param name="currentPageIndex">index of the current page to print (0 to max number of report pages-1)</param>
        /// <param name="startX">x coordinate of the start of the printed center line</param>
        /// <param name="textStartY">y coordinate of where to print the labels at line start and line end</param>
        /// <remarks>the following dom objects are used:
        /// Ellipsen mit den 5 Punkt Symbolen am Anfang und Ende der Rohrstrecke
        /// Rechteck fuer Rohr - wird ueber den gesamten Streckenabschnitt einer Seite gezeichnet
        /// linien die Anschlusstutzen darstellen
        /// linien die den Segmentabschnitt zwischen inspizierten Bauwerken markieren
        /// Textobjekte fuer Anfangsmarkierung, Endmarkierung
        /// </remarks>
        private void PrintPipeGraphic(ProjectList projList, Layer oLayer, int currentPageIndex, double startX, double textStartY)
        {
            //first look for existing DOM objects...
            CollectionObjectBases objs = projList.Objects;
            ObjectEllipse oe;
            ObjectRectangle or;
            ObjectLine ol;

            // Top y of the node ellipses, centring a node of height m_nodeHeight in the pipe area;
            // e.g. area start 10, area height 20 and node height 8 give 10 + 6 = 16.
            double pipeStartY = m_pipeAreaStartY + (m_pipeAreaHeight - m_nodeHeight) / 2;
            // Top y of the pipe rectangle and of every vertical line, centring the pipe band in
            // the same area; a pipe height of 6 in the example above gives 17.
            double pipeYPositionOffset = m_pipeAreaStartY + (m_pipeAreaHeight - m_pipeHeight) / 2;            
            // Right x the pipe reaches on any page that is not the last, so the rectangle width
            // there is pipeAreaSize - startX (startX 30 gives 232.5, set as 232500).
            double pipeAreaSize = 262.5;

            //the pipe rectangle
            or = new ObjectRectangle(objs);
            // On the first page the pipe's left end either extends under the start node or is
            // closed by a black line; on a single-page report this branch also handles the right
            // end.
            if (currentPageIndex == 0)//first pageColumns
            {
                if (m_printOptions.printPipeStartAtNodeCentre)
                {
                    // The first page is also the last one, so both ends of the pipe fall on this
                    // page.
                    if(currentPageIndex == m_pageList.Count - 1) //only one line
                    {
                        // Rectangle runs from the start node centre to the end node centre: startX
                        // 30, node width 8 and 5 columns of width 20 give x 26 and width 100 + 8 =
                        // 108, ending at 134.
                        or.Position.Set((int)((startX - m_nodeWidth / 2) * 1000), (int)(pipeYPositionOffset * 1000),
                            (int)((m_pageList[currentPageIndex] * m_obsColumnWidth + m_nodeWidth) * 1000), m_pipeHeight * 1000);
                    }else{
                        // More pages follow, so the rectangle runs from the start node centre to
                        // the right edge of the pipe area.
                        or.Position.Set((int)((startX - m_nodeWidth / 2) * 1000), (int)(pipeYPositionOffset * 1000),
                            (int)((pipeAreaSize - startX + m_nodeWidth / 2) * 1000), m_pipeHeight * 1000);
                    }
                }
                else
                {
                    if (currentPageIndex == m_pageList.Count - 1) //only one line
                    {
                        // Without node centring the pipe starts exactly at startX and covers only
                        // the observation columns.
                        or.Position.Set((int)(startX * 1000), (int)(pipeYPositionOffset * 1000),
                            (m_pageList[currentPageIndex] * m_obsColumnWidth) * 1000, m_pipeHeight * 1000);
                        //line at the end
                        ol = new ObjectLine(objs);
                        // Zero-width black line of width 3 closing the pipe at the right edge of
                        // the last column.
                        ol.Position.Set((int)(((startX + m_pageList[currentPageIndex] * m_obsColumnWidth)) * 1000), (int)(pipeYPositionOffset * 1000),
                            0, m_pipeHeight * 1000);
                        ol.Width = "3";
                        ol.Color = System.Drawing.Color.Black.ToArgb().ToString();
                        ol.LayerId = Convert.ToInt32(oLayer.LayerId);
                    }
                    else
                    {
                        // The pipe continues on the next page, so no end line is drawn here.
                        or.Position.Set((int)(startX * 1000), (int)(pipeYPositionOffset * 1000), (int)((pipeAreaSize - startX) * 1000), m_pipeHeight * 1000);
                    }
                    //line as the start of each pipe
                    ol = new ObjectLine(objs);
                    // Without node centring, the left end of the pipe on the first page is always
                    // closed with a black line.
                    ol.Position.Set((int)(startX * 1000), (int)(pipeYPositionOffset * 1000), 0, m_pipeHeight * 1000);
                    ol.Width = "3";
                    ol.Color = System.Drawing.Color.Black.ToArgb().ToString();
                    ol.LayerId = Convert.ToInt32(oLayer.LayerId);
                }
            }
            else //all other pages
            {
                // On continuation pages the pipe starts at startX, since no start node is drawn
                // there.
                if (m_printOptions.printPipeStartAtNodeCentre)
                {
                    if(currentPageIndex == m_pageList.Count - 1)//last page
                    {
                        // Last page with centred nodes: the rectangle extends half a node width
                        // past the last column to reach the end node's centre.
                        or.Position.Set((int)(startX * 1000), (int)(pipeYPositionOffset * 1000),
                            (int)((m_pageList[currentPageIndex] * m_obsColumnWidth + (m_nodeWidth / 2)) * 1000), m_pipeHeight * 1000);

                        //line at the begining
                        ol = new ObjectLine(objs);
                        // Black line marking where the pipe resumes from the previous page; middle
                        // pages with centred nodes get no such line.
                        ol.Position.Set((int)(startX * 1000), (int)(pipeYPositionOffset * 1000),
                            0, m_pipeHeight * 1000);
                        ol.Width = "3";
                        ol.Color = System.Drawing.Color.Black.ToArgb().ToString();
                        ol.LayerId = Convert.ToInt32(oLayer.LayerId);
                    }
                    else
                    {
                        or.Position.Set((int)(startX * 1000), (int)(pipeYPositionOffset * 1000),
                            (int)((pipeAreaSize - startX) * 1000), m_pipeHeight * 1000);
                    }
                }
                else
                {
                    if (currentPageIndex == m_pageList.Count - 1) //last page
                    {
                        // Same layout as the single-page case without centring: the pipe covers
                        // just the columns and ends in a black line.
                        or.Position.Set((int)(startX * 1000), (int)(pipeYPositionOffset * 1000),
                            (m_pageList[currentPageIndex] * m_obsColumnWidth) * 1000, m_pipeHeight * 1000);
                        //line at the end
                        ol = new ObjectLine(objs);
                        ol.Position.Set((int)(((startX + m_pageList[currentPageIndex] * m_obsColumnWidth)) * 1000), (int)(pipeYPositionOffset * 1000),
                            0, m_pipeHeight * 1000);
                        ol.Width = "3";
                        ol.Color = System.Drawing.Color.Black.ToArgb().ToString();
                        ol.LayerId = Convert.ToInt32(oLayer.LayerId);
                    }
                    else
                    {
                        or.Position.Set((int)(startX * 1000), (int)(pipeYPositionOffset * 1000), (int)((pipeAreaSize - startX) * 1000), m_pipeHeight * 1000);
                    }
                    //line at the begining
                    ol = new ObjectLine(objs);
                    // Every continuation page without node centring starts with a black line at
                    // startX.
                    ol.Position.Set((int)(startX * 1000), (int)(pipeYPositionOffset * 1000), 0, m_pipeHeight * 1000);
                    ol.Width = "3";
                    ol.Color = System.Drawing.Color.Black.ToArgb().ToString();
                    ol.LayerId = Convert.ToInt32(oLayer.LayerId);
                }
            }
            // Frame style and layer apply to the rectangle whichever branch positioned it.
            or.Frame.Width = "60";
            or.Frame.Color = System.Drawing.Color.DimGray.ToArgb().ToString();
            or.LayerId = Convert.ToInt32(oLayer.LayerId);

            //division line
            int idx;
            // Division lines sit on the right edge of each column whose segment has
            // WithDivisionLine set; on the last page the final column is skipped, since its right
            // edge is the pipe end.
            if (currentPageIndex == m_pageList.Count - 1)//last page
            {
                // First index of this page in m_splitPipeListM, assuming each earlier page held
                // m_noOfObsOnPage1 entries: page index 2 with 10 per page starts at 20.
                idx = currentPageIndex * m_noOfObsOnPage1;
                // The bound is the page's first index plus its count minus one; with 4 columns on
                // that page, indices 20 to 22 are checked.
                for (; idx < m_pageList[currentPageIndex] + currentPageIndex * m_noOfObsOnPage1 - 1; idx++)
                {
                    if (m_splitPipeListM[idx].WithDivisionLine)
                    {
                        ol = new ObjectLine(objs);
                        // Local column number plus one gives the column's right edge: index 21 on
                        // page 2 is local column 1, so x = startX + 2 * m_obsColumnWidth.
                        ol.Position.Set((int)((startX + (idx - currentPageIndex * m_noOfObsOnPage1 + 1) * m_obsColumnWidth) * 1000), (int)(pipeYPositionOffset * 1000),
                            0, m_pipeHeight * 1000);
                        ol.Color = System.Drawing.Color.DimGray.ToArgb().ToString();
                        ol.Width = "60";
                        ol.LayerId = Convert.ToInt32(oLayer.LayerId);
                    }
                }
            }
            else
            {
                idx = currentPageIndex * m_noOfObsOnPage1;
                // Pages followed by another check every column, so a division line can fall on the
                // page's last boundary.
                for (; idx < m_pageList[currentPageIndex] + currentPageIndex * m_noOfObsOnPage1; idx++)
                {
                    if (m_splitPipeListM[idx].WithDivisionLine)
                    {
                        ol = new ObjectLine(objs);
                        ol.Position.Set((int)((startX + (idx - currentPageIndex * m_noOfObsOnPage1 + 1) * m_obsColumnWidth) * 1000), (int)(pipeYPositionOffset * 1000),
                            0, m_pipeHeight * 1000);
                        ol.Color = System.Drawing.Color.DimGray.ToArgb().ToString();
                        ol.Width = "60";
                        ol.LayerId = Convert.ToInt32(oLayer.LayerId);
                    }
                }
            }

            ObjectText ot;
            //symbols and strings for start and end markup
            if (m_printOptions.printPipeStartAtNodeCentre)
            {
                // Node symbols and labels are only drawn when the pipe starts at node centres; the
                // start node belongs to the first page and the end node to the last.
                if (currentPageIndex == 0)
                {
                    oe = new ObjectEllipse(objs);
                    if (m_printOptions.printPipeStartAtNodeCentre) //first node
                    {
                        // The start node ellipse ends at startX, so its centre is startX -
                        // m_nodeWidth / 2, where the centred pipe rectangle begins.
                        oe.Position.Set((int)((startX - m_nodeWidth) * 1000), (int)(pipeStartY * 1000),
                            (int)(m_nodeWidth * 1000), (int)(m_nodeHeight * 1000));
                    }
                    else
                    {
                        oe.Position.Set((int)((startX - m_nodeWidth) * 1000), (int)(pipeStartY * 1000),
                            (int)(m_nodeWidth * 1000), (int)(m_nodeHeight * 1000));
                    }
                    oe.Filling.Color = System.Drawing.Color.Black.ToArgb().ToString();
                    oe.Frame.Color = System.Drawing.Color.DimGray.ToArgb().ToString();
                    oe.Frame.Width = "60";
                    oe.LayerId = Convert.ToInt32(oLayer.LayerId);
                    PrintNodeName(System.Guid.Empty, projList, oLayer, pipeStartY);
                    // The start label is the layout's existing text object oRSM1; it is only moved
                    // when the lookup yields an object, so the pipe still prints without it.
                    ot = (ObjectText)objs["oRSM1"];
                    if (ot != null)
                    {
                        if (m_printOptions.printPipeStartAtNodeCentre)
                        {
                            // The label spans from the start node centre to the middle of the
                            // first column and is 4500 units high.
                            ot.Position.Set((int)((startX - m_nodeWidth / 2) * 1000), (int)(textStartY * 1000), (int)((m_nodeWidth/2 + m_obsColumnWidth/2) * 1000), 4500);
                        }
                        else
                        {
                            ot.Position.Set((int)((startX - m_nodeWidth) * 1000), (int)(textStartY * 1000), (int)(m_nodeWidth * 1000), 4500);
                        }
                        ot.LayerId = Convert.ToInt32(oLayer.LayerId);
                    }
                }
                // Not an else-if: a single-page report draws both the start and the end node.
                if (currentPageIndex == m_pageList.Count - 1)
                {
                    oe = new ObjectEllipse(objs);
                    if (m_printOptions.printPipeStartAtNodeCentre) //last node
                    {
                        // The end node ellipse begins at the right edge of the last column, so the
                        // centred rectangle ends at its centre.
                        oe.Position.Set((int)((startX + m_pageList[currentPageIndex] * m_obsColumnWidth) * 1000), (int)(pipeStartY * 1000),
                            (int)(m_nodeWidth * 1000), (int)(m_nodeHeight * 1000));
                    }
                    else
                    {
                        oe.Position.Set((int)((startX + m_pageList[currentPageIndex] * m_obsColumnWidth) * 1000), (int)(pipeStartY * 1000),
                        (int)(m_nodeWidth * 1000), (int)(m_nodeHeight * 1000));
                    }
                    oe.Filling.Color = System.Drawing.Color.Black.ToArgb().ToString();
                    oe.Frame.Color = System.Drawing.Color.DimGray.ToArgb().ToString();
                    oe.Frame.Width = "60";
                    oe.LayerId = Convert.ToInt32(oLayer.LayerId);
                    // The end label uses the layout text object oRST1, under the same null check
                    // as the start label.
                    ot = (ObjectText)objs["oRST1"];
                    if (ot != null)
                    {
                        if (m_printOptions.printPipeStartAtNodeCentre)
                        {
                            // The label spans from the middle of the last column to the end node
                            // centre, mirroring the start label.
                            ot.Position.Set((int)((startX + m_pageList[currentPageIndex] * m_obsColumnWidth - m_obsColumnWidth/2) * 1000), (int)(textStartY * 1000), (int)((m_nodeWidth/2 + m_obsColumnWidth/2) * 1000), 4500);
                        }
                        else
                        {
                            ot.Position.Set((int)((startX + m_pageList[currentPageIndex] * m_obsColumnWidth) * 1000), (int)(textStartY * 1000), (int)(m_nodeWidth * 1000), 4500);
                        }
                        ot.LayerId = Convert.ToInt32(oLayer.LayerId);
                    }
                }
            }
            else
            {
                // Without node centring both labels are switched off through their List & Label
                // Condition on every page instead of being repositioned.
                ot = (ObjectText)objs["oRST1"];
                if (ot != null)
                {
                    ot.Condition = "False";
                }
                ot = (ObjectText)objs["oRSM1"];
                if (ot != null)
                {                    
                    ot.Condition = "False";
                }
            }
        }

        private void PrintNodeName(Guid NodeRef, ProjectList projList, Layer oLayer, double pipeStartY)
        {
        }
    }
}
