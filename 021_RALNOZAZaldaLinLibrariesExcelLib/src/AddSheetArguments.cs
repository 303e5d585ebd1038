/*
 * Carries the options for adding a worksheet as plain get/set properties with no checks. The four
 * object-typed values start as System.Type.Missing, the marker COM interop treats as an omitted
 * optional argument, so any left unset stay omitted. SheetName starts as an empty string.
 */
using System;

namespace RALNOZA.ZaldaLin.Libraries.ExcelLibrary
{	
	/// <remarks>
	/// Defines the arguments used to add a new worksheet into an excel file
	/// </remarks>
	public class AddSheetArguments
	{
		public object BeforeAsString
		{
			get
			{
				return this.beforeAsString;
			}
			set
			{
				this.beforeAsString = value;
			}
		}
		/// <summary>
		/// Typed object so a caller can store either a real value or keep Type.Missing.
		/// </summary>
		private object beforeAsString = System.Type.Missing;
		public object AfterAsString
		{
			get
			{
				return this.afterAsString;
			}
			set
			{
				this.afterAsString = value;
			}
		}
		private object afterAsString = System.Type.Missing;
		public object CountAsInteger
		{
			get
			{
				return this.countAsInteger;
			}
			set
			{
				this.countAsInteger = value;
			}
		}
		private object countAsInteger = System.Type.Missing;
		public object TypeAsString
		{
			get
			{
				return this.typeAsString;
			}
			set
			{
				this.typeAsString = value;
			}
		}
		private object typeAsString = System.Type.Missing;
		public string SheetName
		{
			get
			{
				return this.sheetName;
			}
			set
			{
				this.sheetName = value;
			}
		}
		private string sheetName = "";
	}
}
