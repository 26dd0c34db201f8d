using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.MediaRenaming;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common
{
    /// <summary>
    /// The new names of an export's observation media by a renaming preset (MediaNameGenerator):
    /// each media file of the exported model, or of the project database when no model is given,
    /// gets the name the preset's pattern makes for its media type.
    /// </summary>
    public class MediaExDistribution : BaseMediaExDistribution
    {
        /// <summary>The renaming preset; a custom preset of that name first, then a built-in pattern.</summary>
        public string RenamingPatternName { get; set; }

        public ValvariaModelExport ValvaRiaModel { get; set; }

        /// <summary>
        /// Stored media file name to new name; a file whose pattern gives no name, or every file when no
        /// preset is chosen, maps to an empty string (it keeps its name).
        /// </summary>
        public Dictionary<string, string> Distribute(ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties)
        {
            var names = new Dictionary<string, string>();
            Pattern pattern = RenamingConfig.GetRenamingPattern(RenamingPatternName);
            var provider = pattern == null ? null : new MediaNameProvider(pattern);
            var createDatabase = new CreateDatabase();
            using (var userDatabase = new ExportDatabaseProvider().CreateUserDatabase(dbConnectionProperties))
            using (var metaDatabase = new MetaDatabase(new DataConnector(new DataConnector(createDatabase.SetMetaDataConnectorInfo(new ConnectionInfo(), dbConnectionProperties)), metaResourceName: "WCMETA"), false))
            {
                IEnumerable<IObservationMedia> medias = ValvaRiaModel != null
                    ? ValvaRiaModel.SectionObservationMedias.Cast<IObservationMedia>().Concat(ValvaRiaModel.NodeObservationMedias)
                    : userDatabase.Entity.SECOBSMM.ToList().Cast<IObservationMedia>().Concat(userDatabase.Entity.NODOBSMM.ToList());

                foreach (IObservationMedia media in medias)
                {
                    if (string.IsNullOrEmpty(media.OMM_FileName) || names.ContainsKey(media.OMM_FileName))
                    {
                        continue;
                    }

                    IObjectInspection inspection = media.ParentObservation?.ParentInspection;
                    IMainSewerObject parent = inspection?.ParentMainObject;
                    MediaType mediaType = RenamingDataCreator.MapToMediaType(media.OMM_Type ?? string.Empty, parent?.OBJ_Type, !(parent is TORLATIX.ValvaRia.Data.EF.NODE));
                    if (provider == null || mediaType == MediaType.NotSupported)
                    {
                        names.Add(media.OMM_FileName, string.Empty);
                        continue;
                    }

                    var creator = new RenamingDataCreator(provider.GetPatternRequiredFieldsForType(mediaType),
                        inspection?.INS_Template_REF ?? System.Guid.Empty, userDatabase.Entity, metaDatabase.Entity);
                    MediaData data = creator.Create((EntityObject)media);
                    data.Extension = Path.GetExtension(media.OMM_FileName);
                    names.Add(media.OMM_FileName, provider.GetName(mediaType, data) ?? string.Empty);
                }
            }

            return names;
        }
    }
}
