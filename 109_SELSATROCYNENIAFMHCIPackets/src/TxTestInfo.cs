/*
 * Presents the Tx test command as nine editable fields, and writes edited hex strings back into
 * it. UpdateFieldInfoFromPacket adds them in a fixed order, from enable RDS at position 0 through
 * the mono modulation multiplier at position 8, and UpdatePacketFromFieldInfo reaches each one by
 * the same position. The four choice fields take their description and display text from helper
 * classes under TxTest.UserFieldsWrapper. Tune frequency and the four modulation multipliers are
 * plain numbers.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    //
    //  Packet description
    //
    //  Use this command to put the FM engine into TX test mode, tune the FM at particular TX frequency.
    //  Make sure that Peek/Poke register has programed to set Xmode pll [16] = 0x1, before sending this command.
    //  
    //  Generated from:
    //  Event == Vendor Debug Event
    //  MessageName == TX_TEST_MODE

    //
    //  Packet implementation
    //
    public class TxTestInfo : PacketInfoBase
    {

        /// <summary>
        /// Fills the nine entries at construction, decoding each choice from the packet's current
        /// value.
        /// </summary>
        public TxTestInfo(TxTest packet)
            :
            base(packet)
        {
            UpdateFieldInfoFromPacket();
        }


        public override string Name
        {
            get
            {
                return "Tx Test";
            }
        }

        /// <summary>
        /// Returns the same group text as every other packet info class in this document.
        /// </summary>
        public override string DisplayGroup
        {
            get
            {
                return "Production Test Mode";
            }
        }

        /// <summary>
        /// Clears and then adds in a fixed order, so repeated calls give the same nine entries and
        /// positions. This order differs from RxTestInfo, so indexes cannot be shared between the
        /// two classes.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // typecast packet
            TxTest p = (TxTest)this.packet;

            fieldInfoList.Clear();
            // Position 0. The value is turned into EnableRdsInfo's enum by ValueToEnableRds and
            // then into text by EnableRdsToString; positions 1 to 3 follow the same pattern with
            // their own helpers.
            fieldInfoList.Add(new PacketFieldInfo("Enable RDS",
                                                  TxTest.UserFieldsWrapper.EnableRdsInfo.EnableRdsToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.EnableRds, 8),
                                                  TxTest.UserFieldsWrapper.EnableRdsInfo.EnableRdsToString(TxTest.UserFieldsWrapper.EnableRdsInfo.ValueToEnableRds(p.UserFields.EnableRds)),
                                                  "",
                                                  "1"));
            fieldInfoList.Add(new PacketFieldInfo("Pre Emphasis",
                                                  TxTest.UserFieldsWrapper.PreEmphasisInfo.PreEmphasisToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.PreEmphasis, 8),
                                                  TxTest.UserFieldsWrapper.PreEmphasisInfo.PreEmphasisToString(TxTest.UserFieldsWrapper.PreEmphasisInfo.ValueToPreEmphasis(p.UserFields.PreEmphasis)),
                                                  "",
                                                  "1"));
            fieldInfoList.Add(new PacketFieldInfo("Stereo",
                                                  TxTest.UserFieldsWrapper.StereoInfo.StereoToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.Stereo, 8),
                                                  TxTest.UserFieldsWrapper.StereoInfo.StereoToString(TxTest.UserFieldsWrapper.StereoInfo.ValueToStereo(p.UserFields.Stereo)),
                                                  "",
                                                  "1"));
            fieldInfoList.Add(new PacketFieldInfo("Enable Pre Emphasis",
                                                  TxTest.UserFieldsWrapper.EnablePreEmphasisInfo.EnablePreEmphasisToDescription(),
                                                  8,
                                                  this.FormatValue(p.UserFields.EnablePreEmphasis, 8),
                                                  TxTest.UserFieldsWrapper.EnablePreEmphasisInfo.EnablePreEmphasisToString(TxTest.UserFieldsWrapper.EnablePreEmphasisInfo.ValueToEnablePreEmphasis(p.UserFields.EnablePreEmphasis)),
                                                  "",
                                                  "1"));
            // Position 4 has width 32 and DataEntryMode.FmFreqInkHz as its last argument.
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
            // Positions 5 to 8 have no decoding helper. The raw multiplier is formatted with width
            // 8, and the scaling given in each description is not applied in this class.
            fieldInfoList.Add(new PacketFieldInfo("Modulation Multiplier For Stereo",
                                                  "Modulation multiplier for stereo (0x80 = 42.75%)",
                                                  8,
                                                  this.FormatValue(p.UserFields.ModulationMultiplierForStereo, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Modulation Multiplier For Pilot",
                                                  "Modulation multiplier for 19 kHz pilot (0x80 = 9.5%)",
                                                  8,
                                                  this.FormatValue(p.UserFields.ModulationMultiplierForPilot, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Modulation Multiplier For RDS",
                                                  "Modulation multiplier for RDS (0x80 = 9.5%)",
                                                  8,
                                                  this.FormatValue(p.UserFields.ModulationMultiplierForRds, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Modulation Multiplier For Mono",
                                                  "Modulation multiplier for Mono (L+R) (0x80 = 42.75%)",
                                                  8,
                                                  this.FormatValue(p.UserFields.ModulationMultiplierForMono, 8)));

        }

        /// <summary>
        /// Takes a position and a hex string and sets the matching property. j goes from -1 to 0 on
        /// the first test and advances once per test, so positions 0 to 8 line up with the Add
        /// order. An index outside that range returns silently with no change. The list is not
        /// rebuilt, so displayed names stay old until UpdateFieldInfoFromPacket runs.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            TxTest p = (TxTest)this.packet;
            int j = -1;

            if (index == ++j)
            {
                // Convert.ToUInt32 with base 16 throws FormatException on non-hex text before the
                // assignment, leaving the old value in place.
                p.UserFields.EnableRds = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.PreEmphasis = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.Stereo = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // Stored raw; the helper's list of choices is not consulted when writing.
                p.UserFields.EnablePreEmphasis = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // Also parsed as hex, so "1869F" stores 99999.
                p.UserFields.TuneFrequency = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // Stored raw with no range limit, so "180" stores 384 even though the list shows
                // width 8.
                p.UserFields.ModulationMultiplierForStereo = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.ModulationMultiplierForPilot = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                p.UserFields.ModulationMultiplierForRds = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++j)
            {
                // Position 8 is the last test, and it must stay matched with the final Add above.
                p.UserFields.ModulationMultiplierForMono = Convert.ToUInt32(value, 16);
                return;
            }

        }

    }
}
