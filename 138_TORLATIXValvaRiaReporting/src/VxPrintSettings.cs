/*
 * Adapts the shared PrintSettings base to the current ValvaRia project by resolving section and
 * node template ids, project values and the license feature check, then passing them to the base
 * Setup. Its overrides show translated errors in a message box and log them, derive the current
 * object from the active form, and widen demo mode to include a demo license.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Reporting.Base.Models;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class VxPrintSettings : PrintSettings
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.VxPrintSettings";

        /// <summary>
        /// Chains to the project-only constructor first, so the object list and caller name are
        /// assigned after that initialization.
        /// </summary>
        public VxPrintSettings(List<MainObjectID> objectList, string callFrom, TORLATIX.ValvaRia.WCProject wcProject)
            : this(wcProject)
        {
            MainObjectIDs = objectList;
            this.CalledFromForm = callFrom;
        }

        public override void HandleErrorBox(string key, string msg, Exception ex = null)
        {
            // The message is translated with CLASS_NAME as scope; ex defaults to null and is
            // passed to the logger either way.
            VXMessageBox.Show(Translation.Txt(CLASS_NAME, key, msg), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Logger.Get(VXComponent.reporting, this).Exception(ex, "");
        }

        public static PrintSettings Setup(PrintSettings currentPrintSettings, bool isSection, Guid templatePk, TORLATIX.ValvaRia.WCProject wcProject)
        {
            // The bool argument selects between the data template (false) and the init template
            // (true); nodes only get the data template.
            Guid sectionDataTemplatePk = wcProject.GetTemplateId(typeof(SECTION), false);
            Guid sectionInitTemplatePk = wcProject.GetTemplateId(typeof(SECTION), true);
            Guid nodeDataTemplatePk = wcProject.GetTemplateId(typeof(NODE), false);

            var prjPath = wcProject.UserDatabase.ExecuteFunc(ctx => ctx.PROJECT.First().PRJ_Path);

            return PrintSettings.Setup(currentPrintSettings, isSection, templatePk, wcProject.ThisProject.PRJ_PK, wcProject.UserDatabase, wcProject.SystemDatabase, wcProject.MetaDatabase, wcProject.ProjectPath, wcProject.IsStrang, wcProject.HasGroup, wcProject.ProjectUnit(), wcProject.Directory
                , sectionDataTemplatePk, sectionInitTemplatePk, nodeDataTemplatePk, ValvaRiaCommon.Application.Environment.CurrentLicense.HasLicenseForFeature);
        }

        public override List<MainObjectID> GetCurrentObject()
        {
            var activeObject = WCProject.CurrentProject.GetActiveForm().CurrentMainObject as TORLATIX.ValvaRia.Data.Interfaces.IMainSewerObject;
            // An active object that does not implement the main-sewer interface yields an empty
            // list; a null sort order becomes 0.
            if (activeObject != null)
                return new List<MainObjectID> { new MainObjectID(activeObject.OBJ_PK, activeObject.ObjectType, activeObject.OBJ_SortOrder ?? 0) };
            else
                return new List<MainObjectID>();
        }

        public override bool IsDemoMode()
        {
            // True when either the base check or the current license reports demo.
            return base.IsDemoMode() || ValvaRiaCommon.Application.Environment.CurrentLicense.IsDemo;
        }

    }
}
