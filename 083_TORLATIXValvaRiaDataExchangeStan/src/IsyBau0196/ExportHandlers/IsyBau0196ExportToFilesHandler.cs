/*
 * Writes an ISYBAU 0196 standard model, taken from the exchange context, to up to five text files
 * that share one base name and differ by extension. ExportToFiles loads the model and export
 * config into fields and then calls ExportModel once for each file part that is present, in the
 * order k, lk, s, h, lh. ExportModel opens the target stream and hands it to one of the ExportFile
 * methods. Those methods read the fields that ExportToFiles set, so they only work after that
 * call.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using System.Text;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers
{
    public class IsyBau0196ExportToFilesHandler : DataExchangeHandler
    {
        /// <summary>
        /// Opens the output streams, which keeps this handler from writing to the file system
        /// directly.
        /// </summary>
        protected readonly IFileStreamProvider m_streamProvider;
        /// <summary>
        /// Set at the start of each ExportToFiles call and read by every ExportFile method.
        /// </summary>
        protected IsyBau0196StandardModel m_model;
        /// <summary>
        /// Set together with m_model; ExportModel reads its ExportFileName to build each target
        /// path.
        /// </summary>
        protected DataExchangeExportConfig m_config;

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.IsyBau0196.ExportHandlers.IsyBau0196ExportToFilesHandler";

        public IsyBau0196ExportToFilesHandler(DataExchangeHandler successor, IFileStreamProvider streamProvider) : base(successor)
        {
            m_streamProvider = streamProvider;
        }

        /// <summary>
        /// Checks the standard name before anything is read, so a context for another standard
        /// never reaches the file writers.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "ISYBAU 0196");
            ExportToFiles(context);
        }

        protected void ExportToFiles(DataExchangeContext context)
        {
            // The model is expected to have been filled and stored in the context by the
            // model-creating handlers that run earlier.
            m_model = context.GetStandardModel<IsyBau0196StandardModel>();
            m_config = context.GetConfig<DataExchangeExportConfig>();

            // Guards against a missing model before any file is opened or created.
            Ensure.Required(m_model, Translation.Txt(CLASS_NAME, "NoStandardModel", "There is no data to export. Nothing to do"));

            // Each part is written only when the model holds it, so the number of files varies
            // from zero to five.
            if (m_model.FileK != null)
            {
                ExportModel("k", ExportFileK);
            }
            if (m_model.FileLk != null)
            {
                ExportModel("lk", ExportFileLk);
            }
            if (m_model.FileS != null)
            {
                ExportModel("s", ExportFileS);
            }
            if (m_model.FileH != null)
            {
                ExportModel("h", ExportFileH);
            }
            if (m_model.FileLh != null)
            {
                ExportModel("lh", ExportFileLh);
            }
        }

        /// <summary>
        /// Writes header A, then header B, then inspections with their laterals, lateral details
        /// and observations as one stream of records.
        /// </summary>
        private void ExportFileLh(IFileStreamWrapper wrapper)
        {
            var fileLh = m_model.FileLh;
            fileLh.HeaderA.DoWrite(wrapper);
            fileLh.HeaderB.DoWrite(wrapper);
            // Groups inspections by the text their record renders to. Each distinct inspection
            // line is written once, followed by the laterals of every inspection in that group, so
            // duplicate inspection records collapse into one block.
            fileLh.Inspections.
                GroupBy(x => x.DoWrite()).
                ForEach(uniqueInspection =>
                {
                    uniqueInspection.First().DoWrite(wrapper);
                    uniqueInspection.ForEach(inspection =>
                    {
                        inspection.Laterals.ForEach(lateral =>
                        {
                            lateral.DoWrite(wrapper);
                            lateral.LateralDetails.DoWrite(wrapper);
                            lateral.Observations.ForEach(observation =>
                            {
                                observation.DoWrite(wrapper);
                            });
                        });
                    });
                });
        }

        /// <summary>
        /// Writes the H part without grouping; every inspection is followed by its sections, each
        /// section's details and that section's observations.
        /// </summary>
        private void ExportFileH(IFileStreamWrapper wrapper)
        {
            var fileH = m_model.FileH;
            fileH.HeaderA.DoWrite(wrapper);
            fileH.HeaderB.DoWrite(wrapper);
            fileH.Inspections.ForEach(uniqueInspection =>
            {
                uniqueInspection.DoWrite(wrapper);
                uniqueInspection.Sections.ForEach(section =>
                {
                    section.DoWrite(wrapper);
                    section.SectionDetails.DoWrite(wrapper);
                    section.Observations.ForEach(observation =>
                    {
                        observation.DoWrite(wrapper);
                    });
                });
            });
        }

        /// <summary>
        /// All node record triples come first and all section triples after them, each triple in
        /// the order record 1, 2, 3.
        /// </summary>
        private void ExportFileK(IFileStreamWrapper wrapper)
        {
            var fileK = m_model.FileK;
            fileK.HeaderA.DoWrite(wrapper);
            fileK.HeaderB.DoWrite(wrapper);
            fileK.Nodes.ForEach(node =>
            {
                node.Record1.DoWrite(wrapper);
                node.Record2.DoWrite(wrapper);
                node.Record3.DoWrite(wrapper);
            });
            fileK.Sections.ForEach(section =>
            {
                section.Record1.DoWrite(wrapper);
                section.Record2.DoWrite(wrapper);
                section.Record3.DoWrite(wrapper);
            });
        }

        /// <summary>
        /// Access points are written before laterals, each as a record pair.
        /// </summary>
        private void ExportFileLk(IFileStreamWrapper wrapper)
        {
            var fileLk = m_model.FileLk;
            fileLk.HeaderA.DoWrite(wrapper);
            fileLk.HeaderB.DoWrite(wrapper);
            fileLk.AccessPoints.ForEach(ap =>
            {
                ap.Record1.DoWrite(wrapper);
                ap.Record2.DoWrite(wrapper);
            });
            fileLk.Laterals.ForEach(ap =>
            {
                ap.Record1.DoWrite(wrapper);
                ap.Record2.DoWrite(wrapper);
            });
        }

        /// <summary>
        /// Follows the same grouping as the LH part: identical rendered inspection lines are
        /// written once, and then the nodes and node observations of all inspections in the group.
        /// </summary>
        private void ExportFileS(IFileStreamWrapper wrapper)
        {
            var fileS = m_model.FileS;
            fileS.HeaderA.DoWrite(wrapper);
            fileS.HeaderB.DoWrite(wrapper);
            fileS.Inspections.
                GroupBy(x => x.DoWrite()).
                ForEach(uniqueInspection =>
                {
                    uniqueInspection.First().DoWrite(wrapper);
                    uniqueInspection.ForEach(inspection =>
                    {
                        inspection.Nodes.ForEach(node =>
                        {
                            node.DoWrite(wrapper);
                            node.Observations.ForEach(observation =>
                            {
                                observation.DoWrite(wrapper);
                            });
                        });
                    });
                });
        }

        /// <summary>
        /// The caller's delegate fills the stream. The using block disposes it afterwards, even
        /// when writing throws.
        /// </summary>
        protected void ExportModel(string extension, Action<IFileStreamWrapper> stream)
        {
            // Strips a trailing wildcard and dot before adding the extension. For example,
            // "export.*" becomes "export." and then "export", giving "export.k". A name without a
            // trailing "*" or "." is kept and only gets the extension appended.
            var fileName = $"{m_config.ExportFileName.TrimEnd('*').TrimEnd('.')}.{extension}";
            // FileMode.Create replaces any existing file of that name. UTF8Encoding(false) writes
            // UTF-8 without a byte order mark. FileShare.Read lets other readers open the file
            // while it is written.
            using (var wrapper = m_streamProvider.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.Read, new UTF8Encoding(false)))
            {
                stream(wrapper);
            }
        }
    }
}
