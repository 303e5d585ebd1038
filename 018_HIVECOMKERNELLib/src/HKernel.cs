namespace HIVECOMKERNELLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the Hive kernel: "new HKernel()" creates an HKernelClass.
    /// </summary>
    [ComImport, Guid("2019F18F-0A93-4FBD-9A01-E8923D4D9092"), CoClass(typeof(HKernelClass))]
    public interface HKernel : IHKernel, _IHKernelEvents_Event
    {
    }

    /// <summary>
    /// Managed view of the kernel's event source; its events are served by _IHKernelEvents_EventProvider.
    /// No caller subscribes through this interface, so it declares no members.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_IHKernelEvents), typeof(_IHKernelEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IHKernelEvents_Event
    {
    }
}
