/*
 * Defines classes that XmlSerializer maps to and from an instrument configuration file: a root
 * element named "root" holding one instrument list, a base interface record with a name, a GPIB
 * record with board and address values, and a per-instrument record. Each property is read from or
 * written to the element named in its attribute.
 */
using System.Xml.Serialization;

namespace RALNOZA.TILib.InstrumentConfigureFile
{
	[XmlRoot("root")]
	public class ConfigureFile
	{
		private InstrumentConfList theList;

		/// <summary>
		/// The list is created up front, so TheList is not null for a new object or when the file
		/// has no InstrumentConfList element.
		/// </summary>
		public ConfigureFile()
		{
			theList=new InstrumentConfList();
		}

		[XmlElement("InstrumentConfList")]
		public InstrumentConfList TheList
		{
			get{return theList;}
			set{theList=value;}
		}

	}
	
	public class InterfaceConf
	{
		string name;

		/// <summary>
		/// XmlIgnore keeps Name out of the file, so its value comes only from code, such as the
		/// "IGPIB" set by GPIBConf.
		/// </summary>
		[XmlIgnore]
		public string Name
		{
			get{return name;}
			set{name=value;}
		}
	}

	public class GPIBConf: InterfaceConf
	{		
		int boardID;
		byte primaryAddr;
		byte secondAddr;
		public GPIBConf()
		{
			Name="IGPIB";
		}
		[XmlElement("BoardID")]
		public int BoardID
		{
			get{return boardID;}
			set{boardID=value;}
		}
		[XmlElement("PrimAddress")]
		public byte PrimAddress
		{
			get{return primaryAddr;}
			set{primaryAddr=value;}
		}
		[XmlElement("ScndAddress")]
		public byte ScndAddress
		{
			get{return secondAddr;}
			set{secondAddr=value;}
		}
	}
	
	public class InstrumentConf
	{
		ItemList requiredInterfaces;
		ItemList resourceIDs;
		string model;
		string driverDLL;
		string simulationMode;
		string deviceOpenTime;
		InterfaceType theInterface;
		OptionalConfigInfoList configInfoList;
		string enabled;

		/// <summary>
		/// Enabled defaults to the text "True", so a file without an Enabled element yields "True".
		/// Both item lists start empty, while configInfoList and deviceOpenTime stay null unless
		/// their elements are present.
		/// </summary>
		public InstrumentConf()
		{
			requiredInterfaces=new ItemList();
			resourceIDs=new ItemList();
			model=null;
			driverDLL=null;
			theInterface=null;
			simulationMode=null;
			enabled="True";
		}

		[XmlElement("RequiredDriverInterfaceList")]
		public ItemList RequiredInterfaces
		{
			get{return requiredInterfaces;}
			set{requiredInterfaces=value;}
		}

		[XmlElement("ResourceIDList")]
		public ItemList ResourceIDs
		{
			get{return resourceIDs;}
			set{resourceIDs=value;}
		}

		[XmlElement("Model")]
		public string Model
		{
			get{return model;}
			set{model=value;}
		}

		[XmlElement("DriverDLL")]
		public string DriverDLL
		{
			get{return driverDLL;}
			set{driverDLL=value;}
		}

		[XmlElement("SimulationMode")]
		public string SimulationMode
		{
			get{return simulationMode;}
			set{simulationMode=value;}
		}

		[XmlElement("DeviceOpenTime")]
		public string DeviceOpenTime
		{
			get{return deviceOpenTime;}
			set{deviceOpenTime=value;}
		}
		
		[XmlElement("HardwareInterface")]
		public InterfaceType TheInterface
		{
			get{return theInterface;}
			set{theInterface=value;}
		}

		[XmlElement("OptionalConfigInfoList")]
		public OptionalConfigInfoList ConfigInfoList
		{
			get{return configInfoList;}
			set{configInfoList=value;}
		}

		[XmlElement("Enabled")]
		public string Enabled
		{
			get{return enabled;}
			set{enabled=value;}
		}
		
	}
}
