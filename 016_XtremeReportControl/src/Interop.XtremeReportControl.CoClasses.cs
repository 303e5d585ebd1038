/*
 * Declares managed wrappers for the COM classes of a report grid control, so .NET code can create
 * and call them through COM interop. Each class is marked ComImport with no generated class
 * interface, and every method is an extern stub: the runtime forwards each call to the underlying
 * COM object, using the DispId to pick the member and the MarshalAs attributes to convert
 * arguments. Strings cross as BSTRs, and object parameters marked Struct cross as VARIANTs.
 * Collection classes expose DispId -4 through a custom marshaler that turns the COM enumerator
 * into an IEnumerator, which is what lets foreach walk them.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace XtremeReportControl
{
	/// <summary>
	/// The Guid is the COM class identifier that the runtime uses when an instance is created.
	/// ClassInterfaceType.None means no extra class interface is generated, so callers work through
	/// the listed interfaces.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("1232C4DB-8C00-4F05-AF87-9F05BCB55475")]
	[ComImport]
	public class ImageManagerIconsClass : IImageManagerIcons, ImageManagerIcons
	{
		/// <summary>
		/// Each DispId must match the member's dispatch identifier in the COM server; a wrong value
		/// routes the call to a different member or fails at run time.
		/// </summary>
		[DispId(2)]
		public virtual extern void AddIcon(int Handle, int Command, XTPImageState imageState);

		[DispId(3)]
		public virtual extern void LoadIcon([MarshalAs(UnmanagedType.BStr)] string Path, int Command, XTPImageState imageState);

		/// <summary>
		/// Commands is marshaled as a VARIANT, so the boxed value's runtime type decides which
		/// VARIANT type the COM side receives.
		/// </summary>
		[DispId(8)]
		public virtual extern void AddBitmap(int Handle, [In][MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState, bool Alpha);

		[DispId(4)]
		public virtual extern void LoadBitmap([MarshalAs(UnmanagedType.BStr)] string Path, [In][MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState);

		[DispId(5)]
		public virtual extern void RemoveAll();

		/// <summary>
		/// Icons is passed as a COM interface pointer, so another icon collection object can be
		/// handed straight to this one.
		/// </summary>
		[DispId(7)]
		public virtual extern void AddIcons([MarshalAs(UnmanagedType.Interface)] ImageManagerIcons Icons);

		[DispId(10)]
		public virtual extern void RemoveIcon(int Command);

		[DispId(12)]
		public virtual extern void RefreshAll();
	}
	
	
	/// <summary>
	/// FCanCreate marks the class as creatable through COM. DefaultMember("Value") makes Value the
	/// member used when a late-bound caller names no member.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[DefaultMember("Value")]
	[Guid("13790E6F-92B6-4671-9613-6B2A0FBF80A8")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class PropExchangeClass : _DPropExchange, PropExchange
	{
		/// <summary>
		/// The boolean result is returned directly from the COM call, and Loading is forwarded
		/// unchanged.
		/// </summary>
		[DispId(1)]
		public virtual extern bool CreateAsXML(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Section);

		[DispId(2)]
		public virtual extern bool CreateAsRegistry(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Section);

		[DispId(3)]
		public virtual extern bool CreateAsBinaryFile(bool Loading, [MarshalAs(UnmanagedType.BStr)] string Path);

		[DispId(4)]
		public virtual extern bool LoadFromFile([MarshalAs(UnmanagedType.BStr)] string Path);

		[DispId(5)]
		public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr)] string Path);

		/// <summary>
		/// The returned interface pointer is wrapped as another PropExchange object, so a section
		/// can be exchanged with the same methods as its parent.
		/// </summary>
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern PropExchange GetSection([MarshalAs(UnmanagedType.BStr)] string Section);

		/// <summary>
		/// Value is passed by reference as a BSTR, so the COM side can both read the caller's
		/// string and replace it. DefaultValue is a separate input only.
		/// </summary>
		[DispId(8)]
		public virtual extern void ExchangeString([MarshalAs(UnmanagedType.BStr)] string PropName, [MarshalAs(UnmanagedType.BStr)] ref string Value, [MarshalAs(UnmanagedType.BStr)] string DefaultValue);

		/// <summary>
		/// As with ExchangeString, the int is passed by reference in both directions.
		/// </summary>
		[DispId(9)]
		public virtual extern void ExchangeInt([MarshalAs(UnmanagedType.BStr)] string PropName, ref int Value, int DefaultValue);
	}

	[Guid("2119957E-3096-4792-B180-D404D55E8532")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ReportColumnClass : IReportColumn, ReportColumn
	{
		[DispId(18)]
		public virtual extern void Move(int Index);
	}
	
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A03455AF-3543-4D3E-88F9-4F8822200142")]
	[ComImport]
	public class ReportColumnOrderClass : IReportColumnOrder, ReportColumnOrder, System.Collections.IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM enumerator member. The EnumeratorToEnumVariantMarshaler
		/// adapts the returned IEnumVARIANT into a .NET IEnumerator, and FRestricted hides the
		/// member from type-library browsers.
		/// </summary>
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// The column is marked [In], so the interface pointer is only passed to the COM side and
		/// is not written back.
		/// </summary>
		[DispId(2)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] ReportColumn Column);

		[DispId(5)]
		public virtual extern void DeleteAll();

		[DispId(6)]
		public virtual extern int IndexOf([MarshalAs(UnmanagedType.Interface)] ReportColumn Column);

		[DispId(7)]
		public virtual extern void RemoveAt([In] int Index);
	}
	
	
	
	/// <summary>
	/// Like the column order collection, this class combines COM collection members with
	/// IEnumerable, so foreach goes through the custom-marshaled enumerator below.
	/// </summary>
	[Guid("103455AF-3543-4D3E-88F9-4F8822200142")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ReportColumnsClass : IReportColumns, ReportColumns, System.Collections.IEnumerable
	{
		/// <summary>
		/// All four arguments are inputs. The created column comes back as a COM interface pointer
		/// wrapped for .NET use.
		/// </summary>
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ReportColumn Add([In] int ItemIndex, [In][MarshalAs(UnmanagedType.BStr)] string Caption, [In] int Width, [In] bool Resizable);

		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ReportColumn Find([In] int ItemIndex);

		[DispId(5)]
		public virtual extern void DeleteAll();

		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	/// ComSourceInterfaces names the outgoing events interface in a string separated by null
	/// characters and ended by a double null. Implementing the _Event interface is what lets .NET
	/// code subscribe to those COM events as ordinary events. FLicensed means creation needs a
	/// license, and FControl marks the class as an ActiveX control.
	/// </summary>
	[Guid("E2E8DFB7-B72F-4E0A-B1DA-3A981CC30384")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("XtremeReportControl._DReportControlEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl)]
	[ComImport]
	public class ReportControlClass : _DReportControl, ReportControl, _DReportControlEvents_Event
	{
		[DispId(15)]
		public virtual extern void Populate();

		[DispId(17)]
		public virtual extern void Redraw();

		[DispId(23)]
		public virtual extern void SetImageList([MarshalAs(UnmanagedType.IDispatch)] object ImageList);

		[DispId(24)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string SaveSettings();

		[DispId(25)]
		public virtual extern void LoadSettings([MarshalAs(UnmanagedType.BStr)] string Profile);

		/// <summary>
		/// The ComAliasName attributes tag x and y as OLE pixel positions. They are still marshaled
		/// as plain 32-bit ints.
		/// </summary>
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ReportHitTestInfo HitTest([ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);

		[DispId(32)]
		public virtual extern void SetVirtualMode(int RowCount);

		[DispId(34)]
		public virtual extern void EnableToolTips(bool Enable);

		[DispId(36)]
		public virtual extern void EditItem([MarshalAs(UnmanagedType.Interface)] ReportRow Row, [MarshalAs(UnmanagedType.Interface)] ReportColumn Column);

		[DispId(38)]
		public virtual extern void SetCustomDraw(XTPReportCustomDraw Flags);

		/// <summary>
		/// lHDC carries a device context handle as a 32-bit int aliased to OLE_HANDLE, so the
		/// caller passes the handle's numeric value.
		/// </summary>
		[DispId(40)]
		public virtual extern void PrintReport([ComAliasName("stdole.OLE_HANDLE")] int lHDC);

		[DispId(41)]
		public virtual extern void DoPropExchange([In][MarshalAs(UnmanagedType.Interface)] PropExchange pPX);

		[DispId(125)]
		public virtual extern void Cut();

		[DispId(126)]
		public virtual extern void Copy();

		[DispId(127)]
		public virtual extern void Paste();

		/// <summary>
		/// DispId -552 is the standard ActiveX about-box identifier.
		/// </summary>
		[DispId(-552)]
		public virtual extern void AboutBox();
	}
	
	[Guid("B319957E-3096-4792-B180-D404D55E8532")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ReportGroupRowClass : IReportGroupRow, ReportGroupRow
	{
		[DispId(8)]
		public virtual extern void EnsureVisible();

		/// <summary>
		/// The four ints are passed by reference, so the caller's values go in and the COM side
		/// writes the rectangle edges back into them.
		/// </summary>
		[DispId(101)]
		public virtual extern void GetRect(ref int left, ref int top, ref int right, ref int bottom);
	}
	
	
	[Guid("A119957E-3096-4792-B180-D404D55E8532")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ReportPaintManagerClass : IReportPaintManager, ReportPaintManager
	{
		[DispId(13)]
		public virtual extern void SetPreviewIndent(int left, int top, int right, int bottom);
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("8119957E-3096-4792-B180-D404D55E8532")]
	[ComImport]
	public class ReportRecordClass : IReportRecord, ReportRecord, System.Collections.IEnumerable
	{
		/// <summary>
		/// Value is marshaled as a VARIANT, so one method accepts numbers, strings or other values
		/// that convert to a VARIANT. The new item comes back as an interface.
		/// </summary>
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ReportRecordItem AddItem([MarshalAs(UnmanagedType.Struct)] object Value);

		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();

		[DispId(5)]
		public virtual extern void DeleteAll();
	}
	
	
	
	
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("9119957E-3096-4792-B180-D404D55E8532")]
	[ComImport]
	public class ReportRecordItemClass : IReportRecordItem, ReportRecordItem
	{
		[DispId(18)]
		public virtual extern void CreateEditOptions();
	}
	
	
	[Guid("E03455AF-3543-4D3E-88F9-4F8822200142")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ReportRecordItemConstraintsClass : IReportRecordItemConstraints, ReportRecordItemConstraints, System.Collections.IEnumerable
	{
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Caption crosses as a BSTR and Data as a plain int, forming one caption/value pair per
		/// call.
		/// </summary>
		[DispId(2)]
		public virtual extern void Add([MarshalAs(UnmanagedType.BStr)] string Caption, int Data);

		[DispId(5)]
		public virtual extern void DeleteAll();
	}
	/// <summary>
	/// FCanCreate lets this class be created directly through COM.
	/// </summary>
	[Guid("E13455AF-3543-4D3E-88F9-4F8822200142")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ReportRecordItemEditOptionsClass : IReportRecordItemEditOptions, ReportRecordItemEditOptions
	{
		[DispId(3)]
		public virtual extern void AddComboButton();

		[DispId(4)]
		public virtual extern void AddExpandButton();
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("503455AF-3543-4D3E-88F9-4F8822200142")]
	[ComImport]
	public class ReportRecordsClass : IReportRecords, ReportRecords, System.Collections.IEnumerable
	{
		/// <summary>
		/// Add takes no arguments and returns the new record's interface, which callers then fill
		/// through AddItem.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(2)]
		public virtual extern ReportRecord Add();

		[DispId(5)]
		public virtual extern void DeleteAll();

		[DispId(6)]
		public virtual extern void RemoveAt(int Index);

		/// <summary>
		/// Insert works like Add but places the new record at Index.
		/// </summary>
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ReportRecord Insert(int Index);

		/// <summary>
		/// Uses the same enumerator adaptation as the other collections, so records can be walked
		/// with foreach.
		/// </summary>
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
}
