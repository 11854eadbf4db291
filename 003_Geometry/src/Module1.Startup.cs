/*
 * Connects a native plugin host to managed code and carries the data types it shares. The factory
 * hooks answer class-id queries from three fixed ids plus the base-class ids, and they allocate
 * and construct project-control objects. The startup and shutdown routines share the
 * ActiveDomainCount, ExitGuard, ExitRegistered and progress fields: InitializeNativeModule counts
 * the domain before it runs initialization, and either HandleInitFailure or OnAppDomainExit later
 * takes that count back. The at-exit lists depend on a counted lock, so each EnsureGcHandle must
 * be paired with a ReleaseGcHandle. The fixed-size value structs copy their data themselves or
 * pass copying to Module1 helpers, two classes hold volume and panorama settings, and
 * ProgressForwarder subscribes to a progress event.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using Microsoft.VisualC;

#pragma warning disable 0626
#pragma warning disable 0649

#nullable disable
internal partial class Module1
{
    /// <summary>
    /// The result depends only on classId, through IsLandmarks3DRendererClass, and is marshalled to
    /// the native caller as a one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanCreateLandmarks3DRenderer(Plugins.__l9._CJPluginFactoryCJHiRendererLandmarks3D* factory, uint classId)
    {
        return IsLandmarks3DRendererClass(classId);
    }

    /// <summary>
    /// Three class ids are accepted directly, in the same order that RegisterProjectControlClasses
    /// adds them. Any other id is checked against the factory's base classes through IsKindOfBase,
    /// so the two methods must stay in step when an id is added or removed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CanCreateCadCamProjectControl(Plugins.__l11._CJPluginFactoryCJHiCadCamProjectControl* factory, uint classId)
    {
        if (classId == CadCamProjectControlTypeId())
        {
            return true;
        }
        if (classId == HiCadCamProjectControlViewTypeId())
        {
            return true;
        }
        if (classId == PluginTypeId())
        {
            return true;
        }
        // Reached only when classId matches none of the three ids above, so the factory's base
        // class decides.
        return IsKindOfBase((CJObjectBase*)factory, classId);
    }

    /// <summary>
    /// Fills the container with the ids that CanCreateCadCamProjectControl accepts: the three own
    /// ids first, then the base-class ids that WriteBaseClassIds writes.
    /// </summary>
    internal static unsafe void RegisterProjectControlClasses(Plugins.__l11._CJPluginFactoryCJHiCadCamProjectControl* factory, ClassIdContainer* container)
    {
        AddClassId(container, CadCamProjectControlTypeId());
        AddClassId(container, HiCadCamProjectControlViewTypeId());
        AddClassId(container, PluginTypeId());
        WriteBaseClassIds((CJObjectBase*)factory, container);
    }

    /// <summary>
    /// Allocates a raw 132-byte block and constructs the control in place, so that byte count must
    /// match the native object's layout. The caller owns the returned pointer. When the allocation
    /// yields null, the result is null and no constructor runs.
    /// </summary>
    internal static unsafe CJPlugin* CreateCadCamProjectControl(Plugins.__l11._CJPluginFactoryCJHiCadCamProjectControl* factory)
    {
        CJHiCadCamProjectControl* memory = (CJHiCadCamProjectControl*)AllocateMemory(132u);
        bool constructed = false;
        CJHiCadCamProjectControl* control;
        try
        {
            // The null test keeps the constructor from running on a failed allocation; control
            // then stays null and is returned as null.
            control = memory != null ? ConstructCadCamProjectControl(memory, (CJPluginFactory*)factory) : null;
            // Set only after construction returns. If ConstructCadCamProjectControl throws, the
            // flag is still false when the finally block runs.
            constructed = true;
        }
        finally
        {
            // Frees the raw block only when construction threw, so a failed constructor does not
            // leak 132 bytes, while a successful one passes ownership of the block to the caller.
            if (!constructed)
            {
                delete(memory);
            }
        }
        return (CJPlugin*)control;
    }

    /// <summary>
    /// The answer comes only from IsProjectControlClass(classId); the factory pointer is passed
    /// through to keep the native signature.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SupportsProjectControlClass(Plugins.__l11._CJPluginFactoryCJHiCadCamProjectControl* factory, uint classId)
    {
        return IsProjectControlClass(classId);
    }

    /// <summary>
    /// Returns the pointer stored in QtVerificationData as it is, with no copy, so the caller reads
    /// the module's static data directly.
    /// </summary>
    internal static unsafe sbyte* qt_ucm_query_verification_data()
    {
        return QtVerificationData;
    }

    /// <summary>
    /// Traced cases: dllmain reason uint.MaxValue gives true; otherwise any vcclrit reason other
    /// than uint.MaxValue gives true; otherwise the result is true unless the dllmain reason is 0
    /// or 1. For example, dllmain 1 with vcclrit uint.MaxValue gives false, and dllmain 3 gives
    /// true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeModuleStopped()
    {
        if (__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }
        if (__native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    /// <summary>
    /// Returns 0 for any cookie; the GC.KeepAlive call is its only other action.
    /// </summary>
    internal static unsafe int KeepAliveCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Startup is pending in two cases: per-process init is required and not done, or per-appdomain
    /// init is required, not done, and the native startup state is still uninitialized. For
    /// example, with per-process init not required and the state already past uninitialized, the
    /// result is false even if PerAppDomainInitialized is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeStartupPending()
    {
        return (IsPerProcessInitRequired() && !PerProcessInitialized)
            || (IsPerAppDomainInitRequired() && !PerAppDomainInitialized
                && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    internal static void ResetExitRegistered()
    {
        // Clears the ExitRegistered value that OnAppDomainExit tests before it runs.
        ExitRegistered = 0;
    }

    internal static void ResetExitGuard()
    {
        // Clearing ExitGuard lets OnAppDomainExit run again after it has already fired once.
        ExitGuard = 0;
    }

    /// <summary>
    /// Clears the flag so a later unload registration starts from the unregistered state.
    /// </summary>
    internal static void ResetUnloadRegistered()
    {
        UnloadRegistered = false;
    }

    /// <summary>
    /// This method and the three that follow put one progress field back to NotStarted, so the
    /// matching stage can run again.
    /// </summary>
    internal static void ResetExitProgressState()
    {
        ExitProgress = CrtImplementationDetails.Progress.State.NotStarted;
    }

    internal static void ResetRegistrationState()
    {
        RegistrationProgress = CrtImplementationDetails.Progress.State.NotStarted;
    }

    internal static void ResetUnloadProgressState()
    {
        UnloadProgress = CrtImplementationDetails.Progress.State.NotStarted;
    }

    internal static void ResetDomainInitState()
    {
        DomainInitProgress = CrtImplementationDetails.Progress.State.NotStarted;
    }

    /// <summary>
    /// The message is stored in the handle before the step runs, so if InitializeDefaultAppDomain
    /// throws, InitializeNativeModule reads this text through GetHandleTarget and reports it.
    /// </summary>
    internal static unsafe void ReportAppDomainInitFailure(CrtImplementationDetails.LanguageSupport* support)
    {
        SetHandleTarget((StringHandle*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultAppDomain();
    }

    /// <summary>
    /// Same pattern as ReportAppDomainInitFailure: the message is stored first, then
    /// OnAppDomainExit is registered as the event handler, so a failed registration is reported
    /// with this text.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void ReportUnloadRegistrationFailure(CrtImplementationDetails.LanguageSupport* support)
    {
        SetHandleTarget((StringHandle*)support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterEventHandler(new EventHandler(OnAppDomainExit));
    }

    /// <summary>
    /// HandleInitFailure uses this to run the app-exit callback while it undoes a failed start.
    /// </summary>
    internal static void NotifyAppExit()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Order matters. The exit callback runs first, then the per-process flag is cleared. _cexit
    /// runs and the native startup state is reset only when this module owns native startup, and
    /// ownership is then given up so a second call skips that branch. The per-appdomain flag is
    /// cleared last. The reset state lets IsNativeStartupPending report pending again. Returns 0
    /// for any cookie.
    /// </summary>
    internal static unsafe int RunExitCallbacks(void* cookie)
    {
        _exit_callback();
        PerProcessInitialized = false;
        if (NativeStartupOwned)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            NativeStartupOwned = false;
        }
        PerAppDomainInitialized = false;
        return 0;
    }

    /// <summary>
    /// Marked as prepared ahead and as not corrupting state, so it can run during appdomain unload.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnAppDomainExit(object source, EventArgs arguments)
    {
        // Runs at most once per armed state: it needs ExitRegistered to be non-zero, and ExitGuard
        // must flip from 0 to 1. A repeated exit event sees ExitGuard already 1 and does nothing.
        // ResetExitRegistered and ResetExitGuard clear these two fields.
        if (ExitRegistered != 0 && Interlocked.Exchange(ref ExitGuard, 1) == 0)
        {
            // Only the exit that takes the count to zero uninitializes the default domain. For
            // example, with two counted domains the first exit goes 2 to 1 and skips it, and the
            // second goes 1 to 0 and runs it. The app-exit callback runs in both cases, before
            // that step.
            bool lastDomain = Interlocked.Decrement(ref ActiveDomainCount) == 0;
            _app_exit_callback();
            if (lastDomain)
            {
                UninitializeDefaultDomain();
            }
        }
    }

    /// <summary>
    /// Undoes the count that InitializeNativeModule took: it decrements ActiveDomainCount, runs the
    /// app-exit callback, and uninitializes the default domain when the count reaches zero. An
    /// exception thrown during this cleanup is handed to LinkExceptions together with
    /// innerException.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void HandleInitFailure(CrtImplementationDetails.LanguageSupport* support, Exception innerException)
    {
        try
        {
            bool lastDomain = Interlocked.Decrement(ref ActiveDomainCount) == 0;
            NotifyAppExit();
            if (lastDomain)
            {
                UninitializeDefaultDomain();
            }
        }
        catch (Exception ex)
        {
            LinkExceptions(innerException, ex);
        }
        catch
        {
            LinkExceptions(innerException, null);
        }
    }

    /// <summary>
    /// Stores a default failure message, counts this domain, and then runs RunModuleInitialization.
    /// Any failure is turned into a module-load exception built from the message in the handle at
    /// that moment, so later steps can replace the message with a more specific one.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void InitializeNativeModule(CrtImplementationDetails.LanguageSupport* support)
    {
        // Records whether ActiveDomainCount was incremented, so the failure path undoes the count
        // only when it was actually taken.
        bool counted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleTarget((StringHandle*)support, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment and the flag are set inside a finally block of an empty try, so an
            // asynchronous abort cannot land between them and leave the count and the flag out of
            // step.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref ActiveDomainCount);
                counted = true;
            }
            RunModuleInitialization(support);
        }
        catch (Exception ex)
        {
            // HandleInitFailure runs only when the count was taken. ThrowModuleLoadException runs
            // in both cases, with the current handle message and the caught exception.
            if (counted)
            {
                HandleInitFailure(support, ex);
            }
            ThrowModuleLoadException(GetHandleTarget((StringHandle*)support), ex);
        }
        catch
        {
            if (counted)
            {
                HandleInitFailure(support, null);
            }
            ThrowModuleLoadException(GetHandleTarget((StringHandle*)support), null);
        }
    }

    /// <summary>
    /// Allocates the GC handle that the Report methods and InitializeNativeModule use to hold the
    /// failure message. It returns the same pointer so the call can be chained, and it must be
    /// paired with EndLanguageSupport, which frees the handle.
    /// </summary>
    internal static unsafe CrtImplementationDetails.LanguageSupport* BeginLanguageSupport(CrtImplementationDetails.LanguageSupport* support)
    {
        AllocateGCHandle((StringHandle*)support);
        return support;
    }

    internal static unsafe void EndLanguageSupport(CrtImplementationDetails.LanguageSupport* support)
    {
        FreeGCHandle((StringHandle*)support);
    }

    /// <summary>
    /// Converts the stored raw pointer back into a GCHandle and returns it boxed as a ValueType.
    /// When no pointer is stored, the result is null.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ValueType GetGcHandleTarget()
    {
        if (GcHandleLockPointer != null)
        {
            return GCHandle.FromIntPtr(new IntPtr(GcHandleLockPointer));
        }
        return null;
    }

    /// <summary>
    /// True when GetGcHandleLock returns a lock object; EnsureGcHandle, the Try methods and
    /// EnsureGcHandleAndCheck all decide by this test.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasGcHandle()
    {
        return GetGcHandleLock() != null;
    }

    [DebuggerStepThrough]
    internal static unsafe void EnsureGcHandle()
    {
        // The lock object and counters are reset only on first use. Each later call just adds one
        // to GcHandleLockCount.
        if (!HasGcHandle())
        {
            object lockObject = new object();
            GcHandleLockPointer = null;
            StoreGcHandleLock(lockObject);
            GcHandleLockCount = 0;
        }
        // Every call must be matched by one ReleaseGcHandle. The handle is cleared only when the
        // count returns to zero.
        GcHandleLockCount = GcHandleLockCount + 1;
    }

    /// <summary>
    /// Returns true only when a lock object existed and Monitor.Enter was called. With no lock it
    /// does nothing and returns false, so the caller should pair it with TryExitGcHandleLock only
    /// after a true result.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterGcHandleLock()
    {
        bool entered = false;
        if (HasGcHandle())
        {
            Monitor.Enter(GetGcHandleLock());
            entered = true;
        }
        return entered;
    }

    /// <summary>
    /// Releases the monitor taken by TryEnterGcHandleLock. Monitor.Exit throws
    /// SynchronizationLockException when the current thread does not hold the lock, so this must
    /// follow a successful enter on the same thread.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitGcHandleLock()
    {
        bool exited = false;
        if (HasGcHandle())
        {
            Monitor.Exit(GetGcHandleLock());
            exited = true;
        }
        return exited;
    }

    /// <summary>
    /// Adds one to the lock count on every call, whatever the result, and then reports whether a
    /// lock object exists.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureGcHandleAndCheck()
    {
        EnsureGcHandle();
        return HasGcHandle();
    }

    /// <summary>
    /// Removes one use. For example, after two EnsureGcHandle calls, one release leaves the count
    /// at 1 and keeps the lock, and the second takes it to 0 and calls ClearGcHandle.
    /// </summary>
    [DebuggerStepThrough]
    internal static void ReleaseGcHandle()
    {
        GcHandleLockCount = GcHandleLockCount - 1;
        if (GcHandleLockCount == 0)
        {
            ClearGcHandle();
        }
    }

    /// <summary>
    /// Builds the process-wide exit list: a 128-byte block whose encoded pointer becomes both begin
    /// and end, which marks the list as empty, with a recorded size of 32. It returns 1 only when
    /// the lock exists; otherwise it allocates nothing and returns 0.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (EnsureGcHandleAndCheck())
        {
            IntPtr block = Marshal.AllocHGlobal(128);
            OnExitBegin = (delegate*<void>*)_encode_pointer(block.ToPointer());
            OnExitEnd = OnExitBegin;
            ExitListSize = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same set-up for the appdomain exit list, but it returns 1 even when no lock exists, in which
    /// case no block is allocated and the three fields are left unchanged.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (EnsureGcHandleAndCheck())
        {
            IntPtr block = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(block.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Handle of the module that defines CrtImplementationDetails.ThisModule, which
    /// ResolveMethodPointer uses to look up tokens.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the incoming value as a metadata token of this module: it is cast to int, resolved to
    /// a method handle, and that method's entry point is returned. A value that is not a valid
    /// method token in this module makes ResolveMethodHandle throw.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle module = GetThisModuleHandle();
        RuntimeMethodHandle method = module.ResolveMethodHandle((int)methodToken);
        IntPtr pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }
}
#nullable restore

#nullable disable
/// <summary>
/// A fixed 2-byte layout that matches the native type. Copying is passed to Module1.CopyChar, so
/// the copy rules live there.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2)]
[MiscellaneousBits(64)]
[NativeCppClass]
[DebugInfoInPDB]
internal unsafe struct QChar
{
    [SpecialName]
    public static void AssignFrom(QChar* target, QChar* source)
    {
        Module1.CopyChar(target, source);
    }
}
#nullable restore

#nullable disable
/// <summary>
/// A fixed 4-byte layout. CopyString handles assignment and DisposeString handles destruction, so
/// copying and releasing stay paired in those two helpers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
internal unsafe struct QString
{
    [SpecialName]
    public static void AssignFrom(QString* target, QString* source)
    {
        Module1.CopyString(target, source);
    }

    [SpecialName]
    public static void Destroy(QString* target)
    {
        Module1.DisposeString(target);
    }
}
#nullable restore

#nullable disable
/// <summary>
/// A fixed 8-byte layout whose assignment is passed to Module1.CopyColor.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(64)]
internal unsafe struct QColor
{
    [SpecialName]
    public static void AssignFrom(QColor* target, QColor* source)
    {
        Module1.CopyColor(target, source);
    }
}
#nullable restore

namespace HiLib.Geometry
{
#nullable disable
    /// <summary>
    /// 24 bytes is three 8-byte doubles. AssignFrom reads both pointers as double arrays and copies
    /// elements 0 to 2, so a source of (1, 2, 3) leaves the target holding (1, 2, 3).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [NativeCppClass]
    internal unsafe struct Vector3D
    {
        [SpecialName]
        public static void AssignFrom(Vector3D* target, Vector3D* source)
        {
            double* to = (double*)target;
            double* from = (double*)source;
            to[0] = from[0];
            to[1] = from[1];
            to[2] = from[2];
        }

        /// <summary>
        /// Holds only plain doubles, so there is nothing to release.
        /// </summary>
        [SpecialName]
        public static void Destroy(Vector3D* target)
        {
        }
    }
#nullable restore

}
namespace std
{
#nullable disable
    /// <summary>
    /// A fixed 28-byte layout whose copy and cleanup are both done by Module1 helpers, CopyBuffer
    /// and DisposeBuffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [UnsafeValueType]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [DebugInfoInPDB]
    internal unsafe struct BufferRecord
    {
        [SpecialName]
        public static void AssignFrom(BufferRecord* target, BufferRecord* source)
        {
            Module1.CopyBuffer(target, source);
        }

        [SpecialName]
        public static void Destroy(BufferRecord* target)
        {
            // Cleanup is delegated to DisposeBuffer.
            Module1.DisposeBuffer(target);
        }
    }
#nullable restore

}
namespace HiLib.Geometry
{
#nullable disable
    /// <summary>
    /// 12 bytes is three 4-byte floats. AssignFrom copies elements 0 to 2 through float pointers in
    /// the same way as Vector3D.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [DebugInfoInPDB]
    [NativeCppClass]
    [MiscellaneousBits(64)]
    internal unsafe struct Vector3F
    {
        [SpecialName]
        public static void AssignFrom(Vector3F* target, Vector3F* source)
        {
            float* to = (float*)target;
            float* from = (float*)source;
            to[0] = from[0];
            to[1] = from[1];
            to[2] = from[2];
        }

        /// <summary>
        /// Floats only, so destruction has nothing to release.
        /// </summary>
        [SpecialName]
        public static void Destroy(Vector3F* target)
        {
        }
    }
#nullable restore

}

#nullable disable
/// <summary>
/// A fixed 4-byte layout whose assignment is passed to Module1.CopyHandle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
internal unsafe struct NativeHandle
{
    [SpecialName]
    public static void AssignFrom(NativeHandle* target, NativeHandle* source)
    {
        Module1.CopyHandle(target, source);
    }
}
#nullable restore

namespace std
{
#nullable disable
    /// <summary>
    /// A fixed 28-byte layout. CopyStateRecord does the copying, and the destructor passes cleanup
    /// on to DisposeStateRecord.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [DebugInfoInPDB]
    [NativeCppClass]
    [MiscellaneousBits(64)]
    [UnsafeValueType]
    internal unsafe struct StateRecord
    {
        [SpecialName]
        public static void AssignFrom(StateRecord* target, StateRecord* source)
        {
            Module1.CopyStateRecord(target, source);
        }

        [SpecialName]
        public static void Destroy(StateRecord* target)
        {
            // Cleanup is delegated to DisposeStateRecord.
            Module1.DisposeStateRecord(target);
        }
    }
#nullable restore

}
namespace norvaLin.DataController
{
#nullable disable
    /// <summary>
    /// A mutable bag of volume settings. Every property reads or writes its field directly, with no
    /// validation and no link to any other field, so consistency, such as the value range against
    /// the bit depth, is the caller's job.
    /// </summary>
    public class VolumeProperties
    {
        /// <summary>
        /// A jagged array that stays null until ProjectionMatrices is set; the setter stores the
        /// caller's array reference, not a copy.
        /// </summary>
        private double[][] _dProjectionMatrices;
        private string _strSliceCheckValue;
        private string _strSliceCheckType;
        private int _iHashCode;
        private string _strFilterDesc;
        private double dCrosshairZ;
        private double dCrosshairY;
        private double dCrosshairX;
        private double dCenterZ;
        private double dCenterY;
        private double dCenterX;
        private double dVoxelValueMax;
        private double dVoxelValueMin;
        private double dVoxelSizeZ;
        private double dVoxelSizeY;
        private double dVoxelSizeX;
        private double dZoomCenterZ;
        private double dZoomCenterY;
        private double dZoomCenterX;
        private double dZoomFactor;
        private double dVolNormMax;
        private double dVolNormMin;
        private int iVolSizeZ;
        private int iVolSizeY;
        private int iVolSizeX;
        private bool _ImageInAxisVertical;
        private int _iInBitDepth;
        private int _iInNumImages;
        private int _iInSizeY;
        private int _iInSizeX;
        private string _strName;
        private string _strSourceInformation;
        private string _strCalibrationPath;
        private string _strScanID;
        private string _strDestinationPath;
        private string _strTimeStamp;
        private bool _FilterWithInZeroPadding;
        private string _strSequenceID;
        private string _strProgram;
        private string _strVersion;
        private string _strScanParametersXml;

        /// <summary>
        /// Sets defaults: a 1024 by 1024 input with 200 images at 12 bits, a 512 by 512 by 512
        /// volume, and zoom factor 1. The voxel value range 0 to 4095 is the full 12-bit range,
        /// because 2^12 − 1 = 4095. Voxel sizes are left at 0, and every string except the time
        /// stamp stays null.
        /// </summary>
        public VolumeProperties()
        {
            DateTime now = DateTime.Now;
            // Local time to the minute in the format yyyyMMddHHmm, so a construction at 09:07 ends
            // in "0907" and the whole string is 12 digits.
            this._strTimeStamp = now.ToString("yyyyMMddHHmm");
            this._iInSizeX = 1024;
            this._iInSizeY = 1024;
            this._iInNumImages = 200;
            this._ImageInAxisVertical = true;
            this._iInBitDepth = 12;
            this.iVolSizeX = 512;
            this.iVolSizeY = 512;
            this.iVolSizeZ = 512;
            this.dZoomCenterZ = 0;
            this.dZoomCenterY = 0;
            this.dZoomCenterX = 0;
            this.dZoomFactor = 1;
            // VolNormMax starts far below VolNormMin (1E-10 against 1E+10), so the two are not a
            // usable range until they are set.
            this.dVolNormMax = 1E-10;
            this.dVolNormMin = 1E+10;
            this.dVoxelValueMin = 0;
            this.dVoxelValueMax = 4095;
            this.dCenterX = 0;
            this.dCenterY = 0;
            this.dCenterZ = 0;
            this._iHashCode = 0;
            this._FilterWithInZeroPadding = true;
            this.dCrosshairZ = 0;
            this.dCrosshairY = 0;
            this.dCrosshairX = 0;
        }

        public double[][] ProjectionMatrices 
        {
            get
            {
                return this._dProjectionMatrices;
            }
            set
            {
                this._dProjectionMatrices = value;
            }
        }

        public string SliceCheckValue 
        {
            get
            {
                return this._strSliceCheckValue;
            }
            set
            {
                this._strSliceCheckValue = value;
            }
        }

        public string SliceCheckType 
        {
            get
            {
                return this._strSliceCheckType;
            }
            set
            {
                this._strSliceCheckType = value;
            }
        }

        /// <summary>
        /// A plain stored int that is not computed from the other fields and has no link to
        /// GetHashCode; the constructor sets it to 0.
        /// </summary>
        public int HashCode 
        {
            get
            {
                return this._iHashCode;
            }
            set
            {
                this._iHashCode = value;
            }
        }

        public string FilterDescription 
        {
            get
            {
                return this._strFilterDesc;
            }
            set
            {
                this._strFilterDesc = value;
            }
        }

        public double CrosshairZ 
        {
            get
            {
                return this.dCrosshairZ;
            }
            set
            {
                this.dCrosshairZ = value;
            }
        }

        public double CrosshairY 
        {
            get
            {
                return this.dCrosshairY;
            }
            set
            {
                this.dCrosshairY = value;
            }
        }

        public double CrosshairX 
        {
            get
            {
                return this.dCrosshairX;
            }
            set
            {
                this.dCrosshairX = value;
            }
        }

        public double CenterZ 
        {
            get
            {
                return this.dCenterZ;
            }
            set
            {
                this.dCenterZ = value;
            }
        }

        public double CenterY 
        {
            get
            {
                return this.dCenterY;
            }
            set
            {
                this.dCenterY = value;
            }
        }

        public double CenterX 
        {
            get
            {
                return this.dCenterX;
            }
            set
            {
                this.dCenterX = value;
            }
        }

        public double VoxelValueMax 
        {
            get
            {
                return this.dVoxelValueMax;
            }
            set
            {
                this.dVoxelValueMax = value;
            }
        }

        public double VoxelValueMin 
        {
            get
            {
                return this.dVoxelValueMin;
            }
            set
            {
                this.dVoxelValueMin = value;
            }
        }

        public double VoxelSizeZ 
        {
            get
            {
                return this.dVoxelSizeZ;
            }
            set
            {
                this.dVoxelSizeZ = value;
            }
        }

        public double VoxelSizeY 
        {
            get
            {
                return this.dVoxelSizeY;
            }
            set
            {
                this.dVoxelSizeY = value;
            }
        }

        public double VoxelSizeX 
        {
            get
            {
                return this.dVoxelSizeX;
            }
            set
            {
                this.dVoxelSizeX = value;
            }
        }

        public double ZoomCenterZ 
        {
            get
            {
                return this.dZoomCenterZ;
            }
            set
            {
                this.dZoomCenterZ = value;
            }
        }

        public double ZoomCenterY 
        {
            get
            {
                return this.dZoomCenterY;
            }
            set
            {
                this.dZoomCenterY = value;
            }
        }

        public double ZoomCenterX 
        {
            get
            {
                return this.dZoomCenterX;
            }
            set
            {
                this.dZoomCenterX = value;
            }
        }

        public double ZoomFactor 
        {
            get
            {
                return this.dZoomFactor;
            }
            set
            {
                this.dZoomFactor = value;
            }
        }

        public double VolNormMax 
        {
            get
            {
                return this.dVolNormMax;
            }
            set
            {
                this.dVolNormMax = value;
            }
        }

        public double VolNormMin 
        {
            get
            {
                return this.dVolNormMin;
            }
            set
            {
                this.dVolNormMin = value;
            }
        }

        public int VolSizeZ 
        {
            get
            {
                return this.iVolSizeZ;
            }
            set
            {
                this.iVolSizeZ = value;
            }
        }

        public int VolSizeY 
        {
            get
            {
                return this.iVolSizeY;
            }
            set
            {
                this.iVolSizeY = value;
            }
        }

        public int VolSizeX 
        {
            get
            {
                return this.iVolSizeX;
            }
            set
            {
                this.iVolSizeX = value;
            }
        }

        /// <summary>
        /// The boolean is marshalled as a single byte in both directions, as FilterWithZeroPadding
        /// is below.
        /// </summary>
        public bool ImageInAxisVertical 
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._ImageInAxisVertical;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._ImageInAxisVertical = value;
            }
        }

        public int ImageInBitDepth 
        {
            get
            {
                return this._iInBitDepth;
            }
            set
            {
                this._iInBitDepth = value;
            }
        }

        public int ImageInCount 
        {
            get
            {
                return this._iInNumImages;
            }
            set
            {
                this._iInNumImages = value;
            }
        }

        public int ImageInSizeY 
        {
            get
            {
                return this._iInSizeY;
            }
            set
            {
                this._iInSizeY = value;
            }
        }

        public int ImageInSizeX 
        {
            get
            {
                return this._iInSizeX;
            }
            set
            {
                this._iInSizeX = value;
            }
        }

        public string Name 
        {
            get
            {
                return this._strName;
            }
            set
            {
                this._strName = value;
            }
        }

        public string SourceInformation 
        {
            get
            {
                return this._strSourceInformation;
            }
            set
            {
                this._strSourceInformation = value;
            }
        }

        public string CalibrationPath 
        {
            get
            {
                return this._strCalibrationPath;
            }
            set
            {
                this._strCalibrationPath = value;
            }
        }

        public string ScanID 
        {
            get
            {
                return this._strScanID;
            }
            set
            {
                this._strScanID = value;
            }
        }

        public string DestinationPath 
        {
            get
            {
                return this._strDestinationPath;
            }
            set
            {
                this._strDestinationPath = value;
            }
        }

        /// <summary>
        /// The setter accepts any string; only the constructor produces the yyyyMMddHHmm form.
        /// </summary>
        public string TimeStamp 
        {
            get
            {
                return this._strTimeStamp;
            }
            set
            {
                this._strTimeStamp = value;
            }
        }

        public bool FilterWithZeroPadding
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._FilterWithInZeroPadding;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this._FilterWithInZeroPadding = value;
            }
        }

        public string SequenceID
        {
            get
            {
                return this._strSequenceID;
            }
            set
            {
                this._strSequenceID = value;
            }
        }

        public string ProgramBaseName 
        {
            get
            {
                return this._strProgram;
            }
            set
            {
                this._strProgram = value;
            }
        }

        public string RecoVersion 
        {
            get
            {
                return this._strVersion;
            }
            set
            {
                this._strVersion = value;
            }
        }

        public string ScanParamsXml
        {
            get
            {
                return this._strScanParametersXml;
            }
            set
            {
                this._strScanParametersXml = value;
            }
        }
    }
}
namespace norvaLin.DataController
{
    /// <summary>
    /// A mutable bag of panorama settings. Each property reads or writes its field with no checks.
    /// </summary>
    public class PanoramaProperties
    {
        private string timeStamp;
        private string description;
        private string nScanID;
        private string nVolumeID;
        private string nSourceInformation;
        private double _voxelsizex;
        private double _voxelsizez;
        private int _projsizex;
        private int _projsizey;
        private double _angle;
        private double _thicknessscale;
        private int _curvetype;
        private double _posx;
        private double _posy;
        private double _inspectionP;
        private double _inspectionQ;
        private double _inspectionR;
        private int _hashCode;

        /// <summary>
        /// Only the time stamp, in the same yyyyMMddHHmm local-time format as VolumeProperties, and
        /// the hash code are set. Numeric fields start at 0 and strings at null.
        /// </summary>
        public PanoramaProperties()
        {
            DateTime now = DateTime.Now;
            timeStamp = now.ToString("yyyyMMddHHmm");
            _hashCode = 0;
        }

        public string TimeStamp
        {
            get
            {
                return timeStamp;
            }
            set
            {
                timeStamp = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public string ScanID
        {
            get
            {
                return nScanID;
            }
            set
            {
                nScanID = value;
            }
        }

        public string VolumeID
        {
            get
            {
                return nVolumeID;
            }
            set
            {
                nVolumeID = value;
            }
        }

        public string SourceInfo
        {
            get
            {
                return nSourceInformation;
            }
            set
            {
                nSourceInformation = value;
            }
        }

        public double VoxelSizeX
        {
            get
            {
                return _voxelsizex;
            }
            set
            {
                _voxelsizex = value;
            }
        }

        public double VoxelSizeZ
        {
            get
            {
                return _voxelsizez;
            }
            set
            {
                _voxelsizez = value;
            }
        }

        public int ProjSizeX
        {
            get
            {
                return _projsizex;
            }
            set
            {
                _projsizex = value;
            }
        }

        public int ProjSizeY
        {
            get
            {
                return _projsizey;
            }
            set
            {
                _projsizey = value;
            }
        }

        public double Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                _angle = value;
            }
        }

        public double ThicknessScale
        {
            get
            {
                return _thicknessscale;
            }
            set
            {
                _thicknessscale = value;
            }
        }

        public int CurveType
        {
            get
            {
                return _curvetype;
            }
            set
            {
                _curvetype = value;
            }
        }

        public double PositionX
        {
            get
            {
                return _posx;
            }
            set
            {
                _posx = value;
            }
        }

        public double PositionY
        {
            get
            {
                return _posy;
            }
            set
            {
                _posy = value;
            }
        }

        public double InspectionP
        {
            get
            {
                return _inspectionP;
            }
            set
            {
                _inspectionP = value;
            }
        }

        public double InspectionQ
        {
            get
            {
                return _inspectionQ;
            }
            set
            {
                _inspectionQ = value;
            }
        }

        public double InspectionR
        {
            get
            {
                return _inspectionR;
            }
            set
            {
                _inspectionR = value;
            }
        }

        public int HashCode
        {
            get
            {
                return _hashCode;
            }
            set
            {
                _hashCode = value;
            }
        }
    }
}
namespace HiLib
{
#nullable disable
    internal partial class ProgressForwarder : IDisposable
    {
        /// <summary>
        /// A raw native pointer kept for forwarding; this class never frees it, so whoever creates
        /// the forwarder owns its lifetime.
        /// </summary>
        private unsafe IProgressEventHandler* m_pNativeTarget;
        private Norvalin.IO.CadCamModelIO m_Source;

        /// <summary>
        /// Subscribes to the source's ProgressUpdate event when constructed, so the forwarder stays
        /// reachable through that event until it unsubscribes. A null source throws
        /// NullReferenceException at the subscription.
        /// </summary>
        public unsafe ProgressForwarder(IProgressEventHandler* pNativeTarget, Norvalin.IO.CadCamModelIO source)
        {
            this.m_pNativeTarget = pNativeTarget;
            this.m_Source = source;
            this.m_Source.ProgressUpdate += new Norvalin.IO.CadCamModelIO.ProgressUpdateEventHandler(this.ProgressUpdateEvent);
        }

        /// <summary>
        /// Removal works with a new delegate because delegate equality compares the target object
        /// and method, which match the one added in the constructor.
        /// </summary>
        private void UnsubscribeProgress()
        {
            this.m_Source.ProgressUpdate -= new Norvalin.IO.CadCamModelIO.ProgressUpdateEventHandler(this.ProgressUpdateEvent);
        }

        /// <summary>
        /// Unsubscribes only when disposing is true. A call with false leaves the event untouched
        /// and only managed objects are involved, so nothing else is released.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.m_Source.ProgressUpdate -= new Norvalin.IO.CadCamModelIO.ProgressUpdateEventHandler(this.ProgressUpdateEvent);
            }
        }

        /// <summary>
        /// Unsubscribes through Dispose(true) and then tells the GC that no finalizer pass is
        /// needed for this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
#nullable restore

}
namespace std
{
#nullable disable
    /// <summary>
    /// A struct with no fields, so AssignFrom has nothing to copy; the same holds for the tag
    /// structs that follow.
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal unsafe struct LegacyAllocatorTag
    {
        [SpecialName]
        public static void AssignFrom(LegacyAllocatorTag* target, LegacyAllocatorTag* source)
        {
        }
    }

    /// <summary>
    /// A field-free tag; its assignment does nothing.
    /// </summary>
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal unsafe struct NativeStringTag
    {
        [SpecialName]
        public static void AssignFrom(NativeStringTag* target, NativeStringTag* source)
        {
        }
    }

    /// <summary>
    /// A field-free tag; copying it changes nothing.
    /// </summary>
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [NativeCppClass]
    internal unsafe struct HeapAllocatorTag
    {
        [SpecialName]
        public static void AssignFrom(HeapAllocatorTag* target, HeapAllocatorTag* source)
        {
        }
    }

    /// <summary>
    /// A field-free tag; AssignFrom is empty because there is no state.
    /// </summary>
    [NativeCppClass]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    internal unsafe struct NativeSequenceTag
    {
        [SpecialName]
        public static void AssignFrom(NativeSequenceTag* target, NativeSequenceTag* source)
        {
        }
    }

    /// <summary>
    /// A field-free tag; assignment copies nothing.
    /// </summary>
    [DebugInfoInPDB]
    [NativeCppClass]
    [MiscellaneousBits(64)]
    internal unsafe struct NativeMapTag
    {
        [SpecialName]
        public static void AssignFrom(NativeMapTag* target, NativeMapTag* source)
        {
        }
    }
#nullable restore

}
