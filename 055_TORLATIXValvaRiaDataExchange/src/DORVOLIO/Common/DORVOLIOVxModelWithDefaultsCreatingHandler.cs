/*
 * Builds the starting import model for a data-exchange run and fills its default template and
 * catalog ids according to the configured standard type. HandleRequestInternal reads the import
 * config from the shared context and creates an empty ValvariaModelImport. FillDefaultCatalogsInfo
 * then sets one group of six ids, and the model is stored back on the context. Later steps read
 * those ids from that model, as AddNodeToModel does for node inspections, so this handler must run
 * before nodes are added. The fill step also writes the Sec template id into the config's
 * VxTemplate.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Helpers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Standards;
using Newtonsoft.Json.Linq;
using System;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common
{
    /// <summary>
    /// A handler in a chain; the constructor hands its successor to the base class.
    /// </summary>
    public class DORVOLIOVxModelWithDefaultsCreatingHandler : DataExchangeHandler
    {
        #region Constants

        /// <summary>
        /// The scope passed to Translation.Txt for StatusText, so changing it changes which
        /// translation entry is looked up.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.ImportHandlers.LucityVxModelWithDefaultsCreatingHandler";

        #endregion

        #region Properties

        protected override string StatusText => Translation.Txt(CLASS_NAME, "LucityVxModelWithDefaultsCreatingHandler_StatusText", "Default values set");

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DORVOLIOVxModelWithDefaultsCreatingHandler"/> class.
        /// </summary>
        /// <param name="successor">The successor.</param>
        public DORVOLIOVxModelWithDefaultsCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Handles the request internal.
        /// </summary>
        /// <param name="context">The context.</param>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            DataExchangeImportConfig config = context.GetConfig<DataExchangeImportConfig>();
            // A new model is made for each request, so ids from an earlier run never carry over;
            // it is filled before it is stored on the context.
            ValvariaModelImport model = new ValvariaModelImport();

            // Predefined catalogs
            FillDefaultCatalogsInfo(model, config);

            // Stores the filled model on the context, where later steps such as node adding read
            // the default ids.
            context.SetValvariaModel(model);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the default catalogs info.
        /// </summary>
        private void FillDefaultCatalogsInfo(ValvariaModelImport model, DataExchangeImportConfig config)
        {
            // Each block sets the same six ids (Sec, Lat and Nod, each with a template and a
            // catalog) for one exact StandardType value. String == is ordinal and case-sensitive,
            // so "pacp7", "PACP7 " or null match no block, and the ids stay as the new model left
            // them. The six values are all different, so at most one block runs.
            if (config.StandardType== "PACP6") {
                model.DefaultSecTemplateId = new Guid("BAF77BEE-01AB-42BE-A121-3FF47D32AA90");
                model.DefaultSecCatalogId = new Guid("EFF8006B-5422-44AB-A8F9-362FF3B2DFCA");

                model.DefaultLatTemplateId = new Guid("2BD9F86A-2B98-4B41-A803-6CEC89FB296A");
                model.DefaultLatCatalogId = new Guid("DA7B0755-9603-4F03-AD88-F883A9825DDB");

                model.DefaultNodTemplateId = new Guid("CA1D4609-1A24-4C99-A1A0-5372AC2ACDE8");
                model.DefaultNodCatalogId = new Guid("DC04FFBB-87A0-4035-A5C0-329DF774B5EE");
            }

            if (config.StandardType == "PACP7") {
                model.DefaultSecTemplateId = new Guid("B111FEDC-EF3E-422D-B8FD-BE60381C3869");
                model.DefaultSecCatalogId = new Guid("3F418A8C-05C5-46A2-A844-AC3754757F43");

                model.DefaultLatTemplateId = new Guid("891DBA03-B82E-4A00-867A-044843317350");
                model.DefaultLatCatalogId = new Guid("B1B7367E-9DFF-4B78-89F0-0BAEE4F7458B");

                model.DefaultNodTemplateId = new Guid("5BD6104D-A405-4B39-A547-99AEDA149D30");
                model.DefaultNodCatalogId = new Guid("A703B57E-D33A-413D-9FAD-120DADCE9182");
            }

            if (config.StandardType == "PACP8") {
                model.DefaultSecTemplateId = new Guid("748C9906-73E8-4622-BBAB-27830B03AB37");
                model.DefaultSecCatalogId = new Guid("71905EFE-F7E7-45A8-85A9-1A8D48716C26");

                model.DefaultLatTemplateId = new Guid("438CDE26-1796-41F8-BCC6-B923C802FE21");
                model.DefaultLatCatalogId = new Guid("D2494BF5-4DEB-4E0E-AB0C-6A601B426F09");

                model.DefaultNodTemplateId = new Guid("477CF37F-DAFD-4955-BC19-10AF3BC850B3");
                model.DefaultNodCatalogId = new Guid("C1531779-0739-4E73-94F6-95E8F846039C");
            }

            // The "m" variants are separate strings with their own ids; "PACP6m" does not also
            // match the "PACP6" block, because == compares the whole string.
            if (config.StandardType == "PACP6m") {
                model.DefaultSecTemplateId = new Guid("1DE0D100-37B3-4A5E-97DE-7B5C9A4FBF72");
                model.DefaultSecCatalogId = new Guid("A19DCEFA-8415-48FA-8EF2-2DA423A3C027");

                model.DefaultLatTemplateId = new Guid("FC9BE12A-D1E2-48FD-A8F4-158B9145E8B9");
                model.DefaultLatCatalogId = new Guid("3BB8008F-1E22-485D-8C5F-AE57F8C66BCF");

                model.DefaultNodTemplateId = new Guid("DF64E11E-356C-4645-9A70-229AED7293E2");
                model.DefaultNodCatalogId = new Guid("CA5AD7BF-FF1D-4923-ABB7-098EE6FB9806");
            }

            if (config.StandardType == "PACP7m") {
                model.DefaultSecTemplateId = new Guid("90343C5A-D0D5-442E-A684-86F652C69CAF");
                // Guid parsing ignores hex letter case, so the lowercase first group reads the
                // same as uppercase would.
                model.DefaultSecCatalogId = new Guid("091e6689-E9A4-4BB9-962C-DC716582D0B1");

                model.DefaultLatTemplateId = new Guid("41A0EBFD-2678-4BB2-BFA7-E99272B1AD79");
                model.DefaultLatCatalogId = new Guid("3A41E936-4D60-4A75-830C-8FCF8634E346");

                model.DefaultNodTemplateId = new Guid("4B03A2E0-2E3D-4EA8-A232-7420275A2054");
                model.DefaultNodCatalogId = new Guid("C5325732-1DE4-4789-85F7-8E1E287140A9");
            }

            if (config.StandardType == "PACP8m") {
                model.DefaultSecTemplateId = new Guid("2AF9D6E7-85E4-4529-AFD4-EB177BA6E6DC");
                model.DefaultSecCatalogId = new Guid("41539C0E-51C8-4B01-8B8D-1989994D81A1");

                model.DefaultLatTemplateId = new Guid("A5D3A7A5-6294-4839-9DEC-98A9074CB8F9");
                model.DefaultLatCatalogId = new Guid("95B7133D-C88B-4E54-AC3C-0DAB181CDAED");

                model.DefaultNodTemplateId = new Guid("A5DEE23E-864C-4D42-B65E-DF5E8A9C72CC");
                model.DefaultNodCatalogId = new Guid("B2F10334-8FE5-4E39-AE13-3511A550A561");
            }

            // Runs after the blocks whatever the standard type, copying the Sec template id as
            // text into VxTemplate; when no block matched, it copies the value the new model
            // started with.
            config.VxTemplate = model.DefaultSecTemplateId.ToString();
        }

        #endregion
    }
}
