/*
 * Loads the report print options from an XML defaults file into the PrintSettings fields, and
 * falls back to SetPrintingVariables when the file is missing or holds only whitespace.
 * ReadXMLOptions first settles the file path, then loads the document. It walks the
 * report-selection elements once, then does one tag lookup per report section; each matching
 * element with children replaces that section's option object with a fresh instance and copies the
 * child values it recognises. Flags are stored as integers where only 1 means true, and a few
 * children carry numbers or raw strings. Sections whose element is absent keep whatever value
 * their field held before the call, and parse errors are not caught here, so they reach the
 * caller.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Reporting
{
    #region Class PrintSettings

    /// <summary>
    /// Class representing the print settings
    /// </summary>
    public partial class PrintSettings
    {
        /// <summary>
        /// Read the options of the report from the project defaults
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadXMLOptions()
        {
            /// Check if file path is defined
            if (String.IsNullOrEmpty(m_xmlOptions))
            {
                // The path is built only when m_xmlOptions is null or empty, so a path already set
                // by a caller or by an earlier call is reused as is, even if m_commonConfigPath
                // has changed since. Path.Combine joins the three segments with the directory
                // separator; if a later segment is an absolute path, the segments before it are
                // dropped.
                m_xmlOptions = Path.Combine(m_commonConfigPath, Consts.XMLDefaultPathConfigXML, Consts.XMLDefaultPathPrintReportXML);
            }

            /// Open the Xml document of the Defauls file
            XmlDocument xmlDoc = new XmlDocument();
            // With a null resolver the document does not fetch external resources such as DTDs or
            // external entities while loading, so only the content of the file itself is parsed.
            xmlDoc.XmlResolver = null;

            /// Load the file of defaults
            if (File.Exists(m_xmlOptions))
            {
                // The reader is used only to look at the raw text, so a blank file can be told
                // apart from one that has content before the XML parser is involved.
                using (StreamReader sr = new StreamReader(m_xmlOptions))
                {
                    // ReadToEnd pulls the whole file into memory as one string; it is only tested
                    // for blankness and is never parsed itself.
                    string file = sr.ReadToEnd();

                    // Trim makes a file that holds only spaces, tabs or line breaks count as
                    // empty, so a file of just "\r\n  " takes the defaults path instead of
                    // reaching the XML parser.
                    if (file.Trim().Equals(""))
                    {
                        // On a blank file the defaults are applied and the method returns before
                        // any option field is touched, so every section option keeps the value it
                        // had before this call.
                        SetPrintingVariables();
                        return;
                    }
                    else
                    {
                        // The document is parsed again from the path rather than from the string
                        // already read. Malformed XML throws an XmlException here; nothing in this
                        // method catches it, so the caller receives it and none of the fields
                        // below are changed.
                        xmlDoc.Load(m_xmlOptions);
                    }
                }
            }
            else
            {
                /// Set the default settings
                SetPrintingVariables();

                // A missing file is handled like a blank one: SetPrintingVariables runs and no
                // option fields are read.
                return;
            }

            /// Reading the report area
            XmlNodeList defaultReport = xmlDoc.GetElementsByTagName(Consts.XMLCategoryReportSelection);

            // GetElementsByTagName finds elements with this name at any depth of the document, in
            // document order. If there are none, the loop body never runs and the report-selection
            // fields keep their earlier values. If there are several, the values read later
            // overwrite the earlier ones.
            foreach (XmlNode xmlNode in defaultReport)
            {
                // An element without children has nothing to read and is skipped. Unlike the
                // section blocks below, no object is replaced here; the values are written
                // straight into the class fields.
                if (xmlNode.HasChildNodes)
                {
                    /// Reading the childs of the node
                    foreach (XmlNode node in xmlNode.ChildNodes)
                    {
                        // Names are matched exactly, including any prefix and letter case.
                        // Children whose name matches no case, such as comments, text nodes or
                        // unknown elements, fall through the switch and are ignored. The case
                        // labels must be compile-time constants, so each Consts member used here
                        // is a const string.
                        switch (node.Name)
                        {
                            // Only the integer 1 turns the flag on: "1" gives true, while "0", "2"
                            // or "-1" give false. Text that is not an integer throws a
                            // FormatException, and a value outside the Int16 range throws an
                            // OverflowException.
                            case Consts.XMLPrintAll:
                                m_printAll = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                break;

                            // The paper setting is the only report-selection child that triggers a
                            // follow-up call: SetPrintingVariables runs right after m_paperA4 is
                            // set, so any values it works out from the paper setting match the new
                            // value. If the file has no such child, SetPrintingVariables is not
                            // called at all on this loaded path.
                            case Consts.XMLPaperA4:
                                m_paperA4 = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                SetPrintingVariables();
                                break;

                            // The output choice is kept as the raw element text without trimming
                            // or checking, so surrounding whitespace in the file becomes part of
                            // the value.
                            case Consts.XMLOutput:
                                m_output = node.InnerText.ToString();
                                break;

                            // The PDF file path is stored as written in the file. Nothing checks
                            // here that the path exists or is valid.
                            case Consts.XMLPDFFilePath:
                                m_pdfFilePath = node.InnerText.ToString();
                                break;

                            // The PDF folder path is likewise copied verbatim; an empty element
                            // stores an empty string.
                            case Consts.XMLPDFFolderPath:
                                m_pdfFolderPath = node.InnerText.ToString();
                                break;

                            // A positive number turns single-page printing on and gives the page
                            // to preview. The file counts pages from 1, while previewPageNumber
                            // counts from 0.
                            case Consts.XMLPrintPage:
                                if (Convert.ToInt16(node.InnerText.ToString()) > 0)
                                {
                                    m_printPage = true;
                                    // The value is converted a second time and then lowered by
                                    // one: "3" gives previewPageNumber 2, and "1" gives 0.
                                    previewPageNumber = Convert.ToInt16(node.InnerText.ToString()) - 1;
                                }
                                else
                                {
                                    // Zero or any negative value turns single-page printing off,
                                    // whatever the exact number was.
                                    m_printPage = false;
                                    // -1 marks that no preview page is chosen, which keeps it
                                    // apart from the valid zero-based page 0.
                                    previewPageNumber = -1;
                                }
                                break;
                        }
                    }
                }
            }

            /// Reading the option cover page
            XmlNodeList cPage = xmlDoc.GetElementsByTagName(Consts.XMLCoverPage);
            // Each section is read only when its tag occurs in the document. When it does not, the
            // section's field is left exactly as it was before the call and is not reset.
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // A new instance replaces the earlier cover page options before any child
                        // is read. Properties the file does not mention take whatever a new
                        // OptionCoverPage holds, not their previous values. An element that holds
                        // only text still counts as having children, so it also gets a fresh
                        // instance with nothing copied into it.
                        m_optionCoverPage = new PrintSettings.OptionCoverPage();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                // Selected is the only child the cover page understands; any other
                                // child of this element is ignored.
                                case Consts.XMLSelected:
                                    // The same 1-means-true rule applies as for the
                                    // report-selection flags, and the same conversion exceptions
                                    // escape for text that is not an integer.
                                    m_optionCoverPage.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option table of contents
            cPage = null;
            // The variable is reused for each section lookup in turn. Each lookup is independent
            // of the ones before it, so the section blocks could run in any order without changing
            // the result.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLTableOfContents);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // If the document has several table-of-contents elements with children,
                        // each one replaces the object again, so only the last one in document
                        // order survives.
                        m_optionTableOfContents = new PrintSettings.OptionTableOfContents();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    // Selected alone decides whether this section is included,
                                    // using the same conversion rule.
                                    m_optionTableOfContents.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option project information
            cPage = null;
            // Project information follows the same single-flag pattern as the cover page and the
            // table of contents.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLProjectInformation);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // The previous project information object is thrown away here, even if the
                        // file leaves Selected out.
                        m_optionProjectInformation = new PrintSettings.OptionProjectInformation();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionProjectInformation.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option legend of classification
            cPage = null;
            // The classification legend and the node and lateral legends below are three different
            // elements that all map to the same OptionLegendOfClassification type but fill
            // separate fields.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLLegendofClassification);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // This instance goes into m_optionLegendOfClassification, which only this
                        // element's data fills.
                        m_optionLegendOfClassification = new PrintSettings.OptionLegendOfClassification();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    // Only Selected is read for the legend; other members of
                                    // OptionLegendOfClassification keep what a new instance holds.
                                    m_optionLegendOfClassification.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option node legend of classification
            cPage = null;
            // This element name differs from the plain legend one, so the two legends are set
            // independently in the same file.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLNodeLegendofClassification);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // Although the element is about nodes, the object created is the same
                        // legend type as above, stored in m_optionNodeLegendOfClassification.
                        m_optionNodeLegendOfClassification = new PrintSettings.OptionLegendOfClassification();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionNodeLegendOfClassification.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option lateral legend of classification
            cPage = null;
            // The lateral legend is the third use of the legend type, with its own element name.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLLateralLegendofClassification);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionLateralLegendOfClassification is replaced here and only its
                        // Selected flag is read below.
                        m_optionLateralLegendOfClassification = new PrintSettings.OptionLegendOfClassification();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionLateralLegendOfClassification.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option section profile
            cPage = null;
            // The section profile and the lateral profile share OptionProfileReport and read the
            // same two children.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLSectionProfile);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // A fresh profile object resets ShowAbandoned as well as Selected whenever
                        // this element is present with children.
                        m_optionSectionProfile = new PrintSettings.OptionProfileReport();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionSectionProfile.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // ShowAbandoned is read independently of Selected, so a file can
                                // turn it on even for a profile that is not selected.
                                case Consts.XMLShowAbandoned:
                                    m_optionSectionProfile.ShowAbandoned = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option lateral profile
            cPage = null;
            // The lateral profile repeats the section profile logic against its own element and
            // field.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLLateralProfile);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // This replaces m_optionLateralProfile, leaving m_optionSectionProfile
                        // untouched.
                        m_optionLateralProfile = new PrintSettings.OptionProfileReport();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionLateralProfile.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowAbandoned:
                                    m_optionLateralProfile.ShowAbandoned = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option section summary
            cPage = null;
            // The section and lateral summaries share OptionSummary and each read Selected,
            // ShowObsremarks and ShowAbandoned.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLSectionSummary);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // Any of the three flags the file leaves out takes the value a new
                        // OptionSummary holds.
                        m_optionSectionSummary = new PrintSettings.OptionSummary();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionSectionSummary.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // The ShowObsremarks element name is shared with other sections;
                                // it is told apart only by which parent element it sits under.
                                case Consts.XMLShowObsremarks:
                                    m_optionSectionSummary.ShowObsremarks = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowAbandoned:
                                    m_optionSectionSummary.ShowAbandoned = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option lateral summary
            cPage = null;
            // The lateral summary is read the same way into its own field.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLLateralSummary);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionLateralSummary is rebuilt here, independently of
                        // m_optionSectionSummary.
                        m_optionLateralSummary = new PrintSettings.OptionSummary();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionLateralSummary.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowObsremarks:
                                    m_optionLateralSummary.ShowObsremarks = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowAbandoned:
                                    m_optionLateralSummary.ShowAbandoned = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option section inspection
            cPage = null;
            // Section inspection reads the largest set of children; almost all of them are flags,
            // but Scale is a number and SpecialFormat is free text.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLSectionInspection);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // Every property not named in the file takes the value a new
                        // OptionSectionInspection holds, so a partial element does not keep older
                        // settings.
                        m_optionSectionInspection = new PrintSettings.OptionSectionInspection();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionSectionInspection.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // Scale keeps the parsed integer itself instead of comparing it
                                // with 1, so "50" stores 50. No range check is done here; "0" or a
                                // negative value is stored as is, and a value above 32767 throws
                                // an OverflowException.
                                case Consts.XMLScale:
                                    m_optionSectionInspection.Scale = Convert.ToInt16(node.InnerText);
                                    break;
                                // PipeStatAtNodeCenter is a plain flag; only 1 turns it on.
                                case Consts.XMLPipeStatAtNodeCenter:
                                    m_optionSectionInspection.PipeStatAtNodeCenter = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // GraphicalLayout, ShowGrade and ShowObsCode are separate flags
                                // read the same way.
                                case Consts.XMLGraphicalLayout:
                                    m_optionSectionInspection.GraphicalLayout = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowGrade:
                                    m_optionSectionInspection.ShowGrade = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowObsCode:
                                    m_optionSectionInspection.ShowObsCode = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // ShowObsremarks here sets the inspection option, not the summary
                                // option that uses the same element name.
                                case Consts.XMLShowObsremarks:
                                    m_optionSectionInspection.ShowObsremarks = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // The time code display and its MPEG form are two separate flags,
                                // and each is read on its own.
                                case Consts.XMLShowTimecode:
                                    m_optionSectionInspection.ShowTimecode = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLTimecodeMPEG:
                                    m_optionSectionInspection.TimecodeMPEG = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // ShowPicture and PictureName are separate flags, so a picture
                                // name can be set while pictures are turned off.
                                case Consts.XMLShowPicture:
                                    m_optionSectionInspection.ShowPicture = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPictureName:
                                    m_optionSectionInspection.PictureName = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // PrintSmallPic is read as a flag in the same way.
                                case Consts.XMLPrintSmallPic:
                                    m_optionSectionInspection.PrintSmallPic = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // SpecialFormat is kept as raw text, so an empty element stores an
                                // empty string and no conversion error can happen on this child.
                                case Consts.XMLSpecialFormat:
                                    m_optionSectionInspection.SpecialFormat = node.InnerText.ToString();
                                    break;
                                // Duplex and PrintOnce are independent flags under the same
                                // parent.
                                case Consts.XMLDuplex:
                                    m_optionSectionInspection.Duplex = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPrintOnce:
                                    m_optionSectionInspection.PrintOnce = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // PrintWRCColour is read as a flag; it occurs only under the
                                // inspection elements.
                                case Consts.XMLPrintWRCColour:
                                    m_optionSectionInspection.PrintWRCColour = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option section inspection pictures
            cPage = null;
            // The inspection pictures element gives its own PictureName and ShowObsremarks, apart
            // from those of the inspection element.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLSectionInspectionPictures);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionSectionInspectionPictures is replaced here, and the values the
                        // file leaves out come from the new instance.
                        m_optionSectionInspectionPictures = new PrintSettings.OptionSectionInspectionPictures();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionSectionInspectionPictures.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // PicturesPerPage stores the parsed integer directly: "4" stores
                                // 4, and "0" stores 0 with no check at this point.
                                case Consts.XMLPicturesPerPage:
                                    m_optionSectionInspectionPictures.PicturesPerPage = Convert.ToInt16(node.InnerText.ToString());
                                    break;
                                // PictureName here is the pictures section's own flag, read with
                                // the 1-means-true rule.
                                case Consts.XMLPictureName:
                                    m_optionSectionInspectionPictures.PictureName = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowObsremarks:
                                    m_optionSectionInspectionPictures.ShowObsremarks = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // PrintOnce is read the same way as in the other sections.
                                case Consts.XMLPrintOnce:
                                    m_optionSectionInspectionPictures.PrintOnce = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option section drawings
            cPage = null;
            // Section drawings reuse the pictures option type but read only Selected and PrintOnce
            // from the file.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLSectionDrawings);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // Because of the shared type, PicturesPerPage and the other picture
                        // properties exist on this object too, but they only ever hold the values
                        // a new instance starts with.
                        m_optionSectionDrawings = new PrintSettings.OptionSectionInspectionPictures();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionSectionDrawings.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // PrintOnce is the only setting for drawings besides Selected.
                                case Consts.XMLPrintOnce:
                                    m_optionSectionDrawings.PrintOnce = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option inclination
            cPage = null;
            // Inclination options have their own type with four flags, including the VAV mode.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLSectionInclination);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionInclination is replaced with a new instance before its children
                        // are read.
                        m_optionInclination = new PrintSettings.OptionInclination();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionInclination.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // The VAV element fills the ModeVAV property; the element name and
                                // the property name differ.
                                case Consts.XMLVAV:
                                    m_optionInclination.ModeVAV = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // ShowInc and SmoothInc are independent flags, so smoothing can be
                                // set even when ShowInc is off.
                                case Consts.XMLShowInc:
                                    m_optionInclination.ShowInc = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLSmoothInc:
                                    m_optionInclination.SmoothInc = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }


            /// Reading the option node inspection
            cPage = null;
            // Node inspection adds Portrait and PrintSeparate to the usual Selected and PrintOnce.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLNodeInspection);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionNodeInspection is replaced here, so leaving a flag out gives the
                        // new instance's value.
                        m_optionNodeInspection = new PrintSettings.OptionNodeInspection();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionNodeInspection.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // Portrait is read as a flag; only 1 sets it.
                                case Consts.XMLPortrait:
                                    m_optionNodeInspection.Portrait = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // PrintSeparate also appears under the node and satellite picture
                                // and drawing elements, each time for its own object.
                                case Consts.XMLPrintSeparate:
                                    m_optionNodeInspection.PrintSeparate = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPrintOnce:
                                    m_optionNodeInspection.PrintOnce = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option node inspection pictures
            cPage = null;
            // Node inspection pictures mirror the section pictures, with PrintSeparate in place of
            // ShowObsremarks.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLNodeInspectionPictures);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionNodeInspectionPictures is replaced with a new instance before
                        // reading.
                        m_optionNodeInspectionPictures = new PrintSettings.OptionNodeInspectionPictures();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionNodeInspectionPictures.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // PicturesPerPage is stored as a number, as in the section
                                // pictures, and an out-of-range value throws an OverflowException.
                                case Consts.XMLPicturesPerPage:
                                    m_optionNodeInspectionPictures.PicturesPerPage = Convert.ToInt16(node.InnerText.ToString());
                                    break;
                                case Consts.XMLPictureName:
                                    m_optionNodeInspectionPictures.PictureName = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPrintSeparate:
                                    m_optionNodeInspectionPictures.PrintSeparate = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPrintOnce:
                                    m_optionNodeInspectionPictures.PrintOnce = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option node drawings
            cPage = null;
            // Node drawings use the node pictures type and read Selected, PrintSeparate and
            // PrintOnce.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLNodeDrawings);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // PicturesPerPage and PictureName on this object are never set from the
                        // file and keep the values a new instance holds.
                        m_optionNodeDrawings = new PrintSettings.OptionNodeInspectionPictures();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionNodeDrawings.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPrintSeparate:
                                    m_optionNodeDrawings.PrintSeparate = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPrintOnce:
                                    m_optionNodeDrawings.PrintOnce = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option satellite system inspection
            cPage = null;
            // Satellite inspection reads the same children as section inspection, plus
            // PrintSeparate.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLSatelliteSystemInspection);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionSatelliteInspection is replaced here, separately from the
                        // section inspection object.
                        m_optionSatelliteInspection = new PrintSettings.OptionSatelliteInspection();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionSatelliteInspection.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // Scale is stored as a number, as in the section inspection, so
                                // "100" stores 100 and anything that is not an integer throws.
                                case Consts.XMLScale:
                                    m_optionSatelliteInspection.Scale = Convert.ToInt16(node.InnerText);
                                    break;
                                case Consts.XMLPipeStatAtNodeCenter:
                                    m_optionSatelliteInspection.PipeStatAtNodeCenter = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGraphicalLayout:
                                    m_optionSatelliteInspection.GraphicalLayout = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowGrade:
                                    m_optionSatelliteInspection.ShowGrade = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowObsCode:
                                    m_optionSatelliteInspection.ShowObsCode = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowObsremarks:
                                    m_optionSatelliteInspection.ShowObsremarks = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowTimecode:
                                    m_optionSatelliteInspection.ShowTimecode = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLTimecodeMPEG:
                                    m_optionSatelliteInspection.TimecodeMPEG = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowPicture:
                                    m_optionSatelliteInspection.ShowPicture = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPictureName:
                                    m_optionSatelliteInspection.PictureName = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPrintSmallPic:
                                    m_optionSatelliteInspection.PrintSmallPic = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // SpecialFormat is copied as raw text and is never converted.
                                case Consts.XMLSpecialFormat:
                                    m_optionSatelliteInspection.SpecialFormat = node.InnerText.ToString();
                                    break;
                                case Consts.XMLDuplex:
                                    m_optionSatelliteInspection.Duplex = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // PrintSeparate exists here but not in the section inspection
                                // block; the section inspection does not read it.
                                case Consts.XMLPrintSeparate:
                                    m_optionSatelliteInspection.PrintSeparate = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPrintOnce:
                                    m_optionSatelliteInspection.PrintOnce = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPrintWRCColour:
                                    m_optionSatelliteInspection.PrintWRCColour = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option satellite system inspection pictures
            cPage = null;
            // Satellite inspection pictures combine the section pictures children with
            // PrintSeparate.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLSatelliteSystemInspectionPictures);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionSatelliteInspectionPictures is replaced with a new instance
                        // before reading.
                        m_optionSatelliteInspectionPictures = new PrintSettings.OptionSatelliteInspectionPictures();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionSatelliteInspectionPictures.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // PicturesPerPage is stored as the parsed integer, without any
                                // range check.
                                case Consts.XMLPicturesPerPage:
                                    m_optionSatelliteInspectionPictures.PicturesPerPage = Convert.ToInt16(node.InnerText.ToString());
                                    break;
                                case Consts.XMLPictureName:
                                    m_optionSatelliteInspectionPictures.PictureName = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLShowObsremarks:
                                    m_optionSatelliteInspectionPictures.ShowObsremarks = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPrintSeparate:
                                    m_optionSatelliteInspectionPictures.PrintSeparate = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPrintOnce:
                                    m_optionSatelliteInspectionPictures.PrintOnce = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option satellite system drawings
            cPage = null;
            // Satellite drawings reuse the satellite pictures type and read only Selected and
            // PrintOnce.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLSatelliteSystemDrawings);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // The picture-related properties of this object keep the values a new
                        // instance starts with.
                        m_optionSatelliteDrawings = new PrintSettings.OptionSatelliteInspectionPictures();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionSatelliteDrawings.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLPrintOnce:
                                    m_optionSatelliteDrawings.PrintOnce = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option statistics material
            cPage = null;
            // The statistics sections below all use OptionStatistics and read the same five
            // children, so each element only differs in which field it fills.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLStatisticsMaterial);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionStatisticsMaterial is replaced with a new instance before
                        // reading.
                        m_optionStatisticsMaterial = new PrintSettings.OptionStatistics();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionStatisticsMaterial.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                // The group flags are read independently of each other, so any mix
                                // of GroupALL, GroupSEC, GroupNOD and GroupLAT can be on at once.
                                case Consts.XMLGroupALL:
                                    m_optionStatisticsMaterial.GroupALL = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupSEC:
                                    m_optionStatisticsMaterial.GroupSEC = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupNOD:
                                    m_optionStatisticsMaterial.GroupNOD = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupLAT:
                                    m_optionStatisticsMaterial.GroupLAT = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option statistics inspected sections
            cPage = null;
            // Inspected-section statistics are read with the same five children into their own
            // field.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLStatisticsInspected);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionStatisticsInspected is replaced whenever this element has
                        // children.
                        m_optionStatisticsInspected = new PrintSettings.OptionStatistics();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionStatisticsInspected.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupALL:
                                    m_optionStatisticsInspected.GroupALL = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupSEC:
                                    m_optionStatisticsInspected.GroupSEC = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupNOD:
                                    m_optionStatisticsInspected.GroupNOD = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupLAT:
                                    m_optionStatisticsInspected.GroupLAT = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option statistics water protection zone
            cPage = null;
            // Water protection zone statistics follow the same statistics pattern.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLStatisticsWaterProtectionZone);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionStatisticsWaterProtectionZone gets a new instance here.
                        m_optionStatisticsWaterProtectionZone = new PrintSettings.OptionStatistics();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionStatisticsWaterProtectionZone.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupALL:
                                    m_optionStatisticsWaterProtectionZone.GroupALL = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupSEC:
                                    m_optionStatisticsWaterProtectionZone.GroupSEC = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupNOD:
                                    m_optionStatisticsWaterProtectionZone.GroupNOD = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupLAT:
                                    m_optionStatisticsWaterProtectionZone.GroupLAT = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option statistics profile
            cPage = null;
            // Profile statistics are read the same way into m_optionStatisticsProfile.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLStatisticsProfile);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // Group flags left out of the file take the values of the new instance.
                        m_optionStatisticsProfile = new PrintSettings.OptionStatistics();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionStatisticsProfile.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupALL:
                                    m_optionStatisticsProfile.GroupALL = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupSEC:
                                    m_optionStatisticsProfile.GroupSEC = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupNOD:
                                    m_optionStatisticsProfile.GroupNOD = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupLAT:
                                    m_optionStatisticsProfile.GroupLAT = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option statistics classification
            cPage = null;
            // Classification statistics follow the shared statistics pattern.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLStatisticsClassification);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionStatisticsClassification is rebuilt before its children are
                        // read.
                        m_optionStatisticsClassification = new PrintSettings.OptionStatistics();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionStatisticsClassification.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupALL:
                                    m_optionStatisticsClassification.GroupALL = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupSEC:
                                    m_optionStatisticsClassification.GroupSEC = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupNOD:
                                    m_optionStatisticsClassification.GroupNOD = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupLAT:
                                    m_optionStatisticsClassification.GroupLAT = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option statistics section type
            cPage = null;
            // Section type statistics use the same five children as the other statistics.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLStatisticsSectionType);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionStatisticsSectionType is replaced with a new instance here.
                        m_optionStatisticsSectionType = new PrintSettings.OptionStatistics();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionStatisticsSectionType.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupALL:
                                    m_optionStatisticsSectionType.GroupALL = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupSEC:
                                    m_optionStatisticsSectionType.GroupSEC = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupNOD:
                                    m_optionStatisticsSectionType.GroupNOD = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupLAT:
                                    m_optionStatisticsSectionType.GroupLAT = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option statistics wastewater type
            cPage = null;
            // Wastewater type statistics are read the same way.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLStatisticsWasteWaterType);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionStatisticsWasteWaterType is replaced before reading.
                        m_optionStatisticsWasteWaterType = new PrintSettings.OptionStatistics();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionStatisticsWasteWaterType.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupALL:
                                    m_optionStatisticsWasteWaterType.GroupALL = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupSEC:
                                    m_optionStatisticsWasteWaterType.GroupSEC = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupNOD:
                                    m_optionStatisticsWasteWaterType.GroupNOD = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupLAT:
                                    m_optionStatisticsWasteWaterType.GroupLAT = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Reading the option statistics construction year
            cPage = null;
            // Construction year statistics are the last section read; the ones read before do not
            // depend on it.
            cPage = xmlDoc.GetElementsByTagName(Consts.XMLStatisticsConstructionYear);
            if (cPage.Count > 0)
            {
                foreach (XmlNode xmlNode in cPage)
                {
                    if (xmlNode.HasChildNodes)
                    {
                        // m_optionStatisticsConstructionYear gets a fresh instance, and any group
                        // flags the file leaves out take that instance's values.
                        m_optionStatisticsConstructionYear = new PrintSettings.OptionStatistics();

                        /// Reading the childs of the node
                        foreach (XmlNode node in xmlNode.ChildNodes)
                        {
                            switch (node.Name)
                            {
                                case Consts.XMLSelected:
                                    m_optionStatisticsConstructionYear.Selected = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupALL:
                                    m_optionStatisticsConstructionYear.GroupALL = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupSEC:
                                    m_optionStatisticsConstructionYear.GroupSEC = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupNOD:
                                    m_optionStatisticsConstructionYear.GroupNOD = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                                case Consts.XMLGroupLAT:
                                    m_optionStatisticsConstructionYear.GroupLAT = Convert.ToInt16(node.InnerText.ToString()) == 1 ? true : false;
                                    break;
                            }
                        }
                    }
                }
            }

            /// Cleaning the object
            cPage = null;
        }
    }

    #endregion

}
