// Stand-in for the COM interop of the Windows Task Scheduler (taskschd.dll) as the rule machine console uses it to
// register and start its engine task. The OS service is not rebuilt: this scheduler keeps the folders, task
// definitions and run state handed to it in memory for the process, and starts no program.
using System.Collections;

namespace TaskScheduler
{
    public enum _TASK_INSTANCES_POLICY { TASK_INSTANCES_PARALLEL = 0, TASK_INSTANCES_QUEUE = 1, TASK_INSTANCES_IGNORE_NEW = 2, TASK_INSTANCES_STOP_EXISTING = 3 }
    public enum _TASK_LOGON_TYPE { TASK_LOGON_NONE = 0, TASK_LOGON_PASSWORD = 1, TASK_LOGON_S4U = 2, TASK_LOGON_INTERACTIVE_TOKEN = 3, TASK_LOGON_GROUP = 4, TASK_LOGON_SERVICE_ACCOUNT = 5 }
    public enum _TASK_TRIGGER_TYPE2 { TASK_TRIGGER_EVENT = 0, TASK_TRIGGER_TIME = 1, TASK_TRIGGER_BOOT = 8 }
    public enum _TASK_ACTION_TYPE { TASK_ACTION_EXEC = 0 }
    public enum _TASK_CREATION { TASK_CREATE = 2, TASK_UPDATE = 4, TASK_CREATE_OR_UPDATE = 6 }
    public enum _TASK_STATE { TASK_STATE_UNKNOWN = 0, TASK_STATE_DISABLED = 1, TASK_STATE_QUEUED = 2, TASK_STATE_READY = 3, TASK_STATE_RUNNING = 4 }

    public interface ITaskSettings { _TASK_INSTANCES_POLICY MultipleInstances { get; set; } bool Hidden { get; set; } }
    public interface IRegistrationInfo { string Description { get; set; } }
    public interface IPrincipal { string UserId { get; set; } _TASK_LOGON_TYPE LogonType { get; set; } }
    public interface ITrigger { string StartBoundary { get; set; } bool Enabled { get; set; } }
    public interface IBootTrigger : ITrigger { }
    public interface IAction { }
    public interface IExecAction : IAction { string Path { get; set; } string Arguments { get; set; } string WorkingDirectory { get; set; } }
    public interface ITriggerCollection : IEnumerable { ITrigger Create(_TASK_TRIGGER_TYPE2 type); }
    public interface IActionCollection : IEnumerable { IAction Create(_TASK_ACTION_TYPE type); }

    public interface ITaskDefinition
    {
        ITaskSettings Settings { get; }
        IRegistrationInfo RegistrationInfo { get; }
        IPrincipal Principal { get; }
        ITriggerCollection Triggers { get; }
        IActionCollection Actions { get; }
    }

    public interface IRunningTask { string Name { get; } }

    public interface IRegisteredTask
    {
        string Name { get; }
        ITaskDefinition Definition { get; }
        _TASK_STATE State { get; }
        IRunningTask Run(object parameters);
        void Stop(int flags);
    }

    public interface IRegisteredTaskCollection : IEnumerable { int Count { get; } }
    public interface ITaskFolderCollection : IEnumerable { int Count { get; } }

    public interface ITaskFolder
    {
        string Name { get; }
        ITaskFolderCollection GetFolders(int flags);
        ITaskFolder CreateFolder(string subFolderName, object sddl);
        IRegisteredTaskCollection GetTasks(int flags);
        IRegisteredTask RegisterTaskDefinition(string path, ITaskDefinition definition, int flags, object userId, object password, _TASK_LOGON_TYPE logonType, object sddl);
    }

    public interface ITaskService
    {
        void Connect(object serverName, object user, object domain, object password);
        bool Connected { get; }
        ITaskFolder GetFolder(string path);
        ITaskDefinition NewTask(uint flags);
    }

    /// <summary>The scheduler object (the coclass); every instance sees the same root folder, as on one machine.</summary>
    public class TaskScheduler : ITaskService
    {
        private static readonly Folder Root = new Folder("\\");

        public bool Connected { get; private set; }

        /// <summary>
        /// Arguments are ignored and the call always succeeds; the Windows service connects to the
        /// given computer with the given credentials and can refuse them.
        /// </summary>
        public void Connect(object serverName, object user, object domain, object password) { Connected = true; }

        public ITaskFolder GetFolder(string path)
        {
            Folder f = Root;
            foreach (string part in (path ?? "").Split(new[] { '\\' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                f = f.Folders.Find(x => x.Name == part);
                if (f == null) throw new System.IO.FileNotFoundException(path);
            }
            return f;
        }

        public ITaskDefinition NewTask(uint flags) { return new Definition(); }

        /// <summary>The collections the scheduler hands out (folders, tasks, triggers, actions).</summary>
        private sealed class Items<T> : System.Collections.Generic.List<T>, ITaskFolderCollection, IRegisteredTaskCollection, ITriggerCollection, IActionCollection
        {
            /// <summary>
            /// The type is ignored, so a time trigger is a boot trigger here; the service creates
            /// the kind of trigger requested.
            /// </summary>
            public ITrigger Create(_TASK_TRIGGER_TYPE2 type) { Trigger t = new Trigger(); ((System.Collections.Generic.List<ITrigger>)(object)this).Add(t); return t; }
            public IAction Create(_TASK_ACTION_TYPE type) { ExecAction a = new ExecAction(); ((System.Collections.Generic.List<IAction>)(object)this).Add(a); return a; }
        }

        private sealed class Folder : ITaskFolder
        {
            public Folder(string name) { Name = name; }
            public string Name { get; }
            public readonly Items<Folder> Folders = new Items<Folder>();
            private readonly Items<Task> m_Tasks = new Items<Task>();
            public ITaskFolderCollection GetFolders(int flags) { Items<ITaskFolder> l = new Items<ITaskFolder>(); l.AddRange(Folders); return l; }
            /// <summary>
            /// A duplicate raises InvalidOperationException here; the service reports it as a COM
            /// error and also accepts a relative path of several folders.
            /// </summary>
            public ITaskFolder CreateFolder(string subFolderName, object sddl)
            {
                if (Folders.Exists(x => x.Name == subFolderName)) throw new System.InvalidOperationException("folder exists: " + subFolderName);
                Folder f = new Folder(subFolderName);
                Folders.Add(f);
                return f;
            }
            public IRegisteredTaskCollection GetTasks(int flags)
            {
                Items<IRegisteredTask> l = new Items<IRegisteredTask>();
                l.AddRange(m_Tasks.FindAll(t => flags == 1 || !t.Definition.Settings.Hidden));
                return l;
            }
            /// <summary>
            /// Account, password, logon type and security descriptor are ignored, and the
            /// definition object itself is kept, so later edits to it show in the registered task;
            /// the service checks the principal and stores its own copy.
            /// </summary>
            public IRegisteredTask RegisterTaskDefinition(string path, ITaskDefinition definition, int flags, object userId, object password, _TASK_LOGON_TYPE logonType, object sddl)
            {
                Task old = m_Tasks.Find(t => t.Name == path);
                if (old != null && (flags & (int)_TASK_CREATION.TASK_UPDATE) == 0) throw new System.InvalidOperationException("task exists: " + path);
                if (old == null && (flags & (int)_TASK_CREATION.TASK_CREATE) == 0) throw new System.IO.FileNotFoundException(path);
                if (old != null) m_Tasks.Remove(old);
                Task t2 = new Task(path, definition);
                m_Tasks.Add(t2);
                return t2;
            }
        }

        private sealed class Task : IRegisteredTask, IRunningTask
        {
            public Task(string name, ITaskDefinition def) { Name = name; Definition = def; State = _TASK_STATE.TASK_STATE_READY; }
            public string Name { get; }
            public ITaskDefinition Definition { get; }
            public _TASK_STATE State { get; private set; }
            /// <summary>
            /// Parameters are ignored and no program starts, so the state stays running until Stop;
            /// the service runs the task's actions and leaves that state when they end.
            /// </summary>
            public IRunningTask Run(object parameters) { State = _TASK_STATE.TASK_STATE_RUNNING; return this; }
            public void Stop(int flags) { State = _TASK_STATE.TASK_STATE_READY; }
        }

        private sealed class Definition : ITaskDefinition
        {
            public ITaskSettings Settings { get; } = new SettingsInfo();
            public IRegistrationInfo RegistrationInfo { get; } = new SettingsInfo();
            public IPrincipal Principal { get; } = new SettingsInfo();
            public ITriggerCollection Triggers { get; } = new Items<ITrigger>();
            public IActionCollection Actions { get; } = new Items<IAction>();
        }

        private sealed class SettingsInfo : ITaskSettings, IRegistrationInfo, IPrincipal
        {
            public _TASK_INSTANCES_POLICY MultipleInstances { get; set; }
            public bool Hidden { get; set; }
            public string Description { get; set; }
            public string UserId { get; set; }
            public _TASK_LOGON_TYPE LogonType { get; set; }
        }

        private sealed class Trigger : IBootTrigger { public string StartBoundary { get; set; } public bool Enabled { get; set; } = true; }
        private sealed class ExecAction : IExecAction { public string Path { get; set; } public string Arguments { get; set; } public string WorkingDirectory { get; set; } }
    }
}
