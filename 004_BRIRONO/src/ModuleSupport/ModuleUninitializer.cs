namespace ModuleSupport
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Security;
    using System.Threading;
    /// <summary>
    /// Keeps the handlers to run when the domain unloads or the process exits. As a Stack, it runs
    /// them in reverse order of registration.
    /// </summary>
    class ModuleUninitializer : System.Collections.Stack
    {
        private static object @lock;

        /// <summary>
        /// Contains an instance of the module uninitializer.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;

        /// <summary>
        /// Adds the given handler to the collection.
        /// </summary>
        /// <param name="handler">The EventHandler to add to the collection.</param>
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // The lockTaken form lets the finally release the lock only if it was actually
                // acquired, even if an asynchronous exception interrupts the call.
                Monitor.Enter(@lock, ref lockTaken);
                // Prepares the handler in advance so that running it during unload does not need
                // new compilation.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                // If we acquired the lock, release it.
                if (lockTaken)
                    Monitor.Exit(@lock);
            }
        }

        /// <summary>
        /// Initializes the <see cref="ModuleUninitializer" /> class.
        /// </summary>
        [SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleUninitializer"/> class and signs up for
        /// DomainUnload and ProcessExit events.
        /// </summary>
        [SecuritySafeCritical]
        ModuleUninitializer()
        {
            // The same handler is registered for both events, so a domain that unloads and a
            // process that exits both run the stored handlers.
            EventHandler processExitHandler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += processExitHandler;
            AppDomain.CurrentDomain.ProcessExit += processExitHandler;
        }

        [PrePrepareMethod]
        [SecurityCritical]
        void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // The same lock as AddHandler, so handlers cannot be pushed while they are being
                // run.
                Monitor.Enter(@lock, ref lockTaken);
                foreach (EventHandler handler in this)
                {
                    handler(source, arguments);
                }
            }
            finally
            {
                // If we acquired the lock, release it.
                if (lockTaken)
                    Monitor.Exit(@lock);
            }
        }
    }
}
