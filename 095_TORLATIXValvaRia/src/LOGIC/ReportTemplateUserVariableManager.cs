using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TORLATIX.ValvaRia.LOGIC
{
    /// <summary>
    /// Creates or changes user variables in report templates
    /// </summary>
    public class ReportTemplateUserVariableManager
    {
        public static readonly string REPORT_VERSION_PATTERN = "ReportVersion";
        public static readonly string REPORT_BASE_TEMPLATE_PATTERN = "BaseTemplate";
        // User variables are added as follows: User{number}=@"{variableName};{variableValue}
        public static readonly string USER_PARAMETER_STRING_PATTERN = $@"(?<vUser>User(?<vId>\d+))=@""?(?<vName>{{0}});(?<vValue>[\w\S ]+)";
        private static readonly string USER_PARAMETER_NAME_PATTERN = $@"[\w]+";
        private static readonly string USER_VARIABLES_PATTERN = $@"\[UserVariables\]";
        private static readonly string GROUP_NAME_ID = "vId";
        public static readonly string GROUP_NAME_VALUE = "vValue";

        private string TemplateFile { get; set; }

        private string m_content;
        public string Content
        {
            get
            {
                // An empty file and a missing file both read as empty, so they are read again on
                // every access until content is set.
                if (string.IsNullOrEmpty(m_content))
                    m_content = ReadFileContent();

                return m_content;
            }
            private set
            {
                m_content = value;
            }
        }

        public ReportTemplateUserVariableManager(string templateFile)
        {
            TemplateFile = templateFile;
        }

        /// <summary>
        /// If the variable already exists, the new value will be set, otherwise a new variable will be created
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void CreateOrUpdateUserVariable(string name, string value)
        {
            // The file is always rewritten, even when neither the update nor the create changed
            // the content.
            if (!TryUpdateUserVariable(name, value))
                CreateNewUserVariable(name, value);

            WriteFileContent();
        }

        public string GetUserVariable(string variableName)
        {
            var match = Regex.Match(Content, string.Format(USER_PARAMETER_STRING_PATTERN, variableName), RegexOptions.Multiline);
            if (!match.Success)
                return string.Empty;

            return match.Groups[GROUP_NAME_VALUE].Value;
        }

        public int ExtractReportVersion()
        {
            // Takes the part before the first dot with quotes removed, so "\"3.1\"" gives 3. A
            // missing or non-numeric version gives 0.
            int.TryParse(GetUserVariable(REPORT_VERSION_PATTERN).Replace("\"", "").Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(), out int value);
            return value;
        }

        public void RemoveUserVariable(string name)
        {
            var match = Regex.Match(Content, string.Format(USER_PARAMETER_STRING_PATTERN, name), RegexOptions.Multiline);
            if (match.Success)
            {
                // The pattern includes the newline, so the whole line is removed. A variable on
                // the last line with no trailing newline stays in place even though the file is
                // rewritten.
                Content = Regex.Replace(Content, string.Format(USER_PARAMETER_STRING_PATTERN + Environment.NewLine, name), string.Empty, RegexOptions.Multiline);
                WriteFileContent();
            }
        }

        /// <summary>
        /// Sets the content to null, so that the content will be read again from the file.
        /// </summary>
        public void RefreshContent()
        {
            Content = null;
        }

        // Creates a new user variable to the end of the user variable Section
        private void CreateNewUserVariable(string name, string value)
        {            
            // First, find the next free user id, just in case the user id was not even, etc.
            var userId = 0;
            // Scans every User{n} entry and takes the highest n. With User1 and User5 the new
            // entry is User6, even when numbers are skipped.
            for (var match = Regex.Match(Content, string.Format(USER_PARAMETER_STRING_PATTERN, USER_PARAMETER_NAME_PATTERN), RegexOptions.Multiline); match.Success; match = match.NextMatch())
            {
                int currentUserId = Convert.ToInt32(match.Groups[GROUP_NAME_ID].Value);
                if (userId < currentUserId)
                    userId = currentUserId;
            }

            // now add the new user variable to the end of the user variable section
            var userSectionMatch = Regex.Match(Content, $@"{USER_VARIABLES_PATTERN}{Environment.NewLine}", RegexOptions.Multiline);
            // If there is no "[UserVariables]" header followed by a newline, nothing is added, but
            // the caller still writes the file.
            if (userSectionMatch.Success)
            {
                string newUserVariable = $@" User{userId + 1}=@{name};{value}";
                // Inserted directly after the section header, so the newest variable is listed
                // first.
                Content = Content.Insert(userSectionMatch.Index + userSectionMatch.Length, newUserVariable + Environment.NewLine);
            }
        }

        private bool TryUpdateUserVariable(string name, string value)
        {
            var match = Regex.Match(Content, string.Format(USER_PARAMETER_STRING_PATTERN, name), RegexOptions.Multiline);
            if (match.Success)
            {
                // Uses the group index from the original match, which is still correct after the
                // remove because the text before it is unchanged.
                Content = Content.Remove(match.Groups[GROUP_NAME_VALUE].Index, match.Groups[GROUP_NAME_VALUE].Length);
                Content = Content.Insert(match.Groups[GROUP_NAME_VALUE].Index, value);

                return true;
            }

            return false;
        }

        private string ReadFileContent()
        {
            if (!File.Exists(TemplateFile))
                return string.Empty;

            var reader = new StreamReader(TemplateFile);
            var result = reader.ReadToEnd();
            reader.Close();

            return result;
        }

        private void WriteFileContent()
        {
            // The file is always written as UTF-16 (Encoding.Unicode), whatever encoding it had
            // when it was read.
            var writer = new StreamWriter(TemplateFile, false, Encoding.Unicode);
            writer.Write(Content);
            writer.Close();
        }
    }
}
