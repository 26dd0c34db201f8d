/*
 * Builds command objects of type CommandReaderWriter<MasterRule>, each describing a database or
 * schema job as an ordered list of MasterRule steps for other code to run. A Master instance holds
 * one system connector and a set of paths. Every builder stamps the same header onto a fresh
 * command: a new id, sender, recipient, sent time, owner, and a connection string for the system
 * connector. It then appends one or more rules that copy those paths along with a per-call
 * connection string and mode flag. CreateAllObsolete reuses the other builders on one
 * ConnectionInfo that it rewrites between calls, and keeps only the rules of the commands they
 * return.
 */
using System;
using TORLATIX.Core.COMMAND;
using TORLATIX.ValvaRia.Data;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Database.APPS
{
    /// <summary>
    /// 不使用了迁移到Business--CommandUtils.cs
    /// </summary>
    public class CommandModels : BaseModels
    {
        #region Master
        /// <summary>
        /// Holds the connector and paths that every builder reads. There is no constructor, so
        /// every field stays null until its property is set. A builder called before setup copies
        /// nulls into the rules it makes.
        /// </summary>
        public class Master
        {
            /// <summary>
            /// Used only for the command-level CommandConnection of each builder. Rule-level
            /// connections come from the ConnectionInfo passed to a builder, not from this
            /// connector.
            /// </summary>
            private DataConnector m_systemConnector;
            /// <summary>
            /// Read in exactly one place: the first rule of GetVersionObsolete uses it as
            /// RuleOutputPath. Every other rule takes its output path from m_outputPath or
            /// m_projectRoot.
            /// </summary>
            private string m_schemaPath;
            /// <summary>
            /// Copied into RuleMasterPath of every rule that any builder here creates.
            /// </summary>
            private string m_masterPath;
            /// <summary>
            /// RuleOutputPath for most rules. CreateAllObsolete also writes it into
            /// ConnectionInfo.DataSource before building the Access and OleDB rules.
            /// </summary>
            private string m_outputPath;
            /// <summary>
            /// Copied into RuleV9RootPath of every rule. Copy rules also use it as their
            /// RuleOutputPath.
            /// </summary>
            private string m_projectRoot;
            /// <summary>
            /// Copied into RuleV9DataPath of every rule.
            /// </summary>
            private string m_databasePath;

            /// <summary>
            /// These properties are plain get/set wrappers with no checks. The builders copy each
            /// value into the rule when the rule is created. Changing a property afterwards affects
            /// only commands built later, not commands that already exist.
            /// </summary>
            public DataConnector SystemConnector
            {
                get { return m_systemConnector; }
                set { m_systemConnector = value; }
            }
            public string SchemaPath
            {
                get { return m_schemaPath; }
                set { m_schemaPath = value; }
            }
            public string MasterPath
            {
                get { return m_masterPath; }
                set { m_masterPath = value; }
            }
            public string OutputPath
            {
                get { return m_outputPath; }
                set { m_outputPath = value; }
            }
            public string ProjectRoot
            {
                get { return m_projectRoot; }
                set { m_projectRoot = value; }
            }
            public string DatabasePath
            {
                get { return m_databasePath; }
                set { m_databasePath = value; }
            }


            /// <summary>
            ///已更新迁移用CommandUtils.AdjustVersion方法可直接查看具体调用方法生成Command及内部Rule顺序
            /// </summary>
            /// <returns></returns>
            public CommandReaderWriter<MasterRule> GetVersionObsolete()
            {
                // Builds a two-rule command. Neither rule sets RuleConnection, so only the command
                // header carries a connection string.
                CommandReaderWriter<MasterRule> command = new CommandReaderWriter<MasterRule>();
                command.CommandID = Guid.NewGuid();
                command.CommandName = TORLATIX.Business.Winport.App.AppEvents.VersionI18n;
                command.CommandNumber = 1;
                // Type.Name of a closed generic type drops the type argument and keeps the arity
                // suffix, so this stores "CommandReaderWriter`1". It does not store the MasterRule
                // argument.
                command.CommandType = typeof(CommandReaderWriter<MasterRule>).Name;
                command.CommandFormat = TORLATIX.Business.Winport.App.AppEvents.DevFormat;

                command.CommandSender = TORLATIX.Business.Winport.App.AppEvents.DevWinport;
                command.CommandRecipient = TORLATIX.Business.Winport.App.AppEvents.DevSqlServer;
                // Every builder in this class sets CommandMethod to GetVersion, whatever its
                // CommandName is.
                command.CommandMethod = TORLATIX.Business.Winport.App.AppEvents.GetVersion;

                command.CommandDebug = TORLATIX.Business.Winport.App.AppEvents.CreateProjectDebugFlagHere;
                command.CommandProgress = TORLATIX.Business.Winport.App.AppEvents.ProcessPreparedHere;

                // The local time when the command object is built. It is not the time the command
                // is later sent or run.
                command.CommandSentTime = DateTime.Now;
                command.CommandExecuting = TORLATIX.Business.Winport.App.AppEvents.OperationIncompleteNotificationHere;
                command.CommandStatus = TORLATIX.Business.Winport.App.AppEvents.Hollow;
                command.CommandEntcrypted = TORLATIX.Business.Winport.App.AppEvents.ConnectionHere;
                // Uses the layout that the rules follow as well: a schema label, then the
                // CreateProjectConnectionDemo separator, then the text from ConnectionString. Here
                // the label is always the WCSystem display name and the connection always comes
                // from the system connector.
                command.CommandConnection = ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem) + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(m_systemConnector);
                command.CommandWorkstationID = TORLATIX.Core.Core.Application.WorkstationID;
                // The fallback value is used when Application.UserName is null or empty, so
                // CommandOwner is always filled from one of the two sources.
                command.CommandOwner = (!string.IsNullOrEmpty(TORLATIX.Core.Core.Application.UserName)) ? TORLATIX.Core.Core.Application.UserName : TORLATIX.Business.Winport.App.AppEvents.CurrentUserData;


                // The first rule takes m_schemaPath as its output path. The second rule below uses
                // m_outputPath, so the two rules write to different places.
                MasterRule checkMasterRuleOne = new MasterRule();
                checkMasterRuleOne.RuleID = Guid.NewGuid();
                checkMasterRuleOne.RuleName = TORLATIX.Business.Winport.App.AppEvents.UpdateI18n;
                checkMasterRuleOne.RuleNumber = 1;
                checkMasterRuleOne.RuleDescription = TORLATIX.Business.Winport.App.AppEvents.UpdateLiteral;
                checkMasterRuleOne.RuleType = typeof(MasterRule).Name;
                checkMasterRuleOne.RuleMethod = TORLATIX.Business.Winport.App.AppEvents.CreateCommand;
                checkMasterRuleOne.RuleMasterPath = m_masterPath;
                checkMasterRuleOne.RuleOutputPath = m_schemaPath;
                checkMasterRuleOne.RuleV9RootPath = m_projectRoot;
                checkMasterRuleOne.RuleV9DataPath = m_databasePath;
                // Both rules of this command use priority 0 and mode flag 0. Their order comes
                // from the explicit RuleNumber values 1 and 2 and from the order of the AddRule
                // calls.
                checkMasterRuleOne.RulePriority = 0;
                checkMasterRuleOne.RuleModeFlag = 0;
                command.AddRule(checkMasterRuleOne);

                // The second rule runs UpgradeCommand against the same master, root and data
                // paths, but its output goes to m_outputPath.
                MasterRule checkMasterRuleFour = new MasterRule();
                checkMasterRuleFour.RuleID = Guid.NewGuid();
                checkMasterRuleFour.RuleName = TORLATIX.Business.Winport.App.AppEvents.UpdateI18n;
                checkMasterRuleFour.RuleNumber = 2;
                checkMasterRuleFour.RuleDescription = TORLATIX.Business.Winport.App.AppEvents.CheckIfUpdateSuccessHere;
                checkMasterRuleFour.RuleType = typeof(MasterRule).Name;
                checkMasterRuleFour.RuleMethod = TORLATIX.Business.Winport.App.AppEvents.UpgradeCommand;
                checkMasterRuleFour.RuleMasterPath = m_masterPath;
                checkMasterRuleFour.RuleOutputPath = m_outputPath;
                checkMasterRuleFour.RuleV9RootPath = m_projectRoot;
                checkMasterRuleFour.RuleV9DataPath = m_databasePath;
                checkMasterRuleFour.RulePriority = 0;
                checkMasterRuleFour.RuleModeFlag = 0;
                command.AddRule(checkMasterRuleFour);

                // The returned command holds exactly two rules.
                return command;
            }
            /// <summary>
            ///已更新迁移用CommandUtils.AdjustMaster方法可直接查看具体调用方法生成Command及内部Rule顺序
            /// </summary>
            /// <returns></returns>
            public CommandReaderWriter<MasterRule> CreateAllSchemasObsolete()
            {
                // Builds a single-rule command whose rule runs CreateCommand with mode flag 1. The
                // rule sets no RuleConnection, so it depends on the paths and the command header
                // alone.
                CommandReaderWriter<MasterRule> command = new CommandReaderWriter<MasterRule>();
                command.CommandID = Guid.NewGuid();
                command.CommandName = TORLATIX.Business.Winport.App.AppEvents.UpdateMasterI18n;
                command.CommandNumber = 1;
                command.CommandType = typeof(CommandReaderWriter<MasterRule>).Name;
                command.CommandFormat = TORLATIX.Business.Winport.App.AppEvents.DevFormat;

                command.CommandSender = TORLATIX.Business.Winport.App.AppEvents.DevWinport;
                command.CommandRecipient = TORLATIX.Business.Winport.App.AppEvents.DevSqlServer;
                command.CommandMethod = TORLATIX.Business.Winport.App.AppEvents.GetVersion;

                command.CommandDebug = TORLATIX.Business.Winport.App.AppEvents.CreateProjectDebugFlagHere;
                command.CommandProgress = TORLATIX.Business.Winport.App.AppEvents.ProcessPreparedHere;

                command.CommandSentTime = DateTime.Now;
                command.CommandExecuting = TORLATIX.Business.Winport.App.AppEvents.OperationIncompleteNotificationHere;
                command.CommandStatus = TORLATIX.Business.Winport.App.AppEvents.Hollow;
                command.CommandEntcrypted = TORLATIX.Business.Winport.App.AppEvents.ConnectionHere;
                command.CommandConnection = ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem) + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(m_systemConnector);

                command.CommandWorkstationID = TORLATIX.Core.Core.Application.WorkstationID;
                command.CommandOwner = (!string.IsNullOrEmpty(TORLATIX.Core.Core.Application.UserName)) ? TORLATIX.Core.Core.Application.UserName : TORLATIX.Business.Winport.App.AppEvents.CurrentUserData;

                MasterRule createRuleOne = new MasterRule();
                createRuleOne.RuleID = Guid.NewGuid();
                createRuleOne.RuleName = TORLATIX.Business.Winport.App.AppEvents.UpdateI18n;
                createRuleOne.RuleNumber = 1;
                createRuleOne.RuleDescription = TORLATIX.Business.Winport.App.AppEvents.CreateMasterProjectHere;
                createRuleOne.RuleType = typeof(MasterRule).Name;
                createRuleOne.RuleMethod = TORLATIX.Business.Winport.App.AppEvents.CreateCommand;
                createRuleOne.RuleMasterPath = m_masterPath;
                createRuleOne.RuleOutputPath = m_outputPath;
                createRuleOne.RuleV9RootPath = m_projectRoot;
                createRuleOne.RuleV9DataPath = m_databasePath;
                createRuleOne.RulePriority = 0;
                // Mode 1 is the only thing that sets this rule apart from the first rule of
                // GetVersionObsolete. That rule uses mode 0 and m_schemaPath as its output path.
                createRuleOne.RuleModeFlag = 1;
                command.AddRule(createRuleOne);

                return command;
            }
            /// <summary>
            ///已更新迁移用CommandUtils.AdjustScript方法可直接查看具体调用方法生成Command及内部Rule顺序
            /// </summary>
            /// <param name="schemaType"></param>
            /// <param name="databaseInfo"></param>
            /// <returns></returns>
            public CommandReaderWriter<MasterRule> CreateScriptObsolete(string schemaType, ConnectionInfo databaseInfo)
            {
                // Builds one rule with mode flag 2. schemaType labels both the rule description
                // and the rule connection, while databaseInfo supplies only the connection text.
                CommandReaderWriter<MasterRule> command = new CommandReaderWriter<MasterRule>();
                command.CommandID = Guid.NewGuid();
                command.CommandName = TORLATIX.Business.Winport.App.AppEvents.UpdateScriptI18n;
                command.CommandNumber = 1;
                command.CommandType = typeof(CommandReaderWriter<MasterRule>).Name;
                command.CommandFormat = TORLATIX.Business.Winport.App.AppEvents.DevFormat;

                command.CommandSender = TORLATIX.Business.Winport.App.AppEvents.DevWinport;
                command.CommandRecipient = TORLATIX.Business.Winport.App.AppEvents.DevSqlServer;
                command.CommandMethod = TORLATIX.Business.Winport.App.AppEvents.GetVersion;

                command.CommandDebug = TORLATIX.Business.Winport.App.AppEvents.CreateProjectDebugFlagHere;
                command.CommandProgress = TORLATIX.Business.Winport.App.AppEvents.ProcessPreparedHere;

                command.CommandSentTime = DateTime.Now;
                command.CommandExecuting = TORLATIX.Business.Winport.App.AppEvents.OperationIncompleteNotificationHere;
                command.CommandStatus = TORLATIX.Business.Winport.App.AppEvents.Hollow;
                command.CommandEntcrypted = TORLATIX.Business.Winport.App.AppEvents.ConnectionHere;
                command.CommandConnection = ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem) + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(m_systemConnector);

                command.CommandWorkstationID = TORLATIX.Core.Core.Application.WorkstationID;
                command.CommandOwner = (!string.IsNullOrEmpty(TORLATIX.Core.Core.Application.UserName)) ? TORLATIX.Core.Core.Application.UserName : TORLATIX.Business.Winport.App.AppEvents.CurrentUserData;


                MasterRule scriptRuleOne = new MasterRule();
                scriptRuleOne.RuleID = Guid.NewGuid();
                scriptRuleOne.RuleName = TORLATIX.Business.Winport.App.AppEvents.UpdateI18n;
                scriptRuleOne.RuleNumber = 1;
                // The schema label is placed between the two ScriptUpdateOnHere fragments to form
                // the text shown for this step.
                scriptRuleOne.RuleDescription = TORLATIX.Business.Winport.App.AppEvents.ScriptUpdateOnHere1 + schemaType + TORLATIX.Business.Winport.App.AppEvents.ScriptUpdateOnHere2;
                scriptRuleOne.RuleType = typeof(MasterRule).Name;
                scriptRuleOne.RuleMethod = TORLATIX.Business.Winport.App.AppEvents.CreateCommand;
                scriptRuleOne.RuleMasterPath = m_masterPath;
                scriptRuleOne.RuleOutputPath = m_outputPath;
                scriptRuleOne.RuleV9RootPath = m_projectRoot;
                scriptRuleOne.RuleV9DataPath = m_databasePath;
                // Uses the same "label, separator, connection" layout as CommandConnection, but
                // names the target database instead of the system connector. The string is built
                // now, so later changes to databaseInfo do not affect it.
                scriptRuleOne.RuleConnection = schemaType + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(databaseInfo);
                scriptRuleOne.RulePriority = 0;
                // Every rule from this method carries mode 2, whatever databaseInfo describes.
                scriptRuleOne.RuleModeFlag = 2;
                command.AddRule(scriptRuleOne);

                return command;
            }
            /// <summary>
            ///已更新迁移用CommandUtils.AdjustStart方法可直接查看具体调用方法生成Command及内部Rule顺序
            /// </summary>
            /// <param name="schemaType"></param>
            /// <param name="databaseInfo"></param>
            /// <returns></returns>
            public CommandReaderWriter<MasterRule> CreateDatabaseObsolete(string schemaType, ConnectionInfo databaseInfo, int mode = 20)
            {
                // Builds a create rule and an upgrade rule for one database, both with the
                // caller's mode flag. A third copy rule is added only for the Global schema when
                // bit 8 of mode is set. The default mode is 20.
                CommandReaderWriter<MasterRule> command = new CommandReaderWriter<MasterRule>();
                command.CommandID = Guid.NewGuid();
                command.CommandName = TORLATIX.Business.Winport.App.AppEvents.CreateCommand;
                command.CommandNumber = 1;
                command.CommandType = typeof(CommandReaderWriter<MasterRule>).Name;
                command.CommandFormat = TORLATIX.Business.Winport.App.AppEvents.DevFormat;

                command.CommandSender = TORLATIX.Business.Winport.App.AppEvents.DevWinport;
                command.CommandRecipient = TORLATIX.Business.Winport.App.AppEvents.DevSqlServer;
                command.CommandMethod = TORLATIX.Business.Winport.App.AppEvents.GetVersion;

                command.CommandDebug = TORLATIX.Business.Winport.App.AppEvents.CreateProjectDebugFlagHere;
                command.CommandProgress = TORLATIX.Business.Winport.App.AppEvents.ProcessPreparedHere;

                command.CommandSentTime = DateTime.Now;
                command.CommandExecuting = TORLATIX.Business.Winport.App.AppEvents.OperationIncompleteNotificationHere;
                command.CommandStatus = TORLATIX.Business.Winport.App.AppEvents.Hollow;
                command.CommandEntcrypted = TORLATIX.Business.Winport.App.AppEvents.ConnectionHere;
                command.CommandConnection = ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem) + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(m_systemConnector);
                command.CommandWorkstationID = TORLATIX.Core.Core.Application.WorkstationID;
                command.CommandOwner = (!string.IsNullOrEmpty(TORLATIX.Core.Core.Application.UserName)) ? TORLATIX.Core.Core.Application.UserName : TORLATIX.Business.Winport.App.AppEvents.CurrentUserData;

                MasterRule createRuleOne = new MasterRule();
                createRuleOne.RuleID = Guid.NewGuid();
                createRuleOne.RuleName = TORLATIX.Business.Winport.App.AppEvents.UpdateI18n;
                createRuleOne.RuleNumber = 1;
                // Reads databaseInfo.DatabaseName at once, so a null databaseInfo throws
                // NullReferenceException before any rule is added. The name is captured into the
                // string when the rule is built.
                createRuleOne.RuleDescription = TORLATIX.Business.Winport.App.AppEvents.UpdateOnHere + databaseInfo.DatabaseName + TORLATIX.Business.Winport.App.AppEvents.ScriptUpdateOnHere2;
                createRuleOne.RuleType = typeof(MasterRule).Name;
                createRuleOne.RuleMethod = TORLATIX.Business.Winport.App.AppEvents.CreateCommand;
                createRuleOne.RuleMasterPath = m_masterPath;
                createRuleOne.RuleOutputPath = m_outputPath;
                createRuleOne.RuleV9RootPath = m_projectRoot;
                createRuleOne.RuleV9DataPath = m_databasePath;
                createRuleOne.RuleConnection = schemaType + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(databaseInfo);
                createRuleOne.RulePriority = 0;
                // The create rule and the upgrade rule share the same caller-supplied mode.
                createRuleOne.RuleModeFlag = mode;
                command.AddRule(createRuleOne);

                MasterRule createRuleTwo = new MasterRule();
                createRuleTwo.RuleID = Guid.NewGuid();
                createRuleTwo.RuleName = TORLATIX.Business.Winport.App.AppEvents.UpgradeI18n;
                createRuleTwo.RuleNumber = 2;
                createRuleTwo.RuleDescription = TORLATIX.Business.Winport.App.AppEvents.UpgradeOnHere + databaseInfo.DatabaseName + TORLATIX.Business.Winport.App.AppEvents.ScriptUpdateOnHere2;
                createRuleTwo.RuleType = typeof(MasterRule).Name;
                // The upgrade rule is numbered 2 so that it follows the create rule on the same
                // database and connection.
                createRuleTwo.RuleMethod = TORLATIX.Business.Winport.App.AppEvents.UpgradeCommand;
                createRuleTwo.RuleMasterPath = m_masterPath;
                createRuleTwo.RuleOutputPath = m_outputPath;
                createRuleTwo.RuleV9RootPath = m_projectRoot;
                createRuleTwo.RuleV9DataPath = m_databasePath;
                createRuleTwo.RuleConnection = schemaType + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(databaseInfo);
                createRuleTwo.RulePriority = 0;
                createRuleTwo.RuleModeFlag = mode;
                command.AddRule(createRuleTwo);

                // Bit test example: mode 28 is binary 11100, and 28 & 8 = 8, so a copy rule is
                // added. The default 20 is binary 10100, and 20 & 8 = 0, so none is added. The
                // schema check compares display strings, so schemaType must equal the Global
                // display name exactly.
                if (schemaType == ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Global)
                    && (mode & 8) != 0)
                {
                    MasterRule copyRule = new MasterRule();
                    copyRule.RuleID = Guid.NewGuid();
                    copyRule.RuleName = TORLATIX.Business.Winport.App.AppEvents.CopyOnI18n;
                    copyRule.RuleNumber = 3;
                    copyRule.RuleDescription = TORLATIX.Business.Winport.App.AppEvents.CopyOnHere + databaseInfo.DatabaseName + TORLATIX.Business.Winport.App.AppEvents.CopyImageToProjectFolder;
                    copyRule.RuleType = typeof(MasterRule).Name;
                    copyRule.RuleMethod = TORLATIX.Business.Winport.App.AppEvents.ExcuteFileOperation;
                    copyRule.RuleMasterPath = m_masterPath;
                    // The copy rule sends its output to the project root rather than m_outputPath.
                    // It is the only rule in this method that does so.
                    copyRule.RuleOutputPath = m_projectRoot;
                    copyRule.RuleV9RootPath = m_projectRoot;
                    copyRule.RuleV9DataPath = m_databasePath;
                    copyRule.RuleConnection = schemaType + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(databaseInfo);
                    // The copy rule always uses mode flag 1, not the caller's mode. It also leaves
                    // RulePriority at whatever MasterRule sets by default.
                    copyRule.RuleModeFlag = 1;
                    command.AddRule(copyRule);
                }

                // Returns two rules, or three when the Global copy condition holds.
                return command;
            }
            /// <summary>
            ///已更新迁移用CommandUtils.AdjustAll方法可直接查看具体调用方法生成Command及内部Rule顺序
            /// </summary>
            /// <param name="prefix"></param>
            /// <param name="databaseInfo"></param>
            /// <returns></returns>
            public CommandReaderWriter<MasterRule> CreateAllObsolete(string prefix, ConnectionInfo databaseInfo)
            {
                // Builds one combined command by calling CreateDatabaseObsolete and
                // CreateScriptObsolete for four schemas under four database types. Each call
                // returns a full command, but only its rules are kept.
                CommandReaderWriter<MasterRule> command = new CommandReaderWriter<MasterRule>();
                command.CommandID = Guid.NewGuid();
                // prefix is placed inside the command name here. It is also put in front of every
                // database name set below.
                command.CommandName = TORLATIX.Business.Winport.App.AppEvents.CreateUpdateI18n + prefix + TORLATIX.Business.Winport.App.AppEvents.FunctionFilePathOfMaster;
                command.CommandNumber = 1;
                command.CommandType = typeof(CommandReaderWriter<MasterRule>).Name;
                command.CommandFormat = TORLATIX.Business.Winport.App.AppEvents.DevFormat;

                command.CommandSender = TORLATIX.Business.Winport.App.AppEvents.DevWinport;
                command.CommandRecipient = TORLATIX.Business.Winport.App.AppEvents.DevSqlServer;
                command.CommandMethod = TORLATIX.Business.Winport.App.AppEvents.GetVersion;

                command.CommandDebug = TORLATIX.Business.Winport.App.AppEvents.CreateProjectDebugFlagHere;
                command.CommandProgress = TORLATIX.Business.Winport.App.AppEvents.ProcessPreparedHere;

                command.CommandSentTime = DateTime.Now;
                command.CommandExecuting = TORLATIX.Business.Winport.App.AppEvents.OperationIncompleteNotificationHere;
                command.CommandStatus = TORLATIX.Business.Winport.App.AppEvents.Hollow;
                command.CommandEntcrypted = TORLATIX.Business.Winport.App.AppEvents.ConnectionHere;
                command.CommandConnection = ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem) + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(m_systemConnector);
                command.CommandWorkstationID = TORLATIX.Core.Core.Application.WorkstationID;
                command.CommandOwner = (!string.IsNullOrEmpty(TORLATIX.Core.Core.Application.UserName)) ? TORLATIX.Core.Core.Application.UserName : TORLATIX.Business.Winport.App.AppEvents.CurrentUserData;


                // Writes directly into the caller's ConnectionInfo. After this method returns,
                // that object holds type OleDB, the Language name with the Office suffix, and
                // DataSource equal to m_outputPath.
                databaseInfo.DatabaseType = DatabaseType.MsSQL;
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem);
                // The header of commandWorkingOn is thrown away and only its rules are moved over.
                // This works because every rule's connection and description strings were built
                // while databaseInfo still held this schema's name.
                CommandReaderWriter<MasterRule> commandWorkingOn = CreateDatabaseObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem), databaseInfo, 23);
                // Appends the same MasterRule instances in the order they were returned. Their
                // RuleNumber values are not renumbered, so numbers such as 1 and 2 repeat across
                // groups in the combined command.
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Global);
                // The Global schema gets mode 20 (binary 10100). The bit-8 test in
                // CreateDatabaseObsolete gives 0, so this call adds no copy rule.
                commandWorkingOn = CreateDatabaseObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Global), databaseInfo, 20);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Project);
                // Modes 23 (10111) and 22 (10110) used for WCSystem, Project and Language also
                // have bit 8 clear. So every MsSQL call here returns exactly two rules.
                commandWorkingOn = CreateDatabaseObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Project), databaseInfo, 22);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Language);
                commandWorkingOn = CreateDatabaseObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Language), databaseInfo, 22);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }


                // The SQLite pass changes only the type and the name. DataSource keeps the value
                // the caller supplied, and each CreateScriptObsolete call adds one rule with mode
                // 2.
                databaseInfo.DatabaseType = DatabaseType.SQLite;
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem);
                commandWorkingOn = CreateScriptObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem), databaseInfo);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Global);
                commandWorkingOn = CreateScriptObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Global), databaseInfo);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Project);
                commandWorkingOn = CreateScriptObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Project), databaseInfo);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Language);
                commandWorkingOn = CreateScriptObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Language), databaseInfo);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }


                // Before the Access pass, DataSource is replaced with the output path. This value
                // then stays for the rest of the method.
                databaseInfo.DataSource = m_outputPath;
                databaseInfo.DatabaseType = DatabaseType.Access;
                // Access database names are the prefix, then the schema display name, then the
                // Acess suffix. Each call here uses mode 20 and so adds two rules.
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem) + TORLATIX.Business.Winport.App.AppEvents.Acess;
                commandWorkingOn = CreateDatabaseObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem), databaseInfo, 20);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Global) + TORLATIX.Business.Winport.App.AppEvents.Acess;
                commandWorkingOn = CreateDatabaseObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Global), databaseInfo, 20);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Project) + TORLATIX.Business.Winport.App.AppEvents.Acess;
                commandWorkingOn = CreateDatabaseObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Project), databaseInfo, 20);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Language) + TORLATIX.Business.Winport.App.AppEvents.Acess;
                commandWorkingOn = CreateDatabaseObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Language), databaseInfo, 20);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }


                // Assigns the same output path again, then switches the type to OleDB. The Office
                // suffix separates these names from the Access ones.
                databaseInfo.DataSource = m_outputPath;
                databaseInfo.DatabaseType = DatabaseType.OleDB;
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem) + TORLATIX.Business.Winport.App.AppEvents.Office;
                commandWorkingOn = CreateDatabaseObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem), databaseInfo, 20);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Global) + TORLATIX.Business.Winport.App.AppEvents.Office;
                commandWorkingOn = CreateDatabaseObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Global), databaseInfo, 20);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Project) + TORLATIX.Business.Winport.App.AppEvents.Office;
                commandWorkingOn = CreateDatabaseObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Project), databaseInfo, 20);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }
                databaseInfo.DatabaseName = prefix + ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Language) + TORLATIX.Business.Winport.App.AppEvents.Office;
                commandWorkingOn = CreateDatabaseObsolete(ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Language), databaseInfo, 20);
                foreach (var r in commandWorkingOn.Rules)
                {
                    command.AddRule(r);
                }

                // Rule count traced: MsSQL adds 4×2, SQLite adds 4×1, Access adds 4×2, and OleDB
                // adds 4×2. That gives 28 rules, since no call sets bit 8.
                return command;
            }

            /// <summary>
            ///已更新迁移用CommandUtils.AdjustStart方法可直接查看具体调用方法生成Command及内部Rule顺序
            /// </summary>
            /// <param name="databaseNames"></param>
            /// <param name="databaseInfo"></param>
            /// <returns></returns>
            public CommandReaderWriter<MasterRule> CreateSingleSystemObsolete(string[] databaseNames, ConnectionInfo databaseInfo)
            {

                // Builds one rule whose connection carries a connection string and four database
                // names. databaseNames must have at least four entries: a shorter array throws
                // IndexOutOfRangeException, a null array throws NullReferenceException, and
                // entries past index 3 are ignored.
                CommandReaderWriter<MasterRule> command = new CommandReaderWriter<MasterRule>();
                command.CommandID = Guid.NewGuid();
                command.CommandName = TORLATIX.Business.Winport.App.AppEvents.UpdateSingleI18n;
                command.CommandNumber = 1;
                command.CommandType = typeof(CommandReaderWriter<MasterRule>).Name;
                command.CommandFormat = TORLATIX.Business.Winport.App.AppEvents.DevFormat;

                command.CommandSender = TORLATIX.Business.Winport.App.AppEvents.DevWinport;
                command.CommandRecipient = TORLATIX.Business.Winport.App.AppEvents.DevSqlServer;
                command.CommandMethod = TORLATIX.Business.Winport.App.AppEvents.GetVersion;

                command.CommandDebug = TORLATIX.Business.Winport.App.AppEvents.CreateProjectDebugFlagHere;
                command.CommandProgress = TORLATIX.Business.Winport.App.AppEvents.ProcessPreparedHere;

                command.CommandSentTime = DateTime.Now;
                command.CommandExecuting = TORLATIX.Business.Winport.App.AppEvents.OperationIncompleteNotificationHere;
                command.CommandStatus = TORLATIX.Business.Winport.App.AppEvents.Hollow;
                command.CommandEntcrypted = TORLATIX.Business.Winport.App.AppEvents.ConnectionHere;
                command.CommandConnection = ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem) + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(m_systemConnector);
                command.CommandWorkstationID = TORLATIX.Core.Core.Application.WorkstationID;
                command.CommandOwner = (!string.IsNullOrEmpty(TORLATIX.Core.Core.Application.UserName)) ? TORLATIX.Core.Core.Application.UserName : TORLATIX.Business.Winport.App.AppEvents.CurrentUserData;


                MasterRule createRuleOne = new MasterRule();
                createRuleOne.RuleID = Guid.NewGuid();
                createRuleOne.RuleName = TORLATIX.Business.Winport.App.AppEvents.UpdateI18n;
                createRuleOne.RuleNumber = 1;
                createRuleOne.RuleDescription = TORLATIX.Business.Winport.App.AppEvents.UpdateSystemSettingHere;
                createRuleOne.RuleType = typeof(MasterRule).Name;
                // RuleMethod is given the same value as the command's CommandName.
                createRuleOne.RuleMethod = TORLATIX.Business.Winport.App.AppEvents.UpdateSingleI18n;
                createRuleOne.RuleMasterPath = m_masterPath;
                createRuleOne.RuleOutputPath = m_outputPath;
                createRuleOne.RuleV9RootPath = m_projectRoot;
                createRuleOne.RuleV9DataPath = m_databasePath;
                // Layout: separator, connection text, ConnectionModel, then names 0 to 3, each
                // followed by the separator, so the string ends with a trailing separator. Unlike
                // the schema builders, it has no schema label at the front.
                createRuleOne.RuleConnection = TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(databaseInfo) +
                                                TORLATIX.Business.Winport.App.AppEvents.ConnectionModel + databaseNames[0] +
                                                TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + databaseNames[1] +
                                                TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + databaseNames[2] +
                                                TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + databaseNames[3] +
                                                TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo;
                createRuleOne.RulePriority = 0;
                // Mode flag 1 and priority 0, the same values the demo-data builder below uses.
                createRuleOne.RuleModeFlag = 1;
                command.AddRule(createRuleOne);

                return command;
            }
            /// <summary>
            ///已更新迁移用CommandUtils.AdjustStart方法可直接查看具体调用方法生成Command及内部Rule顺序
            /// </summary>
            /// <param name="databaseNames"></param>
            /// <param name="databaseInfo"></param>
            /// <returns></returns>
            public CommandReaderWriter<MasterRule> CreateDemoDataObsolete(string[] databaseNames, ConnectionInfo databaseInfo)
            {

                // Has the same shape as CreateSingleSystemObsolete, including the rule that at
                // least four database names are needed. Only the command name, the rule name, the
                // description and the rule method differ.
                CommandReaderWriter<MasterRule> command = new CommandReaderWriter<MasterRule>();
                command.CommandID = Guid.NewGuid();
                command.CommandName = TORLATIX.Business.Winport.App.AppEvents.DemoDataI18n;
                command.CommandNumber = 1;
                command.CommandType = typeof(CommandReaderWriter<MasterRule>).Name;
                command.CommandFormat = TORLATIX.Business.Winport.App.AppEvents.DevFormat;

                command.CommandSender = TORLATIX.Business.Winport.App.AppEvents.DevWinport;
                command.CommandRecipient = TORLATIX.Business.Winport.App.AppEvents.DevSqlServer;
                command.CommandMethod = TORLATIX.Business.Winport.App.AppEvents.GetVersion;

                command.CommandDebug = TORLATIX.Business.Winport.App.AppEvents.CreateProjectDebugFlagHere;
                command.CommandProgress = TORLATIX.Business.Winport.App.AppEvents.ProcessPreparedHere;

                command.CommandSentTime = DateTime.Now;
                command.CommandExecuting = TORLATIX.Business.Winport.App.AppEvents.OperationIncompleteNotificationHere;
                command.CommandStatus = TORLATIX.Business.Winport.App.AppEvents.Hollow;
                command.CommandEntcrypted = TORLATIX.Business.Winport.App.AppEvents.ConnectionHere;
                command.CommandConnection = ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem) + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(m_systemConnector);
                command.CommandWorkstationID = TORLATIX.Core.Core.Application.WorkstationID;
                command.CommandOwner = (!string.IsNullOrEmpty(TORLATIX.Core.Core.Application.UserName)) ? TORLATIX.Core.Core.Application.UserName : TORLATIX.Business.Winport.App.AppEvents.CurrentUserData;


                MasterRule createRuleOne = new MasterRule();
                createRuleOne.RuleID = Guid.NewGuid();
                createRuleOne.RuleName = TORLATIX.Business.Winport.App.AppEvents.ExportI18n;
                createRuleOne.RuleNumber = 1;
                createRuleOne.RuleDescription = TORLATIX.Business.Winport.App.AppEvents.DemoDataHere;
                createRuleOne.RuleType = typeof(MasterRule).Name;
                createRuleOne.RuleMethod = TORLATIX.Business.Winport.App.AppEvents.DemoDataI18n;
                createRuleOne.RuleMasterPath = m_masterPath;
                createRuleOne.RuleOutputPath = m_outputPath;
                createRuleOne.RuleV9RootPath = m_projectRoot;
                createRuleOne.RuleV9DataPath = m_databasePath;
                // Same connection layout as the single-system rule: a leading separator, the
                // connection, ConnectionModel, and four names each followed by the separator.
                createRuleOne.RuleConnection = TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(databaseInfo) +
                                                TORLATIX.Business.Winport.App.AppEvents.ConnectionModel + databaseNames[0] +
                                                TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + databaseNames[1] +
                                                TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + databaseNames[2] +
                                                TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + databaseNames[3] +
                                                TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo;
                createRuleOne.RulePriority = 0;
                createRuleOne.RuleModeFlag = 1;
                command.AddRule(createRuleOne);
                // Returns a command holding exactly this one export rule.
                return command;
            }
            /// <summary>
            ///已更新迁移用CommandUtils.AdjustStart方法可直接查看具体调用方法生成Command及内部Rule顺序
            /// </summary>
            /// <param name="schemaType"></param>
            /// <param name="databaseInfo"></param>
            /// <returns></returns>
            public CommandReaderWriter<MasterRule> CreateUpdateObsolete(string schemaType, ConnectionInfo databaseInfo, int mode = 7)
            {
                // Builds a single rule that runs the CreateStartI18n method on one schema. The
                // caller's mode is passed through and defaults to 7.
                CommandReaderWriter<MasterRule> command = new CommandReaderWriter<MasterRule>();
                command.CommandID = Guid.NewGuid();
                command.CommandName = TORLATIX.Business.Winport.App.AppEvents.UpdateStartI18n;
                command.CommandNumber = 1;
                command.CommandType = typeof(CommandReaderWriter<MasterRule>).Name;
                command.CommandFormat = TORLATIX.Business.Winport.App.AppEvents.DevFormat;

                command.CommandSender = TORLATIX.Business.Winport.App.AppEvents.DevWinport;
                command.CommandRecipient = TORLATIX.Business.Winport.App.AppEvents.DevSqlServer;
                command.CommandMethod = TORLATIX.Business.Winport.App.AppEvents.GetVersion;

                command.CommandDebug = TORLATIX.Business.Winport.App.AppEvents.CreateProjectDebugFlagHere;
                command.CommandProgress = TORLATIX.Business.Winport.App.AppEvents.ProcessPreparedHere;

                command.CommandSentTime = DateTime.Now;
                command.CommandExecuting = TORLATIX.Business.Winport.App.AppEvents.OperationIncompleteNotificationHere;
                command.CommandStatus = TORLATIX.Business.Winport.App.AppEvents.Hollow;
                command.CommandEntcrypted = TORLATIX.Business.Winport.App.AppEvents.ConnectionHere;
                command.CommandConnection = ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem) + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(m_systemConnector);
                command.CommandWorkstationID = TORLATIX.Core.Core.Application.WorkstationID;
                command.CommandOwner = (!string.IsNullOrEmpty(TORLATIX.Core.Core.Application.UserName)) ? TORLATIX.Core.Core.Application.UserName : TORLATIX.Business.Winport.App.AppEvents.CurrentUserData;


                MasterRule conversionRuleOne = new MasterRule();
                conversionRuleOne.RuleID = Guid.NewGuid();
                conversionRuleOne.RuleName = TORLATIX.Business.Winport.App.AppEvents.UpdateStartI18n;
                conversionRuleOne.RuleNumber = 1;
                conversionRuleOne.RuleDescription = TORLATIX.Business.Winport.App.AppEvents.CopyBaseDataStructureHere;
                conversionRuleOne.RuleType = typeof(MasterRule).Name;
                conversionRuleOne.RuleMethod = TORLATIX.Business.Winport.App.AppEvents.CreateStartI18n;
                conversionRuleOne.RuleMasterPath = m_masterPath;
                conversionRuleOne.RuleOutputPath = m_outputPath;
                conversionRuleOne.RuleV9RootPath = m_projectRoot;
                conversionRuleOne.RuleV9DataPath = m_databasePath;
                // Uses the "label, separator, connection" layout, with schemaType as the label and
                // databaseInfo as the connection source.
                conversionRuleOne.RuleConnection = schemaType + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(databaseInfo);
                conversionRuleOne.RulePriority = 0;
                conversionRuleOne.RuleModeFlag = mode;
                command.AddRule(conversionRuleOne);

                return command;

            }
            /// <summary>
            ///已更新迁移用CommandUtils.AdjustStart方法可直接查看具体调用方法生成Command及内部Rule顺序
            /// </summary>
            /// <param name="schemaType"></param>
            /// <param name="databaseInfo"></param>
            /// <returns></returns>
            public CommandReaderWriter<MasterRule> CreateInitObsolete(string schemaType, ConnectionInfo databaseInfo, int mode = 16)
            {
                // Builds an upgrade rule numbered 2, with no rule numbered 1 in the command. An
                // optional copy rule numbered 3 follows. The default mode is 16.
                CommandReaderWriter<MasterRule> command = new CommandReaderWriter<MasterRule>();
                command.CommandID = Guid.NewGuid();
                command.CommandName = TORLATIX.Business.Winport.App.AppEvents.ConversionI18n;
                command.CommandNumber = 1;
                command.CommandType = typeof(CommandReaderWriter<MasterRule>).Name;
                command.CommandFormat = TORLATIX.Business.Winport.App.AppEvents.DevFormat;

                command.CommandSender = TORLATIX.Business.Winport.App.AppEvents.DevWinport;
                command.CommandRecipient = TORLATIX.Business.Winport.App.AppEvents.DevSqlServer;
                command.CommandMethod = TORLATIX.Business.Winport.App.AppEvents.GetVersion;

                command.CommandDebug = TORLATIX.Business.Winport.App.AppEvents.CreateProjectDebugFlagHere;
                command.CommandProgress = TORLATIX.Business.Winport.App.AppEvents.ProcessPreparedHere;

                command.CommandSentTime = DateTime.Now;
                command.CommandExecuting = TORLATIX.Business.Winport.App.AppEvents.OperationIncompleteNotificationHere;
                command.CommandStatus = TORLATIX.Business.Winport.App.AppEvents.Hollow;
                command.CommandEntcrypted = TORLATIX.Business.Winport.App.AppEvents.ConnectionHere;
                command.CommandConnection = ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.WCSystem) + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(m_systemConnector);
                command.CommandWorkstationID = TORLATIX.Core.Core.Application.WorkstationID;
                command.CommandOwner = (!string.IsNullOrEmpty(TORLATIX.Core.Core.Application.UserName)) ? TORLATIX.Core.Core.Application.UserName : TORLATIX.Business.Winport.App.AppEvents.CurrentUserData;


                MasterRule conversionRuleOne = new MasterRule();
                conversionRuleOne.RuleID = Guid.NewGuid();
                conversionRuleOne.RuleName = TORLATIX.Business.Winport.App.AppEvents.UpgradeI18n;
                conversionRuleOne.RuleNumber = 2;
                // Like CreateDatabaseObsolete, this reads DatabaseName at once, so databaseInfo
                // must not be null.
                conversionRuleOne.RuleDescription = TORLATIX.Business.Winport.App.AppEvents.InitOnHere + databaseInfo.DatabaseName + TORLATIX.Business.Winport.App.AppEvents.ScriptUpdateOnHere2;
                conversionRuleOne.RuleType = typeof(MasterRule).Name;
                conversionRuleOne.RuleMethod = TORLATIX.Business.Winport.App.AppEvents.UpgradeCommand;
                conversionRuleOne.RuleMasterPath = m_masterPath;
                conversionRuleOne.RuleOutputPath = m_outputPath;
                conversionRuleOne.RuleV9RootPath = m_projectRoot;
                conversionRuleOne.RuleV9DataPath = m_databasePath;
                conversionRuleOne.RuleConnection = schemaType + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(databaseInfo);
                conversionRuleOne.RulePriority = 0;
                conversionRuleOne.RuleModeFlag = mode;
                command.AddRule(conversionRuleOne);

                // The default 16 is binary 10000, and 16 & 8 = 0, so no copy rule is added by
                // default. A mode such as 24 (11000) gives 8 and adds one, but only when
                // schemaType equals the Global display name.
                if (schemaType == ValvaRiaData.GetSchemaTypeDisplayByType(WCSchemaType.Global)
                    && (mode & 8) != 0)
                {
                    MasterRule copyRule = new MasterRule();
                    copyRule.RuleID = Guid.NewGuid();
                    copyRule.RuleName = TORLATIX.Business.Winport.App.AppEvents.CopyOnI18n;
                    copyRule.RuleNumber = 3;
                    copyRule.RuleDescription = TORLATIX.Business.Winport.App.AppEvents.CopyOnHere + databaseInfo.DatabaseName + TORLATIX.Business.Winport.App.AppEvents.CopyImageToProjectFolder;
                    copyRule.RuleType = typeof(MasterRule).Name;
                    copyRule.RuleMethod = TORLATIX.Business.Winport.App.AppEvents.ExcuteFileOperation;
                    copyRule.RuleMasterPath = m_masterPath;
                    copyRule.RuleOutputPath = m_projectRoot;
                    copyRule.RuleV9RootPath = m_projectRoot;
                    copyRule.RuleV9DataPath = m_databasePath;
                    copyRule.RuleConnection = schemaType + TORLATIX.Business.Winport.App.AppEvents.CreateProjectConnectionDemo + ConnectionString(databaseInfo);
                    // Here the copy rule carries the caller's mode. In CreateDatabaseObsolete the
                    // copy rule always uses mode 1.
                    copyRule.RuleModeFlag = mode;
                    command.AddRule(copyRule);
                }

                // Returns one rule, or two when the Global copy condition holds.
                return command;
            }

        }
        #endregion



        #region Converter
        public class Converter
        {

        }
        #endregion

        #region Merger
        public class Merger
        {

        }
        #endregion

        #region Reporter
        public class Reporter
        {

        }
        #endregion
    }
}
