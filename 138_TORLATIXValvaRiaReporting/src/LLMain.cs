/*
 * Builds and configures a List & Label 18 report engine for list projects, exposes ten custom
 * designer functions to report expressions, and places a page-number text object into a report's
 * object collection. The constructors run InitializeLL, which creates the engine, calls
 * SetLanguage, subscribes the print-options handler and registers each designer function with its
 * evaluate handler. When a report expression calls one of those functions, the engine raises that
 * function's handler, which reads the parameters, asks m_generalPrintSettings for data and writes
 * the answer to e.ResultValue. The handlers and PrintPageNumber read m_generalPrintSettings, and
 * only the PrintSettings constructor sets that field.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using combit.ListLabel18;
using combit.ListLabel18.DataProviders;
using combit.ListLabel18.Dom;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core;
namespace TORLATIX.ValvaRia.Reporting
{
    public class LLMain
    {
        /// <summary>
        /// The single engine that every designer function and the DefinePrintOptions handler are
        /// attached to; an instance assigned through the LL setter carries none of the
        /// registrations made in InitializeLL.
        /// </summary>
        private combit.ListLabel18.ListLabel m_LL;
        /// <summary>
        /// Supplies the database, template columns, symbol lookups and layout values that every
        /// evaluate handler and PrintPageNumber depend on; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private PrintSettings m_generalPrintSettings;

        public combit.ListLabel18.ListLabel LL
        {
            get { return m_LL; }
            set { m_LL = value; }
        }

        /// <summary>
        /// Configures the engine without print settings, so the designer functions and
        /// PrintPageNumber have no m_generalPrintSettings to read.
        /// </summary>
        public LLMain()
        {
            InitializeLL();
        }
        /// <summary>
        /// The engine is set up before the settings are stored, which works because registration
        /// only subscribes handlers and the handlers read m_generalPrintSettings later, when they
        /// are evaluated.
        /// </summary>
        public LLMain(PrintSettings pSettings)
        {
            InitializeLL();
            m_generalPrintSettings = pSettings;
        }

        /// <summary>
        /// Creates the engine, sets the project type and export options, picks the designer
        /// language, and registers every function under the "ValvaRia Functions" group. Each function
        /// sets MinimalParameters equal to MaximumParameters, so the designer accepts only that
        /// exact number of arguments.
        /// </summary>
        private void InitializeLL()
        {
            // Each call creates a fresh engine, so every option and registration below applies to
            // this new instance only.
            m_LL = new combit.ListLabel18.ListLabel();
            m_LL.LicensingInfo = "<LICENSING_INFO>";
            // The engine is told to treat projects as list projects, matching the table-oriented
            // reports these functions feed.
            m_LL.AutoProjectType = LlProject.List;
            m_LL.AddVarsToFields = true;
            m_LL.DelayTableHeader = false;            
            m_LL.Core.LlSetOption(LlOption.ExpMailAutoSend, 1); // Request confirmation after Exporting via Mail works now
            m_LL.Core.LlSetOption(148, 0); // No Project Fonts are in use at this moment
            // Export options are cleared first, so the mail send method added next is the only
            // export option this setup defines.
            m_LL.ExportOptions.Clear();
            m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.MailSendMethod, "Simple MAPI"); // Change Mail Export to Simple MAPI

            // The designer language is fixed here from the current culture, before any designer or
            // print session starts.
            SetLanguage();

            // The handler runs whenever the engine asks for print options and sets the custom
            // margins there, not once at startup.
            m_LL.DefinePrintOptions += new DefinePrintOptionsHandler(m_LL_DefinePrintOptions);

            // Function names come from LLBase constants, so expressions saved in report projects
            // must use exactly those names for the engine to route calls to these handlers.
            combit.ListLabel18.DesignerFunction fkt1 = new combit.ListLabel18.DesignerFunction();
            fkt1.FunctionName = LLBase.GetReferenceValueByREF;
            fkt1.Description = "Returns the value of a user data column of a referenced element";
            fkt1.GroupName = "ValvaRia Functions";
            fkt1.MinimalParameters = 3;
            fkt1.MaximumParameters = 3;
            fkt1.Parameter1.Type = LlParamType.String;
            fkt1.Parameter1.Description = "Expression #1: The GUID of the element";
            fkt1.Parameter2.Type = LlParamType.String;
            fkt1.Parameter2.Description = "Expression #2: Choose the type of the element: 'Equipment', 'Job', 'Leg', 'Location', 'Node', 'Operator', 'Point'";
            fkt1.Parameter3.Type = LlParamType.String;
            fkt1.Parameter3.Description = "Expression #3: A valid ValvaRia database column name from the type 'USERDATA' for the selected element";
            fkt1.ResultType = LlParamType.String;
            // The handler is bound per function, so each registered name maps to one evaluate
            // method in this class.
            fkt1.EvaluateFunction += new EvaluateFunctionHandler(GetReferenceValueByREF_EvaluateFunction);
            m_LL.DesignerFunctions.Add(fkt1);

            combit.ListLabel18.DesignerFunction fkt2 = new combit.ListLabel18.DesignerFunction();
            fkt2.FunctionName = LLBase.GetTemplateValueByKey;
            fkt2.Description = "Returns the template value of an observation code";
            fkt2.GroupName = "ValvaRia Functions";
            fkt2.MinimalParameters = 4;
            fkt2.MaximumParameters = 4;
            fkt2.Parameter1.Type = LlParamType.String;
            fkt2.Parameter1.Description = "Expression #1: The ValvaRia Template View, choose 'Section' or 'Node' or 'Lateral' or 'Project'";
            fkt2.Parameter2.Type = LlParamType.String;
            fkt2.Parameter2.Description = "Expression #2: The observation code (Example 'BAA')";
            fkt2.Parameter3.Type = LlParamType.String;
            fkt2.Parameter3.Description = "Expression #3: The ValvaRia ColumnName of the corresponding table 'INSPCT'";
            // The fourth parameter is typed Object so a designer field of any type can be passed
            // through; the handler turns a null into an empty string before using it.
            fkt2.Parameter4.Type = LlParamType.Object;
            fkt2.Parameter4.Description = "Expression #4: The value of the observation code, drag this expression from the List Label designer field to the position";
            fkt2.ResultType = LlParamType.String;
            fkt2.EvaluateFunction += new EvaluateFunctionHandler(GetTemplateValueByKey_EvaluateFunction);
            m_LL.DesignerFunctions.Add(fkt2);

            combit.ListLabel18.DesignerFunction fkt3 = new combit.ListLabel18.DesignerFunction();
            fkt3.FunctionName = LLBase.GetTemplateValueForNodePartByKey;
            fkt3.Description = "Returns the template value of a node part";
            fkt3.GroupName = "ValvaRia Functions";
            fkt3.MinimalParameters = 3;
            fkt3.MaximumParameters = 3;
            fkt3.Parameter1.Type = LlParamType.String;
            fkt3.Parameter1.Description = "Expression #1: The GUID of the parent element (normally the GUID of the actual inspection element)";
            fkt3.Parameter2.Type = LlParamType.String;
            fkt3.Parameter2.Description = "Expression #2: The GUID of the node part element";
            // As with the observation-code function, this Object parameter lets any field value
            // through, and a null becomes an empty string in the handler.
            fkt3.Parameter3.Type = LlParamType.Object;
            fkt3.Parameter3.Description = "Expression #3: The template value, drag this expression from the List Label designer field to the position";
            fkt3.ResultType = LlParamType.String;
            fkt3.EvaluateFunction += new EvaluateFunctionHandler(GetTemplateValueForNodePartByKey_EvaluateFunction);
            m_LL.DesignerFunctions.Add(fkt3);

            combit.ListLabel18.DesignerFunction fkt4 = new combit.ListLabel18.DesignerFunction();
            fkt4.FunctionName = LLBase.GetTemplateCaption;
            fkt4.Description = "Returns the caption of a template column";
            fkt4.GroupName = "ValvaRia Functions";
            fkt4.MinimalParameters = 2;
            fkt4.MaximumParameters = 2;
            fkt4.Parameter1.Type = LlParamType.String;
            fkt4.Parameter1.Description = "Expression #1: The name of the ValvaRia template view";
            fkt4.Parameter2.Type = LlParamType.String;
            fkt4.Parameter2.Description = "Expression #2: The ValvaRia ColumnName of the template column";
            fkt4.ResultType = LlParamType.String;
            fkt4.EvaluateFunction += new EvaluateFunctionHandler(GetTemplateCaption_EvaluateFunction);
            m_LL.DesignerFunctions.Add(fkt4);

            combit.ListLabel18.DesignerFunction fkt5 = new combit.ListLabel18.DesignerFunction();
            fkt5.FunctionName = LLBase.GetDetailsFieldByINSPK;
            fkt5.Description = "Returns a details field by the primary key of an inspection";
            fkt5.GroupName = "ValvaRia Functions";
            fkt5.MinimalParameters = 3;
            fkt5.MaximumParameters = 3;
            fkt5.Parameter1.Type = LlParamType.String;
            fkt5.Parameter1.Description = "Expression #1: The ValvaRia view of the details field";
            fkt5.Parameter2.Type = LlParamType.String;
            fkt5.Parameter2.Description = "Expression #2: The GUID of the needed INSP element";
            fkt5.Parameter3.Type = LlParamType.String;
            fkt5.Parameter3.Description = "Expression #3: The name of the details field of the inspection";
            fkt5.ResultType = LlParamType.String;
            fkt5.EvaluateFunction += new EvaluateFunctionHandler(GetDetailsFieldByINSPK_EvaluateFunction);
            m_LL.DesignerFunctions.Add(fkt5);

            combit.ListLabel18.DesignerFunction fkt6 = new combit.ListLabel18.DesignerFunction();
            fkt6.FunctionName = LLBase.GetDetailsFieldByOBJPK;
            fkt6.Description = "Returns a details field by the primary key of an object";
            fkt6.GroupName = "ValvaRia Functions";
            fkt6.MinimalParameters = 3;
            fkt6.MaximumParameters = 3;
            fkt6.Parameter1.Type = LlParamType.String;
            fkt6.Parameter1.Description = "Expression #1: The ValvaRia view of the details field";
            fkt6.Parameter2.Type = LlParamType.String;
            fkt6.Parameter2.Description = "Expression #2: The GUID of the needed OBJ element";
            fkt6.Parameter3.Type = LlParamType.String;
            fkt6.Parameter3.Description = "Expression #3: The name of the details field of the object";
            fkt6.ResultType = LlParamType.String;
            fkt6.EvaluateFunction += new EvaluateFunctionHandler(GetDetailsFieldByOBJPK_EvaluateFunction);
            m_LL.DesignerFunctions.Add(fkt6);

            combit.ListLabel18.DesignerFunction fkt7 = new combit.ListLabel18.DesignerFunction();
            fkt7.FunctionName = LLBase.GetNodeSymbolFileName;
            fkt7.Description = "Returns the file name of a node symbol";
            fkt7.GroupName = "ValvaRia Functions";
            fkt7.MinimalParameters = 3;
            fkt7.MaximumParameters = 3;
            fkt7.Parameter1.Type = LlParamType.String;
            fkt7.Parameter1.Description = "Expression #1: The GUID of the parent element in the template column ParentGUID (normally a GUID of the actual inspection element)";
            fkt7.Parameter2.Type = LlParamType.String;
            fkt7.Parameter2.Description = "Expression #2: The GUID of the node element in the template column NodePartGUID";
            fkt7.Parameter3.Type = LlParamType.String;
            fkt7.Parameter3.Description = "Expression #3: The node 'Role' ('SOHAND' or 'STANDARD'), is filled in template view 'Node' with the column 'DET_Level2'";
            fkt7.ResultType = LlParamType.String;
            fkt7.EvaluateFunction += new EvaluateFunctionHandler(GetNodeSymbolFileName_EvaluateFunction);
            m_LL.DesignerFunctions.Add(fkt7);

            combit.ListLabel18.DesignerFunction fkt8 = new combit.ListLabel18.DesignerFunction();
            fkt8.FunctionName = LLBase.GetWaterFlowSymbolFileName;
            fkt8.Description = "Returns the file name of a waterflow symbol";
            fkt8.GroupName = "ValvaRia Functions";
            fkt8.MinimalParameters = 2;
            fkt8.MaximumParameters = 2;
            fkt8.Parameter1.Type = LlParamType.String;
            fkt8.Parameter1.Description = "Expression #1: The GUID of the parent element in template view 'Node' (the node primary key)";
            fkt8.Parameter2.Type = LlParamType.String;
            fkt8.Parameter2.Description = "Expression #2: The GUID of the waterflow element";
            fkt8.ResultType = LlParamType.String;
            fkt8.EvaluateFunction += new EvaluateFunctionHandler(GetWaterFlowSymbolFileName_EvaluateFunction);
            m_LL.DesignerFunctions.Add(fkt8);

            combit.ListLabel18.DesignerFunction fkt9 = new combit.ListLabel18.DesignerFunction();
            fkt9.FunctionName = LLBase.GetNODPARTByNodePK;
            fkt9.Description = "Returns a column value of a node part by the node primary key";
            fkt9.GroupName = "ValvaRia Functions";
            fkt9.MinimalParameters = 3;
            fkt9.MaximumParameters = 3;
            fkt9.Parameter1.Type = LlParamType.String;
            fkt9.Parameter1.Description = "Expression #1: The NODE PK";
            fkt9.Parameter2.Type = LlParamType.String;
            fkt9.Parameter2.Description = "Expression #2: The TYPE, is filled in template view 'NODPART' with the column 'TYP_Level2'. Please use GUID as string.";
            fkt9.Parameter3.Type = LlParamType.String;
            fkt9.Parameter3.Description = "Expression #3: The ValvaRia ColumnName of the target element, normal ND_Standard1 or NP_Standard2";
            fkt9.ResultType = LlParamType.String;
            fkt9.EvaluateFunction += new EvaluateFunctionHandler(GetNODPARTByNodePK_EvaluateFunction);
            m_LL.DesignerFunctions.Add(fkt9);

            combit.ListLabel18.DesignerFunction fkt10 = new combit.ListLabel18.DesignerFunction();
            fkt10.FunctionName = LLBase.GetObservationColourRGB;
            fkt10.Description = "Returns the RGB colour of an observation grade";
            fkt10.GroupName = "ValvaRia Functions";
            fkt10.MinimalParameters = 1;
            fkt10.MaximumParameters = 1;
            // The grade is declared as Double for the designer, and the handler converts it to
            // decimal before the lookup; the result is declared Double although the handler stores
            // an int.
            fkt10.Parameter1.Type = LlParamType.Double;
            fkt10.Parameter1.Description = "Expression #1: The value of the observation grade";
            fkt10.ResultType = LlParamType.Double;
            fkt10.EvaluateFunction += new EvaluateFunctionHandler(GetObservationColourRGB_EvaluateFunction);
            m_LL.DesignerFunctions.Add(fkt10);
        }

        /// <summary>
        /// Maps the two-letter ISO language of the current culture to an engine language, e.g.
        /// culture "de-AT" gives "de" and German, while an unlisted language such as "sv" falls
        /// through to LlLanguage.Default.
        /// </summary>
        private void SetLanguage()
        {
            string ll = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            // Lower-casing keeps the match case-insensitive, since every case label is written in
            // lower case.
            switch (ll.ToLower())
            {
                case "zh":
                    m_LL.Language = LlLanguage.Chinese;
                    break;
                case "cs":
                    m_LL.Language = LlLanguage.Czech;
                    break;
                case "da":
                    m_LL.Language = LlLanguage.Danish;
                    break;
                case "de":
                    m_LL.Language = LlLanguage.German;
                    break;
                case "en":
                    m_LL.Language = LlLanguage.English;
                    break;
                case "es":
                    m_LL.Language = LlLanguage.Spanish;
                    break;
                case "ja":
                    m_LL.Language = LlLanguage.Japanese;
                    break;
                case "fr":
                    m_LL.Language = LlLanguage.French;
                    break;
                case "pl":
                    m_LL.Language = LlLanguage.Polish;
                    break;
                case "it":
                    m_LL.Language = LlLanguage.Italian;
                    break;
                case "nl":
                    m_LL.Language = LlLanguage.Dutch;
                    break;
                case "pt":
                    m_LL.Language = LlLanguage.Portuguese;
                    break;
                case "ru":
                    m_LL.Language = LlLanguage.Russian;
                    break;
                default:
                    m_LL.Language = LlLanguage.Default;
                    break;
            }
        }

        /// <summary>
        /// Sets the four custom page margins each time the engine asks for print options: left to
        /// "2.99" and down, right and up to "0", all marked ToBeDefined.
        /// </summary>
        private void m_LL_DefinePrintOptions(object sender, EventArgs e)
        {
            // Each margin parameter is taken from the collection, changed, and then added again,
            // so the changed type and value are what the engine holds afterwards.
            ProjectParameter ppMarginDownCustom = m_LL.ProjectParameters[LlProjectParameter.MarginDownCustom];
            ppMarginDownCustom.ParameterType = LlProjectParameterType.ToBeDefined;
            ppMarginDownCustom.Value = "0";
            m_LL.ProjectParameters.Add(ppMarginDownCustom);

            ProjectParameter ppMarginLeftCustom = m_LL.ProjectParameters[LlProjectParameter.MarginLeftCustom];
            ppMarginLeftCustom.ParameterType = LlProjectParameterType.ToBeDefined;
            ppMarginLeftCustom.Value = "2.99";
            m_LL.ProjectParameters.Add(ppMarginLeftCustom);

            ProjectParameter ppMarginRightCustom = m_LL.ProjectParameters[LlProjectParameter.MarginRightCustom];
            ppMarginRightCustom.ParameterType = LlProjectParameterType.ToBeDefined;
            ppMarginRightCustom.Value = "0";
            m_LL.ProjectParameters.Add(ppMarginRightCustom);

            ProjectParameter ppMarginUpCustom = m_LL.ProjectParameters[LlProjectParameter.MarginUpCustom];
            ppMarginUpCustom.ParameterType = LlProjectParameterType.ToBeDefined;
            ppMarginUpCustom.Value = "0";
            m_LL.ProjectParameters.Add(ppMarginUpCustom);
        }

        /// <summary>
        /// Reads one user-data column of an element found by GUID and type, returning its text or
        /// "" whenever any step finds nothing.
        /// </summary>
        private void GetReferenceValueByREF_EvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            string guid = e.Parameter1.ToString();
            // The type is upper-cased before the switch, and the switch compares case-sensitively,
            // so only LLResources constants written in upper case can match, e.g. 'node' becomes
            // 'NODE'.
            string type = e.Parameter2.ToString().ToUpper();
            string columnName = e.Parameter3.ToString();
            string returnwert = "";

            // If any of the three arguments is empty, the result stays "" and no GUID is parsed or
            // database call is made.
            if (guid.Length == 0 || type.Length == 0 || columnName.Length == 0)
            {
                returnwert = "";
            }
            else
            {
                if (guid != null && guid != "")
                {
                    // The string must be in a format the Guid constructor accepts, since it is
                    // parsed before any lookup.
                    Guid g = new Guid(guid);
                    // A type matching none of the seven cases leaves the result at "".
                    switch (type)
                    {
                        case LLResources.ELEMENT_TYPE_EQUIPMENT:
                            // Each case follows the same steps: find the element by primary key,
                            // check it with BaseObjects.IsValid, confirm the column exists, then
                            // read it through the element's indexer.
                            TORLATIX.ValvaRia.Business.Equipment eq = m_generalPrintSettings.CommonUserDatabase.FindEquipmentByPK(g);
                            if (BaseObjects.IsValid(eq))
                            {
                                // GetProperty(string) matches public property names
                                // case-sensitively, so a columnName such as "name" finds nothing
                                // when the Data property is "Name", and the result stays "".
                                MemberInfo m = eq.Data.GetType().GetProperty(columnName);
                                if (m != null)
                                {
                                    // Appending "" turns the indexer's value into text and turns a
                                    // null value into "".
                                    returnwert = eq[columnName] + "";
                                }
                            }
                            break;
                        case LLResources.ELEMENT_TYPE_JOB:
                            TORLATIX.ValvaRia.Business.Job job = m_generalPrintSettings.CommonUserDatabase.FindJobByPK(g);
                            if (BaseObjects.IsValid(job))
                            {
                                MemberInfo m = job.Data.GetType().GetProperty(columnName);
                                if (m != null)
                                {
                                    returnwert = job[columnName] + "";
                                }
                            }
                            break;
                        case LLResources.ELEMENT_TYPE_LEG:
                            TORLATIX.ValvaRia.Business.Leg leg = m_generalPrintSettings.CommonUserDatabase.FindLegByPK(g);
                            if (BaseObjects.IsValid(leg))
                            {
                                MemberInfo m = leg.Data.GetType().GetProperty(columnName);
                                if (m != null)
                                {
                                    returnwert = leg[columnName] + "";
                                }
                            }
                            break;
                        case LLResources.ELEMENT_TYPE_LOCATION:
                            TORLATIX.ValvaRia.Business._Location loc = m_generalPrintSettings.CommonUserDatabase.FindLocationByPK(g);
                            if (BaseObjects.IsValid(loc))
                            {
                                MemberInfo m = loc.Data.GetType().GetProperty(columnName);
                                if (m != null)
                                {
                                    returnwert = loc[columnName] + "";
                                }
                            }
                            break;
                        case LLResources.ELEMENT_TYPE_NODE:
                            TORLATIX.ValvaRia.Business.Node node = m_generalPrintSettings.CommonUserDatabase.FindNodeByPK(g);
                            if (BaseObjects.IsValid(node))
                            {
                                MemberInfo m = node.Data.GetType().GetProperty(columnName);
                                if (m != null)
                                {
                                    returnwert = node[columnName] + "";
                                }
                            }
                            break;
                        case LLResources.ELEMENT_TYPE_OPERATOR:
                            TORLATIX.ValvaRia.Business._Operator op = m_generalPrintSettings.CommonUserDatabase.FindOperatorByPK(g);
                            if (BaseObjects.IsValid(op))
                            {
                                MemberInfo m = op.Data.GetType().GetProperty(columnName);
                                if (m != null)
                                {
                                    returnwert = op[columnName] + "";
                                }
                            }
                            break;
                        case LLResources.ELEMENT_TYPE_POINT:
                            TORLATIX.ValvaRia.Business._Point po = m_generalPrintSettings.CommonUserDatabase.FindPointByPK(g);
                            if (BaseObjects.IsValid(po))
                            {
                                MemberInfo m = po.Data.GetType().GetProperty(columnName);
                                if (m != null)
                                {
                                    returnwert = po[columnName] + "";
                                }
                            }
                            break;
                    }
                }
                else
                {
                    returnwert = "";
                }
            }
            e.ResultValue = returnwert;
        }

        /// <summary>
        /// Resolves the template value for an observation code: it finds the template columns for
        /// the chosen view, key and column, then lets GetTemplateValue map the passed field value.
        /// </summary>
        private void GetTemplateValueByKey_EvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            string view = e.Parameter1.ToString();
            // The observation code is upper-cased, so "baa" is looked up as "BAA".
            string key = e.Parameter2.ToString().ToUpper();
            string columnName = e.Parameter3.ToString();
            // The null-coalescing turns a missing designer value into "", so ToString cannot be
            // called on null.
            string value = (e.Parameter4 ?? "").ToString();
            string returnwert = "";
            
            // When view, key or column is empty, the passed field value is returned unchanged
            // instead of a template value.
            if (view.Length == 0 || key.Length == 0 || columnName.Length == 0)
            {
                returnwert = value;
            }
            else
            {
                USRCOL[] templateColumns = new USRCOL[0];
                // Node, lateral and project views use their own column sets; any other view name,
                // including the documented 'Section', falls to the section template columns.
                switch (view)
                {
                    case LLResources.SQL_VIEW_NODE:
                        templateColumns = m_generalPrintSettings.GetTemplateColumn(m_generalPrintSettings.NodeTemplateColumns, key, columnName);                        
                        break;
                    case LLResources.SQL_VIEW_LATERAL:
                        templateColumns = m_generalPrintSettings.GetTemplateColumn(m_generalPrintSettings.LateralTemplateColumns, key, columnName);                        
                        break;
                    case LLResources.SQL_VIEW_PROJECT:
                        templateColumns = m_generalPrintSettings.GetTemplateColumn(m_generalPrintSettings.ProjectTemplateColumns, key, columnName);                        
                        break;
                    default:
                        templateColumns = m_generalPrintSettings.GetTemplateColumn(m_generalPrintSettings.SectionTemplateColumns, key, columnName);                        
                        break;
                }

                // The column set found above (possibly empty) and the raw value both go to
                // GetTemplateValue, which produces the returned text.
                returnwert = m_generalPrintSettings.GetTemplateValue(templateColumns, columnName, value);
            }
            e.ResultValue = returnwert;
        }

        /// <summary>
        /// Resolves a node part's template value by looking up node template columns for the parent
        /// GUID, a fixed node-part type key and the node-part GUID.
        /// </summary>
        private void GetTemplateValueForNodePartByKey_EvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            string parentGUID = e.Parameter1.ToString();
            string nodeGUID = e.Parameter2.ToString();
            string value = (e.Parameter3 ?? "").ToString();
            string returnwert = "";
            
            // The type key is fixed to WCLocalStrings.KeyNodePartTypeLevel2, so designer
            // expressions cannot choose another type.
            string nodePartType = WCLocalStrings.KeyNodePartTypeLevel2;

            // With either GUID empty, the raw field value is returned as is.
            if (parentGUID.Length == 0 || nodeGUID.Length == 0)
            {                
                returnwert = value;
            }
            else
            {
                USRCOL[] templateColumns = new USRCOL[0];
                templateColumns = m_generalPrintSettings.GetTemplateColumn(m_generalPrintSettings.NodeTemplateColumns, parentGUID, nodePartType, nodeGUID);

                // The node-part GUID is passed where GetTemplateValueByKey passes a column name,
                // so GetTemplateValue matches on that GUID.
                returnwert = m_generalPrintSettings.GetTemplateValue(templateColumns, nodeGUID, value);
            }
            e.ResultValue = returnwert;
        }

        /// <summary>
        /// Returns a template column's caption, falling back to WCLocalStrings.KeyProjectLevel3
        /// when an argument is empty, no column matches, or the caption is blank or whitespace.
        /// </summary>
        private void GetTemplateCaption_EvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            string view = e.Parameter1.ToString();
            // Although named guid, this holds the second designer argument, which the registration
            // describes as the template column name.
            string guid = e.Parameter2.ToString();
            string returnwert = WCLocalStrings.KeyProjectLevel3;

            if (view.Length == 0 || guid.Length == 0)
            {
                returnwert = WCLocalStrings.KeyProjectLevel3;
            }
            else
            {
                USRCOL[] templateColumns = m_generalPrintSettings.GetTemplateColumnByView(view, guid);
                // Only the first matching column's caption is used; any further matches are
                // ignored.
                if (templateColumns.Length > 0)
                {
                    var text = templateColumns[0].COL_Caption;
                    if (!String.IsNullOrWhiteSpace(text)) returnwert = text;
                }
                
            }
            e.ResultValue = returnwert;
        }

        /// <summary>
        /// Reads a details field for an inspection by its primary key; any empty argument gives ""
        /// without a lookup.
        /// </summary>
        private void GetDetailsFieldByINSPK_EvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            string view = e.Parameter1.ToString();
            string guid = e.Parameter2.ToString();
            string fieldName = e.Parameter3.ToString();            
            string returnwert = "";

            if (view.Length == 0 || guid.Length == 0 || fieldName.Length == 0)
            {
                returnwert = "";
            }
            else
            {                
                // The GUID string is parsed here, so it must have a valid GUID format when all
                // three arguments are given.
                returnwert = m_generalPrintSettings.GetFieldValueByINSPPK(view, new Guid(guid), fieldName);
            }
            e.ResultValue = returnwert;
        }

        /// <summary>
        /// Same steps as the inspection variant, but the lookup goes through GetFieldValueByOBJPK
        /// with an object primary key.
        /// </summary>
        private void GetDetailsFieldByOBJPK_EvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            string view = e.Parameter1.ToString();
            string guid = e.Parameter2.ToString();
            string fieldName = e.Parameter3.ToString();            
            string returnwert = "";

            if (view.Length == 0 || guid.Length == 0 || fieldName.Length == 0)
            {
                returnwert = "";
            }
            else
            {                
                returnwert = m_generalPrintSettings.GetFieldValueByOBJPK(view, new Guid(guid), fieldName);
            }
            e.ResultValue = returnwert;
        }

        /// <summary>
        /// Turns a node's symbol number into a key via ConvertSymbolNumberToKey; an empty role
        /// skips the lookup and uses symbol number 2.
        /// </summary>
        private void GetNodeSymbolFileName_EvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            // Value is read from ToGuid's nullable result, so both parameters are expected to
            // convert to a GUID.
            Guid parentGUID = e.Parameter1.ToGuid().Value;
            Guid nodeGUID = e.Parameter2.ToGuid().Value;
            string type = e.Parameter3.ToString();
            string returnWert = "";
            int imageFlags = 0;

            if (type.Length == 0)
            {
                imageFlags = 2;
            }
            else
            {
                // GetSymbolLists is called for the parent before the symbol number is asked for,
                // and this order is kept for every lookup.
                m_generalPrintSettings.GetSymbolLists(parentGUID);
                imageFlags = m_generalPrintSettings.GetNodeSymbolNumber(parentGUID, nodeGUID, type);
            }
            returnWert = m_generalPrintSettings.ConvertSymbolNumberToKey(imageFlags);

            e.ResultValue = returnWert;
        }

        /// <summary>
        /// Chooses one of two waterflow bitmaps from the symbol number: 1 gives the active image
        /// and any other number the inactive one.
        /// </summary>
        private void GetWaterFlowSymbolFileName_EvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            Guid parentGUID = e.Parameter1.ToGuid().Value;
            Guid waterflowGUID = e.Parameter2.ToGuid().Value;            
            int imageFlags = m_generalPrintSettings.GetWaterFlowSymbolNumber(parentGUID, waterflowGUID);            
            string whfile = "";

            // Path.Combine joins the resource path with the SYM\EN subfolder, e.g. a resource path
            // "C:\Res" gives "C:\Res\SYM\EN\WaterflowActive.bmp".
            if (imageFlags == 1)
                whfile = Path.Combine(m_generalPrintSettings.CommonResourcesPath, @"SYM\EN", "WaterflowActive.bmp");
            else
                whfile = Path.Combine(m_generalPrintSettings.CommonResourcesPath, @"SYM\EN", "WaterflowInActive.bmp");


            e.ResultValue = whfile;
        }

        /// <summary>
        /// Reads a column of the node part found by node primary key and type, returning "" when an
        /// argument is empty, no valid part is found or the column is missing.
        /// </summary>
        private void GetNODPARTByNodePK_EvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            string guid = e.Parameter1.ToString();
            string type = e.Parameter2.ToString();
            string columnName = e.Parameter3.ToString();

            string returnwert = "";

            if (guid.Length == 0 || type.Length == 0 || columnName.Length == 0)
            {
                returnwert = "";
            }
            else
            {
                Guid g = new Guid(guid);
                // The type string is passed through as is and the key argument is always "", so
                // the lookup is made by node and type only.
                TORLATIX.ValvaRia.Business.NodePart np = m_generalPrintSettings.CommonUserDatabase.FindNodePartByNodeAndTypeAndKey(g, type, "");
                if (BaseObjects.IsValid(np))
                {
                    // As in GetReferenceValueByREF, the column must match a public property name
                    // of the Data object exactly before the indexer is read.
                    MemberInfo m = np.Data.GetType().GetProperty(columnName);
                    if (m != null)
                    {
                        returnwert = np[columnName] + "";
                    }
                }
            }
            e.ResultValue = returnwert;
        }

        /// <summary>
        /// Maps an observation grade to an RGB colour number through PrintSettings; a null
        /// parameter returns 0.
        /// </summary>
        private void GetObservationColourRGB_EvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            int returnwert = 0;

            if (e.Parameter1 == null)
            {
                returnwert = 0;
            }
            else
            {
                // The designer passes a Double, and Convert.ToDecimal changes it to the decimal
                // type GetObservationColourRGB takes.
                decimal p1 = Convert.ToDecimal(e.Parameter1);                
                returnwert = m_generalPrintSettings.GetObservationColourRGB(p1);
            }
            e.ResultValue = returnwert;
        }

        /// <summary>
        /// Shows, creates or hides a text object named CL_EXT_PRINT_PAGE in the given object
        /// collection, depending on PrintSettings.PrintPage.
        /// </summary>
        public void PrintPageNumber(combit.ListLabel18.Dom.CollectionObjectBases oObjects, combit.ListLabel18.Dom.Layer oLayer = null)
        {
            // Page$() stays an expression that is evaluated per page, while the total is fixed
            // when this string is built. With previewPageNumber 5, page 2 reads "2 of 5".
            String sPageNumber = "Page$() + \" of " + PrintSettings.previewPageNumber + "\"";

            combit.ListLabel18.Dom.ObjectText text =
                (combit.ListLabel18.Dom.ObjectText)oObjects["CL_EXT_PRINT_PAGE"];

            // With page printing on, an absent object is created and an existing one has its
            // placeholder filled; with it off, only an existing object is hidden.
            if (m_generalPrintSettings.PrintPage == true)
            {
                if (text == null)
                {
                    text = oObjects.AddNewText();
                    text.Name = "CL_EXT_PRINT_PAGE";
                    // The box sits one unit below the print area, scaled by 1000: StartX 10,
                    // StartY 20, Height 250 and Width 190 give x 10000, y 271000, width 190000,
                    // with a fixed height of 3500.
                    text.Position.Set(m_generalPrintSettings.StartX * 1000,
                            (m_generalPrintSettings.StartY + m_generalPrintSettings.Height + 1) * 1000,
                            (m_generalPrintSettings.Width) * 1000,
                            3500);

                    combit.ListLabel18.Dom.Paragraph paragraph = text.Paragraphs.AddNew();
                    paragraph.Contents = sPageNumber;
                    paragraph.Alignment = "0";
                    paragraph.Font.Size = "8";
                }
                else
                {
                    // An existing object keeps its own text, and only the "<alt>" placeholder in
                    // its first paragraph becomes the page expression; text without the
                    // placeholder stays as it was.
                    combit.ListLabel18.Dom.Paragraph paragraph = text.Paragraphs[0];
                    String sOldText = paragraph.Contents;                    
                    String sNewText = sOldText.Replace("<alt>", sPageNumber);
                    paragraph.Contents = sNewText;
                }
                // The layer is set on both the new and the existing object, and only when a layer
                // is passed in.
                if (oLayer != null)
                {
                    text.LayerId = Convert.ToInt32(oLayer.LayerId);
                }
            }
            else
            {
                if (text != null)
                {
                    // The condition "0 = 1" is always false, so the existing object stays in the
                    // project but is not printed.
                    text.Condition = "0 = 1";
                }
            }
        }    
    }
}
