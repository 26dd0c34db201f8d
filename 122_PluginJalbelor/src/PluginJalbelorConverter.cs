/*
 * Post-processes converted data for Jalbelor templates after data input. It reads the project memo
 * from the legacy reader and splits it into the study and summary fields of the first stored
 * project. Run exits unless the execution type matches, a converter model is present and the
 * template key is Jalbelor. The change is then committed, and rolled back when the database state
 * reports the commit as not executed.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Plugin;
using System.Linq;

namespace PluginJalbelor
{
    public class PluginJalbelorConverter : BasePlugin
    {
        private static readonly string m_name = typeof(PluginJalbelorConverter).Name;

        private static readonly string m_title = "Jalbelor Plugin Converter";

        private const string CLASS_NAME = "PluginJalbelor.PluginJalbelorConverter";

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

        protected override bool ShouldRun(PluginExecutionType pluginType)
        {
            return (pluginType == PluginExecutionType.AfterDataInput);
        }

        public override void Run(PluginContext context)
        {
            if (!ShouldRun(context))
                return;

            PluginModelConverterPostProcessing model = context.GetCurrentExecutionModel<PluginModelConverterPostProcessing>();
            if (model == null)
                return;

            if (!TemplateHelper.IsJalbelorTemplate(model.CurrentTemplateKey))
                return;

            SetStudyAndSummaryFieldsInProjects(model);
        }

        private void SetStudyAndSummaryFieldsInProjects(PluginModelConverterPostProcessing model)
        {
            var database = model.CurrentUserDatabase;

            // Only the first PROJECT row is updated; when there is none, nothing is set or
            // committed.
            var firstProject = database.Entity.PROJECT.FirstOrDefault();
            if (firstProject == null)
                return;

            SetProjectStudyAndSummaryFields(model.CurrentProjectReaderV8, firstProject);

            database.Commit();

            if (!database.CurrentState.Executed)
                database.Rollback(null);
        }

        private void SetProjectStudyAndSummaryFields(TORLATIX.Data.BaseReader currentProjectReaderV8, PROJECT project)
        {
            string memo = currentProjectReaderV8.GetValue<string>("P_Memo");
            if (string.IsNullOrWhiteSpace(memo))
                return;

            // "Aim---Result---Notes" stores "Aim" and "Result" and drops "Notes". With
            // StringSplitOptions.None, "---Result" sets the study to an empty string. A memo
            // without "---" leaves the project unchanged.
            var parts = memo.Split(new[] { "---" }, System.StringSplitOptions.None);
            if (parts.Length < 2)
                return;

            project.PRJ_Study = parts[0];
            project.PRJ_Summary = parts[1];
        }
    }
}
