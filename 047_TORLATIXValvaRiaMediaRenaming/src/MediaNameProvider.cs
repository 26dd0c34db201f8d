/*
 * Builds file names for media items from renaming patterns that are loaded from an XML config into
 * the shared AvailablePatterns list. Each MediaNameProvider holds one Pattern, parses the model
 * for each media type into segments on first use and caches them per type. GetName walks those
 * segments and joins constant text, field values, '#' virtual fields and values mapped through
 * template value lists. It then appends the extension and removes characters that are invalid in
 * file names. Sequence counters and the current media type are kept on the instance, so numbering
 * carries on only across calls made on the same instance.
 */
namespace TORLATIX.ValvaRia.MediaRenaming
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;
    using System.IO;

    using TORLATIX.ValvaRia.MediaRenaming.PatternParsing;
    using TORLATIX.ValvaRia.MediaRenaming.Utilities;
    using TORLATIX.ValvaRia.MediaRenaming.XmlSerialization;
    using TORLATIX.ValvaRia.Template;

    public class MediaNameProvider
    {
        public const string PATTERN_CUSTOM = "Custom";
        private readonly Parser _renamingPatternParser = new Parser();
        /// <summary>
        /// Next sequence number per media type; a missing entry means counting starts at the item's
        /// SequenceStart.
        /// </summary>
        private readonly Dictionary<MediaType, int> _sequences = new Dictionary<MediaType, int>();
        /// <summary>
        /// Parsed segments per standard media type, filled on first lookup and never cleared, so
        /// each type's pattern is parsed at most once per instance.
        /// </summary>
        private Dictionary<MediaType, ICollection<Segment>> _patternSegments = new Dictionary<MediaType, ICollection<Segment>>();
        /// <summary>
        /// Segments for custom media types, keyed by the GetCustomType string, so one custom
        /// MediaType used under different CustomPatternParentType values gets separate entries.
        /// </summary>
        private Dictionary<string, ICollection<Segment>> _customPatternSegments = new Dictionary<string, ICollection<Segment>>();
        /// <summary>
        /// Required field names per standard type, cached the same way as the segments.
        /// </summary>
        private Dictionary<MediaType, IEnumerable<string>> _patternFields = new Dictionary<MediaType, IEnumerable<string>>();
        private Dictionary<string, IEnumerable<string>> _customPatternFields = new Dictionary<string, IEnumerable<string>>();
        private Pattern _pattern;
        private IFiletimeHelper _fileTimeHelper;
        private Random _random;
        /// <summary>
        /// Set by GetName before it resolves segments; GetSequence and GetMediaCreationTime read it
        /// to choose the sequence counter and the image-only EXIF lookup.
        /// </summary>
        private MediaType _currentType;

        /// <summary>
        /// Appended to custom media type names to pick an entry from the pattern's
        /// CustomTypePatterns; null is treated as an empty string.
        /// </summary>
        public string CustomPatternParentType { get; set; }

        /// <summary>
        /// Shared by every instance and replaced on each reload; instances that already picked
        /// their Pattern keep it.
        /// </summary>
        public static List<Pattern> AvailablePatterns;

        /// <summary>
        /// Runs once, before the type is first used, so AvailablePatterns is filled from the
        /// default config path before any constructor reads it.
        /// </summary>
        static MediaNameProvider()
        {
            ReloadRenamingConfigXml();
        }

        /// <summary>
        /// An empty path or a path to a file that does not exist both fall back to the default
        /// config location.
        /// </summary>
        public static void ReloadRenamingConfigXml(string mediaRenamingXMLFilePath = null)
        {
            if (string.IsNullOrEmpty(mediaRenamingXMLFilePath) || !File.Exists(mediaRenamingXMLFilePath))
            {
                LoadAvailablePatterns(GetDefaultMediaRenamingXMLPath());
            }
            else
            {
                LoadAvailablePatterns(mediaRenamingXMLFilePath);
            }
        }

        private static void LoadAvailablePatterns(string fullPath)
        {
            XmlSerializationProvider<PatternConfig> xmlSerializationProvider
                = new XmlSerializationProvider<PatternConfig>();
            var mediaRenamingConfig = xmlSerializationProvider.DeserializeFromFile(fullPath);
            // A null deserialization result leaves AvailablePatterns null instead of throwing
            // here.
            AvailablePatterns = mediaRenamingConfig?.AvailablePatterns;
        }

        private static string GetDefaultMediaRenamingXMLPath()
        {
            string docRoot = RenamingEnviromentConfig.DocumentsRootPathPart;
            string filePath = RenamingEnviromentConfig.MediaRenamingXMLFilePathPart;

            return Path.Combine(docRoot, filePath);
        }

        public MediaNameProvider(string patternName, IFiletimeHelper fileTimeHelper = null)
        {
            // A name with no matching pattern falls back to an empty Pattern with no models,
            // rather than leaving _pattern null.
            _pattern = AvailablePatterns.FirstOrDefault(pattern => pattern.Name == patternName) ?? new Pattern();
            _fileTimeHelper = fileTimeHelper;
        }

        /// <summary>
        /// The given pattern is used as is; GetPatternSegments reads it through null-conditional
        /// access.
        /// </summary>
        public MediaNameProvider(Pattern pattern, IFiletimeHelper filetimeHelper = null)
        {
            _pattern = pattern;
            _fileTimeHelper = filetimeHelper;
        }

        /// <summary>
        /// Returns the distinct field names GetName will read for this type, with virtual fields
        /// mapped to their source fields; the list is built once per type or custom key and then
        /// reused.
        /// </summary>
        public IEnumerable<string> GetPatternRequiredFieldsForType(MediaType type)
        {
            if (IsCustomType(type))
            {
                string customType = GetCustomType(type);
                if (!_customPatternFields.TryGetValue(customType, out IEnumerable<string> patternFields))
                {
                    patternFields = GetFieldsFromPattern(type);
                    _customPatternFields.Add(customType, patternFields);
                }
                return patternFields;
            }
            if (!_patternFields.TryGetValue(type, out IEnumerable<string> fields))
            {
                fields = GetFieldsFromPattern(type);
                _patternFields.Add(type, fields);
            }

            return fields;
        }

        /// <summary>
        /// Check whether MediaType is CUSTOM one
        /// </summary>
        /// <param name="type">MediaType</param>
        /// <returns>whether MediaType is CUSTOM one</returns>
        private static bool IsCustomType(MediaType type)
        {
            switch (type)
            {
                case MediaType.CustomNodeVideo:
                case MediaType.CustomNodePhoto:
                case MediaType.CustomNodeInspectionNaming:
                case MediaType.CustomPipeVideo:
                case MediaType.CustomPipePhoto:
                case MediaType.CustomSectionInspectionNaming:
                case MediaType.CustomLateralInspectionNaming:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True when any variable segment names the sequence virtual field, with or without leading
        /// '#'; calling it also fills the segment cache for the type.
        /// </summary>
        public bool HasSequenceNumberForType(MediaType mediaType) =>
            GetPatternSegments(mediaType).Any(segment => segment is VariableSegment variable && variable.VariableName.TrimStart('#') == VirtualFields.Sequence);

        /// <summary>
        /// Returns null when the segments produce no text, for example when every referenced field
        /// is missing and the pattern has no constants; the extension is appended only after that
        /// check.
        /// </summary>
        public string GetName(MediaType type, MediaData data)
        {
            var sb = new StringBuilder();

            // Must be set before the loop, because sequence and creation-time segments read
            // _currentType while they resolve.
            _currentType = type;

            foreach (Segment patternSegment in GetPatternSegments(_currentType))
            {
                // Segment kinds not handled here add nothing to the name.
                switch (patternSegment)
                {
                    case ConstSegment constSegment:
                        sb.Append(constSegment.ConstString);
                        break;
                    case InspectionDirSegment insDirSegment:
                        string formattedfieldValue = ResolveInspectionDirValue(insDirSegment, data);
                        sb.Append(formattedfieldValue);
                        break;
                    case VariableSegment variableSegment:
                        string formattedValue = ResolveVariableValue(variableSegment, data);
                        sb.Append(formattedValue);
                        break;
                }
            }

            if (sb.Length == 0)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(data.Extension))
            {
                sb.Append(data.Extension);
            }

            // Cleaning runs over the whole result, so invalid characters in constants, field
            // values and the extension are all removed.
            return CleanFileName(sb.ToString());
        }

        /// <summary>
        /// Variable-segment fields are listed first and inspection-direction fields after them,
        /// with each name added only once.
        /// </summary>
        private List<string> GetFieldsFromPattern(MediaType type)
        {
            var patternFields = new List<string>();

            AddVariableFieldsForPattern(type, patternFields);
            AddInspectionDirFieldsForPattern(type, patternFields);

            return patternFields;
        }

        /// <summary>
        /// Add fileds for standard Variable segment to the pattern
        /// </summary>
        /// <param name="type">media type</param>
        /// <param name="patternFields">list of fields already added to the pattern</param>
        private void AddVariableFieldsForPattern(MediaType type, List<string> patternFields)
        {
            foreach (var variableSegment in GetPatternSegments(type).Where(segment => segment is VariableSegment).Cast<VariableSegment>())
            {
                // The A/B picture marker is derived from OMM_Type, so that field is what must be
                // loaded.
                if (variableSegment.VariableName == VirtualFields.PicutresAsAB)
                {
                    if (!patternFields.Contains("OMM_Type"))
                    {
                        patternFields.Add("OMM_Type");
                    }
                    continue;
                }
                // Creation time and inspection time are mapped to the fields they read; any other
                // virtual name is listed without its leading '#'.
                if (variableSegment.VariableName.StartsWith("#"))
                {
                    string variableName = variableSegment.VariableName.TrimStart('#');
                    if (variableName == VirtualFields.MediaCreationTime)
                    {
                        if (!patternFields.Contains("OMM_CreationDate"))
                        {
                            patternFields.Add("OMM_CreationDate");
                        }
                        continue;
                    }
                    // Inspection time needs both the start date and the start time field, because
                    // GetInspectionTime merges the two.
                    if (variableName == VirtualFields.InsTime)
                    {
                        if (!patternFields.Contains("INS_StartDate"))
                        {
                            patternFields.Add("INS_StartDate");
                        }
                        if (!patternFields.Contains("INS_StartTime"))
                        {
                            patternFields.Add("INS_StartTime");
                        }
                        continue;
                    }
                    if (!patternFields.Contains(variableName))
                    {
                        patternFields.Add(variableName);
                    }
                    continue;
                }
                if (!patternFields.Contains(variableSegment.VariableName))
                {
                    patternFields.Add(variableSegment.VariableName);
                }
            }
        }

        /// <summary>
        /// Add fileds for InspectionDir segment to the pattern
        /// </summary>
        /// <param name="type">media type</param>
        /// <param name="patternFields">list of fields already added to the pattern</param>
        private void AddInspectionDirFieldsForPattern(MediaType type, List<string> patternFields)
        {
            foreach (var variableSegment in GetPatternSegments(type).Where(segment => segment is InspectionDirSegment).Cast<InspectionDirSegment>())
            {
                if (!patternFields.Contains(variableSegment.VariableName))
                {
                    patternFields.Add(variableSegment.VariableName);
                }
            }
        }

        /// <summary>
        /// The raw value is formatted with an empty format string, and a missing field gives an
        /// empty string that still goes through the source-specific mapping below.
        /// </summary>
        private string ResolveInspectionDirValue(InspectionDirSegment variableDescription, MediaData data)
        {
            string fieldName = variableDescription.VariableName;
            string fieldValue = string.Empty;

            if (data.FieldValues.TryGetValue(fieldName, out object originalValue))
            {
                fieldValue = GetFormattedValue(originalValue, string.Empty);
            }

            // The segment's value source decides whether the raw value is shown as is, mapped
            // through the template value list, or used as an index into the segment's own
            // parameters.
            switch (variableDescription.ValueSource)
            {
                case FieldValueSource.TemplateText:
                    return GetInspectionDirValueFromTemplateCaption(data, fieldName, fieldValue);
                case FieldValueSource.TemplateItem:
                    return GetInspectionDirValueFromTemplateItem(data, fieldName, fieldValue);
                case FieldValueSource.Database:
                    return fieldValue;
                case FieldValueSource.Custom:
                    return GetInspectionDirCustomValues(variableDescription, fieldValue);
                default:
                    return fieldValue;
            }
        }

        private string GetInspectionDirCustomValues(InspectionDirSegment variableDescription, string value)
        {
            // A value that does not parse as an integer leaves index at 0; for example, with
            // Parameters ["U", "D"], "1" gives "D", "5" gives "5" and "x" gives "U".
            _ = int.TryParse(value, out int index);
            // When Parameters is null the lifted comparison is false, so the raw value is
            // returned.
            if (index < variableDescription.Parameters?.Length)
            {
                return variableDescription.Parameters[index];
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Without a template id the raw value is returned; otherwise it is replaced by the caption
        /// text of the matching value-list entry.
        /// </summary>
        private string GetInspectionDirValueFromTemplateCaption(MediaData data, string field, string value)
        {
            if (data.TemplateId != Guid.Empty)
            {
                return GetValueFromTemplateCaption(data.TemplateId, "detail_s_inspection", field, value);
            }
            return value;
        }

        /// <summary>
        /// Like the caption lookup, but it returns the matching entry's Key.
        /// </summary>
        private string GetInspectionDirValueFromTemplateItem(MediaData data, string field, string value)
        {
            if (data.TemplateId != Guid.Empty)
            {
                return GetValueFromTemplateKey(data.TemplateId, "detail_s_inspection", field, value);
            }
            return value;
        }

        /// <summary>
        /// Custom types get their pattern from CustomTypePatterns by composite key, and standard
        /// types use the Pattern's per-type model with its fallbacks. The parse result is cached
        /// even when no pattern was found, so each key is parsed once.
        /// </summary>
        private ICollection<Segment> GetPatternSegments(MediaType type)
        {
            if (IsCustomType(type))
            {
                string customType = GetCustomType(type);
                if (!_customPatternSegments.TryGetValue(customType, out ICollection<Segment> patternSegments))
                {
                    var customPattern = _pattern?.CustomTypePatterns.FirstOrDefault(custPat => custPat.Type == customType);

                    patternSegments = _renamingPatternParser.Parse(customPattern?.Pattern);
                    _customPatternSegments.Add(customType, patternSegments);
                }
                return patternSegments;
            }
            if (!_patternSegments.TryGetValue(type, out ICollection<Segment> segments))
            {
                segments = _renamingPatternParser.Parse(_pattern?.GetPatternByMediaType(type));
                _patternSegments.Add(type, segments);
            }

            return segments;
        }

        /// <summary>
        /// For example, CustomNodePhoto with parent "Section" gives "CustomNodePhoto_Section"; with
        /// a null parent it gives "CustomNodePhoto_".
        /// </summary>
        private string GetCustomType(MediaType type) =>
            $"{type}_{CustomPatternParentType ?? string.Empty}";

        /// <summary>
        /// Resolves the value in three steps: raw value (from a virtual field, the A/B marker or a
        /// plain field), then the template mapping, then the MaxLength limit.
        /// </summary>
        private string ResolveVariableValue(VariableSegment variableDescription, MediaData data)
        {
            string value = string.Empty;

            string variableName = variableDescription.VariableName;

            if (variableName.StartsWith("#"))
            {
                value = ResolveVirtualField(variableDescription, data);
            }
            else
            {
                if (variableName == VirtualFields.PicutresAsAB)
                {
                    // OMM_Type "PI1" gives "A" and "PI2" gives "B"; any other or missing type
                    // leaves the value empty.
                    _ = data.FieldValues.TryGetValue("OMM_Type", out object omType);
                    string omTypeStr = omType?.ToString() ?? string.Empty;

                    switch (omTypeStr)
                    {
                        case "PI1":
                            value = "A";
                            break;

                        case "PI2":
                            value = "B";
                            break;
                    }
                }
                else
                {
                    // standard (not virual) field
                    if (data.FieldValues.TryGetValue(variableName, out object originalValue))
                    {
                        value = GetFormattedValue(originalValue, variableDescription.FormatString);
                    }
                }
            }

            // This runs for every variable, but GetTextForValueFromTemplate changes only
            // INS_InspectionDir and returns any other field's value unchanged.
            if (data.TemplateId != Guid.Empty)
            {
                value = GetTextForValueFromTemplate(data.TemplateId, variableName, value);
            }

            // Whitespace-only values become empty and short values are trimmed. Long values are
            // cut from the untrimmed text, so leading spaces count: "  abcdef" with MaxLength 4
            // gives "  ab".
            if (variableDescription.MaxLength != null)
            {
                string trimmeValue = value?.Trim();
                if (string.IsNullOrEmpty(trimmeValue))
                {
                    value = string.Empty;
                }
                else if (trimmeValue.Length > variableDescription.MaxLength)
                {
                    value = value.Substring(0, (int)variableDescription.MaxLength);
                }
                else
                {
                    value = trimmeValue;
                }
            }

            return value;
        }

        private string GetTextForValueFromTemplate(Guid templateId, string field, string value)
        {
            if (field == "INS_InspectionDir")
            {
                return GetValueFromTemplateCaption(templateId, "detail_s_inspection", field, value);
            }
            return value;
        }

        /// <summary>
        /// Takes the first caption text of the matching entry, and keeps the original value when
        /// there is no match or no caption.
        /// </summary>
        private string GetValueFromTemplateCaption(Guid templateId, string viewName, string field, string value)
        {
            TemplateValueListItem valueFromTemplate = GetValueFromTemplateList(templateId, viewName, field, value);
            return valueFromTemplate?.Value?.Items?.FirstOrDefault()?.Value ?? value;
        }

        private string GetValueFromTemplateKey(Guid templateId, string viewName, string field, string value)
        {
            TemplateValueListItem valueFromTemplate = GetValueFromTemplateList(templateId, viewName, field, value);
            return valueFromTemplate == null ? value : valueFromTemplate.Key;
        }

        /// <summary>
        /// Follows the chain template id, catalog template, named view, column bound to the field,
        /// value-list name, value list, matching item. Any missing link returns null, so the
        /// callers keep the raw value.
        /// </summary>
        private TemplateValueListItem GetValueFromTemplateList(Guid templateId, string viewName, string field, string value)
        {
            if (templateId == Guid.Empty)
            {
                return null;
            }

            WCTemplate template = TemplateCatalogProvider.GetWCTemplate(templateId);

            if (template?.Views == null || template.ValueLists == null)
            {
                return null;
            }

            TemplateView templateView = template.Views.FirstOrDefault(view => view.Name == viewName);
            string listName = templateView?.Columns.FirstOrDefault(col => col.BoundProperty.PropertyName == field)?.ValueListName;

            if (string.IsNullOrEmpty(listName))
            {
                return null;
            }

            var templateValueList = template.ValueLists.FirstOrDefault(list => list.Name == listName);

            if (templateValueList?.Items == null)
            {
                return null;
            }

            // UseInternal lists match on InternalKey, UseKey lists on Key, and any other list type on the
            // first caption text.
            TemplateValueListItem valueFromList = templateValueList.ListType == TemplateValueListType.UseInternal
                ? templateValueList.Items.FirstOrDefault(item => item.InternalKey == value)
                : templateValueList.ListType == TemplateValueListType.UseKey
                ? templateValueList.Items.FirstOrDefault(item => item.Key == value)
                : templateValueList.Items.FirstOrDefault(item => item.Value?.Items?.FirstOrDefault()?.Value == value);

            if (valueFromList != null)
            {
                return valueFromList;
            }

            return null;
        }

        /// <summary>
        /// Virtual names are checked in a fixed order, and an unknown name throws, which aborts the
        /// whole GetName call.
        /// </summary>
        private string ResolveVirtualField(VariableSegment patternSegment, MediaData data)
        {
            var variableName = patternSegment.VariableName.TrimStart('#');

            if (variableName == VirtualFields.Sequence)
            {
                return GetSequence(data, patternSegment.FormatString);
            }
            if (variableName == VirtualFields.Random)
            {
                return GetRandom(patternSegment.FormatString);
            }
            if (variableName == VirtualFields.InsTime)
            {
                return GetInspectionTime(data, patternSegment.FormatString);
            }
            if (variableName == VirtualFields.MediaCreationTime)
            {
                return GetMediaCreationTime(data, patternSegment.FormatString);
            }
            if (IsFieldWithoutFormatting(variableName))
            {
                return GetUnformattedValue(data, variableName);
            }
            if (variableName == VirtualFields.InspectionCounter
                || variableName == VirtualFields.NodeCounter)
            {
                // Counters are read from FieldValues under the virtual name, not from the
                // MediaData counter properties; a missing entry gives an empty string.
                data.FieldValues.TryGetValue(variableName, out object counterValue);
                return GetFormattedValue(counterValue, patternSegment.FormatString);
            }
            throw new Exception("Unknown virtual variable name: " + variableName);
        }

        /// <summary>
        /// These values are written without any format string; a missing entry gives an empty
        /// string.
        /// </summary>
        private static string GetUnformattedValue(MediaData data, string variableName)
        {
            data.FieldValues.TryGetValue(variableName, out object uuid);
            return uuid?.ToString() ?? string.Empty;
        }

        private static bool IsFieldWithoutFormatting(string variableName) =>
            variableName == VirtualFields.OperatorKey
            || variableName == VirtualFields.NodeId
            || variableName == VirtualFields.EndNodeId
            || variableName == VirtualFields.StartNodeId
            || variableName == VirtualFields.DownstreamNodeId
            || variableName == VirtualFields.UpstreamNodeId;

        /// <summary>
        /// Uses OMM_CreationDate first, then the EXIF taken time for node and section photos only,
        /// then the filesystem creation time. Without a helper the later steps yield null and the
        /// result is empty.
        /// </summary>
        private string GetMediaCreationTime(MediaData data, string formatString)
        {
            data.FieldValues.TryGetValue("OMM_CreationDate", out object creationTime);
            DateTime? dateTime = (DateTime?)creationTime;

            bool isImage = _currentType == MediaType.NodePhoto || _currentType == MediaType.SectionPhoto;

            if (!dateTime.HasValue && isImage)
            {
                // for Images check EXIF "Date taken" tag
                dateTime = _fileTimeHelper?.GetTakenTimeFromExif(data.FilePath);
            }

            if (!dateTime.HasValue)
            {
                dateTime = _fileTimeHelper?.GetFilesystemCreationTime(data.FilePath);
            }

            return GetFormattedValue(dateTime, formatString);
        }

        /// <summary>
        /// Combines the separate start date and start time fields into one value; a null merge
        /// result gives an empty string.
        /// </summary>
        private string GetInspectionTime(MediaData data, string formatString)
        {
            data.FieldValues.TryGetValue("INS_StartDate", out object startDate);
            DateTime? inspectionStartDate = (DateTime?)startDate;
            data.FieldValues.TryGetValue("INS_StartTime", out object startTime);
            DateTime? inspectionStartTime = (DateTime?)startTime;

            DateTime? inspectionDateTime =
                DateTimerHelpers.MergeInspectionTimes(inspectionStartDate, inspectionStartTime);

            return inspectionDateTime == null ? string.Empty : GetFormattedValue((DateTime)inspectionDateTime, formatString);
        }

        /// <summary>
        /// One Random is created on first use and then reused; Next(0, ushort.MaxValue) gives 0 to
        /// 65534 because the upper bound is exclusive.
        /// </summary>
        private string GetRandom(string formatString)
        {
            if (_random == null)
            {
                _random = new Random();
            }

            int randomNumber = _random.Next(0, ushort.MaxValue);
            return GetFormattedValue(randomNumber, formatString);
        }

        /// <summary>
        /// For single files SequenceStart is returned and no counter changes. Otherwise the
        /// per-type counter starts at SequenceStart and later SequenceStart values are ignored:
        /// with start 1, calls give 1, 2, 3. Two sequence segments in one pattern take consecutive
        /// numbers.
        /// </summary>
        private string GetSequence(MediaData data, string formatString)
        {
            if (data.SingleFile)
            {
                return GetFormattedValue(data.SequenceStart, formatString);
            }

            if (!_sequences.TryGetValue(_currentType, out int current))
            {
                current = data.SequenceStart;
            }

            var resultValue = GetFormattedValue(current, formatString);

            _sequences[_currentType] = ++current;

            return resultValue;
        }

        /// <summary>
        /// Null, including an empty nullable, gives an empty string; otherwise the format goes into
        /// a composite format item, so 7 with "000" gives "007".
        /// </summary>
        private string GetFormattedValue<TObj>(TObj obj, string formatString)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            return formatString == null ? obj.ToString() : string.Format("{0:" + formatString + "}", obj);
        }

        private string CleanFileName(string fileName)
        {
            // Removes every character the current platform reports as invalid in file names; for
            // example "A/B.jpg" becomes "AB.jpg".
            return Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }
    }
}
