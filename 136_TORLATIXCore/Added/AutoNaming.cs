using System;
using System.Collections.Generic;
using System.Linq;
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
            /// <summary>Keys are the time of creation, to the second ("{{DATETIME}}").</summary>
            DateTime = 8,
            /// <summary>Keys are the time of creation, to the millisecond ("{{DATETIMEV2}}").</summary>
            DateTimeV2 = 9,
            /// <summary>Keys are random letters and digits ("{{RANDOM}}"), for several objects made at one moment.</summary>
            RandomString = 10,
            /// <summary>The preset of templates whose objects are named by their Strang (group) and name; no format text.</summary>
            Strang = 11,
            /// <summary>The preset of templates whose keys are new UUIDs ("{{UUID}}"), fixed so that they are never regenerated.</summary>
            FixPreset_UUID = 12,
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

        /// <summary>Stores the format used where a project has none (setting GeneralAutoNaming_DefaultIfEmpty).</summary>
        public virtual void SetDefaultIfEmptyAutonamingFormat(AutoNaming.AutoNameFormat format)
        {
            BaseConfig.Instance.SetSetting("GeneralAutoNaming_DefaultIfEmpty", ConfigControl.SaveLocal, (int)format);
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
                case AutoNaming.AutoNameFormat.DateTime: return DateTimeToken;
                case AutoNaming.AutoNameFormat.DateTimeV2: return DateTimeV2Token;
                case AutoNaming.AutoNameFormat.RandomString: return RandomToken;
                case AutoNaming.AutoNameFormat.FixPreset_UUID: return UuidToken;
                default: return "";
            }
        }

        /// <summary>Lateral key format of the configured format.</summary>
        public string GetLateralFormat() => GetLateralFormat(GetAutonamingFormat());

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
            switch (format)
            {
                case AutoNaming.AutoNameFormat.Custom: return GetNodeCustomFormat();
                case AutoNaming.AutoNameFormat.DateTime:
                case AutoNaming.AutoNameFormat.DateTimeV2:
                case AutoNaming.AutoNameFormat.RandomString:
                case AutoNaming.AutoNameFormat.FixPreset_UUID: return GetSectionFormat(format);
                default: return "";
            }
        }

        public string GetDefaultSectionKey(Dictionary<string, string> values, bool isLateral)
        {
            return GetDefaultSectionKey(values, isLateral, null);
        }

        /// <summary>As GetDefaultSectionKey; where the configured format is empty, the key follows <paramref name="format"/> when one is given.</summary>
        public string GetDefaultSectionKey(Dictionary<string, string> values, bool isLateral, AutoNaming.AutoNameFormat? format)
        {
            var configured = GetAutonamingFormat();
            var text = isLateral ? GetLateralFormat(configured) : GetSectionFormat(configured);
            if (string.IsNullOrEmpty(text) && format.HasValue)
                text = isLateral ? GetLateralFormat(format.Value) : GetSectionFormat(format.Value);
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

        /// <summary>
        /// Replaces each {FIELD} of the format by its value; a field without value gives an empty text. No format gives no
        /// name (null), which the callers take as "keep the name the object has".
        /// </summary>
        private static string Apply(string format, Dictionary<string, string> values)
        {
            if (string.IsNullOrEmpty(format))
                return null;
            var now = System.DateTime.Now;
            format = format.Replace(DateTimeToken, now.ToString("yyyyMMddHHmmss"))
                .Replace(DateTimeV2Token, now.ToString("yyyyMMddHHmmssfff"))
                .Replace(RandomToken, RandomText(8))
                .Replace(UuidToken, Guid.NewGuid().ToString());
            return FieldPattern.Replace(format, m => values != null && values.TryGetValue(m.Groups[1].Value, out string v) ? v ?? "" : "");
        }

        // Format texts of the time and random formats; they need no data field.
        private const string DateTimeToken = "{{DATETIME}}";
        private const string DateTimeV2Token = "{{DATETIMEV2}}";
        private const string RandomToken = "{{RANDOM}}";
        private const string UuidToken = "{{UUID}}";
        private static readonly Random Random = new Random();

        private static string RandomText(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            lock (Random)
                return new string(Enumerable.Range(0, length).Select(i => chars[Random.Next(chars.Length)]).ToArray());
        }

        private static List<string> FieldsOf(string format)
        {
            var fields = new List<string>();
            format = (format ?? "").Replace(DateTimeToken, "").Replace(DateTimeV2Token, "").Replace(RandomToken, "").Replace(UuidToken, "");
            foreach (Match m in FieldPattern.Matches(format))
                fields.Add(m.Groups[1].Value);
            return fields;
        }
    }
}
