/*
 * Answers licence questions for imports and exports by asking the global current licence for each
 * named import, module, feature or export key. CheckImportLicence and CheckImportLicense gate
 * single import types. CheckExportLicence builds a new "Templates" table from a source template
 * table: it normalises each row's name, drops rows whose feature or module is not licensed, and
 * hands the rest to ValidationLicence, which copies a row through AddToTemplateTable when no
 * export check is needed or the export is allowed. Private helpers map PACP, LACP and MACP
 * standard strings to licence keys. No state is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.config;
using Imports = TORLATIX.Net.Enums.Imports;
using Modules = TORLATIX.Net.Enums.Modules;

namespace TORLATIX.ValvaRia.DataExchange.config
{
    /// <summary>
    /// Answers license questions for data exchange: which import standards and inspection-protocol
    /// versions are allowed, and which export templates to offer. Every answer is read from
    /// ValvaRiaCommon.Application.Environment.CurrentLicense at call time, so nothing here is
    /// cached.
    /// </summary>
    public class NetChecker
    {
        /// <summary>
        /// Only the five listed names are checked with CheckImport, and "GEMINI 252/2020" is
        /// checked as a module; any other string, null included, falls to default and yields true.
        /// For example "Hansen" whose import is not allowed returns false, while "Unknown" returns
        /// true with no licence call.
        /// </summary>
        public bool CheckImportLicence(string type)
        {
            bool allowList;
            switch (type)
            {
                case "INFONET":
                case "CitiWorks":
                case "Pipelogix":
                case "Citi":
                case "Hansen":
                    allowList = true;
                    break;
                case "GEMINI 252/2020":
                    // GEMINI returns here, so it never reaches the CheckImport test below.
                    return ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.GEMINI).Value == LicResult.Allowed;
                default:
                    allowList = false;
                    break;
            }

            // With allowList false the && short-circuits, so names outside the list are never sent
            // to CheckImport.
            if (allowList && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(type).Value != LicResult.Allowed)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The arguments go to CheckStandard as country, base catalogue, catalogue, which is not
        /// the order of this method's own parameters.
        /// </summary>
        private static bool CheckCatalog(string catalog, string country, string baseCataloge)
        {
            return ValvaRiaCommon.Application.Environment.CurrentLicense.CheckStandard(country, baseCataloge, catalog).Value == LicResult.Allowed;
        }

        /// <summary>
        /// The licence code picks which Imports members must all be Allowed: "1" PACP, "2" LACP,
        /// "3" PACP and LACP, "4" MACP, "5" PACP and MACP, "6" LACP and MACP, "7" all three. A
        /// failed check breaks out of the inner switch and the outer one, ending at the final
        /// false, as does any unlisted code or standard.
        /// </summary>
        private static bool CheckPacpStandard(string licence, string standard)
        {
            switch (licence)
            {
                case "1":
                    {
                        switch (standard)
                        {
                            case "PACP 6.0":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.PACP_6).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "PACP 4.4":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.PACP_44).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "PACP 4.2":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.PACP_42).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "PACP 2.2":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.PACP_22).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                        }

                        break;
                    }
                case "2":
                    {
                        switch (standard)
                        {
                            case "PACP 6.0":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.LACP_6).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "PACP 4.4":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.LACP_44).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "PACP 4.2":
                                // These versions return false here without any licence call.
                                return false;
                            case "PACP 2.2":
                                return false;
                        }

                        break;
                    }
                case "3":
                    {
                        switch (standard)
                        {
                            case "PACP 6.0":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.PACP_6).Value == LicResult.Allowed
                                    && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.LACP_6).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "PACP 4.4":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.PACP_44).Value == LicResult.Allowed
                                    && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.LACP_44).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "PACP 4.2":
                                return false;
                            case "PACP 2.2":
                                return false;
                        }

                        break;
                    }
                case "4":
                    {
                        switch (standard)
                        {
                            // This code matches "MACP …" names, so a "PACP …" standard falls
                            // through to false.
                            case "MACP 6.0":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.MACP_6).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "MACP 4.4":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.MACP_44).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "MACP 4.2":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.MACP_42).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "MACP 2.2":
                                return false;
                        }

                        break;
                    }

                case "5":
                    {
                        // Dropping the first letter lets "PACP 6.0" and "MACP 6.0" both match "ACP
                        // 6.0". An empty standard makes Substring(1) throw, and a null one throws
                        // as well.
                        standard = standard.Substring(1);
                        switch (standard)
                        {
                            case "ACP 6.0":
                                // Both imports must be Allowed; one allowed and one not gives
                                // false.
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.PACP_6).Value == LicResult.Allowed
                                    && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.MACP_6).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "ACP 4.4":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.PACP_44).Value == LicResult.Allowed
                                    && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.MACP_44).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "ACP 4.2":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.PACP_42).Value == LicResult.Allowed
                                    && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.MACP_42).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "ACP 2.2":
                                return false;
                        }

                        break;
                    }

                case "6":
                    {
                        // Same letter-stripping as code "5", so any of the PACP, LACP or MACP
                        // spellings matches.
                        standard = standard.Substring(1);
                        switch (standard)
                        {
                            case "ACP 6.0":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.LACP_6).Value == LicResult.Allowed
                                    && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.MACP_6).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "ACP 4.4":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.LACP_44).Value == LicResult.Allowed
                                    && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.MACP_44).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "ACP 4.2":
                                return false;
                            case "ACP 2.2":
                                return false;
                        }

                        break;
                    }

                case "7":
                    {
                        // Same letter-stripping; here the 6.0 and 4.4 versions need all three
                        // imports, and 4.2 and 2.2 are refused outright.
                        standard = standard.Substring(1);
                        switch (standard)
                        {
                            case "ACP 6.0":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.PACP_6).Value == LicResult.Allowed
                                    && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.LACP_6).Value == LicResult.Allowed
                                    && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.MACP_6).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "ACP 4.4":
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.PACP_44).Value == LicResult.Allowed
                                    && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.LACP_44).Value == LicResult.Allowed
                                    && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(Imports.MACP_44).Value == LicResult.Allowed)
                                {
                                    return true;
                                }

                                break;
                            case "ACP 4.2":
                                return false;
                            case "ACP 2.2":
                                return false;
                        }

                        break;
                    }
            }

            return false;
        }

        /// <summary>
        /// A null templateTable returns an empty "Templates" table with no columns. Otherwise every
        /// source row is read by index, its trimmed Name is normalised into a licence type, and
        /// rows that pass the filters below are copied into dt. The source table is never changed.
        /// </summary>
        public System.Data.DataTable CheckExportLicence(System.Data.DataTable templateTable, bool licenseCheckRequired)
        {
            System.Data.DataTable dt = new System.Data.DataTable("Templates");
            if (templateTable != null)
            {
                // These names must also exist as columns in templateTable, because
                // AddToTemplateTable reads each of them from the source row.
                foreach (var name in new[] { "NameType", "Name", "Type", "Identifier", "Schema", "idTransImport", "userTransImport", "metaTransImport" })
                {
                    dt.Columns.Add(name, typeof(string));
                }

                for (int i = 0; i < templateTable.Rows.Count; i++)
                {
                    string type = templateTable.Rows[i]["Name"].ToString().Trim();
                    // A name such as "DWA M-150 2016" is checked as "DWA M-150"; the copied row
                    // still keeps its full original Name, since AddToTemplateTable reads from
                    // templateTable.
                    if (type.Contains("DWA M-150"))
                    {
                        type = "DWA M-150";
                    }

                    // Without the DDMS feature the row is dropped; with it the type becomes
                    // "HD4304", which the licence-check switch below sends to CheckExport.
                    if (type.StartsWith("DDMS", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeaturesAll(Modules.DDMS).Value != LicResult.Allowed)
                        {
                            continue;
                        }
                        else
                        {
                            type = "HD4304";
                        }
                    }

                    // The 8.0 combined template needs the PACP / LACP / MACP 8.0 feature.
                    if (type.StartsWith("PACP / LACP / MACP 8.0", System.StringComparison.InvariantCultureIgnoreCase) &&
                        ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeaturesAll(Modules.PACP_LACP_MACP_V8).Value != LicResult.Allowed)
                    {
                        continue;
                    }

                    // GEMINI templates need the GEMINI module, the same rule CheckImportLicence
                    // applies to imports.
                    if (type.StartsWith("GEMINI 252/2020", System.StringComparison.InvariantCultureIgnoreCase) && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.GEMINI).Value != LicResult.Allowed)
                    {
                        continue;
                    }

                    // These names are skipped whatever the licence says.
                    if (type.StartsWith("Miraculix") || type.EqualsCaseLess("BEFDSS v2.0 DP") || type.EqualsCaseLess("BEFDSS v2.0 IDP"))
                    {
                        continue;
                    }

                    // An export check happens only when the caller asks for one and the type is in
                    // this list. For example, with licenseCheckRequired true, "TV_31" goes to
                    // CheckExport("TV_31"), while "PACP 6.0" is copied without a check; with it
                    // false, every row that survived the filters is copied.
                    bool licenseCheckVersion = licenseCheckRequired;
                    if (licenseCheckRequired)
                    {
                        switch (type)
                        {
                            case "INFONET":
                            case "CitiWorks":
                            case "Pipelogix":
                            case "Citi":
                            case "HD4304":
                            case "Hansen":
                            case "TV_31":
                                licenseCheckVersion = true;
                                break;
                            default:
                                licenseCheckVersion = false;
                                break;
                        }
                    }

                    ValidationLicence(templateTable, type, dt, i, licenseCheckVersion);
                }

                // When nothing survives, a single placeholder row is added with Schema "-1" and
                // the message in NameType, so a non-null input always gives at least one row.
                if (dt.Rows.Count == 0)
                {
                    System.Data.DataRow newRow = dt.NewRow();
                    newRow["NameType"] = $"No valid Licence found!";
                    newRow["Name"] = "";
                    newRow["Type"] = "";
                    newRow["Schema"] = "-1";
                    newRow["Identifier"] = "";
                    newRow["idTransImport"] = "";
                    newRow["userTransImport"] = "";
                    newRow["metaTransImport"] = "";
                    dt.Rows.Add(newRow);
                }
            }

            return dt;
        }

        /// <summary>
        /// The last three characters are the version and the string's length picks the prefixes:
        /// length 8, such as "PACP 6.0", checks PACP only; length 15, such as "PACP / MACP 6.0",
        /// checks PACP and MACP; any other length checks all three. Strings shorter than three
        /// characters make Substring throw.
        /// </summary>
        private static bool CheckAcpLicence(string type)
        {
            string version = type.Substring(type.Length - 3);
            List<string> types;

            if (type.Length == 8)
            {
                types = new List<string> { "PACP" };
            }
            else if (type.Length == 15)
            {
                types = new List<string> { "PACP", "MACP" };
            }
            else
            {
                types = new List<string> { "PACP", "LACP", "MACP" };
            }


            // "6.0" becomes "60", so the keys look like "PACP-60". Any one allowed key is enough
            // for true; not all need to be allowed.
            return types.Select(cp => $"{cp}-{version.Replace(".", "")}").Any(test => ValvaRiaCommon.Application.Environment.CurrentLicense.CheckExport(test).Value == LicResult.Allowed);
        }

        /// <summary>
        /// The type passed in is the normalised one, such as "HD4304" or "DWA M-150", so the export
        /// key can differ from the row's Name.
        /// </summary>
        private static void ValidationLicence(System.Data.DataTable templateTable, string type, System.Data.DataTable dataTable, int i, bool licenseCheckRequired)
        {
            if (!licenseCheckRequired || ValvaRiaCommon.Application.Environment.CurrentLicense.CheckExport(type).Value == LicResult.Allowed)
            {
                AddToTemplateTable(templateTable, dataTable, i);
            }
        }

        /// <summary>
        /// The add parameter defaults to true; with false nothing is copied. The row at index i is
        /// copied column by column into a new row of dataTable.
        /// </summary>
        private static void AddToTemplateTable(System.Data.DataTable templateTable, System.Data.DataTable dataTable, int i, bool add = true)
        {
            if (add)
            {
                System.Data.DataRow newRow = dataTable.NewRow();
                // Builds the display text: Name "PACP" and Type "6.0" give "PACP 6.0". An empty
                // Type, or a DBNull one whose ToString is empty, leaves only the Name.
                if (!string.IsNullOrEmpty(templateTable.Rows[i]["Type"].ToString()))
                {
                    newRow["NameType"] = templateTable.Rows[i]["Name"] + " " + templateTable.Rows[i]["Type"];
                }
                else
                {
                    newRow["NameType"] = templateTable.Rows[i]["Name"].ToString();
                }

                newRow["Name"] = templateTable.Rows[i]["Name"];
                newRow["Type"] = templateTable.Rows[i]["Type"];
                newRow["Schema"] = templateTable.Rows[i]["Schema"];
                newRow["Identifier"] = templateTable.Rows[i]["Identifier"];
                newRow["idTransImport"] = templateTable.Rows[i]["idTransImport"];
                newRow["userTransImport"] = templateTable.Rows[i]["userTransImport"];
                newRow["metaTransImport"] = templateTable.Rows[i]["metaTransImport"];
                dataTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// A standard containing "PACP" is turned into an export key from the last four characters
        /// of type and the dotless version of standard. For example, type "Sewer MACP" and standard
        /// "PACP / MACP 6.0" give "MACP-60". Any other standard is used as the key unchanged.
        /// </summary>
        public bool CheckTypeLicense(string standard, string type)
        {
            string checkName;
            if (standard.Contains("PACP"))
            {
                // Substring uses the length of type before trimming, so for an untrimmed type the
                // start index differs from the trimmed string's length minus four.
                type = type.Trim().Substring(type.Length - 4);
                var version = standard.Substring(standard.Length - 3);
                checkName = $"{type}-{version.Replace(".", "")}";
            }
            else
            {
                checkName = standard;
            }


            return ValvaRiaCommon.Application.Environment.CurrentLicense.CheckExport(checkName).Value == LicResult.Allowed;
        }

        /// <summary>
        /// Without a valid licence key this always returns false, even if the import itself would
        /// be allowed.
        /// </summary>
        public bool CheckImportLicense(Imports standard)
        {
            // The && short-circuits, so CheckImport is not called at all when the key mode is not
            // Valid.
            return ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode == LicMode.Valid &&
                   ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(standard).Value == LicResult.Allowed;
        }
    }
}
