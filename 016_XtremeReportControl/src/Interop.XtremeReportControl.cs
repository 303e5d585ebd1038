/*
 * Declares the .NET side of a report control's COM interop: an event sink class and four
 * dispatch-only interfaces for a row, a row collection, the selected rows and tooltip settings.
 * Each interface member is called late-bound through IDispatch by its DispId, so the DispId
 * values, not the member order or names, must match the COM object. The GUID on each interface
 * ties it to its COM counterpart.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace XtremeReportControl
{

	#region _DFieldChooserEvents_SinkHelper
	/// <summary>
	/// ClassInterfaceType.None stops the runtime from generating a class interface, so COM sees
	/// this object only through the events interface it implements.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class _DFieldChooserEvents_SinkHelper : _DFieldChooserEvents
	{
		/// <summary>
		/// Starts at 0 in the constructor and is public, so code holding the sink can store and
		/// read a connection value on it.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Internal, so only code in this assembly can create a sink.
		/// </summary>
		internal _DFieldChooserEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
		}
	}
	#endregion
	#region IReportRow
	[ComImport]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.GuidAttribute("B5989CE5-E015-4F87-885D-DE3326A63BEA")]
	public interface IReportRow
	{
		[DispId(8)]
		[MethodImplAttribute(MethodImplOptions.InternalCall), PreserveSig]
		void EnsureVisible();

		/// <summary>
		/// The four coordinates are passed by ref so the control can write the rectangle back into
		/// the caller's variables.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall), PreserveSig]
		[DispId(0x65)]
		void GetRect(ref int left, ref int top, ref int right, ref int bottom);

		/// <summary>
		/// Returns a rectangle through the four by-ref values, like GetRect, but for the one item
		/// passed in.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall), PreserveSig]
		[DispId(11)]
		void GetItemRect([MarshalAs(UnmanagedType.Interface)] ReportRecordItem Item, 
			ref int left, 
			ref int top, 
			ref int right, 
			ref int bottom);
	}
	#endregion
	#region IReportRows
	[ComImport]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[System.Runtime.InteropServices.GuidAttribute("F87BCC77-27BF-4CB1-9ABF-1788D9835223")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
	public interface IReportRows
	{
		/// <summary>
		/// DispId -4 is the standard COM DISPID_NEWENUM. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator so foreach can walk the rows. FRestricted hides the
		/// member from type library browsers.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall), PreserveSig]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Takes the record as a COM interface pointer and returns a row from the collection.
		/// </summary>
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImplAttribute(MethodImplOptions.InternalCall), PreserveSig]
		ReportRow FindRow([MarshalAs(UnmanagedType.Interface)] ReportRecord Record);
	}
	#endregion
	#region IReportSelectedRows
	[ComImport]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[System.Runtime.InteropServices.GuidAttribute("D87BCC77-27BF-4CB1-9ABF-1788D9835113")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
	public interface IReportSelectedRows
	{
		/// <summary>
		/// [In] marshals the row only toward the control, and nothing is copied back.
		/// </summary>
		[DispId(2)]
		[MethodImplAttribute(MethodImplOptions.InternalCall), PreserveSig]
		void Add([In, MarshalAs(UnmanagedType.Interface)] ReportRow Row);

		[DispId(5)]
		[MethodImplAttribute(MethodImplOptions.InternalCall), PreserveSig]
		void DeleteAll();

		/// <summary>
		/// Uses the same DISPID_NEWENUM and marshaler setup as IReportRows.GetEnumerator, here over
		/// the selected rows.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall), PreserveSig]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		System.Collections.IEnumerator GetEnumerator();
	}
	#endregion
	#region IToolTipContext
	[ComImport]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[System.Runtime.InteropServices.GuidAttribute("ABBB9842-AE6D-46A8-BC77-CEE7D5CE9ED7")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
	public interface IToolTipContext
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall), PreserveSig]
		[DispId(2)]
		void ShowTitleAndDescription(bool ShowTitleAndDescription, XTPToolTipIcon IconTitle);

		[MethodImplAttribute(MethodImplOptions.InternalCall), PreserveSig]
		[DispId(6)]
		bool IsBalloonStyleSupported();

		/// <summary>
		/// The four margin values are passed by value in left, top, right, bottom order.
		/// </summary>
		[DispId(7)]
		[MethodImplAttribute(MethodImplOptions.InternalCall), PreserveSig]
		void SetMargin(int left, int top, int right, int bottom);
	}
	#endregion
}
