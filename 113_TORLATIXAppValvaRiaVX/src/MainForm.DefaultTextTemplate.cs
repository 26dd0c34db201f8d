/*
 * Makes sure the operator whose OPE_Id equals the configured Department has an import type in the
 * project's user database, and creates a text import/export type for it when none is found.
 * SetupDefaultTextTemplate first joins the user database's IMPORTTYPE rows to the system
 * database's OPERATOR rows through TYP_Usr_FK and OPE_Usr_PK. It then opens the user database's
 * SQL connection and, only when that lookup returned nothing, builds a DTO from ObjectCreator,
 * fills its fields and registers it with AddImportTyp. The connection is closed in a finally block
 * whatever happens.
 */
#define V2_1

#define INTERN_VAR_FORM

using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.Monitoring.Logic;
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;

using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.DIALOGS;
using TORLATIX.Tech.CS;
using TORLATIX.Core.NetTapi.TAPI;
using System.Data.Entity;
using System.IO.Compression;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DatabaseUpdater;
using System.Data.Common;
using TORLATIX.ValvaRia.Data.EF.ExtensionMethods;
using TORLATIX.Data;
using TORLATIX.Data.Entities.ValvaRia.WCUSER;
using System.Windows;
using TORLATIX.ValvaRia.WebIntegration;
using ValvaRia.Core.Models;
using ValvaRia.Core.Models.WCSYS_TYPE;
using ValvaRia.Core.Models.WCUSER_PARTICIPANT;
using ValvaRia.WCSYS_TYPE;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.WebIntegration.DTOs;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Models;
using TORLATIX.App.ValvaRia.VX.Helpers;
using ValvaRiaVX.DTOs;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using Infragistics.Win.UltraWinTree;
using TORLATIX.ValvaRia.DatabaseUpdater.DataMigrations;
using System.ComponentModel.DataAnnotations;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.ValvaRiaServer.IntegrationHttpApi.Models;
using TORLATIX.ValvaRia.Reporting.Base.Specials.HPF;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Monitoring.ViewModels;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.ValvaRia.ValvaRiaServer.IntegrationHttpApi;
using TORLATIX.ValvaRia.ValvaRiaServer.UpdateChecking;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.DyeWater;
using Elbenix.TorlaTixNet;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.App.ValvaRia.VX.UI;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.X509Certificates;
using Client.Ssl;
using System.Net.Sockets;
using System.Security.Cryptography;
using TORLATIX.ValvaRia.DataExchange.Base;
using Newtonsoft.Json;
using RestSharp;
using System.Xml.Serialization;
using TORLATIX.Data.EF;
using TORLATIX.ValvaRia.Inclination.UI;
using DocumentFormat.OpenXml.Spreadsheet;
using TORLATIX.ValvaRia.DataExchange.Export;
using TORLATIX.ValvaRia.ClosedCaptions;
using TORLATIX.ValvaRia.Media;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using TORLATIX.ValvaRia.Template;
using ValvaRiaVX.ViewModels.Area;
using ValvaRiaVX.Managers;
using System.Speech.Synthesis;

namespace TORLATIX.App.ValvaRia.VX
{
public partial class MainForm : Form, IMainForm
{
private void SetupDefaultTextTemplate(WCUSER_PARTICIPANT.ParticipantDTO contractor, WCUSER_PARTICIPANT.ParticipantDTO contractorReceiver)
    {
        string userId = TORLATIXCommon.Application.Environment.Config.Department;
        SystemDatabase sysDb = this.wcSystem.SystemDatabase;
        // Any import type owned by the matching operator counts as existing, whatever its name or
        // code, so no template is created in that case; the lookup runs before the connection
        // below is opened.
        var t = (from _type in this.wcProject.UserDatabase.Entity.IMPORTTYPE
                 join _operator in sysDb.Entity.OPERATOR on _type.TYP_Usr_FK equals _operator.OPE_Usr_PK
                 where (_operator.OPE_Id == userId)
                 select _type
                 ).FirstOrDefault<IMPORTTYPE>();
        SQLDB db = this.wcProject.UserDatabase.SQLDatabase;
        try
        {
            // The creation and AddImportTyp both run while this connection is open; if Open
            // throws, nothing is created and the finally block still runs.
            db.Connection.Open();
            if (t == null)
            {
                DateTime currDate = DateTime.Now;
                // DuplicateImportType is given Guid.Empty as its argument, and the fields the text
                // type needs are then set explicitly on the returned DTO.
                WCUSER_IMPORTTYPES.ImporttypeDTO type = this.wcProject.ObjectCreator.DuplicateImportType(Guid.Empty);
                // A null deletion date keeps the new type live, and Custom plus Editable leave it
                // changeable by the user afterwards.
                type.TYP_Deleted_On = null;
                type.TYP_Custom = true;
                type.TYP_Editable = true;
                type.TYP_Overwrite_Existing = true;

                type.TYP_Name = "ValvaRia VX Text";
                type.TYP_FilenameExportFilter = "";
                type.TYP_FilenameExportFilterIndex = 0;
                type.TYP_FilenameImportFilter = "";
                type.TYP_FilenameImportFilterIndex = 0;
                type.TYP_Keep_Template = true;
                type.TYP_Old_Phoenix = false;
                type.TYP_Old_Kanal5 = false;
                type.TYP_Old_Primus = false;
                type.TYP_Old_ExSyst = false;
                type.TYP_Old_Callisto = false;
                type.TYP_OnlyMainFiles = false;
                type.TYP_Old_Siver = false;
                type.TYP_Old_Hystar = false;
                type.TYP_Old_Hystar = false;
                type.TYP_Old_Hystar = false;
                type.TYP_Old_Siver = false;
                type.TYP_Old_Callisto = false;
                type.TYP_Old_ExSyst = false;
                type.TYP_Old_Primus = false;
                type.TYP_Old_Kanal5 = false;
                type.TYP_Code = "_TXT";
                type.TYP_ConstantParam = "N";
                type.TYP_ContractorReq = false;
                type.TYP_DevType = "_";
                type.TYP_Importexport = "B";
                type.TYP_Install_Report_Valid = "N";
                type.TYP_Standard_For_ProjectInfo = false;
                type.TYP_Type = "A";
                type.TYP_Primary_Alphanumeric = "+";
                // Both timestamps come from the single DateTime.Now captured earlier, so a new
                // type always starts with equal created and updated values.
                type.TYP_Created_On = currDate;
                type.TYP_Updated_On = currDate;
                // Two sub-types are attached, both with "TXT" as second argument and differing
                // only in the third, a newline in the first entry and an empty string in the
                // second.
                type.TYP_Sub_types = new WCUSER_IMPORTTYPES.Sub_TypesData[] {
                    new WCUSER_IMPORTTYPES.Sub_TypesData("TYP_00EF31E61D97446288B626FF3643F6C1", "TXT", "\n", ""),
                    new WCUSER_IMPORTTYPES.Sub_TypesData("TYP_FC06DAAE9EA04B7E89A4CD59ECBFFDC9", "TXT", "", ""),
                };
                type.TYP_Filename_Format = @"<Filaname=/W[*.txt]>";
                type.TYP_Report_Template = null;
                type.TYP_Template_FilePath = null;
                type.UnderConstruction = false;
                // Records the running application's version on the type.
                type.TYP_DBU_VERSION = TORLATIXCommon.Application.Version;

                // Reached only in the null branch, so calling this method again after a type
                // exists for the operator adds nothing.
                this.wcProject.ObjectCreator.AddImportTyp(type);
            }
        }
        finally
        {
            // The state check skips Close when Open failed or the connection is already closed,
            // and the close happens whether or not creation threw.
            if (db.Connection.State == ConnectionState.Open)
            {
                db.Connection.Close();
            }
        }
    }
}
}
