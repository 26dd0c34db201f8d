/*
 * Builds a ValvaRia import model from the DWA M150 standard model held in the shared context.
 * BuildValvariaModelImport adds one project, then runs ProcessSingleFile on each input file
 * against the same target model, then makes sure at least one job exists. Within a file, nodes are
 * built first so their keys can be looked up for sections. Sections are then built in a fixed
 * order: main sections, top-level laterals, nested laterals that follow the ChildOfLateral chain,
 * and finally any leftovers. The IsImported flag on each DATAHG records which items were already
 * built. CreateProject derives the project, including database metadata and country, from the
 * import config.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using TORLATIX.ValvaRia.Template;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.Data.DataExchange;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
	/// <summary>
	/// Defines methods to create objects from the ValvaRia database for an import.
	/// </summary>
	internal class ValvaRiaModelImportBuilder
	{
		#region Constants

		/// <summary>
		/// Used as the translation scope when the project description is looked up.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.DwaM150.Import.ValvaRiaModelImportBuilder";

		#endregion

		#region fields

		private HgSectionBuilder m_sectionBuilder;
		private KgNodeBuilder m_nodeBuilder;
		private DataExchangeContext m_context;
		private RtUsrListBuilder m_usrListBuilder;
		#endregion

		#region constructors

		/// <summary>
		/// Construct a ValvaRiaModel to wcu file data transformer.
		/// </summary>
		/// <param name="context"></param>
		public ValvaRiaModelImportBuilder(DataExchangeContext context)
		{
			m_context = context;
			// The section builder and the user list builder get the shared context; the node
			// builder receives it on each BuildNode call instead.
			m_sectionBuilder = new HgSectionBuilder(m_context);
			m_nodeBuilder = new KgNodeBuilder();
            m_usrListBuilder = new RtUsrListBuilder(m_context);
        }

        #endregion

        #region public

        /// <summary>
        /// Builds the import model from the standard model.
        /// </summary>
        /// <returns>The import model</returns>
        public ValvariaModelImport BuildValvariaModelImport()
		{
			DwaM150StandardModel standardModel = m_context.GetStandardModel<DwaM150StandardModel>();
			// Reuses a target model already stored in the context, else starts an empty one.
			ValvariaModelImport vxModel = m_context.GetValvariaModel<ValvariaModelImport>() ?? new ValvariaModelImport();
			// apply project to model

			PROJECT project = CreateProject(m_context, standardModel);
			vxModel.Projects.Add(project);

			// All files feed the same target model, so nodes and sections from earlier files are
			// visible to later ones.
			foreach (var data in standardModel.InputFiles)
			{
				ProcessSingleFile(data, standardModel, vxModel);
			}

			EnsureJobExistance(vxModel);
			AddLateralToSectionReferences(vxModel);

			return vxModel;
		}

		private void EnsureJobExistance(ValvariaModelImport model)
		{
			// Existing jobs are left untouched; a job is added only when none exists.
			if (model.Jobs != null && model.Jobs.Count > 0)
			{
				return;
			}

			if (model.Jobs == null)
			{
				model.Jobs = new List<JOB>();
			}

			// lets create an dummy job in case there is section defined yet
			JOB job = new JOB
			{
				JOB_PK = Guid.NewGuid(),
				JOB_Type = "TVI",
				JOB_DefSectionTpl_REF = model.DefaultSecTemplateId,
				JOB_DefSectionCat_REF = model.DefaultSecCatalogId,
				JOB_DefLateralCat_REF = model.DefaultLatCatalogId,
				JOB_DefLateralTpl_REF = model.DefaultLatTemplateId,
				JOB_DefNodeCat_REF = model.DefaultNodCatalogId,
				JOB_DefNodeTpl_REF = model.DefaultNodTemplateId
			};

			// The new job takes the model's default section, lateral and node template and catalog
			// ids.
			model.Jobs.Add(job);
		}

		private void AddLateralToSectionReferences(ValvariaModelImport vxModel)
		{
		}

		private void ProcessSingleFile(DATA data, DwaM150StandardModel standardModel, ValvariaModelImport vxModel)
		{
			// Nodes come first because the key lookup built below reads vxModel.Nodes.
			foreach (DATAKG kg in data.ItemsKg)
			{
				m_nodeBuilder.BuildNode(kg, vxModel, m_context);
			}

			m_nodeBuilder.ClearWorkData();

			// for fast access to node ids by keys lets build up the dictionary
			Dictionary<string, Guid> nodeRefsByGuid = new Dictionary<string, Guid>();
			// Only nodes with a key are indexed; if several share a key, the first node in the
			// list wins. The lookup also covers nodes from earlier files.
			foreach (NODE node in vxModel.Nodes.Where(t => !string.IsNullOrEmpty(t.OBJ_Key)))
			{
				if (!nodeRefsByGuid.ContainsKey(node.OBJ_Key))
				{
					nodeRefsByGuid.Add(node.OBJ_Key, node.OBJ_PK);
				}
			}
			var sections = data.ItemsHg.Where(t => !t.IsLatheral).ToList();
			// These are top-level laterals only; laterals with a parent are reached through the
			// child queue below.
			List<DATAHG> lats = data.ItemsHg.Where(t => t.IsLatheral && t.ChildOfLateral == null && !sections.Contains(t)).ToList();
			List<DATAHG> childlats = new List<DATAHG>();
			foreach (DATAHG hg in sections)
			{
				SECTION section = m_sectionBuilder.BuildSection(hg, standardModel, vxModel, nodeRefsByGuid,m_context);
                // Every section is tied to the single project added in BuildValvariaModelImport,
                // which is always at index 0.
                section.OBJ_Project_FK = vxModel.Projects[0].PRJ_PK;
				hg.IsImported = true;
				// If the builder returns a section already in the list, it is not added a second
				// time.
				if (!vxModel.Sections.Contains(section))
				{
					vxModel.Sections.Add(section);
				}
			}
			foreach (DATAHG hg in lats)
			{
				SECTION section = m_sectionBuilder.BuildSection(hg, standardModel, vxModel, nodeRefsByGuid,m_context);
                section.OBJ_Project_FK = vxModel.Projects[0].PRJ_PK;
                hg.IsImported = true;
				if (!vxModel.Sections.Contains(section))
				{
					vxModel.Sections.Add(section);
				}
				// Children are found by matching their ChildOfLateral to the OBJ_Key of the
				// section just built from their parent.
				List<DATAHG> childLated = data.ItemsHg.Where(t => t.ChildOfLateral != null && t.ChildOfLateral == section.OBJ_Key).ToList();
				childlats.AddRange(childLated);
			}

			// Works as a queue: building a child appends that child's own children. Example:
			// lateral L1 has child C1, and C1 has child C2. C1 is queued in the loop above, and C2
			// is queued when C1 is built here.
			while (childlats.Count > 0)
			{
				DATAHG hg = childlats[0];
				SECTION section = m_sectionBuilder.BuildSection(hg, standardModel, vxModel, nodeRefsByGuid, m_context);
                section.OBJ_Project_FK = vxModel.Projects[0].PRJ_PK;
                hg.IsImported = true;
				if (!vxModel.Sections.Contains(section))
				{
					vxModel.Sections.Add(section);
				}
				List<DATAHG> childLated = data.ItemsHg.Where(t => t.ChildOfLateral == section.OBJ_Key).ToList();
				childlats.AddRange(childLated);
				childlats.RemoveAt(0);
			}

			// catch the rest
			sections = data.ItemsHg.Where(t => !t.IsImported).ToList();
			foreach (DATAHG hg in sections)
			{
				SECTION section = m_sectionBuilder.BuildSection(hg, standardModel, vxModel, nodeRefsByGuid, m_context);
                section.OBJ_Project_FK = vxModel.Projects[0].PRJ_PK;
                hg.IsImported = true;
				if (!vxModel.Sections.Contains(section))
				{
					vxModel.Sections.Add(section);
				}
			}
            // first try to build version 2013 dictionaries
            m_usrListBuilder.BuildUsrList(data.ItemsRt, vxModel,RtDictionaries.Rt001UsrlistListNameDictionary2013);
			
            // next process version 2002 dictionaries - cannot collide
			m_usrListBuilder.BuildUsrList(data.ItemsRt, vxModel, RtDictionaries.Rt001UsrlistListNameDictionary);

		}

		/// <summary>
		/// Creates the valvaria project DB object.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="standardModel"></param>
		/// <returns></returns>
		[SuppressMessage("ReSharper", "SimplifyConditionalTernaryExpression")]
		protected virtual PROJECT CreateProject(DataExchangeContext context, DwaM150StandardModel standardModel)
		{
			DataExchangeImportConfig config = context.GetConfig<DataExchangeImportConfig>();
			ValvariaModelImport vxModel = context.GetValvariaModel<ValvariaModelImport>() ?? new ValvariaModelImport();
			
			// A non-empty configured ProjectId is reused; otherwise a fresh GUID is made.
			PROJECT prj = new PROJECT
			{
				PRJ_PK = (config.ProjectId != Guid.Empty)
					? config.ProjectId : Guid.NewGuid()
			};

			// The coordinate system comes from the first HG item in the first input file whose
			// first GO entry has a non-blank GO002. Failing that it comes from the first such KG
			// item, and it is null if neither exists.
			DATAHG dataHgWithGo002 = standardModel.InputFiles[0].ItemsHg.FirstOrDefault(x => x.GO.Count > 0 && !string.IsNullOrWhiteSpace(x.GO[0].GO002));
			DATAKG dataKgWithGo002 = standardModel.InputFiles[0].ItemsKg.FirstOrDefault(x => x.GO.Count > 0 && !string.IsNullOrWhiteSpace(x.GO[0].GO002));

			prj.PRJ_CoordSys = dataHgWithGo002?.GO[0].GO002 ?? dataKgWithGo002?.GO[0].GO002;

			// Without a database connection the project carries only its key and coordinate
			// system, and ImportedProjectId is not set.
			if (config.DatabaseConnection == null)
			{
				return prj;
			}

			// Keeps at most 100 characters; a 130-character key keeps its first 100.
			prj.PRJ_Key = config.DatabaseConnection.WcuserKey.Substring(0, Math.Min(100, config.DatabaseConnection.WcuserKey.Length));
			prj.PRJ_Type = config.DefaultProjectType;
			prj.PRJ_Owner = config.DefaultProjectOwner;
			prj.PRJ_Description = Translation.Txt(CLASS_NAME, "PrpImportStandard", "ValvaRia Import in {0} Standard", config.SchemaType);
            //set the actual metavalues
			prj.PRJ_MetaDatabaseType = config.DatabaseConnection.WcmetaDbType.ToString();
            prj.PRJ_MetaAuthentication = TypeConverter.GetAuthenticationType(config.DatabaseConnection.WcmetaAutentication);
			prj.PRJ_MetaDatabase = config.DatabaseConnection.WcmetaDatabase;

			if (config.DatabaseConnection.WcmetaDbType == DatabaseType.Oracle)
			{
				// For Oracle the meta user is the database name. The password is the configured
				// one or, when that is blank, the lower-cased user name, and it is stored
				// encrypted.
				prj.PRJ_MetaUser = config.DatabaseConnection.WcmetaDatabase;
				string pw = (string.IsNullOrWhiteSpace(config.OracleNewProjectPassword) ? prj.PRJ_MetaUser.ToLowerInvariant() : config.OracleNewProjectPassword);
                CryptoCoder encrypter = new CryptoCoder();
				prj.PRJ_MetaPassword = encrypter.EncryptString(pw);
                prj.PRJ_MetaDatabaseOption = config.DatabaseConnection.WcmetaOptions;
			}
			else
			{
				prj.PRJ_MetaUser = config.DatabaseConnection.WcmetaUsername;
				prj.PRJ_MetaPassword = config.DatabaseConnection.WcmetaPassword;
			}
			if (config.DatabaseConnection.WcmetaDbType == DatabaseType.FireBird ||
				config.DatabaseConnection.WcmetaDbType == DatabaseType.FireBird)
			{
				prj.PRJ_MetaServerOrPath = config.DatabaseConnection.WcmetaServer;
			}
			else
			{
				// A server string such as "host\instance" gives server "host" and service
				// "instance"; without a backslash only the server is set.
				string[] serviceItems = config.DatabaseConnection.WcmetaServer.Split('\\');
				if (serviceItems.Length > 1)
				{
					prj.PRJ_MetaService = serviceItems[1];
				}
				if (serviceItems.Length > 0)
				{
					prj.PRJ_MetaServerOrPath = serviceItems[0];
				}
			}
			prj.PRJ_MetaEncrypted = false;
			// new Guid throws a FormatException if WorkstationId is not in a GUID format.
			prj.PRJ_MetaWorkstation_ID = new Guid(config.WorkstationId);
			prj.PRJ_Path = config.ProjectPath;
			prj.PRJ_Date = DateTime.Now;
			prj.PRJ_Usage = Convert.ToInt32(config.DefaultProjectUsage);
			prj.PRJ_Status = Convert.ToInt32(config.DefaultProjectStatus);
			// The model's default section template wins. Otherwise the configured template string
			// is parsed as a GUID, and a blank string gives null.
			if (vxModel.DefaultSecTemplateId != Guid.Empty)
			{
				prj.PRJ_DefTemplate_REF = vxModel.DefaultSecTemplateId;
			}
			else
			{
				prj.PRJ_DefTemplate_REF = string.IsNullOrWhiteSpace(config.VxTemplate) ? null : (Guid?)new Guid(config.VxTemplate);
			}

			List<string> countryData = GetCountry(config, vxModel);

			// GetCountry always returns two entries: country first, then language.
			prj.PRJ_Country = countryData[0];
			prj.PRJ_Language = countryData[1];
			
			//set those values to the context so the caller may update WCU
			context.ImportedProjectId = prj.PRJ_PK;
			
			return prj;
		}

		/// <summary>
		/// Gets the country.
		/// </summary>
		/// <param name="config">The config.</param>
		/// <param name="model">The model.</param>
		/// <returns></returns>
		protected virtual List<string> GetCountry(DataExchangeImportConfig config, ValvariaModelImport model)
		{
			// Catalogs are tried in order (section, lateral, node), and the first match wins. The
			// config defaults are used only when none matches.
			List<string> countryData = GetCountryFromCatalog(model.DefaultSecTemplateId, model.DefaultSecCatalogId);
			if (countryData != null)
			{
				return countryData;
			}
			countryData = GetCountryFromCatalog(model.DefaultLatTemplateId, model.DefaultLatCatalogId);
			if (countryData != null)
			{
				return countryData;
			}
			countryData = GetCountryFromCatalog(model.DefaultNodTemplateId, model.DefaultNodCatalogId);
			if (countryData != null)
			{
				return countryData;
			}

			return new List<string> { config.DefaultProjectCountry, config.DefaultProjectLanguage }; //fallback
		}

		/// <summary>
		/// Gets the country and language from the specified catalog.
		/// </summary>
		/// <param name="templateId">The template id.</param>
		/// <param name="catalogId">The catalog id.</param>
		/// <returns></returns>
		private static List<string> GetCountryFromCatalog(Guid templateId, Guid catalogId)
		{
			// Returns null when the template is not found or none of its assigned catalogs has the
			// given id.
			WCTemplate template = TemplateCatalogProvider.GetWCTemplate(templateId);
			TemplateAssignedCatalog templateCatalog = template?.AssignedCatalogs.FirstOrDefault(x => x.Id == catalogId);
			if (templateCatalog != null)
			{
				return new List<string> { templateCatalog.Country, templateCatalog.Language };
			}
			return null;
		}
		#endregion
    }
}
