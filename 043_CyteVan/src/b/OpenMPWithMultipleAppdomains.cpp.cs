/*
 * Keeps one stack of cleanup handlers per AppDomain and runs them when the domain unloads or the
 * process exits. The static constructor builds the lock and then the singleton, whose constructor
 * hooks SingletonDomainUnload onto both events. Other code registers handlers through AddHandler
 * on _ModuleUninitializer, and registering and running share _lock.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace b
{
    internal class ModuleUninitializer : Stack
    {
        private static object _lock;
        internal static ModuleUninitializer _ModuleUninitializer;

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            // Makes the try/finally a constrained execution region, so the finally and its
            // Monitor.Exit still run under asynchronous failures such as thread aborts.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                // The ref overload sets lockTaken only once the lock is held, so the finally
                // releases only a lock it acquired.
                Monitor.Enter(_lock, ref lockTaken);
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_lock);
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            _lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        // Drains the handlers that other instances have placed on this singleton when the domain unloads.
        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(_lock, ref lockTaken);
                // Enumerating a Stack goes newest first, so the last registered handler runs
                // first. Handlers are not removed from the stack.
                foreach (EventHandler handler in this)
                    handler(source, arguments);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_lock);
            }
        }
    }
}
