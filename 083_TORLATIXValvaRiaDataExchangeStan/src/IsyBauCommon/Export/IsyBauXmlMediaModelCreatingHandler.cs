/*
 * Builds the list of media files to copy for an export whose media files are embedded into one
 * archive. HandleRequestInternal reads the export config into m_config, takes the context's media
 * model or creates a new one, and stores it back on the context. CreateMediaFileModels walks the
 * condition data collections; SetVideos and SetPictures then add one input/output pair per named
 * film or photo. The input is resolved under the project path, and the output goes beside the
 * export file. GetTargetFileName applies any renaming already recorded on the media model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export
{
    public class IsyBauXmlMediaModelCreatingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Set at the start of each HandleRequestInternal call, and read by the Set* methods, so
        /// they must only run after it is assigned.
        /// </summary>
        private DataExchangeExportConfig m_config;

        public IsyBauXmlMediaModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();

            // For any other media export mode, the method returns before touching the context's
            // media model.
            if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.EmbedIntoOneArchive)
                return;

            Identifikation standardModel = context.GetStandardModel<Identifikation>();
            // Reusing an existing model keeps files and renamings that are already on it, and new
            // entries are appended after them.
            MediaModel mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            CreateMediaFileModels(standardModel, mediaModel);
            context.SetMediaModel(mediaModel);
        }

        private void CreateMediaFileModels(Identifikation standardModel, MediaModel mediaModel)
        {
            List<ZustandsdatenType> zustandsdatenkollektiv = standardModel.Datenkollektive.Zustandsdatenkollektiv;

            // With no condition data collection, nothing is added, but the model is still set on
            // the context.
            if (zustandsdatenkollektiv == null)
                return;

            // Videos are added before pictures, so film entries come first in Files.
            SetVideos(mediaModel, zustandsdatenkollektiv);
            SetPictures(mediaModel, zustandsdatenkollektiv);
        }

        private void SetPictures(MediaModel mediaModel, List<ZustandsdatenType> zustandsdatenkollektiv)
        {
            // ToList runs this query once, because both loops below read from it.
            IEnumerable<OptischeInspektionType> optischeInspektions = zustandsdatenkollektiv
                .Where(x => x.InspizierteAbwassertechnischeAnlage != null)
                .SelectMany(x => x.InspizierteAbwassertechnischeAnlage)
                .Where(x => x.OptischeInspektion != null)
                .Select(x => x.OptischeInspektion).ToList();


            foreach (var rZustand in optischeInspektions
                         .Where(x => x.Rohrleitung != null)
                         .Select(x => x.Rohrleitung)
                         .Where(x => x.Inspektionsdaten != null)
                         .SelectMany(x => x.Inspektionsdaten)
                         .Where(x => x.Fotodatei != null))
            {
                string sourceName = rZustand.Fotodatei;
                string targetName = GetTargetFileName(sourceName, mediaModel);

                // Section photos are added only when export data is not limited, while node photos
                // below are added unconditionally. A photo name that occurs twice yields two
                // entries, since nothing removes duplicates.
                if (m_config.ConfigInfo.LimitExportDataIntoSeparateData == LimitExportDataIntoSeparateData.None)
                {
                    // For example, photo "a.jpg" renamed to "b.jpg" is read from
                    // ProjectPath\Picture\Sec\a.jpg and written to the export file's folder under
                    // Picture\Sec\b.jpg.
                    mediaModel.Files.Add(new MediaFileModel
                    {
                        InputFile = Path.Combine(m_config.ProjectPath, "Picture", "Sec", sourceName),
                        OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture", "Sec", targetName)
                    });
                }
            }


            foreach (var kZustand in optischeInspektions
                         .Where(x => x.Knoten != null)
                         .Select(x => x.Knoten)
                         .Where(x => x.Inspektionsdaten != null)
                         .SelectMany(x => x.Inspektionsdaten)
                         .Where(x => x.Fotodatei != null))
            {
                string sourceName = kZustand.Fotodatei;
                string targetName = GetTargetFileName(sourceName, mediaModel);

                mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(m_config.ProjectPath, "Picture", "Nod", sourceName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture", "Nod", targetName)
                });
            }
        }

        private void SetVideos(MediaModel mediaModel, List<ZustandsdatenType> zustandsdatenkollektiv)
        {
            foreach (var film in zustandsdatenkollektiv.Where(x => x.Filme != null).SelectMany(x => x.Filme).Where(x => x.Filmname != null))
            {
                string sourceName = film.Filmname;
                string targetName = GetTargetFileName(sourceName, mediaModel);

                mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = Path.Combine(m_config.ProjectPath, "Video", "Sec", sourceName),
                    OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video", "Sec", targetName)
                });
            }
        }

        private string GetTargetFileName(string sourceName, MediaModel mediaModel)
        {
            // Only the first renaming with a matching source name counts. When there is no match,
            // or its target name is null or empty, the file keeps its source name.
            var mediaRenaming = mediaModel.MediaRenamings.FirstOrDefault(m => m.SourceName == sourceName);

            if (mediaRenaming == null || String.IsNullOrEmpty(mediaRenaming.TargetName))
                return sourceName;

            return mediaRenaming.TargetName;
        }
    }
}
