using HiLib.GeomObjects;

/// <summary>
/// The constructors, gates and class answers of this module's plugins and interactors. A
/// constructed object starts with the framework's 12-byte object header; a plugin keeps its factory
/// and an interactor its parent view in slot 3.
/// </summary>
internal unsafe partial class Module1
{
    private static void* ConstructObject(void* block, uint size, void* owner)
    {
        for (uint i = 0; i < size / 4; i++)
        {
            *((int*)block + i) = 0;
        }
        *((int*)block + 3) = (int)owner;
        return block;
    }

    /// <summary>
    /// The project serializer's handle goes to slot 31; items, surface model and WAG offset start
    /// empty.
    /// </summary>
    internal static CJHiCadCamProjectControl* ConstructCadCamProjectControl(CJHiCadCamProjectControl* control, CJPluginFactory* factory)
    {
        ConstructObject(control, 132u, factory);
        AllocateGCHandle((StringHandle*)((int*)control + 31));
        return control;
    }

    internal static CJHiDataOpticalImpression* ConstructOpticalImpression(CJHiDataOpticalImpression* plugin, CJPluginFactory* factory)
    {
        return (CJHiDataOpticalImpression*)ConstructObject(plugin, 472u, factory);
    }

    internal static CJHiDataRestoration* ConstructRestoration(CJHiDataRestoration* plugin, CJPluginFactory* factory)
    {
        return (CJHiDataRestoration*)ConstructObject(plugin, 216u, factory);
    }

    internal static CJHiDataLandmarks* ConstructLandmarks(CJHiDataLandmarks* plugin, CJPluginFactory* factory)
    {
        return (CJHiDataLandmarks*)ConstructObject(plugin, 168u, factory);
    }

    /// <summary>
    /// The renderer starts with no display list (slot 17 is 0).
    /// </summary>
    internal static CJHiRendererLandmarks3D* ConstructLandmarks3DRenderer(CJHiRendererLandmarks3D* renderer, CJPluginFactory* factory)
    {
        return (CJHiRendererLandmarks3D*)ConstructObject(renderer, 72u, factory);
    }

    internal static CJHiInteractorSurfaceModelPanorama* ConstructPanoramaInteractor(CJHiInteractorSurfaceModelPanorama* interactor, CJHiVis* pParentVis)
    {
        return (CJHiInteractorSurfaceModelPanorama*)ConstructObject(interactor, 224u, pParentVis);
    }

    internal static CJHiInteractorSurfaceModelPanSlice* ConstructPanSliceInteractor(CJHiInteractorSurfaceModelPanSlice* interactor, CJHiVis* pParentVis)
    {
        return (CJHiInteractorSurfaceModelPanSlice*)ConstructObject(interactor, 240u, pParentVis);
    }

    internal static CJHiInteractorSurfaceModelSlice* ConstructSliceInteractor(CJHiInteractorSurfaceModelSlice* interactor, CJHiVis* pParentVis)
    {
        return (CJHiInteractorSurfaceModelSlice*)ConstructObject(interactor, 240u, pParentVis);
    }

    /// <summary>
    /// A surface-model interactor is built only for a parent view; a null view gets none.
    /// </summary>
    internal static bool AcceptsPanoramaParent(CJHiVis* pParentVis)
    {
        return pParentVis != null;
    }

    internal static bool AcceptsPanSliceParent(CJHiVis* pParentVis)
    {
        return AcceptsPanoramaParent(pParentVis);
    }

    internal static bool AcceptsSliceParent(CJHiVis* pParentVis)
    {
        return AcceptsPanoramaParent(pParentVis);
    }

    /// <summary>
    /// The standard interactor answers for its own id, the interactor base and the shared base, the
    /// ids WriteSliceBaseClassIds writes after the slice base.
    /// </summary>
    internal static bool IsInstanceOfStandardInteractor(CJHiStandardInteractor* interactor, uint classId)
    {
        if (classId == StandardInteractorTypeId())
        {
            return true;
        }
        return classId == InteractorTypeId() || classId == ObjectTypeId() || IsKindOfBase((CJObjectBase*)interactor, classId);
    }

    internal static bool IsProjectControlClass(uint classId)
    {
        return IsCadCamProjectControlClass(null, classId);
    }

    internal static bool IsLandmarks3DRendererClass(uint classId)
    {
        return IsHiRendererLandmarks3DClass(null, classId);
    }

    internal static bool IsOpticalImpressionClass(uint classId)
    {
        return classId == OpticalImpressionTypeId() || IsDataPluginClass(classId);
    }

    internal static bool IsRestorationClass(uint classId)
    {
        return classId == RestorationTypeId() || IsDataPluginClass(classId);
    }

    internal static bool IsLandmarksClass(uint classId)
    {
        return classId == LandmarksTypeId() || IsDataPluginClass(classId);
    }

    private static bool IsDataPluginClass(uint classId)
    {
        return classId == PluginTypeId() || classId == SharedBaseTypeId() || IsKindOfBase(null, classId);
    }

    /// <summary>
    /// The renderer's display list goes first, then its object.
    /// </summary>
    internal static void DestroyHiRendererLandmarks3D(CJHiRendererLandmarks3D* renderer)
    {
        ClearDisplayList(renderer);
        ReleaseBaseObject((CJObjectBase*)renderer);
    }

    /// <summary>
    /// The number of points the buffer says it holds, at byte offset 28, just before its point
    /// vector.
    /// </summary>
    internal static int GetPointCount(GeometryBuffer* buffer)
    {
        return *(int*)((byte*)buffer + 28);
    }

    /// <summary>
    /// Keeps the case in the flag byte 116. A WAG case numbers its offsets after the control's
    /// items, so slot 32 gets the item count; otherwise 0.
    /// </summary>
    internal static void ApplyWagCase(CJHiCadCamProjectControl* control, bool wagCase)
    {
        *((byte*)control + 116) = (byte)(wagCase ? 1 : 0);
        *((int*)control + 32) = wagCase ? GetCadCamProjectControlItemCount(control) : 0;
    }

    /// <summary>
    /// The offset base is the value of the slot.
    /// </summary>
    internal static int GetOffsetBase(int offset)
    {
        return offset;
    }
}

namespace HiLib
{
    internal partial class ProgressForwarder
    {
        /// <summary>
        /// Forwards a progress report of the model reader to the native progress handler.
        /// </summary>
        private unsafe void ProgressUpdateEvent(int currentProgress, int totalCount)
        {
            Module1.ReportProgress((NewCadCamProgressHandler*)m_pNativeTarget, currentProgress, totalCount);
        }
    }
}
