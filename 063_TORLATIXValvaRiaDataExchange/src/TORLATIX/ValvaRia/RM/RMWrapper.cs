/*
 * Runs a three-stage import job driven by XML parameter strings: a condition check that tests
 * whether the listed files exist, an execution stage that hands each listed file to a data import,
 * and a result check. Each public entry point may replace its stage's parameter set from XML,
 * raises Initialized with the instance ID, and then runs the matching private stage. Each stage
 * moves the "status" entry to processing and then to done, and reports the whole parameter set
 * back as XML through its own event. Any error goes to processError, which logs it, marks the set
 * as failed and raises Failed. The three stages keep separate parameter sets and share only the ID
 * and the logging settings.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.BLL;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.RM
{
    public class RMWrapper
    {
        #region constructor

        /// <summary>
        /// Each stage starts with an empty parameter set, and the ID is a new lowercase GUID, so
        /// every instance can be told apart in Initialized messages.
        /// </summary>
        public RMWrapper()
        {
            m_ID = string.Empty;
            m_ConditionCheckParameter = new RMParameter();
            m_ExecutionParameter = new RMParameter();
            m_ResultCheckParameter = new RMParameter();

            logsource = "ValvaRia Import Service";
            syslog = "ValvaRia Import Service";

            m_ID = Guid.NewGuid().ToString().ToLower();

            // Any exception while checking or registering the event source turns off event-log
            // writes for this instance, so later error paths skip EventLog.WriteEntry instead of
            // throwing again.
            try
            {
                if (!EventLog.SourceExists(logsource))
                {
                    EventLog.CreateEventSource(logsource, syslog);
                }
            }
            catch (Exception)
            {
                // log is not running
                doLog = false;
            }
        }
        #endregion constructor

        #region properties

        /// <summary>
        /// Set once in the constructor and never changed; it is the message Initialized sends.
        /// </summary>
        public string ID { get { return m_ID; } }

        #endregion properties

        #region public methods

        /// <summary>
        /// An empty or null XML string keeps the current condition parameter set, so a repeat call
        /// reruns on the values the previous run left, including its status. Parsing happens
        /// outside the try, so bad XML reaches the caller.
        /// </summary>
        public void CheckCondition(string xmlParameter)
        {
            if (!string.IsNullOrEmpty(xmlParameter))
                m_ConditionCheckParameter = new RMParameter().Values(xmlParameter);

            try
            {
                // If an Initialized handler throws, the stage is skipped, and the catch below only
                // writes the event log; no Failed event is raised.
                if (Initialized != null)
                {
                    Initialized(this, m_ID);
                }

                CheckCondition();
            }
            catch (Exception ex)
            {
                // Builds a location string of the form module path#type#method, which is logged
                // together with the exception message.
                var mi = System.Reflection.MethodBase.GetCurrentMethod();
                var methodDescription = mi.Module.FullyQualifiedName + "#" + mi.ReflectedType + "#" + mi.Name;


                if (doLog)
                    EventLog.WriteEntry(logsource, methodDescription + "\n" + ex.Message, EventLogEntryType.Error);

                // if we cannot log before anything else failed, too. at this point we have no way to call an error event
            }
        }

        /// <summary>
        /// Same flow as CheckCondition, but for the execution parameter set and the import stage.
        /// </summary>
        public void ExecuteProcess(string xmlParameter)
        {
            if (!string.IsNullOrEmpty(xmlParameter))
                m_ExecutionParameter = new RMParameter().Values(xmlParameter);

            try
            {
                if (Initialized != null)
                {
                    Initialized(this, m_ID);
                }

                ExecuteProcess();
            }
            catch (Exception ex)
            {
                var mi = System.Reflection.MethodBase.GetCurrentMethod();
                var methodDescription = mi.Module.FullyQualifiedName + "#" + mi.ReflectedType + "#" + mi.Name;


                if (doLog)
                    EventLog.WriteEntry(logsource, methodDescription + "\n" + ex.Message, EventLogEntryType.Error);

                // if we cannot log before anything else failed, too. at this point we have no way to call an error event
            }
        }

        /// <summary>
        /// Same flow as CheckCondition, but for the result-check parameter set.
        /// </summary>
        public void CheckResult(string xmlParameter)
        {
            if (!string.IsNullOrEmpty(xmlParameter))
                m_ResultCheckParameter = new RMParameter().Values(xmlParameter);

            try
            {
                if (Initialized != null)
                {
                    Initialized(this, m_ID);
                }

                CheckResult();
            }
            catch (Exception ex)
            {
                var mi = System.Reflection.MethodBase.GetCurrentMethod();
                var methodDescription = mi.Module.FullyQualifiedName + "#" + mi.ReflectedType + "#" + mi.Name;


                if (doLog)
                    EventLog.WriteEntry(logsource, methodDescription + "\n" + ex.Message, EventLogEntryType.Error);

                // if we cannot log before anything else failed, too. at this point we have no way to call an error event
            }
        }
        #endregion public methods

        #region private methods
        private void CheckCondition()
        {
            try
            {
                // A set without a "status" entry throws below, and the outer catch turns that into
                // a failed result through processError.
                if (m_ConditionCheckParameter.Contains("status"))
                {
                    // Start
                    m_ConditionCheckParameter.SetValue("status", ProcessState.processing.ToString());
                    m_ConditionCheckParameter.SetValue("success", "false");
                    // The "files" entry holds an XML-serialized list of paths, which XmlTools
                    // turns back into a List<string>.
                    var checkFiles = XmlTools.ToObject<List<string>>(m_ConditionCheckParameter.GetValue("files").ToString());

                    // Success becomes true only for a non-empty list and is reset by any missing
                    // file. For example, files [a, b] with b absent gives true, then false. An
                    // empty list leaves it false.
                    if (checkFiles.Count > 0)
                    {
                        m_ConditionCheckParameter.SetValue("success", "true");
                    }

                    foreach (var item in checkFiles)
                    {
                        if (!File.Exists(item))
                        {
                            m_ConditionCheckParameter.SetValue("success", "false");
                        }
                    }

                    // done. just set the state
                    m_ConditionCheckParameter.SetValue("status", ProcessState.done.ToString());

                    // A throwing ConditionChecked handler goes to processError, which overwrites
                    // the done status with failed and raises Failed, even though the check itself
                    // finished.
                    try
                    {
                        if (ConditionChecked != null)
                        {
                            ConditionChecked(this, m_ConditionCheckParameter.Entry.ToXml());
                        }
                    }
                    catch (Exception ex)
                    {
                        var mi = System.Reflection.MethodBase.GetCurrentMethod();
                        // The event delegate's ToString is appended to the location so the log
                        // shows which event's handler failed.
                        var methodDescription = mi.Module.FullyQualifiedName + "#" + mi.ReflectedType + "#" + mi.Name + "#" + ConditionChecked.ToString();


                        processError(m_ConditionCheckParameter, methodDescription, ex);
                    }
                }
                else
                {
                    throw new Exception("no state property in inputparameter");
                }

            }
            catch (Exception ex)
            {
                var mi = System.Reflection.MethodBase.GetCurrentMethod();
                var methodDescription = mi.Module.FullyQualifiedName + "#" + mi.ReflectedType + "#" + mi.Name;

                processError(m_ConditionCheckParameter, methodDescription, ex);
            }
        }


        private void ExecuteProcess()
        {
            try
            {
                if (m_ExecutionParameter.Contains("status"))
                {
                    // Start
                    m_ExecutionParameter.SetValue("status", ProcessState.processing.ToString());
                    m_ExecutionParameter.SetValue("success", "false");
                    // Each file gets a fresh Standalone. Success is true if at least one import
                    // returns true, so results false, true, false give true. An exception from
                    // RunDataImport ends the loop, and the remaining files are not imported.
                    var checkFiles = XmlTools.ToObject<List<string>>(m_ExecutionParameter.GetValue("files").ToString());

                    foreach (var item in checkFiles)
                    {
                        var import = new Standalone();
                        if (import.RunDataImport(item))
                        {
                            m_ExecutionParameter.SetValue("success", "true");
                        }
                    }

                    // Done is set and ProcessExecuted is raised only when the status is not
                    // already failed.
                    if (m_ExecutionParameter.GetValue("status").ToString() != ProcessState.failed.ToString())
                    {
                        m_ExecutionParameter.SetValue("status", ProcessState.done.ToString());

                        try
                        {
                            if (ProcessExecuted != null)
                            {
                                ProcessExecuted(this, m_ExecutionParameter.Entry.ToXml());
                            }
                        }
                        catch (Exception ex)
                        {
                            var mi = System.Reflection.MethodBase.GetCurrentMethod();
                            var methodDescription = mi.Module.FullyQualifiedName + "#" + mi.ReflectedType + "#" + mi.Name + "#" + ProcessExecuted.ToString();

                            processError(m_ExecutionParameter, methodDescription, ex);
                        }

                    }

                }
                else
                {
                    throw new Exception("no state property in inputparameter");
                }

            }
            catch (Exception ex)
            {
                var mi = System.Reflection.MethodBase.GetCurrentMethod();
                var methodDescription = mi.Module.FullyQualifiedName + "#" + mi.ReflectedType + "#" + mi.Name;

                processError(m_ExecutionParameter, methodDescription, ex);
            }
        }

        private void CheckResult()
        {
            try
            {
                // Success is set to true without inspecting anything, so this stage fails only
                // when the status entry is missing or a ResultChecked handler throws.
                if (m_ResultCheckParameter.Contains("status"))
                {
                    // Start
                    m_ResultCheckParameter.SetValue("status", ProcessState.processing.ToString());
                    m_ResultCheckParameter.SetValue("success", "false");

                    m_ResultCheckParameter.SetValue("success", "true");

                    // done. just set the state
                    m_ResultCheckParameter.SetValue("status", ProcessState.done.ToString());

                    try
                    {
                        if (ResultChecked != null)
                        {
                            ResultChecked(this, m_ResultCheckParameter.Entry.ToXml());
                        }
                    }
                    catch (Exception ex)
                    {
                        var mi = System.Reflection.MethodBase.GetCurrentMethod();
                        var methodDescription = mi.Module.FullyQualifiedName + "#" + mi.ReflectedType + "#" + mi.Name + "#" + ResultChecked.ToString();

                        processError(m_ResultCheckParameter, methodDescription, ex);
                    }
                }
                else
                {
                    throw new Exception("no state property in inputparameter");
                }

            }
            catch (Exception ex)
            {
                var mi = System.Reflection.MethodBase.GetCurrentMethod();
                var methodDescription = mi.Module.FullyQualifiedName + "#" + mi.ReflectedType + "#" + mi.Name;

                processError(m_ResultCheckParameter, methodDescription, ex);
            }
        }

        /// <summary>
        /// Writes the error in a fixed format: location, message, then "InnerException:" and the
        /// inner exception. It stores that text in "message", sets status to failed and success to
        /// false, then raises Failed with the set as XML. If a Failed handler throws, that second
        /// error is logged and returned instead of the first.
        /// </summary>
        private string processError(RMParameter parameter, string logPosition, Exception ex)
        {
            var eMessage = logPosition + "\n" + ex.Message + "\nInnerException:\n" + ex.InnerException;
            if (doLog)
                EventLog.WriteEntry(logsource, eMessage, EventLogEntryType.Error);

            parameter.SetValue("message", eMessage);
            // in case any error occured store this and complete.
            parameter.SetValue("status", ProcessState.failed.ToString());
            parameter.SetValue("success", "false");

            // Send failed
            try
            {
                if (Failed != null)
                {
                    Failed(this, parameter.Entry.ToXml());
                }
            }
            catch (Exception ex2)
            {
                var mi = System.Reflection.MethodBase.GetCurrentMethod();
                logPosition = mi.Module.FullyQualifiedName + "#" + mi.ReflectedType + "#" + mi.Name + "#" + Failed.ToString();
                eMessage = logPosition + "\n" + ex2.Message + "\nInnerException:\n" + ex2.InnerException;
                if (doLog)
                    EventLog.WriteEntry(logsource, eMessage, EventLogEntryType.Error);
            }

            return eMessage;
        }

        #endregion private methods

        #region events
        /// <summary>
        /// Initialized passes the instance ID as its message, and the other raised events pass the
        /// stage's parameter entry as XML. The sender is always this wrapper.
        /// </summary>
        public event RMEventHandlerInitialized Initialized;
        public event RMEventHandlerConditionChecked ConditionChecked;
        public event RMEventHandlerProcessExecuted ProcessExecuted;
        public event RMEventHandlerResultChecked ResultChecked;
        public event RMEventHandlerFailed Failed;
        public event RMEventHandlerMessage Message;
        #endregion
        #region common event handlers
        /// <summary>
        /// Each delegate has the same (sender, message) signature, so one handler method can
        /// subscribe to any of these events.
        /// </summary>
        public delegate void RMEventHandlerInitialized(object sender, object message);
        public delegate void RMEventHandlerConditionChecked(object sender, object message);
        public delegate void RMEventHandlerProcessExecuted(object sender, object message);
        public delegate void RMEventHandlerResultChecked(object sender, object message);
        public delegate void RMEventHandlerFailed(object sender, object message);
        public delegate void RMEventHandlerMessage(object sender, object message);
        #endregion

        #region fields

        private string m_ID;
        /// <summary>
        /// One set per stage. Each is replaced only when XML is supplied and is changed in place by
        /// every run.
        /// </summary>
        private RMParameter m_ConditionCheckParameter;
        private RMParameter m_ExecutionParameter;
        private RMParameter m_ResultCheckParameter;

        private string logsource;
        private string syslog;
        /// <summary>
        /// Starts as true and is cleared only when event-source setup fails in the constructor.
        /// </summary>
        private bool doLog = true;
        #endregion fields


        /// <summary>
        /// Values are stored in the "status" entry as their ToString names. This class writes
        /// processing, done and failed.
        /// </summary>
        public enum ProcessState
        {
            created,
            pending,
            processing,
            done,
            failed,
            removed,
            disabled,
        }
    }
}
