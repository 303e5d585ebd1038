using System;
using DocumentFormat.OpenXml;
using Data = DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Drawing.Charts;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Common;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle;


namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.DisplayStyle
{
    /// <summary>
    /// Provides Cell Alignment related properties
    /// </summary>
    public class OXAlignment: IEquatable<OXAlignment>
    {
        /// <summary>
        /// Gets or sets Horizontal Alignment value.
        /// </summary>
        public OXHorizontalAlignmentValues HorizontalAlignment
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Vertical Alignment Value.
        /// </summary>
        public OXVerticalAlignmentValues VerticalAlignment
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the content of the cell to be wrapped to next line
        /// </summary>
        public bool IsWrapped
        {
            get;
            set;
        }

        internal int AlignmentIndex
        {
            get;
            set;
        }

          /// <summary>
          /// Equality covers the layout fields only; AlignmentIndex is left out, so matching
          /// alignments can share one workbook style entry.
          /// </summary>
          public bool Equals(OXAlignment obj)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (obj == null)
            {
                return false;
            }

 

 

            return ( this.HorizontalAlignment == obj.HorizontalAlignment &&this.VerticalAlignment== obj.VerticalAlignment && this.IsWrapped==obj.IsWrapped);
        }

 
        public override int GetHashCode()
        {
            // This uses the same three fields as Equals, so equal objects hash alike.
            // Equals(object) is not overridden, so hashed collections that compare through object
            // equality still use references.
            return  HorizontalAlignment.GetHashCode() ^ VerticalAlignment.GetHashCode() ^ IsWrapped.GetHashCode();
        }

    }

    /// <summary>
    /// Each side holds its own index, so null sides have no border set.
    /// </summary>
    public class OXCellBorder
    {
        /// <summary>
        /// Gets or sets Cell Top border configuration properties
        /// </summary>
        public OXCellTopBorder TopBorder
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets Cell Bottom border configuration properties
        /// </summary>
        public OXCellBottomBorder BottomBorder
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Cell Left border configuration properties
        /// </summary>
        public OXCellLeftBorder LeftBorder
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Cell Right border configuration properties
        /// </summary>
        public OXCellRightBorder RightBorder
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Cell Diagonal border configuration properties
        /// </summary>
        public OXCellDiagonalBorder DiagonalBorder
        {
            get;
            set;
        }


    }

    public abstract class OXCellBorderProperties
    {

        /// <summary>
        /// Gets or sets cell border color
        /// </summary>
        public System.Drawing.Color Color
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets cell border style
        /// </summary>
        public OXCellBorderStyles BorderStyle
        {
            get;
            set;
        }
    }
    public class OXCellTopBorder : OXCellBorderProperties
    {
        /// <summary>
        /// Gets or sets Top border index with in the workbook
        /// </summary>
        public int TopBorderIndex
        {
            get;
            set;
        }
    }

    public class OXCellBottomBorder : OXCellBorderProperties
    {
        /// <summary>
        /// Gets or Sets Bottom border index with in the workbook
        /// </summary>
        public int BottomBorderIndex
        {
            get;
            set;
        }
    }

    public class OXCellLeftBorder : OXCellBorderProperties
    {
        /// <summary>
        /// Gets or Sets Left border index with in the workbook
        /// </summary>
        public int LeftBorderIndex
        {
            get;
            set;
        }
    }

    public class OXCellRightBorder : OXCellBorderProperties
    {
        /// <summary>
        /// Gets or sets Right Border Index with in the workbook
        /// </summary>
        public int RightBorderIndex
        {
            get;
            set;
        }
    }

    public class OXCellDiagonalBorder : OXCellBorderProperties
    {
        /// <summary>
        /// Gets or sets Diagonalotation border index with in the workbook
        /// </summary>
        public int DiagonalBorderIndex
        {
            get;
            set;
        }
    }
    public class OXChartBorder
    {
        private double defaultbSize = Constants.DefaultBorderSize;
        private System.Drawing.Color defaultbColor = Constants.DefaultBorderColor;
        /// <summary>
        /// BorderSize 2 is written as a raw width by the series writer, and the default border
        /// fields are not used here.
        /// </summary>
        public OXChartBorder()
        {
            this.BorderCompondStyle = OXChartBorderCompundStyleValues.Simple;
            this.BorderDashStyle = OXChartBorderDashStyleValues.Solid ;
            this.BorderJoinStyle = OXChartBorderJoinValues.Round;
            this.BorderCapStyle = OXChartBorderCapValues.Round;
            // Smoothed defaults to true, so scatter lines come out smoothed unless it is cleared.
            this.Smoothed = true;
            this.BorderSize = 2;
        }
        /// <summary>
        /// Gets or sets border compound style
        /// </summary>
        public OXChartBorderCompundStyleValues BorderCompondStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets border dash style
        /// </summary>
        public OXChartBorderDashStyleValues BorderDashStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets border Cap style
        /// </summary>
        public OXChartBorderCapValues BorderCapStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets border Join style
        /// </summary>
        public OXChartBorderJoinValues BorderJoinStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets border style
        /// </summary>
        public OXChartBorderColorType BorderStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets Border color
        /// </summary>
        public System.Drawing.Color BorderSolidColor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets border transparency
        /// </summary>
        public int BorderTransperency
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets border Size
        /// </summary>
        public double BorderSize
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the default chart series 
        /// </summary>
        public bool Smoothed
        {
            get;
            set;
        }

    }

}
