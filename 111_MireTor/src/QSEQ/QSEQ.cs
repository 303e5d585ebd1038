/*
 * Defines the object model that XmlSerializer maps to and from a configuration document whose root
 * element is named root after the class. The document holds station details and one device
 * session, which lists library files and device groups, and each group lists its resources and
 * devices. All data lives in plain properties, and attributes alone decide which values become XML
 * attributes, child elements or element text. Lists are BindingList so that bound views receive
 * ListChanged events when items are added or removed.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace QSEQ {
	/// <summary>
	/// With no XmlRoot attribute, XmlSerializer names the document element after the class, so a
	/// document must start with a root element, lowercase.
	/// </summary>
	[Serializable()]
	public class root {
		
		private StationConfigSession stationConfigSession = null;
		private DeviceConfigSession deviceConfigSession = null;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; both sessions stay null until
		/// assigned or read from XML.
		/// </summary>
		public root() 
		{ 
		}

		
		/// <summary>
		/// Giving only Type, with no name, makes the element name the property name,
		/// StationConfigSession.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(StationConfigSession))]
		public StationConfigSession StationConfigSession {
			get {
				return this.stationConfigSession;
			}
			set {
				this.stationConfigSession = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(DeviceConfigSession))]
		public DeviceConfigSession DeviceConfigSession {
			get {
				return this.deviceConfigSession;
			}
			set {
				this.deviceConfigSession = value;
			}
		}
	}
	
	[Serializable()]
	public class StationConfigSession {
		/// <summary>
		/// Holds a single string per instance, despite the plural field name.
		/// </summary>
		private String testerNames;
		private String domainNames;

		public StationConfigSession() { }

		[System.Xml.Serialization.XmlElementAttribute("TesterName")]
		public String TesterName {
			get {
				return this.testerNames;
			}
			set {
				this.testerNames = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("DomainName")]
		public String DomainName {
			get {
				return this.domainNames;
			}
			set {
				this.domainNames = value;
			}
		}
	}
	
	[Serializable()]
	public class DeviceConfigSession {
		
		private string sequenceLogFileNameTemplate;
		private string xMLLogStyleSheet;
		private string xMLLogFileNameTemplate;
		private Libraries libraries;
		private DeviceGroups deviceGroups;

		public DeviceConfigSession() { }
		
		[System.Xml.Serialization.XmlElementAttribute("SequenceLogFileNameTemplate")]
		public string SequenceLogFileNameTemplate {
			get {
				return this.sequenceLogFileNameTemplate;
			}
			set {
				this.sequenceLogFileNameTemplate = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("XMLLogStyleSheet")]
		public string XMLLogStyleSheet {
			get {
				return this.xMLLogStyleSheet;
			}
			set {
				this.xMLLogStyleSheet = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("XMLLogFileNameTemplate")]
		public string XMLLogFileNameTemplate {
			get {
				return this.xMLLogFileNameTemplate;
			}
			set {
				this.xMLLogFileNameTemplate = value;
			}
		}
		
		/// <summary>
		/// XmlElement with no name here names the element Libraries and nests the DLL items inside
		/// it.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Libraries))]
		public Libraries Libraries {
			get {
				return this.libraries;
			}
			set {
				this.libraries = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(DeviceGroups))]
		public DeviceGroups DeviceGroups {
			get {
				return this.deviceGroups;
			}
			set {
				this.deviceGroups = value;
			}
		}
	}
	
	[Serializable()]
	public class Libraries {
		
		private BindingList<DLLs> dlls;

		/// <summary>
		/// The DLL list is not created here, so it is null on a new instance and callers must
		/// assign a list before adding items.
		/// </summary>
		public Libraries() { }

		/// <summary>
		/// XmlElement on a list writes each item as a repeated DLL element directly under
		/// Libraries, with no extra wrapper; two entries give
		/// &lt;DLL&gt;a.dll&lt;/DLL&gt;&lt;DLL&gt;b.dll&lt;/DLL&gt;.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(DLLs))]
		public BindingList<DLLs> DLL {
			get {
				return this.dlls;
			}
			set {
				this.dlls = value;
			}
		}
	}
	
	[Serializable()]
	public class DLLs {
		
		private string dll;

		public DLLs() {
			
		}

		
		/// <summary>
		/// XmlText makes this string the element's text content, so &lt;DLL&gt;a.dll&lt;/DLL&gt;
		/// reads back into a DLLs item whose DLL is a.dll.
		/// </summary>
		[System.Xml.Serialization.XmlText()]
		public string DLL {
			get {
				return this.dll;
			}
			set {
				this.dll = value;
			}
		}
	}
	
	[Serializable()]
	public class DeviceGroups {
		
		private BindingList<DeviceGroup> deviceGroup;

		/// <summary>
		/// As with Libraries, the DeviceGroup list starts out null and must be assigned before
		/// items are added.
		/// </summary>
		public DeviceGroups() { }

		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(DeviceGroup))]
		public BindingList<DeviceGroup> DeviceGroup {
			get {
				return this.deviceGroup;
			}
			set {
				this.deviceGroup = value;
			}
		}
	}

	[Serializable()]
	public class DeviceGroup {
		
		private string id;
		private Resources resources;
		private string deviceLogFileNameTemplate;
		private BindingList<Device> device;

		/// <summary>
		/// Creating the resources holder and an empty device list up front lets code add resources
		/// or devices to a new group without null checks.
		/// </summary>
		public DeviceGroup() {
			this.Resources = new Resources();
			this.Device = new BindingList<Device>();
		}
		
		/// <summary>
		/// Written as an ID attribute on the DeviceGroup element, not as a child element.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("ID")]
		public string ID {
			get {
				return this.id;
			}
			set {
				this.id = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Resources))]
		public Resources Resources {
			get {
				return this.resources;
			}
			set {
				this.resources = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("DeviceLogFileNameTemplate")]
		public string DeviceLogFileNameTemplate {
			get {
				return this.deviceLogFileNameTemplate;
			}
			set {
				this.deviceLogFileNameTemplate = value;
			}
		}
		
		/// <summary>
		/// Devices repeat as Device elements directly inside DeviceGroup, with no wrapper element
		/// around them.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Device))]
		public BindingList<Device> Device {
			get {
				return this.device;
			}
			set {
				this.device = value;
			}
		}
	}
	
	[Serializable()]
	public class Resources {
		
		private BindingList<Resource> resource;

		public Resources()
		{
			// Starts empty so that resources can be added at once; the Resources created in the
			// DeviceGroup constructor relies on this.
			this.Resource = new BindingList<Resource>();
		}

		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Resource))]
		public BindingList<Resource> Resource {
			get {
				return this.resource;
			}
			set {
				this.resource = value;
			}
		}
	}
	
	[Serializable()]
	public class Resource {
		
		private string _name;
		private string _config;

		public Resource() { }

		
		/// <summary>
		/// Lowercase property and attribute names match the name and config attributes of a
		/// Resource element.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("name")]
		public string name {
			get {
				return this._name;
			}
			set {
				this._name = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("config")]
		public string config {
			get {
				return this._config;
			}
			set {
				this._config = value;
			}
		}
	}
	
	/// <summary>
	/// Mixes forms: ID, NOTINUSE and UUT are attributes of the Device element, while Type and
	/// ConfigString are its child elements.
	/// </summary>
	[Serializable()]
	public class Device {
		
		private string id;
		private string notInUse;
		private string uut;
		private string type;
		private string configString;

		public Device() { }

		
		[System.Xml.Serialization.XmlAttributeAttribute("ID")]
		public string ID {
			get {
				return this.id;
			}
			set {
				this.id = value;
			}
		}
		
		/// <summary>
		/// Kept as a string rather than a bool, so the attribute text is stored exactly as written
		/// and any meaning is left to the code that reads it.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute("NOTINUSE")]
		public string NOTINUSE {
			get {
				return this.notInUse;
			}
			set {
				this.notInUse = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute("UUT")]
		public string UUT {
			get {
				return this.uut;
			}
			set {
				this.uut = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("Type")]
		public string Type {
			get {
				return this.type;
			}
			set {
				this.type = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("ConfigString")]
		public string ConfigString {
			get {
				return this.configString;
			}
			set {
				this.configString = value;
			}
		}
	}
}
