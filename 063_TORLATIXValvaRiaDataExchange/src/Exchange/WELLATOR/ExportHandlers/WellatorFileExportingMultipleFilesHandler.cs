/*
 * Writes sections into several .dat files when the export config asks for multiple files, and does
 * nothing otherwise. Sections are grouped by their ExportFileName, and config.ExportFileName is
 * used as the folder. Each group gets one file that starts with VERSION_NUMBER and then lists its
 * sections in ContinuousNumber order. Line formatting comes from the inherited Get...ExportLine
 * methods; this method only fixes which lines are written and in what order.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Infrastructure;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.ExportHandlers
{
    internal class WellatorFileExportingMultipleFilesHandler : WellatorFileExportingHandler
    {
        private readonly IFileStreamProvider m_fileStreamProvider;

        public WellatorFileExportingMultipleFilesHandler(DataExchangeHandler successor, IFileStreamProvider fileStreamProvider) : base(successor, fileStreamProvider)
        {
            m_fileStreamProvider = fileStreamProvider;
        }

        protected override void ExportDataToFile(DataExchangeExportConfigWellator config, WellatorStandardModel standardModel)
        {
            if (!config.ExportToMultipleFiles)
            {
                return;
            }

            int sectionCounter = 1;
            // Example: sections with ExportFileName "A", "B", "A" give two files, A.dat with two
            // sections and B.dat with one; a null name yields the file name ".dat".
            foreach (var sectionGroup in standardModel.Sections.GroupBy(section => section.ExportFileName).Select(sectionGroup => sectionGroup))
            {
                string fileName = Path.Combine(config.ExportFileName, sectionGroup.Key + ".dat");
                // The file is opened in create mode, so running the export again replaces an
                // existing file.
                using (IFileStreamWrapper stream = m_fileStreamProvider.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.Read, config.ExportFileEncoding))
                {
                    stream.WriteLine(VERSION_NUMBER);
                    // OrderBy is stable, so sections with equal ContinuousNumber keep the order
                    // they had in standardModel.Sections.
                    foreach (SectionWellator section in sectionGroup.OrderBy(sec => sec.ContinuousNumber))
                    {
                        stream.WriteLine(GetSectionExportLine(section, SectionWellator.InspectionPosition.Start));
                        foreach (var observation in section.Observations)
                        {
                            // Observations whose ObjectSymbol is "A" are written with the
                            // lateral-observation format; observations under a lateral below
                            // always use the general format.
                            if (observation.ObjectSymbol == "A")
                            {
                                stream.WriteLine(GetLateralObservationExportLine(observation));
                            }
                            else
                            {
                                stream.WriteLine(GetObservationExportLine(observation));
                            }
                        }

                        stream.WriteLine(GetSectionExportLine(section, SectionWellator.InspectionPosition.End));
                        foreach (var lateral in section.Laterals)
                        {
                            stream.WriteLine(GetLateralExportLine(lateral));
                            foreach (var observation in lateral.Observations)
                            {
                                stream.WriteLine(GetObservationExportLine(observation));
                            }
                        }               
                    }

                    sectionCounter++;
                }
            }
        }
    }
}
