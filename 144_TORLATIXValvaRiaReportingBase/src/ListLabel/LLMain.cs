/*
 * Wraps one List & Label engine configured from a single PrintSettings object. The constructor
 * stores the settings, creates the engine, sets its options, copies the report variable texts into
 * it, hooks a print-options handler and registers the designer functions that report layouts can
 * call. Each designer function is a private handler that reads its arguments from
 * EvaluateFunctionEventArgs and writes ResultValue. Most handlers forward to PrintSettings, the
 * template catalog or drawing helpers, and many first set a fallback so bad input yields an empty
 * string, false, zero or the raw key. The culture and variable texts are read from PrintSettings
 * during construction, so it must be populated before the constructor runs. PrintPageNumber and
 * GetTemplateCaption_Extern are the public entry points used outside function evaluation.
 */
using TORLATIX.ValvaRia.Data.Interfaces;
using combit.Reporting;
using combit.Reporting.Dom;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Drawing.Imaging;

using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Template;
using ValvaRia.Core.Models.Conditions;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Draw.Common;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;

namespace TORLATIX.ValvaRia.Reporting.Base.ListLabel
{
    /// <summary>
    /// One instance owns one engine, and its handlers are instance methods bound to that engine's
    /// designer functions, so every evaluation reads this instance's PrintSettings.
    /// </summary>
    public class LLMain
    {

        #region Var
        /// <summary>
        /// Created in InitializeLL; the options, variables, print-options handler and designer
        /// functions are all attached to this instance.
        /// </summary>
        private combit.Reporting.ListLabel m_LL;

        /// <summary>
        /// Never reassigned after construction. Handlers read it at evaluation time, so later
        /// changes to its lookups are seen by designer functions, but the variable values were
        /// already copied when the engine was set up.
        /// </summary>
        private PrintSettings m_printSettings;

        #endregion

        #region Properties

        /// <summary>
        /// The setter swaps the engine without running InitializeLL again, so a replacement
        /// instance has none of the options, variables, handler or designer functions registered by
        /// this class.
        /// </summary>
        public combit.Reporting.ListLabel LL
        {
            get
            {
                return m_LL;
            }

            set
            {
                m_LL = value;
            }
        }

        #endregion

        #region Construtor
        /// <summary>
        /// The settings are stored before InitializeLL because initialization reads ReportCulture
        /// and every report variable text from them.
        /// </summary>
        public LLMain(PrintSettings pSettings)
        {
            m_printSettings = pSettings;

            InitializeLL();
        }
        #endregion

        #region Private methodes
        /// <summary>
        /// Order matters: the engine must exist before options are set, and variables and designer
        /// functions are registered before any project is loaded or printed, so both the designer
        /// and print runs see them.
        /// </summary>
        private void InitializeLL()
        {
            m_LL = new combit.Reporting.ListLabel();
            m_LL.LicensingInfo = @"YOUR_LICENSING_INFO";

            // Projects are treated as list projects, and AddVarsToFields lets templates reach
            // variables from table contexts as well.
            m_LL.AutoProjectType = combit.Reporting.LlProject.List;
            m_LL.AddVarsToFields = true;
            m_LL.DelayTableHeader = false;
            m_LL.Core.LlSetOption(217, 1);
            m_LL.Core.LlSetOption(148, 0);
            // Clearing first leaves the Excel maximum image resolution of 100 as the only export
            // option set here.
            m_LL.ExportOptions.Clear();
            m_LL.ExportOptions.Add(LlExportOption.ExcelMaxImageRes, "100");
            m_LL.Language = LLUtil.GetLanguage();
            m_LL.Unit = LlUnits.Millimeter_1_10;

            // The culture option is applied only when ReportCulture is set, and it passes the
            // culture's numeric LCID; otherwise the engine keeps its own default.
            if (m_printSettings.ReportCulture != null) {
                m_LL.Core.LlSetOption(65, m_printSettings.ReportCulture.LCID);
            }

            // The variable values are read from PrintSettings once, at this point.
            AddTranslatedReportVariables();

            // The handler runs when the engine asks for print options and sets the default output
            // values in m_LL_DefinePrintOptions.
            this.m_LL.DefinePrintOptions += m_LL_DefinePrintOptions;

            //db
            AddDesignerFunction("GetFieldValueByREF", "Get field value by Primary key, e.g. Use INS_Section_REF to get the details from SECTION table.", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetFieldValueByREF),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Primary key of row in table, e.g. 'INS_Section_REF'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Name of the table, e.g. 'SECTION'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Name of the field to be returned from the table, e.g. 'OBJ_ToNodeDepth'" }
                );

            // Each registration gives the designer name, a description, a group, the result type,
            // the handler and up to four parameter descriptions. A description starting with "[]"
            // marks that parameter as optional; see AddDesignerFunction.
            AddDesignerFunction("GetTemplateValueByKey", "Get value-list value by the value-list key, e.g. Use 'INS_Weather' to get the full name of the Weather", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetTemplateValueByKey),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Type of template used: PRJ/SEC/NOD/LAT, e.g 'SEC'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Name of the table to which the field belongs, written exactly as in the Database, e.g. 'SECINSP'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Name of the field for lookup, written exactly as in the Database, e.g. 'INS_Weather'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Variant, Description = "Database value of the value-list key, e.g. SECINSP.INS_Weather" }
                );

            // Takes the same four arguments as GetTemplateValueByKey, but the handler resolves the
            // value through the internal key instead.
            AddDesignerFunction("GetTemplateValueByInternalKey", "Get value-list value by the value-list internal key, e.g. Use 'INS_Weather' to get the full name of the Weather", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetTemplateValueByInternalKey),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Type of template used: PRJ/SEC/NOD/LAT, e.g 'SEC'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Name of the table to which the field belongs, written exactly as in the Database, e.g. 'SECINSP'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Name of the field for lookup, written exactly as in the Database, e.g. 'INS_Weather'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Variant, Description = "Database value of the value-list internal key, e.g. SECINSP.INS_Weather" }
                );

            // The handler fixes the table to NODPART, so this form takes only the part type, the
            // column and the key.
            AddDesignerFunction("GetTemplateValueForNodePartByKey", "Get value-list value by the value-list key, e.g. Use 'NOP_Material' to get the full name of the Material used for this Node Part", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetTemplateValueForNodePartByKey),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Type of NODPART used: ACC/BEN/CHA/CHN/COV/GRD/INV/LAN/NOD/RES/SHA/TAP/TOP/UKN, e.g 'COV' for 'Cover'; 'SHA' for 'Shaft'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Name of the field for lookup, written exactly as in the Database, e.g. 'NOP_Material'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Variant, Description = "Database value of the value-list key, e.g. NODPART.NOP_Material" }
                );

            // The last two parameters are optional, so the minimum is two.
            // GetTemplateCaption_Extern calls the same handler with exactly two.
            AddDesignerFunction("GetTemplateCaption", "Get the caption of a field for a specific view", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetTemplateCaption),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Name of the view: e.g 'detail_s'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Name of the field, written exactly as in the Database, e.g. 'INS_Weather'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Variant, Description = "[]Default value of the caption, if not filled in: empty-string" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "[]Strip at end like [unit] and *, if not filled in: empty-string, e.g. 'All' 'star,unit'" }
                );

            // Both arguments are passed as text to PrintSettings.GetTemplateFieldUnit.
            AddDesignerFunction("GetTemplateFieldUnit", "Get the unit of a field for a specific view", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetTemplateFieldUnit),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Name of the view: e.g 'detail_s'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Name of the field, written exactly as in the Database, e.g. 'INS_Weather'" }
                );

            // The handler falls back to symbol number 2 when any of the three arguments is missing
            // or empty.
            AddDesignerFunction("GetNodeSymbolFileName", "Get the filename of the StartNode/EndNode symbol", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetNodeSymbolFileName),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Template PK, e.g. SECINSP.INS_Template_REF" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Start/End node PK, e.g. SECTION.OBJ_FromNode_REF" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Opcode for the start/end observation. e.g. SECOBS.OBS_OpCode" }
                );

            // Both primary keys must parse as GUIDs; otherwise the handler asks for the symbol
            // file of number -1.
            AddDesignerFunction("GetWaterFlowSymbolFileName", "Get the filename of the waterflow symbol", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetWaterFlowSymbolFileName),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Section PK, 'SECTION.OBJ_PK'" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Inspection PK, e.g. SECINSP.INS_PK" }
                );

            // The handler only checks the second argument for being blank. The node part it reads
            // is the first row returned for the node primary key.
            AddDesignerFunction("GetNODPARTByNodePK", "Access the NODPART table by the NodePK, type of NODPART, and the required NODPART.Fieldname", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetNODPARTByNodePK),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Node PK" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Type of NODPART, e.g. 'COV' for node cover, 'INV' for node invert, etc." },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Name of the field to be returned from the NODPART table. e.g. 'NOP_Steps'" }
                );

            // The Ext variants take the catalog flag and the opcode. Section and plain forms share
            // one handler; the node form uses a wrapper that passes MainObjectType.Node.
            AddDesignerFunction("GetObservationColourRGBExt", "Get the corresponding defect colour", "Database Access", combit.Reporting.LlParamType.Integer,
                new combit.Reporting.EvaluateFunctionHandler(GetObservationColorRGB),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Integer, Description = "Grade value" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Boolean, Description = "Is a catalog entry" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "OpCode" }
                );

            AddDesignerFunction("GetNodeObservationColourRGBExt", "Get the corresponding defect colour", "Database Access", combit.Reporting.LlParamType.Integer,
                new combit.Reporting.EvaluateFunctionHandler(GetNodeObservationColorRGB),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Integer, Description = "Grade value" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Boolean, Description = "Is a catalog entry" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "OpCode" }
                );

            // With one argument, Parameter2 is not a bool, so the handler takes the
            // category-by-grade branch instead of the opcode branch.
            AddDesignerFunction("GetObservationColourRGB", "Get the corresponding defect colour", "Database Access", combit.Reporting.LlParamType.Integer,
                new combit.Reporting.EvaluateFunctionHandler(GetObservationColorRGB),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Integer, Description = "Grade value" }
                );

            AddDesignerFunction("GetTemplateUnit", "Get the template unit of measure", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetTemplateUnit),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Template PK, 'INS_Template_REF' or 'PRJ_DefTemplate_REF'" }
                );

            // No arguments; the handler looks up the project-level image with an empty id.
            AddDesignerFunction("GetValvaRiaDrawImagePathForProject", "Get the ValvaRia Draw image path assigned to project", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetValvaRiaDrawImagePathForProject)
                );

            AddDesignerFunction("GetValvaRiaDrawImagePath", "Get the ValvaRia Draw image path assigned to specific item", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetValvaRiaDrawImagePath),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "GUID" }
                );

            // The three text arguments are forwarded verbatim to PrintSettings.GetFieldBySql.
            AddDesignerFunction("GetFieldBySql", "Get field value using SQL query.", "Database Access", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(GetFieldBySql),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Table name" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Field name" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Where constraint" }
                );


            //draw
            AddDesignerFunction("GetValvaRiaDrawSymbolsLegend", "Get the ValvaRia Draw symbols legend image", "Draw Images", combit.Reporting.LlParamType.GraphicFromImage,
                new combit.Reporting.EvaluateFunctionHandler(GetValvaRiaDrawSymbolsLegend)
                );

            // Returns false when the argument is not a GUID.
            AddDesignerFunction("IsImageInLandscape", "Check if the ValvaRia Draw image assigned to specific item is in landscape", "Draw Images", combit.Reporting.LlParamType.Boolean,
                new combit.Reporting.EvaluateFunctionHandler(IsImageInLandscape),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "GUID" }
                );

            //file
            AddDesignerFunction("IsFileExists", "Check if the file exists", "File information", combit.Reporting.LlParamType.Boolean,
                new combit.Reporting.EvaluateFunctionHandler(IsFileExists),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "File path to check" }
                );

            // No arguments; it checks the project-level image, addressed by an empty id.
            AddDesignerFunction("IsProjectImageInLandscape", "Check if the ValvaRia Draw image assigned to the project is in landscape", "Draw Images", combit.Reporting.LlParamType.Boolean,
                new combit.Reporting.EvaluateFunctionHandler(IsProjectImageInLandscape)
                );

            //Pictures
            this.AddDesignerFunction("ResizePicture", "Change picture size", "Picture functions", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(ResizePicture),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Path of picture relative Project, e.g Picture/Sec/12345.jpg" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Integer, Description = "Width of the target image [SCM], e.g. 80000" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Integer, Description = "Height of the target image [SCM], e.g. 60000" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "[]Options DPI and Quality, e.g. dpi=300;q=30" }
                );

            //File + folder
            this.AddDesignerFunction("PathCombineProject", "Combine file path relative to project root", "Picture functions", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(PathCombineProject),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "PathPart 1, e.g Picture/Sec" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "[]PathPart 2, 12345.jpg" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "[]PathPart 3" },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "[]PathPart 4" }
                );

            // The designer sees this name, while the handler that runs is RTFtoPlainText.
            this.AddDesignerFunction("RTFtoPlainTextCompatibleWithWindows10", "Converts RTF text to plain text - working also on Windows 10 system", "String functions", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(RTFtoPlainText),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "RTF text" }
            );

            // The single parameter has no description; the output is always formatted as
            // dd.MM.yyyy, or is empty.
            this.AddDesignerFunction("StringToSimpleDate", "Converts string to date in format dd.MM.yyyy", "Date functions", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(ConvertStringToSimpleDate),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text }
            );

            // The position is 1-based over X, Y and Z of the first two points, so only positions 1
            // to 6 return a value; see ParseShapeWKT.
            this.AddDesignerFunction("ParseShapeWKT", "Parse Shape WKT into separate values", "String functions", combit.Reporting.LlParamType.Text,
                new combit.Reporting.EvaluateFunctionHandler(ParseShapeWKT),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text },
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Integer, Description = "Position value" }
            );

            // The handler returns 0 without a current section template, and 2 when the column has
            // no precision.
            this.AddDesignerFunction("GetPrecisionFromSectionTemplate", "Returns decimal precision for given column", "String functions", combit.Reporting.LlParamType.Integer,
                new combit.Reporting.EvaluateFunctionHandler(this.GetPrecisionFromSectionTemplate),
                new combit.Reporting.DesignerFunctionParameter() { Type = combit.Reporting.LlParamType.Text, Description = "Column with decimal values" }
            );
        }

        /// <summary>
        /// Builds one DesignerFunction and adds it to the engine. Parameters fill Parameter1 to
        /// Parameter4 by position. MinimalParameters is the count of parameters without the "[]"
        /// prefix, and MaximumParameters is the total. Example: GetTemplateCaption passes four
        /// parameters, two marked "[]", giving a minimum of 2 and a maximum of 4. Every
        /// registration here passes at most four parameters, which matches the four slots.
        /// </summary>
        private void AddDesignerFunction(string functionName, string description, string groupName, combit.Reporting.LlParamType resultType, combit.Reporting.EvaluateFunctionHandler evalHandler, params combit.Reporting.DesignerFunctionParameter[] paramArray)
        {
            combit.Reporting.DesignerFunction Func = new combit.Reporting.DesignerFunction();

            Func.FunctionName = functionName;
            Func.Description = description;
            Func.GroupName = groupName;

            // The minimum is only a count, so each registration lists its optional parameters
            // after the required ones.
            short minParams = 0;
            for (int i = 0; i < paramArray.Length; i++)
            {
                // Replace removes every "[]" in the text, not only the prefix, so the designer
                // shows the plain description.
                if (paramArray[i].Description.StartsWith("[]"))
                {
                    paramArray[i].Description = paramArray[i].Description.Replace("[]", "");
                    // This is an optional parameter, see http://support.combit.net/kb/article/1276 for details.
                }
                else
                {
                    minParams++;
                }

                switch (i)
                {
                    case 0:
                        Func.Parameter1 = paramArray[i];
                        break;

                    case 1:
                        Func.Parameter2 = paramArray[i];
                        break;

                    case 2:
                        Func.Parameter3 = paramArray[i];
                        break;

                    case 3:
                        Func.Parameter4 = paramArray[i];
                        break;
                }
            }

            Func.MinimalParameters = minParams;
            Func.MaximumParameters = (short)paramArray.Length;
            Func.ResultType = resultType;
            // The engine calls the handler whenever the designer or a print run evaluates the
            // function, and the handler's ResultValue becomes the function result.
            Func.EvaluateFunction += evalHandler;

            m_LL.DesignerFunctions.Add(Func);
        }

        /// <summary>
        /// Add Report specific variables in the current language
        /// </summary>
        private void AddTranslatedReportVariables()
        {
            //Reports Node All
            m_LL.Variables.Add("Report.Node.Cover", m_printSettings.ReportNode_Cover);
            // Each variable name maps to a PrintSettings text captured here. Assigning those
            // properties later does not change what the engine holds.
            m_LL.Variables.Add("Report.Node.Shaft", m_printSettings.ReportNode_Shaft);
            m_LL.Variables.Add("Report.Node.Chamber", m_printSettings.ReportNode_Chamber);
            m_LL.Variables.Add("Report.Node.Entries", m_printSettings.ReportNode_Entries);
            m_LL.Variables.Add("Report.Node.Access", m_printSettings.ReportNode_Access);
            m_LL.Variables.Add("Report.Node.Benching", m_printSettings.ReportNode_Benching);
            m_LL.Variables.Add("Report.Node.Channel", m_printSettings.ReportNode_Channel);
            m_LL.Variables.Add("Report.Node.Taper", m_printSettings.ReportNode_Taper);
            m_LL.Variables.Add("Report.Node.Invert", m_printSettings.ReportNode_Invert);
            m_LL.Variables.Add("Report.Node.Observations", m_printSettings.ReportNode_Observations);
            m_LL.Variables.Add("Report.Node.GeneralInformation", m_printSettings.ReportNode_GeneralInformation);
            m_LL.Variables.Add("Report.Node.LowerZone", m_printSettings.ReportNode_LowerZone);
            m_LL.Variables.Add("Report.Node.TopRings", m_printSettings.ReportNode_TopRings);
            m_LL.Variables.Add("Report.Node.Landing", m_printSettings.ReportNode_Landing);
            m_LL.Variables.Add("Report.Node.ReducingSlab", m_printSettings.ReportNode_ReducingSlab);
            m_LL.Variables.Add("Report.Node.Insert", m_printSettings.ReportNode_Insert);
            m_LL.Variables.Add("Report.Node.Other", m_printSettings.ReportNode_Other);
            m_LL.Variables.Add("Report.Node.Seal", m_printSettings.ReportNode_Seal);
            m_LL.Variables.Add("Report.Node.Valve", m_printSettings.ReportNode_Valve);
            m_LL.Variables.Add("Report.Node.Trap", m_printSettings.ReportNode_Trap);
            m_LL.Variables.Add("Report.Node.Bearing", m_printSettings.ReportNode_Bearing);
            m_LL.Variables.Add("Report.Node.GeneralInspectionInformation", m_printSettings.ReportNode_GeneralInspectionInformation);
            m_LL.Variables.Add("Report.Node.Frame", m_printSettings.ReportNode_Frame);
            m_LL.Variables.Add("Report.Node.Connections", m_printSettings.ReportNode_Connections);

            // ProjectReports.cs
            m_LL.Variables.Add("Report.Project.Project", m_printSettings.ReportProject_Project);
            m_LL.Variables.Add("Report.Project.Client", m_printSettings.ReportProject_Client);
            m_LL.Variables.Add("Report.Project.Contractor", m_printSettings.ReportProject_Contractor);
            m_LL.Variables.Add("Report.Project.Manager", m_printSettings.ReportProject_Manager);
            m_LL.Variables.Add("Report.Project.Applicant", m_printSettings.ReportProject_Applicant);
            m_LL.Variables.Add("Report.Project.Authority", m_printSettings.ReportProject_Authority);
            m_LL.Variables.Add("Report.Project.Study", m_printSettings.ReportProject_Study);
            m_LL.Variables.Add("Report.Project.Summary", m_printSettings.ReportProject_Summary);
            m_LL.Variables.Add("Report.Project.DrawSymbolsLegend", m_printSettings.ReportProject_DrawSymbolsLegend);

            //Reports Section - Inclination
            m_LL.Variables.Add("Report.Inclination.Measured_Inc", m_printSettings.ReportInclination_Measured_Inc);
            m_LL.Variables.Add("Report.Inclination.Required_Inc", m_printSettings.ReportInclination_Required_Inc);
            m_LL.Variables.Add("Report.Inclination.Class_A", m_printSettings.ReportInclination_Class_A);
            m_LL.Variables.Add("Report.Inclination.Class_B", m_printSettings.ReportInclination_Class_B);
            m_LL.Variables.Add("Report.Inclination.Class_C", m_printSettings.ReportInclination_Class_C);
            m_LL.Variables.Add("Report.Inclination.Fi", m_printSettings.ReportInclination_Fi);
            m_LL.Variables.Add("Report.Inclination.Sack", m_printSettings.ReportInclination_Sack);
            m_LL.Variables.Add("Report.Inclination.Start_altitude", m_printSettings.ReportInclination_Start_altitude);
            m_LL.Variables.Add("Report.Inclination.End_altitude", m_printSettings.ReportInclination_End_altitude);
            m_LL.Variables.Add("Report.Inclination.Measured_Distance", m_printSettings.ReportInclination_Measured_Distance);
            m_LL.Variables.Add("Report.Inclination.F_Pipe", m_printSettings.ReportInclination_F_Pipe);
            m_LL.Variables.Add("Report.Inclination.Pipe_Class", m_printSettings.ReportInclination_Pipe_Class);
            //Reports Section - SectionReports.cs
            m_LL.Variables.Add("Report.Section.All_Sections", m_printSettings.ReportSection_All_Sections);
            // The section and lateral totals, lengths and counts come precomputed from
            // PrintSettings; nothing here derives them.
            m_LL.Variables.Add("Report.Section.All_Laterals", m_printSettings.ReportSection_All_Laterals);
            m_LL.Variables.Add("Report.Section.Sewer_Network.Total_Length", m_printSettings.ReportSection_Sewer_Network_Total_Length);
            m_LL.Variables.Add("Report.Section.Lateral_Network.Total_Length", m_printSettings.ReportSection_Lateral_Network_Total_Length);

            m_LL.Variables.Add("Report.Section.Sewer_Network.Inspected_Length", m_printSettings.ReportSection_Sewer_Network_Inspected_Length);
            m_LL.Variables.Add("Report.Section.Lateral_Network.Inspected_Length", m_printSettings.ReportSection_Lateral_Network_Inspected_Length);
            m_LL.Variables.Add("Report.Section.Sewer_Network.Not_Inspected_Length", m_printSettings.ReportSection_Sewer_Network_Not_Inspected_Length);
            m_LL.Variables.Add("Report.Section.Lateral_Network.Not_Inspected_Length", m_printSettings.ReportSection_Lateral_Network_Not_Inspected_Length);
            
            m_LL.Variables.Add("Report.Section.Abandoned", m_printSettings.ReportSection_Abandoned);
            m_LL.Variables.Add("Report.Section.Total_Abandoned_Inspections", m_printSettings.ReportSection_Total_Abandoned_Inspections);
            m_LL.Variables.Add("Report.Section.Total_Abandoned_Lateral_Inspections", m_printSettings.ReportSection_Total_Abandoned_Lateral_Inspections);
            m_LL.Variables.Add("Report.Section.Lateral", m_printSettings.ReportSection_Lateral);
            
            m_LL.Variables.Add("Report.Section.House_Connections.Total_Length", m_printSettings.ReportSection_House_Connections_Total_Length);
            m_LL.Variables.Add("Report.Section.House_Connections.Inspected_Length", m_printSettings.ReportSection_House_Connections_Inspected_Length);
            m_LL.Variables.Add("Report.Section.House_Connections.Not_Inspected_Length", m_printSettings.ReportSection_House_Connections_Not_Inspected_Length);

            m_LL.Variables.Add("Report.Section.Number_Of_Sections", m_printSettings.ReportSection_Number_Of_Sections);
            m_LL.Variables.Add("Report.Section.Number_Of_Laterals", m_printSettings.ReportSection_Number_Of_Laterals);
            m_LL.Variables.Add("Report.Section.Number_Of_House_Connections", m_printSettings.ReportSection_Number_Of_House_Connections);

            m_LL.Variables.Add("Report.Section.Number_Of_Photos", m_printSettings.ReportSection_Number_Of_Photos);
            m_LL.Variables.Add("Report.Section.Number_Of_SectionInspecion_Photos", m_printSettings.ReportSection_Number_Of_SectionInspecion_Photos);
            m_LL.Variables.Add("Report.Section.Number_Of_SectionInspecion_Videos", m_printSettings.ReportSection_Number_Of_SectionInspecion_Videos);
            m_LL.Variables.Add("Report.Section.Number_Of_LateralInspecion_Photos", m_printSettings.ReportSection_Number_Of_LateralInspecion_Photos);
            m_LL.Variables.Add("Report.Section.Number_Of_LateralInspecion_Videos", m_printSettings.ReportSection_Number_Of_LateralInspecion_Videos);
            m_LL.Variables.Add("Report.Section.Number_Of_SectionInspecion_Scans", m_printSettings.ReportSection_Number_Of_SectionInspecion_Scans);

            m_LL.Variables.Add("Report.Section.Number_Of_Section_Inclinations", m_printSettings.ReportSection_Number_Of_Section_Inclinations);

            // Report Lateral
            m_LL.Variables.Add("Report.Lateral.Pieces", m_printSettings.ReportLateral_Pieces);
            m_LL.Variables.Add("Report.Lateral.MainSection", m_printSettings.ReportLateral_MainSection);
            m_LL.Variables.Add("Report.Lateral.MainNode", m_printSettings.ReportLateral_MainNode);
            m_LL.Variables.Add("Report.Lateral.Lateral", m_printSettings.ReportLateral_Lateral);
            m_LL.Variables.Add("Report.Lateral.ClockPosition", m_printSettings.ReportLateral_Clock_Position);

            // Report Observation
            m_LL.Variables.Add("Report.Observation.Grade", m_printSettings.ReportObservation_Grade);

            m_LL.Variables.Add("Report.Page", m_printSettings.ReportPage);

            // Registered with an empty string so templates can reference Report.Logo; this class
            // never fills it.
            m_LL.Variables.Add("Report.Logo", String.Empty);

            // Exposes the running application's version to templates.
            m_LL.Variables.Add("Application.Version", TORLATIXCommon.Application.Version);
        }

        /// <summary>
        /// Each call sets four local project parameters: the output file name, the PDF export
        /// filter, one copy and a start page of 1.
        /// </summary>
        private void m_LL_DefinePrintOptions(object sender, EventArgs e)
        {
            //NOTE  hidden parameters?
            AddProjectParameter_Value(LlProjectParameter.PrintFileName, "ValvaRiaVX.pdf");
            AddProjectParameter_Value(LlProjectParameter.CurrentExportFilter, "PDF");
            AddProjectParameter_Value(LlProjectParameter.Copies, "1");
            AddProjectParameter_Value(LlProjectParameter.StartPage, "1");
        }

        /// <summary>
        /// Fetches the engine's existing entry for the key, marks it as Local, assigns the text
        /// value and adds it back to the collection.
        /// </summary>
        private void AddProjectParameter_Value(LlProjectParameter projectParameter, string value)
        {
            ProjectParameter projParam = m_LL.ProjectParameters[projectParameter];
            projParam.ParameterType = LlProjectParameterType.Local;
            projParam.Value = value;
            m_LL.ProjectParameters.Add(projParam);
        }

        /// <summary>
        /// Returns an empty string when the first argument does not parse as a GUID. The table name
        /// is upper-cased and the field name is kept as given, so ('…', 'section',
        /// 'OBJ_ToNodeDepth') looks up table SECTION.
        /// </summary>
        private void GetFieldValueByREF(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            e.ResultValue = String.Empty;
            Guid? pkValue = e.Parameter1.ToGuid();
            if (!pkValue.HasValue) return;

            string tableName = CoreLib.DataFieldToString(e.Parameter2).ToUpperInvariant();
            string fieldName = CoreLib.DataFieldToString(e.Parameter3);
      
            e.ResultValue = m_printSettings.GetFieldValueByREF(pkValue.Value, tableName, fieldName);
        }

        /// <summary>
        /// There is no fallback value; the three arguments are converted with ToString and passed
        /// through, and the result is whatever PrintSettings returns.
        /// </summary>
        private void GetFieldBySql(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            string tableName = e.Parameter1.ToString();
            string requiredField = e.Parameter2.ToString();
            string whereConstraint = e.Parameter3.ToString();
            e.ResultValue = m_printSettings.GetFieldBySql(tableName, requiredField, whereConstraint);
        }

        /// <summary>
        /// Only the table name is upper-cased. The trailing false is passed to
        /// PrintSettings.GetTemplateValueByKey as its last argument.
        /// </summary>
        private void GetTemplateValueByKey(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            string tplType = CoreLib.DataFieldToString(e.Parameter1);
            string sTable = CoreLib.DataFieldToString(e.Parameter2).ToUpperInvariant();
            string sColumn = CoreLib.DataFieldToString(e.Parameter3);
            string sKey = CoreLib.DataFieldToString(e.Parameter4);

            e.ResultValue = m_printSettings.GetTemplateValueByKey(tplType, sTable, sColumn, sKey, false);
        }

        /// <summary>
        /// Normalizes the arguments in the same way as GetTemplateValueByKey but calls the
        /// internal-key lookup, which takes no flag.
        /// </summary>
        private void GetTemplateValueByInternalKey(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            string tplType = CoreLib.DataFieldToString(e.Parameter1);
            string sTable = CoreLib.DataFieldToString(e.Parameter2).ToUpperInvariant();
            string sColumn = CoreLib.DataFieldToString(e.Parameter3);
            string sKey = CoreLib.DataFieldToString(e.Parameter4);

            e.ResultValue = m_printSettings.GetTemplateValueByInternalKey(tplType, sTable, sColumn, sKey);
        }

        /// <summary>
        /// The result starts as the raw key, so any failed precondition prints the stored database
        /// value. The lookup needs the node template key, a part type and a column. It then
        /// resolves the matching node template columns, loads the template by that key and passes
        /// both to GetTemplateValue with true.
        /// </summary>
        private void GetTemplateValueForNodePartByKey(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            string tplType = CoreLib.DataFieldToString(e.Parameter1);
            string sColumn = CoreLib.DataFieldToString(e.Parameter2);
            string sKey = CoreLib.DataFieldToString(e.Parameter3);
            string sTable = "NODPART";

            e.ResultValue = sKey;

            // A missing node template key is only logged at debug level, and the raw key is
            // returned.
            if (!m_printSettings.TemplateNodPk.HasValue)
            {
                Logger.Get(VXComponent.Report, this).Debug("Cannot get Template, as Template ID is not set");
                return;
            }

            // An empty part type or column skips the lookup and keeps the raw key.
            if (tplType.Length == 0 || sColumn.Length == 0) return;

            USRCOL[] columns = m_printSettings.GetTemplateColumn(m_printSettings.NodeTemplateColumns, tplType, sTable, sColumn);

            var tpl = TemplateCatalogProvider.GetWCTemplate(m_printSettings.TemplateNodPk.Value);

            e.ResultValue = m_printSettings.GetTemplateValue(columns, sKey, true, tpl);
        }

        /// <summary>
        /// The first two arguments go through DataFieldToString, while the optional default and
        /// strip arguments use "as string", so a missing or non-text value arrives as null.
        /// </summary>
        private void GetTemplateCaption(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            e.ResultValue = m_printSettings.GetTemplateCaption(CoreLib.DataFieldToString(e.Parameter1), CoreLib.DataFieldToString(e.Parameter2), e.Parameter3 as string, e.Parameter4 as string);
        }

        private void GetTemplateFieldUnit(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            e.ResultValue = m_printSettings.GetTemplateFieldUnit(CoreLib.DataFieldToString(e.Parameter1), CoreLib.DataFieldToString(e.Parameter2));
        }

        /// <summary>
        /// Extracts one coordinate from a WKT shape by a 1-based position. The result stays an
        /// empty string when the shape does not parse or the position is out of range.
        /// </summary>
        private void ParseShapeWKT(object sender, EvaluateFunctionEventArgs e)
        {
            e.ResultValue = String.Empty;
            // Converts the 1-based position to 0-based.
            int index = Convert.ToInt32(e.Parameter2) - 1;
            ValvaRia.SDK.GIS.Infrastructure.ShapeWKT shapeWkt = ValvaRia.SDK.GIS.Infrastructure.ShapeWKT.Parse(e.Parameter1.ToString());
            if (shapeWkt == null) return;

            // The quotient picks the point and the remainder picks the axis. Example: position 5
            // gives index 4, so point 1 (the second point) and axis 1, which is Y.
            int lineNumber = index / 3;
            index -= lineNumber * 3;

            var getCoordinate = new Dictionary<int, Func<ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D?, double?>>
            {
                [0] = (point) => point?.X,
                [1] = (point) => point?.Y,
                [2] = (point) => point?.Z
            };

            // The point is null unless the axis is 0 to 2, the point index is 0 or 1, and the
            // shape has that many points. Position 7 gives point 2 and is rejected. Position 0
            // gives index -1, and C# division truncates toward zero, so the point is 0 and the
            // axis stays -1, which is rejected.
            ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D? selectedPoint =
                index < 0 || index >= getCoordinate.Count || lineNumber < 0 || lineNumber >= 2 || !shapeWkt.Points.Skip(lineNumber).Any()
                ? null
                : shapeWkt.Points.Skip(lineNumber).First();

            // An unknown axis key or a null point both give null, which leaves the empty string. A
            // found value is returned as a number rounded to 3 decimals.
            double? resultValue = getCoordinate.GetValueOrDefault(index)?.Invoke(selectedPoint);
            if (resultValue != null)
            {
                e.ResultValue = Math.Round((double)resultValue, 3);
            }
        }

        /// <summary>
        /// Resolves a node symbol number from the template, node and opcode, then converts it to
        /// the key returned to the layout. Number 2 is used whenever an argument is missing.
        /// </summary>
        private void GetNodeSymbolFileName(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            Guid? tplSectionPK = e.Parameter1.ToGuid();
            Guid? ObjFromNodePK = e.Parameter2.ToGuid();
            string OpCode = CoreLib.DataFieldToString(e.Parameter3);

            int symbolNr = 2;
            if (!tplSectionPK.HasValue || !ObjFromNodePK.HasValue || OpCode.Length == 0)
            {
                symbolNr = 2;
            }
            else
            {
                // GetSymbolLists is called for the template before GetNodeSymbolNumber queries it
                // with the same template key.
                m_printSettings.GetSymbolLists(tplSectionPK.Value);
                symbolNr = m_printSettings.GetNodeSymbolNumber(tplSectionPK.Value, ObjFromNodePK.Value, OpCode);
            }

            e.ResultValue = m_printSettings.ConvertSymbolNumberToKey(symbolNr);
        }

        /// <summary>
        /// Uses symbol number -1 unless both keys parse as GUIDs. Each row is read in its own
        /// ExecuteFunc call, and either row may be null when no match exists; both are handed to
        /// PipeGraphHelper as they are.
        /// </summary>
        private void GetWaterFlowSymbolFileName(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            var secPK = e.Parameter1.ToGuid();
            var inspPK = e.Parameter2.ToGuid();

            int symbolNr = -1;
            if (secPK.HasValue && inspPK.HasValue)
            {
                var section = m_printSettings.ProjectDatabase.ExecuteFunc((ctx) => ctx.SECTION.FirstOrDefault(sec => sec.OBJ_PK.Equals(secPK.Value)));
                var inspection = m_printSettings.ProjectDatabase.ExecuteFunc((ctx) => ctx.SECINSP.FirstOrDefault(ins => ins.INS_PK.Equals(inspPK.Value)));
                symbolNr = PipeGraphHelper.GetWaterFlowSymbolNumber(section, inspection);
            }

            var symbolFilename = PipeGraphHelper.GetSymbolFilename(symbolNr);
            e.ResultValue = Path.Combine(m_printSettings.CommonResourcesPath, "Symbol", symbolFilename);
        }

        /// <summary>
        /// Returns an empty string when the first argument is not a GUID or when the second or
        /// third is blank. Otherwise it reads the named field of the first node part returned for
        /// that key.
        /// </summary>
        private void GetNODPARTByNodePK(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            e.ResultValue = String.Empty;
            Guid? pkValue = e.Parameter1.ToGuid();
            if (!pkValue.HasValue) return;

            string tableName = CoreLib.DataFieldToString(e.Parameter2);
            string fieldName = CoreLib.DataFieldToString(e.Parameter3);
      
            if (string.IsNullOrWhiteSpace(tableName) || string.IsNullOrWhiteSpace(fieldName)) return;

            NODPART prc = PrintingQueriesHelper.QueryNodePartByPK(pkValue.Value, m_printSettings).FirstOrDefault();
            e.ResultValue = m_printSettings.GetBaseObjectsField(prc, fieldName);
        }

        /// <summary>
        /// Starts from 0. If the grade parses, it takes the grade colour for the object type. In
        /// the three-argument form, a true catalog flag can replace that with the category colour
        /// of the opcode's catalog entry. In the one-argument form, the grade itself is used as the
        /// category when category colours are on.
        /// </summary>
        private void GetObservationColorRGB(object sender, combit.Reporting.EvaluateFunctionEventArgs e, MainObjectType type = MainObjectType.Section)
        {
            int iReturn = 0;
            decimal iGrade;
            // An unparseable grade leaves the result at 0.
            if (TryGetGradeValue(e.Parameter1, out iGrade))
            {
                ObservationColorHelper colorHelper = new ObservationColorHelper(m_printSettings);
                iReturn = colorHelper.GetObservationColorRGB(iGrade, type);

                // Only the Ext forms supply a bool flag and a string opcode. Once this branch is
                // taken, the grade-as-category override below is not applied.
                if (e.Parameter2 is bool && e.Parameter3 is string)
                {
                    // A false flag keeps the grade colour.
                    if ((bool)e.Parameter2 && m_printSettings.CatalogHelperSec != null)
                    {
                        // Node functions read the node catalog and section functions read the
                        // section catalog.
                        var oElement = type == MainObjectType.Node ? m_printSettings.CatalogHelperNod.GetOpCode((string)e.Parameter3) : m_printSettings.CatalogHelperSec.GetOpCode((string)e.Parameter3);
                        if (oElement != null && oElement.CC != null)
                        {
                            // The opcode's Icon_ID replaces the grade colour only when category
                            // colours are enabled for this object type.
                            if (colorHelper.IsCategoryColors(type))
                            {
                                iReturn = colorHelper.GetCategoryColor(oElement.CC.Icon_ID);
                            }
                        }
                    }
                }
                else if (colorHelper.IsCategoryColors(type))
                {
                    // Example: with category colours on, grade 3 returns the category colour for 3
                    // instead of the grade colour.
                    iReturn = colorHelper.GetCategoryColor(iGrade);
                }
            }

            e.ResultValue = iReturn;
        }

        /// <summary>
        /// Accepts decimal and double directly; any other value is turned into text and parsed as a
        /// decimal. A boxed int 3 becomes "3" and parses to 3. Null becomes an empty string, fails
        /// to parse and returns false.
        /// </summary>
        private static bool TryGetGradeValue(object parameter, out decimal gradeValue)
        {
            switch (parameter)
            {
                case decimal decimalGrade:
                    gradeValue = decimalGrade;
                    return true;
                case double doubleGrade:
                    gradeValue = (decimal)doubleGrade;
                    return true;
                default:
                    // decimal.TryParse uses the current culture here, so the decimal separator
                    // follows the machine settings.
                    return decimal.TryParse(Convert.ToString(parameter), out gradeValue);
            }
        }

        /// <summary>
        /// EvaluateFunctionHandler takes exactly two arguments, so the three-argument overload is
        /// bound through this wrapper for nodes.
        /// </summary>
        private void GetNodeObservationColorRGB(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            GetObservationColorRGB(sender, e, MainObjectType.Node);
        }

        /// <summary>
        /// The same kind of wrapper for sections; it is bound to both GetObservationColourRGB and
        /// GetObservationColourRGBExt.
        /// </summary>
        private void GetObservationColorRGB(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            GetObservationColorRGB(sender, e, MainObjectType.Section);
        }

        /// <summary>
        /// Returns an empty string when the argument is not a GUID, and "???" when the template's
        /// unit is blank.
        /// </summary>
        private void GetTemplateUnit(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            e.ResultValue = String.Empty;
            Guid? pkValue = e.Parameter1.ToGuid();
            if (!pkValue.HasValue) return;

            var tpl = TemplateCatalogProvider.GetWCTemplate(pkValue.Value);

            string unit = tpl.Unit();
            e.ResultValue = string.IsNullOrWhiteSpace(unit) ? "???" : unit;
        }

        /// <summary>
        /// The project-level image is the one found with an empty item id. The earlier empty
        /// assignment is replaced by the helper's result.
        /// </summary>
        private void GetValvaRiaDrawImagePathForProject(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            e.ResultValue = String.Empty;
            e.ResultValue = Base.ReportHelpers.ValvaRiaDrawHelper.FindDrawImage(m_printSettings.ProjectRootFolder, "");
        }

        private void GetValvaRiaDrawImagePath(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            e.ResultValue = String.Empty;
            Guid? pkValue = e.Parameter1.ToGuid();
            if (!pkValue.HasValue) return;
            // The GUID's default string form is the item id used to find the image under the
            // project root.
            e.ResultValue = Base.ReportHelpers.ValvaRiaDrawHelper.FindDrawImage(m_printSettings.ProjectRootFolder, pkValue.Value.ToString());
        }

        /// <summary>
        /// Renders a legend bitmap of all configured draw symbols, with names in the project's
        /// language. Symbols fill vertical runs of 120-pixel rows, and a new 500-pixel-wide run
        /// starts after every "columns" entries, so the bitmap holds three runs side by side.
        /// </summary>
        private void GetValvaRiaDrawSymbolsLegend(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            // Get project language for localized symbol names
            var projectLanguage = m_printSettings.ProjectDatabase.ExecuteFunc(ctx => ctx.PROJECT.FirstOrDefault()?.PRJ_Language);

            // Get user symbol settings
            var symbolSettings = Settings.GetSymbolSettings(Path.Combine(V9DataStructure.RootFolder, "ValvaRiaDraw", "Config"), projectLanguage);

            // Calculate legend size
            int columns = symbolSettings.Count / 3 + (symbolSettings.Count % 3 > 0 ? 1 : 0);
            // "columns" is really the number of rows per run: the symbol count divided by 3,
            // rounded up. Example: 10 symbols give 4 rows, so the bitmap is 1500×480 and the runs
            // hold 4, 4 and 2 symbols.
            Bitmap legend = new Bitmap(1500, 120 * columns);

            using (Graphics g = Graphics.FromImage(legend))
            {
                using (Font f = new Font("Arial", 24))
                {
                    int x = 0;
                    int y = 0;
                    int col = 0;
                    int cellSize = 100;
                    foreach (var symbol in symbolSettings)
                    {
                        // Once a run is full, drawing moves 500 pixels right and back to the top.
                        if (col == columns)
                        {
                            col = 0;
                            x += 500;
                            y = 0;
                        }

                        // Each symbol's EMF comes from SvgHelper using the symbol's SVG and key;
                        // the Metafile is disposed after drawing.
                        using (Metafile image = new Metafile(Base.ReportHelpers.SvgHelper.GetEmfFilePath(symbol.SvgBase64, symbol.SymbolKey)))
                        {
                            // Fits the symbol into a 100×100 cell and keeps its aspect ratio. A
                            // 200-wide, 100-high image gives aspect 0.5, so it is drawn 100×50
                            // with a 25-pixel vertical offset. A 100-wide, 200-high image is drawn
                            // 50×100 with a 25-pixel horizontal offset.
                            double aspect = (double)image.Height / (double)image.Width;
                            int width = aspect < 1 ? cellSize : (int)(cellSize / aspect);
                            int height = aspect < 1 ? (int)(cellSize * aspect) : cellSize;
                            int xOffset = (cellSize - width) / 2;
                            int yOffset = (cellSize - height) / 2;
                            g.DrawImage(image, x + xOffset, y + yOffset, width, height);
                            // The name is written 120 pixels right of the cell's left edge and 32
                            // pixels down.
                            g.DrawString(symbol.SymbolName, f, Brushes.Black, x + 120, y + 32);
                        }

                        y += 120;
                        col++;
                    }
                }
            }

            // The bitmap is not disposed here; it is handed to the engine as the GraphicFromImage
            // result.
            e.ResultValue = legend;
        }

        private void IsProjectImageInLandscape(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            e.ResultValue = Base.ReportHelpers.ValvaRiaDrawHelper.IsInLandscape(m_printSettings.ProjectRootFolder, "");
        }

        /// <summary>
        /// Returns false unless the argument parses as a GUID, in which case the helper checks that
        /// item's image.
        /// </summary>
        private void IsImageInLandscape(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            e.ResultValue = false;
            Guid? pkValue = e.Parameter1.ToGuid();
            if (!pkValue.HasValue) return;
            e.ResultValue = Base.ReportHelpers.ValvaRiaDrawHelper.IsInLandscape(m_printSettings.ProjectRootFolder, pkValue.Value.ToString());
        }

        /// <summary>
        /// A null or empty path returns false without touching the file system.
        /// </summary>
        private void IsFileExists(object sender, EvaluateFunctionEventArgs e)
        {
            string filePath = (string)e.Parameter1;
            e.ResultValue = !string.IsNullOrEmpty(filePath) && File.Exists(filePath);
        }

        /// <summary>
        /// Returns the picture path either unchanged or as produced by BaseReport.ResizePicture for
        /// the requested width and height.
        /// </summary>
        private void ResizePicture(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            string pictureImage = e.Parameter1.ToString();

            //Note  For a higher quality report, resizing is turnedfor this report. 
            //It would be nice to keep the option to be able to write a lower quality smaller report...
            if (m_printSettings.OptGeneral.HighQualityPictures)
            {
                // With high-quality pictures on, the original path is returned and no resizing
                // happens.
                e.ResultValue = pictureImage;
                return;
            }

            int width = Convert.ToInt32(e.Parameter2);
            int height = Convert.ToInt32(e.Parameter3);
            // These defaults apply when the optional fourth argument is omitted.
            int dpi = 300;
            int quality = 30;
            if (e.Parameters == 4)
            {
                // Splitting on both separators turns "dpi=150;q=50" into dpi, 150, q, 50, and each
                // recognized key takes the token after it.
                string[] parameters = e.Parameter4.ToString().Split(new[] { ';', '=' });
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (parameters[i] == "dpi") dpi = Convert.ToInt32(parameters[i + 1]);
                    if (parameters[i] == "q") quality = Convert.ToInt32(parameters[i + 1]);
                }
            }

            e.ResultValue = BaseReport.ResizePicture(m_printSettings, pictureImage, width, height, dpi: dpi, quality: quality);
        }

        /// <summary>
        /// Joins the project root with one to four parts. Example: root plus "Picture/Sec" and
        /// "12345.jpg" gives the picture's full path. Path.Combine drops earlier parts when a later
        /// part is rooted.
        /// </summary>
        private void PathCombineProject(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            var paths = new List<string>() { m_printSettings.ProjectRootFolder, e.Parameter1.ToString() };
            if (e.Parameters >= 2) paths.Add(e.Parameter2.ToString());
            if (e.Parameters >= 3) paths.Add(e.Parameter3.ToString());
            if (e.Parameters == 4) paths.Add(e.Parameter4.ToString());
            e.ResultValue = Path.Combine(paths.ToArray());
        }

        /// <summary>
        /// Controls the text object named lblPageNumber in the given collection. When PrintPage is
        /// off, an existing label is hidden. Otherwise the label is created, or its placeholder is
        /// filled, and it is optionally moved to a layer.
        /// </summary>
        public void PrintPageNumber(CollectionObjectBases oObjects, string pageNrPrefix, Layer oLayer = null)
        {
            // Builds an engine expression rather than plain text: the quoted prefix followed by
            // Page$ with the PreviewPageNumber value, e.g. prefix "Page " gives "Page " +
            // Page$(…).
            string pageString = string.Format("\"{1}\" + Page$({0})", m_printSettings.OptGeneral.PreviewPageNumber, pageNrPrefix);

            ObjectText txtPageNumber = (ObjectText)oObjects["lblPageNumber"];

            // The condition "false" keeps an existing label from printing; no label is created in
            // this case.
            if (!m_printSettings.OptGeneral.PrintPage)
            {
                if (txtPageNumber != null)
                    txtPageNumber.Condition = "false";     //NOTE: always false  workaround
                return;
            }

            // A new label spans the print width at StartX and sits just below the area ending at
            // StartY + Height. Its coordinates are scaled by 1000, it is 3500 high, and the text
            // is centred at size 8.
            if (txtPageNumber == null)
            {
                txtPageNumber = oObjects.AddNewText();
                txtPageNumber.Name = "lblPageNumber";

                txtPageNumber.Position.Set(m_printSettings.StartX * 1000, (m_printSettings.StartY + m_printSettings.Height + 1) * 1000, m_printSettings.Width * 1000, 3500);

                var pPageNumber = txtPageNumber.Paragraphs.AddNew();
                pPageNumber.Contents = pageString;
                pPageNumber.Alignment = "1"; // center
                pPageNumber.Font.Size = "8";
            }
            else
            {
                // Only the first paragraph of an existing label is changed, and only its "Page$()"
                // placeholder is replaced; without that placeholder the contents stay as they are.
                var pPageNumber = txtPageNumber.Paragraphs[0];
                pPageNumber.Contents = pPageNumber.Contents.Replace("Page$()", pageString);
            }

            // The layer is assigned whether the label was just created or already existed.
            if (oLayer != null)
                txtPageNumber.LayerId = Convert.ToInt32(oLayer.LayerId);

        }

        private void RTFtoPlainText(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            string text = e.Parameter1.ToString();
            e.ResultValue = CoreLib.ToPlainText(text);
        }

        /// <summary>
        /// Parses with the current culture and returns an empty string when parsing fails.
        /// </summary>
        private void ConvertStringToSimpleDate(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            e.ResultValue = String.Empty;
            DateTime dateTime;
            if (DateTime.TryParse(e.Parameter1.ToString(), out dateTime))
            {
                e.ResultValue = dateTime.ToString("dd.MM.yyyy");
            }
        }

        /// <summary>
        /// Runs the GetTemplateCaption handler from outside the engine with two arguments.
        /// Arguments three and four are null, so no default caption and no stripping options are
        /// passed.
        /// </summary>
        public string GetTemplateCaption_Extern(string p1, string p2)
        {
            var eArgs = new combit.Reporting.EvaluateFunctionEventArgs(combit.Reporting.LlParamType.Text, 0, 2, p1, p2, null,null, "GetTemplateCaption");
            this.GetTemplateCaption(null, eArgs);

            // The result is whatever GetTemplateCaption set, converted to text.
            return eArgs.ResultValue.ToString();
        }

        /// <summary>
        /// Finds the precision of a numeric column in the current section template. It returns 0
        /// when there is no template and 2 when the column is not found or has no precision.
        /// </summary>
        private void GetPrecisionFromSectionTemplate(object sender, combit.Reporting.EvaluateFunctionEventArgs e)
        {
            string column = e.Parameter1.ToString();

            var tpl = m_printSettings.GetCurrentSectionTpl();
            if (tpl == null)
            {
                e.ResultValue = 0;
                return;
            }

            // The search runs over all views in order and takes the first column whose bound
            // property name equals the argument exactly, with a case-sensitive match.
            var templateColumn = tpl.Views.SelectMany(view => view.Columns).FirstOrDefault(x => x.BoundProperty.PropertyName.Equals(column));

            e.ResultValue = templateColumn?.NumericRangeRestriction?.Precision ?? 2;
        }

        #endregion
    }
}
