/*
 * Holds alignment, text-control and merge settings for a cell range in plain properties that store
 * values without validation. Alignment choices are kept as text, such as xlHAlignGeneral, rather
 * than as enums, and numeric settings are kept as ints.
 */
namespace RALNOZA.ZaldaLin.Libraries.ExcelLibrary
{
	public class ExcelRangeAttributes
	{
		public string HorizontalAlignment
		{
			get
			{
				return this.horizontalAlignment;
			}
			set
			{
				this.horizontalAlignment = value;
			}
		}
		private string horizontalAlignment = "xlHAlignGeneral";
		public string VerticalAlignment
		{
			get
			{
				return this.verticalAlignment;
			}
			set
			{
				this.verticalAlignment = value;
			}
		}
		/// <summary>
		/// Unlike HorizontalAlignment this field has no initializer, so VerticalAlignment reads as
		/// null until it is set and callers must expect null.
		/// </summary>
		private string verticalAlignment;
		public bool WrapText
		{
			get
			{
				return this.wrapText;
			}
			set
			{
				this.wrapText = value;
			}
		}
		private bool wrapText;
		public int Orientation
		{
			get
			{
				return this.orientation;
			}
			set
			{
				this.orientation = value;
			}
		}
		private int orientation = 0;
		public bool AddIndent
		{
			get
			{
				return this.addIndent;
			}
			set
			{
				this.addIndent = value;
			}
		}
		private bool addIndent = false;
		public int IndentLevel
		{
			get
			{
				return this.indentLevel;
			}
			set
			{
				this.indentLevel = value;
			}
		}
		private int indentLevel = 0;
		public bool ShrinkToFit
		{
			get
			{
				return this.shrinkToFit;
			}
			set
			{
				this.shrinkToFit = value;
			}
		}
		private bool shrinkToFit = false;
		public int ReadingOrder
		{
			get
			{
				return this.readingOrder;
			}
			set
			{
				this.readingOrder = value;
			}
		}
		/// <summary>
		/// Starts at a fixed nonzero value, unlike the other int settings here, which start at
		/// zero.
		/// </summary>
		private int readingOrder = -5002;
		public bool MergeCells
		{
			get
			{
				return this.mergeCells;
			}
			set
			{
				this.mergeCells = value;
			}
		}
		private bool mergeCells = false;

	}
}
