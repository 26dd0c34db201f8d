/*
 * Hooks into the new-project wizard so that projects on a Jalbelor template follow a three-part
 * underscore naming pattern. Run acts only during new-project initialization and, when the context
 * supplies a wizard model, installs four callbacks on it; the wizard then calls them with its
 * current NewProjectData. Each callback first checks the template key. For other templates it
 * passes the input through or returns the wizard's default, so only Jalbelor projects change.
 * Renaming goes through a modal UserInputDialog in which the user edits only the last segment of
 * the long name.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Plugin;
using PluginJalbelor.Dialogs;
using System;
using System.Text.RegularExpressions;
using static TORLATIX.ValvaRia.Plugin.PluginModelNewProjectWizard;

namespace PluginJalbelor
{
    public class PluginJalbelor : BasePlugin
    {
        private static readonly string m_name = typeof(PluginJalbelor).Name;

        private static readonly string m_title = "Jalbelor Plugin";

        private const string CLASS_NAME = "PluginJalbelor.PluginJalbelor";

        private const string JALBELOR_LONG_PROJECT_NAME_DEFAULT = "Feld1_Jalbelor_Projektname";
        /// <summary>
        /// Each .+ is greedy, so extra underscores go to the first group: "A_B_C_D" gives $1 "A_B",
        /// $2 "C", $3 "D". A name needs at least two underscores, with text on each side, to match.
        /// </summary>
        private const string JALBELOR_LONG_PROJECT_NAME_FORMAT = @"(.+)_(.+)_(.+)";   // "<PROJECTTITLE>_<BLOCKNAME>_<SHORTPROJECTNAME>"
        /// <summary>
        /// string.Format fills {0} before the result is used as the Regex.Replace replacement, so
        /// $1 and $2 stay literal group references.
        /// </summary>
        private const string JALBELOR_LONG_PROJECT_NAME_FORMAT_REPLACE = "$1_$2_{0}"; // "<PROJECTTITLE>_<BLOCKNAME>_<NEWSHORTPROJECTNAME>"
        private const string JALBELOR_SHORT_PROJECT_NAME_FORMAT_REPLACE = "$3";       // "<SHORTPROJECTNAME>"

        private const int JALBELOR_PROJECT_NAME_MAX_LENGTH = 70;

        public override string Name
        {
            get
            {
                return m_name;
            }
        }
        public override string Title
        {
            get
            {
                return m_title;
            }
        }

        // The plug-in keeps no settings of its own: it answers none, as the host does for an unknown plug-in.
        public override string GetStringSetting(string settingName) => null;

        /// <summary>
        /// Limits the plug-in to new-project initialization; under other execution types the wizard
        /// keeps its own behaviour.
        /// </summary>
        protected override bool ShouldRun(PluginExecutionType pluginType)
        {
            return (pluginType == PluginExecutionType.NewProjectInitialization);
        }

        public override void Run(PluginContext context)
        {
            if (!ShouldRun(context))
                return;

            // A null model means the context carries no wizard model, and then no callbacks are
            // installed.
            PluginModelNewProjectWizard model = context.GetCurrentExecutionModel<PluginModelNewProjectWizard>();
            if (model == null)
                return;

            FillModel(model);
        }

        private void FillModel(PluginModelNewProjectWizard model)
        {
            // Each assignment replaces any delegate already on the model rather than adding to it.
            model.GenerateNewProjectNameFunc = GenerateNewProjectName;
            model.IsValidNewProjectNameFunc = ValidateLongProjectName;
            model.GetNewProjectNameFromUserFunc = AskUserForChangingNewProjectName;
            model.GetProjectNameMaxLengthFunc = GetProjectNameMaxLength;
        }

        // ********************** GROUP PROJECT NAME ********************** //

        private static string GenerateNewProjectName(NewProjectData projectData)
        {
            if (!IsJalbelorTemplate(projectData))
                return projectData.CurrentProjectName;

            // A Jalbelor project always starts from this fixed name, whatever the current name is;
            // the fixed name already fits the three-part pattern.
            string newName = JALBELOR_LONG_PROJECT_NAME_DEFAULT;

            return newName;
        }

        private static bool ValidateLongProjectName(NewProjectData projectData)
        {
            if (!IsJalbelorTemplate(projectData))
                return true;

            // For example, "A_B_C" passes and "A_B" fails; length is not checked here.
            bool valid = Regex.IsMatch(projectData.CurrentProjectName, JALBELOR_LONG_PROJECT_NAME_FORMAT);

            return valid;
        }

        private static NewProjectData AskUserForChangingNewProjectName(NewProjectData projectData)
        {
            if (!IsJalbelorTemplate(projectData))
                return projectData;

            using (UserInputDialog form = new UserInputDialog())
            {
                form.Caption = Translation.Txt(CLASS_NAME, "ChangeProjectNameForm_Caption", "Jalbelor Projectname", new object[0]);
                form.Question = Translation.Txt(CLASS_NAME, "ChangeProjectNameForm_Question", "Please confirm the project name and correct it if necessary.", new object[0]);
                // The short name is the last segment, e.g. "Feld1_Jalbelor_Projektname" gives
                // "Projektname"; a name that does not match is shown unchanged.
                form.Answer = Regex.Replace(projectData.CurrentProjectNameLong, JALBELOR_LONG_PROJECT_NAME_FORMAT, JALBELOR_SHORT_PROJECT_NAME_FORMAT_REPLACE);

                // Answer is read only after the dialog closes, and its closing handler refuses any
                // close while the answer is invalid.
                form.ShowDialog();

                // Any "$" in the answer is doubled before substitution, so it reaches the long
                // name literally instead of being read as a group reference.
                string newProjectName = form.Answer;
                // The typed answer replaces only the third segment, e.g. answer "P7" gives
                // "Feld1_Jalbelor_P7".
                string newProjectNameLong = Regex.Replace(projectData.CurrentProjectName, JALBELOR_LONG_PROJECT_NAME_FORMAT, string.Format(JALBELOR_LONG_PROJECT_NAME_FORMAT_REPLACE, newProjectName.Replace("$", "$$")));

                // Only these three properties are set: the answer becomes the short name, and the
                // template key is carried over from the input.
                NewProjectData newProjectData = new NewProjectData()
                {
                    CurrentProjectName = newProjectName,
                    CurrentProjectNameLong = newProjectNameLong,
                    CurrentTemplateKey = projectData.CurrentTemplateKey
                };

                return newProjectData;
            }
        }

        private static int GetProjectNameMaxLength(NewProjectData projectData, int defaultLength)
        {
            if (!IsJalbelorTemplate(projectData))
                return defaultLength;

            // Jalbelor names are capped at 70 characters, whatever default the wizard passes in.
            return JALBELOR_PROJECT_NAME_MAX_LENGTH;
        }

        private static bool IsJalbelorTemplate(NewProjectData projectData)
        {
            // TemplateHelper treats a null or empty key as not Jalbelor, so such projects take the
            // pass-through branches.
            return TemplateHelper.IsJalbelorTemplate(projectData.CurrentTemplateKey);
        }
    }
}
