/*
 * Runs as one link in a handler chain and, after the IsyBau model has been built, lists the videos
 * and photos it references as copy jobs in the context's media model. Video and photo entries are
 * read from the condition data and mapped from project folders to matching folders beside the
 * export file. Target names go through the media model's renaming table. The config is stored in a
 * field by HandleRequestInternal and read by the helpers, so they must run after it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ExportHandlers
{
    public class IsyBau2006MediaModelCreatingHandler : DataExchangeHandler
    {
        private DataExchangeExportConfig m_config;

        public IsyBau2006MediaModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();

            // Any value other than the enum's default makes this handler return without creating
            // or storing a media model.
            if (m_config.ExportingMediaFilesType != default(ExportingMediaFilesType))
            {
                return;
            }

            var standardModel = context.GetStandardModel<Identifikation>();
            // An existing media model is extended rather than replaced, so entries added earlier
            // in the export are kept.
            var mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            CreateMediaFileModels(standardModel, mediaModel);
            // The media model is stored back even when no condition data exists, so the context
            // always holds one after this point.
            context.SetMediaModel(mediaModel);
        }

        private void CreateMediaFileModels(Identifikation standardModel, MediaModel mediaModel)
        {
            var acquisitionDatas = standardModel.Datenkollektive.Zustandsdatenkollektiv;

            if (acquisitionDatas == null)
                return;

            // Videos are added before photos, which fixes the order of the entries in Files.
            SetVideos(mediaModel, acquisitionDatas);
            SetPictures(mediaModel, acquisitionDatas);
        }

        private void SetPictures(MediaModel mediaModel, List<ZustandsdatenType> zustandsdatenkollektiv)
        {
            // Each level is null-checked before SelectMany, because the generated XML types leave
            // absent collections null.
            var opticalInspections = zustandsdatenkollektiv
                                     .Where(x => x.InspizierteAbwassertechnischeAnlage != null)
                                     .SelectMany(x => x.InspizierteAbwassertechnischeAnlage)
                                     .Where(x => x.OptischeInspektion != null)
                                     .Select(x => x.OptischeInspektion).ToList();

            // Section photos come from Rohrleitung inspection data, and only entries with a
            // Fotodatei are used.
            var sections = opticalInspections.Where(x => x.Rohrleitung != null)
                                             .Select(x => x.Rohrleitung)
                                             .Where(x => x.Inspektionsdaten != null)
                                             .SelectMany(x => x.Inspektionsdaten)
                                             .Where(x => x.Fotodatei != null);

            foreach (var section in sections)
            {
                var sourceName = section.Fotodatei;

                string targetName = GetTargetFileName(sourceName, mediaModel);

                // Only the target name is renamed; the source is still read under its original
                // name from ProjectPath\Picture\Sec.
                mediaModel.Files.Add(new MediaFileModel
                                     {
                                         InputFile = Path.Combine(m_config.ProjectPath, "Picture", "Sec", sourceName),
                                         OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Picture", "Sec", targetName)
                                     });
            }

            // Node photos follow the same path as section photos, using Knoten data and the Nod
            // subfolder.
            var nodes = opticalInspections.Where(x => x.Knoten != null)
                                          .Select(x => x.Knoten)
                                          .Where(x => x.Inspektionsdaten != null)
                                          .SelectMany(x => x.Inspektionsdaten)
                                          .Where(x => x.Fotodatei != null);

            foreach (var node in nodes)
            {
                var sourceName = node.Fotodatei;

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
            // Null film lists and films without a Filmname are skipped so that Path.Combine
            // never receives null.
            var videos = zustandsdatenkollektiv.Where(x => x.Filme != null)
                                               .SelectMany(x => x.Filme)
                                               .Where(x => x.Filmname != null);

            foreach (var video in videos)
            {
                var sourceName = video.Filmname;

                string targetName = GetTargetFileName(sourceName, mediaModel);

                // All films use the Video\Sec subfolder on both source and target side.
                mediaModel.Files.Add(new MediaFileModel
                                     {
                                         InputFile = Path.Combine(m_config.ProjectPath, "Video", "Sec", sourceName),
                                         OutputFile = Path.Combine(Path.GetDirectoryName(m_config.ExportFileName), "Video", "Sec", targetName)
                                     });
            }
        }

        /// <summary>
        /// Takes the first renaming whose SourceName matches exactly. With a renaming "a.jpg" to
        /// "b.jpg" the result is "b.jpg"; a missing match or an empty TargetName keeps "a.jpg".
        /// </summary>
        private string GetTargetFileName(string sourceName, MediaModel mediaModel)
        {
            var renaming = mediaModel.MediaRenamings.FirstOrDefault(m => m.SourceName == sourceName);
            return renaming == null || string.IsNullOrEmpty(renaming.TargetName) ? sourceName : renaming.TargetName;
        }
    }
}
