/*
 * Builds three text layout models, for sections, laterals and nodes, from one XML settings file.
 * Each model holds project bar lines of up to eight fields plus an alignment, and object data
 * lines with a field, a label and a show-key flag. GenerateModels calls Generate once per object
 * type. Generate loads the file, finds that type's project bar and object data elements under the
 * root, and fills the model through the two entry builders. Values are found among child elements
 * by their key attribute, empty text counts as absent, and only lines with some content are kept.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using ValvaRia.UIExtensions;

#endregion

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    internal class OsdTextBuilderModel
    {
        public struct ProjectBarLineColumn
        {
            /// <summary>
            /// Holds the 1-based number taken from the Line{i} keys, so gaps remain where lines
            /// were empty.
            /// </summary>
            public int LineNo;

            public int Align;

            /// <summary>
            /// Always PROJECTBAR_COLUMNS long; an unset column is null.
            /// </summary>
            public string[] Fields;
        }

        public struct ObjectDataLine
        {
            public int LineNo;

            public string Field;

            public string Label;

            public bool ShowKey;
        }

        public string ProjectBarAdditionalObsField
        {
            get;
            set;
        }

        public List<ProjectBarLineColumn> ProjectBarLabels { get; set; } = new List<ProjectBarLineColumn>();

        public List<ObjectDataLine> ObjectDataLines { get; set; } = new List<ObjectDataLine>();

        /// <summary>
        /// These set the upper bounds of the Line{i} and Field{j} keys that are read; keys beyond
        /// them are ignored.
        /// </summary>
        public const int OBJECTDATA_LINES = 25;

        public const int PROJECTBAR_LINES = 25;

        public const int PROJECTBAR_COLUMNS = 8;

        internal static void GenerateModels(string? file, out OsdTextBuilderModel sectionModel, out OsdTextBuilderModel lateralModel, out OsdTextBuilderModel nodeModel)
        {
            // The file is loaded and parsed anew for each of the three models.
            sectionModel = Generate(file, "ProjectbarSEC", "ObjectdataSEC");
            lateralModel = Generate(file, "ProjectbarLAT", "ObjectdataLAT");
            nodeModel = Generate(file, "ProjectbarNOD", "ObjectdataNOD");
        }

        static OsdTextBuilderModel Generate(string? file, string projectBarKey, string? objectDataKey)
        {
            OsdTextBuilderModel model = new OsdTextBuilderModel();

            XmlDocument doc = new XmlDocument();
            doc.Load(file);

            // The key is evaluated as an XPath relative to the root element. Both elements must
            // exist, because GetContent reads the child nodes of the element it is given.
            XmlElement eleProjectBar = doc.DocumentElement.SelectSingleNode(projectBarKey ?? "") as XmlElement;
            GenerateProjectBarEntries(model, eleProjectBar);

            XmlElement eleObjectdata = doc.DocumentElement.SelectSingleNode(objectDataKey ?? "") as XmlElement;
            GenerateObjectdataEntries(model, eleObjectdata);

            return model;
        }

        static void GenerateObjectdataEntries(OsdTextBuilderModel model, XmlElement eleObjectdata)
        {
            for (int i = 1; i <= OsdTextBuilderModel.OBJECTDATA_LINES; i++)
            {
                string? strField = GetContent(eleObjectdata, $"Line{i}Field");
                string? strLabel = GetContent(eleObjectdata, $"Line{i}Label");
                // An absent ShowKey entry reads as false. Any text other than true or false makes
                // bool.Parse throw.
                string strShowKey = GetContent(eleObjectdata, $"Line{i}ShowKey")?.ToLower() ?? "false";

                // A line is kept when it has a label or a field. For example, only Line3Label set
                // gives one entry with LineNo 3 and a null Field.
                if (strLabel != null || strField != null)
                {
                    model.ObjectDataLines.Add(new ObjectDataLine
                    {
                        LineNo = i,
                        Label = strLabel,
                        Field = strField,
                        ShowKey = bool.Parse(strShowKey),
                    });
                }
            }
        }

        static void GenerateProjectBarEntries(OsdTextBuilderModel model, XmlElement eleProjectBar)
        {
            model.ProjectBarAdditionalObsField = GetContent(eleProjectBar, "AdditionalObsField");
            for (int i = 1; i <= OsdTextBuilderModel.PROJECTBAR_LINES; i++)
            {
                string[] fields = new string[OsdTextBuilderModel.PROJECTBAR_COLUMNS];
                for (int j = 1; j <= OsdTextBuilderModel.PROJECTBAR_COLUMNS; j++)
                {
                    fields[j - 1] = GetContent(eleProjectBar, $"Line{i}Field{j}");
                }

                // A bar line is kept if any of its eight columns has text. Line{i}Align must then
                // be an integer, and it defaults to 0 when absent.
                if (fields.Any(t => t != null))
                {
                    model.ProjectBarLabels.Add(new ProjectBarLineColumn
                    {
                        LineNo = i,
                        Fields = fields,
                        Align = int.Parse(GetContent(eleProjectBar, $"Line{i}Align") ?? "0"),
                    });
                }
            }
        }

        static string? GetContent(XmlElement eleRoot, string nodeName)
        {
            // Non-element children such as comments or text are skipped.
            var ele = eleRoot.ChildNodes.OfType<XmlElement>().FirstOrDefault(t => t.GetAttribute("key") == nodeName);

            // The first child element with a matching key wins. An element with that key but empty
            // text counts the same as no element, so callers only see null or non-empty strings.
            var strContent = ele?.InnerText;

            if (string.IsNullOrEmpty(strContent))
            {
                strContent = null;
            }

            return strContent;
        }

    }

}
