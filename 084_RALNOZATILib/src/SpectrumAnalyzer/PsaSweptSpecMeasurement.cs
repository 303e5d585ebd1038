/*
 * Enum types for marker traces, RBW shape, noise-figure down-converter setup, OFDM constellation
 * and channel-power filter options, passed as arguments to analyzer calls such as SetRBWType,
 * SetMarkerTrace and SetNFDUTAsDownConverter.
 */
using System;

namespace RALNOZA.TILib.SpectrumAnalyzer
{
    // Marker for Demodulation: RFSPectrum, AFSPectrum, DEMod, DAVerage, DMAXimum, DMINimum
    public enum MarkerTrace
    { RFSPectrum = 0, AFSPectrum = 1, DEMod = 2, DAVerage = 3, DMAXimum = 4, DMINimum = 5}

    //RBW type - 0:3 dB, 1:6 dB, 2:Bin Width, 3:ENBW
    public enum RBWType
    { Three_dB = 0, Six_dB = 1, BinWidth = 2, ENBW = 3,
 /// <summary>
 /// IDBC and FFT take the next values, 4 and 5; RBW is an alias of Six_dB, so both names share 1.
 /// </summary>
 IDBC,
 FFT,
 RBW = Six_dB
    }



    public enum NFDUTFreqContextEnum
    {
        NFDUT_RFDUTInput = 0,
        NFDUT_IFSAInput = 1
    }

    public enum NFDUTSideBandEnum
    {
        NFDUT_LSB = 0,
        NFDUT_USB = 1,
        NFDUT_DSB = 2
    }

    /// <summary>
    /// Same members and values as NFDUTFreqContextEnum but a separate type, so moving between them
    /// needs a cast through int.
    /// </summary>
    public enum NfdutFreqContextEnum
    {
        NFDUT_RFDUTInput = 0,
        NFDUT_IFSAInput = 1
    }

    public enum NfdutSideBandEnum
    {
        NFDUT_LSB = 0,
        NFDUT_USB = 1,
        NFDUT_DSB = 2
    }

    public enum MarkerResult
    {
        INTEGRATION = 0,
        DENSITY = 1,
        PEAK = 2
    }

	// OFDM Type - 0:Auto detect, 1:BPSK, 2:QPSK, 3:16 QAM, 4:64 QAM
    public enum OFDMType
    {
	    AutoDetect = 0, BPSK = 1, QPSK = 2, QAM16 =3 , QAM64 = 4
    }


    public enum ChannelPowerDTUpperBand1GhzRBW
    {
        NONE = -2, Symmetric = 0, GAUSSIAN = 1, RRC = 2
    }

    public enum ChannelPowerDTUpperBand1GhzTrace
    {
		NONE = -2, RED = 0, WHITE = 1, OFF = 3	// Off is new in SW
    }


    public enum ChannelPowerRRCMask
    {
        Signal = 0, FrontEnd = 1
    }

    public enum ChannelPowerRRCMeasType
    {
        SYMBol = 0, FULL = 1
    }

    public enum ChannelPowerRRCFilterMeasure
    {
        /// <summary>
        /// RRC is 2 here but 1 in the reference enum, which has no Auto, so map between them by
        /// name, not by value.
        /// </summary>
        Off = 0, Auto = 1, RRC = 2, Rectangle = 3, SAWsampl = 4, Hanning = 5, Binomial2 = 6
    }

    public enum ChannelPowerRRCFilterReference
    {
        Off = 0, RRC = 1, Rectangle = 2, SAWsampl = 3, Hanning = 4, Binomial2 = 5
    }
}
