using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TORLATIX.Core
{
    /// <summary>
    /// Automatic names of sections, laterals and nodes. A format is a text with data fields in
    /// braces, e.g. "{OBJ_FromNode_REF}-{OBJ_ToNode_REF}" (see AutoNamingFormatDialog); the preset
    /// formats stand for such texts, Custom (99) takes the texts stored in the settings or model.
    /// </summary>
    public partial class AutoNaming
    {
        public enum AutoNameFormat
        {
            None = 0,
            UpstreamNode = 1,
            UpstreamNodeDownstreamNode = 2,
            UpstreamNodeDashDownstreamNode = 3,
            PlrSuffixAuto = 4,
            PlrSuffix = 5,
            /// <summary>The key is the value entered, no format (the fallback without a project).</summary>
            Value = 6,
            /// <summary>Section keys are a running number, regenerated section by section.</summary>
            FormatContNumber = 7,
            Custom = 99,
        }

        private static AutoNamingBase m_projectInstance;

        /// <summary>Naming from the program settings.</summary>
        public static AutoNamingBase DefaultInstance { get; set; } = new DefaultAutonaming();

        /// <summary>Naming of the open project; the program settings while no project sets its own.</summary>
        public static AutoNamingBase ProjectInstance
        {
            get { return m_projectInstance ?? DefaultInstance; }
            set { m_projectInstance = value; }
        }

        public static string GetAutoNameFormatText(AutoNameFormat format)
        {
            return Translation.Txt("TORLATIX.Core.AutoNaming", format.ToString(), format.ToString());
        }
    }

    /// <summary>Where the formats are kept (settings: DefaultAutonaming, a model: CustomAutonaming) and how names are made from them.</summary>
    public abstract partial class AutoNamingBase
    {
        private static readonly Regex FieldPattern = new Regex(@"\{([^{}]*)\}");

        public abstract AutoNaming.AutoNameFormat GetAutonamingFormat();
        public abstract string GetNodeCustomFormat();
        public abstract string GetSectionCustomFormat();
        public abstract string GetSectionAssetNumberCustomFormat();
        public abstract string GetLateralCustomFormat();
        public abstract string GetLateralAssetNumberCustomFormat();
        public abstract void SetAutonamingFormat(AutoNaming.AutoNameFormat autoNameFormat);
        public abstract void SetNodeCustomFormat(string format);
        public abstract void SetSectionCustomFormat(string format);
        public abstract void SetSectionAssetNumberCustomFormat(string format);
        public abstract void SetLateralCustomFormat(string format);
        public abstract void SetLateralAssetNumberCustomFormat(string format);

        /// <summary>Format used where a project has none (setting GeneralAutoNaming_DefaultIfEmpty).</summary>
        public virtual AutoNaming.AutoNameFormat GetDefaultIfEmptyAutonamingFormat()
        {
            return (AutoNaming.AutoNameFormat)BaseConfig.Instance.GetFirstSettingInt("GeneralAutoNaming_DefaultIfEmpty", 0);
        }

        /// <summary>Section key format of a preset; Custom gives the stored custom format.</summary>
        public string GetSectionFormat(AutoNaming.AutoNameFormat format)
        {
            switch (format)
            {
                case AutoNaming.AutoNameFormat.UpstreamNode: return "{OBJ_FromNode_REF}";
                case AutoNaming.AutoNameFormat.UpstreamNodeDownstreamNode: return "{OBJ_FromNode_REF}{OBJ_ToNode_REF}";
                case AutoNaming.AutoNameFormat.UpstreamNodeDashDownstreamNode: return "{OBJ_FromNode_REF}-{OBJ_ToNode_REF}";
                case AutoNaming.AutoNameFormat.PlrSuffix:
                case AutoNaming.AutoNameFormat.PlrSuffixAuto: return "{OBJ_FromNode_REF}{OBJ_PLRSuffix}";
                case AutoNaming.AutoNameFormat.Custom: return GetSectionCustomFormat();
                default: return "";
            }
        }

        public string GetLateralFormat(AutoNaming.AutoNameFormat format)
        {
            return format == AutoNaming.AutoNameFormat.Custom ? GetLateralCustomFormat() : GetSectionFormat(format);
        }

        public string GetSectionAssetNumberFormat(AutoNaming.AutoNameFormat format)
        {
            return format == AutoNaming.AutoNameFormat.Custom ? GetSectionAssetNumberCustomFormat() : "";
        }

        public string GetLateralAssetNumberFormat(AutoNaming.AutoNameFormat format)
        {
            return format == AutoNaming.AutoNameFormat.Custom ? GetLateralAssetNumberCustomFormat() : "";
        }

        public string GetNodeFormat(AutoNaming.AutoNameFormat format)
        {
            return format == AutoNaming.AutoNameFormat.Custom ? GetNodeCustomFormat() : "";
        }

        public string GetDefaultSectionKey(Dictionary<string, string> values, bool isLateral)
        {
            var format = GetAutonamingFormat();
            return Apply(isLateral ? GetLateralFormat(format) : GetSectionFormat(format), values);
        }

        /// <summary>As GetDefaultSectionKey; where the configured format is empty, the key follows <paramref name="defaultIfEmpty"/>.</summary>
        public string GetDefaultSectionKey(Dictionary<string, string> values, bool isLateral, AutoNaming.AutoNameFormat defaultIfEmpty)
        {
            var format = GetAutonamingFormat();
            var text = isLateral ? GetLateralFormat(format) : GetSectionFormat(format);
            if (string.IsNullOrEmpty(text))
                text = isLateral ? GetLateralFormat(defaultIfEmpty) : GetSectionFormat(defaultIfEmpty);
            return Apply(text, values);
        }

        public string GetDefaultSectionAssetNumber(Dictionary<string, string> values, bool isLateral)
        {
            var format = GetAutonamingFormat();
            return Apply(isLateral ? GetLateralAssetNumberFormat(format) : GetSectionAssetNumberFormat(format), values);
        }

        public string GetDefaultNodeKey(Dictionary<string, string> values)
        {
            return Apply(GetNodeFormat(GetAutonamingFormat()), values);
        }

        /// <summary>As GetDefaultNodeKey; where the configured format is empty, the key follows <paramref name="defaultIfEmpty"/>.</summary>
        public string GetDefaultNodeKey(Dictionary<string, string> values, AutoNaming.AutoNameFormat defaultIfEmpty)
        {
            var text = GetNodeFormat(GetAutonamingFormat());
            return Apply(string.IsNullOrEmpty(text) ? GetNodeFormat(defaultIfEmpty) : text, values);
        }

        /// <summary>True when the key format names the start or end node of the inspection (START_NODE_KEY, END_NODE_KEY).</summary>
        public bool HasStartEndNodeReference(bool isLateral)
        {
            var fields = FieldsOf(isLateral ? GetLateralFormat(GetAutonamingFormat()) : GetSectionFormat(GetAutonamingFormat()));
            return fields.Contains("START_NODE_KEY") || fields.Contains("END_NODE_KEY");
        }

        /// <summary>Data fields the section key format needs.</summary>
        public List<string> GetSectionAutonamingParameters()
        {
            return FieldsOf(GetSectionFormat(GetAutonamingFormat()));
        }

        public AutoNamingFormatsModel CreateModel()
        {
            var model = new AutoNamingFormatsModel
            {
                AutoNamingFormat = (int)GetAutonamingFormat(),
                DefaultIfEmptyAutoNamingFormat = (int)GetDefaultIfEmptyAutonamingFormat(),
                SectionCustomKey = GetSectionCustomFormat(),
                SectionCustomAssetNumber = GetSectionAssetNumberCustomFormat(),
                LateralCustomKey = GetLateralCustomFormat(),
                LateralCustomAssetNumber = GetLateralAssetNumberCustomFormat(),
                NodeCustomKey = GetNodeCustomFormat()
            };
            model.ClearChangedFlag();
            return model;
        }

        /// <summary>Replaces each {FIELD} of the format by its value; a field without value gives an empty text.</summary>
        private static string Apply(string format, Dictionary<string, string> values)
        {
            if (string.IsNullOrEmpty(format))
                return "";
            return FieldPattern.Replace(format, m => values != null && values.TryGetValue(m.Groups[1].Value, out string v) ? v ?? "" : "");
        }

        private static List<string> FieldsOf(string format)
        {
            var fields = new List<string>();
            foreach (Match m in FieldPattern.Matches(format ?? ""))
                fields.Add(m.Groups[1].Value);
            return fields;
        }
    }
}
