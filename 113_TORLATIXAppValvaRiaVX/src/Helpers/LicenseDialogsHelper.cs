/*
 * Stores and restores the licence activation dialog's fields in the "ActivateLicenseDialogConfig"
 * configuration section, and builds an alias string from those fields.
 */
using TORLATIX.Core;
using TORLATIX.Net;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WinFormsControls;
using System;

namespace TORLATIX.App.ValvaRia.VX.Helpers;

public static class LicenseDialogsHelper
{
    public static void SaveCurrentSettings(
        string pcSerialNumber,
        string freeText,
        string userName,
        string vehicleRegistration,
        string generatedAlias)
    {
        TORLATIXCommon.Application.Configuration.Set("ActivateLicenseDialogConfig", "PCSerialNumber",
            ConfigControl.HighValue, pcSerialNumber);

        TORLATIXCommon.Application.Configuration.Set("ActivateLicenseDialogConfig", "FreeText",
            ConfigControl.HighValue, freeText);

        TORLATIXCommon.Application.Configuration.Set("ActivateLicenseDialogConfig", "UserName",
            ConfigControl.HighValue, userName);

        TORLATIXCommon.Application.Configuration.Set("ActivateLicenseDialogConfig", "VehicleRegistration",
            ConfigControl.HighValue, vehicleRegistration);

        TORLATIXCommon.Application.Configuration.Set("ActivateLicenseDialogConfig", "LastAlias",
            ConfigControl.HighValue,
            generatedAlias);

        // The alias is also kept in Net.Net.ValvaRiaLastAlias, alongside the configuration entry.
        Net.Net.ValvaRiaLastAlias = generatedAlias;
    }

    public static string GenerateAlias(
        string pcSerialNumber,
        string freeText,
        string userName,
        string vehicleRegistration)
    {
        // The parts are joined in the order serial, user, vehicle, free text, each one trimmed and
        // prefixed with '-'. Leading and trailing dashes are then stripped, so "", " jo ", "AB1",
        // "" gives "-jo-AB1", which becomes "jo-AB1".
        var result = (pcSerialNumber.Length > 0 ? pcSerialNumber.Trim() : string.Empty) +
                     (userName.Length > 0 ? "-" + userName.Trim() : string.Empty);
        result += vehicleRegistration.Length > 0 ? "-" + vehicleRegistration.Trim() : string.Empty;
        result += freeText.Length > 0 ? "-" + freeText.Trim() : string.Empty;
        return result.Trim(new[] { '-' });
    }

    public static void FillCurrentSettings(
        TextBoxValidate tbPCSerialNumber,
        TextBoxValidate tbFreeText,
        TextBoxValidate tbUserName,
        TextBoxValidate tbVehicleRegistration)
    {
        tbPCSerialNumber.Text = TORLATIXCommon.Application.Configuration
            .GetFirstString("ActivateLicenseDialogConfig", "PCSerialNumber", "");
        tbFreeText.Text = TORLATIXCommon.Application.Configuration
            .GetFirstString("ActivateLicenseDialogConfig", "FreeText", "");
        tbUserName.Text = TORLATIXCommon.Application.Configuration
            .GetFirstString("ActivateLicenseDialogConfig", "UserName", "");
        // When no user name is stored, the Windows user name is used instead.
        if (tbUserName.Text.Length == 0)
            tbUserName.Text = System.Environment.UserName;
        tbVehicleRegistration.Text = TORLATIXCommon.Application.Configuration
            .GetFirstString("ActivateLicenseDialogConfig", "VehicleRegistration", "");
    }
}
