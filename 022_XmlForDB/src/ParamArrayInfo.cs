/*
 * Holds one array entry of a parameter as strings: the owning parameter RID, the array name, the
 * parameter and column indexes, and the upper and lower limits. ParamArrayInfoComparer uses these
 * values as a case-insensitive key.
 */
namespace XmlForDB
{
    public class ParamArrayInfo
    {
        private string paramRID;

        public string ParamRID
        {
            get { return paramRID; }
            set { paramRID = value; }
        }
        private string arrayName;

        public string ArrayName
        {
            get { return arrayName; }
            set { arrayName = value; }
        }
        private string paramIndex;

        public string ParamIndex
        {
            get { return paramIndex; }
            set { paramIndex = value; }
        }
        private string columnIndex;

        public string ColumnIndex
        {
            get { return columnIndex; }
            // An empty string is stored as "0", so "" and "0" become the same key; null is not
            // converted and stays null.
            set
            {
                if (value == string.Empty)
                    columnIndex = "0";
                else
                    columnIndex = value;
            }
        }
        private string ul;

        public string UL
        {
            get { return ul; }
            set { ul = value; }
        }
        private string ll;

        public string LL
        {
            get { return ll; }
            set { ll = value; }
        }
    }
}
