using System;
using System.Drawing;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle
{
    /// <summary>
    /// Fill settings of a spreadsheet object
    /// </summary>
    public class OXFill : IEquatable<OXFill>
    {
        /// <summary>
        /// Only the pattern and the colour take part in equality and hashing.
        /// </summary>
        private OXPatternFillValues fillPattern;
        private Color fillForeGroundClr;

        /// <summary>
        /// Gets or sets OXPatternFillValues  Pattern .
        /// </summary>
        /// <remarks>Sets the fill pattern</remarks>
        ///
        public OXPatternFillValues PatternFillType
        {
            get
            {
                return fillPattern;
            }
            set
            {
                fillPattern = value;
            }
        }
        
        /// <summary>
        /// Gets or sets Color  Foreground Color .
        /// </summary>
        /// <remarks>Sets the fill color</remarks>
        ///
        public Color FillColor
        {
            get
            {
                return fillForeGroundClr;
            }
            set
            {
                fillForeGroundClr = value;
            }
        }
        
        /// <summary>
        /// Gets or sets  the Index of that fill .
        /// </summary>
        ///
        private int FillIndex { get; set; }

        /// <summary>
        /// Validates If both Styles are same 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Equals(OXFill obj)
        {
            // When both references are the same object, the method returns true without comparing
            // fields.
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // Color equality also compares the name and the known-colour state, not just the ARGB
            // value. So a named red and an ARGB-built red are not equal.
            return (this.PatternFillType == obj.PatternFillType) && (this.FillColor == obj.FillColor) ;
        }


        /// <summary>
        /// Returns a hash code consistent with Equals.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            // The XOR uses the same two fields that Equals compares, so equal fills always give
            // equal hashes. StyleSheetManager needs this to find duplicate fills.
            return PatternFillType.GetHashCode() ^ FillColor.GetHashCode();
        }
    }
}
