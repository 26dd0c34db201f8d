// Stand-in for combit List & Label (report renderer, not served by any registry): a plain stand-in that
// lets the reports run. It keeps the variables, data binding, options and layout projects the code hands
// it; Print writes a preview file where the export options point, one page as a line of text (the layout's
// name and the keys of the objects handed to it), Design shows nothing. No layout is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace combit.Reporting
{
    public enum LlAutoMasterMode { None, AsFields, AsVariables }
    public enum LlBoxType { None, Normal, Emboss, StandardAbort, EmbossAbort, NormalMeter, EmbossMeter, StandardWait, EmbossWait }
    public enum LlProject { List = 1, Label = 2, Card = 3 }
    public enum LlLanguage { Default, German, English, Arabic, Chinese, Czech, Danish, Dutch, French, Italian, Japanese, Portuguese, Spanish }
    public enum LlUnits { Default, Millimeter_1_10, Millimeter_1_100, Millimeter_1_1000, Inch_1_100, Inch_1_1000, SYSDEFAULT }
    public enum LlExportOption { ExportTarget, ExportFile, ExportPath, ExportQuiet, ExportShowResult, ExcelMaxImageRes }
    public enum LlProjectParameter { Copies, CurrentExportFilter, PrintFileName, StartPage }
    public enum LlParamType { Text, Integer, Double, Boolean, Date, Variant, GraphicFromImage, Drawing, Barcode, RTF, HTML }
    public enum LlOption { None }
    public enum LlProjectParameterType { Local, Global, Public }
    public enum LlExportTarget { Pdf, Preview }

    /// <summary>A parameter stored with a layout project.</summary>
    public class ProjectParameter
    {
        public ProjectParameter() { }
        public ProjectParameter(string name) { Name = name; }
        public string Name { get; set; }
        public LlProjectParameterType ParameterType { get; set; }
        public string Value { get; set; }
        public string Contents { get { return Value; } set { Value = value; } }
    }

    /// <summary>An error of the renderer.</summary>
    public class ListLabelException : Exception
    {
        public ListLabelException() { }
        public ListLabelException(string message) : base(message) { }
        public ListLabelException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Named values handed to the renderer; kept in order of adding.</summary>
    public class VariableCollection : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
        public void Add(string name, object value) { m_values[name] = value; }
        public void Add(string name, string value) { m_values[name] = value; }
        public void Clear() { m_values.Clear(); }
        public bool Contains(string name) { return m_values.ContainsKey(name); }
        public object this[string name] { get { object v; return m_values.TryGetValue(name, out v) ? v : null; } set { m_values[name] = value; } }
        public int Count { get { return m_values.Count; } }
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() { return m_values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ExportOptionCollection : Dictionary<LlExportOption, string>
    {
        public new void Add(LlExportOption option, string value) { this[option] = value; }
    }

    public class ProjectParameterCollection
    {
        private readonly Dictionary<string, ProjectParameter> m_parameters = new Dictionary<string, ProjectParameter>();
        /// <summary>The parameter of that name; a new one (not yet added) when there is none.</summary>
        public ProjectParameter this[LlProjectParameter parameter] { get { return this[parameter.ToString()]; } }
        public ProjectParameter this[string name] { get { ProjectParameter p; return m_parameters.TryGetValue(name, out p) ? p : new ProjectParameter(name); } }
        public void Add(ProjectParameter parameter) { m_parameters[parameter.Name] = parameter; }
        public void Add(LlProjectParameter parameter, string value) { Add(new ProjectParameter(parameter.ToString()) { Value = value }); }
        public void Add(string name, string value) { Add(new ProjectParameter(name) { Value = value }); }
        public int Count { get { return m_parameters.Count; } }
    }

    public class DefinePrintOptionsEventArgs : EventArgs { }

    public class DesignerWorkspace { public string Caption { get; set; } }

    public class CoreApi
    {
        private readonly Dictionary<int, IntPtr> m_options = new Dictionary<int, IntPtr>();
        public void LlSetOption(int option, int value) { m_options[option] = (IntPtr)value; }
        public void LlSetOption(int option, IntPtr value) { m_options[option] = value; }
        /// <summary>
        /// This only echoes values set through LlSetOption. An option that was never set reads as
        /// IntPtr.Zero, while List &amp; Label returns the engine's own setting.
        /// </summary>
        public IntPtr LlGetOption(int option) { IntPtr v; return m_options.TryGetValue(option, out v) ? v : IntPtr.Zero; }
    }

    public delegate void EvaluateFunctionHandler(object sender, EvaluateFunctionEventArgs e);

    public class EvaluateFunctionEventArgs : EventArgs
    {
        public EvaluateFunctionEventArgs(params object[] parameters) { m_values = parameters ?? new object[0]; }
        private readonly object[] m_values;
        public object Parameter1 { get { return Get(0); } }
        public object Parameter2 { get { return Get(1); } }
        public object Parameter3 { get { return Get(2); } }
        public object Parameter4 { get { return Get(3); } }
        /// <summary>The number of arguments the formula passed.</summary>
        public int Parameters { get { return m_values.Length; } }
        public object ResultValue { get; set; }
        public bool Cancel { get; set; }
        private object Get(int i) { return i < m_values.Length ? m_values[i] : null; }
    }

    public class DesignerFunctionParameter
    {
        public DesignerFunctionParameter() { }
        public DesignerFunctionParameter(string description, LlParamType type) { Description = description; Type = type; }
        public string Description { get; set; } = string.Empty;
        public LlParamType Type { get; set; }
    }

    /// <summary>A function the layout's formulas may call; Evaluate is raised with the arguments.</summary>
    public class DesignerFunction
    {
        public DesignerFunction() { Parameter1 = new DesignerFunctionParameter(); Parameter2 = new DesignerFunctionParameter(); Parameter3 = new DesignerFunctionParameter(); Parameter4 = new DesignerFunctionParameter(); }
        public string FunctionName { get; set; }
        public string Description { get; set; }
        public string GroupName { get; set; }
        public bool Visible { get; set; }
        public int MinimalParameters { get; set; }
        public int MaximumParameters { get; set; }
        public LlParamType ResultType { get; set; }
        public DesignerFunctionParameter Parameter1 { get; set; }
        public DesignerFunctionParameter Parameter2 { get; set; }
        public DesignerFunctionParameter Parameter3 { get; set; }
        public DesignerFunctionParameter Parameter4 { get; set; }
        public event EvaluateFunctionHandler EvaluateFunction;
        /// <summary>Calls the function as a formula would.</summary>
        public object Evaluate(params object[] args)
        {
            var e = new EvaluateFunctionEventArgs(args);
            EvaluateFunction?.Invoke(this, e);
            return e.ResultValue;
        }
    }

    public class DesignerFunctionsCollection : List<DesignerFunction>
    {
        public DesignerFunction this[string name] { get { return Find(f => f.FunctionName == name); } }
    }

    /// <summary>The renderer's session: what the code sets is kept; Print writes a preview file of one page, a line naming the layout and the objects' keys.</summary>
    public class ListLabel : IDisposable
    {
        public ListLabel() { }
        public ListLabel(System.ComponentModel.IContainer container) { }
        public VariableCollection Variables { get; } = new VariableCollection();
        public VariableCollection Fields { get; } = new VariableCollection();
        public ExportOptionCollection ExportOptions { get; } = new ExportOptionCollection();
        public ProjectParameterCollection ProjectParameters { get; } = new ProjectParameterCollection();
        public DesignerFunctionsCollection DesignerFunctions { get; } = new DesignerFunctionsCollection();
        public DesignerWorkspace DesignerWorkspace { get; } = new DesignerWorkspace();
        public CoreApi Core { get; } = new CoreApi();
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public LlAutoMasterMode AutoMasterMode { get; set; }
        public bool AddVarsToFields { get; set; }
        public bool AutoShowSelectFile { get; set; }
        public bool AutoShowPrintOptions { get; set; }
        public LlBoxType AutoBoxType { get; set; }
        public LlProject AutoProjectType { get; set; }
        public string AutoProjectFile { get; set; }
        public string LicensingInfo { get; set; }
        public LlLanguage Language { get; set; }
        public LlUnits Unit { get; set; }
        public bool DelayTableHeader { get; set; }
        public int MinPageCount { get; set; }
        public void SetDataBinding(object dataSource, string dataMember) { DataSource = dataSource; DataMember = dataMember; }
        public event EventHandler DefinePrintOptions;
        public void Design() { }
        /// <summary>Writes the preview file the export options name (one page: a line of text); nothing is rendered.</summary>
        public void Print()
        {
            string target, file, path;
            ExportOptions.TryGetValue(LlExportOption.ExportTarget, out target);
            ExportOptions.TryGetValue(LlExportOption.ExportFile, out file);
            ExportOptions.TryGetValue(LlExportOption.ExportPath, out path);
            DefinePrintOptions?.Invoke(this, EventArgs.Empty);
            // Without an ExportFile option, Print ends here with no output at all, after
            // DefinePrintOptions has already been raised.
            if (string.IsNullOrEmpty(file)) return;
            string full = string.IsNullOrEmpty(path) ? file : Path.Combine(path, file);
            string dir = Path.GetDirectoryName(full);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            // one page: the layout and the keys of the objects it was handed
            var keys = new List<string>();
            var values = new List<KeyValuePair<string, object>>(Variables);
            object data = DataSource is DataProviders.ObjectDataProvider provider ? provider.Data : DataSource;
            // A DataSource that is not a list counts as one item, and a null one as a single null
            // item, which gives no key.
            foreach (object item in data as IEnumerable ?? new[] { data })
                foreach (string name in new[] { "OBJ_Key", "INS_Key" })
                    values.Add(new KeyValuePair<string, object>(name, item?.GetType().GetProperty(name)?.GetValue(item)));
            foreach (var variable in values)
                if ((variable.Key.EndsWith("OBJ_Key") || variable.Key.EndsWith("INS_Key")) && !string.IsNullOrEmpty(variable.Value as string) && !keys.Contains((string)variable.Value))
                    keys.Add((string)variable.Value);
            // With an AutoProjectFile of layouts\Report.lst, the page reads "Report.lst: A1 B2"
            // followed by a newline, so each Print adds exactly one line, which PreviewFile.Count
            // reads as one page.
            File.WriteAllText(full, Path.GetFileName(AutoProjectFile) + ": " + string.Join(" ", keys) + "\n");
        }
        public void Dispose() { }
    }

    /// <summary>A preview file the renderer wrote.</summary>
    public class PreviewFile : IDisposable
    {
        public PreviewFile(string fileName) { Filename = fileName; }
        public PreviewFile(string fileName, bool readOnly) : this(fileName) { }
        public string Filename { get; private set; }
        /// <summary>The number of pages (the stand-in's lines).</summary>
        public int Count { get { return File.Exists(Filename) ? File.ReadAllLines(Filename).Length : 0; } }
        /// <summary>Copies the preview to the target file (no conversion: nothing was rendered).</summary>
        public void ConvertTo(string fileName, string format)
        {
            // The format argument is never read, and a missing preview still yields the target
            // file, empty.
            if (File.Exists(Filename)) File.Copy(Filename, fileName, true);
            else File.WriteAllBytes(fileName, new byte[0]);
        }
        public void Append(PreviewFile other) { Append(other.Filename); }
        public void Append(string fileName) { if (File.Exists(fileName)) File.AppendAllText(Filename, File.ReadAllText(fileName)); }
        public void Dispose() { }
    }
}
