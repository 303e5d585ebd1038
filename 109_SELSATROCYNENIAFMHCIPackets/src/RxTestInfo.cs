/*
 * Presents the Rx test command as eleven editable fields, and writes edited hex strings back into
 * it. UpdateFieldInfoFromPacket builds the list in a fixed order, from de-emphasis at position 0
 * through RX gain control at position 10, and UpdatePacketFromFieldInfo resolves an index through
 * the same order. Most fields are choices whose description and displayed name come from nested
 * helper classes under RxTest.UserFieldsWrapper. Tune frequency and the two IQ lengths are plain
 * numbers. Every field here is settable.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    //
    //  Packet description
    //
    //  Use this command to put the FM engine into RX test mode, tune the FM at particular RX frequency.
    //  Make sure that Peek/Poke register has programed to set Xmode pll [16] = 0x1, before sending this command.
    //  
    //  Generated from:
    //  Event == Vendor Debug Event
    //  MessageName == RX_TEST_MODE

    //
    //  Packet implementation
    //
    public class RxTestInfo : PacketInfoBase
    {

        /// <summary>
        /// The list is built during construction, so its decoded names match the packet's values at
        /// that moment.
        /// </summary>
        public RxTestInfo(RxTest packet)
            :
            base(packet)
        {
            UpdateFieldInfoFromPacket();
        }


        public override string Name
        {
            get
            {
                return "Rx Test";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Production Test Mode";
            }
        }

        /// <summary>
        /// Clearing first keeps the list at eleven entries. The Add order is the index contract
        /// with UpdatePacketFromFieldInfo below, so inserting a field means inserting its index
        /// test at the same spot.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // typecast packet
            RxTest p = (RxTest)this.packet;

            fieldInfoList.Clear();
            // Position 0. Choice fields follow one pattern: the helper's ToDescription supplies
            // the description, and the current raw value is turned into the helper's enum with
            // ValueTo... and then into display text with ...ToString.
            fieldInfoList.Add(new PacketFieldInfo("De Emphasis",
                                                  RxTest.UserFieldsWrapper.DeEmphasisInfo.DeEmphasisToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.DeEmphasis, 8),
                                                  RxTest.UserFieldsWrapper.DeEmphasisInfo.DeEmphasisToString(RxTest.UserFieldsWrapper.DeEmphasisInfo.ValueToDeEmphasis(p.UserFields.DeEmphasis)),
                                                  "",
                                                  "1"));
            // Position 1 uses the same decoding pattern as de-emphasis.
            fieldInfoList.Add(new PacketFieldInfo("High And Low Side Injection",
                                                  RxTest.UserFieldsWrapper.HighAndLowSideInjectionInfo.HighAndLowSideInjectionToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.HighAndLowSideInjection, 8),
                                                  RxTest.UserFieldsWrapper.HighAndLowSideInjectionInfo.HighAndLowSideInjectionToString(RxTest.UserFieldsWrapper.HighAndLowSideInjectionInfo.ValueToHighAndLowSideInjection(p.UserFields.HighAndLowSideInjection)),
                                                  "",
                                                  "1"));
            // Position 2 is decoded through AntennaInfo.
            fieldInfoList.Add(new PacketFieldInfo("Antenna",
                                                  RxTest.UserFieldsWrapper.AntennaInfo.AntennaToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.Antenna, 8),
                                                  RxTest.UserFieldsWrapper.AntennaInfo.AntennaToString(RxTest.UserFieldsWrapper.AntennaInfo.ValueToAntenna(p.UserFields.Antenna)),
                                                  "",
                                                  "1"));
            // Position 3 is the only entry here given DataEntryMode.FmFreqInkHz; for display, its
            // value still goes through FormatValue with width 32.
            fieldInfoList.Add(new PacketFieldInfo("Tune Frequency",
                                                  "Frequency to tune in kHz",
                                                  32,
                                                  this.FormatValue(p.UserFields.TuneFrequency, 32),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  true,
                                                  false,
                                                  DataEntryMode.FmFreqInkHz));
            // Position 4 is stored as the raw code. Going by its description, code 3 means
            // integration over 4 bits, and no offset is applied anywhere in this class.
            fieldInfoList.Add(new PacketFieldInfo("IQ Detector Integration Length",
                                                  "IQ Signal Detector integration length (in bit intervals); values 0, 1, 2...15 corresponding to integration over 1, 2, 3...16 bits",
                                                  8,
                                                  this.FormatValue(p.UserFields.IqDetectorIntegrationLength, 8)));
            // Position 5 is also a raw code. By its description, code n means 2 to the power n, so
            // 5 means 32, but the packet keeps 5.
            fieldInfoList.Add(new PacketFieldInfo("IQ Analyzer Segment Length",
                                                  "IQ Signal Analyzer input segment length (in bit intervals); values 0, 1, 2...7 corresponding to integration over 1, 2, 4...128 power of twos",
                                                  8,
                                                  this.FormatValue(p.UserFields.IqAnalyzerSegmentLength, 8)));
            // Positions 6 to 10 return to the decoded-choice pattern.
            fieldInfoList.Add(new PacketFieldInfo("Stereo",
                                                  RxTest.UserFieldsWrapper.StereoInfo.StereoToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.Stereo, 8),
                                                  RxTest.UserFieldsWrapper.StereoInfo.StereoToString(RxTest.UserFieldsWrapper.StereoInfo.ValueToStereo(p.UserFields.Stereo)),
                                                  "",
                                                  "1"));
            fieldInfoList.Add(new PacketFieldInfo("Number Of Samples",
                                                  RxTest.UserFieldsWrapper.NumberOfSamplesInfo.NumberOfSamplesToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.NumberOfSamples, 8),
                                                  RxTest.UserFieldsWrapper.NumberOfSamplesInfo.NumberOfSamplesToString(RxTest.UserFieldsWrapper.NumberOfSamplesInfo.ValueToNumberOfSamples(p.UserFields.NumberOfSamples)),
                                                  "",
                                                  "4"));
            fieldInfoList.Add(new PacketFieldInfo("Enable RDS",
                                                  RxTest.UserFieldsWrapper.EnableRdsInfo.EnableRdsToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.EnableRds, 8),
                                                  RxTest.UserFieldsWrapper.EnableRdsInfo.EnableRdsToString(RxTest.UserFieldsWrapper.EnableRdsInfo.ValueToEnableRds(p.UserFields.EnableRds)),
                                                  "",
                                                  "1"));
            fieldInfoList.Add(new PacketFieldInfo("RDS Standard",
                                                  RxTest.UserFieldsWrapper.RdsStandardInfo.RdsStandardToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.RdsStandard, 8),
                                                  RxTest.UserFieldsWrapper.RdsStandardInfo.RdsStandardToString(RxTest.UserFieldsWrapper.RdsStandardInfo.ValueToRdsStandard(p.UserFields.RdsStandard)),
                                                  "",
                                                  "1"));
            // Position 10 is the last; an index test for it closes UpdatePacketFromFieldInfo.
            fieldInfoList.Add(new PacketFieldInfo("RX Gain Control",
                                                  RxTest.UserFieldsWrapper.RxGainControlInfo.RxGainControlToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.RxGainControl, 8),
                                                  RxTest.UserFieldsWrapper.RxGainControlInfo.RxGainControlToString(RxTest.UserFieldsWrapper.RxGainControlInfo.ValueToRxGainControl(p.UserFields.RxGainControl)),
                                                  "",
                                                  "4"));

        }

        /// <summary>
        /// Maps a list position back to a packet property. j starts at -1 and each ++j advances one
        /// position before comparing, so the tests run from 0 to 10 in list order. Values are
        /// parsed as hex, and an index outside 0 to 10 matches nothing and returns without a change
        /// or an exception. The list is not rebuilt here, so the decoded names in it stay stale
        /// until UpdateFieldInfoFromPacket runs again.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            RxTest p = (RxTest)this.packet;
            int j = -1;

            if (index == ++j)
            {
                // Convert.ToUInt32 with base 16 throws FormatException for non-hex text. The
                // result is not checked against the choices the helper knows, so any uint up to
                // FFFFFFFF is stored.
                p.UserFields.DeEmphasis = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.HighAndLowSideInjection = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.Antenna = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // Parsed as hex like every other field, so "18A88" stores 101000, which the
                // description reads as kHz. Decimal text such as "101000" would instead store
                // 1052672.
                p.UserFields.TuneFrequency = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // Stored as the raw code from the string, so a value above the described 0 to 15
                // range is kept as it is.
                p.UserFields.IqDetectorIntegrationLength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // Also a raw code: "7" stores 7, the top of the described range.
                p.UserFields.IqAnalyzerSegmentLength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.Stereo = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.NumberOfSamples = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.EnableRds = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.RdsStandard = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // This is the last position, 10; keep it in step with the final Add above.
                p.UserFields.RxGainControl = Convert.ToUInt32(value, 16);
                return;
            }

        }

    }
}
