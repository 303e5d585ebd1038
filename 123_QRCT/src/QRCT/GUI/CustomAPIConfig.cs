/*
 * Defines the classes that XmlSerializer fills from a custom API page description. A
 * QRCTCustomAPIPage root holds a window title, a menu name and a list of APIs. Each API carries
 * actions and control definitions, and each action names a trigger control plus its inputs and
 * outputs. The XmlArrayItem attributes bind each element name to a concrete subclass, so the
 * element name alone decides the runtime type of every list entry. CustomTestApi dispatches on
 * those exact runtime type names, so a new element name needs both a subclass here and a matching
 * case there.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

using QCN;

namespace QRCT.GUI
{
	#region QRCTCustomTestAPI
	// Custom API action;
	[Serializable]
	public class QRCTCustomAPIAction
	{
		/// <summary>
		/// Read from the QMSLFuncName attribute; generateActions copies it into
		/// ftmAction.apiTestName.
		/// </summary>
		[XmlAttribute("QMSLFuncName")]
		public string TestApiName;
		/// <summary>
		/// Names the control whose event runs this action, so it must equal the CtrlID of a control
		/// in the same API's controls list.
		/// </summary>
		[XmlAttribute("CtrlID")]
		public string ctrl_id;
		[XmlAttribute]
		public string TestBriefDesp;
		/// <summary>
		/// DataInput entries carry a literal value and ControlInput entries name a control to read;
		/// they are added to the action in this order.
		/// </summary>
		[XmlArrayItem("DataInput", typeof(QRCTAPIDataInput))]
		[XmlArrayItem("ControlInput", typeof(QRCTAPICtrlInput))]
		public QRCTAPIInput[] inputs;
		/// <summary>
		/// Only ControlOutput is mapped, and it deserializes to the base QRCTAPIOutput type, which
		/// is the one output type generateActions handles for QMSLFuncAPI.
		/// </summary>
		[XmlArrayItem("ControlOutput", typeof(QRCTAPIOutput))]
		public QRCTAPIOutput[] outputs;
	}

	// SendSync API action
	[Serializable]
	public class QRCTSendSyncAction
	{
		[XmlAttribute("CtrlID")]
		public string ctrl_id;
		/// <summary>
		/// generateActions adds msTimeOut and then packetLength as the first two inputs of the
		/// QLIB_SendSync action, ahead of every configured input.
		/// </summary>
		[XmlAttribute]
		public uint packetLength;
		[XmlAttribute]
		public uint msTimeOut;
		[XmlAttribute]
		public string TestBriefDesp;
		[XmlArrayItem("DataInput", typeof(QRCTAPIDataInput))]
		[XmlArrayItem("ControlInput", typeof(QRCTAPICtrlInput))]
		public QRCTAPIInput[] inputs;
		/// <summary>
		/// ByteCtrlOutput passes offset to ftmCtrlStreamByte; BitsCtrlOutput passes byteOffset,
		/// bitOffset and bitsLength to ftmCtrlStreamBits.
		/// </summary>
		[XmlArrayItem("ByteCtrlOutput", typeof(QRCTAPIStreamByteOut))]
		[XmlArrayItem("BitsCtrlOutput", typeof(QRCTAPIStreamBitsOut))]
		public QRCTAPIOutput[] outputs;
	}

	[Serializable]
	public class QRCTAPIInput
	{
		/// <summary>
		/// Handed to ftmCtrlData or ftmValueData together with the control or the literal value.
		/// </summary>
		[XmlAttribute]
		public FTMDATASIZE size;
	}
	
	[Serializable]
	public class QRCTAPICtrlInput:QRCTAPIInput
	{
		[XmlAttribute("CtrlID")]
		public string ctrl_id;
	}
	
	public class QRCTAPIDataInput:QRCTAPIInput
	{
		[XmlAttribute]
		public string data;
	}
	
	[Serializable]
	public class QRCTAPIOutput
	{
		[XmlAttribute("CtrlID")]
		public string ctrl_id;
		[XmlAttribute]
		public FTMDATASIZE size;
	}

	public class QRCTAPIStreamByteOut:QRCTAPIOutput
	{
		[XmlAttribute]
		public Int16 offset;
	}

	public class QRCTAPIStreamBitsOut:QRCTAPIOutput
	{
		[XmlAttribute]
		public Int16 byteOffset;
		[XmlAttribute]
		public Int16 bitOffset;
		[XmlAttribute]
		public Int16 bitsLength;
	}
	#endregion
	[Serializable]
	public class QRCTStatusLogItem
	{
		[XmlAttribute("QMSLFuncName")]
		public string testApiName;
		[XmlArrayItem("DataInput", typeof(QRCTAPIDataInput))]
		public QRCTAPIInput[] inputs;
		[XmlArrayItem("ChartOutput", typeof(QRCTAPIChartData))]
		public QRCTAPIChartData[] outputs;
	}

	public class QRCTAPIChartData
	{
		[XmlAttribute]
		public string title;
		[XmlAttribute]
		public FTMDATASIZE size;
		[XmlAttribute]
		public FTM_LOG_FIELD_CHART_CHOICE chartChoice;
		[XmlAttribute]
		public bool asStairs;
	}
	/// <summary>
	/// UI Control class most basic attributes.
	/// </summary>
	public class QRCTCustomControl
	{
		/// <summary>
		/// Width or Height of zero or less makes CustomTestApi use its default size for that
		/// control type; X and Y are used as given.
		/// </summary>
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
	/// <summary>
	/// TextBox definition;
	/// </summary>
	public class QRCTTextBox:QRCTCustomControl
	{
		/// <summary>
		/// A non-empty Label adds a Label control at the right edge of the box; LabelWidth and
		/// LabelHeight fall back to defaults when zero or less.
		/// </summary>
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
	/// <summary>
	/// Button class definition;
	/// </summary>
	public class QRCTButton:QRCTCustomControl
	{
		[XmlAttribute]
		public string Text;
	}
	/// <summary>
	/// ComboBox definition;
	/// </summary>
	public class QRCTComboBox:QRCTCustomControl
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
		/// Copied into an ArrayList and bound to the ComboBox through ComboDataBind.
		/// </summary>
		public CFtmComboItem[] Items;
	}
	/// <summary>
	/// CheckedListBox class definition;
	/// </summary>
	public class QRCTCheckedListBox:QRCTCustomControl
	{
		[XmlAttribute]
		public string Label;
		[XmlAttribute]
		public int LabelWidth;
		[XmlAttribute]
		public int LabelHeight;
		public CFtmCheckedListItem[] Items;
	}
	/// <summary>
	/// CheckBox class definition;
	/// </summary>
	public class QRCTCheckBox:QRCTCustomControl
	{
		[XmlAttribute]
		public string Text;
		[XmlAttribute]
		public bool Checked;
	}

	#region Root element definition;
	/// <summary>
	/// The element name of each APIs entry picks its subclass, and pageTitle and menuName come from
	/// the WindowTitle and MenuItemName attributes.
	/// </summary>
	[XmlRoot(Namespace = "", IsNullable = false)]
	public class QRCTCustomAPIPage
	{
		[XmlAttribute("WindowTitle")]
		public string pageTitle;
		[XmlAttribute("MenuItemName")]
		public string menuName;

		[XmlArrayItem("QMSLFuncAPI", typeof(QRCTCustomTestAPI))]
		[XmlArrayItem("SendSyncAPI", typeof(QRCTSendSyncAPI))]
		[XmlArrayItem("FTMLogAPI", typeof(QRCTFtmLogAPI))]
		[XmlArrayItem("StatusLogAPI", typeof(QRCTStatusLogAPI))]
		public QRCTCustomAPI[] APIs;
	}
	#endregion
	
	[Serializable]
	public class QRCTCustomAPI
	{
		[XmlAttribute]
		public string apiTitle;
		[XmlAttribute]
		public QRCTCUSTOMAPIPOSITION AttachDirection;
	}

	public class QRCTCustomTestAPI:QRCTCustomAPI
	{
		/// <summary>
		/// XmlElement has no wrapper element, so each QMSLFuncAction sits directly under the API
		/// element, one element per action.
		/// </summary>
		[XmlElement("QMSLFuncAction")]
		public QRCTCustomAPIAction[] actions;
		[XmlArrayItem("TextBox", typeof(QRCTTextBox))]
		[XmlArrayItem("Button", typeof(QRCTButton))]
		[XmlArrayItem("ComboBox", typeof(QRCTComboBox))]
		[XmlArrayItem("CheckedListBox", typeof(QRCTCheckedListBox))]
		[XmlArrayItem("CheckBox", typeof(QRCTCheckBox))]
		public QRCTCustomControl[] controls;
	}

	public class QRCTSendSyncAPI:QRCTCustomAPI
	{
		[XmlElement("SendSyncAction")]
		public QRCTSendSyncAction[] actions;
		[XmlArrayItem("TextBox", typeof(QRCTTextBox))]
		[XmlArrayItem("Button", typeof(QRCTButton))]
		[XmlArrayItem("ComboBox", typeof(QRCTComboBox))]
		[XmlArrayItem("CheckedListBox", typeof(QRCTCheckedListBox))]
		[XmlArrayItem("CheckBox", typeof(QRCTCheckBox))]
		public QRCTCustomControl[] controls;
	}
}
