/*
 * Defines two serializable exception types and a single process-wide stack of cleanup callbacks.
 * ModuleLoadExceptionHandlerException adds a nested exception to ModuleLoadException; it
 * round-trips that exception through serialization and prints it in ToString after the primary
 * one. ModuleUninitializer's static constructor creates a shared lock and the only instance, which
 * subscribes SingletonDomainUnload to DomainUnload and ProcessExit. AddHandler pushes delegates
 * under that lock, and the unload handler invokes them under the same lock.
 */
using System;
using System.Collections;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        public const string Nested = "A nested exception occurred after the primary exception that caused the " +
                                      "C++ module to fail to load.\n";

        protected ModuleLoadException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }

        public ModuleLoadException(
            String message,
            Exception innerException)
            : base(message, innerException)
        {
        }

        public ModuleLoadException(
            String message)
            : base(message)
        {
        }
    }


    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders take, in order, the runtime type, the message, the primary (inner)
        /// exception text and the nested exception text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n" +
                                            "--- Start of primary exception ---\n" +
                                            "{2}\n" +
                                            "--- End of primary exception ---\n\n" +
                                            "--- Start of nested exception ---\n" +
                                            "{3}\n" +
                                            "--- End of nested exception ---\n";

        private Exception _NestedException;

        protected ModuleLoadExceptionHandlerException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData, since
            // SerializationInfo.GetValue throws when a key is missing.
            NestedException = (Exception)info.GetValue(
                "NestedException",
                typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(
            String message,
            Exception innerException,
            Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException
        {
            get { return _NestedException; }
            set { _NestedException = value; }
        }

        public override string ToString()
        {
            // Null parts become empty strings, so the format always gets four values.
            return String.Format(
                ModuleLoadExceptionHandlerException.formatString,
                GetType(),
                Message != null ? Message : String.Empty,
                InnerException != null ? InnerException.ToString() : String.Empty,
                NestedException != null ? NestedException.ToString() : String.Empty);
        }

        [SecurityCritical]
        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof(Exception));
        }
    }

    /// <summary>
    /// Enumerating a Stack starts at the most recent push, so handlers run in reverse order of
    /// registration.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        internal static ModuleUninitializer _ModuleUninitializer;

        /// <summary>
        /// One delegate serves both events, and SingletonDomainUnload does not clear the stack, so
        /// each of these events that fires runs every registered handler.
        /// </summary>
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(SingletonDomainUnload);

            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            // Calling this before the try makes the try/finally a constrained region, so the
            // finally that releases the lock is prepared in advance. The ref flag lets that
            // finally call Exit only when Enter succeeded.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(
                    ModuleUninitializer._lock,
                    ref lockTaken);
                // Prepares the handler in advance so it can run inside the constrained region
                // during unload.
                RuntimeHelpers.PrepareDelegate(handler);
                base.Push(handler);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(ModuleUninitializer._lock);
            }
        }

        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(
            object source,
            EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(
                    ModuleUninitializer._lock,
                    ref lockTaken);
                // Holding the lock makes AddHandler calls from other threads wait until every
                // handler has run. A handler must not call AddHandler itself, because pushing onto
                // the stack during this loop makes the enumerator throw.
                foreach (EventHandler eventHandler in
                    this)
                {
                    eventHandler(
                        source,
                        arguments);
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(ModuleUninitializer._lock);
            }
        }
        [SecurityCritical]
        static ModuleUninitializer()
        {
            // The lock is created before the instance, so it exists before any AddHandler call.
            ModuleUninitializer._lock = new object();
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }

        private static object _lock;
    }
}
