/*
 * Works out which exchange standard, inspection template and code catalog an import file belongs
 * to, and records them on the FileName and ConfigInfo objects for the import that follows.
 * GetFileInformation first checks whether any listed XML file has a TVInspektionGroup root, then
 * switches on FileStandard. Most standards map to fixed strings. DWA-M150, Miraculix and ISYBAU
 * files are read through helpers that query the ConfigInfo Namespaces, Templates and Catalogs
 * tables, and some of these helpers also set ConfigInfo.Country and BaseCataloge. After the
 * switch, schema and transformation paths are filled from the Templates table and the template key
 * is resolved from TemplateCatalogues. Gaps are written to the error log.
 */
using System;
using System.Linq;
using System.Data;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;

using TORLATIX.Core;
using StringExtensions = TORLATIX.Core.StringExtensions;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    /// <summary>
    /// Additional Information
    /// </summary>
    public class AdditionalInformation
    {
        /// <summary>
        /// Passed to Translation.Txt in GetTemplateId as the context of the message text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.BLL.AdditionalInformation";

        private const string Isybau2006 = "ISYBAU-2006";

        /// <summary>
        /// Needs fileName.FileStandard set from the file's root element, and for the XML-reading
        /// cases a readable TmpDataFilename. A null or unmatched FileStandard ends in the default
        /// branch. GetTemplateId can throw from inside this method, and EXCEL throws when no
        /// project is open.
        /// </summary>
        public void GetFileInformation(FileName fileName, ConfigInfo configInfo, TORLATIX.ValvaRia.Database.ErrorLogger errorLogger)
        {
            // there is a very special case: for DanDas files there is a very generell root element, but
            // that occurs also in other files > we have to read the first tag before DanDAS but will get
            // the right one in all other cases
            if (String.IsNullOrEmpty(fileName.FileStandard) || fileName.FileStandard == "DanDasGraf")
            {
                // Only .xml entries of ImportFileList are opened. A match turns an empty or
                // DanDasGraf standard into TVInspektionGroup, which then maps to DanDas 2.5.2
                // instead of DanDasGraf 2.5.2.
                if (ContainsXmlWithRootElement(fileName, "TVInspektionGroup", errorLogger))
                    fileName.FileStandard = "TVInspektionGroup";
            }


            // Each of these stays empty unless its case sets it. An empty normType skips the
            // schema fill, and an empty templateType skips the template lookup below.
            string catalogName = string.Empty;
            string templateType = string.Empty;
            string normType = string.Empty;
            string formatType = string.Empty;

            // Only the DATA branch uses this document, and FormatTypeDwaM150 loads the temp data
            // file into it.
            XmlDocument xmlDoc = new XmlDocument();


            switch (fileName.FileStandard)
            {
                #region DWA-M150 Exchange
                // normType is the Templates row name chosen by release. The helper's return value
                // is the text of the file's code node and becomes formatType, which later selects
                // the Templates row by its Type column. The template is always ATV-DVWK-M_150
                // here.
                case "DATA":
                    {
                        normType = GetNormName(configInfo, fileName);
                        formatType = FormatTypeDwaM150(
                            fileName, configInfo, xmlDoc, normType, ref catalogName);
                        templateType = "ATV-DVWK-M_150";
                        break;
                    }

                // templateType is still an empty string here, so the helper's null guard passes.
                // formatType stays empty, so the schema row is looked up with Type ''.
                case "MiraculixEncrypted":
                    {
                        normType = "MiraculixEncrypted";
                        templateType = FormatTypeMiraculIxEncrypted(
                            fileName.TmpDataFilename, configInfo, templateType, ref catalogName, fileName);
                        break;
                    }

                // normType is passed into the helper's formatType parameter, so it comes back as a
                // label such as "Miraculix WRc3". That label contains "Miraculix", so the template
                // lookup after the switch is skipped for this case.
                case "exportdata":
                    {
                        templateType = FormatTypeMiraculIx(
                            fileName, configInfo, templateType, ref catalogName, ref normType);
                        break;
                    }


                #endregion DWA-M150 Exchange

                // The template type and normType are recognized from DataFilename, but
                // GetCatalogByKey reads TmpDataFilename. It also sets Country and BaseCataloge, or
                // an error message when no catalog key matches.
                case "Identifikation":
                    templateType = IsybauXmlTemplateTypeRecognizer.ChooseIsybauTemplateType(fileName.DataFilename, out normType);
                    catalogName = GetCatalogByKey(fileName,configInfo, normType, errorLogger);
                    break;

                // No templateType is set, so GetTemplateId is not called and VxTemplate keeps
                // whatever value it already had.
                case "WCUSER":
                    normType = "ValvaRia";
                    catalogName = "ValvaRia";
                    break;

                case "TVInspektionGroup":
                    normType = "DanDas 2.5.2";
                    templateType = "DanDas 2.5.2";
                    catalogName = "DanDas 2.5.2";
                    break;

                case "IsyBau 0196":
                    normType = "IsyBau 0196";
                    templateType = "ISYBAU-96";
                    catalogName = "IsyBau 0196";
                    break;

                case "ISYBAU 0601":
                    normType = "IsyBau 0601";
                    templateType = "ISYBAU-2001";
                    catalogName = "IsyBau 0601";
                    break;


                // Metric files get an "m" suffix: IsImperial false gives "PACP-6m", true gives
                // "PACP-6".
                case "PACP 6.0":
                    normType = "PACP / LACP / MACP 6.0";
                    templateType = "PACP-6"
                        + (!fileName.IsImperial? "m" : String.Empty);
                    catalogName = "PACP / LACP / MACP 6.0";
                    break;

                case "MACP 6.0":
                    normType = "PACP / LACP / MACP 6.0";
                    templateType = "MACP-6"
                        + (!fileName.IsImperial ? "m" : String.Empty);
                    catalogName = "PACP / LACP / MACP 6.0";
                    break;

                // Only imperial files get the 4.4 template. A metric 4.4 file is mapped to the
                // metric 6.0 template, PACP-6m.
                case "PACP 4.4":
                    normType = "PACP / LACP / MACP 4.4";
                    templateType = fileName.IsImperial ? "PACP-4-4" : "PACP-6m";
                    catalogName = "PACP / LACP / MACP 4.4";
                    break;

                case "MACP 4.4":
                    normType = "PACP / LACP / MACP 4.4";
                    templateType = fileName.IsImperial ? "PACP-4-4" : "PACP-6m";
                    catalogName = "PACP / LACP / MACP 4.4";
                    break;

                case "PACP 4.2":
                    normType = "PACP / MACP 4.2";
                    templateType = fileName.IsImperial ? "PACP-4-4" : "PACP-6m";
                    catalogName = "PACP / MACP 4.2";
                    break;

                // Unlike PACP 4.2, the 4.2 MACP case uses the MACP-6 family: metric gives
                // "MACP-6m", imperial gives "MACP-6".
                case "MACP 4.2":
                    normType = "PACP / MACP 4.2";
                    templateType = "MACP-6"
                        + (!fileName.IsImperial ? "m" : String.Empty);
                    catalogName = "PACP / MACP 4.2";
                    break;

                case "PACP 2.2":
                    normType = "PACP 2.2";
                    templateType = "PACP-2-2";
                    catalogName = "PACP 2.2";
                    break;

                case "DanDasGraf":
                    normType = "DanDasGraf 2.5.2";
                    templateType = "DanDas 2.5.2";
                    catalogName = "DanDasGraf 2.5.2";
                    break;

                // The case label and normType are spelled differently, and the template is PACP-6
                // whatever IsImperial says.
                case "CitiWorks":
                    normType = "CityWorks";
                    templateType = "PACP-6";
                    catalogName = "PACP / LACP / MACP 6.0";
                    break;

                case "WELLATOR":
                    normType = "WELLATOR";
                    templateType = "WELLATOR";
                    catalogName = "WELLATOR";
                    break;

                case "INFONET":
                    normType = "INFONET";
                    templateType = "INFONET";
                    catalogName = "INFONET";
                    break;

                // The INTERLIS variants share two template/catalog pairs. The plain ones use
                // VSA-DSS, the 2020 ones use VSA-2019, and each keeps its own normType for the
                // schema lookup.
                case "INTERLIS SIA405":
                    normType = "INTERLIS SIA405";
                    templateType = "VSA-DSS";
                    catalogName = "EN13508_VSA_CH_DEU_SEC";
                    break;

                case "INTERLIS SIA405 2020":
                    normType = "INTERLIS SIA405 2020";
                    templateType = "VSA-2019";
                    catalogName = "EN13508_VSA-2019_CH_DEU_SEC";
                    break;

                case "INTERLIS_2":
                    normType = "INTERLIS_2";
                    templateType = "VSA-DSS";
                    catalogName = "EN13508_VSA_CH_DEU_SEC";
                    break;

                case "INTERLIS_2020":
                    normType = "INTERLIS_2020";
                    templateType = "VSA-2019";
                    catalogName = "EN13508_VSA-2019_CH_DEU_SEC";
                    break;

                case "EN13508_STANDARD":
                    normType = "EN13508_STANDARD";
                    templateType = "EN13508-FRANCE-2011";
                    catalogName = "EN13508_STANDARD";
                    break;

                // The 7.0 family follows the 6.0 rule: the P, L or M prefix plus "m" for metric,
                // e.g. metric LACP 7.0 gives "LACP-7m".
                case "PACP 7.0":
                    normType = "PACP / LACP / MACP 7.0";
                    templateType = "PACP-7" + (!fileName.IsImperial ? "m" : String.Empty);
                    catalogName = "PACP / LACP / MACP 7.0";
                    break;

                case "LACP 7.0":
                    normType = "PACP / LACP / MACP 7.0";
                    templateType = "LACP-7" + (!fileName.IsImperial ? "m" : String.Empty);
                    catalogName = "PACP / LACP / MACP 7.0";
                    break;

                case "MACP 7.0":
                    normType = "PACP / LACP / MACP 7.0";
                    templateType = "MACP-7" + (!fileName.IsImperial ? "m" : String.Empty);
                    catalogName = "PACP / LACP / MACP 7.0";
                    break;


                // All four BEFDSS variants share one template and catalog. Only normType differs,
                // which picks a different schema row.
                case "BEFDSS":
                    normType = "BEFDSS";
                    templateType = "NBNEN13508-B-NLD";
                    catalogName = "EN13508_NBNEN13508_B_NLD_SEC";
                    break;

                case "BEFDSS V2.0":
                    normType = "BEFDSS V2.0";
                    templateType = "NBNEN13508-B-NLD";
                    catalogName = "EN13508_NBNEN13508_B_NLD_SEC";
                    break;

                case "BEFDSS V2.0 DP":
                    normType = "BEFDSS V2.0 DP";
                    templateType = "NBNEN13508-B-NLD";
                    catalogName = "EN13508_NBNEN13508_B_NLD_SEC";
                    break;

                case "BEFDSS V2.0 IDP":
                    normType = "BEFDSS V2.0 IDP";
                    templateType = "NBNEN13508-B-NLD";
                    catalogName = "EN13508_NBNEN13508_B_NLD_SEC";
                    break;


                case "SUFRIB_21":
                    normType = "SUFRIB_21";
                    templateType = "NEN3399-2015";
                    catalogName = "EN13508_NEN3399-2015_NL_NLD_SEC";
                    break;


                // All three GEMINI variants share the 145_2005 template and catalog, and differ
                // only in normType.
                case "GEMINI":
                    normType = "GEMINI";
                    templateType = "145_2005";
                    catalogName = "DAS_RAPPORT-145_N_NOR_SEC";
                    break;

                case "GEMINI 235/2018":
                    normType = "GEMINI 235/2018";
                    templateType = "145_2005";
                    catalogName = "DAS_RAPPORT-145_N_NOR_SEC";
                    break;

                case "GEMINI 252/2020":
                    normType = "GEMINI 252/2020";
                    templateType = "145_2005";
                    catalogName = "DAS_RAPPORT-145_N_NOR_SEC";
                    break;


                case "TV_31":
                    normType = "TV_31";
                    templateType = "SvenskVatten_P93";
                    catalogName = "SvenskVatten_P93_S_SWE_SEC";
                    break;

                case "TV_40":
                    normType = "TV_40";
                    templateType = "SvenskVatten_P122";
                    catalogName = "SvenskVatten_P122_S_SWE_SEC";
                    break;


                // DANDAS 2.4.6 reuses the "DanDas 2.5.2" template key, while 2.5.2 and 2.6 use
                // their own keys and catalogs.
                case "DANDAS 2.4.6":
                    normType = "DANDAS 2.4.6";
                    templateType = "DanDas 2.5.2";
                    catalogName = "DAS_DANDAS_DK_DAN_SEC";
                    break;

                case "DANDAS 2.5.2":
                    normType = "DANDAS 2.5.2";
                    templateType = "DANDAS-2-5";
                    catalogName = "DAS_DANDAS-2-5_DK_DAN_SEC";
                    break;

                case "DANDAS 2.6":
                    normType = "DANDAS 2.6";
                    templateType = "DANDAS-2-6";
                    catalogName = "DAS_DANDAS-2-6_DK_DAN_SEC";
                    break;


                case "RIBX":
                    normType = "RIBX";
                    templateType = "NEN3399-2015";
                    catalogName = "EN13508_NEN3399-2015_NL_NLD_SEC";
                    break;



                // Both labels share the Hansen mapping, which is chosen by ConfigInfo.Country.
                // INFOR then replaces the norm set by the helper so a different schema row is
                // chosen.
                case "HANSEN":
                case "INFOR":
                    {
                        SetTemplateForHansen(
                            configInfo,
                            out templateType,
                            out catalogName,
                            out normType);

                        if( fileName.FileStandard == "INFOR")
                        {
                            normType = "INFOR";
                        }
                        break;
                    }

                // Template comes from the current project's default template. It may end up null,
                // which skips the template lookup, and catalogName stays empty.
                case "EXCEL":
                    SetTemplateForExcel(
                            ref templateType,
                            ref catalogName,
                            ref normType);
                    break;

                default:
                    {
                        // All three values stay empty, so the assignments below clear any catalog
                        // and standard name already on configInfo.
                        errorLogger.WriteTextLine(string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff "), "No Standard found!"));
                        errorLogger.Flush();
                        break;
                    }
            }

            // Written whatever the branch, including empty values from the default branch.
            configInfo.CatalogName = catalogName;
            configInfo.StandardName = normType;

            if (!string.IsNullOrEmpty(normType))
            {
                // formatType is filled only by the DATA branch. Every other branch looks up the
                // schema row with an empty Type.
                FillFileNameWithConfigInfo(fileName, configInfo, normType, formatType);
            }

            // ContainsCaseLess on SchemaType relies on FillFileNameWithConfigInfo having set it
            // above. GetTemplateId throws when no key matches and VxTemplate is still empty, so an
            // unknown template stops here instead of reaching the log line below.
            if (!String.IsNullOrEmpty(templateType) && !fileName.SchemaType.ContainsCaseLess("MIRACULIX"))
            {
                GetTemplateId(fileName, templateType);
            }


            // Only logged. Processing continues without a template id.
            if (String.IsNullOrEmpty(fileName.VxTemplate))
            {
                errorLogger.WriteTextLine($"No VxTemplate for '{templateType}' found!");
            }


            // One message covers all six fields. TransExport is only ever set to the xsl folder,
            // so it is empty only when no Templates row matched.
            if (
                string.IsNullOrEmpty(fileName.SchemaType)
                || string.IsNullOrEmpty(fileName.SchemaFilename)
                || string.IsNullOrEmpty(fileName.IdTransImport)
                || string.IsNullOrEmpty(fileName.UserTransImport)
                || string.IsNullOrEmpty(fileName.MetaTransImport)
                || string.IsNullOrEmpty(fileName.TransExport)
                )
            {
                errorLogger.WriteTextLine("Could not load Schema or Transformation file!");
            }

            // Flushes every line written since the last flush, including the log lines above.
            errorLogger.Flush();
        }

        /// <summary>
        /// Standard is always HANSEN. Country "NZ" gives the NZPIM 2006-3 pair, "AUS" gives WSA
        /// 2008, and any other value, null included, falls back to PACP 6.0.
        /// </summary>
        private void SetTemplateForHansen(
            ConfigInfo configInfo, 
            out string templateType, 
            out string catalogName, 
            out string standardType
            )
        {
            standardType = "HANSEN";

            switch (configInfo.Country)
            {
                case "NZ":
                    templateType = "NZPIM_2006_3";
                    catalogName = "NZPIM_NZPIM-2006-3_NZ_ENG_SEC";
                    break;
                case "AUS":
                    templateType = "WSA-2008";
                    catalogName = "WSA_05-2008_AUS_ENG_SEC";
                    break;
                default:
                    templateType = "PACP-6";
                    catalogName = "PACP / LACP / MACP 6.0";
                    break;
            }
        }

        /// <summary>
        /// catalogName is passed by ref but never changed. Only the standard and template are set.
        /// </summary>
        private void SetTemplateForExcel(
            ref string templateType,
            ref string catalogName,
            ref string standardType
            )
        {
            // Checked first, because the template id below is read from the current project.
            if (WCProject.CurrentProject == null)
            {
                throw new InvalidOperationException("Current project is not set");
            }

            standardType = "EXCEL";

            // The default-template reference is nullable. A project without one matches no catalog
            // entry with a non-null id, and FirstOrDefault then yields null through the ?.
            // operator.
            Guid? templateId = WCProject.CurrentProject.ThisProject.PRJ_DefTemplate_REF;
            templateType = TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(
                catTpl => catTpl.TemplateId == templateId
                )?.TemplateKey;
        }

        /// <summary>
        /// Maps the custom catalog named in a Miraculix export to a template key in two steps. It
        /// returns the template key, and through ref sets formatType and, when empty, catalogName.
        /// Example: catalog "MSCC-3" first becomes template "MSCC-3", then the switch makes it
        /// "WRC_MSCC-3" with formatType "Miraculix WRc3".
        /// </summary>
        private static string FormatTypeMiraculIx(
            FileName fileName, 
            ConfigInfo configInfo, 
            string templateType, 
            ref string catalogName,
            ref string formatType)
        {
            // GetFileInformation passes an empty string, never null, so this guard does not fire
            // from there.
            if (templateType == null) throw new ArgumentNullException("templateType");

            // Reads the data file as a DataSet, and as a side effect sets fileName.CnamePrefix.
            string miraculixCatalog = GetMiraculixCustomCatalog(fileName.DataFilename, fileName);

            if (miraculixCatalog.Equals("PACP-4"))
            {
                templateType = "PACP-4-4";
            }
            else if (miraculixCatalog.Equals("DWA M-149")
                || miraculixCatalog.Equals("DWA-M149"))
            {
                templateType = "ATV-DVWK-M_150";
            }
            else
            {
                templateType = miraculixCatalog;
            }

            // Switches on the raw catalog name, not on templateType. The renames above therefore
            // only matter for catalogs that fall through to the default branch, e.g. "PACP-4"
            // gives "PACP-4-4" with formatType "Miraculix".
            switch (miraculixCatalog)
            {
                case "05-2008":
                    {
                        formatType = "Miraculix WSA 2008";
                        templateType = "WSA-2008";
                        break;
                    }

                case "MSCC-3":
                    {
                        formatType = "Miraculix WRc3";
                        templateType = "WRC_MSCC-3";
                        break;
                    }

                case "MSCC-4":
                    {
                        formatType = "Miraculix WRc4";
                        templateType = "WRC_MSCC-4";
                        break;
                    }

                case "VSA":
                    {
                        templateType = "VSA-DSS";
                        formatType = "Miraculix";
                        break;
                    }

                case "T25":
                    {
                        formatType = "Miraculix T25";
                        templateType = "SvenskVatten_T25";
                        break;
                    }

                case "P93":
                    {
                        formatType = "Miraculix P93";
                        templateType = "SvenskVatten_P93";
                        break;
                    }

                case "FRANCE":
                    {
                        formatType = "Miraculix FRANCE";
                        templateType = "EN13508-FRANCE";
                        break;
                    }

                default:
                    {
                        formatType = "Miraculix";
                        break;
                    }

            }
            // A catalog name the caller already has is kept. Otherwise it is looked up from
            // Catalogs by the final template key, which can still be empty.
            if (string.IsNullOrEmpty(catalogName))
            {
                catalogName = GetStandardName(templateType, configInfo);
            }

            return templateType;
        }

        /// <summary>
        /// Same first mapping as FormatTypeMiraculIx, but it reads the temp file path it is given
        /// and has no formatType switch. For example, catalog "MSCC-3" stays template "MSCC-3"
        /// here.
        /// </summary>
        private static string FormatTypeMiraculIxEncrypted(
            string tempFileName, 
            ConfigInfo configInfo, 
            string templateType, 
            ref string catalogName, 
            FileName fileName)
        {
            if (templateType == null) throw new ArgumentNullException("templateType");

            string miraculixCatalog = GetMiraculixCustomCatalog(tempFileName, fileName);

            if (miraculixCatalog.Equals("PACP-4"))
            {
                templateType = "PACP-4-4";
            }
            else if (miraculixCatalog.Equals("DWA M-149")
                || miraculixCatalog.Equals("DWA-M149"))
            {
                templateType = "ATV-DVWK-M_150";
            }
            else
            {
                templateType = miraculixCatalog;
            }
            if (string.IsNullOrEmpty(catalogName))
            {
                catalogName = GetStandardName(templateType, configInfo);
            }

            return templateType;
        }

        /// <summary>
        /// Returns the text of the file's code node, not a format type, or an empty string when the
        /// node is missing or empty. In that case catalogName is left unchanged. The node paths
        /// come from the Namespaces rows for this norm.
        /// </summary>
        private static string FormatTypeDwaM150(
            FileName fileName, 
            ConfigInfo configInfo, 
            XmlDocument xmlDoc, 
            string norm, 
            ref string catalogName)
        {
            string formatType = string.Empty;
            string templateType = string.Empty;
            string codeTag = string.Empty;
            string codeSystem = string.Empty;
            // When several Namespaces rows match, the last one's code and system paths are used.
            foreach (DataRow rNamespace in configInfo.Namespaces.Select("Standard ='" + norm + "'"))
            {
                codeTag = rNamespace["code"].ToString();
                codeSystem = rNamespace["system"].ToString();
            }
            // Loads into the caller's document, so the caller's xmlDoc holds the temp file
            // afterwards.
            xmlDoc.Load(fileName.TmpDataFilename);
            XmlNode xmlNode = xmlDoc.SelectSingleNode(codeTag);
            if (xmlNode != null)
            {
                templateType = xmlNode.InnerXml;
            }

            if (String.IsNullOrEmpty(templateType))
            {
                return formatType;
            }

            XmlNode codeSystemNode = xmlDoc.SelectSingleNode(codeSystem);
            if (codeSystemNode != null)
            {
                // The code-system text is trimmed before comparison. An empty text falls through
                // to the default catalog in GetCatalogByCodeSystem.
                catalogName = GetCatalogByCodeSystem(configInfo, norm, codeSystemNode.InnerXml.Trim());
            }
            else
            {
                //use default
                catalogName = GetCatalogByCodeSystem(configInfo, norm, String.Empty);
            }

            return templateType;
        }

        /// <summary>
        /// Picks the Templates row name for this file's identifier. It first looks for rows whose
        /// Name contains the file's release text, then falls back to rows with default = '1', and
        /// returns an empty string when neither matches. With several matches, the last row's Name
        /// wins.
        /// </summary>
        public static string GetNormName(ConfigInfo configInfo, FileName fileName)
        {
            string resultStr = string.Empty;

            //Get the Norm order by Release
            string releaseInformation = GetReleaseInformation(configInfo, fileName, "DWA M-150");

            // The release text is put into a LIKE pattern, so this is a substring match on Name.
            foreach (DataRow rTemplate in configInfo.Templates.Select("Identifier = '" + fileName.FileStandard + "' AND Name like '%" + releaseInformation + "%'"))
            {
                resultStr = rTemplate["Name"].ToString();
            }

            if (String.IsNullOrEmpty(resultStr))
            {
                foreach (DataRow rTemplate in configInfo.Templates.Select("Identifier = '" + fileName.FileStandard + "' AND default = '1'"))
                {
                    resultStr = rTemplate["Name"].ToString();
                }
            }
            return resultStr;
        }

        /// <summary>
        /// Finds the release-tag path from Namespaces rows whose Standard starts with the norm,
        /// using the last match. It reads the temp data file and returns the node's inner text.
        /// When the node is missing, it returns the fixed string below, which GetNormName then uses
        /// as its LIKE text.
        /// </summary>
        private static string GetReleaseInformation(ConfigInfo configInfo, FileName fileName, string norm)
        {
            string xmlNodeStr = string.Empty;

            foreach (DataRow rNamespace in configInfo.Namespaces.Select("Standard like '" + norm + "%'"))
            {
                xmlNodeStr = rNamespace["releaseTag"].ToString();
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(fileName.TmpDataFilename);

            var versionNode = xmlDoc.SelectSingleNode(xmlNodeStr);
            if (versionNode == null)
                return "//FD001";
            else
                return versionNode.InnerText;
        }

        /// <summary>
        /// Looks up the catalog in two passes. First it matches Standard plus codesystem, then, if
        /// that gave no customType, the row with default "1". Each matching row overwrites
        /// customType, Country and BaseCataloge, so the last match wins, and an empty string is
        /// returned when neither pass matches.
        /// </summary>
        private static string GetCatalogByCodeSystem(ConfigInfo configInfo, string formatType, string codeSystem)
        {
            string customType = String.Empty;

            if (!String.IsNullOrEmpty(codeSystem))
            {

                foreach (var datarowCatalog in from qCatalog in configInfo.Catalogs.AsEnumerable()
                                               where qCatalog.Field<string>("Standard").Equals(formatType) 
                                                    && qCatalog.Field<string>("codesystem").Equals(codeSystem)
                                               select qCatalog)
                {
                    customType = datarowCatalog["customType"].ToString();
                    configInfo.Country = datarowCatalog["country"].ToString();
                    configInfo.BaseCataloge = datarowCatalog["baseType"].ToString();
                }
            }

            if (String.IsNullOrEmpty(customType))
            {
                foreach (var datarowCatalog in from qCatalog in configInfo.Catalogs.AsEnumerable()
                                               where qCatalog.Field<string>("Standard").Equals(formatType)
                                                    && qCatalog.Field<string>("default").Equals("1")
                                               select qCatalog)
                {
                    customType = datarowCatalog["customType"].ToString();
                    configInfo.Country = datarowCatalog["country"].ToString();
                    configInfo.BaseCataloge = datarowCatalog["baseType"].ToString();
                }
            }
        
            return customType;
        }

        /// <summary>
        /// The Namespaces row gives a prefix, its URI and an XPath. The prefix is registered so the
        /// XPath can use it, and the selected node's inner XML is matched against the Catalogs Key
        /// column. When the node is missing, the default catalog is taken. When the node is
        /// present, Country or BaseCataloge being empty afterwards records an error.
        /// </summary>
        private static string GetCatalogByKey(FileName fileName,  ConfigInfo configInfo, string formatType, TORLATIX.ValvaRia.Database.ErrorLogger errorLogger)
        {
            string customType = string.Empty;

            string codeTag = String.Empty;
            string codeTagUrl = String.Empty;
            string codeSystem = String.Empty;

            // With several rows for this standard, the last row's tag, url and system are used.
            foreach (DataRow datarowCatalog in configInfo.Namespaces.Select("Standard ='" + formatType + "'"))
            {
                codeTag = datarowCatalog["tag"].ToString();
                codeTagUrl = datarowCatalog["url"].ToString();
                codeSystem = datarowCatalog["system"].ToString();
            }

            var xmlDoc = new XmlDocument();
            xmlDoc.Load(fileName.TmpDataFilename);
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            // Without this mapping, a prefixed XPath from the config could not be resolved against
            // the document.
            nsmgr.AddNamespace(codeTag, codeTagUrl);
            var selectSingleNode = xmlDoc.SelectSingleNode(codeSystem, nsmgr);
            if (selectSingleNode != null)
            {
                if (!String.IsNullOrEmpty(selectSingleNode.InnerXml))
                {
                    foreach (var datarowCatalog in from qCatalog in configInfo.Catalogs.AsEnumerable()
                                                   where qCatalog.Field<string>("Standard").Equals(formatType)
                                                             && qCatalog.Field<string>("Key").Equals(selectSingleNode.InnerXml)
                                                   select qCatalog)
                    {
                        customType = datarowCatalog["customType"].ToString();
                        configInfo.Country = datarowCatalog["country"].ToString();
                        configInfo.BaseCataloge = datarowCatalog["baseType"].ToString();
                    }
                }

                // This checks the fields on configInfo, not whether a row matched here, so values
                // already set on configInfo pass the check.
                if (String.IsNullOrEmpty(configInfo.Country) || String.IsNullOrEmpty(configInfo.BaseCataloge))
                {
                    configInfo.ErrorMessage = "The coding system isn't right";
                    errorLogger.WriteTextLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), "ERROR", "The coding system isn't right"));
                    errorLogger.Flush();
                    return customType;
                }
            }
            
            else // If no CodingSystem is found (selectSingleNode == null), take default one
            {
                // No coding-system node means the default catalog is used, and this branch records
                // no error when none exists.
                foreach (var datarowCatalog in from qCatalog in configInfo.Catalogs.AsEnumerable()
                                               where qCatalog.Field<string>("Standard").Equals(formatType)
                                                     && qCatalog.Field<string>("default").Equals("1")
                                               select qCatalog)
                {
                    customType = datarowCatalog["customType"].ToString();
                    configInfo.Country = datarowCatalog["country"].ToString();
                    configInfo.BaseCataloge = datarowCatalog["baseType"].ToString();
                }
            }

            return customType;
        }

        /// <summary>
        /// Reverse lookup: finds Catalogs rows whose customType equals the template key and returns
        /// the last one's Standard, or an empty string when none match.
        /// </summary>
        private static string GetStandardName(string templateType, ConfigInfo configInfo)
        {
            string standard = string.Empty;
            foreach (var cat in from cat in configInfo.Catalogs.AsEnumerable()
                                where cat.Field<string>("customType").Equals(templateType)
                                select cat)
            {
                standard = cat["Standard"].ToString();
            }
            return standard;
        }

        /// <summary>
        /// Reads the Miraculix XML as a DataSet. It expects a "project" table with at least one
        /// row. The optional "exportdata" table's first row supplies the name prefix and the
        /// distance unit.
        /// </summary>
        private static string GetMiraculixCustomCatalog(string dataFilename, FileName fileName)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(dataFilename);

            bool isMeterProject = false;

            if (ds.Tables["exportdata"] != null && ds.Tables["exportdata"].Rows.Count > 0)
            {
                fileName.CnamePrefix = ds.Tables["exportdata"].Rows[0]["cnameprefix"].ToString();
                isMeterProject = ds.Tables["exportdata"].Rows[0]["distanceunit"].ToString() == "meter";
            }

            string catalogCustom = ds.Tables["project"].Rows[0]["catalogcustom"].ToString();

            // Example: distanceunit "meter" and catalogcustom "PACP-6" return "PACP-6m". The
            // comparison trims and upper-cases the value, but the returned text is the untrimmed
            // original plus "m".
            if (isMeterProject && catalogCustom.Trim().ToUpperInvariant().Equals("PACP-6")) // Fix for cases where the MIRACULIX files have been wrongly labeled as Feet Project
                return catalogCustom + "m";

            if (ds.Tables["project"].Columns.Contains("catalogbase"))
            {
                string catalogBase = ds.Tables["project"].Rows[0]["catalogbase"].ToString();
                // Both comparisons ignore case. Example: catalogcustom "Spain" with catalogbase
                // "EN13508" returns "EN13508-Spain".
                if (StringExtensions.EqualsCaseLess(catalogCustom, "spain") && StringExtensions.EqualsCaseLess(catalogBase, "EN13508"))
                {
                    return catalogBase + "-" + catalogCustom;
                }
            }

            return catalogCustom;
        }

        /// <summary>
        /// Accepts a TPL_Key equal to the template type or to the same key with "-Level1" appended,
        /// and the last matching row's TPL_PK wins. The check reads VxTemplate itself, so a value
        /// already on fileName passes even when no row matches.
        /// </summary>
        private static void GetTemplateId(FileName fileName, string templateType)
        {
            foreach (DataRow rNamespace in fileName.TemplateCatalogues.Select("TPL_Key = '" + templateType + "' OR  TPL_Key = '" + templateType + "-Level1'"))
            {
                fileName.VxTemplate = rNamespace["TPL_PK"].ToString();
            }

            if (String.IsNullOrWhiteSpace(fileName.VxTemplate))
            {
                // The message text is looked up through Translation with CLASS_NAME as context,
                // and the English text is the fallback.
                throw new Exception(Translation.Txt(CLASS_NAME, "Message_CannotFindTemplateForGivenFile", "Cannot find template for given file!"));
            }
        }


        /// <summary>
        /// The caller passes its norm as standardType and its format type as normType. Both are
        /// matched against the Templates Name and Type columns. SchemaType is the two joined and
        /// trimmed, e.g. ("Miraculix WRc3", "") gives "Miraculix WRc3". With no matching row, only
        /// SchemaType changes.
        /// </summary>
        public void FillFileNameWithConfigInfo(FileName fileName, ConfigInfo configInfo, string standardType, string normType)
        {
            DataRow[] schemaRow = configInfo.Templates.Select("Name='" + standardType + "' and Type ='" + normType + "'");
            fileName.SchemaType = string.Format("{0} {1}", standardType, normType).Trim();

            foreach (DataRow rTemplate in schemaRow)
            {
                // An empty Schema column gives an empty SchemaFilename, which GetFileInformation
                // then logs. The xsd and xsl paths are relative to ConfigPath.
                fileName.SchemaFilename = !string.IsNullOrEmpty(rTemplate["Schema"].ToString()) ? Path.Combine(configInfo.ConfigPath, "xsd", rTemplate["Schema"].ToString()) : string.Empty;
                fileName.IdTransImport = Path.Combine(configInfo.ConfigPath, "xsl", rTemplate["idTransImport"].ToString());
                fileName.UserTransImport = Path.Combine(configInfo.ConfigPath, "xsl", rTemplate["userTransImport"].ToString());
                fileName.MetaTransImport = Path.Combine(configInfo.ConfigPath, "xsl", rTemplate["metaTransImport"].ToString());
                // Only the xsl folder is stored. No file name is added for export.
                fileName.TransExport = Path.Combine(configInfo.ConfigPath, "xsl");
            }
        }

        /// <summary>
        /// Opens each .xml entry of ImportFileList and reads only up to its first element. It
        /// compares the local name, so a namespace prefix does not stop a match. Returns true at
        /// the first match, and false when the list is null or nothing matches.
        /// </summary>
        private static bool ContainsXmlWithRootElement(TORLATIX.ValvaRia.Database.Model.FileName fileName, string rootElementName, TORLATIX.ValvaRia.Database.ErrorLogger errorLogger)
        {
            if (fileName.ImportFileList == null) return false;

            foreach (DataRow drFile in fileName.ImportFileList.Rows)
            {
                string filePath = drFile["fileName"]?.ToString();
                if (string.IsNullOrEmpty(filePath) || !filePath.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    continue;

                try
                {
                    // DTDs are ignored so documents with a DOCTYPE can still be read. The reader
                    // is disposed as soon as the first element has been checked.
                    using (var reader = System.Xml.XmlReader.Create(filePath, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore }))
                    {
                        if (reader.MoveToContent() == System.Xml.XmlNodeType.Element
                            && reader.LocalName == rootElementName)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A file that cannot be opened or parsed is logged and skipped, and the scan
                    // goes on with the next entry.
                    errorLogger.WriteTextLine($"{DateTime.Now:yyyy-MM-dd HH\\:mm\\:ss\\:fffffff} ERROR {filePath}: {ex.Message}");
                    errorLogger.Flush();
                }
            }
            return false;
        }
    }
}
