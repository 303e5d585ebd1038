/*
 * Wraps one BorderProperties, created per instance, so it is non-null unless set to null.
 */
namespace RALNOZA.ZaldaLin.Libraries.ExcelLibrary
{	
	public class GridLineProperties
	{
		public BorderProperties BorderProperties
		{
			get
			{
				return this.borderProperties;
			}
			set
			{
				this.borderProperties = value;
			}
		}
		private BorderProperties borderProperties = new BorderProperties();
	}
}
