/*
 * Declares the creatable COM class that carries the kernel's methods and announces _IKernelEvents
 * as its outgoing event interface. Every method is an extern virtual stub that the runtime routes
 * to the COM object, and each keeps the same DispId and marshalling attributes as the matching
 * IKernel member so that early and late binding reach the same entry. The class also lists Kernel
 * and _IKernelEvents_Event among its interfaces.
 */
namespace COMKERNELLib
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FCanCreate marks the class as creatable; ClassInterfaceType.None stops the runtime from
    /// generating a class interface, so callers reach it through the listed interfaces;
    /// ComSourceInterfaces takes a list of names ended by null characters, here a single entry.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("49D4E792-E370-4587-BF55-1109079FA150"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("COMKERNELLib._IKernelEvents\0\0")]
    public class KernelClass : IKernel, Kernel, _IKernelEvents_Event
    {
        /// <summary>
        /// Being virtual and extern, these members have no managed code: the runtime supplies the
        /// call into COM, and a derived class could override them.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadTestDLL([MarshalAs(UnmanagedType.BStr)] string DLLName, [MarshalAs(UnmanagedType.BStr)] ref string ListOfTests);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void GetAllParamInfo([MarshalAs(UnmanagedType.BStr)] string strTestName, [MarshalAs(UnmanagedType.Struct)] ref object arrayParam);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetAllParamInfoWithArray([MarshalAs(UnmanagedType.BStr)] string strTestName, [MarshalAs(UnmanagedType.Struct)] ref object arrayParams);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RunTest([MarshalAs(UnmanagedType.BStr)] string strTestName, [MarshalAs(UnmanagedType.Struct)] ref object arrayParams, [MarshalAs(UnmanagedType.Struct)] ref object TestDetails);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void GetResultsParamInfo([MarshalAs(UnmanagedType.Struct)] ref object arrayParam);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopTest();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern void GetGlobalVble([MarshalAs(UnmanagedType.BStr)] string strName, [MarshalAs(UnmanagedType.Struct)] ref object Value);
        /// <summary>
        /// newVal is a by-value VARIANT, matching the IKernel declaration under the same DispId.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetGlobalVble([MarshalAs(UnmanagedType.BStr)] string strName, [MarshalAs(UnmanagedType.Struct)] object newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern void MessageFromScripter(uint msgID, uint result, [MarshalAs(UnmanagedType.BStr)] string TestName);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UnloadTestDLL([MarshalAs(UnmanagedType.BStr)] string DLLName);
    }
}
