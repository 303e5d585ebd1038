using System.Xml.Serialization;

namespace RALNOZA.TILib.InstrumentConfigureFile
{
	/// <summary>
	/// The instrument list of a configuration file: the defaults for every section, then the
	/// Instruments sections.
	/// </summary>
	public class InstrumentConfList
	{
		[XmlAttribute("FormatVersion")]
		public string FormatVersion;

		[XmlAttribute("DriverPathName")]
		public string DriverPathName;

		[XmlAttribute("InterfacePathName")]
		public string InterfacePathName;

		[XmlAttribute("SimulationMode")]
		public string SimulationMode;

		[XmlAttribute("DeviceOpenTime")]
		public string DeviceOpenTime;

		[XmlElement("Instruments")]
		public Instruments[] InstrumentSections;
	}

	/// <summary>
	/// One section of instruments sharing a driver path, interface path and mode.
	/// </summary>
	public class Instruments
	{
		[XmlAttribute("DriverPathName")]
		public string DriverPathName;

		[XmlAttribute("InterfacePathName")]
		public string InterfacePathName;

		[XmlAttribute("SimulationMode")]
		public string SimulationMode;

		[XmlAttribute("DeviceOpenTime")]
		public string DeviceOpenTime;

		[XmlElement("Instrument")]
		public InstrumentConf[] InstrumentList = new InstrumentConf[0];
	}

	/// <summary>
	/// The hardware interface of an instrument: the DLL and the partial class name to look for,
	/// and the bus settings, whose element name gives the interface.
	/// </summary>
	public class InterfaceType
	{
		[XmlElement("InterfaceDLL")]
		public string InterfaceDLL;

		[XmlElement("PartialClassName")]
		public string PartialClassName;

		[XmlElement("GPIB", typeof(GPIBConf))]
		[XmlElement("SerialPort", typeof(SerialPortConf))]
		[XmlElement("SWFacade", typeof(SWFacadeConf))]
		[XmlElement("TcpClient", typeof(TcpClientConf))]
		[XmlElement("Visa32", typeof(Visa32Conf))]
		public InterfaceConf Interface;
	}

	public class SerialPortConf : InterfaceConf
	{
		public SerialPortConf()
		{
			Name = "ISerialPort";
		}
		[XmlElement("BaudRate")]
		public int BaudRate;
		[XmlElement("PortNumber")]
		public int PortNumber;
		[XmlElement("Handshake")]
		public string Handshake;
		[XmlElement("DataBits")]
		public int DataBits;
		[XmlElement("Parity")]
		public string Parity;
		[XmlElement("StopBits")]
		public int StopBits;
	}

	public class SWFacadeConf : InterfaceConf
	{
		public SWFacadeConf()
		{
			Name = "ISWFacade";
		}
		[XmlElement("ConfigInfo")]
		public string ConfigInfo;
	}

	public class TcpClientConf : InterfaceConf
	{
		public TcpClientConf()
		{
			Name = "ITcpClient";
		}
		[XmlElement("Host")]
		public string Host;
		[XmlElement("Port")]
		public int Port;
	}

	public class Visa32Conf : InterfaceConf
	{
		public Visa32Conf()
		{
			Name = "IVisa32";
		}
		[XmlElement("Resource")]
		public string Resource;
	}

	/// <summary>
	/// Name/value pairs handed to the instrument as its OptionalConfigureInfoList.
	/// </summary>
	public class OptionalConfigInfoList
	{
		[XmlElement("InfoItem")]
		public OptionalConfigInfo[] Items;
	}

	public class OptionalConfigInfo
	{
		[XmlAttribute("Name")]
		public string ItemName;

		[XmlAttribute("Value")]
		public string ItemValue;
	}
}
