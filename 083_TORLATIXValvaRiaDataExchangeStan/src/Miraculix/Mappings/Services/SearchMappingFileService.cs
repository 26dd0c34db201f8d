/*
 * Finds mapping files in a folder by reading only the header elements at the top of each XML file.
 * ReadFileInformation streams a file up to its Fields element into a MappingFileBaseInfo, and
 * LoadAllFilesWithinCatalog does this for every file in the folder, dropping those that are not
 * well-formed XML. FindMappingFiles then filters that list by either a ConditionXml, built from an
 * import file's catalog names and optional prefix, or a ConditionCatalog naming a template; when
 * both are given, ConditionXml takes precedence. Every search rereads the whole folder, and
 * nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services
{
    public class SearchMappingFileService
    {
        /// <summary>
        /// Search criteria taken from an import file: both catalog names are required, while the
        /// prefix is optional and can still be changed after construction.
        /// </summary>
        public class ConditionXml
        {
            public string CatalogCustom { get; private set; }

            public string CatalogBase { get; private set; }

            public string CnamePrefix { get; set; }

            public ConditionXml(string catalogCustom, string catalogBase, string cnamePrefix = null)
            {
                // Whitespace-only names count as missing; Load checks the same condition first and
                // returns null, so it never reaches this throw.
                if (string.IsNullOrWhiteSpace(catalogCustom) || string.IsNullOrWhiteSpace(catalogBase))
                {
                    throw new ArgumentException(" parameters need to have values: customCatalog, customBase");
                }

                CatalogCustom = catalogCustom;
                CatalogBase = catalogBase;
                CnamePrefix = cnamePrefix;
            }

            /// <summary>
            /// Scans the import file from the top until the first element named section in any
            /// case, keeping the last value seen for each recognised element; returns null unless
            /// both catalog names were found with non-blank text.
            /// </summary>
            public static ConditionXml Load(string importFileName)
            {
                // Empty defaults mean an absent element leaves its name blank, and the final check
                // turns blank catalog names into a null result.
                var catalogBase = string.Empty;
                var catalogCustom = string.Empty;
                var cnamePrefix = string.Empty;
                // Open throws FileNotFoundException when the path does not exist; no file is
                // created.
                using (var fileStream = new FileStream(importFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (var reader = XmlReader.Create(fileStream))
                    {
                        // The name check runs after every Read, so the section element itself is
                        // never handled and nothing after it is read; text and whitespace nodes
                        // have empty names and fall to the default case.
                        while (reader.Read() && !reader.Name.EqualsCaseLess("section"))
                        {
                            switch (reader.Name.ToLowerInvariant())
                            {
                                case "catalogbase":
                                    // The two Reads step from the start tag through its text to
                                    // the end tag, so the switch does not match the same element
                                    // again on its end tag.
                                    reader.Read();//from element to text
                                    catalogBase = reader.Value;
                                    reader.Read();//from text to end element
                                    break;
                                case "catalogcustom":
                                    reader.Read();//from element to text
                                    catalogCustom = reader.Value;
                                    reader.Read();//from text to end element
                                    break;
                                case "cnameprefix":
                                    reader.Read();//from element to text
                                    cnamePrefix = reader.Value;
                                    reader.Read();//from text to end element
                                    break;
                                // Here the prefix comes from an attribute; GetAttribute returns
                                // null when the attribute is absent, and the result replaces any
                                // prefix read earlier from a cnameprefix element.
                                case "exportdata":
                                    cnamePrefix = reader.GetAttribute("cnameprefix");
                                    break;
                                default:
                                    break;
                            }
                        }

                        // E.g. catalogbase "X" with catalogcustom "   " returns null, while both
                        // filled in returns a condition even if the prefix is still empty.
                        if (!string.IsNullOrWhiteSpace(catalogBase) && !string.IsNullOrWhiteSpace(catalogCustom))
                        {
                            return new ConditionXml(catalogCustom, catalogBase, cnamePrefix);
                        }

                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Search criterion selecting mappings by template GUID; Guid.Empty is rejected, so a
        /// condition always names a real value.
        /// </summary>
        public class ConditionCatalog
        {
            public Guid Template { get; private set; }

            public ConditionCatalog(Guid template)
            {
                if (template == Guid.Empty)
                {
                    throw new ArgumentException(" parameters need to have values: catalog, template");
                }

                Template = template;
            }
        }

        /// <summary>
        /// Returns the first match in the order Directory.GetFiles lists the files, or null when
        /// nothing matches.
        /// </summary>
        public MappingFileBaseInfo FindMappingFile(string catalogPath, ConditionXml conditionXml, ConditionCatalog conditionCatalog)
        {
            var mappingFileBaseInfos = FindMappingFiles(catalogPath, conditionXml, conditionCatalog);
            if (mappingFileBaseInfos == null)
            {
                return null;
            }

            return mappingFileBaseInfos.FirstOrDefault();
        }

        /// <summary>
        /// With both conditions given, only conditionXml is applied; with neither, the result is an
        /// empty list.
        /// </summary>
        public List<MappingFileBaseInfo> FindMappingFiles(string catalogPath, ConditionXml conditionXml, ConditionCatalog conditionCatalog)
        {
            var mappingFileBaseInfos = LoadAllFilesWithinCatalog(catalogPath);
            if (conditionXml != null)
            {
                // With a prefix, files matching both catalogs and that prefix are preferred, and
                // only if there are none does the search fall back to prefix-less files. E.g. for
                // prefix "AB" and files with prefixes "AB", "" and "CD" for the same catalogs,
                // only the "AB" file is returned; without an "AB" file, only the blank-prefix
                // file.
                if (!string.IsNullOrWhiteSpace(conditionXml.CnamePrefix))
                {
                    var filteredWithPrefix =
                        mappingFileBaseInfos.Where(
                            x => x.CatalogBase.EqualsCaseLess(conditionXml.CatalogBase) &&
                                 x.CatalogCustom.EqualsCaseLess(conditionXml.CatalogCustom) &&
                                 x.CnamePrefix.EqualsCaseLess(conditionXml.CnamePrefix)
                            ).ToList();

                    if (filteredWithPrefix.Any())
                    {
                        return filteredWithPrefix;
                    }
                }

                // In this fallback only files whose own prefix is blank match, so a file carrying
                // a different prefix is never returned for this condition.
                return mappingFileBaseInfos.Where(
                    x => x.CatalogBase.EqualsCaseLess(conditionXml.CatalogBase) &&
                         x.CatalogCustom.EqualsCaseLess(conditionXml.CatalogCustom) &&
                         string.IsNullOrWhiteSpace(x.CnamePrefix)
                    ).ToList();
            }

            if (conditionCatalog != null)
            {
                // Matching compares only TemplatePk; a file without a TemplatePk element keeps its
                // default value and cannot match, because ConditionCatalog forbids Guid.Empty.
                return mappingFileBaseInfos.Where(x => x.TemplatePk == conditionCatalog.Template).ToList();
            }

            return new List<MappingFileBaseInfo>();
        }

        /// <summary>
        /// Applies the same template filter as FindMappingFiles without any ConditionXml; a null
        /// condition yields an empty array.
        /// </summary>
        public MappingFileBaseInfo[] FindMappingsForTemplate(string catalogPath, ConditionCatalog conditionCatalog)
        {
            var mappingFileBaseInfos = LoadAllFilesWithinCatalog(catalogPath);
            if (conditionCatalog != null)
            {
                return mappingFileBaseInfos.Where(x => x.TemplatePk == conditionCatalog.Template).ToArray();
            }

            return new MappingFileBaseInfo[0];
        }

        /// <summary>
        /// Reads every file directly inside the folder, whatever its extension, but not subfolders.
        /// Files that throw XmlException are skipped, while any other exception from
        /// ReadFileInformation ends the whole scan.
        /// </summary>
        private IEnumerable<MappingFileBaseInfo> LoadAllFilesWithinCatalog(string catalog)
        {
            var allMappingFiles = new List<MappingFileBaseInfo>();
            var files = Directory.GetFiles(catalog);
            foreach (var file in files)
            {
                MappingFileBaseInfo mappingFileBaseInfo = ReadFileInformation(file);
                if (mappingFileBaseInfo != null)
                {
                    allMappingFiles.Add(mappingFileBaseInfo);
                }
            }

            return allMappingFiles;
        }

        /// <summary>
        /// Fills a MappingFileBaseInfo from the header elements that come before the first Fields
        /// element; unknown elements are ignored and absent ones keep their defaults. Only
        /// XmlException becomes null, so malformed GUID or date text surfaces to the caller as a
        /// FormatException.
        /// </summary>
        public MappingFileBaseInfo ReadFileInformation(string file)
        {
            try
            {
                // Unlike the FileMode.Open in ConditionXml.Load, OpenOrCreate does not throw
                // FileNotFoundException for a missing path.
                using (var fileStream = new FileStream(file, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read))
                {
                    using (var reader = XmlReader.Create(fileStream))
                    {
                        // FilePath is set before parsing, so every returned entry can be traced
                        // back to the file it was read from.
                        var template = new MappingFileBaseInfo { FilePath = file };
                        // Stopping at Fields keeps the field list from being parsed; that stop
                        // check ignores case, but the element names in the switch below must match
                        // case exactly.
                        while (reader.Read() && !reader.Name.EqualsCaseLess("Fields"))
                        {
                            // An empty header element has no text and no end tag to step over.
                            if (reader.IsEmptyElement)
                            {
                                continue;
                            }
                            switch (reader.Name)
                            {
                                case "ModificationDate":
                                    reader.Read();//from element to text
                                    // DateTime.Parse uses the current culture, so the same date
                                    // text can parse differently or throw on machines with other
                                    // date settings.
                                    template.ModificationDate = DateTime.Parse(reader.Value);
                                    reader.Read();//from text to end element
                                    break;
                                case "CatalogName":
                                    reader.Read();//from element to text
                                    template.CatalogName = reader.Value;
                                    reader.Read();//from text to end element
                                    break;
                                case "CatalogPk":
                                    reader.Read();//from element to text
                                    // Guid.Parse throws FormatException on malformed text, which
                                    // the catch below does not handle.
                                    template.CatalogPk = Guid.Parse(reader.Value);
                                    reader.Read();//from text to end element
                                    break;
                                case "TemplateName":
                                    reader.Read();//from element to text
                                    template.TemplateName = reader.Value;
                                    reader.Read();//from text to end element
                                    break;
                                case "TemplatePk":
                                    reader.Read();//from element to text
                                    template.TemplatePk = Guid.Parse(reader.Value);
                                    reader.Read();//from text to end element
                                    break;
                                case "CatalogBase":
                                    reader.Read();//from element to text
                                    template.CatalogBase = reader.Value;
                                    reader.Read();//from text to end element
                                    break;
                                case "CatalogCustom":
                                    reader.Read();//from element to text
                                    template.CatalogCustom = reader.Value;
                                    reader.Read();//from text to end element
                                    break;
                                case "NodeCatalogName":
                                    reader.Read();//from element to text
                                    template.NodeCatalogName = reader.Value;
                                    reader.Read();//from text to end element
                                    break;
                                case "NodeCatalogPk":
                                    reader.Read();//from element to text
                                    template.NodeCatalogPk = Guid.Parse(reader.Value);
                                    reader.Read();//from text to end element
                                    break;
                                case "NodeTemplateName":
                                    reader.Read();//from element to text
                                    template.NodeTemplateName = reader.Value;
                                    reader.Read();//from text to end element
                                    break;
                                case "NodeTemplatePk":
                                    reader.Read();//from element to text
                                    template.NodeTemplatePk = Guid.Parse(reader.Value);
                                    reader.Read();//from text to end element
                                    break;
                                // These element names are matched exactly as written, so names
                                // that differ in spelling or case fall through the switch and
                                // leave these fields unset.
                                case "LatheralCatalogName":
                                    reader.Read();//from element to text
                                    template.LatheralCatalogName = reader.Value;
                                    reader.Read();//from text to end element
                                    break;
                                case "LatheralCatalogPk":
                                    reader.Read();//from element to text
                                    template.LatheralCatalogPk = Guid.Parse(reader.Value);
                                    reader.Read();//from text to end element
                                    break;
                                case "LatheralTemplateName":
                                    reader.Read();//from element to text
                                    template.LatheralTemplateName = reader.Value;
                                    reader.Read();//from text to end element
                                    break;
                                case "LatheralTemplatePk":
                                    reader.Read();//from element to text
                                    template.LatheralTemplatePk = Guid.Parse(reader.Value);
                                    reader.Read();//from text to end element
                                    break;
                                case "CnamePrefix":
                                    reader.Read();//from element to text
                                    template.CnamePrefix = reader.Value;
                                    reader.Read();//from text to end element
                                    break;
                            }
                        }

                        return template;
                    }
                }
            }
            catch (XmlException)
            {
                // Malformed XML, such as an empty file, marks the file as not being a mapping, and
                // LoadAllFilesWithinCatalog drops the null.
                return null;
            }
        }
    }
}
