/*
 * Stores interior fill settings for a range as three strings, defaulting to an automatic color
 * name and a solid pattern name.
 */
namespace RALNOZA.ZaldaLin.Libraries.ExcelLibrary
{
    public class ExcelRangeInteriorProperties
    {
        public string PatternColorIndex
        {
            get
            {
                return this.patternColorIndex;
            }
            set
            {
                this.patternColorIndex = value;
            }
        }
        /// <summary>
        /// Backing field for ColorIndex below, not for the property above; PatternColorIndex reads
        /// patternColorIndex, which is declared last.
        /// </summary>
        private string colorIndex = "xlColorIndexAutomatic";
        public string Pattern
        {
            get
            {
                return this.pattern;
            }
            set
            {
                this.pattern = value;
            }
        }
        private string pattern = "xlPatternSolid";
        public string ColorIndex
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
        private string patternColorIndex = "xlColorIndexAutomatic";
    }
}
