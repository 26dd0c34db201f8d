namespace TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers
{
    using TORLATIX.Core;
    using TORLATIX.Data;
    using TORLATIX.ValvaRia.Data;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.DataExchange.Base.Common;
    using TORLATIX.ValvaRia.DataExchange.Base.Database;
    using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents a handler responsible for updating profile information as part of the data exchange process.
    /// </summary>
    /// <remarks>
    /// This handler extends <see cref="DataExchangeHandler"/> and is intended to be used within a chain of responsibility
    /// for data exchange operations. It provides mechanisms to update profile data,
    /// ensuring that profile information is processed correctly before passing the request to the next handler in the chain.
    /// </remarks>
    internal class UpdatingProfileHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.UpdatingProfileHandler";
        private DataExchangeContext m_context;

        /// <summary>
        /// Gets the descriptive text that reflects the process of updating profiles.
        /// </summary>
        protected override string StatusText
        {
            get
            {
                return TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.UpdatingProfileHandler.CLASS_NAME.Txt("UpdatingProfileHandler_StatusText", "Updating profiles");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdatingProfileHandler"/> class with the specified successor handler.
        /// </summary>
        /// <param name="successor">The successor <see cref="DataExchangeHandler"/> to be invoked after this handler completes its processing.</param>
        public UpdatingProfileHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Handles the data exchange request by updating the section profiles of the imported database.
        /// </summary>
        /// <param name="context">The data exchange context containing the information required for the update.</param>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            UpdateProfile();
        }

        /// <summary>
        /// Sets each section's profile from the template of its inspections, or from the project
        /// default when a section has no inspection.
        /// </summary>
        public void UpdateProfile()
        {
            if (TORLATIXCommon.Application.Environment.SystemDatabase == null)
            {
                m_context.LogError("Cannot find System Database");
                return;
            }
            CreateDatabase cd = new CreateDatabase();
            ConnectionInfo conn = new ConnectionInfo();
            conn = cd.SetUserDataConnectorInfo(conn, m_context.GetConfig<DataExchangeImportConfig>().DatabaseConnection);
            using (DataConnector connector = new DataConnector(conn))
            {
                using (UserDatabase userDatabase = new UserDatabase(new DataConnector(connector, "WCUSER", true)))
                {
                    // The project default template, used for sections without any inspection.
                    Guid? defTemplateId = userDatabase.Entity.PROJECT.Select(f => f.PRJ_DefTemplate_REF).FirstOrDefault();
                    // A left join that gives one row per section and inspection, so a section with
                    // several inspections appears more than once.
                    List<(Guid sectionId, Guid? templateId)> sections = userDatabase.Entity.SECTION.GroupJoin(userDatabase.Entity.SECINSP,
                        section => section.OBJ_PK,
                        inspection => inspection.INS_Section_FK,
                        (section, joinInsp) => new { section, joinInsp }).SelectMany(h => h.joinInsp.DefaultIfEmpty(),
                        (h, insp) => new { h, insp }).Select(x => new { x.h.section, x.insp }).Select(x => new
                        {
                            sectionId = x.section.OBJ_PK,
                            templateId = x.insp != null ? x.insp.INS_Template_REF : defTemplateId
                        }).ToList().Select(x => (sectionId: x.sectionId, templateId: x.templateId)).ToList();

                    if (sections.Count == 0)
                    {
                        return;
                    }

                    // Works in batches of 1000 rows, committing and clearing between them to keep
                    // the tracked set small.
                    int batchSize = 1000;
                    for (int i = 0; i < sections.Count; i += batchSize)
                    {
                        // Only the first row of each section in a batch counts; a section whose
                        // rows span two batches is set twice, and the later batch wins.
                        Dictionary<Guid, Guid?> secIdTempIdMap = sections.Skip(i).Take(batchSize).DistinctBy(x => x.sectionId)
                            .ToDictionary(x => x.sectionId, x => x.templateId);
                        List<Guid> secIds = [.. secIdTempIdMap.Keys];

                        foreach (SECTION sec in userDatabase.Entity.SECTION.Where(x => secIds.Contains(x.OBJ_PK)))
                        {
                            Guid? templateId = secIdTempIdMap[sec.OBJ_PK];
                            // A null template leaves the section profile unchanged.
                            if (templateId != null)
                            {
                                PipeProfileHelper.SetProfile(sec, templateId.Value);
                            }
                        }

                        _ = userDatabase.Commit(true);
                        // Clearing after the commit releases tracked entities before the next
                        // batch.
                        userDatabase.Clear();
                    }
                }
            }
        }
    }
}
