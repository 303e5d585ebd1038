/*
 * Layout descriptions for the controls a custom API lists, read by XmlSerializer mostly from
 * attributes. Every control has an ID, position, size and tooltip, and subclasses add labels,
 * text, items or checked state. Any attribute left out of the XML keeps its field's initial value,
 * so position and size default to 0. A label defaults to a 100 by 20 maximum with AutoSize on.
 */
using System.Xml.Serialization;
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    public class QRCTCustomControl
    {
        [XmlAttribute]
        public string CtrlID;

        [XmlAttribute]
        public int X;

        [XmlAttribute]
        public int Y;

        [XmlAttribute]
        public int Width;

        [XmlAttribute]
        public int Height;
        
        [XmlAttribute]
        public string ToolTip;
    }

    public class QRCTTextBox : QRCTCustomControl
    {
        [XmlAttribute]
        public string Label;

        [XmlAttribute]
        public int LabelWidth;

        [XmlAttribute]
        public int LabelHeight;

        [XmlAttribute]
        public bool ReadOnly;

        [XmlAttribute]
        public string Text;
    }

    public class QRCTButton : QRCTCustomControl
    {
        [XmlAttribute]
        public string Text;
    }

    public class QRCTComboBox : QRCTCustomControl
    {
        [XmlAttribute]
        public string Label;

        [XmlAttribute]
        public int LabelWidth;

        [XmlAttribute]
        public int LabelHeight;

        [XmlAttribute]
        public int DropDownWidth;

        /// <summary>
        /// Items has no attribute mapping, so it is read as an Items child element with one child
        /// element per entry.
        /// </summary>
        public CFtmComboItem[] Items;
    }

    public class QRCTCheckedListBox : QRCTCustomControl
    {
        [XmlAttribute]
        public string Label;

        [XmlAttribute]
        public int LabelWidth;

        [XmlAttribute]
        public int LabelHeight;

        public CFtmCheckedListItem[] Items;
    }

    public class QRCTCheckBox : QRCTCustomControl
    {
        [XmlAttribute]
        public string Text;

        [XmlAttribute]
        public bool Checked;
    }

    public class QRCTGroupBox : QRCTCustomControl
    {
        /// <summary>
        /// Text starts as an empty string, so a missing Text attribute leaves it empty rather than
        /// null.
        /// </summary>
        [XmlAttribute]
        public string Text = "";

        /// <summary>
        /// GroupBox appears among its own item types, so groups can nest to any depth.
        /// </summary>
        [XmlArrayItem("TextBox", typeof(QRCTTextBox))]
        [XmlArrayItem("ComboBox", typeof(QRCTComboBox))]
        [XmlArrayItem("CheckBox", typeof(QRCTCheckBox))]
        [XmlArrayItem("Button", typeof(QRCTButton))]
        [XmlArrayItem("CheckedListBox", typeof(QRCTCheckedListBox))]
        [XmlArrayItem("Label", typeof(QRCTLabel))]
        [XmlArrayItem("GroupBox", typeof(QRCTGroupBox))]
        public QRCTCustomControl[] Controls;
    }

    public class QRCTLabel : QRCTCustomControl
    {
        [XmlAttribute]
        public string Text = "";

        [XmlAttribute]
        public int MaxSizeX = 100;

        [XmlAttribute]
        public int MaxSizeY = 20;

        [XmlAttribute]
        public bool AutoSize = true;
    }
}
