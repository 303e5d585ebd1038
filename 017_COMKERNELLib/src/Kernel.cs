namespace COMKERNELLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the CTS kernel: "new Kernel()" creates a KernelClass.
    /// </summary>
    [ComImport, Guid("E6CCCFD4-6A3C-48AF-B573-0928C87845F0"), CoClass(typeof(KernelClass))]
    public interface Kernel : IKernel, _IKernelEvents_Event
    {
    }

    /// <summary>
    /// Managed view of the kernel's event source; its events are served by _IKernelEvents_EventProvider.
    /// No caller subscribes through this interface, so it declares no members.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_IKernelEvents), typeof(_IKernelEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IKernelEvents_Event
    {
    }
}
