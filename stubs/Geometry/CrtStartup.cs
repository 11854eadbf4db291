// Stand-in for the C++/CLI runtime start-up that a mixed-mode module links in: its module state,
// start-up and exit steps, at-exit lists and the GC-handle lock.
using System;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
    /// <summary>Holds the GC handle of the load-error message in its first 4 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct LanguageSupport
    {
    }

    internal class ThisModule
    {
    }

    internal static class Progress
    {
        internal enum State
        {
            NotStarted,
            Started,
            Completed
        }
    }

    /// <summary>The error a module that failed to load reports.</summary>
    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

internal enum __enative_startup_state
{
    __uninitialized,
    __initializing,
    __initialized
}

internal unsafe partial class Module1
{
    internal static __enative_startup_state __native_startup_state;
    internal static uint __native_dllmain_reason = uint.MaxValue;
    internal static uint __native_vcclrit_reason = uint.MaxValue;
    internal static bool PerProcessInitialized;
    internal static bool PerAppDomainInitialized;
    internal static bool NativeStartupOwned;
    internal static bool UnloadRegistered;
    internal static int ExitRegistered;
    internal static int ExitGuard;
    internal static int ActiveDomainCount;
    internal static CrtImplementationDetails.Progress.State ExitProgress;
    internal static CrtImplementationDetails.Progress.State RegistrationProgress;
    internal static CrtImplementationDetails.Progress.State UnloadProgress;
    internal static CrtImplementationDetails.Progress.State DomainInitProgress;
    internal static void* GcHandleLockPointer;
    internal static int GcHandleLockCount;
    internal static void* OnExitBegin;
    internal static void* OnExitEnd;
    internal static uint ExitListSize;
    internal static void* __onexitbegin_app_domain;
    internal static void* __onexitend_app_domain;
    internal static uint __exit_list_size_app_domain;
    private static readonly nint PointerCookie = new Random().Next(1, int.MaxValue);

    /// <summary>
    /// The start-up steps in order: the default domain, native start-up, the process and domain
    /// at-exit lists, then the unload events.
    /// </summary>
    internal static void RunModuleInitialization(CrtImplementationDetails.LanguageSupport* support)
    {
        ReportAppDomainInitFailure(support);
        if (__native_startup_state == __enative_startup_state.__uninitialized)
        {
            __native_startup_state = __enative_startup_state.__initializing;
            NativeStartupOwned = true;
            __native_dllmain_reason = 1u;
            __native_startup_state = __enative_startup_state.__initialized;
        }
        if (IsPerProcessInitRequired())
        {
            _initatexit_m();
        }
        PerProcessInitialized = true;
        if (IsPerAppDomainInitRequired())
        {
            _initatexit_app_domain();
        }
        PerAppDomainInitialized = true;
        ReportUnloadRegistrationFailure(support);
    }

    internal static void InitializeDefaultAppDomain()
    {
        if (DomainInitProgress != CrtImplementationDetails.Progress.State.NotStarted)
        {
            throw new InvalidOperationException("The default appdomain is already initialized.");
        }
        DomainInitProgress = CrtImplementationDetails.Progress.State.Completed;
    }

    internal static void UninitializeDefaultDomain()
    {
        UnloadProgress = CrtImplementationDetails.Progress.State.Completed;
    }

    internal static void RegisterEventHandler(EventHandler handler)
    {
        AppDomain.CurrentDomain.DomainUnload += handler;
        AppDomain.CurrentDomain.ProcessExit += handler;
        ExitRegistered = 1;
        UnloadRegistered = true;
        RegistrationProgress = CrtImplementationDetails.Progress.State.Completed;
    }

    internal static bool IsPerProcessInitRequired()
    {
        return OnExitBegin == null;
    }

    internal static bool IsPerAppDomainInitRequired()
    {
        return __onexitbegin_app_domain == null;
    }

    internal static void* _encode_pointer(void* pointer)
    {
        return (void*)((nint)pointer ^ PointerCookie);
    }

    /// <summary>
    /// Runs the entries of an encoded at-exit list, last first, and frees the list.
    /// </summary>
    private static void RunExitList(void* begin, void* end)
    {
        void** first = (void**)_encode_pointer(begin);
        for (void** entry = (void**)_encode_pointer(end); entry > first; )
        {
            entry--;
            ((delegate*<void>)_encode_pointer(*entry))();
        }
        Marshal.FreeHGlobal((IntPtr)first);
        ReleaseGcHandle();
    }

    internal static void _exit_callback()
    {
        if (OnExitBegin != null)
        {
            RunExitList(OnExitBegin, OnExitEnd);
            OnExitBegin = OnExitEnd = null;
            ExitListSize = 0;
        }
        ExitProgress = CrtImplementationDetails.Progress.State.Completed;
    }

    internal static void _app_exit_callback()
    {
        if (__onexitbegin_app_domain != null)
        {
            RunExitList(__onexitbegin_app_domain, __onexitend_app_domain);
            __onexitbegin_app_domain = __onexitend_app_domain = null;
            __exit_list_size_app_domain = 0;
        }
    }

    /// <summary>
    /// In this stub _cexit only resets __native_dllmain_reason. The C runtime's _cexit runs the
    /// registered at-exit functions and flushes streams before it returns.
    /// </summary>
    internal static void _cexit()
    {
        __native_dllmain_reason = uint.MaxValue;
    }

    /// <summary>
    /// Keeps a failure during clean-up with the exception that caused the clean-up.
    /// </summary>
    internal static void LinkExceptions(Exception innerException, Exception cleanupException)
    {
        if (innerException != null)
        {
            innerException.Data["CleanupException"] = cleanupException;
        }
    }

    internal static void ThrowModuleLoadException(string message, Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(message, innerException);
    }

    internal static object GetGcHandleLock()
    {
        return GcHandleLockPointer == null ? null : GCHandle.FromIntPtr((IntPtr)GcHandleLockPointer).Target;
    }

    internal static void StoreGcHandleLock(object lockObject)
    {
        GcHandleLockPointer = GCHandle.ToIntPtr(GCHandle.Alloc(lockObject)).ToPointer();
    }

    internal static void ClearGcHandle()
    {
        if (GcHandleLockPointer != null)
        {
            GCHandle.FromIntPtr((IntPtr)GcHandleLockPointer).Free();
            GcHandleLockPointer = null;
        }
    }

    /// <summary>
    /// This stub throws ArgumentException. The C runtime's default invalid-parameter handling ends
    /// the process instead of throwing.
    /// </summary>
    internal static void _invalid_parameter_noinfo()
    {
        throw new ArgumentException("Invalid parameter passed to a C runtime function.");
    }
}
