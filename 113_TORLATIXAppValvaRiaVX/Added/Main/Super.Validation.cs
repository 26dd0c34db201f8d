using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using ValvaRia.Validation.DataEntry.BRAREZA;

namespace TORLATIX.App.ValvaRia.VX
{
    public static partial class Super
    {
        /// <summary>The catalog base type whose data entry rules VX checks an observation against (ValvaRia.Validation.DataEntry.BRAREZA).</summary>
        private const string BRAREZA_CATALOG = "BRAREZA";

        /// <summary>
        /// Whether a section observation about to be saved (entered in the observation window or
        /// by a macro) may be saved: an inspection of a BRAREZA catalog is checked against its data
        /// entry rules, whose findings are shown; other catalogs have no such rules.
        /// </summary>
        public static bool Validate_NEW_SECOBS(SECINSP inspection, SECOBS observation)
        {
            return ValidateSectionObservation(inspection, observation);
        }

        public static bool Validate_EDIT_SECOBS(SECINSP inspection, SECOBS observation)
        {
            return ValidateSectionObservation(inspection, observation);
        }

        /// <summary>The same for a manhole observation, with the node template's name and unit the rules read.</summary>
        public static bool Validate_NEW_NODOBS(CatalogHelper catalog, NODINSP inspection, NODOBS observation)
        {
            return ValidateNodeObservation(catalog, inspection, observation);
        }

        public static bool Validate_EDIT_NODOBS(CatalogHelper catalog, NODINSP inspection, NODOBS observation)
        {
            return ValidateNodeObservation(catalog, inspection, observation);
        }

        private static bool ValidateSectionObservation(SECINSP inspection, SECOBS observation)
        {
            var catalog = CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty);
            if (catalog?.Catalog?.BaseType != BRAREZA_CATALOG)
                return true;
            var others = inspection.SECOBS.Where(o => o != observation && o.OBS_Deleted == null).Cast<IObservation>().ToList();
            return ShowValidationResult(new BrarezaSecobsValidation().Validate(inspection.SECTION, inspection, others, observation));
        }

        private static bool ValidateNodeObservation(CatalogHelper catalog, NODINSP inspection, NODOBS observation)
        {
            if (catalog?.Catalog?.BaseType != BRAREZA_CATALOG)
                return true;
            var template = WCProject.CurrentProject.CurrentTemplateNode;
            var all = inspection.NODOBS.Where(o => o.OBS_Deleted == null).Cast<IObservation>().ToList();
            var validation = new BrarezaNodobsValidation(template.Name.ToUpperInvariant(), template.Unit());
            return ShowValidationResult(validation.Validate(inspection.NODE, inspection, all, observation));
        }

        private static bool ShowValidationResult(ValidationResult result)
        {
            if (result.IsValid)
                return true;
            VXMessageBox.Show(string.Join(Environment.NewLine + Environment.NewLine, result.Messages), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
