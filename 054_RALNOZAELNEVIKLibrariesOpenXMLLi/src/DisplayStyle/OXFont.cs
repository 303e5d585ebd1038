using System;
using System.Drawing;

namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle
{
    /// <summary>
    /// Font settings of a spreadsheet object
    /// </summary>   
    public class OXFont : IEquatable<OXFont>
    {
        /// <summary>
        /// FontColor is compared with Color equality, so a named colour and the same ARGB value
        /// count as different fonts.
        /// </summary>
        private Color fontColor;
        /// <summary>
        /// Gets or sets  Font Name   .
        /// </summary>
        /// <remarks>Sets the font name</remarks>
        ///
        public string FontName { get; set; }

        /// <summary>
        /// Gets or sets  is Bold .
        /// </summary>
        /// <remarks>Sets the bold property</remarks>
        ///
        public bool IsBold { get; set; }

        /// <summary>
        /// Gets or sets  is Italic .
        /// </summary>
        /// <remarks>Sets the italic property</remarks>
        ///
        public bool IsItalic { get; set; }

        /// <summary>
        /// Gets or sets  Is Strike .
        /// </summary>
        /// <remarks>Sets the strike property</remarks>
        ///
        public bool IsStrike { get; set; }

        /// <summary>
        /// Gets or sets  is Underline .
        /// </summary>
        /// <remarks>Sets the underline property</remarks>
        ///
        public bool IsUnderline { get; set; }

        /// <summary>
        /// Gets or sets  Font Size   .
        /// </summary>
        /// <remarks>Sets the font size</remarks>
        public Nullable<double> FontSize { get; set; }
        
        /// <summary>
        /// Gets or sets  Font Color  .
        /// </summary>
        /// <remarks>Sets the font color</remarks>
        /// 
        public Color FontColor
        {
            get
            {
                return fontColor;
            }
            set
            {
                fontColor = value;
            }
        }

        /// <summary>
        /// Gets or sets  is Condense .
        /// </summary>
        /// <remarks>Sets the font condense</remarks>
        ///
        public bool IsCondense { get; set; }

        /// <summary>
        /// Gets or sets  is Extend .
        /// </summary>
        /// <remarks>Sets the font extend</remarks>
        ///
        public bool IsExtend { get; set; }

        /// <summary>
        /// Gets or sets  is HyperLink .
        /// </summary>
        /// <remarks>Sets the font hyperlink</remarks>
        ///
        public bool IsHyperLink { get; set; }

        /// <summary>
        /// Gets or sets  has Outline .
        /// </summary>
        /// <remarks>Sets the font Outline</remarks>
        ///
        public bool HasOutline { get; set; }

        /// <summary>
        /// Gets or sets  has Shadow .
        /// </summary>
        /// <remarks>Sets the has shadow</remarks>
        ///
        public bool HasShadow { get; set; }

        /// <summary>
        /// Gets or sets  has Vertical Text Alignment .
        /// </summary>
        /// <remarks>Sets the has Vertical Text Alignment</remarks>
        ///
        public bool HasVerticalTextAlignment { get; set; }

        /// <summary>
        /// Gets or sets  the Font Index in the object  .
        /// </summary>
        private int FontIndex { get; set; }

        /// <summary>
        /// COmpares the OXFont objects and returns if they are equal 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Equals(OXFont obj)
        {
            // Every public setting takes part in the comparison, so fonts that differ in any flag
            // get separate stylesheet entries.
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // FontSize is nullable. Two nulls count as equal, but a null and a value do not.
            if ((this.FontColor == obj.FontColor) && (this.FontName == obj.FontName) &&
                (this.FontSize == obj.FontSize) && (this.IsBold == obj.IsBold) &&
                (this.IsItalic == obj.IsItalic) && (this.IsUnderline == obj.IsUnderline) &&
                 (this.IsCondense == obj.IsCondense) && (this.IsHyperLink == obj.IsHyperLink) &&
                 (this.IsStrike == obj.IsStrike) && (this.IsExtend == obj.IsExtend) && (this.HasOutline == obj.HasOutline) &&
                (this.HasShadow == obj.HasShadow) && (this.HasVerticalTextAlignment == obj.HasVerticalTextAlignment))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Returns a hash code consistent with Equals.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            // The hash covers only the name and the colour, a subset of the fields that Equals
            // compares. It therefore stays consistent with Equals, but fonts that differ only in
            // size or flags share a hash.
            return (FontName ?? string.Empty).GetHashCode() ^ FontColor.GetHashCode();
        }
    }
}
