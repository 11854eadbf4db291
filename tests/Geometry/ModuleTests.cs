/*
 * Drives the static Module1 API directly on zero-filled unmanaged memory, reading and writing raw
 * int slots to check start-up and exit ordering, the shared GC-handle lock, class-id tables,
 * plugin factories, the project control and progress reporting. Each test gets its memory from
 * Alloc or adopts module-created blocks through Own. Dispose frees the GC handle held in slot 31
 * of each control made by NewControl, then releases the blocks, then resets the Module1 globals
 * the tests touch and unhooks OnAppDomainExit. Because that state is static, tests must run one at
 * a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using CrtImplementationDetails;
using Norvalin.IO;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Geometry
{
    /// <summary>
    /// Drives the geometry module the way its native side does, on zeroed native blocks that are
    /// freed after each test; the module's global state is put back after each test.
    /// </summary>
    public unsafe class ModuleTests : IDisposable
    {
        /// <summary>
        /// Compared with Assert.Equal against the exception message, so the wording, including the
        /// trailing newline, must match exactly.
        /// </summary>
        private const string LoadMessage = "The C++ module failed to load while attempting to initialize the default appdomain.\n";

        /// <summary>
        /// Built once and includes non-public statics, so the class-id test can pair Write, Is and
        /// Get methods by name and parameter types.
        /// </summary>
        private static readonly MethodInfo[] Methods = typeof(Module1).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

        /// <summary>
        /// Static because the exit callbacks are static function pointers with no instance to write
        /// to; the start-up test clears it before pushing entries.
        /// </summary>
        private static readonly List<string> ExitCalls = new List<string>();

        /// <summary>
        /// Blocks allocated or adopted by this test instance; each is released with
        /// Marshal.FreeHGlobal in Dispose.
        /// </summary>
        private readonly List<IntPtr> blocks = new List<IntPtr>();

        /// <summary>
        /// Controls whose slot 31 holds a GC handle that must be freed before their memory goes.
        /// </summary>
        private readonly List<IntPtr> controls = new List<IntPtr>();

        /// <summary>
        /// Handles are freed before the blocks because each handle sits inside block memory and
        /// would otherwise be read after FreeHGlobal. The static reset that follows lets the next
        /// test start from an uninitialised module.
        /// </summary>
        public void Dispose()
        {
            foreach (IntPtr control in controls)
            {
                // Slot 31 of an int pointer is byte offset 124 of the control.
                Module1.FreeGCHandle((StringHandle*)((int*)control + 31));
            }
            foreach (IntPtr block in blocks)
            {
                Marshal.FreeHGlobal(block);
            }
            *Module1.__imp_qApp = null;
            // The handle is cleared and the lock count forced to zero even if a test left a lock
            // taken.
            Module1.ClearGcHandle();
            Module1.GcHandleLockCount = 0;
            // Clearing both begin and end pointers of both exit lists stops a later test from
            // running callbacks pushed by this one.
            Module1.OnExitBegin = Module1.OnExitEnd = Module1.__onexitbegin_app_domain = Module1.__onexitend_app_domain = null;
            Module1.PerProcessInitialized = Module1.PerAppDomainInitialized = Module1.NativeStartupOwned = false;
            Module1.__native_startup_state = __enative_startup_state.__uninitialized;
            Module1.__native_dllmain_reason = uint.MaxValue;
            Module1.ResetExitRegistered();
            Module1.ResetExitGuard();
            Module1.ResetUnloadRegistered();
            Module1.ResetExitProgressState();
            Module1.ResetRegistrationState();
            Module1.ResetUnloadProgressState();
            Module1.ResetDomainInitState();
            Module1.ActiveDomainCount = 0;
            // Removing a handler that was never added does nothing, so these lines run whether or
            // not start-up subscribed OnAppDomainExit.
            AppDomain.CurrentDomain.DomainUnload -= Module1.OnAppDomainExit;
            AppDomain.CurrentDomain.ProcessExit -= Module1.OnAppDomainExit;
        }

        /// <summary>
        /// Marshal.AllocHGlobal does not zero memory, so the loop clears each byte; tests rely on
        /// unset slots reading 0.
        /// </summary>
        private byte* Alloc(int size)
        {
            IntPtr block = Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++)
            {
                ((byte*)block)[i] = 0;
            }
            blocks.Add(block);
            return (byte*)block;
        }

        /// <summary>
        /// Asserting non-null makes a failed create fail here instead of at a later dereference;
        /// the block is then freed with the others in Dispose.
        /// </summary>
        private int* Own(void* block)
        {
            Assert.True(block != null);
            blocks.Add((IntPtr)block);
            return (int*)block;
        }

        /// <summary>
        /// Recording the control in both lists makes Dispose free its slot 31 handle first, then
        /// its memory.
        /// </summary>
        private CJHiCadCamProjectControl* NewControl(byte* factory)
        {
            var control = Module1.CreateCadCamProjectControl((Plugins.__l11._CJPluginFactoryCJHiCadCamProjectControl*)factory);
            Own(control);
            controls.Add((IntPtr)control);
            return (CJHiCadCamProjectControl*)control;
        }

        /// <summary>
        /// The stored end is passed through _encode_pointer to get the slot to write, the entry is
        /// stored encoded, and end moves one pointer forward, encoded again. Nothing grows the
        /// list, so pushes stay within the 32-entry capacity asserted at start-up.
        /// </summary>
        private static void PushExit(ref void* end, delegate*<void> entry)
        {
            void** slot = (void**)Module1._encode_pointer(end);
            *slot = Module1._encode_pointer(entry);
            end = Module1._encode_pointer(slot + 1);
        }

        /// <summary>
        /// Each callback records its name so the order in which the exit lists run can be compared.
        /// </summary>
        private static void ExitFirst()
        {
            ExitCalls.Add("first");
        }

        private static void ExitSecond()
        {
            ExitCalls.Add("second");
        }

        private static void ExitDomain()
        {
            ExitCalls.Add("domain");
        }

        /// <summary>
        /// Parameter types must match in count and order; SingleOrDefault at the call sites throws
        /// if more than one method matches.
        /// </summary>
        private static bool Takes(MethodInfo method, params Type[] types)
        {
            return method.GetParameters().Select(p => p.ParameterType).SequenceEqual(types);
        }

        // Start-up, exit lists and shut-down as the host runs them.
        [Fact]
        public void ModuleStartsAndEndsRunningItsExitListsLastFirst()
        {
            // Four zeroed bytes serve as the LanguageSupport block.
            var support = (LanguageSupport*)Alloc(4);
            ExitCalls.Clear();
            Module1.BeginLanguageSupport(support);
            try
            {
                // Before initialisation the module reports itself stopped with start-up still
                // pending.
                Assert.True(Module1.IsNativeModuleStopped());
                Assert.True(Module1.IsNativeStartupPending());
                Module1.InitializeNativeModule(support);
                Assert.False(Module1.IsNativeModuleStopped());
                Assert.False(Module1.IsNativeStartupPending());
                // Both the process exit list and the app-domain exit list start with room for 32
                // entries.
                Assert.Equal(32u, Module1.ExitListSize);
                Assert.Equal(32u, Module1.__exit_list_size_app_domain);

                // First is pushed before second so the later check can show the process list runs
                // last-first.
                PushExit(ref Module1.OnExitEnd, &ExitFirst);
                PushExit(ref Module1.OnExitEnd, &ExitSecond);
                PushExit(ref Module1.__onexitend_app_domain, &ExitDomain);
                // Domain exit runs only the app-domain list, empties it, drops ActiveDomainCount
                // to 0 and leaves the module running.
                Module1.OnAppDomainExit(null, EventArgs.Empty);
                Assert.Equal(new[] { "domain" }, ExitCalls);
                Assert.True(Module1.__onexitbegin_app_domain == null);
                Assert.Equal(0, Module1.ActiveDomainCount);
                Assert.False(Module1.IsNativeModuleStopped());

                // Running the process list returns 0 and calls second before first, giving domain,
                // second, first; afterwards the module is stopped, start-up is pending again and
                // the GC handle is gone.
                Assert.Equal(0, Module1.RunExitCallbacks(null));
                Assert.Equal(new[] { "domain", "second", "first" }, ExitCalls);
                Assert.True(Module1.OnExitBegin == null);
                Assert.True(Module1.IsNativeModuleStopped());
                Assert.True(Module1.IsNativeStartupPending());
                Assert.False(Module1.HasGcHandle());
            }
            finally
            {
                // Runs even when an assertion throws, so language support is always ended.
                Module1.EndLanguageSupport(support);
            }
        }

        [Fact]
        public void GcHandleLockIsSharedUntilTheLastRelease()
        {
            // With no handle yet, entering and leaving the lock both fail.
            Assert.False(Module1.TryEnterGcHandleLock());
            Assert.False(Module1.TryExitGcHandleLock());
            // Two ensures keep one lock object, and two releases are needed before the handle
            // disappears; the first release at the end leaves the same gate in place.
            Module1.EnsureGcHandle();
            object gate = Module1.GetGcHandleLock();
            Module1.EnsureGcHandle();
            Assert.Same(gate, Module1.GetGcHandleLock());

            // A successful enter holds the Monitor on the gate for the calling thread, and exit
            // releases it.
            Assert.True(Module1.TryEnterGcHandleLock());
            Assert.True(Monitor.IsEntered(gate));
            Assert.True(Module1.TryExitGcHandleLock());
            Assert.False(Monitor.IsEntered(gate));

            Module1.ReleaseGcHandle();
            Assert.Same(gate, Module1.GetGcHandleLock());
            Module1.ReleaseGcHandle();
            Assert.False(Module1.HasGcHandle());
        }

        [Fact]
        public void MethodTokenResolvesToCallableFunctionOfThisModule()
        {
            // KeepAliveCallback is looked up by name; its metadata token is handed over in
            // function-pointer form, and the result must be the runtime's own entry address for
            // that method.
            MethodInfo method = typeof(Module1).GetMethod("KeepAliveCallback", BindingFlags.Static | BindingFlags.NonPublic);
            delegate*<void*> pointer = Module1.ResolveMethodPointer((delegate*<void*>)method.MetadataToken);
            Assert.Equal(method.MethodHandle.GetFunctionPointer(), (IntPtr)pointer);
            // Calling through the resolved pointer with null must return 0.
            Assert.Equal(0, ((delegate*<void*, int>)pointer)(null));
        }

        // Every class writes exactly the ids its type test accepts, led by its own id.
        [Fact]
        public void WrittenClassIdsAreExactlyTheIdsTheClassAnswersFor()
        {
            // One zeroed 512-byte buffer is used as the object for every class, and one container
            // is refilled per class.
            byte* obj = Alloc(512);
            var container = (ClassIdContainer*)Alloc(sizeof(ClassIdContainer));
            var failures = new List<string>();
            int pairs = 0;
            // A writer's first parameter names the class; its type test is the Is method taking
            // that class and a uint.
            foreach (MethodInfo write in Methods.Where(m => m.Name.StartsWith("Write") && m.Name.EndsWith("ClassIds")))
            {
                Type type = write.GetParameters()[0].ParameterType;
                MethodInfo isClass = Methods.SingleOrDefault(m => m.Name.StartsWith("Is") && Takes(m, type, typeof(uint)));
                // Classes with no type test are skipped and not counted.
                if (isClass == null)
                {
                    continue;
                }
                pairs++;
                *container = default;
                write.Invoke(null, new object[] { (IntPtr)obj, (IntPtr)container });
                // When a Get...ClassId method exists, the class's own id must be the first
                // written.
                MethodInfo get = Methods.SingleOrDefault(m => m.Name.StartsWith("Get") && m.Name.EndsWith("ClassId") && Takes(m, type));
                if (get != null && (uint)get.Invoke(null, new object[] { (IntPtr)obj }) != container->Ids[0])
                {
                    failures.Add(write.Name + " does not lead with " + get.Name);
                }
                // Ids 0 to 0x1FF are checked both ways: every accepted id must be written and
                // every written id accepted.
                for (uint id = 0; id < 0x200; id++)
                {
                    if ((bool)isClass.Invoke(null, new object[] { (IntPtr)obj, id }) != container->Contains(id))
                    {
                        failures.Add(string.Format("{0}/{1} disagree on 0x{2:X}", write.Name, isClass.Name, id));
                    }
                }
            }
            Assert.Empty(failures);
            // Requiring at least 79 pairs keeps the name filters from passing by matching too few
            // methods; the message shows the count found.
            Assert.True(pairs >= 79, pairs + " pairs");
        }

        // Plugin factories and interactors.
        [Fact]
        public void ProjectControlFactoryRegistersWhatItCanCreateAndCreatesTheControl()
        {
            // Sixteen zeroed bytes act as the factory.
            byte* factory = Alloc(16);
            var f = (Plugins.__l11._CJPluginFactoryCJHiCadCamProjectControl*)factory;
            var container = (ClassIdContainer*)Alloc(sizeof(ClassIdContainer));
            // Registration must include the control's own type id, and the loop checks that the
            // registered ids are exactly those CanCreateCadCamProjectControl accepts over 0 to
            // 0x1FF.
            Module1.RegisterProjectControlClasses(f, container);
            Assert.True(container->Contains(Module1.CadCamProjectControlTypeId()));
            for (uint id = 0; id < 0x200; id++)
            {
                Assert.True(container->Contains(id) == Module1.CanCreateCadCamProjectControl(f, id), "id 0x" + id.ToString("X"));
            }

            // A new control stores its factory in slot 3, leaves slot 1 zero and holds a nonzero
            // GC handle in slot 31.
            int* control = (int*)NewControl(factory);
            Assert.Equal((int)factory, control[3]);
            Assert.Equal(0, control[1]);
            Assert.NotEqual(0, control[31]);
            // The factory supports the control's own type id but not the GL renderer's.
            Assert.True(Module1.SupportsProjectControlClass(f, Module1.CadCamProjectControlTypeId()));
            Assert.False(Module1.SupportsProjectControlClass(f, Module1.HiRendererGLTypeId()));
        }

        [Fact]
        public void DataPluginFactoriesCreatePluginsThatKeepTheirFactory()
        {
            // One buffer is viewed as four factory types; each created plugin keeps that pointer
            // in slot 3 with slots 0 to 2 zero.
            byte* factory = Alloc(16);
            var optical = (Plugins.__l3._CJPluginFactoryCJHiDataOpticalImpression*)factory;
            var restoration = (Plugins.__l5._CJPluginFactoryCJHiDataRestoration*)factory;
            var landmarks = (Plugins.__l7._CJPluginFactoryCJHiDataLandmarks*)factory;
            var renderer = (Plugins.__l9._CJPluginFactoryCJHiRendererLandmarks3D*)factory;
            var plugins = new[]
            {
                Own(Module1.CreateOpticalImpressionPlugin(optical)),
                Own(Module1.CreateRestorationPlugin(restoration)),
                Own(Module1.CreateLandmarksPlugin(landmarks)),
                Own(Module1.CreateLandmarks3DPlugin(renderer)),
            };
            foreach (int* plugin in plugins)
            {
                Assert.Equal(new[] { 0, 0, 0, (int)factory }, new[] { plugin[0], plugin[1], plugin[2], plugin[3] });
            }
            // The 3D landmarks renderer also leaves slot 17 zero.
            Assert.Equal(0, plugins[3][17]);

            // Each support check accepts its own type id and rejects another plugin's.
            Assert.True(Module1.SupportsOpticalImpressionClass(optical, Module1.OpticalImpressionTypeId()));
            Assert.False(Module1.SupportsOpticalImpressionClass(optical, Module1.RestorationTypeId()));
            Assert.True(Module1.SupportsRestorationClass(restoration, Module1.RestorationTypeId()));
            Assert.False(Module1.SupportsRestorationClass(restoration, Module1.LandmarksTypeId()));
            Assert.True(Module1.SupportsLandmarksClass(landmarks, Module1.LandmarksTypeId()));
            Assert.False(Module1.SupportsLandmarksClass(landmarks, Module1.OpticalImpressionTypeId()));
            Assert.True(Module1.CanCreateLandmarks3DRenderer(renderer, Module1.HiRendererLandmarks3DTypeId()));
            Assert.False(Module1.CanCreateLandmarks3DRenderer(renderer, Module1.LandmarksTypeId()));
        }

        [Fact]
        public void InteractorsAreCreatedForAParentView()
        {
            byte* owner = Alloc(16);
            // The parent view pointer must end up in slot 3 of each interactor.
            int* view = (int*)Alloc(16);
            var parent = (CJHiVis*)view;
            var interactors = new[]
            {
                Own(Module1.CreatePanoramaInteractor((PanoramaInteractorCreator*)owner, parent)),
                Own(Module1.CreatePanSliceInteractor((PanSliceInteractorCreator*)owner, parent)),
                Own(Module1.CreateSliceInteractor((SliceInteractorCreator*)owner, parent)),
            };
            foreach (int* interactor in interactors)
            {
                Assert.Equal(new[] { 0, 0, 0, (int)view }, new[] { interactor[0], interactor[1], interactor[2], interactor[3] });
            }
        }

        [Fact]
        public void InteractorIsNotCreatedWithoutAParentView()
        {
            byte* owner = Alloc(16);
            // A null parent yields null, so nothing is handed to Own.
            Assert.True(Module1.CreatePanoramaInteractor((PanoramaInteractorCreator*)owner, null) == null);
            Assert.True(Module1.CreatePanSliceInteractor((PanSliceInteractorCreator*)owner, null) == null);
            Assert.True(Module1.CreateSliceInteractor((SliceInteractorCreator*)owner, null) == null);
        }

        // The project control.
        [Fact]
        public void ProjectControlCountsItemsAndOffsetsAWagCaseAfterThem()
        {
            // The item count comes from begin and end pointers in slots 20 and 21: items to items
            // + 4 spans 16 bytes and counts as 4, so items are 4 bytes each.
            var control = NewControl(Alloc(16));
            int* slots = (int*)control;
            Assert.Equal(0, Module1.GetCadCamProjectControlItemCount(control));
            int* items = (int*)Alloc(16);
            slots[20] = (int)items;
            slots[21] = (int)(items + 4);
            Assert.Equal(4, Module1.GetCadCamProjectControlItemCount(control));
            byte* model = Alloc(16);
            // Slot 28 is returned unchanged as the surface model.
            slots[28] = (int)model;
            Assert.True(Module1.GetCadCamSurfaceModel(control) == model);

            // Passing true returns the base 1048576 plus the item count 4 and sets the flag; false
            // returns the base alone and clears it.
            Assert.Equal(1048576 + 4, Module1.ApplyWagCaseAndGetOffset(control, true));
            Assert.True(Module1.IsCadCamProjectControlFlagSet(control));
            Assert.Equal(1048576, Module1.ApplyWagCaseAndGetOffset(control, false));
            Assert.False(Module1.IsCadCamProjectControlFlagSet(control));
        }

        [Fact]
        public void ProjectSerializerIsMadeOnceAndKeptInTheControl()
        {
            var control = NewControl(Alloc(16));
            // The serializer is created on first request, returned again after that, and held
            // through the GC handle in slot 31.
            var serializer = Module1.GetProjectSerializer(control);
            Assert.NotNull(serializer);
            Assert.Same(serializer, Module1.GetProjectSerializer(control));
            Assert.Same(serializer, GCHandle.FromIntPtr((IntPtr)((int*)control)[31]).Target);
        }

        [Fact]
        public void MainWindowHandleIsThatOfTheActiveApplicationWindow()
        {
            // 132 zeroed bytes give the control slots 0 to 32 without going through a factory;
            // with no application set the handle is zero.
            var control = (CJHiCadCamProjectControl*)Alloc(132);
            Assert.Equal(IntPtr.Zero, Module1.GetMainWindowHandleContainer(control).Handle);
            var widget = (QWidget*)Alloc(sizeof(QWidget));
            // The handle returned is the WinId of qApp's active window.
            widget->WinId = 0x4D2;
            var application = (QApplication*)Alloc(sizeof(QApplication));
            application->ActiveWindow = widget;
            *Module1.__imp_qApp = application;
            Assert.Equal(new IntPtr(0x4D2), Module1.GetMainWindowHandleContainer(control).Handle);
        }

        [Fact]
        public void TriangleMeshExportCacheStartsEmptyAndCountsTwelveByteItems()
        {
            // The cache holds one pointer; while it is zero the count is 0 without any list.
            var cache = (TriangleMeshExportCache*)Alloc(4);
            Assert.Equal(0, Module1.GetTriangleMeshExportCount(cache));
            *(int*)cache = -1;
            Assert.True(Module1.CreateTriangleMeshExportCache(cache) == cache);
            int* list = Own(*(void**)cache);
            Assert.Equal(0, Module1.GetTriangleMeshExportCount(cache));
            byte* items = Alloc(36);
            list[1] = (int)items;
            // Begin and end in list slots 1 and 2 span 36 bytes; a count of 3 means 12-byte items.
            list[2] = (int)(items + 36);
            Assert.Equal(3, Module1.GetTriangleMeshExportCount(cache));
        }

        [Fact]
        public void TriangleMeshExportItemCopyMovesStringsIntoItsOwnHandles()
        {
            // An item is 12 bytes: an int in slot 0 and string handles in slots 1 and 2.
            int* source = (int*)Alloc(12);
            int* target = (int*)Alloc(12);
            for (int i = 1; i <= 2; i++)
            {
                Module1.AllocateGCHandle((StringHandle*)(source + i));
                Module1.AllocateGCHandle((StringHandle*)(target + i));
            }
            try
            {
                source[0] = 7;
                Module1.SetHandleTarget((StringHandle*)(source + 1), "crown");
                Module1.SetHandleTarget((StringHandle*)(source + 2), "upper arch");
                // The target's handle values are kept so the test can show the copy sets the
                // targets of the target's own handles instead of taking the source's handles.
                int[] handles = { target[1], target[2] };
                var result = Module1.CopyTriangleMeshExportItem((_tagTRIANGLEMESH_EXPORT_ITEM*)target, (_tagTRIANGLEMESH_EXPORT_ITEM*)source);
                Assert.True(result == (_tagTRIANGLEMESH_EXPORT_ITEM*)target);
                Assert.Equal(new[] { 7, handles[0], handles[1] }, new[] { target[0], target[1], target[2] });
                Assert.Equal("crown", Module1.GetHandleTarget((StringHandle*)(target + 1)));
                Assert.Equal("upper arch", Module1.GetHandleTarget((StringHandle*)(target + 2)));
            }
            finally
            {
                // All four handles are freed in finally, since Dispose only frees control handles.
                for (int i = 1; i <= 2; i++)
                {
                    Module1.FreeGCHandle((StringHandle*)(source + i));
                    Module1.FreeGCHandle((StringHandle*)(target + i));
                }
            }
        }

        [Fact]
        public void WGExportContextIsKeptInSlotSeven()
        {
            // Thirty-six bytes are nine slots; only slot 7 may change, to the context pointer.
            int* handler = (int*)Alloc(36);
            byte* context = Alloc(16);
            Module1.SetWGExportContext((AbstractJHiWGExportHandler*)handler, (JHiWGExportContext*)context);
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, (int)context, 0 }, Enumerable.Range(0, 9).Select(i => handler[i]));
        }

        // Progress reporting.
        [Fact]
        public void ProgressHandlerFollowsTheReaderUntilDisposed()
        {
            var reader = new CadCamModelIO();
            var dialog = (QProgressDialog*)Alloc(sizeof(QProgressDialog));
            int* handler = (int*)Alloc(24);
            var h = (NewCadCamProgressHandler*)handler;
            // Slot 1 holds the mode, slot 2 a GC handle and slot 3 the dialog.
            handler[1] = 7;
            handler[3] = (int)dialog;
            Module1.AllocateGCHandle((StringHandle*)(handler + 2));
            Module1.InitializeProgressHandler(h, reader);
            // In mode 1 with slots 4 and 5 zero, 25 of 50 sets the maximum to 250 and the value to
            // 50.
            reader.OnProgressUpdate(25, 50);
            Assert.Equal(250, dialog->Maximum);
            Assert.Equal(50, dialog->Value);

            // After disposal, reader updates no longer reach the dialog, so the value stays 50.
            Module1.DisposeProgressTarget(h);
            reader.OnProgressUpdate(40, 50);
            Assert.Equal(50, dialog->Value);
            // Freeing the handle zeroes slot 2.
            Module1.FreeProgressHandlerHandle(h);
            Assert.Equal(0, handler[2]);
        }

        [Fact]
        public void RestorationProgressFillsTheLastFifthOfTheDialog()
        {
            var reader = new CadCamModelIO();
            var dialog = (QProgressDialog*)Alloc(sizeof(QProgressDialog));
            int* handler = (int*)Alloc(24);
            var h = (NewCadCamProgressHandler*)handler;
            handler[3] = (int)dialog;
            Module1.AllocateGCHandle((StringHandle*)(handler + 2));
            // With restoration value 4 the dialog starts at maximum 1000 and value 800, the last
            // fifth left to fill; 5 of 10 then moves the value to 825.
            Module1.InitializeProgressHandlerWithRestoration(h, 4, reader);
            Assert.Equal(1000, dialog->Maximum);
            Assert.Equal(800, dialog->Value);
            reader.OnProgressUpdate(5, 10);
            Assert.Equal(825, dialog->Value);

            // After disposal neither value nor maximum moves.
            Module1.DisposeProgressHandlerTarget(h);
            reader.OnProgressUpdate(10, 10);
            Assert.Equal(825, dialog->Value);
            Assert.Equal(1000, dialog->Maximum);
            Module1.FreeProgressHandlerHandle(h);
        }

        /// <summary>
        /// Each row gives mode, current, total, expected maximum and expected value. With the
        /// dialog at 1000 and 800 and slots 4 and 5 set to 4 and 1, mode 1 with 25 of 50 gives 250
        /// and 150, while mode 3 with 5 of 10 leaves 1000 and 800.
        /// </summary>
        [Theory]
        [InlineData(1, 25, 50, 250, 150)]
        [InlineData(3, 5, 10, 1000, 800)]
        public void ReportProgressPlacesTheDialogByMode(int mode, int current, int total, int maximum, int value)
        {
            var dialog = (QProgressDialog*)Alloc(sizeof(QProgressDialog));
            dialog->Maximum = 1000;
            dialog->Value = 800;
            int* handler = (int*)Alloc(24);
            handler[1] = mode;
            handler[3] = (int)dialog;
            handler[4] = 4;
            handler[5] = 1;
            Module1.ReportProgress((NewCadCamProgressHandler*)handler, current, total);
            Assert.Equal(maximum, dialog->Maximum);
            Assert.Equal(value, dialog->Value);
        }

        // Failure and once-only rules of start-up and exit.
        [Fact]
        public void FailedModuleLoadReportsTheMessageOfTheStepWithItsCause()
        {
            // Initialising the default app domain first makes the module's own attempt fail.
            var support = (LanguageSupport*)Alloc(4);
            Module1.BeginLanguageSupport(support);
            try
            {
                Module1.InitializeDefaultAppDomain();
                // The failure is wrapped in ModuleLoadException carrying LoadMessage, with the
                // InvalidOperationException as its cause.
                var error = Assert.Throws<ModuleLoadException>(() => Module1.InitializeNativeModule(support));
                Assert.Equal(LoadMessage, error.Message);
                Assert.IsType<InvalidOperationException>(error.InnerException);
                Assert.Equal("The default appdomain is already initialized.", error.InnerException.Message);
                // After the failure the domain count is 0, unload progress is completed and the
                // module is stopped.
                Assert.Equal(0, Module1.ActiveDomainCount);
                Assert.Equal(Progress.State.Completed, Module1.UnloadProgress);
                Assert.True(Module1.IsNativeModuleStopped());
            }
            finally
            {
                Module1.EndLanguageSupport(support);
            }
        }

        [Fact]
        public void AppDomainExitRunsOnceUntilRearmed()
        {
            // With exit registered and one domain active, the first exit completes unloading and
            // drops the count to 0.
            Module1.ExitRegistered = 1;
            Module1.ActiveDomainCount = 1;
            Module1.OnAppDomainExit(null, EventArgs.Empty);
            Assert.Equal(Progress.State.Completed, Module1.UnloadProgress);
            Assert.Equal(0, Module1.ActiveDomainCount);

            // Resetting only the unload progress leaves the exit guard set, so the second call
            // does nothing and the count stays 1.
            Module1.ResetUnloadProgressState();
            Module1.ActiveDomainCount = 1;
            Module1.OnAppDomainExit(null, EventArgs.Empty);
            Assert.Equal(Progress.State.NotStarted, Module1.UnloadProgress);
            Assert.Equal(1, Module1.ActiveDomainCount);

            // Resetting the exit guard rearms the handler, and the third call runs the exit again.
            Module1.ResetExitGuard();
            Module1.OnAppDomainExit(null, EventArgs.Empty);
            Assert.Equal(Progress.State.Completed, Module1.UnloadProgress);
            Assert.Equal(0, Module1.ActiveDomainCount);
        }
    }
}
