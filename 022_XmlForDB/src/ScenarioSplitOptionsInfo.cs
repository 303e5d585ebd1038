/*
 * A title name and value pair as strings, which ScenarioSplitOptionsInfoComparer matches on both,
 * ignoring case.
 */
namespace XmlForDB
{
    public class ScenarioSplitOptionsInfo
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
