/*
 * A title name and value pair as strings, which RunTitleInfoComparer matches on both, ignoring
 * case.
 */
namespace XmlForDB
{
    public class RunTitleInfo
    {
        private string titleName;

        public string TitleName
        {
            get { return titleName; }
            set { titleName = value; }
        }
        private string titleValue;

        public string TitleValue
        {
            get { return titleValue; }
            set { titleValue = value; }
        }
    }
}
