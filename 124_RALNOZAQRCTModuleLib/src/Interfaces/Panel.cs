/*
 * Holds a named panel of name/value UI entries that XML serialization writes as a name attribute
 * plus one element per entry. Entries are appended by rebuilding the array, and values are looked
 * up by name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public class panel
    {
        [XmlAttribute]
        public string name;
        [XmlElement]
        public UIData[] UIData;

        #region Construction

        public panel()
        {
            this.name = "";
        }

        public panel(string _name)
        {
            this.name = _name;
        }

        #endregion

        public void Add_UIData(string name, string value)
        {
            UIData ui = new UIData(name, value);
            Add_UIData(ui);
        }
        public string GetValue(string name)
        {
            string ui_value = "";
            // Returns the value of the first entry whose name matches, or an empty string when
            // there are no entries or no match.
            if (this.UIData != null)
            {
                for (int i = 0; i < this.UIData.Length; i++)
                    if (this.UIData[i].name == name)
                        return ui_value = this.UIData[i].value;
            }
            return ui_value;
        }
        public void Add_UIData(UIData ui)
        {
            if (this.UIData == null)
            {
                this.UIData = new UIData[1];
                this.UIData[0] = ui;
            }
            else
            {
                // Each add allocates a new array one longer, and duplicate names are kept.
                List<UIData> ui_list = this.UIData.ToList();
                ui_list.Add(ui);
                this.UIData = ui_list.ToArray();
            }
        }
    }
}
