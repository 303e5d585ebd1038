/*
 * Turns a packet-bytes XML log into ATE translator input text and lets the user save it. The file
 * is scanned line by line with plain substring tests, not an XML parser: each opening packet tag
 * starts a fresh PacketInfo, later tag lines set its flags and data, and the closing tag passes it
 * to AddPacketInfo, which appends formatted lines to the preview box. The expected order is choose
 * or type a path, translate, then save. Saving writes whatever text the preview box holds at that
 * moment.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC
{
    public partial class NFCATETranslationUserControl : UserControlBase
    {
        public NFCATETranslationUserControl()
            : base("ATE Translation")
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the first dialog is pointed at the executable's folder, so later dialogs are not
        /// forced back there.
        /// </summary>
        private bool packetBytesXMLFileDirectorySet = false;
        private void buttonChoosePacketBytesXMLFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            if (!packetBytesXMLFileDirectorySet)
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                packetBytesXMLFileDirectorySet = true;
            }

            openFileDialog.Filter = "Xml Files (*.xml)|*.xml|All Files (*.*)|*.*";

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.textBoxPacketBytesXMLFile.Text = openFileDialog.FileName;
        }

        /// <summary>
        /// Flags are checked in AddPacketInfo in the order I2C write, I2C read, read response, NFC
        /// command, NFC event, and the first one set decides the output. A packet with no flag set
        /// adds nothing.
        /// </summary>
        private struct PacketInfo
        {
            public bool Outgoing;
            public bool Incoming;
            public bool I2cReadPacket;
            public bool I2cReadResponsePacket;
            public bool I2cWritePacket;
            public bool NfcCommandPacket;
            public bool NfcEventPacket;
            public string Data;
        }

        private string[] sourceFileLines;
        /// <summary>
        /// Each tag must sit on its own line because at most one branch runs per line. Tags that
        /// name the packet must come before the Type line, since the command and event branches
        /// test the I2C flags already set. The slave address stays 0 until a SlaveAddressHex line
        /// is read, and it carries over to every later packet.
        /// </summary>
        private void buttonTranslateFile_Click(object sender, EventArgs e)
        {
            // AddPacketInfo only appends, so without this clear a second translation would add to
            // the first.
            this.textBoxATEFilePreview.Clear();

            // The text box must hold a readable path; otherwise the error is shown in a message box.
            try
            {
                sourceFileLines = File.ReadAllLines(this.textBoxPacketBytesXMLFile.Text);
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowNormalBox("Error reading packet bytes file: " + ex.Message);
                return;
            }

            PacketInfo packetInfo = new PacketInfo();
            byte slaveAddressByte = 0;
            foreach (string sourceFileLine in sourceFileLines)
            {
                if (sourceFileLine.Contains("<SlaveAddressHex>"))
                {
                    string slaveAddressString = sourceFileLine.Replace("<SlaveAddressHex>", "").Replace("</SlaveAddressHex>", "").Trim();
                    // A value that isn't a single hex byte makes Convert.ToByte throw, and nothing
                    // in this handler catches it.
                    slaveAddressByte = Convert.ToByte(slaveAddressString, 16);
                }
                else if (sourceFileLine.Contains("<OutgoingPacket>") || sourceFileLine.Contains("<IncomingPacket>"))
                {
                    // Replacing the struct resets every flag and Data, so nothing leaks from the
                    // previous packet.
                    packetInfo = new PacketInfo();
                    if (sourceFileLine.Contains("<OutgoingPacket>"))
                    {
                        packetInfo.Outgoing = true;
                    }
                    else if (sourceFileLine.Contains("<IncomingPacket>"))
                    {
                        packetInfo.Incoming = true;
                    }
                }
                else if (sourceFileLine.Contains("</OutgoingPacket>") || sourceFileLine.Contains("</IncomingPacket>"))
                {
                    // Data is whatever the last Bytes line inside this packet held, or null if
                    // there was none. The struct is copied into the call.
                    this.AddPacketInfo(slaveAddressByte, packetInfo);
                }
                else if (sourceFileLine.Contains("<Name>Write I2c Register</Name>"))
                {
                    if (packetInfo.Outgoing)
                    {
                        // A Name line inside an incoming packet is ignored because of this
                        // direction check.
                        packetInfo.I2cWritePacket = true;
                    }
                }
                else if (sourceFileLine.Contains("<Name>Read I2c Register</Name>"))
                {
                    if (packetInfo.Outgoing)
                    {
                        packetInfo.I2cReadPacket = true;
                    }
                }
                else if (sourceFileLine.Contains("<Name>Read I2c Response</Name>"))
                {
                    if (packetInfo.Incoming)
                    {
                        packetInfo.I2cReadResponsePacket = true;
                    }
                }
                else if (sourceFileLine.Contains("<Type>Command</Type>"))
                {
                    // An outgoing packet already marked as an I2C read or write is not treated as
                    // an NFC command.
                    if (packetInfo.Outgoing && !packetInfo.I2cWritePacket && !packetInfo.I2cReadPacket)
                    {
                        packetInfo.NfcCommandPacket = true;
                    }
                }
                else if (sourceFileLine.Contains("<Type>Data</Type>"))
                {
                    // Data-type packets become commands when outgoing and events when incoming.
                    if (packetInfo.Outgoing && !packetInfo.I2cWritePacket && !packetInfo.I2cReadPacket)
                    {
                        packetInfo.NfcCommandPacket = true;
                    }
                    else if (packetInfo.Incoming && !packetInfo.I2cWritePacket && !packetInfo.I2cReadPacket)
                    {
                        packetInfo.NfcEventPacket = true;
                    }
                }
                else if (sourceFileLine.Contains("<Type>Response</Type>"))
                {
                    if (packetInfo.Incoming && !packetInfo.I2cWritePacket && !packetInfo.I2cReadPacket)
                    {
                        packetInfo.NfcEventPacket = true;
                    }
                }
                else if (sourceFileLine.Contains("<Type>Notification</Type>"))
                {
                    if (packetInfo.Incoming && !packetInfo.I2cWritePacket && !packetInfo.I2cReadPacket)
                    {
                        packetInfo.NfcEventPacket = true;
                    }
                }
                else if (sourceFileLine.Contains("<Bytes>") && sourceFileLine.Contains("</Bytes>"))
                {
                    // Both Bytes tags must be on the same line, otherwise the line is skipped and
                    // Data keeps its earlier value.
                    packetInfo.Data = sourceFileLine.Replace("<Bytes>", "").Replace("</Bytes>", "").Trim();
                }
            }
        }

        /// <summary>
        /// Every output line gets the same fixed timestamp text, and the result is appended to the
        /// preview box.
        /// </summary>
        private void AddPacketInfo(byte slaveAddressByte, PacketInfo packetInfo)
        {
            StringBuilder builder = new StringBuilder();
            if (packetInfo.I2cWritePacket)
            {
                // The shift turns the 7-bit address into its 8-bit form with the low bit clear;
                // for example 0x28 becomes 0x50. For 0x80 and above the top bit is lost. The
                // parameter is a copy, so the caller's address is unchanged for later packets.
                slaveAddressByte <<= 1;
                byte[] slaveAddressPlusDataBytes = Conversions.StringToByteArray(slaveAddressByte.ToString("X2") + packetInfo.Data);
                byte[] asciiSlaveAndDataBytes = Conversions.HexAsciiByteArrayToByteArray(slaveAddressPlusDataBytes);
                string hexAsciiOfFMWrite = Conversions.ByteArrayToHexString(asciiSlaveAndDataBytes);

                string byteString = Conversions.ByteArrayToSpacedHexString(slaveAddressPlusDataBytes);
                // The extra 5 matches the 0x53 written before the bytes and the four bytes 50 3E
                // 36 30 written after them on the same line.
                int byteCount = slaveAddressPlusDataBytes.Length + 5;
                builder.AppendLine("12:34:56:000  <<   " + byteCount.ToString("X2") + " 53 " + byteString + " 50 3E 36 30  | S" + hexAsciiOfFMWrite + "P>60");
                builder.AppendLine("12:34:56:000 ----------------------------------------------------------------------");
                builder.AppendLine("12:34:56:000 FM I2C Command: length = 0x" + byteCount.ToString("X2") + ", S" + hexAsciiOfFMWrite + "P>60");
                // This prints element 1 of the converted array, so that array must hold at least
                // two elements.
                builder.AppendLine("12:34:56:000 FM I2C Register Write: 0x" + asciiSlaveAndDataBytes[1].ToString("X2"));
            }
            else if (packetInfo.I2cReadPacket)
            {
                slaveAddressByte <<= 1;
                // Data must have at least four characters. Characters 0–1 give the register and
                // characters 2–3 give the read length, otherwise Substring throws.
                string readRegisterStringHex = packetInfo.Data.Substring(0, 2);
                byte[] slaveAddressPlusrReadRegisterStringHex = Conversions.StringToByteArray(slaveAddressByte.ToString("X2") + readRegisterStringHex);
                byte[] asciiSlaveAndReadRegisterStringHex = Conversions.HexAsciiByteArrayToByteArray(slaveAddressPlusrReadRegisterStringHex);
                string hexAsciiOfReadRegisterState = Conversions.ByteArrayToHexString(asciiSlaveAndReadRegisterStringHex);
                string byteStringReadRegisterStringHex = Conversions.ByteArrayToSpacedHexString(slaveAddressPlusrReadRegisterStringHex);

                // Setting bit 0 gives the read form of the shifted address; for example 0x50
                // becomes 0x51.
                byte slaveAddressPlusReadByte = unchecked((byte)(slaveAddressByte | 0x1));
                string readLengthStringHex = packetInfo.Data.Substring(2, 2);
                byte[] slaveAddressPlusReadByteLength = Conversions.StringToByteArray(slaveAddressPlusReadByte.ToString("X2") + readLengthStringHex);
                byte[] asciiSlaveAndReadByteLength = Conversions.HexAsciiByteArrayToByteArray(slaveAddressPlusReadByteLength);
                string hexAsciiOfReadLengthByte = Conversions.ByteArrayToHexString(asciiSlaveAndReadByteLength);
                string byteStringReadByteLength = Conversions.ByteArrayToSpacedHexString(slaveAddressPlusReadByteLength);

                // This counts characters of Data, not bytes. For example, "0A02" gives 4 + 10 =
                // 14, printed as 0E.
                int byteCount = packetInfo.Data.Length + 10;
                builder.AppendLine("12:34:56:000  <<   " + byteCount.ToString("X2") + " 53 " + byteStringReadRegisterStringHex + " 53 " + byteStringReadByteLength + " 50 3E 36 30  | S" + hexAsciiOfReadRegisterState + "S" + hexAsciiOfReadLengthByte + "P>60");
                builder.AppendLine("12:34:56:000 ----------------------------------------------------------------------");
                builder.AppendLine("12:34:56:000 FM I2C Command: length = 0x" + byteCount.ToString("X2") + ", S" + hexAsciiOfReadRegisterState + "S" + hexAsciiOfReadLengthByte + "P>60");
                builder.AppendLine("12:34:56:000 FM I2C Register Read: 0x" + asciiSlaveAndReadRegisterStringHex[1].ToString("X2"));
                builder.AppendLine("12:34:56:000 FM I2C Read Length: 0x" + asciiSlaveAndReadByteLength[1].ToString("X2"));
            }
            else if (packetInfo.I2cReadResponsePacket)
            {
                // The count is again the length of the Data string; for example "ABCD" prints as
                // 04.
                int byteCount = packetInfo.Data.Length;
                byte[] dataBytes = Conversions.StringToByteArray(packetInfo.Data);
                string byteString = Conversions.ByteArrayToSpacedHexString(dataBytes);
                builder.AppendLine("12:34:56:000 FM >>   " + byteCount.ToString("X2") + " " + byteString + "  | " + packetInfo.Data);
            } else if (packetInfo.NfcCommandPacket)
            {     
                slaveAddressByte <<= 1;
                byte[] slaveAddressPlusDataBytes = Conversions.StringToByteArray(slaveAddressByte.ToString("X2") + packetInfo.Data);
                // The data bytes without the address feed the "NFC Command Hex" line. The
                // address-prefixed bytes feed the framed line at the end.
                byte[] dataBytes = Conversions.StringToByteArray(packetInfo.Data);
                byte[] asciiSlaveAndDataBytes = Conversions.HexAsciiByteArrayToByteArray(slaveAddressPlusDataBytes);
                byte[] asciiDataBytes = Conversions.HexAsciiByteArrayToByteArray(dataBytes);
                string hexAsciiOfFMWrite = Conversions.ByteArrayToHexString(asciiSlaveAndDataBytes);
                string hexAsciiOfDataToNfc = Conversions.ByteArrayToHexString(asciiDataBytes);

                string asciiByteString = Conversions.ByteArrayToSpacedHexString(asciiDataBytes);
                string byteString = Conversions.ByteArrayToSpacedHexString(slaveAddressPlusDataBytes);
                int byteCount = slaveAddressPlusDataBytes.Length + 5;
                // The number of timestamp-only lines is fixed here and in the event branch, and it
                // sets the saved file's line layout.
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000 NFC Command Hex: " + asciiByteString + "  | [Characters removed]");
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000 ----------------------------------------------------------------------");
                builder.AppendLine("12:34:56:000  <<   " + byteCount.ToString("X2") + " 53 " + byteString + " 50 3E 36 30  | S" + hexAsciiOfFMWrite + "P>60");
            }
            else if (packetInfo.NfcEventPacket)
            {
                // Events carry no slave address, so only the data bytes are converted and shown.
                byte[] dataBytes = Conversions.StringToByteArray(packetInfo.Data);
                byte[] asciiDataBytes = Conversions.HexAsciiByteArrayToByteArray(dataBytes);

                string asciiByteString = Conversions.ByteArrayToSpacedHexString(asciiDataBytes);
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000");
                builder.AppendLine("12:34:56:000  >>   " + asciiByteString + "  | [Characters removed]");
                builder.AppendLine("12:34:56:000 ----------------------------------------------------------------------");
                builder.AppendLine("12:34:56:000 NFC Event Hex: " + asciiByteString + "  | [Characters removed]");
            }

            // When no flag was set, the builder is empty and the preview box is unchanged.
            this.textBoxATEFilePreview.AppendText(builder.ToString());
        }

        /// <summary>
        /// The designer does not make the preview box read-only, so any hand edits to it are saved
        /// as well.
        /// </summary>
        private void buttonSaveFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "ATE Translator Input Format (*.txt)|*.txt|All Files (*.*)|*.*";

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                // An existing file at the chosen path is replaced. Failures are reported in a
                // message box rather than thrown.
                File.WriteAllText(saveFileDialog.FileName, this.textBoxATEFilePreview.Text);
                MessageBoxes.ShowNormalBox("ATE translator input file saved as " + saveFileDialog.FileName);
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowNormalBox("Error saving ATE translator input file: " + ex.Message);
            }
        }
    }
}
