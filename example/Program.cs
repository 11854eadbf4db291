/*
 * Runs the host's steps one after another in Main. First it throws and catches an implants error
 * and prints its message and cause. Next it sets up volume rendering from up to four numeric
 * arguments and prints colour and gradient lookup entries for four gray values. Then it starts the
 * native module, creates a project control through its factory and passes one progress event
 * through a progress handler into a dialog. Last it releases what it made and ends the module.
 */
using System;
using System.Runtime.InteropServices;
using A10Proto.DataLayerCLI;
using A10Proto.VisualizationCommon;

/// <summary>
/// Does the host's part for each part: throws an implants error, renders bones and tissue with
/// gradients through the native wrapper, and starts, uses and ends the geometry module.
/// Arguments: bone gray value, soft-tissue gray value, bone transparency, tissue transparency.
/// </summary>
static unsafe class Program
{
    static void Main(string[] args)
    {
        try
        {
            throw new Implants.ImplantsException("The implant catalogue could not be read.", new System.IO.FileNotFoundException("implants.xml"));
        }
        catch (Implants.ImplantsException e)
        {
            Console.WriteLine("001 ImplantsException: {0} Cause: {1}", e.Message, e.InnerException.Message);
        }

        int[] values = { 1600, 1250, 200, 30 };
        // Each argument replaces the default at its own position, arguments after the fourth are
        // ignored, and int.Parse throws on text that is not a number.
        for (int i = 0; i < args.Length && i < values.Length; i++)
        {
            values[i] = int.Parse(args[i]);
        }
        using (VolumeRenderSettings settings = new VolumeRenderSettings(new VolumeCLI()))
        {
            settings.SetBoneValue(values[0]);
            settings.SetSoftTissueValue(values[1]);
            settings.SetBoneTransparency(values[2]);
            settings.SetSoftTissueTransparency(values[3]);
            settings.UseGradientsRendering(true, true);
            // The technique is raw unmanaged memory zeroed with default, so its table pointers are
            // null unless Activate sets them.
            VolumeRenderingTechniqueBase* technique = (VolumeRenderingTechniqueBase*)Marshal.AllocHGlobal(sizeof(VolumeRenderingTechniqueBase));
            *technique = default;
            settings.NativeWrapper->Activate(technique);
            Console.WriteLine("002 {0}: bone {1}, tissue {2}", settings.ActiveSetting.GetTechniqueName(), values[0], values[1]);
            foreach (int gray in new[] { values[1], values[0], values[0] + 300, 4080 })
            {
                // Gray values above 4095 are clamped, and each run of 16 gray values shares one
                // entry. For example, 1250 gives 78, 1900 gives 118 and 4080 gives 255, the
                // highest index this can reach.
                int index = Math.Min(gray, 4095) / 16;
                HiLib.Geometry.LutEntry c = technique->Lut->Entries[index];
                HiLib.Geometry.LutEntry g = technique->GradientLut->Entries[index];
                Console.WriteLine("    gray {0,4}: colour RGBA {1},{2},{3},{4}  gradient RGBA {5},{6},{7},{8}", gray, c.R, c.G, c.B, c.A, g.R, g.G, g.B, g.A);
            }
            // Passing nulls makes the technique free the tables it holds, and this has to happen
            // while the technique block still exists.
            technique->SetLookUpTables(null, null);
            Marshal.FreeHGlobal((IntPtr)technique);
        }

        CrtImplementationDetails.LanguageSupport* support = (CrtImplementationDetails.LanguageSupport*)Marshal.AllocHGlobal(4);
        Module1.BeginLanguageSupport(support);
        Module1.InitializeNativeModule(support);
        Console.WriteLine("003 module started: stopped {0}, startup pending {1}", Module1.IsNativeModuleStopped(), Module1.IsNativeStartupPending());
        var factory = (Plugins.__l11._CJPluginFactoryCJHiCadCamProjectControl*)Marshal.AllocHGlobal(16);
        Console.WriteLine("    project-control factory can create the project control: {0}, a renderer: {1}",
            Module1.CanCreateCadCamProjectControl(factory, Module1.CadCamProjectControlTypeId()),
            Module1.CanCreateCadCamProjectControl(factory, Module1.HiRendererGLTypeId()));
        CJHiCadCamProjectControl* control = (CJHiCadCamProjectControl*)Module1.CreateCadCamProjectControl(factory);
        Console.WriteLine("    created control: {0} items, serializer {1}", Module1.GetCadCamProjectControlItemCount(control), Module1.GetProjectSerializer(control).GetType().Name);

        Norvalin.IO.CadCamModelIO reader = new Norvalin.IO.CadCamModelIO();
        QProgressDialog dialog = default;
        // Six ints match the handler's 24 bytes. Slot 3 gets the dialog's address and slot 2 gets
        // a GC handle before the handler is tied to the reader.
        int* handler = stackalloc int[6];
        handler[3] = (int)&dialog;
        Module1.AllocateGCHandle((StringHandle*)(handler + 2));
        Module1.InitializeProgressHandler((NewCadCamProgressHandler*)handler, reader);
        reader.OnProgressUpdate(25, 50);
        Console.WriteLine("    progress after 25 of 50: dialog at {0} of {1}", dialog.Value, dialog.Maximum);
        // The handler points at the stack-local dialog, so it is disposed and its handle freed
        // here, while the dialog still exists.
        Module1.DisposeProgressTarget((NewCadCamProgressHandler*)handler);
        Module1.FreeProgressHandlerHandle((NewCadCamProgressHandler*)handler);

        // Slot 31 has to be read before delete, because delete frees the memory behind it.
        Module1.FreeGCHandle((StringHandle*)((int*)control + 31));
        Module1.delete(control);
        // The exit steps run in order: the domain-exit handler, then the at-exit callbacks, then
        // the end of language support on the block the start-up used.
        Module1.OnAppDomainExit(null, EventArgs.Empty);
        Module1.RunExitCallbacks(null);
        Module1.EndLanguageSupport(support);
        Console.WriteLine("003 module ended: stopped {0}", Module1.IsNativeModuleStopped());
    }
}
