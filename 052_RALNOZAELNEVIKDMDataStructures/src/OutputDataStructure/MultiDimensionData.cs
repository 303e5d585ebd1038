using System.Data;

namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    /// <summary>
    /// No DataContract and no KnownType entry on OutputData, so this type is not part of the
    /// serialized OutputData family.
    /// </summary>
    public class MultiDimensionData : OutputData
    {
        /// <summary>
        /// Title of XAxis
        /// </summary>
        private string xAxisTitle;
        public string XAxisTitle
        {
            get { return xAxisTitle; }
            set { xAxisTitle = value; }
        }

        /// <summary>
        /// Title of YAxis
        /// </summary>
        private string yAxisTitle;
        public string YAxisTitle
        {
            get { return yAxisTitle; }
            set { yAxisTitle = value; }
        }


        /// <summary>
        /// Title of ZAxis
        /// </summary>
        private string zAxisTitle;
        public string ZAxisTitle
        {
            get { return zAxisTitle; }
            set { zAxisTitle = value; }
        }

        /// <summary>
        /// Created empty so DataTbl is never null unless the setter assigns null.
        /// </summary>
        private DataTable dataTable = new DataTable();
        /// <summary>
        /// Data Table for this 3 dimension output data
        /// </summary>
        public DataTable DataTbl
        {
            get { return dataTable; }
            set { dataTable = value; }
        }
    }
}
