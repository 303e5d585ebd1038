#region Using Directives

using System;
using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.FM.Packets
{
    /// <summary>
    /// Provides type-specific information about the packet class.
    /// </summary>
    public class TuneInfo : PacketInfoBase
    {
        #region Constructors

        /// <summary>
        /// Create an instance of the class wrapping a <see cref="Tune"/> type of packet.
        /// </summary>
        public TuneInfo(Tune packet)
            : base(packet)
        {
            // The field list is built here so the UI can show the fields as soon as the wrapper
            // exists.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region Properties

        /// <summary>
        /// This tunes 100 kHz channels and the tuning offset is added on to the tuned frequency.  By default, this
        /// is 87500k (i.e., 87.5MHz), which is 
        /// NOT the base frequency for the NXP SAF7706LHN FM controller (which is 76.0MHz).  Instead the 87500k is a 
        /// starting point for this module's current demonstration that requires a minimum tune frequency (without the 
        /// offset) to be such that 87.5MHz + MinimumTuneFrequency > 87.5 MHz.
        /// </summary>
        public static uint TuneOffset
        {
            // The offset is static, so every TuneInfo shares it and changing it alters the
            // conversion for all Tune packets at once.
            get { return TuneInfo.tuneOffset; }
            set { TuneInfo.tuneOffset = value; }
        }

        /// <summary>
        /// Provide a nicer looking name for the packet type.
        /// </summary>
        public override string Name
        {
            get { return "Tune"; }
        }

        /// <summary>
        /// Gets name of the display group that this packet belongs in.
        /// </summary>
        public override string DisplayGroup
        {
            get { return "Control"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Update information about the fields that are packet-type specific so a UI can display the information to
        /// a user.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            Tune packet = (Tune)this.packet;   // cast base class packet type to specific packet type

            // The list is rebuilt from scratch on every call, so repeated refreshes never
            // duplicate entries.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Register Address",
                RegisterMapInfo.RegisterMapToDescription(),
                8,
                FormatValue(packet.UserFields.RegisterAddress, 8),
                RegisterMapInfo.RegisterMapToString(RegisterMapInfo.ValueToRegisterMap(packet.UserFields.RegisterAddress)))
			);
            // This field is entered as a displayed kHz value, so edits pass through
            // ConvertFieldDisplayedTextToHexString before reaching the packet.
            fieldInfoList.Add(new PacketFieldInfo("Tune Frequency",
				"Tune frequency in 100kHz units from current band's lowest frequency; enter this value as an integer frequency in kHz",
                8,
				FormatValue(packet.UserFields.TuneFrequency, 8), string.Empty, string.Empty, string.Empty, true, false, false,
				DataEntryMode.DisplayedValue)
			);
            fieldInfoList.Add(new PacketFieldInfo("Tune Control",
                string.Empty,
                8,
                FormatValue(packet.UserFields.TuneControl, 8))
			);
        }


        /// <summary>
        /// Set the packet fields based upon the field information owned by this class.
        /// </summary>
        /// <param name="index">Index of the field into the list of fields.</param>
        /// <param name="value">Hex string containing the field's value.</param>
        /// <remarks>The index is relative from 0-based, for example, adding two 
        /// additional fields into the PacketFieldInfo list in addition to
        /// the bare packet fields would make the user field values have
        /// index 2 and 3 respectively.</remarks>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            Tune packet = (Tune)this.packet;

            int i = -1;     // used to index fields in the packet from zero

            // Index 0 throws because the register address cannot be set.
            if (index == ++i)
                throw new Exception("Tried to set non-settable field RegisterAddress");
			if (index == ++i) {
				// The value reaching this line is already the hex step count produced by
				// ConvertFieldDisplayedTextToHexString, not kHz.
				packet.UserFields.TuneFrequency = Convert.ToUInt32(value, 16);
			} else if (index == ++i)
                throw new Exception("Tried to set non-settable field TuneControl");

        }

        /// <summary>
        /// For special fields, such as user fields, do a straight decimal-digit conversion from the displayed value
        /// to a hex value (represented as a string).  This is useful for the tuning frequency field, which shows
        /// a frequency rather than the 100kHz-units value that is sent in the register.
        /// </summary>
        /// <param name="fieldName">Name identifying the field whose displayed text is to be convereted.  This is
        /// the same as the packetFieldInfo.DisplayedName property calue.</param>
        /// <param name="displayedText">Displayed text (in the packetFieldInfo.DisplayedValue property) that will
        /// be converted to a hex value.</param>
        /// <returns>Hex value suited for the register being displayed, expressed as a string.</returns>
        /// <remarks>The base class must be explicitly called so the device-specific field types are taken care of.</remarks>
        public override string ConvertFieldDisplayedTextToHexString(string fieldName, string displayedText)
        {
            // The match is on the exact displayed name, so renaming the field in
            // UpdateFieldInfoFromPacket silently skips this conversion.
            if (fieldName == "Tune Frequency")
            {
                // The text is parsed as decimal kHz; non-numeric or negative text throws.
                uint value = Convert.ToUInt32(displayedText);
                // The check comes before the subtraction because an unsigned subtraction below the
                // offset would wrap to a huge value instead of failing.
                if (value < tuneOffset)
                    throw new Exception("Frequency cannot be smaller than the tune offset of " + tuneOffset.ToString());

                // Integer division drops any remainder below one step; for example 98700 with the
                // default offset 87500 gives 11200 / 100 = 112, sent as "70", and 98750 also gives
                // "70".
                return ((value - tuneOffset) / 100).ToString("X");
            }

            return base.ConvertFieldDisplayedTextToHexString(fieldName, displayedText);
        }

        /// <summary>
        /// For special fields, such as user fields, do a straight decimal-digit conversion from the field value to
        /// a displayed value (represented as a string).  This is useful for the tuning frequency field, which shows
        /// a frequency rather than the 100kHz-units value that is sent in the register.
        /// </summary>
        /// <param name="fieldName">Name identifying the field whose value is to be formatted.</param>
        /// <param name="hexString">Value to be converted.</param>
        /// <returns>String representation of the value, suined for display.</returns>
        /// <remarks>The base class must be explicitly called so the device-specific field types are taken care of.</remarks>
        public override string ConvertFieldHexStringToDisplayedText(string fieldName, string hexString)
        {
            // This reverses the step conversion; for example "70" is 112 steps, and 112 * 100 +
            // 87500 = 98700 kHz.
            if (fieldName == "Tune Frequency")
                return (Convert.ToUInt32(hexString, 16) * 100 + tuneOffset).ToString();

            return base.ConvertFieldHexStringToDisplayedText(fieldName, hexString);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Tune offset for the Tune packet, which converts its low-level settings (which are specified in 100kHz 
        /// increments in register U_DATA1).
        /// </summary>
        private static uint tuneOffset = 87500;

        #endregion
    }
}
