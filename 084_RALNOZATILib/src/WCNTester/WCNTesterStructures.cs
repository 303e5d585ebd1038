using System;

namespace RALNOZA.TILib.WCNTester
{
	/// <summary>
	/// Object which provides information on WCNTester capabilities
	/// </summary>
	public class Capabilities
	{
		/// <summary>
		/// Whether MIMO is supported
		/// </summary>
		public bool mimo;
		/// <summary>
		/// Whether a warmup packet is needed in order to get proper measurements
		/// </summary>
		public bool needWarmupPacket;
		/// <summary>
		/// Whether multiple packets are supported for waveform playback in the VSG
		/// </summary>
		public bool multipacketCapture;
		/// <summary> Whether MAC Address Override is supported </summary>
		public bool macAddressOverrideSupported;
		/// <summary>
		/// Whether to use measurement segment offset and duration parameters
		/// </summary>
		public bool useSegmentMargins;
		/// <summary>
		/// Whether to CompositeEVM Measurement is supported
		/// </summary>
		public bool CompositeEVMSupported;

		/// <summary> Constructor which sets values to default value</summary>
		public Capabilities()
		{
			// Every capability defaults to false, so each tester must turn on what it supports.
			mimo = false;
			needWarmupPacket = false;
			multipacketCapture = false;
			macAddressOverrideSupported = false;
			useSegmentMargins = false;
			CompositeEVMSupported = false;
		}
	}
	/// <summary>
	/// Contains information about the configuration to be used throughout a single test
	/// </summary>
	public class ListWlan
	{
		/// <summary>
		/// These fields are static, so every ListWlan instance shares one value for each. Setting
		/// ListCount or the timing values on any instance changes them for all tests in the
		/// process.
		/// </summary>
		private static int _listCount;
		private static int _measOffsetMsec;
		private static int _measDurationMsec;
		private static int _segmentDurationMsec;
		private static int _vsaNumAverages;
		private static int _vsgNumPackets;

		/// <summary>
		/// These fields are per instance, so each ListWlan entry carries its own operation, ports,
		/// frequencies and power.
		/// </summary>
		private int _operation;
		private string _testSelection;

		/// <summary>
		/// For example, a mask of 0x5 selects ports 1 and 3.
		/// </summary>
		private uint _portMask;
		private uint _portBonding;
		private double _chFreqHz;
		private double _chFreqHz2;
		private double _powerDbm;

		/// <summary>
		/// Static accessor for number of ListWLAN elements in each array associated with the test.
		/// </summary>
		public static int ListCount { get { return _listCount; } set { _listCount = value; } }
		/// <summary>
		/// Static accessor for an offset from the start of each capture in milliseconds.
		/// <para> The measurement will be made after the offset.</para>
		/// </summary>
		public static int MeasurementOffsetMsec { get { return _measOffsetMsec; } set { _measOffsetMsec = value; } }
		/// <summary>
		/// Static accessor for the duration of the measurement.
		/// </summary>
		public static int MeasurementDurationMsec { get { return _measDurationMsec; } set { _measDurationMsec = value; } }
		/// <summary>
		/// Static accessor for SegmentDurationMsec.
		/// </summary>
		public static int SegmentDurationMsec { get { return _segmentDurationMsec; } set { _segmentDurationMsec = value; } }
		/// <summary>
		/// Static accessor for for the number of averages to use for VSA measurements.
		/// </summary>
		public static int VsaNumAverages { get { return _vsaNumAverages; } set { _vsaNumAverages = value; } }
		/// <summary>
		/// Static accessor for the number of packet repetitions
		/// </summary>
		public static int VsgNumPackets { get { return _vsgNumPackets; } set { _vsgNumPackets = value; } }
		/// <summary>
		/// Accessor for the operation to be performed
		/// </summary>
		public int Operation { get { return _operation; } set { _operation = value; } }
		/// <summary>
		/// Accessor for the test selection such as HiSpeed or TxPower2Send
		/// <para>Note: Specific values are test-dependent </para>
		/// </summary>
		public string TestSelection { get { return _testSelection; } set { _testSelection = value; } }

		/// <summary>
		/// Encodes which ports are to be selected. Bit 0 = Port 1, Bit 1 = Port 2, etc
		/// <para> 1 = selected, 0 = lmit </para>
		/// <para> Unwanted ports will be masked. </para>
		/// </summary>
		public uint PortMask { get { return _portMask; } set { _portMask = value; } }
		/// <summary>
		/// Accessor for port bonding, used for certain MIMO measurements.
		/// </summary>
		public uint PortBonding { get { return _portBonding; } set { _portBonding = value; } }
		/// <summary>
		/// Accessor for the channel frequency in Hz
		/// </summary>
		public double ChFreqHz { get { return _chFreqHz; } set { _chFreqHz = value; } }
		/// <summary>
		/// Accessor for the right edge frequency of an operating channel when a punctured channel is used.
		/// </summary>
		public double ChFreqHz2 { get { return _chFreqHz2; } set { _chFreqHz2 = value; } }
		/// <summary>
		/// Accessor for the desired output power of the channel in dBm.
		/// </summary>
		public double PowerDbm { get { return _powerDbm; } set { _powerDbm = value; } }
	}

	/// <summary>
	/// Encodes data for WlanRate which has a different Value for 11ax and legacy
	/// </summary>
	public class ListWlanEnum
	{
		private WLAN_RATE _wlanRate;

		/// <summary>
		/// Encodes which DataRate is to be used for measurement/playback.
		/// </summary>
		public WLAN_RATE WlanRate { get { return _wlanRate; } set { _wlanRate = value; } }
	}
}
