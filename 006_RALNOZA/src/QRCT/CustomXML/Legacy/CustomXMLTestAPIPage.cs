/*
 * Root of the page XML that CustomXMLPageManager deserializes. The page element carries
 * MenuItemName and WindowTitle attributes and an APIs list. QMSLFuncAPI items become
 * QRCTCustomTestAPI and SendSyncAPI items become QRCTSendSyncAPI, the two types CustomXMLPanel
 * turns into controls. Each API holds a control layout list and its own action elements.
 */
using System;
using System.Xml.Serialization;
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    [Serializable()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    /// <summary>
    /// Custom Control Page definition
    /// </summary>
    public class QRCTCustomAPIPage
    {
        /// <summary>
        /// Parent menu name of the page
        /// </summary>
        [XmlAttribute("MenuItemName")]
        public string menuName;

        [XmlAttribute("WindowTitle")]
        public string pageTitle;

        /// <summary>
        /// The item element name decides the concrete type. CustomXMLPanel compares these type
        /// names as strings, so renaming or moving either class changes which APIs get controls.
        /// </summary>
        [XmlArrayItem("QMSLFuncAPI", typeof(QRCTCustomTestAPI))]
        [XmlArrayItem("SendSyncAPI", typeof(QRCTSendSyncAPI))]
        public QRCTCustomAPI[] APIs;
    }

    [Serializable()]
    public class QRCTCustomAPI
    {
        [XmlAttribute]
        public string apiTitle;

        [XmlAttribute]
        public QRCTCUSTOMAPIPOSITION AttachDirection;
    }

    [Serializable()]
    public class QRCTCustomTestAPI : QRCTCustomAPI
    {
        /// <summary>
        /// GroupBox items can nest further controls through their own Controls list.
        /// </summary>
        [XmlArrayItem("TextBox", typeof(QRCTTextBox))]
        [XmlArrayItem("ComboBox", typeof(QRCTComboBox))]
        [XmlArrayItem("CheckBox", typeof(QRCTCheckBox))]
        [XmlArrayItem("Button", typeof(QRCTButton))]
        [XmlArrayItem("CheckedListBox", typeof(QRCTCheckedListBox))]
        [XmlArrayItem("GroupBox", typeof(QRCTGroupBox))]
        [XmlArrayItem("Label", typeof(QRCTLabel))]
        public QRCTCustomControl[] controls;

        /// <summary>
        /// Describes the action to Call-Test-API
        /// Including data input, control input, 
        /// and output in combination of controls or status panel
        /// </summary>
        [XmlElement("QMSLFuncAction")]
        public CustomXMLAction[] actions;
    }

    [Serializable()]
    public class QRCTSendSyncAPI : QRCTCustomAPI
    {
        [XmlArrayItem("TextBox", typeof(QRCTTextBox))]
        [XmlArrayItem("ComboBox", typeof(QRCTComboBox))]
        [XmlArrayItem("CheckBox", typeof(QRCTCheckBox))]
        [XmlArrayItem("Button", typeof(QRCTButton))]
        [XmlArrayItem("CheckedListBox", typeof(QRCTCheckedListBox))]
        [XmlArrayItem("GroupBox", typeof(QRCTGroupBox))]
        [XmlArrayItem("Label", typeof(QRCTLabel))]
        public QRCTCustomControl[] controls;

        /// <summary>
        /// There is no array wrapper here: each SendSyncAction element sits directly under the API
        /// element and repeats once per action.
        /// </summary>
        [XmlElement("SendSyncAction")]
        public QRCTSendSyncAction[] actions;
    }
}
