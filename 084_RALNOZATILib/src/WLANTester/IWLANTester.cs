/*
 * Defines the settings and operations that a WLAN test instrument exposes for transmitter,
 * receiver and network tests. IWLANTester covers connecting to the instrument, path-loss
 * compensation, TX and RX setup, and the individual measurements, each of which takes a timeout
 * argument. Its Standard, DataRate and Channel properties use the enums declared here.
 * IWLANTester_Network covers network setup, connecting to and disconnecting from a device, packet
 * setup and packet error rate. Where an enum value carries a real quantity, data rates are in bits
 * per second and channels are centre frequencies in MHz.
 */
namespace RALNOZA.TILib.WLANTester
{
    public enum IPAddressModes
    {
        Manual,
        DHCP
    }

    public enum WLANType
    {
        A,
        B,
        G,
        J,
        N_HT20_MIX,
        N_HT20_GRE,
        N_HT40
    }

    /// <summary>
    /// Each value is the rate in bits per second, so _5_5 is 5500000 and casting a member to int
    /// gives the number directly.
    /// </summary>
    public enum WLANDataRate
    {
        _1 = 1000000,
        _2 = 2000000,
        _5_5 = 5500000,

        _6 = 6000000,
        _9 = 9000000,
        _11 = 11000000,
        _12 = 12000000,
        _18 = 18000000,
        _24 = 24000000,
        _36 = 36000000,
        _48 = 48000000,
        _54 = 54000000,

        /// <summary>
        /// The MCS entries are declared after the legacy rates, but their values interleave with
        /// them. For example, _MCS0 at 6500000 falls between _6 and _9, so sorting by value does
        /// not follow declaration order.
        /// </summary>
        _MCS0 = 6500000,
        _MCS1 = 13000000,
        _MCS2 = 19500000,
        _MCS3 = 26000000,
        _MCS4 = 39000000,
        _MCS5 = 52000000,
        _MCS6 = 58500000,
        _MCS7 = 65000000,
    }

    /// <summary>
    /// Members are numbered from 0, so PN1 is 4, PN32 is 35 and Random is 36. Count, at 37, equals
    /// the number of members declared before it.
    /// </summary>
    public enum WLANPayload
    {
        Zeros,
        Ones,
        Alternating0101,
        Alternating1010,
        PN1,
        PN2,
        PN3,
        PN4,
        PN5,
        PN6,
        PN7,
        PN8,
        PN9,
        PN10,
        PN11,
        PN12,
        PN13,
        PN14,
        PN15,
        PN16,
        PN17,
        PN18,
        PN19,
        PN20,
        PN21,
        PN22,
        PN23,
        PN24,
        PN25,
        PN26,
        PN27,
        PN28,
        PN29,
        PN30,
        PN31,
        PN32,
        Random,
        Count
    }

    /// <summary>
    /// Values are centre frequencies in MHz. Channels 1 to 13 step by 5 from 2412, ch_14 jumps to
    /// 2484, and the ch_00_ names carry a frequency with no channel number.
    /// </summary>
    public enum WLANChannel
    {
        ch_1 = 2412,
        ch_2 = 2417,
        ch_3 = 2422,
        ch_4 = 2427,
        ch_5 = 2432,
        ch_6 = 2437,
        ch_7 = 2442,
        ch_8 = 2447,
        ch_9 = 2452,
        ch_10 = 2457,
        ch_11 = 2462,
        ch_12 = 2467,
        ch_13 = 2472,
        ch_14 = 2484,
        ch_00_4920 = 4920,
        ch_00_4940 = 4940,
        ch_00_4960 = 4960,
        ch_00_4980 = 4980,
        ch_00_5020 = 5020,
        ch_00_5040 = 5040,
        ch_00_5060 = 5060,
        ch_00_5080 = 5080,
        ch_00_5100 = 5100,
        ch_36 = 5180,
        ch_40 = 5200,
        ch_44 = 5220,
        ch_48 = 5240,
        ch_52 = 5260,
        ch_56 = 5280,
        ch_60 = 5300,
        ch_64 = 5320,
        ch_100 = 5500,
        ch_104 = 5520,
        ch_108 = 5540,
        ch_112 = 5560,
        ch_116 = 5580,
        ch_120 = 5600,
        ch_124 = 5620,
        ch_128 = 5640,
        ch_132 = 5660,
        ch_136 = 5680,
        ch_140 = 5700,
        ch_149 = 5745,
        ch_153 = 5765,
        ch_157 = 5785,
        ch_161 = 5805,
        ch_165 = 5825,
        ch_00_5845 = 5845,
        ch_00_5865 = 5865,
        ch_00_5885 = 5885,
        ch_00_5905 = 5905,
        ch_00_5925 = 5925,
        ch_00_5945 = 5945
    }
    public enum nodeType
    {
        Infrastructure_AP,
        Infrastructure_STA,
        Ad_Hoc_create,
        Ad_Hoc_join
    }

    public interface IWLANTester
    {
        WLANType Standard { get; set; }
        WLANDataRate DataRate { get; set; }
        WLANChannel Channel { get; set; }

        void ConnectToInstrument(bool reset);
        void SetAttenuation(double pathLossdB);
        void ConfigureForTX(int numberOfAverages, double refLevel, int packetLength, bool longPreamble);
        void ConfigureForRX(string waveform, double amplitude, double frameIntervalSlots);
        /// <summary>
        /// Measurement methods take a timeout and return their result directly. PerformAllTests,
        /// TestSpectrumMask and TestSpectralFlatness report pass or fail as a bool, while the
        /// others return a double or an array.
        /// </summary>
        bool PerformAllTests(double timeout);
        bool TestSpectrumMask(double timeout);
        double TestEVM(double timeout);
        double TestSignalPower(double timeout);
        double TestFrequencyError(double timeout);
        double TestBandwidth(double timeout);
        /// <summary>
        /// Both edge times come back through out parameters, which C# requires every implementation
        /// to assign before returning normally.
        /// </summary>
        void TestTransitionTime(out double riseTime, out double fallTime, double timeout);
        bool TestSpectralFlatness(double timeout);
        double[] TestPowerProfile(double timeout);
        void SetSGAmplitude(double amplitude, double epePower);
    }

    public interface IWLANTester_Network
    {
        // Overloaded interfaces of Network function, including:
        // Configure Network
        // Perform Network Connect   
        // Perform Network Disconnet
        // Configure Packet
        // Configure RX
        // Perform Packet Error Rate (PER)        
        void ConfigureNetwork(string SSID, nodeType testerNodeType, IPAddressModes ipAddressMode, string ipAddressDUT, string ipAddressTester, string subnetMask);
        // Perform Network connect
        /// <summary>
        /// Perform Network connect, it can support to connect with Infrastructure AP or STA and Ad Hoc mode.
        /// In addition, it can support to connect with IP address configuration, including Manual address and DHCP address.
        /// </summary>
        /// <returns></returns>
        bool ConnectToDevice();

        /// <summary>
        /// Perform Network connect, it can support to connect with Infrastructure AP or STA and Ad Hoc mode.
        /// In addition, it can support to connect with IP address configuration, including Manual address and DHCP address.
        /// </summary>
        /// <param name="timeout">System level timeout setting, When WLAN Tester failed to connect to device with this timeout, 
        /// the connection is failing and system will skip the measurements.</param>
        /// <returns></returns>
        bool ConnectToDevice(int timeout);

        /// <summary>
        /// Perform disconnect
        /// </summary>
        /// <returns></returns>
        bool DisconnectDevice();
        /// <summary>
        /// Confgure packet for PER measurement.
        /// </summary>
        /// <param name="packetLength"></param>
        /// <param name="payload"></param>
        /// <param name="longPreamble"></param> 
        /// <returns></returns>
        int ConfigurePacket(int packetLength, WLANPayload payload, bool longPreamble);
        /// <summary>
        /// Its parameter list differs from IWLANTester.ConfigureForRX, so a class implementing both
        /// interfaces has two separate overloads rather than one shared method.
        /// </summary>
        void ConfigureForRX(double refLevel, double amplitude, int numberOfPackets, double frameIntervalms);

        /// <summary>
        /// This timeout is given in seconds, while ConnectToDevice(int timeout) states no unit for
        /// its integer timeout.
        /// </summary>
        double testPER(double timeoutSeconds);
    }
}
