/*
 * Builds a TV 4.0 export text in the inherited m_builder from the TV40StandardModel held by the
 * exchange context, then writes it out through the inherited TV31 file step. HandleRequestInternal
 * must set _config and both model fields before WriteDataToStream runs, because the writers here
 * read them. WriteDataToStream fixes the block order: header, then TVADM and TVDAT, then the
 * profile, BR and DEF blocks only when their admin list has entries, then the tail. Each record
 * becomes one line of values, each value followed by the column separator.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.TV31.ExportHandlers;
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.TV40.Entities;
using System.IO;
using TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TV40.ExportHandlers
{
    public class TV40FileExportingHandler : TV31FileExportingHandler
    {
        /// <summary>
        /// Typed view of the model, needed for the TV40-only lists DefAdms and DefDats; it is the
        /// same object that is stored in the base _model field.
        /// </summary>
        private TV40StandardModel _tv40StandardModel;

        public TV40FileExportingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // GetExportFilename reads ExportFileName from this config.
            this._config = context.GetConfig<DataExchangeExportConfig>();
            this._tv40StandardModel = context.GetStandardModel<TV40StandardModel>();
            // The same instance also goes into the inherited _model field, so inherited members
            // that use _model work on this TV40 model.
            this._model = this._tv40StandardModel;

            // The whole text is built in memory first; the file is written only after every block
            // has been appended.
            this.WriteDataToStream();
            this.WriteStreamToFile();
        }

        internal override void WriteDataToStream()
        {
            this.WriteHeader();
            this.WriteTvAdm();
            this.WriteTvDat();

            // An admin list also gates its data block: with zero ProfilAdms, neither the marker
            // nor the profile data lines are written, whatever data rows the model holds.
            if (_tv40StandardModel.ProfilAdms.Count > 0)
            {
                this.WriteProfilAdm();
                this.WriteProfilDat();
            }

            if (_tv40StandardModel.BrAdms.Count > 0)
            {
                this.WriteBrAdm();
                this.WriteBrDat();
            }

            if (_tv40StandardModel.DefAdms.Count > 0)
            {
                this.WriteDefAdm();
                this.WriteDefDat();
            }

            this.WriteTail();
        }

        /// <summary>
        /// Writes the TVADM block as a blank line, the marker, then one 37-column line per TvAdm;
        /// the columns are positional, so moving a call shifts every later column.
        /// </summary>
        internal override void WriteTvAdm()
        {
            m_builder.AppendLine();
            m_builder.AppendLine(TV40Consts.TVADM);

            // An empty TvAdms list still writes the blank line and the #TVADM marker, because this
            // block is written unconditionally.
            foreach (var tvadm in _tv40StandardModel.TvAdms)
            {
                m_builder.AppendValue(tvadm.InspectionId);
                m_builder.AppendValue(tvadm.ClientReference);
                m_builder.AppendValue(tvadm.FromNodeKey);
                m_builder.AppendValue(tvadm.ToNodeKey);
                m_builder.AppendValue(tvadm.InspectionStartNode);
                m_builder.AppendValue(tvadm.LengthToLateral);
                m_builder.AppendValue(tvadm.ClockOfLateral);
                m_builder.AppendValue(tvadm.ClientName);
                m_builder.AppendValue(tvadm.City);
                m_builder.AppendValue(tvadm.Street);
                m_builder.AppendValue(tvadm.InspectionDirection);
                m_builder.AppendValue(tvadm.InspectionStandard);
                m_builder.AppendValue(tvadm.InspectionStartDate);
                m_builder.AppendValue(tvadm.InspectionStartTime);
                m_builder.AppendValue(tvadm.OperatorName);
                m_builder.AppendValue(tvadm.ContractorReference);
                m_builder.AppendValue(tvadm.VideoType);
                m_builder.AppendValue(tvadm.VideoRef);
                m_builder.AppendValue(tvadm.Clip1);
                m_builder.AppendValue(tvadm.Clip2);
                m_builder.AppendValue(tvadm.TimeCounter);
                m_builder.AppendValue(tvadm.Purpouse);
                m_builder.AppendValue(tvadm.Shape);
                m_builder.AppendValue(tvadm.Size1);
                m_builder.AppendValue(tvadm.Size2);
                m_builder.AppendValue(tvadm.Material);
                // Lining lands at index 26 (counting from 0), the column TV40ImportParsingHandler
                // reads it back from.
                m_builder.AppendValue(tvadm.Lining);
                // A placeholder column at index 27 is written empty, which keeps PipeLength at
                // index 28.
                m_builder.AppendValue(string.Empty);
                m_builder.AppendValue(tvadm.PipeLength);//standard measurement length
                m_builder.AppendValue(tvadm.SectionType);
                m_builder.AppendValue(tvadm.ProcesingMemo);
                m_builder.AppendValue(tvadm.Weather);
                m_builder.AppendValue(tvadm.Temperature);
                m_builder.AppendValue(tvadm.Drainage);
                m_builder.AppendValue(tvadm.Cleaned);
                m_builder.AppendValue(tvadm.RehabMethod);
                m_builder.AppendValue(tvadm.Memo);
                m_builder.AppendLine();
            }
        }

        /// <summary>
        /// Writes the BRADM block the same way, one 34-column line per BrAdm.
        /// </summary>
        internal override void WriteBrAdm()
        {
            m_builder.AppendLine();
            m_builder.AppendLine(TV40Consts.BRADM);

            foreach (var brAdm in this._tv40StandardModel.BrAdms)
            {
                m_builder.AppendValue(brAdm.InspectionId);
                m_builder.AppendValue(brAdm.ClientName);
                m_builder.AppendValue(brAdm.ClientReference);
                m_builder.AppendValue(brAdm.City);
                m_builder.AppendValue(brAdm.Street);
                m_builder.AppendValue(brAdm.Situation);
                m_builder.AppendValue(brAdm.NodeType);
                m_builder.AppendValue(brAdm.NodeId);
                m_builder.AppendValue(brAdm.CoordX);
                m_builder.AppendValue(brAdm.CoordY);
                m_builder.AppendValue(brAdm.CoordZ);
                m_builder.AppendValue(brAdm.CoordZGround);
                m_builder.AppendValue(brAdm.InspectionStandard);
                m_builder.AppendValue(brAdm.InspectionStartDate);
                m_builder.AppendValue(brAdm.InspectionStartTime);
                m_builder.AppendValue(brAdm.OperatorName);
                m_builder.AppendValue(brAdm.ContractorReference);
                m_builder.AppendValue(brAdm.VideoType);
                m_builder.AppendValue(brAdm.VideoRef);
                m_builder.AppendValue(brAdm.InspectionVideoFilename);
                m_builder.AppendValue(brAdm.VerticaLReferencePoint);
                m_builder.AppendValue(brAdm.CircularReferencePoint);
                m_builder.AppendValue(brAdm.MethodOfInspection);
                m_builder.AppendValue(brAdm.Purpose);
                m_builder.AppendValue(brAdm.Version);
                m_builder.AppendValue(brAdm.Drainage);
                m_builder.AppendValue(brAdm.Weather);
                m_builder.AppendValue(brAdm.Temperature);
                m_builder.AppendValue(brAdm.Gas);
                m_builder.AppendValue(brAdm.Cleaned);
                m_builder.AppendValue(brAdm.Comment);
                m_builder.AppendValue(brAdm.AbortReason);
                // Lining and LiningType fall at indexes 32 and 33, matching the columns the TV40
                // parser reads for nodes.
                m_builder.AppendValue(brAdm.Lining);
                m_builder.AppendValue(brAdm.LiningType);
                m_builder.AppendLine();
            }
        }

        /// <summary>
        /// Writes the DEFADM block, one 24-column line per DefAdm; it is declared virtual here
        /// rather than overridden, so subclasses can replace it.
        /// </summary>
        internal virtual void WriteDefAdm()
        {
            m_builder.AppendLine();
            m_builder.AppendLine(TV40Consts.DEFADM);

            foreach (var defAdm in this._tv40StandardModel.DefAdms)
            {
                m_builder.AppendValue(defAdm.InspectionId);
                m_builder.AppendValue(defAdm.ClientReference);
                m_builder.AppendValue(defAdm.FromNodeKey);
                m_builder.AppendValue(defAdm.ToNodeKey);
                m_builder.AppendValue(defAdm.InspectionStartNode);
                m_builder.AppendValue(defAdm.InspectionStartDate);
                m_builder.AppendValue(defAdm.InspectionStartTime);
                m_builder.AppendValue(defAdm.OperatorName);
                m_builder.AppendValue(defAdm.ClientName);
                m_builder.AppendValue(defAdm.City);
                m_builder.AppendValue(defAdm.Street);
                m_builder.AppendValue(defAdm.MeasurementMethod);
                m_builder.AppendValue(defAdm.Size1);
                m_builder.AppendValue(defAdm.MaterialOvality);
                m_builder.AppendValue(defAdm.ToleranceClassOvality);
                m_builder.AppendValue(defAdm.FileNameMovie);
                m_builder.AppendValue(defAdm.FileNameMovieIndex);
                m_builder.AppendValue(defAdm.FileNamePDFExport);
                m_builder.AppendValue(defAdm.VideoRef);
                m_builder.AppendValue(defAdm.Drainage);
                m_builder.AppendValue(defAdm.Cleaned);
                m_builder.AppendValue(defAdm.RehabMethod);
                m_builder.AppendValue(defAdm.PipeLength);
                m_builder.AppendValue(defAdm.Memo);
                m_builder.AppendLine();
            }
        }

        /// <summary>
        /// Writes every DefDat as a five-column line; rows are tied to their DefAdm only by the
        /// InspectionId column, not by any grouping or ordering here.
        /// </summary>
        internal virtual void WriteDefDat()
        {
            m_builder.AppendLine();
            m_builder.AppendLine(TV40Consts.DEFDAT);

            foreach (var defdat in this._tv40StandardModel.DefDats)
            {
                m_builder.AppendValue(defdat.InspectionId);
                m_builder.AppendValue(defdat.Distance);
                m_builder.AppendValue(defdat.Ovality);
                m_builder.AppendValue(defdat.Picture1);
                m_builder.AppendValue(defdat.Picture2);
                m_builder.AppendLine();
            }
        }

        internal override void WriteHeader()
        {
            // Two header lines and a blank one; since each block begins with its own AppendLine(),
            // two empty lines precede #TVADM.
            m_builder.AppendLine("#SVENSKT VATTEN TV-FIL");
            m_builder.AppendLine("#VERSION=4.0");
            m_builder.AppendLine();
        }

        /// <summary>
        /// Keeps the exported file name, extension included, within 32 characters by cutting the
        /// base name; the directory stays as given.
        /// </summary>
        internal override string GetExportFilename()
        {
            FileInfo fileInfo = new FileInfo(this._config.ExportFileName);

            // Example: the extension ".txt" (4 chars) leaves 28, so
            // "InspectionReportNorthDistrict2" (30 chars) becomes "InspectionReportNorthDistric",
            // and the result is 32 characters.
            int maxFileNameLength = 32 - fileInfo.Extension.Length;

            var fileName = Path.GetFileNameWithoutExtension(this._config.ExportFileName);
            if (fileName.Length > maxFileNameLength)
                fileName = fileName.Substring(0, maxFileNameLength);

            // FileInfo resolves a relative ExportFileName against the current directory, so the
            // returned path is absolute.
            return Path.Combine(fileInfo.Directory.FullName, fileName + fileInfo.Extension);
        }
    }
}
