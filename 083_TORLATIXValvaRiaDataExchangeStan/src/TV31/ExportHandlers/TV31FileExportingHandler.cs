/*
 * Exports a TV 3.1 standard model to a text file, as one handler in a chain of data exchange
 * handlers. When a request reaches this handler, it reads the export config and the model from the
 * context. It then builds the whole file text in one in-memory StringBuilder, and only after that
 * writes the text to the configured file in the model's encoding. The text has a fixed header,
 * then sections that each start with a '#' tag line and hold one line per record, then a closing
 * tag. Every step is internal and virtual, so a subclass can replace one section, the file name or
 * the writing step without touching the rest.
 */
using System;
using System.IO;
using System.Text;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.TV31.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.TVCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TV31.ExportHandlers
{
    /// <summary>
    /// Passes the successor to the base handler, which links this handler into the chain; this
    /// class does only the export work.
    /// </summary>
    public class TV31FileExportingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Stays null until HandleRequestInternal runs, so none of the Write or GetExportFilename
        /// methods can be called on their own before a request.
        /// </summary>
        internal DataExchangeExportConfig _config = null;
        /// <summary>
        /// Declared as the common model type but filled with the TV31 model, so the section writers
        /// reach the TV31 record lists through this field.
        /// </summary>
        internal TVCommonStandardModel _model = null;

        /// <summary>
        /// Collects the complete file text, so the file is opened only once every section has been
        /// built.
        /// </summary>
        internal StringBuilder m_builder = new StringBuilder();

        public TV31FileExportingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Both fields must be set before WriteDataToStream, because every section writer and
            // the file step read them.
            _config = context.GetConfig<DataExchangeExportConfig>();
            _model = context.GetStandardModel<TV31StandardModel>();

            // Building comes before the file is opened, so an exception while building leaves any
            // existing file with that name untouched.
            WriteDataToStream();

            // Opening with FileMode.Create here replaces an existing file of the same name with
            // the new text.
            WriteStreamToFile();
        }

        internal virtual void WriteDataToStream()
        {
            // Fixed order: header, TV sections, optional profile and manhole sections, then the
            // tail.
            WriteHeader();

            // TVADM and TVDAT are always written; with empty lists each still produces its blank
            // line and tag line, with no records under it.
            WriteTvAdm();
            WriteTvDat();

            // Only the admin list is checked, so when ProfilAdms is empty both profile sections
            // are skipped, whatever ProfilDats holds.
            if (_model.ProfilAdms.Count > 0)
            {
                WriteProfilAdm();
                WriteProfilDat();
            }
            // Same rule for the BR pair: BrDats records are written only when BrAdms has at least
            // one entry.
            if (_model.BrAdms.Count > 0)
            {
                WriteBrAdm();
                WriteBrDat();
            }

            WriteTail();
        }

        internal virtual void WriteTvAdm()
        {
            // Each section starts with a blank line. Because WriteHeader also ends with one, two
            // blank lines sit between the version line and #TVADM.
            m_builder.AppendLine();
            m_builder.AppendLine("#TVADM");

            foreach (TvAdm info in _model.TvAdms)
            {
                // The order of these AppendValue calls is the column order of the record line, so
                // reordering, adding or removing a call shifts every later column in the file.
                m_builder.AppendValue(info.InspectionId);
                m_builder.AppendValue(info.ClientReference);
                m_builder.AppendValue(info.FromNodeKey);
                m_builder.AppendValue(info.ToNodeKey);
                m_builder.AppendValue(info.InspectionStartNode);
                m_builder.AppendValue(info.LengthToLateral);
                m_builder.AppendValue(info.ClockOfLateral);
                m_builder.AppendValue(info.ClientName);
                m_builder.AppendValue(info.City);
                m_builder.AppendValue(info.Street);
                m_builder.AppendValue(info.InspectionDirection);
                m_builder.AppendValue(info.InspectionStandard);
                m_builder.AppendValue(info.InspectionStartDate);
                m_builder.AppendValue(info.InspectionStartTime);
                m_builder.AppendValue(info.OperatorName);
                m_builder.AppendValue(info.ContractorReference);
                m_builder.AppendValue(info.VideoType);
                m_builder.AppendValue(info.VideoRef);
                m_builder.AppendValue(info.Clip1);
                m_builder.AppendValue(info.Clip2);
                m_builder.AppendValue(info.TimeCounter);
                m_builder.AppendValue(info.Purpouse);
                m_builder.AppendValue(info.Shape);
                m_builder.AppendValue(info.Size1);
                m_builder.AppendValue(info.Size2);
                m_builder.AppendValue(info.Material);
                m_builder.AppendValue(info.LiningType);
                m_builder.AppendValue(info.LiningMaterial);
                m_builder.AppendValue(info.PipeLength);
                m_builder.AppendValue(info.SectionType);
                m_builder.AppendValue(info.ProcesingMemo);
                m_builder.AppendValue(info.Weather);
                m_builder.AppendValue(info.Temperature);
                m_builder.AppendValue(info.Drainage);
                m_builder.AppendValue(info.Cleaned);
                m_builder.AppendValue(info.RehabMethod);
                m_builder.AppendValue(info.Memo);

                // Ends the record, so each TvAdm gives exactly one line under the tag.
                m_builder.AppendLine();
            }
        }

        internal virtual void WriteTvDat()
        {
            m_builder.AppendLine();
            m_builder.AppendLine("#TVDAT");

            // Each data record begins with InspectionId, the same first column as the TVADM
            // records.
            foreach (TvDat info in _model.TvDats)
            {
                // The column order here is fixed in the same way as in TVADM; the values are
                // written in the order of the TvDats list.
                m_builder.AppendValue(info.InspectionId);
                m_builder.AppendValue(info.Distance);
                m_builder.AppendValue(info.TimeCounter);
                m_builder.AppendValue(info.CDCode);
                m_builder.AppendValue(info.DefectCode);
                m_builder.AppendValue(info.Grade);
                m_builder.AppendValue(info.ConstructionCode);
                m_builder.AppendValue(info.Character1);
                m_builder.AppendValue(info.MeasuredValue1);
                m_builder.AppendValue(info.MeasuredValue2);
                m_builder.AppendValue(info.Unit);
                m_builder.AppendValue(info.ClockPos1);
                m_builder.AppendValue(info.ClockPos2);
                m_builder.AppendValue(info.WaterLevel);
                m_builder.AppendValue(info.Photo1);
                m_builder.AppendValue(info.Photo2);
                m_builder.AppendValue(info.Video);
                m_builder.AppendValue(info.Memo);

                m_builder.AppendLine();
            }
        }

        internal virtual void WriteBrAdm()
        {
            m_builder.AppendLine();
            m_builder.AppendLine("#BRADM");

            // One line per BrAdm, written in list order, with InspectionId as the first column.
            foreach (BrAdm info in _model.BrAdms)
            {
                m_builder.AppendValue(info.InspectionId);
                m_builder.AppendValue(info.ClientName);
                m_builder.AppendValue(info.ClientReference);
                m_builder.AppendValue(info.City);
                m_builder.AppendValue(info.Street);
                m_builder.AppendValue(info.Situation);
                m_builder.AppendValue(info.NodeType);
                m_builder.AppendValue(info.NodeId);
                m_builder.AppendValue(info.CoordX);
                m_builder.AppendValue(info.CoordY);
                m_builder.AppendValue(info.CoordZ);
                m_builder.AppendValue(info.CoordZGround);
                m_builder.AppendValue(info.InspectionStandard);
                m_builder.AppendValue(info.InspectionStartDate);
                m_builder.AppendValue(info.InspectionStartTime);
                m_builder.AppendValue(info.OperatorName);
                m_builder.AppendValue(info.ContractorReference);
                m_builder.AppendValue(info.VideoType);
                m_builder.AppendValue(info.VideoRef);
                m_builder.AppendValue(info.VerticaLReferencePoint);
                m_builder.AppendValue(info.CircularReferencePoint);
                m_builder.AppendValue(info.MethodOfInspection);
                m_builder.AppendValue(info.Purpose);
                m_builder.AppendValue(info.Version);
                m_builder.AppendValue(info.Drainage);
                m_builder.AppendValue(info.Weather);
                m_builder.AppendValue(info.Temperature);
                m_builder.AppendValue(info.Gas);
                m_builder.AppendValue(info.Cleaned);
                m_builder.AppendValue(info.Comment);
                m_builder.AppendValue(info.AbortReason);

                m_builder.AppendLine();
            }
        }

        internal virtual void WriteBrDat()
        {
            m_builder.AppendLine();
            m_builder.AppendLine("#BRDAT");

            // One line per BrDat, written in list order; as in the other sections, the columns
            // follow the order of the AppendValue calls.
            foreach (BrDat info in _model.BrDats)
            {
                m_builder.AppendValue(info.InspectionId);
                m_builder.AppendValue(info.Depth);
                m_builder.AppendValue(info.ClockPos1);
                m_builder.AppendValue(info.ClockPos2);
                m_builder.AppendValue(info.ConstructionCode);
                m_builder.AppendValue(info.DefectCode);
                m_builder.AppendValue(info.Grade);
                m_builder.AppendValue(info.Character1);
                m_builder.AppendValue(info.Character2);
                m_builder.AppendValue(info.Metric1);
                m_builder.AppendValue(info.Metric2);
                m_builder.AppendValue(info.Unit);
                m_builder.AppendValue(info.TimeCounter);
                m_builder.AppendValue(info.Picture1);
                m_builder.AppendValue(info.Picture2);
                m_builder.AppendValue(info.Video);
                m_builder.AppendValue(info.Memo);

                m_builder.AppendLine();
            }
        }

        internal virtual void WriteProfilAdm()
        {
            m_builder.AppendLine();
            m_builder.AppendLine("#PROFILADM");

            // One line per ProfilAdm with 30 columns, starting with InspectionId.
            foreach (ProfilAdm info in _model.ProfilAdms)
            {
                m_builder.AppendValue(info.InspectionId);
                m_builder.AppendValue(info.ClientReference);
                m_builder.AppendValue(info.FromNodeKey);
                m_builder.AppendValue(info.ToNodeKey);
                m_builder.AppendValue(info.InspectionStartNode);
                m_builder.AppendValue(info.InspectionStartDate);
                m_builder.AppendValue(info.InspectionStartTime);
                m_builder.AppendValue(info.OperatorName);
                m_builder.AppendValue(info.ClientName);
                m_builder.AppendValue(info.City);
                m_builder.AppendValue(info.Street);
                m_builder.AppendValue(info.InspectionMethod);
                m_builder.AppendValue(info.CustomersFromNodeDepth);
                m_builder.AppendValue(info.CustomersToNodeDepth);
                m_builder.AppendValue(info.LevelFromClient);
                m_builder.AppendValue(info.QualiyOfClientLevel);
                m_builder.AppendValue(info.StartNodeInvert);
                m_builder.AppendValue(info.EndNodeInvert);
                m_builder.AppendValue(info.LevelWhenMeasuring);
                m_builder.AppendValue(info.QualiyOfMeasurmentLevel);
                m_builder.AppendValue(info.DeviationLevelDifference);
                m_builder.AppendValue(info.QualityClass);
                m_builder.AppendValue(info.Adaptation);
                m_builder.AppendValue(info.Steep);
                m_builder.AppendValue(info.ReferenceNumber);
                m_builder.AppendValue(info.Drainage);
                m_builder.AppendValue(info.Cleaned);
                m_builder.AppendValue(info.RehabMethod);
                m_builder.AppendValue(info.PipeLength);
                m_builder.AppendValue(info.Memo);

                m_builder.AppendLine();
            }
        }

        internal virtual void WriteProfilDat()
        {
            m_builder.AppendLine();
            m_builder.AppendLine("#PROFILDAT");

            // Each ProfilDat line holds only five columns: id, distance, change, water level and
            // comment.
            foreach (ProfilDat info in _model.ProfilDats)
            {
                m_builder.AppendValue(info.InspectionId);
                m_builder.AppendValue(info.Distance);
                m_builder.AppendValue(info.ChangeInMM);
                m_builder.AppendValue(info.WaterLevelAtMeasurement);
                m_builder.AppendValue(info.Comment);

                m_builder.AppendLine();
            }
        }

        internal virtual void WriteHeader()
        {
            // The two header lines are fixed text and are always written first, followed by a
            // blank line.
            m_builder.AppendLine("#SVENSKT VATTEN TV-FIL");
            m_builder.AppendLine("#VERSION=3.1");
            m_builder.AppendLine();
        }

        internal virtual void WriteTail()
        {
            // The closing tag is always the last line, written after a blank line, even when only
            // the empty TV sections came before it.
            m_builder.AppendLine();
            m_builder.AppendLine("#SLUT");
        }

        internal virtual string GetExportFilename()
        {
            // The path comes straight from the export config; a subclass can override this method
            // to build a different name.
            return _config.ExportFileName;
        }

        internal virtual void WriteStreamToFile()
        {
            // FileShare.Read lets other processes read the file while it is being written, and the
            // using block disposes the stream when writing ends or throws.
            using (IFileStreamWrapper stream = new FileStreamProvider().Open(GetExportFilename(), FileMode.Create, FileAccess.Write, FileShare.Read,
                _model.Encoding))
            {
                // The complete text is passed in a single Write call, so the file gets all the
                // sections at once.
                stream.Write(m_builder.ToString());
            }
        }
    }
}
