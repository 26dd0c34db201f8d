using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Data;

namespace VX.Tests
{
    /// <summary>
    /// Project merge (issue 21, DATAEXCHANGE_MERGER with Ctrl, greyed by the licence: the handler its case calls,
    /// RunFunction_MergeProjects): a field copy of P1 that came back with a new section H3 and its inspection is merged
    /// into P1 through the merge wizard, which runs the merger program without its window.
    /// </summary>
    public sealed class MergeGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            string run = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VX_DRIVER_OUT"));
            string target = Environment.GetEnvironmentVariable("VX_PROJECT");
            // the copy: P1's databases, with H2 once more as H3 (a new section of its own) and its inspection I-H3
            string folder = Path.Combine(run, "merge", "P1field", "DB"), source = Path.Combine(folder, "P1field.db3");
            Directory.CreateDirectory(folder);
            File.Copy(target, source);
            File.Copy(Path.Combine(Path.GetDirectoryName(target), "P1_Meta.db3"), Path.Combine(folder, "P1field_Meta.db3"));
            Guid section = Guid.NewGuid();
            using (var connector = new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { DataSource = folder, DatabaseName = "P1field.db3" }))
                foreach (string sql in new[]
                {
                    "CREATE TEMP TABLE s AS SELECT * FROM SECTION WHERE OBJ_Key = 'H2'", "UPDATE s SET OBJ_PK = @p0, OBJ_Key = 'H3'", "INSERT INTO SECTION SELECT * FROM s",
                    "CREATE TEMP TABLE i AS SELECT * FROM SECINSP WHERE INS_Key = 'I-H2'", "UPDATE i SET INS_PK = @p1, INS_Section_FK = @p0, INS_Key = 'I-H3'", "INSERT INTO SECINSP SELECT * FROM i"
                })
                    using (var command = connector.CreateDbCommand(sql))
                    {
                        foreach (Guid value in new[] { section, Guid.NewGuid() })
                        {
                            var parameter = command.CreateParameter();
                            parameter.ParameterName = "@p" + command.Parameters.Count;
                            parameter.Value = value;
                            command.Parameters.Add(parameter);
                        }
                        command.ExecuteNonQuery();
                    }

            Post(() => Call(Main, "RunFunction_MergeProjects"));
            yield return ForDialog("MergerWizard", 10);
            Form wizard = Dialog;
            Set(wizard, "DefaultProject", source);
            Set(wizard, "TargetProject", target);
            Shot("merge-wizard");
            // source, target, then the summary's Next runs the merge
            for (int i = 0; i < 3; i++)
            {
                Post(((Button)Get(wizard, "btnNext")).PerformClick);
                yield return null;
            }
            yield return Until("the merge", () => (bool)Get(wizard, "m_jobDone"), 30);
            Shot("merge-done");
            Note("merge finish", (string)Get(wizard, "m_finishText"));
            Post(((Button)Get(wizard, "btnFinish")).PerformClick);
            yield return Until("the merge wizard closed", () => !wizard.Visible, 10);
        }

        private static void Set(object owner, string property, object value) => owner.GetType().GetProperty(property).SetValue(owner, value);
    }
}
