/*
 * Describes font settings for cell text as settable properties with defaults: Arial, Regular, size
 * 8, every effect flag off, no underline, and automatic color names kept as text. Values are
 * stored exactly as given. Nothing stops SuperScript and SubScript from both being true, and
 * nothing checks that Size is positive.
 */
using System.Drawing;

namespace RALNOZA.ZaldaLin.Libraries.ExcelLibrary
{
	public class FontProperties
	{
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		private string name = "Arial";
		public string FontStyle
		{
			get
			{
				return this.fontStyle;
			}
			set
			{
				this.fontStyle = value;
			}
		}
		private string fontStyle = "Regular";
		public int Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
			}
		}
		private int size = 8;
		public bool StrikeThrough
		{
			get
			{
				return this.strikethrough;
			}
			set
			{
				this.strikethrough = value;
			}
		}
		private bool strikethrough = false;
		public bool SuperScript
		{
			get
			{
				return this.superscript;
			}
			set
			{
				this.superscript = value;
			}
		}
		private bool superscript = false;
		public bool SubScript
		{
			get
			{
				return this.subscript;
			}
			set
			{
				this.subscript = value;
			}
		}
		private bool subscript = false;
		public bool OutlineFont
		{
			get
			{
				return this.outlineFont;
			}
			set
			{
				this.outlineFont = value;
			}
		}
		private bool outlineFont = false;
		public bool Shadow
		{
			get
			{
				return this.shadow;
			}
			set
			{
				this.shadow = value;
			}
		}
		private bool shadow = false;
		public string UnderLine
		{
			get
			{
				return this.underline;
			}
			set
			{
				this.underline = value;
			}
		}
		private string underline = "xlUnderlineStyleNone";
		public object ColorIndex
		{
			get
			{
				return this.colorIndex;
			}
			set
			{
				this.colorIndex = value;
			}
		}
		/// <summary>
		/// Typed object, unlike the string BackGround, so it can hold a string such as this default
		/// or a value of another type such as a number. Code reading it must test or cast the type.
		/// </summary>
		private object colorIndex = "xlAutomatic";
		public string BackGround
		{
			get
			{
				return this.background;
			}
			set
			{
				this.background = value;
			}
		}
		private string background = "xlAutomatic";
	}
}
