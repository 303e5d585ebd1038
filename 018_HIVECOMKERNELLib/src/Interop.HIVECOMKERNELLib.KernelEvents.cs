/*
 * Declares the dispatch-only COM interface through which a native component raises seven
 * callbacks, and one delegate type per callback with the same parameter list, so managed handlers
 * can be typed to each event. The interface has no implementation here: it is imported from COM,
 * each call is routed through IDispatch by its DispId, and every string crosses the boundary as a
 * BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace HIVECOMKERNELLib
{
	/// <summary>
	/// The GUID must equal the interface identifier in the native type library, or the COM side
	/// will not recognise this interface when a connection is made.
	/// </summary>
	[Guid("4F7EC0D2-7DFC-4B94-B629-4EFE8B571C96")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface _IHKernelEvents
	{
		/// <summary>
		/// With InterfaceIsIDispatch, calls are matched by DispId rather than by declaration order,
		/// so the numbers 1 to 7 must stay as the native library defines them, while the members
		/// themselves may be reordered.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void TestDone([MarshalAs(UnmanagedType.BStr)] string TestName, int TestResult);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OnTextOut([MarshalAs(UnmanagedType.BStr)] string WindowCaption, [MarshalAs(UnmanagedType.BStr)] string logText);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void OnPrintMsg([MarshalAs(UnmanagedType.BStr)] string WindowCaption, [MarshalAs(UnmanagedType.BStr)] string sTime, [MarshalAs(UnmanagedType.BStr)] string Filter, [MarshalAs(UnmanagedType.BStr)] string logText);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void OnTPLWindowMsg(int MsgID, [MarshalAs(UnmanagedType.BStr)] string WindowCaption, [MarshalAs(UnmanagedType.BStr)] string param1, [MarshalAs(UnmanagedType.BStr)] string param2, [MarshalAs(UnmanagedType.BStr)] string param3, [MarshalAs(UnmanagedType.BStr)] string param4);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void OnHTMLWindowMsg(int MsgID, [MarshalAs(UnmanagedType.BStr)] string WindowCaption, [MarshalAs(UnmanagedType.BStr)] string TextStr);

		/// <summary>
		/// DataInfo and ID arrive as 32-bit ints, but the value, units and both limits all arrive
		/// as BSTR text, so any conversion to numbers is left to the handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void SetSUITETestParamDetails(int DataInfo, int ID, [MarshalAs(UnmanagedType.BStr)] string ParamName, [MarshalAs(UnmanagedType.BStr)] string Value, [MarshalAs(UnmanagedType.BStr)] string Units, [MarshalAs(UnmanagedType.BStr)] string MinLimit, [MarshalAs(UnmanagedType.BStr)] string MaxLimit);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void OnSetGlobalVariable([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Value);
	}
	/// <summary>
	/// ComVisible(false) keeps these delegate types out of any exported type library, so they are
	/// seen only by managed code. Each takes the parameters, in order and with the BSTR marshaling,
	/// of the interface method named after its prefix.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IHKernelEvents_TestDoneEventHandler([MarshalAs(UnmanagedType.BStr)] string TestName, int TestResult);

	[ComVisible(false)]
	public delegate void _IHKernelEvents_OnTextOutEventHandler([MarshalAs(UnmanagedType.BStr)] string WindowCaption, [MarshalAs(UnmanagedType.BStr)] string logText);

	[ComVisible(false)]
	public delegate void _IHKernelEvents_OnPrintMsgEventHandler([MarshalAs(UnmanagedType.BStr)] string WindowCaption, [MarshalAs(UnmanagedType.BStr)] string sTime, [MarshalAs(UnmanagedType.BStr)] string Filter, [MarshalAs(UnmanagedType.BStr)] string logText);

	[ComVisible(false)]
	public delegate void _IHKernelEvents_OnTPLWindowMsgEventHandler(int MsgID, [MarshalAs(UnmanagedType.BStr)] string WindowCaption, [MarshalAs(UnmanagedType.BStr)] string param1, [MarshalAs(UnmanagedType.BStr)] string param2, [MarshalAs(UnmanagedType.BStr)] string param3, [MarshalAs(UnmanagedType.BStr)] string param4);

	[ComVisible(false)]
	public delegate void _IHKernelEvents_OnHTMLWindowMsgEventHandler(int MsgID, [MarshalAs(UnmanagedType.BStr)] string WindowCaption, [MarshalAs(UnmanagedType.BStr)] string TextStr);

	[ComVisible(false)]
	public delegate void _IHKernelEvents_SetSUITETestParamDetailsEventHandler(int DataInfo, int ID, [MarshalAs(UnmanagedType.BStr)] string ParamName, [MarshalAs(UnmanagedType.BStr)] string Value, [MarshalAs(UnmanagedType.BStr)] string Units, [MarshalAs(UnmanagedType.BStr)] string MinLimit, [MarshalAs(UnmanagedType.BStr)] string MaxLimit);

	/// <summary>
	/// Mirrors OnSetGlobalVariable, DispId 7: two BSTR strings and no return value.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IHKernelEvents_OnSetGlobalVariableEventHandler([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Value);
}
