/*
 * Keeps a process-wide stack of cleanup handlers and runs them when the application domain unloads
 * or the process exits. The static constructor creates the lock and then the single instance,
 * whose constructor subscribes SingletonDomainUnload to both events. AddHandler and
 * SingletonDomainUnload take the same lock, so a handler cannot be added while the stack is being
 * run.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;
using System.Threading;

//参照:System

internal class ModuleUninitializer : Stack
{
    [SecurityCritical]
    static ModuleUninitializer()
    {
        @lock = new object();
        _ModuleUninitializer = new ModuleUninitializer();
    }

    [SecuritySafeCritical]
    internal void AddHandler(EventHandler handler)
    {
        bool LockAcquired = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            Monitor.Enter(@lock, ref LockAcquired);
            // PrepareDelegate prepares the handler's code now, at registration, rather than when
            // it runs during unload.
            RuntimeHelpers.PrepareDelegate(handler);
            base.Push(handler);
            return;
        }
        finally
        {
            if (LockAcquired)
            {
                Monitor.Exit(@lock);
            }
        }
    }

    [SecuritySafeCritical]
    private ModuleUninitializer()
    {
        EventHandler AllDomainsUnloadHandler = new EventHandler(this.SingletonDomainUnload);
        AppDomain.CurrentDomain.DomainUnload += AllDomainsUnloadHandler;
        AppDomain.CurrentDomain.ProcessExit += AllDomainsUnloadHandler;
    }

    [PrePrepareMethod, SecurityCritical]
    private void SingletonDomainUnload(object source, EventArgs arguments)
    {
        bool LockAcquired = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            Monitor.Enter(@lock, ref LockAcquired);
            IEnumerator enumerator = this.GetEnumerator();
            try
            {
                // A Stack enumerates newest first, so handlers run in reverse order of
                // registration. A handler that throws ends the loop, but the finally blocks still
                // dispose the enumerator and release the lock.
                while (enumerator.MoveNext())
                {
                    ((EventHandler)enumerator.Current).Invoke(source, arguments);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return;
        }
        finally
        {
            if (LockAcquired)
            {
                Monitor.Exit(@lock);
            }
        }
    }

    private static object @lock;
    internal static ModuleUninitializer _ModuleUninitializer;
}
