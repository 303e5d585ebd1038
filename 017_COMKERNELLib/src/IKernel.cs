/*
 * Declares the managed view of a dual COM interface for loading and unloading test libraries,
 * reading and writing test parameters, running and stopping tests, and getting and setting named
 * global values. No method has a body: ComImport together with InternalCall and the Runtime code
 * type makes the runtime forward each call to the underlying COM object. Parameters marked
 * UnmanagedType.Struct travel as VARIANTs, and the ref ones let the COM side hand back a replaced
 * value.
 */
namespace COMKERNELLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FDual with FDispatchable means callers may bind either through the vtable or late through
    /// IDispatch, where the DispId values below are the identifiers used.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("E6CCCFD4-6A3C-48AF-B573-0928C87845F0")]
    public interface IKernel
    {
        /// <summary>
        /// ListOfTests is passed by ref as a BSTR, so the callee can overwrite the caller's string.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LoadTestDLL([MarshalAs(UnmanagedType.BStr)] string DLLName, [MarshalAs(UnmanagedType.BStr)] ref string ListOfTests);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetAllParamInfo([MarshalAs(UnmanagedType.BStr)] string strTestName, [MarshalAs(UnmanagedType.Struct)] ref object arrayParam);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void SetAllParamInfoWithArray([MarshalAs(UnmanagedType.BStr)] string strTestName, [MarshalAs(UnmanagedType.Struct)] ref object arrayParams);
        /// <summary>
        /// TestDetails is a ref VARIANT, so the callee can replace the object the caller passes in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        void RunTest([MarshalAs(UnmanagedType.BStr)] string strTestName, [MarshalAs(UnmanagedType.Struct)] ref object arrayParams, [MarshalAs(UnmanagedType.Struct)] ref object TestDetails);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        void GetResultsParamInfo([MarshalAs(UnmanagedType.Struct)] ref object arrayParam);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopTest();
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetGlobalVble([MarshalAs(UnmanagedType.BStr)] string strName, [MarshalAs(UnmanagedType.Struct)] ref object Value);
        /// <summary>
        /// Unlike GetGlobalVble, newVal is passed by value, so the callee cannot hand a value back
        /// through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        void SetGlobalVble([MarshalAs(UnmanagedType.BStr)] string strName, [MarshalAs(UnmanagedType.Struct)] object newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        void MessageFromScripter(uint msgID, uint result, [MarshalAs(UnmanagedType.BStr)] string TestName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(11)]
        void UnloadTestDLL([MarshalAs(UnmanagedType.BStr)] string DLLName);
    }
}
