namespace RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts
{
    /// <summary>
    /// This structure is used to specify the position of the chart within the worksheet.
    /// </summary>
    public struct OXChartPosition
    {
        #region "Public Methods"

        /// <summary>
        /// Defines the chart position
        /// </summary>
        /// <param name="rowStart">The row start.</param>
        /// <param name="rowEnd">The row end.</param>
        /// <param name="colStart">The col start.</param>
        /// <param name="colEnd">The col end.</param>
        public void ChartPosition(int rowStart, int rowEnd, int colStart, int colEnd)
        {
            // No check is made that a start position comes before its end position. As a struct,
            // calling this on a copy leaves the original untouched.
            rowStartPos = rowStart;
            rowEndPos = rowEnd;
            colStartPos = colStart;
            colEndPos = colEnd;
        } 
        #endregion

        #region "Public Fields"
        /// <summary>
        /// row start position
        /// </summary>
        public int rowStartPos;

        /// <summary>
        /// row end position
        /// </summary>
        public int rowEndPos;

        /// <summary>
        /// col start position
        /// </summary>
        public int colStartPos;

        /// <summary>
        /// col end position
        /// </summary>
        public int colEndPos;
        #endregion
    }
}
