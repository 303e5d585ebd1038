/*
 * Holds the settings the library needs for Excel work: workbook save options, cell and range
 * addresses, chart axis, plot area, font, border and interior settings, plus a catalog of option
 * names and numbers. Most classes are plain holders whose defaults are set in field initializers
 * or constructors. ChartWizardArguments builds two AxisProperties, and each of those builds its
 * own TickLabelProperties. PlotAreaProperties likewise builds its BorderProperties and
 * InteriorProperties, so these nested objects are non-null from construction. ExcelRange joins two
 * ExcelCell objects, and ExcelCell converts between row/column numbers and "R1C1" or "A1" address
 * text, wrapping conversion failures in ExcelException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALNOZA.ZaldaLin.Libraries.ExcelLibrary
{
    /// <summary>
    /// Border look with a color and a line style. ColorIndex is typed object, so it can hold either
    /// a name string or a number.
    /// </summary>
    public class BorderProperties
    {
        /// <summary>
        /// Defaults to the string "xlAutomatic". This is a name held in an object field, not one of
        /// the ColorIndexOptions constants.
        /// </summary>
        private object colorIndex = "xlAutomatic";
        private string lineStyle = ExcelConstants.LineStyleOptions.xlDash;

        public Object ColorIndex
        {
            set { colorIndex = value; }
            get { return colorIndex; }
        }

        public string LineStyle
        {
            set { lineStyle = value; }
            get { return lineStyle; }
        }
    }

    /// <summary>
    /// Arguments for saving a workbook. Every optional field starts as Type.Missing, the value COM
    /// interop treats as an omitted optional argument, so any field left unset stays
    /// distinguishable from one set to a real value.
    /// </summary>
    public class SaveWorkbookArguments
    {
        /// <summary>
        /// Filename is a plain string that defaults to empty rather than Type.Missing. It is the
        /// only field here that is not typed object.
        /// </summary>
        private string filenameAsString = "";
        /// <summary>
        /// The AsString and AsBoolean suffixes name the kind of value expected. The fields are
        /// object so that they can hold Type.Missing until a caller assigns a real value.
        /// </summary>
        private Object fileFormatAsString = Type.Missing;
        private Object passwordAsString = Type.Missing;
        private Object writeResPasswordAsString = Type.Missing;
        private Object ignoreReadOnlyRecommendedAsBoolean = Type.Missing;
        private Object createBackupAsBoolean = Type.Missing;
        private Object accessModeAsString = Type.Missing;
        private Object conflictResolutionAsString = Type.Missing;
        private Object addToMruAsBoolean = Type.Missing;
        private Object localAsBoolean = Type.Missing;

        public String Filename
        {
            set
            {
                filenameAsString = value;
            }
            get
            {
                return filenameAsString;
            }
        }

        public Object FileFormatAsString
        {
            set { fileFormatAsString = value; }
            get { return fileFormatAsString; }
        }

        public Object PasswordAsString
        {
            set { passwordAsString = value; }
            get { return passwordAsString; }
        }

        public Object WriteResPasswordAsString
        {
            set { writeResPasswordAsString = value; }
            get { return writeResPasswordAsString; }
        }

        public Object IgnoreReadOnlyRecommendedAsBoolean
        {
            set { ignoreReadOnlyRecommendedAsBoolean = value; }
            get { return ignoreReadOnlyRecommendedAsBoolean; }
        }

        public Object CreateBackupAsBoolean
        {
            set { createBackupAsBoolean = value; }
            get { return createBackupAsBoolean; }
        }

        public Object AddToMruAsBoolean
        {
            set { addToMruAsBoolean = value; }
            get { return addToMruAsBoolean; }
        }

        public Object LocalAsBoolean
        {
            set { localAsBoolean = value; }
            get { return localAsBoolean; }
        }

        public Object AccessModeAsString
        {
            set { accessModeAsString = value; }
            get { return accessModeAsString; }
        }

        public Object ConflictResolutionAsString
        {
            set { conflictResolutionAsString = value; }
            get { return conflictResolutionAsString; }
        }
    }

    /// <summary>
    /// Rectangular block of cells given by a start and an end cell. The address methods join the
    /// two cell addresses with a colon.
    /// </summary>
    public class ExcelRange
    {
        private ExcelCell startCell;
        private ExcelCell endCell;
        /// <summary>
        /// Neither flag is read by GetAddressInR1C1 or GetAddressInA1. They are only carried along
        /// for callers that inspect them.
        /// </summary>
        private bool selectEntireRow;
        private bool selectEntireColumn;

        public ExcelCell StartCell
        {
            get { return startCell; }
            set { startCell = value; }
        }

        public ExcelCell EndCell
        {
            get { return endCell; }
            set { endCell = value; }
        }

        public bool SelectEntireRow
        {
            get { return selectEntireRow; }
            set { selectEntireRow = value; }
        }

        public bool SelectEntireColumn
        {
            get { return selectEntireColumn; }
            set { selectEntireColumn = value; }
        }

        /// <summary>
        /// Leaves both cells null. StartCell and EndCell must be assigned before either address
        /// method is called, or the call dereferences null.
        /// </summary>
        public ExcelRange()
        { }
        public ExcelRange(ExcelCell startCell, ExcelCell endCell)
        {
            this.startCell = startCell;
            this.endCell = endCell;
        }

        /// <summary>
        /// Builds each part with ExcelCell.GetCellAddressInR1C1. For example, start (1,1) and end
        /// (3,28) give "R1C1:R3C28".
        /// </summary>
        public string GetAddressInR1C1()
        {
            return startCell.GetCellAddressInR1C1() + ":" + endCell.GetCellAddressInR1C1();
        }

        /// <summary>
        /// Conversion errors from either cell come up as ExcelException from GetCellAddressInA1.
        /// For example, start (1,1) and end (3,28) give "A1:AB3".
        /// </summary>
        public string GetAddressInA1()
        {
            string startCellAddress = startCell.GetCellAddressInA1();
            string endCellAddress = endCell.GetCellAddressInA1();
            return startCellAddress + ":" + endCellAddress;
        }
    }

    /// <summary>
    /// Settings for one chart axis. The axis type and group are fixed by the constructor, and the
    /// group decides whether gridline settings are accepted.
    /// </summary>
    public class AxisProperties
    {
        /// <summary>
        /// Defaults: crosses at 1 with automatic crossing, major gridlines on and minor off, a
        /// cross major tick mark and no minor tick mark.
        /// </summary>
        private int crossesAt = 1;
        private string crosses = ExcelConstants.AxisCrossesOptions.xlAxisCrossesAutomatic;
        private bool hasMajorGridLines = true;
        private bool hasMinorGridLines;
        /// <summary>
        /// These initial values are overwritten by the constructor. No setters exist, so the group
        /// and type cannot change after construction.
        /// </summary>
        private string axisGroup = ExcelConstants.AxisGroupOptions.xlPrimary;
        private string axisType = ExcelConstants.AxisTypes.xlCategory;
        private String majorTickMark = ExcelConstants.AxisTickMarks.xlTickMarkCross;
        private String minorTickMark = ExcelConstants.AxisTickMarks.xlTickMarkNone;
        /// <summary>
        /// The stored limits default to 0 and 100 while both IsAuto flags start true. Values and
        /// flags are kept independently, so setting MinimumScale does not clear MinimumScaleIsAuto.
        /// </summary>
        private double minimumScale;
        private double maximumScale = 100;
        private bool minimumScaleIsAuto = true;
        private bool maximumScaleIsAuto = true;
        private TickLabelProperties tickLabel;

        public string AxisGroup
        {
            get { return axisGroup; }
        }

        public string AxisType
        {
            get { return axisType; }
        }

        public int CrossesAt
        {
            get { return crossesAt; }
            set { crossesAt = value; }
        }

        public string Crosses
        {
            get { return crosses; }
            set { crosses = value; }
        }

        public bool HasMajorGridLines
        {
            get { return hasMajorGridLines; }
            // The comparison is an exact string match against xlPrimary. On any other group,
            // including xlSecondary or an unrecognized string, the stored value becomes false
            // whatever is assigned.
            set
            {
                //major gridlines are not permitted on secondary axes
                if (axisGroup == ExcelConstants.AxisGroupOptions.xlPrimary)
                    hasMajorGridLines = value;
                else
                    hasMajorGridLines = false;
            }
        }

        public bool HasMinorGridLines
        {
            get { return hasMinorGridLines; }
            // Same rule as HasMajorGridLines: the value is stored only when the group equals
            // xlPrimary, otherwise false is stored.
            set
            {
                //minor gridlines are not permitted on secondary axes
                if (axisGroup == ExcelConstants.AxisGroupOptions.xlPrimary)
                    hasMinorGridLines = value;
                else
                    hasMinorGridLines = false;
            }
        }

        public string MajorTickMark
        {
            get { return majorTickMark; }
            set { majorTickMark = value; }
        }

        public string MinorTickMark
        {
            get { return minorTickMark; }
            set { minorTickMark = value; }
        }

        public double MinimumScale
        {
            get { return minimumScale; }
            set { minimumScale = value; }
        }

        public double MaximumScale
        {
            get { return maximumScale; }
            set { maximumScale = value; }
        }

        public bool MinimumScaleIsAuto
        {
            get { return minimumScaleIsAuto; }
            set { minimumScaleIsAuto = value; }
        }

        public bool MaximumScaleIsAuto
        {
            get { return maximumScaleIsAuto; }
            set { maximumScaleIsAuto = value; }
        }

        public TickLabelProperties TickLabel
        {
            get { return tickLabel; }
            set { tickLabel = value; }
        }

        /// <summary>
        /// The group passed here decides how the gridline setters behave for the object's lifetime.
        /// A new TickLabelProperties is created so TickLabel is non-null unless a caller sets it to
        /// null.
        /// </summary>
        public AxisProperties(String axisType, String axisGroup)
        {
            this.axisGroup = axisGroup;
            this.axisType = axisType;
            this.tickLabel = new TickLabelProperties();
        }

    }

    /// <summary>
    /// Font settings for a range. Defaults are Arial, size 11, "Normal" style, every effect flag
    /// off and color index 0.
    /// </summary>
    public class ExcelRangeFontProperties
    {
        private string name = "Arial";
        private string fontStyle = "Normal"; //bold, italic, bolditalic or Normal
        private int size = 11;
        private bool strikethrough;
        private bool superscript;
        private bool subscript;
        private bool outlineFont;
        private bool shadow;
        /// <summary>
        /// Defaults to the string "xlNone", which is not one of the UnderLineStyleOptions values.
        /// </summary>
        private string underline = "xlNone";
        private int colorIndex;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string FontStyle
        {
            get { return fontStyle; }
            set { fontStyle = value; }
        }

        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        public bool Strikethrough
        {
            get { return strikethrough; }
            set { strikethrough = value; }
        }

        public bool Superscript
        {
            get { return superscript; }
            set { superscript = value; }
        }

        public bool Subscript
        {
            get { return subscript; }
            set { subscript = value; }
        }

        public bool OutlineFont
        {
            get { return outlineFont; }
            set { outlineFont = value; }
        }

        public bool Shadow
        {
            get { return shadow; }
            set { shadow = value; }
        }

        public string Underline
        {
            get { return underline; }
            set { underline = value; }
        }

        public int ColorIndex
        {
            get { return colorIndex; }
            set { colorIndex = value; }
        }
    }
    /// <summary>
    /// Only a line style is kept, defaulting to xlLineStyleNone. BorderProperties, by contrast,
    /// defaults to xlDash.
    /// </summary>
    public class ExcelRangeBorderProperties
    {
        private string lineStyle = ExcelConstants.LineStyleOptions.xlLineStyleNone;
        public string LineStyle
        {
            set { lineStyle = value; }
            get { return lineStyle; }
        }
    }

    /// <summary>
    /// Position, size, border and interior of a chart's plot area. Position and size are plain ints
    /// that default to 0.
    /// </summary>
    public class PlotAreaProperties
    {
        private BorderProperties border;
        private int height;
        private int width;
        private int top;
        private int left;
        private InteriorProperties interior;

        public InteriorProperties Interior
        {
            get { return interior; }
            set { interior = value; }
        }

        public int Left
        {
            get { return left; }
            set { left = value; }
        }

        public int Top
        {
            get { return top; }
            set { top = value; }
        }

        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        public BorderProperties Border
        {
            get { return border; }
            set { border = value; }
        }

        /// <summary>
        /// Creates the nested border and interior so callers can set their members directly without
        /// null checks.
        /// </summary>
        public PlotAreaProperties()
        {
            this.border = new BorderProperties();
            this.interior = new InteriorProperties();
        }
    }

    /// <summary>
    /// One cell, addressed by row and column numbers and optionally tagged with workbook and
    /// worksheet names. The address methods use only the row and column numbers.
    /// </summary>
    public class ExcelCell
    {
        private string workBookName = "";
        private string workSheetName = "";
        private int rowIndex;
        private int columnIndex;

        /// <summary>
        /// Stores the numbers as given. No range check is done here; IsValid is the check.
        /// </summary>
        public ExcelCell(int rowIndex, int columnIndex)
        {
            this.rowIndex = rowIndex;
            this.columnIndex = columnIndex;
        }
        /// <summary>
        /// Converts letters such as "AB" through GetColumnIndex. Letters that are empty, longer
        /// than two characters or null raise ExcelException.
        /// </summary>
        public ExcelCell(int rowIndex, string columnString)
        {
            this.rowIndex = rowIndex;
            this.columnIndex = GetColumnIndex(columnString);
        }
        /// <summary>
        /// Accepts only absolute R1C1 text such as "R5C3". Other text, for example "B2", leaves
        /// both indexes at -1, and IsValid then reports false.
        /// </summary>
        public ExcelCell(string cellAddress)
        {
            // The out parameters write straight into the fields, which is allowed inside a
            // constructor.
            ParseCellAddress(cellAddress, out this.rowIndex, out this.columnIndex);
        }

        public string WorksheetName
        {
            set
            {
                workSheetName = value;
            }
            get { return workSheetName; }
        }
        public string WorkbookName
        {
            set { workBookName = value; }
            get { return workBookName; }
        }
        public int RowIndex
        {
            set { rowIndex = value; }
            get { return rowIndex; }
        }
        public int ColumnIndex
        {
            set { columnIndex = value; }
            get { return columnIndex; }
        }

        /// <summary>
        /// True only when both indexes are 1 or more, so the -1 defaults from ParseCellAddress and
        /// the 0 of an unset int both fail.
        /// </summary>
        public bool IsValid()
        {
            if (this.rowIndex > 0 && this.columnIndex > 0)
                return true;
            else
                return false;
        }

        public string GetCellAddressInR1C1()
        {
            // For row 5 and column 3 this gives "R5C3". This is the same shape ParseCellAddress
            // accepts.
            return "R" + rowIndex.ToString() + "C" + columnIndex.ToString();
        }

        /// <summary>
        /// The offsets are the anchor minus this cell. For this cell at R3C4 and an anchor at R5C5
        /// the result is "R[2]C[1]". Swapping the two cells flips the signs.
        /// </summary>
        public string GetRelativeCellAdressInR1C1(ExcelCell anchorCell)
        {
            int relativeRowPosition = anchorCell.RowIndex - this.RowIndex;
            int relativeColumnPosition = anchorCell.ColumnIndex - this.ColumnIndex;
            return "R[" + relativeRowPosition.ToString() + "]C[" + relativeColumnPosition.ToString() + "]";
        }

        /// <summary>
        /// Supports at most two letters. A first letter is added only when the zero-based column
        /// reaches 26, and the row number is appended after the letters.
        /// </summary>
        public string GetCellAddressInA1()
        {
            string columnString = "";
            try
            {
                // Zero-based column. For column 28, the dividend is 27, and DivRem gives quotient
                // 1 and remainder 1.
                int dividend = this.ColumnIndex - 1;
                int remainder = -1;
                int quotient = Math.DivRem(dividend, 26, out remainder);
                // A quotient of 1 becomes character 65, "A", so columns 27 to 52 start with A, and
                // 53 starts with B.
                if (quotient > 0)
                {
                    int decimalValue = 64 + quotient;
                    char letterValue = Convert.ToChar(decimalValue);
                    columnString = letterValue.ToString();
                }
                // The remainder picks the last letter: remainder 1 becomes "B", making column 28
                // "AB" and column 1 "A". For ColumnIndex 0, DivRem yields quotient 0 and remainder
                // -1, so no letter is added.
                if (remainder > -1)
                {
                    int decimalValue = 65 + remainder;
                    char letterValue = Convert.ToChar(decimalValue);
                    columnString += letterValue.ToString(); ;
                }
                columnString += this.rowIndex.ToString();
                return columnString;
            }
            catch (Exception ex)
            {
                // Any failure, for example from Convert.ToChar, is rethrown as ExcelException with
                // the original as inner exception.
                throw new ExcelException("Error calculating cell address in A1 format", ex);
            }
        }

        /// <summary>
        /// Turns one or two column letters into a 1-based index. Each letter counts as its
        /// character code minus 64, so A is 1 and Z is 26.
        /// </summary>
        private int GetColumnIndex(string column)
        {
            try
            {
                // Uppercasing lets "ab" and "AB" give the same index. A null column throws here,
                // and that error is wrapped by the catch below.
                column = column.ToUpper();
                // Only lengths 1 and 2 are accepted. Other lengths throw an ArgumentException,
                // which the catch rewraps as ExcelException.
                if (column.Length <= 2 && column.Length > 0)
                {
                    int index = 0;
                    char[] characters = column.ToCharArray();
                    if (characters.Length > 0)
                    {
                        int letterOne = Convert.ToInt32(characters[0]);
                        // With two letters, the first is weighted by 26. For "AB", this adds
                        // (65-64)*26 = 26.
                        index += (letterOne - 64) * (characters.Length > 1 ? 26 : 1);
                    }
                    if (characters.Length > 1)
                    {
                        int letterTwo = Convert.ToInt32(characters[1]);
                        // The second letter adds its own value. For "AB" it adds 66-64 = 2, so the
                        // total is 28, which is what GetCellAddressInA1 turns back into "AB".
                        index += (letterTwo - 64);
                    }
                    return index;
                }
                else
                    throw new ArgumentException("Column string not in the right format");
            }
            catch (Exception ex)
            {
                // Every error, including the format ArgumentException above, reaches the caller as
                // ExcelException.
                throw new ExcelException("Error calculating column index from column string", ex);
            }
        }

        /// <summary>
        /// Reads absolute R1C1 text into row and column numbers. Text that is not in that form
        /// leaves both at -1 rather than throwing.
        /// </summary>
        private void ParseCellAddress(string cellAddress, out int rowIndex, out int columnIndex)
        {
            //default values
            rowIndex = -1;
            // The -1 values mark "not parsed" and make IsValid return false.
            columnIndex = -1;

            //parse cell address only if it is not in the form of absolute addresses - "RC"
            if (cellAddress.Contains("R") && cellAddress.Contains("C") && !cellAddress.Contains("RC"))
            {
                // Splitting on both letters and dropping empty pieces turns "R5C3" into "5" and
                // "3".
                string[] splitArray = cellAddress.Split(new string[] { "R", "C" }, StringSplitOptions.RemoveEmptyEntries);
                // Exactly two pieces are required. "R1C2C3" yields three pieces and throws an
                // ArgumentException, which this method does not wrap.
                if (splitArray.Length != 2)
                    throw new ArgumentException("Input cell address not in the right format - " + cellAddress);
                else
                {
                    // Relative text such as "R[1]C[2]" reaches here as "[1]" and "[2]".
                    // Convert.ToInt32 then throws FormatException, which is not wrapped either.
                    rowIndex = Convert.ToInt32(splitArray[0]);
                    columnIndex = Convert.ToInt32(splitArray[1]);
                }
            }
        }

        /// <summary>
        /// Only the row and column are copied. The copy's workbook and worksheet names start empty.
        /// </summary>
        public ExcelCell Copy()
        {
            return new ExcelCell(this.rowIndex, this.columnIndex);
        }

        /// <summary>
        /// Compares row and column only, so cells on different sheets with the same position count
        /// as the same. Passing null throws.
        /// </summary>
        public bool IsSame(ExcelCell cell)
        {
            if (cell.rowIndex == this.rowIndex && cell.columnIndex == this.columnIndex)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Tick label settings for an axis. Font spacing is automatic by default and label spacing is
    /// not, with spacing 0.
    /// </summary>
    public class TickLabelProperties
    {
        private bool autoScaleFont = true;
        private FontProperties font;
        private bool tickLabelSpacingIsAuto;
        private int tickLabelSpacing;

        #region Properties
        public int TickLabelSpacing
        {
            get { return tickLabelSpacing; }
            set { tickLabelSpacing = value; }
        }

        public bool TickLabelSpacingIsAuto
        {
            get { return tickLabelSpacingIsAuto; }
            set { tickLabelSpacingIsAuto = value; }
        }

        public FontProperties Font
        {
            get { return font; }
            set { font = value; }
        }

        public bool AutoScaleFont
        {
            get { return autoScaleFont; }
            set { autoScaleFont = value; }
        }
        #endregion

        /// <summary>
        /// Creates the font so Font is non-null after construction.
        /// </summary>
        public TickLabelProperties()
        {
            font = new FontProperties();
        }
    }

    /// <summary>
    /// Catalog of option names and numbers. Most entries are strings equal to their own names; a
    /// few groups use ints.
    /// </summary>
    public static class ExcelConstants
    {
        public static class ColorIndexOptions
        {
            public const string xlColorIndexAutomatic = "xlColorIndexAutomatic";
            public const string xlColorIndexNone = "xlColorIndexNone";

            //####################HELPER########################//
            private static System.Collections.Generic.List<String> values = null;
            private static object colorIndexOptionsLock = new object();
            /// <summary>
            /// Builds the list once, on first call. Every later call returns that same List
            /// instance, so a caller that adds or removes items changes it for all callers.
            /// </summary>
            public static System.Collections.Generic.List<String> GetValues()
            {
                // The lock makes the null check and the fill run as one step, so concurrent first
                // calls cannot create two lists or add entries twice.
                lock (colorIndexOptionsLock)
                {
                    if (ColorIndexOptions.values == null)
                    {
                        ColorIndexOptions.values = new System.Collections.Generic.List<String>();
                        ColorIndexOptions.values.Add(ColorIndexOptions.xlColorIndexAutomatic);
                        ColorIndexOptions.values.Add(ColorIndexOptions.xlColorIndexNone);
                    }
                    return ColorIndexOptions.values;
                }
            }
            //##################################################//
        }


        public static class AxisGroupOptions
        {
            public const String xlPrimary = "xlPrimary";
            public const String xlSecondary = "xlSecondary";
        }

        public static class AxisTypes
        {
            public const string xlCategory = "xlCategory";
            public const string xlValue = "xlValue";
            public const string xlSeriesAxis = "xlSeriesAxis";
        }

        public static class AxisCrossesOptions
        {
            public const string xlAxisCrossesAutomatic = "xlAxisCrossesAutomatic";
        }

        public static class AxisTickMarks
        {
            public const string xlTickMarkCross = "xlTickMarkCross";
            public const string xlTickMarkNone = "xlTickMarkNone";
        }

        /// <summary>
        /// Distinct ints in the range 5 to 12. Code comparing against them must use these exact
        /// numbers rather than declaration position.
        /// </summary>
        public static class BorderIndexOptions
        {
            //borders in the order of the BorderIndexOptions
            public const int xlDiagonalDown = 5;
            public const int xlDiagonalUp = 6;
            public const int xlEdgeBottom = 9;
            public const int xlEdgeLeft = 7;
            public const int xlEdgeRight = 10;
            public const int xlEdgeTop = 8;
            public const int xlInsideHorizontal = 12;
            public const int xlInsideVertical = 11;
        }

        public static class ChartLocationOptions
        {
            public const string xlLocationAsNewSheet = "xlLocationAsNewSheet";
            public const string xlLocationAsObject = "xlLocationAsObject";
            public const string xlLocationAutomatic = "xlLocationAutomatic";
        }

        public static class ChartTypeOptions
        {
            public const string xl3DArea = "xl3DArea";
            public const string xl3DAreaStacked = "xl3DAreaStacked";
            public const string xl3DAreaStacked100 = "xl3DAreaStacked100";
            public const string xl3DBarClustered = "xl3DBarClustered";
            public const string xl3DBarStacked = "xl3DBarStacked";
            public const string xl3DBarStacked100 = "xl3DBarStacked100";
            public const string xl3DColumn = "xl3DColumn";
            public const string xl3DColumnClustered = "xl3DColumnClustered";
            public const string xl3DColumnStacked = "xl3DColumnStacked";
            public const string xl3DColumnStacked100 = "xl3DColumnStacked100";
            public const string xl3DLine = "xl3DLine";
            public const string xl3DPie = "xl3DPie";
            public const string xl3DPieExploded = "xl3DPieExploded";
            public const string xlArea = "xlArea";
            public const string xlAreaStacked = "xlAreaStacked";
            public const string xlAreaStacked100 = "xlAreaStacked100";
            public const string xlBarClustered = "xlBarClustered";
            public const string xlBarOfPie = "xlBarOfPie";
            public const string xlBarStacked = "xlBarStacked";
            public const string xlBarStacked100 = "xlBarStacked100";
            public const string xlBubble = "xlBubble";
            public const string xlBubble3DEffect = "xlBubble3DEffect";
            public const string xlColumnClustered = "xlColumnClustered";
            public const string xlColumnStacked = "xlColumnStacked";
            public const string xlColumnStacked100 = "xlColumnStacked100";
            public const string xlConeBarClustered = "xlConeBarClustered";
            public const string xlConeBarStacked = "xlConeBarStacked";
            public const string xlConeBarStacked100 = "xlConeBarStacked100";
            public const string xlConeCol = "xlConeCol";
            public const string xlConeColClustered = "xlConeColClustered";
            public const string xlConeColStacked = "xlConeColStacked";
            public const string xlConeColStacked100 = "xlConeColStacked100";
            public const string xlCylinderBarClustered = "xlCylinderBarClustered";
            public const string xlCylinderBarStacked = "xlCylinderBarStacked";
            public const string xlCylinderBarStacked100 = "xlCylinderBarStacked100";
            public const string xlCylinderCol = "xlCylinderCol";
            public const string xlCylinderColClustered = "xlCylinderColClustered";
            public const string xlCylinderColStacked = "xlCylinderColStacked";
            public const string xlCylinderColStacked100 = "xlCylinderColStacked100";
            public const string xlDoughnut = "xlDoughnut";
            public const string xlDoughnutExploded = "xlDoughnutExploded";
            public const string xlLine = "xlLine";
            public const string xlLineMarkers = "xlLineMarkers";
            public const string xlLineMarkersStacked = "xlLineMarkersStacked";
            public const string xlLineMarkersStacked100 = "xlLineMarkersStacked100";
            public const string xlLineStacked = "xlLineStacked";
            public const string xlLineStacked100 = "xlLineStacked100";
            public const string xlPie = "xlPie";
            public const string xlPieExploded = "xlPieExploded";
            public const string xlPieOfPie = "xlPieOfPie";
            public const string xlPyramidBarClustered = "xlPyramidBarClustered";
            public const string xlPyramidBarStacked = "xlPyramidBarStacked";
            public const string xlPyramidBarStacked100 = "xlPyramidBarStacked100";
            public const string xlPyramidCol = "xlPyramidCol";
            public const string xlPyramidColClustered = "xlPyramidColClustered";
            public const string xlPyramidColStacked = "xlPyramidColStacked";
            public const string xlPyramidColStacked100 = "xlPyramidColStacked100";
            public const string xlRadar = "xlRadar";
            public const string xlRadarFilled = "xlRadarFilled";
            public const string xlRadarMarkers = "xlRadarMarkers";
            public const string xlStockHLC = "xlStockHLC";
            public const string xlStockOHLC = "xlStockOHLC";
            public const string xlStockVHLC = "xlStockVHLC";
            public const string xlStockVOHLC = "xlStockVOHLC";
            public const string xlSurface = "xlSurface";
            public const string xlSurfaceTopView = "xlSurfaceTopView";
            public const string xlSurfaceTopViewWireframe = "xlSurfaceTopViewWireframe";
            public const string xlSurfaceWireframe = "xlSurfaceWireframe";
            public const string xlXYScatter = "xlXYScatter";
            public const string xlXYScatterLines = "xlXYScatterLines";
            public const string xlXYScatterLinesNoMarkers = "xlXYScatterLinesNoMarkers";
            public const string xlXYScatterSmooth = "xlXYScatterSmooth";
            public const string xlXYScatterSmoothNoMarkers = "xlXYScatterSmoothNoMarkers";
        }

        public static class CorruptLoadOptions
        {
            public const string xlNormalLoad = "xlNormalLoad";
            public const string xlRepairFile = "xlRepairFile";
            public const string xlExtractData = "xlExtractData";
        }

        /// <summary>
        /// Number format strings for cells: "@" marks text, "0.00000" shows five decimals and "0"
        /// shows whole numbers.
        /// </summary>
        public static class ExcelNumberFormatOptions
        {
            public const string xlText = "@";
            public const string xlDateTime = "[$-409]m/d/yy h:mm AM/PM;@";
            public const string xlDouble = "0.00000";
            public const string xlLong = "0";
        }

        public static class FileFormatOptions
        {
            public const string xlAddIn = "";
            public const string xlCSV = "xlCSV";
            public const string xlCSVMac = "";
            public const string xlCSVMSDOS = "";
            public const string xlCSVWindows = "";
            public const string xlCurrentPlatformText = "";
            public const string xlDBF2 = "";
            public const string xlDBF3 = "";
            public const string xlDBF4 = "";
            public const string xlDIF = "";
            public const string xlExcel2 = "";
            public const string xlExcel2FarEast = "";
            public const string xlExcel3 = "";
            public const string xlExcel4 = "";
            public const string xlExcel4Workbook = "";
            public const string xlExcel5 = "";
            public const string xlExcel7 = "";
            public const string xlExcel9795 = "";
            public const string xlHtml = "";
            public const string xlIntlAddIn = "";
            public const string xlIntlMacro = "";
            public const string xlSYLK = "";
            public const string xlTemplate = "";
            public const string xlTextMac = "";
            public const string xlTextMSDOS = "";
            public const string xlTextPrinter = "";
            public const string xlTextWindows = "";
            public const string xlUnicodeText = "";
            public const string xlWebArchive = "";
            public const string xlWJ2WD1 = "";
            public const string xlWJ3 = "";
            public const string xlWJ3FJ3 = "";
            public const string xlWK1 = "";
            public const string xlWK1ALL = "";
            public const string xlWK1FMT = "";
            public const string xlWK3 = "";
            public const string xlWK3FM3 = "";
            public const string xlWK4 = "";
            public const string xlWKS = "";
            public const string xlWorkbookNormal = "";
            public const string xlWorks2FarEast = "";
            public const string xlWQ1 = "";
            public const string xlXMLSpreadsheet = "";
        }

        /// <summary>
        /// Consecutive ints from 1 to 6. The existing comment says their order matters, so
        /// inserting or renumbering would shift the meaning of every later entry.
        /// </summary>
        public static class FormatOptions
        {
            //delimiters - the order is important
            public const int TABS = 1;
            public const int COMMAS = 2;
            public const int SPACES = 3;
            public const int SEMICOLONS = 4;
            public const int NOTHING = 5;
            public const int CUSTOM = 6;
        }

        /// <summary>
        /// xlNoChangeInt equals int.MinValue. It is the int counterpart of xlNoChangeString.
        /// </summary>
        public static class GlobalConstants
        {
            public const int xlContext = -5002;
            public const int xlLTR = -5003;
            public const int xlRTL = -5004;

            public const string xlNoChangeString = "xlNoChange";
            public const int xlNoChangeInt = -2147483648;
        }

        public static class HorizontalAlignmentOptions
        {
            public const string xlHAlignCenter = "xlHAlignCenter";
            public const string xlHAlignCenterAcrossSelection = "xlHAlignCenterAcrossSelection";
            public const string xlHAlignDistributed = "xlHAlignDistributed";
            public const string xlHAlignFill = "xlHAlignFill";
            public const string xlHAlignGeneral = "xlHAlignGeneral";
            public const string xlHAlignJustify = "xlHAlignJustify";
            public const string xlHAlignLeft = "xlHAlignLeft";
            public const string xlHAlignRight = "xlHAlignRight";
        }

        public static class LineStyleOptions
        {
            public const string xlContinuous = "xlContinuous";
            public const string xlDash = "xlDash";
            public const string xlDashDot = "xlDashDot";
            public const string xlDashDotDot = "xlDashDotDot";
            public const string xlDot = "xlDot";
            public const string xlDouble = "xlDouble";
            public const string xlSlantDashDot = "xlSlantDashDot";
            public const string xlLineStyleNone = "xlLineStyleNone";
        }

        public static class PatternOptions
        {
            public const string xlPatternAutomatic = "xlPatternAutomatic";
            public const string xlPatternChecker = "xlPatternChecker";
            public const string xlPatternCrissCross = "xlPatternCrissCross";
            public const string xlPatternDown = "xlPatternDown";
            public const string xlPatternGray16 = "xlPatternGray16";
            public const string xlPatternGray25 = "xlPatternGray25";
            public const string xlPatternGray50 = "xlPatternGray50";
            public const string xlPatternGray75 = "xlPatternGray75";
            public const string xlPatternGray8 = "xlPatternGray8";
            public const string xlPatternGrid = "xlPatternGrid";
            public const string xlPatternHorizontal = "xlPatternHorizontal";
            public const string xlPatternLightDown = "xlPatternLightDown";
            public const string xlPatternLightHorizontal = "xlPatternLightHorizontal";
            public const string xlPatternLightUp = "xlPatternLightUp";
            public const string xlPatternLightVertical = "xlPatternLightVertical";
            public const string xlPatternNone = "xlPatternNone";
            public const string xlPatternSemiGray75 = "xlPatternSemiGray75";
            public const string xlPatternSolid = "xlPatternSolid";
            public const string xlPatternUp = "xlPatternUp";
            public const string xlPatternVertical = "xlPatternVertical";
        }

        public static class PlatformOptions
        {
            public const string xlMacintosh = "xlMacintosh";
            public const string xlWindows = "xlWindows";
            public const string xlMSDOS = "xlMSDOS";
        }

        public static class RowColOptions
        {
            public const string xlRows = "xlRows";
            public const string xlColumns = "xlColumns";
        }

        public static class SaveAccessModeOptions
        {
            public const string xlExclusive = "xlExclusive";
            public const string xlNoChange = "xlNoChange";
            public const string xlShared = "xlShared";
        }

        public static class SaveConflictResolutionOptions
        {
            public const string xlLocalSessionChanges = "xlLocalSessionChanges";
            public const string xlOtherSessionChanges = "xlOtherSessionChanges";
            public const string xlUserResolution = "xlUserResolution";
        }

        public static class TemplateOptions
        {
            public const string xlWBATChart = "xlWBATChart";
            public const string xlWBATExcel4IntlMacroSheet = "xlWBATExcel4IntlMacroSheet";
            public const string xlWBATExcel4MacroSheet = "xlWBATExcel4MacroSheet";
            public const string xlWBATWorksheet = "xlWBATWorksheet";
        }

        public static class UnderLineStyleOptions
        {
            public const string xlUnderlineStyleNone = "xlUnderlineStyleNone";
            public const string xlUnderlineStyleSingle = "xlUnderlineStyleSingle";
            public const string xlUnderlineStyleDouble = "xlUnderlineStyleDouble";
            public const string xlUnderlineStyleSingleAccounting = "xlUnderlineStyleSingleAccounting";
            public const string xlUnderlineStyleDoubleAccounting = "xlUnderlineStyleDoubleAccounting";

        }

        /// <summary>
        /// Consecutive ints from 1 to 3 whose order, per the comment, matters. Keep the numbering
        /// when adding options.
        /// </summary>
        public static class UpdateLinkOptions
        {
            //order is important
            public const int USERSPECIFIED = 1;
            public const int NEVERUPDATE = 2;
            public const int ALWAYSUPDATE = 3;
        }

        public static class VerticalAlignmentOptions
        {
            public const string xlVAlignBottom = "xlVAlignBottom";
            public const string xlVAlignCenter = "xlVAlignCenter";
            public const string xlVAlignDistributed = "xlVAlignDistributed";
            public const string xlVAlignJustify = "xlVAlignJustify";
            public const string xlVAlignTop = "xlVAlignTop";
        }

    }

    /// <summary>
    /// Arguments describing a chart to create: data range, chart kind, titles, legend and two axes.
    /// </summary>
    public class ChartWizardArguments
    {
        /// <summary>
        /// Defaults: empty gallery, plot direction and titles, format 1, legend position "Bottom"
        /// with HasLegend false, and ShowSNWhenNoOfUnits 1.
        /// </summary>
        private string gallery = "";
        private int format = 1;
        private string plotBy = "";
        /// <summary>
        /// Null until assigned. No default range is built.
        /// </summary>
        private ExcelRange sourceRange;
        private int categoryLabelsAsInteger;
        private int seriesLabelsAsInteger;
        private string legendPosition = "Bottom";
        private bool hasLegend;
        private string title = "";
        private string categoryTitle = "";
        private string valueTitle = "";
        private string extraTitle = "";
        private int showSNWhenNoOfUnits = 1;
        private AxisProperties categoryAxis; //xlPrimary is the default
        private AxisProperties valueAxis;    //xlPrimary is the default

        public int ShowSNWhenNoOfUnits
        {
            get { return showSNWhenNoOfUnits; }
            set { showSNWhenNoOfUnits = value; }
        }

        public string ExtraTitle
        {
            get { return extraTitle; }
            set { extraTitle = value; }
        }

        public string ValueTitle
        {
            get { return valueTitle; }
            set { valueTitle = value; }
        }

        public string CategoryTitle
        {
            set { categoryTitle = value; }
            get { return categoryTitle; }
        }

        public string Title
        {
            set { title = value; }
            get { return title; }
        }

        public bool HasLegend
        {
            set { hasLegend = value; }
            get { return hasLegend; }
        }

        public string LegendPosition
        {
            set { legendPosition = value; }
            get { return legendPosition; }
        }

        public int SeriesLablesAsInteger
        {
            set { seriesLabelsAsInteger = value; }
            get { return seriesLabelsAsInteger; }
        }

        public int CategoryLabelsAsInteger
        {
            set { categoryLabelsAsInteger = value; }
            get { return categoryLabelsAsInteger; }
        }

        public string PlotBy
        {
            set { plotBy = value; }
            get { return plotBy; }
        }

        public ExcelRange SourceRange
        {
            set { sourceRange = value; }
            get { return sourceRange; }
        }


        public string Gallery
        {
            set { gallery = value; }
            get { return gallery; }
        }


        public int Format
        {
            set { format = value; }
            get { return format; }
        }

        public AxisProperties CategoryAxis
        {
            get { return categoryAxis; }
            set { categoryAxis = value; }
        }

        public AxisProperties ValueAxis
        {
            get { return valueAxis; }
            set { valueAxis = value; }
        }

        /// <summary>
        /// Both axes are built on the primary group, so their gridline setters accept values.
        /// Replacing an axis with one built on xlSecondary forces its gridline settings to false.
        /// </summary>
        public ChartWizardArguments()
        {
            this.categoryAxis = new AxisProperties(ExcelConstants.AxisTypes.xlCategory, ExcelConstants.AxisGroupOptions.xlPrimary);
            this.valueAxis = new AxisProperties(ExcelConstants.AxisTypes.xlValue, ExcelConstants.AxisGroupOptions.xlPrimary);
        }
    }


    /// <summary>
    /// Fill settings for an area. All three fields stay null until set. ColorIndex is object, like
    /// BorderProperties.ColorIndex, while PatternColorIndex is a string.
    /// </summary>
    public class InteriorProperties
    {
        private object colorIndex;
        private string pattern;
        private string patternColorIndex;

        public string PatternColorIndex
        {
            get { return patternColorIndex; }
            set { patternColorIndex = value; }
        }

        public string Pattern
        {
            get { return pattern; }
            set { pattern = value; }
        }

        public object ColorIndex
        {
            get { return colorIndex; }
            set { colorIndex = value; }
        }
    }
}
