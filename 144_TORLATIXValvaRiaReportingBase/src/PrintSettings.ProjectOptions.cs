/*
 * Builds the lists of inspection standard names that print settings offer for section, lateral and
 * node inspections, and defines option classes that are read from and written to an XML settings
 * document. InitializeStandardLists reads template and catalog references from the SECTION,
 * SECINSP and NODINSP tables and turns each distinct template/catalog pair into a name with
 * GetStandardName. When a kind of inspection yields no names, it falls back to the current
 * template and the default catalog. The option classes set defaults in InitProperties, and
 * SetFromXML matches each XML child node by name before passing it on to the base class.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public partial class PrintSettings
    {
        /// <summary>
        /// Fills the three standard lists and their defaults, and sets the template keys and
        /// catalog helpers used for sections and nodes; GetProjectDefaultStandard runs only after
        /// all of these are set.
        /// </summary>
        private void InitializeStandardLists(WCUSEREntities context)
        {
            var sectionTypeQuery = context.SECTION
                .Select(sec => new { sec.OBJ_PK, sec.OBJ_Type });

            // Loads the key and type of every section into memory, so the type checks below run as
            // dictionary lookups rather than as database queries.
            var sectionType = sectionTypeQuery
                .ToDictionary(sec => sec.OBJ_PK, sec => sec.OBJ_Type);

            // Only inspections with both a template and a catalog reference are kept, which lets
            // the projections below read .Value without a null check.
            var secInspQuery = context.SECINSP
                .Where(insp => insp.INS_Template_REF != null && insp.INS_Catalog_REF != null);

            // Materialized with one row per inspection, so repeated pairs are still present at
            // this point.
            var distinctSecInspList = secInspQuery
                .Select(insp => new { insp.INS_Section_FK, TemplateRef = insp.INS_Template_REF.Value, CatalogRef = insp.INS_Catalog_REF.Value })
                .ToList();

            // Keeps inspections whose section has type "SEC" and drops those whose section key is
            // not in the dictionary; Distinct compares the anonymous pairs by value, so (T1,C1),
            // (T1,C1), (T1,C2) become two pairs.
            var secList = distinctSecInspList
                .Where(insp => sectionType.ContainsKey(insp.INS_Section_FK)
                               && sectionType[insp.INS_Section_FK] == "SEC")
                .Select(insp => new { TemplateRef = insp.TemplateRef, CatalogRef = insp.CatalogRef }).Distinct()
                .ToList();

            var latList = distinctSecInspList
                .Where(insp => sectionType.ContainsKey(insp.INS_Section_FK)
                               && sectionType[insp.INS_Section_FK] == "LAT")
                .Select(insp => new { TemplateRef = insp.TemplateRef, CatalogRef = insp.CatalogRef }).Distinct()
                .ToList();

            var nodInspQuery = context.NODINSP
                .Where(insp => insp.INS_Template_REF != null && insp.INS_Catalog_REF != null);

            var nodList = nodInspQuery
                .Select(insp => new { TemplateRef = insp.INS_Template_REF.Value, CatalogRef = insp.INS_Catalog_REF.Value }).Distinct()
                .ToList();

            // Maps each pair to a name, drops blank names and then removes duplicates, so two
            // different pairs that give the same name leave a single entry.
            SecInspStandardList = secList.Select(x => GetStandardName(x.TemplateRef, x.CatalogRef)).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList();

            // This branch is also taken when pairs exist but every name they produce is blank.
            if (SecInspStandardList.Count == 0)
            {
                CatalogHelperSec = GetDefaultSectionCat();
                // Guid.Empty stands in when there is no current section template, and the default
                // catalog's key is replaced the same way on the next line.
                TemplateSecPk = GetCurrentSectionTpl()?.Id() ?? Guid.Empty;
                // The fallback name is added without the blank check, so the list holds exactly
                // one entry after this branch.
                SecInspStandardList.Add(GetStandardName(TemplateSecPk.Value, CatalogHelperSec?.Id ?? Guid.Empty));
            }
            else
            {
                // Helper and template come from the first pair in query order, which need not be
                // the pair behind the first name in the list.
                CatalogHelperSec = CatalogHelper.GetCatalogHelper(secList.Select(x => x.CatalogRef).FirstOrDefault());
                TemplateSecPk = secList?.Select(t => t.TemplateRef).FirstOrDefault();
            }


            // The default is whatever the list holds first, after filtering or after the fallback.
            DefaultSecInspStandard = SecInspStandardList.FirstOrDefault();


            LatInspStandardList = latList.Select(x => GetStandardName(x.TemplateRef, x.CatalogRef)).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList();

            // Set before the emptiness check and overwritten by the fallback below when no lateral
            // names were found.
            TemplateLatPk = latList?.Select(t => t.TemplateRef).FirstOrDefault();

            if (LatInspStandardList.Count == 0)
            {
                TemplateLatPk = GetCurrentLateralTpl()?.Id() ?? Guid.Empty;

                LatInspStandardList.Add(GetStandardName(TemplateLatPk.Value, GetDefaultLateralCat()?.Id ?? Guid.Empty));
            }

            DefaultLatInspStandard = LatInspStandardList.FirstOrDefault();


            NodInspStandardList = nodList.Select(x => GetStandardName(x.TemplateRef, x.CatalogRef)).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToList();

            TemplateNodPk = nodList?.Select(t => t.TemplateRef).FirstOrDefault();

            if (NodInspStandardList.Count == 0)
            {
                TemplateNodPk = GetCurrentNodeTpl()?.Id() ?? Guid.Empty;

                NodInspStandardList.Add(GetStandardName(TemplateNodPk.Value, GetDefaultNodeCat()?.Id ?? Guid.Empty));

            }
            else
            {
                // Catalog helper for nodes comes from the first distinct node pair, the same way
                // as for sections.
                CatalogHelperNod = CatalogHelper.GetCatalogHelper(nodList.Select(x => x.CatalogRef).FirstOrDefault());
                TemplateNodPk = nodList?.Select(t => t.TemplateRef).FirstOrDefault();
            }


            DefaultNodInspStandard = NodInspStandardList.FirstOrDefault();

            GetProjectDefaultStandard();

        }



        #region OptionClasses
        /// <summary>
        /// Cover page settings. Flags are stored as "1" for true, and any other text reads as
        /// false.
        /// </summary>
        public class OptionCoverPage : PrintSettingsOptions.OptionBase
        {
            public bool IsDisclaimerEnabled { get; set; }

            public string CurrentBackPage { get; set; }

            public string BackPageText { get; set; }

            public OptionCoverPage() {}

            public OptionCoverPage(XmlDocument xmlDoc, String tagName) : base(xmlDoc, tagName) {}

            /// <summary>
            /// Calls the base defaults first and then resets the cover page values to off and
            /// empty.
            /// </summary>
            protected override void InitProperties()
            {
                base.InitProperties();
                IsDisclaimerEnabled = false;
                CurrentBackPage = string.Empty;
                BackPageText = string.Empty;
            }

            /// <summary>
            /// Each node is compared with every property name and is then passed to the base class,
            /// which may also handle it.
            /// </summary>
            protected override void SetFromXML(System.Xml.XmlNode option)
            {
                if (option.Name == "IsDisclaimerEnabled") IsDisclaimerEnabled = option.InnerText.Equals("1");
                if (option.Name == "CurrentBackPage") CurrentBackPage = option.InnerText;
                if (option.Name == "BackPageText") BackPageText = option.InnerText;
                base.SetFromXML(option);
            }
        }

        /// <summary>
        /// Adds no settings of its own and relies entirely on the base option behaviour.
        /// </summary>
        public class OptionTableOfContents : PrintSettingsOptions.OptionBase
        {
            public OptionTableOfContents() {}

            public OptionTableOfContents(XmlDocument xmlDoc, String tagName) : base(xmlDoc, tagName) {}
        }

        public class OptionProjectInformation : PrintSettingsOptions.OptionBase
        {
            public bool PrintDrawSymbolsLegend { get; set; }

            public OptionProjectInformation() {}

            public OptionProjectInformation(XmlDocument xmlDoc, String tagName) : base(xmlDoc, tagName) {}

            protected override void InitProperties()
            {
                base.InitProperties();
                PrintDrawSymbolsLegend = false;
            }

            protected override void SetFromXML(System.Xml.XmlNode option)
            {
                if (option.Name == "PrintDrawSymbolsLegend") PrintDrawSymbolsLegend = option.InnerText.Equals("1");
                base.SetFromXML(option);
            }
        }

        public class OptionProjectPictures : OptionPictures
        {
            public OptionProjectPictures() {}

            public OptionProjectPictures(XmlDocument xmlDoc, String tagName) : base(xmlDoc, tagName) { }

            /// <summary>
            /// Runs after the base defaults, so its value of six pictures per page replaces
            /// whatever OptionPictures sets.
            /// </summary>
            protected override void InitProperties()
            {
                base.InitProperties();
                PicturesPerPage = 6;
            }
        }

        public class OptionLegendOfClassification : PrintSettingsOptions.OptionBase
        {
            /// <summary>
            /// Becomes true only when SetLegendOfClassificationFromPrintingSettings creates a new
            /// CatalogLegends. Legend nodes are read only in that case, so an existing legend is
            /// never appended to from XML.
            /// </summary>
            private bool setClassificationFromXML = false;

            public CatalogLegendOfUserClassModel CatalogLegends { get; set; }

            public IList<SelectedGradeField> SelectedGradeFields { get; set; }

            public bool IsTakenCatalogEntry { get; set; }

            public bool IsTakenTheLowestValue { get; set; }

            public bool IsTakenDefaultTemplateEntry { get; set; }


            public OptionLegendOfClassification() { }

            public OptionLegendOfClassification(XmlDocument xmlDoc, String tagName) : base(xmlDoc, tagName) { }

            public OptionLegendOfClassification(CatalogLegendOfUserClassModel catalogLegends)
            {
                CatalogLegends = catalogLegends;
            }

            /// <summary>
            /// A null catalogPk gives a legend keyed by Guid.Empty. The legend is created before
            /// the XML is read so that PrepareLegend has a list to add to.
            /// </summary>
            public void SetLegendOfClassificationFromPrintingSettings(XmlDocument xmlDoc, String tagName, Guid? catalogPk)
            {
                if (null == CatalogLegends)
                {

                    CatalogLegends = new CatalogLegendOfUserClassModel
                    {
                        CatalogKey = catalogPk.GetValueOrDefault(),
                        LegendOfUserClassList = new List<LegendOfUserClassModel>()
                    };

                    setClassificationFromXML = true;
                }

                SetPropertiesFromXML(xmlDoc, tagName);
            }

            /// <summary>
            /// Collects every public property by reflection except CatalogLegends and writes them
            /// inside one element named optionName.
            /// </summary>
            public override void SaveOption(XmlTextWriter textWriter, string optionName)
            {
                textWriter.WriteStartElement(optionName);

                var properties = GetType().GetProperties().Where(p => !IsSavedInClassificationSettings(p.Name)).ToArray();

                SaveOptionProperties(textWriter, properties);

                textWriter.WriteEndElement();
            }

            protected override void InitProperties()
            {
                SelectedGradeFields = new List<SelectedGradeField>();

                IsTakenCatalogEntry = false;

                IsTakenTheLowestValue = false;

                IsTakenDefaultTemplateEntry = false;

            }

            protected override void SetFromXML(System.Xml.XmlNode option)
            {
                // Computed for every node, although only the three flag cases below use it.
                var boolValue = option.InnerText == "1";

                switch (option.Name)
                {
                    case "Legend":

                        if (!setClassificationFromXML) break;

                        PrepareLegend(option);
                        break;

                    case "SelectedGradeFields":
                        PrepareSelectedGradeFields(option);
                        break;

                    case "IsTakenCatalogEntry":
                        IsTakenCatalogEntry = boolValue;
                        break;

                    case "IsTakenTheLowestValue":
                        IsTakenTheLowestValue = boolValue;
                        break;

                    case "IsTakenDefaultTemplateEntry":
                        IsTakenDefaultTemplateEntry = boolValue;
                        break;
                }


                base.SetFromXML(option);
            }

            /// <summary>
            /// Every child must contain TextA, TextB, RangeFrom, RangeTo and TextColor, and a
            /// missing element throws. The ranges are parsed with the current culture, and
            /// TextColor is an ARGB integer passed to Color.FromArgb.
            /// </summary>
            private void PrepareLegend(XmlNode legend)
            {
                foreach (XmlNode item in legend.ChildNodes)
                {
                    CatalogLegends.LegendOfUserClassList.Add(new LegendOfUserClassModel
                    {
                        TextA = item["TextA"].InnerText,
                        TextB = item["TextB"].InnerText,
                        RangeFrom = decimal.Parse(item["RangeFrom"].InnerText),
                        RangeTo = decimal.Parse(item["RangeTo"].InnerText),
                        TextColor = System.Drawing.Color.FromArgb(int.Parse(item["TextColor"].InnerText))
                    });
                }
            }

            /// <summary>
            /// Replaces the whole list rather than adding to it. IsSelected is read with
            /// bool.Parse, so it expects "True" or "False" in any letter case and throws on "1",
            /// unlike the other flags of this class.
            /// </summary>
            private void PrepareSelectedGradeFields(XmlNode gradeFields)
            {
                SelectedGradeFields = gradeFields.ChildNodes.Cast<XmlNode>()
                    .Select(f => new SelectedGradeField
                    {
                        Field = f["Field"].InnerText,
                        IsSelected = bool.Parse(f["IsSelected"].InnerText)
                    })
                    .ToList();
            }

            /// <summary>
            /// CatalogLegends is the only property this returns true for, which leaves it out of
            /// SaveOption.
            /// </summary>
            private bool IsSavedInClassificationSettings(string propName)
            {
                return propName == nameof(CatalogLegends);
            }
        }


        public partial class OptionProfileReport : PrintSettingsOptions.OptionBase
        {
            public bool ShowAbandoned { get; set; }

            public bool IncludeNotInspected { get; set; }

            public OptionProfileReport() { }
        }

        #endregion

    }
}
