using System;
using System.Linq;

using combit.ListLabel18;
using combit.ListLabel18.Dom;

using TORLATIX.Core.Enum;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Standards.Helper;
using TORLATIX.ValvaRia.Business;
using TORLATIX.Core;
using System.Drawing;

namespace TORLATIX.ValvaRia.Reporting
{
#if REPOVERSION
    public partial class JAPSectionInspection : SectionInspectionReport
    {
        #region print observations

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PrintObservations(ProjectList projList)
        {
            CollectionObjectBases objColl = projList.Objects;
            int noOfObservations = m_tblObservationsM.Rows.Count;
            int noOfReconstructedObservationOnPage = 11;
            double chWidth = 20;
            double start = 39.5;

            double m_topOfObsH = 102;

            projList.ProjectParameters[AppInfo.GetInfo(23260)].Contents = String.Format(AppInfo.GetInfo(20916), m_noOfReportPage);
            for (int pageIdx = 0; pageIdx < m_reportPages.Count; pageIdx++)
            {
                start = 39.5;

                SectionInspectionReport.ReportPage page = m_reportPages[pageIdx];
                ObjectText o;
                Layer l;
                Paragraph p;
                ObjectLine line;
                String sec = "";
                String sec2 = "";
                decimal km = 0;

                l = new Layer(projList.Layers);
                l.Name = AppInfo.GetInfo(23424) + (pageIdx + 1);
                l.Condition = AppInfo.GetInfo(23438) + (pageIdx + 1);

                for (int i = page.printFromIndex; i <= page.printToIndex; ++i)
                {
                    if (m_tblObservationsJ.Rows.Count > 0)
                    {
                        m_topOfObsH = 71;
                        if (pageIdx == 0)
                        {
                            line = new ObjectLine(objColl);
                            line.Position.Set((int)(start * 1000), (int)(m_topOfObsH * 1000), 0, (int)(31.0 * 1000));
                            line.Width = AppInfo.GetInfo(24448);
                            line.LayerId = Convert.ToInt32(l.LayerId);
                        }

                        o = new ObjectText(objColl);
                        o.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)(m_topOfObsH * 1000), (int)(chWidth * 1000), (int)(3.0 * 1000));
                        p = new Paragraph(o.Paragraphs);
                        p.Contents = String.Format(AppInfo.GetInfo(20916), m_tblObservationsJ.Rows[i][AppInfo.GetInfo(18622)].ToString() ?? "");
                        p.Font.FaceName = String.Format(AppInfo.GetInfo(20916), AppInfo.GetInfo(24458));
                        p.Font.Size = AppInfo.GetInfo(15540);
                        p.Alignment = AppInfo.GetInfo(15330);
                        o.LayerId = Convert.ToInt32(l.LayerId);

                        o = new ObjectText(objColl);
                        o.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)((m_topOfObsH + 3) * 1000), (int)(chWidth * 1000), (int)(3.0 * 1000));
                        p = new Paragraph(o.Paragraphs);
                        p.Contents = String.Format(AppInfo.GetInfo(20916), m_tblObservationsJ.Rows[i][AppInfo.GetInfo(18250)].ToString() ?? "");
                        p.Font.FaceName = String.Format(AppInfo.GetInfo(20916), AppInfo.GetInfo(24458));
                        p.Font.Size = AppInfo.GetInfo(15540);
                        p.Alignment = AppInfo.GetInfo(15330);
                        o.LayerId = Convert.ToInt32(l.LayerId);

                        PrintReconstructedObservation(projList, l, (int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)((m_topOfObsH + 3 + 3) * 1000), (int)(chWidth * 1000), (int)(17.0 * 1000), m_tblObservationsJ.Rows[i][AppInfo.GetInfo(20354)].ToString(), AppInfo.GetInfo(22092));

                        o = new ObjectText(objColl);
                        o.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)((m_topOfObsH + 3 + 3 + 17) * 1000), (int)(chWidth * 1000), (int)(3.0 * 1000));
                        p = new Paragraph(o.Paragraphs);
                        sec = m_tblObservationsJ.Rows[i][AppInfo.GetInfo(20330)].ToString();
                        sec2 = "";
                        if (sec.Length >= (1 + 1 + 1))
                        {
                            sec2 = sec.Substring(2, 1);
                        }
                        p.Contents = String.Format(AppInfo.GetInfo(20916), sec2 ?? "");
                        p.Font.FaceName = String.Format(AppInfo.GetInfo(20916), AppInfo.GetInfo(24458));
                        p.Font.Size = AppInfo.GetInfo(15540);
                        p.Alignment = AppInfo.GetInfo(15330);
                        o.LayerId = Convert.ToInt32(l.LayerId);

                        o = new ObjectText(objColl);
                        o.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)((m_topOfObsH + 3 + 3 + 20) * 1000), (int)(chWidth * 1000), (int)(5.0 * 1000));
                        p = new Paragraph(o.Paragraphs);
                        km = (decimal)m_tblObservationsJ.Rows[i][AppInfo.GetInfo(20274)];
                       
                            p.Contents = String.Format(AppInfo.GetInfo(20916), km.ToString(AppInfo.GetInfo(22910), m_ci));
                      
                        p.Font.FaceName = String.Format(AppInfo.GetInfo(20916), AppInfo.GetInfo(24458));
                        p.Font.Size = AppInfo.GetInfo(15540);
                        p.Alignment = AppInfo.GetInfo(15330);
                        o.LayerId = Convert.ToInt32(l.LayerId);

                        line = new ObjectLine(objColl);
                        line.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage + 1) * chWidth) * 1000), (int)(m_topOfObsH * 1000), 0, (int)(31.0 * 1000));
                        line.Width = AppInfo.GetInfo(24448);
                        line.LayerId = Convert.ToInt32(l.LayerId);
                    }


                    if (m_tblObservationsM.Rows.Count > 0)
                    {
                        m_topOfObsH = 102;

                        if (pageIdx == 0)
                        {
                            line = new ObjectLine(objColl);
                            line.Position.Set((int)(start * 1000), (int)(m_topOfObsH * 1000), 0, (int)(31.0 * 1000));
                            line.Width = AppInfo.GetInfo(24480);
                            line.LayerId = Convert.ToInt32(l.LayerId);
                        }

                        o = new ObjectText(objColl);
                        o.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)(m_topOfObsH * 1000), (int)(chWidth * 1000), (int)(3.0 * 1000));
                        p = new Paragraph(o.Paragraphs);
                        p.Contents = String.Format(AppInfo.GetInfo(20916), m_tblObservationsM.Rows[i][AppInfo.GetInfo(18622)].ToString() ?? "");
                        p.Font.FaceName = String.Format(AppInfo.GetInfo(20916), AppInfo.GetInfo(24458));
                        p.Font.Size = AppInfo.GetInfo(15540);
                        p.Alignment = AppInfo.GetInfo(15330);
                        o.LayerId = Convert.ToInt32(l.LayerId);

                        o = new ObjectText(objColl);
                        o.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)((m_topOfObsH + 3) * 1000), (int)(chWidth * 1000), (int)(3.0 * 1000));
                        p = new Paragraph(o.Paragraphs);
                        p.Contents = String.Format(AppInfo.GetInfo(20916), m_tblObservationsM.Rows[i][AppInfo.GetInfo(18250)].ToString() ?? "");
                        p.Font.FaceName = String.Format(AppInfo.GetInfo(20916), AppInfo.GetInfo(24458));
                        p.Font.Size = AppInfo.GetInfo(15540);
                        p.Alignment = AppInfo.GetInfo(15330);
                        o.LayerId = Convert.ToInt32(l.LayerId);

                        PrintReconstructedObservation(projList, l, (int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)((m_topOfObsH + 3 + 3) * 1000), (int)(chWidth * 1000), (int)(17.0 * 1000), m_tblObservationsM.Rows[i][AppInfo.GetInfo(20354)].ToString(), AppInfo.GetInfo(22092));

                        o = new ObjectText(objColl);
                        o.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)((m_topOfObsH + 3 + 3 + 17) * 1000), (int)(chWidth * 1000), (int)(3.0 * 1000));
                        p = new Paragraph(o.Paragraphs);
                        sec = m_tblObservationsM.Rows[i][AppInfo.GetInfo(20330)].ToString();
                        sec2 = "";
                        if (sec.Length >= (1 + 1 + 1))
                        {
                            sec2 = sec.Substring(2, 1);
                        }
                        p.Contents = String.Format(AppInfo.GetInfo(20916), sec2 ?? "");
                        p.Font.FaceName = String.Format(AppInfo.GetInfo(20916), AppInfo.GetInfo(24458));
                        p.Font.Size = AppInfo.GetInfo(15540);
                        p.Alignment = AppInfo.GetInfo(15330);
                        o.LayerId = Convert.ToInt32(l.LayerId);

                        decimal km_prev = 0, km_current = 0;
                        bool isMPeriodic = false;
                        km_prev = km_current = (decimal)m_tblObservationsM.Rows[i][AppInfo.GetInfo(20274)];
                        if (String.Concat(m_tblObservationsM.Rows[i][AppInfo.GetInfo(20480)]) == AppInfo.GetInfo(15330)) {
                            sec = m_tblObservationsM.Rows[i][AppInfo.GetInfo(20480)].ToString();
                            for (int n = 0; n < m_tblObservationsM.Rows.Count; ++n)
                            {
                                if (m_tblObservationsM.Rows[n][AppInfo.GetInfo(20480)].ToString() == AppInfo.GetInfo(17076) && m_tblObservationsM.Rows[n][AppInfo.GetInfo(20302)].ToString() == sec)
                                {
                                    km_prev = (decimal)m_tblObservationsM.Rows[n][AppInfo.GetInfo(20274)];
                                    break;
                                }

                            }
                            isMPeriodic = true;
                        }

                        o = new ObjectText(objColl);
                        o.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)((m_topOfObsH + 3 + 3 + 20) * 1000), (int)(chWidth * 1000), (int)(5.0 * 1000));
                        p = new Paragraph(o.Paragraphs);
                        km = (decimal)m_tblObservationsM.Rows[i][AppInfo.GetInfo(20274)];
                        if (isMPeriodic)
                        {
                            p.Contents = String.Format(AppInfo.GetInfo(24490), km_current.ToString(AppInfo.GetInfo(22910), m_ci), km_prev.ToString(AppInfo.GetInfo(22910), m_ci));
                        }
                        else
                        {
                            p.Contents = String.Format(AppInfo.GetInfo(20916), km.ToString(AppInfo.GetInfo(22910), m_ci));
                        }
                        p.Font.FaceName = String.Format(AppInfo.GetInfo(20916), AppInfo.GetInfo(24458));
                        p.Font.Size = AppInfo.GetInfo(15540);
                        p.Alignment = AppInfo.GetInfo(15330);
                        o.LayerId = Convert.ToInt32(l.LayerId);

                        line = new ObjectLine(objColl);
                        line.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage + 1) * chWidth) * 1000), (int)(m_topOfObsH * 1000), 0, (int)(31.0 * 1000));
                        line.Width = AppInfo.GetInfo(24480);
                        line.LayerId = Convert.ToInt32(l.LayerId);
                    }

                    if (m_tblObservationsL.Rows.Count > 0)
                    {
                        m_topOfObsH = 133;

                        if (pageIdx == 0)
                        {
                            line = new ObjectLine(objColl);
                            line.Position.Set((int)(start * 1000), (int)(m_topOfObsH * 1000), 0, (int)(31.0 * 1000));
                            line.Width = AppInfo.GetInfo(24448);
                            line.LayerId = Convert.ToInt32(l.LayerId);
                        }

                        o = new ObjectText(objColl);
                        o.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)(m_topOfObsH * 1000), (int)(chWidth * 1000), (int)(3.0 * 1000));
                        p = new Paragraph(o.Paragraphs);
                        p.Contents = String.Format(AppInfo.GetInfo(20916), m_tblObservationsL.Rows[i][AppInfo.GetInfo(18622)].ToString() ?? "");
                        p.Font.FaceName = String.Format(AppInfo.GetInfo(20916), AppInfo.GetInfo(24458));
                        p.Font.Size = AppInfo.GetInfo(15540);
                        p.Alignment = AppInfo.GetInfo(15330);
                        o.LayerId = Convert.ToInt32(l.LayerId);

                        o = new ObjectText(objColl);
                        o.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)((m_topOfObsH + 3) * 1000), (int)(chWidth * 1000), (int)(3.0 * 1000));
                        p = new Paragraph(o.Paragraphs);
                        p.Contents = String.Format(AppInfo.GetInfo(20916), m_tblObservationsL.Rows[i][AppInfo.GetInfo(18250)].ToString() ?? "");
                        p.Font.FaceName = String.Format(AppInfo.GetInfo(20916), AppInfo.GetInfo(24458));
                        p.Font.Size = AppInfo.GetInfo(15540);
                        p.Alignment = AppInfo.GetInfo(15330);
                        o.LayerId = Convert.ToInt32(l.LayerId);

                        PrintReconstructedObservation(projList, l, (int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)((m_topOfObsH + 3 + 3) * 1000), (int)(chWidth * 1000), (int)(17.0 * 1000), m_tblObservationsL.Rows[i][AppInfo.GetInfo(20354)].ToString(), AppInfo.GetInfo(22092));

                        o = new ObjectText(objColl);
                        o.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)((m_topOfObsH + 3 + 3 + 17) * 1000), (int)(chWidth * 1000), (int)(3.0 * 1000));
                        p = new Paragraph(o.Paragraphs);
                        sec = m_tblObservationsL.Rows[i][AppInfo.GetInfo(20330)].ToString();
                        sec2 = "";
                        if (sec.Length >= (1 + 1 + 1))
                        {
                            sec2 = sec.Substring(2, 1);
                        }
                        p.Contents = String.Format(AppInfo.GetInfo(20916), sec2 ?? "");
                        p.Font.FaceName = String.Format(AppInfo.GetInfo(20916), AppInfo.GetInfo(24458));
                        p.Font.Size = AppInfo.GetInfo(15540);
                        p.Alignment = AppInfo.GetInfo(15330);
                        o.LayerId = Convert.ToInt32(l.LayerId);

                        o = new ObjectText(objColl);
                        o.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage) * chWidth) * 1000), (int)((m_topOfObsH + 3 + 3 + 20) * 1000), (int)(chWidth * 1000), (int)(5.0 * 1000));
                        p = new Paragraph(o.Paragraphs);
                        km = (decimal)m_tblObservationsL.Rows[i][AppInfo.GetInfo(20274)];
                        p.Contents = String.Format(AppInfo.GetInfo(20916), km.ToString(AppInfo.GetInfo(22910), m_ci));
                        p.Font.FaceName = String.Format(AppInfo.GetInfo(20916), AppInfo.GetInfo(24458));
                        p.Font.Size = AppInfo.GetInfo(15540);
                        p.Alignment = AppInfo.GetInfo(15330);
                        o.LayerId = Convert.ToInt32(l.LayerId);

                        line = new ObjectLine(objColl);
                        line.Position.Set((int)((start + (i - pageIdx * noOfReconstructedObservationOnPage + 1) * chWidth) * 1000), (int)(m_topOfObsH * 1000), 0, (int)(31.0 * 1000));
                        line.Width = AppInfo.GetInfo(24448);
                        line.LayerId = Convert.ToInt32(l.LayerId);
                    }

                }

                double start_y_node = m_pipeAreaStartY + (m_pipeAreaHeight - m_nodeHeight) / 2.0;
                double start_y_line = m_pipeAreaStartY + (m_pipeAreaHeight - m_pipeHeight) / 2.0;
                line = new ObjectLine(objColl);
                line.Position.Set((int)(start * 1000), (int)(start_y_line * 1000), (int)(page.noOfObsOnPage * chWidth) * 1000, 0);
                line.Width = AppInfo.GetInfo(24480);
                line.Color = AppInfo.GetInfo(24516);
                line.LayerId = Convert.ToInt32(l.LayerId);

                line = new ObjectLine(objColl);
                line.Position.Set((int)(start * 1000), (int)((start_y_line + m_pipeHeight) * 1000), (int)(page.noOfObsOnPage * chWidth) * 1000, 0);
                line.Color = AppInfo.GetInfo(24516);
                line.Width = AppInfo.GetInfo(24480);
                line.LayerId = Convert.ToInt32(l.LayerId);

                for (int i = 0; i < page.noOfObsOnPage; ++i)
                {
                    line = new ObjectLine(objColl);
                    line.Position.Set((int)((start + (i + 1) * chWidth) * 1000), (int)(start_y_line * 1000), 0, (int)(m_pipeHeight * 1000));
                    line.Color = AppInfo.GetInfo(24552);
                    line.Width = AppInfo.GetInfo(24480);
                    line.LayerId = Convert.ToInt32(l.LayerId);
                }

                start = 32.5;

                if (pageIdx == 0)
                {
                    ObjectEllipse o_ellipse = new ObjectEllipse(objColl);
                    o_ellipse.Position.Set((int)(start * 1000), (int)(start_y_node * 1000), (int)(m_nodeHeight * 1000), (int)(m_nodeHeight * 1000));
                    o_ellipse.Filling.Color = AppInfo.GetInfo(22690);
                    o_ellipse.Frame.Color = AppInfo.GetInfo(24552);
                    o_ellipse.Frame.Width = AppInfo.GetInfo(24480);
                    o_ellipse.LayerId = Convert.ToInt32(l.LayerId);
                }
                if (pageIdx == (m_noOfReportPage - 1))
                {
                    ObjectEllipse o_ellipse = new ObjectEllipse(objColl);
                    o_ellipse.Position.Set((int)((start + 7 + page.noOfObsOnPage * chWidth - m_nodeHeight / 2.0) * 1000), (int)(start_y_node * 1000), (int)(m_nodeHeight * 1000), (int)(m_nodeHeight * 1000));
                    o_ellipse.Filling.Color = AppInfo.GetInfo(22690);
                    o_ellipse.Frame.Color = AppInfo.GetInfo(24552);
                    o_ellipse.Frame.Width = AppInfo.GetInfo(24480);
                    o_ellipse.LayerId = Convert.ToInt32(l.LayerId);
                }
            }
        }


        #endregion
    }
#endif
}
