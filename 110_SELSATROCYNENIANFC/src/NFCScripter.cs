/*
 * Turns Jallanor script commands into operations on the NFC link. The commands open and close the
 * port, set the I2C slave address, do raw I2C writes and reads, send a raw HCI packet, and wait
 * for a received NFC packet. The constructor stores the API and the packet list, builds the packet
 * helper and the data receiver from them, and then registers every handler. Every handler except
 * open and close first checks that the connection is open, so scripts must run I2C_NFCOpenComPort
 * before the other commands. In each handler, arguments are parsed before any write, read, send or
 * receive, so a malformed argument stops the command before it reaches the device.
 */
namespace SELSATRO.CYNENIA.NFC
{
    #region << Dependencies >>

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SELSATRO.Framework;
    using SELSATRO.CYNENIA.NFC.Packets;

    #endregion << Dependencies >>

    /// <summary>
    /// Exposes the NFC link to Jallanor scripts; each handler gets args[0] as the command name, sets the
    /// Jallanor result string and returns JALLANOR_OK or JALLANOR_ERROR instead of throwing.
    /// </summary>
    public class NFCScripter
        :
        ScripterBase
    {
        #region  << Fields >>

        /// <summary>
        /// Interface to the NFC subsystem of the device.
        /// </summary>
        protected NFCAPI nfcAPI;

        /// <summary>
        /// Supplies the response and notification packet types for ANY_EVENT waits, and is handed
        /// to the packet helper when it is built.
        /// </summary>
        protected NFCPacketList nfcPacketList;

        /// <summary>
        /// Not used by the handlers in this class; NFCScripterInternal logs its NVM download
        /// decisions through it.
        /// </summary>
        protected Logger logger;

        /// <summary>
        /// Looks up the packet types that match an HCI opcode when a script waits for a specific
        /// event; it is built from nfcPacketList.
        /// </summary>
        protected NFCPacketHelper nfcPacketHelper;

        #endregion <<Fields>>

        /// <summary>
        /// The fields are assigned before the helper and the receiver are created, because both are
        /// built from those fields.
        /// </summary>
        public NFCScripter(
            NFCAPI nfcAPI,
            NFCPacketList nfcPacketList,
            Logger logger)
        {
            this.nfcAPI = nfcAPI;
            this.nfcPacketList = nfcPacketList;
            this.logger = logger;

            nfcPacketHelper = new NFCPacketHelper(this.nfcPacketList);

            // The receiver waits on nfcAPI for a packet of one of a given set of types;
            // HCI_WaitNFCEvent is the only handler here that calls it.
            this.modeAgnosticDataReceiver = new ModeAgnosticDataReceiver(this.nfcAPI);

            // Each command is registered twice, with the NFC and Nfc spellings, and both names
            // point to the same handler, so scripts may use either spelling.
            this.jallanorCommandMap.Add("I2C_NFCOpenComPort", I2C_NFCOpenComPort_Handler);
            this.jallanorCommandMap.Add("I2C_NfcOpenComPort", I2C_NFCOpenComPort_Handler);

            this.jallanorCommandMap.Add("I2C_NFCCloseComPort", I2C_NFCCloseComPort_Handler);
            this.jallanorCommandMap.Add("I2C_NfcCloseComPort", I2C_NFCCloseComPort_Handler);

            this.jallanorCommandMap.Add("I2C_NFCSetSlaveAddress", I2C_NFCSetSlaveAddress_Handler);
            this.jallanorCommandMap.Add("I2C_NfcSetSlaveAddress", I2C_NFCSetSlaveAddress_Handler);

            this.jallanorCommandMap.Add("I2C_NFCWriteCmd", I2C_NFCWriteCmd_Handler);
            this.jallanorCommandMap.Add("I2C_NfcWriteCmd", I2C_NFCWriteCmd_Handler);
            this.jallanorCommandMap.Add("I2C_NFCReadCmd", I2C_NFCReadCmd_Handler);
            this.jallanorCommandMap.Add("I2C_NfcReadCmd", I2C_NFCReadCmd_Handler);
            
            this.jallanorCommandMap.Add("HCI_WaitNFCEvent", HCI_WaitNFCEvent_Handler);
            this.jallanorCommandMap.Add("HCI_WaitNfcEvent", HCI_WaitNFCEvent_Handler);

            this.jallanorCommandMap.Add("HCI_SendNFCRawCmd", HCI_SendNFCRawCmd_Handler);
            this.jallanorCommandMap.Add("HCI_SendNfcRawCmd", HCI_SendNFCRawCmd_Handler);
        }


        /// <summary>
        /// Expects the command name, a port, a baud rate and a slave address. The port may be a
        /// number or a literal port name.
        /// </summary>
        private JallanorResult I2C_NFCOpenComPort_Handler(string[] args)
        {
            int portNumber = 0;
            string port = "";
            int baudRate = 0;
            byte i2cSlaveAddress = 0;
            
            if (args.Length != 4)
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?port? ?baudRate? ?i2cSlaveAddress?", args[0]));

                return JallanorResult.JALLANOR_ERROR;
            }

            try
            {
                // A numeric port is turned into a COM name, so 3 gives COM3. If parsing throws,
                // the text is used unchanged as the port name, so no port value is rejected at
                // this step.
                portNumber = Conversions.PrefixedStringToInt(args[1], 10);
                port = "COM" + portNumber;
            }
            catch (Exception)
            {
                port = args[1];
            }

            try
            {
                // Unlike the port, a baud rate that fails to parse ends the command. No device
                // call has been made at that point.
                baudRate = Conversions.PrefixedStringToInt(args[2], 10);
            }
            catch (Exception)
            {
                JallanorWrapper.SetResult(string.Format("Error converting baudRate {0} to an int", args[2]));

                return JallanorResult.JALLANOR_ERROR;
            }

            try
            {
                // The slave address is parsed with the same 10 argument as the port and baud rate,
                // whereas data bytes in the write and read commands use 16.
                i2cSlaveAddress = Conversions.PrefixedStringToByte(args[3], 10);
            }
            catch (Exception)
            {
                JallanorWrapper.SetResult(string.Format("Error converting i2cSlaveAddress {0} to a byte", args[3]));

                return JallanorResult.JALLANOR_ERROR;
            }

            try
            {
                // Reached only after all three values have parsed. Any exception from the open is
                // returned to the script as its source and message.
                this.nfcAPI.OpenConnection(i2cSlaveAddress, port, baudRate);
            }
            catch (Exception ex)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception opening connection.\r\nSource: {0}\r\nMessage: {1}", ex.Source, ex.Message));

                return JallanorResult.JALLANOR_ERROR;
            }

            // Success is reported to the script as an empty result string.
            JallanorWrapper.SetResult("");

            return JallanorResult.JALLANOR_OK;
        }


        /// <summary>
        /// Takes no arguments and ignores any extra ones. It calls CloseConnection without first
        /// checking whether a connection is open, and leaves that case to NFCAPI.
        /// </summary>
        private JallanorResult I2C_NFCCloseComPort_Handler(string[] args)
        {
           try
            {
                this.nfcAPI.CloseConnection();
            }
            catch (Exception ex)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception closing connection.\r\nSource: {0}\r\nMessage: {1}", ex.Source, ex.Message));

                return JallanorResult.JALLANOR_ERROR;
            }

            JallanorWrapper.SetResult("");

            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Changes the I2C slave address on an open connection. The address is parsed the same way
        /// as in I2C_NFCOpenComPort.
        /// </summary>
        private JallanorResult I2C_NFCSetSlaveAddress_Handler(string[] args)
        {
            byte i2cSlaveAddress = 0;

            if (args.Length != 2)
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?i2cSlaveAddress?", args[0]));

                return JallanorResult.JALLANOR_ERROR;
            }

            // The argument count is checked before the connection state, so a wrong count is
            // reported even when the connection is closed.
            if (this.nfcAPI.IsConnectionOpen() == false)
            {
                JallanorWrapper.SetResult("Connection closed");

                return JallanorResult.JALLANOR_ERROR;
            }

            // Get the i2c slave address
            try
            {
                i2cSlaveAddress = Conversions.PrefixedStringToByte(args[1], 10);
            }
            catch (Exception)
            {
                JallanorWrapper.SetResult(string.Format("Error converting i2cSlaveAddress {0} to a byte", args[1]));

                return JallanorResult.JALLANOR_ERROR;
            }

            try
            {
                this.nfcAPI.SetI2CSlaveAddress(i2cSlaveAddress);
            }
            catch (Exception ex)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception setting NFC slave address\r\nSource: {0}\r\nMessage: {1}", ex.Source, ex.Message));

                return JallanorResult.JALLANOR_ERROR;
            }

            JallanorWrapper.SetResult("");
            
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Has two forms. With two arguments the data list is written as it stands. With three
        /// arguments the first value is a register address, which is passed to the register
        /// overload of I2CWrite.
        /// </summary>
        private JallanorResult I2C_NFCWriteCmd_Handler(string[] args)
        {
            if ((args.Length != 2) && (args.Length != 3))
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?data? or {0} ?registerAddress? ?data?", args[0]));

                return JallanorResult.JALLANOR_ERROR;
            }

            if (this.nfcAPI.IsConnectionOpen() == false)
            {
                JallanorWrapper.SetResult("Connection closed");

                return JallanorResult.JALLANOR_ERROR;
            }

            if (args.Length == 2)
            {
                // Get the data
                string[] dataStrings;
                try
                {
                    // SplitList breaks the script's list argument into elements, and each element
                    // must become exactly one byte.
                    dataStrings = JallanorWrapper.SplitList(args[1]);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error splitting {0}", args[1]));

                    return JallanorResult.JALLANOR_ERROR;
                }

                // The list must have 1 to 255 elements. An empty list or a list of 256 elements is
                // rejected before any conversion.
                if ((dataStrings.Length < 1) || (dataStrings.Length > 255))
                {
                    JallanorWrapper.SetResult("Invalid packet length (must be 1-255)");

                    return JallanorResult.JALLANOR_ERROR;
                }

                byte[] dataBytes = new byte[dataStrings.Length];
                for (int i=0 ; i < dataStrings.Length ; i++)
                {
                    try
                    {
                        // The first element that fails to convert ends the command, so a partial
                        // packet is never written.
                        dataBytes[i] = Conversions.PrefixedStringToByte(dataStrings[i], 16);
                    }
                    catch (Exception)
                    {
                        JallanorWrapper.SetResult(string.Format("Error converting {0} to a byte", dataStrings[i]));

                        return JallanorResult.JALLANOR_ERROR;
                    }
                }

                try
                {
                    this.nfcAPI.I2CWrite(dataBytes);
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(string.Format("Caught exception trying to do I2C write.\r\nSource: {0}\r\nMessage: {1}", ex.Source, ex.Message));

                    return JallanorResult.JALLANOR_ERROR;
                }
            }
            else
            {
                // Get the register address
                byte registerAddress;
                try
                {
                    // The register address is parsed with 16, like the data bytes, and not with
                    // the 10 used for the slave address.
                    registerAddress = Conversions.PrefixedStringToByte(args[1], 16);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting registerAddress {0} to a byte", args[1]));

                    return JallanorResult.JALLANOR_ERROR;
                }

                // Get the data
                string[] dataStrings;
                try
                {
                    dataStrings = JallanorWrapper.SplitList(args[2]);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error splitting {0}", args[2]));

                    return JallanorResult.JALLANOR_ERROR;
                }

                if ((dataStrings.Length < 1) || (dataStrings.Length > 255))
                {
                    JallanorWrapper.SetResult("Invalid packet length (must be 1-255)");

                    return JallanorResult.JALLANOR_ERROR;
                }

                byte[] dataBytes = new byte[dataStrings.Length];
                // The same conversion loop as in the two-argument form, with the same rule that
                // one bad element aborts the write.
                for (int i = 0; i < dataStrings.Length; i++)
                {
                    try
                    {
                        dataBytes[i] = Conversions.PrefixedStringToByte(dataStrings[i], 16);
                    }
                    catch (Exception)
                    {
                        JallanorWrapper.SetResult(string.Format("Error converting {0} to a byte", dataStrings[i]));

                        return JallanorResult.JALLANOR_ERROR;
                    }
                }

                try
                {
                    // The register address and the data go to NFCAPI in one call.
                    this.nfcAPI.I2CWrite(registerAddress, dataBytes);
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(string.Format("Caught exception trying to do I2C write.\r\nSource: {0}\r\nMessage: {1}", ex.Source, ex.Message));

                    return JallanorResult.JALLANOR_ERROR;
                }
            }

            JallanorWrapper.SetResult("");
            
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Has two forms, like the write command. It reads a byte count, optionally from a given
        /// register, and returns the bytes as hex text.
        /// </summary>
        private JallanorResult I2C_NFCReadCmd_Handler(string[] args)
        {
            if ((args.Length != 2) && (args.Length != 3))
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?numberOfBytes? or {0} ?registerAddress? ?numberOfBytes?", args[0]));

                return JallanorResult.JALLANOR_ERROR;
            }

            if (this.nfcAPI.IsConnectionOpen() == false)
            {
                JallanorWrapper.SetResult("Connection closed");

                return JallanorResult.JALLANOR_ERROR;
            }

            // Assigned by whichever branch runs. Every failure path returns before this value is
            // formatted.
            byte[] responseData;

            if (args.Length == 2)
            {
                // Get the number of bytes
                byte numberOfBytes;
                try
                {
                    // The count is a byte, so at most 255 bytes can be requested in one read. It
                    // is parsed with 16, like the data bytes.
                    numberOfBytes = Conversions.PrefixedStringToByte(args[1], 16);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting numberOfBytes {0} to a byte", args[1]));

                    return JallanorResult.JALLANOR_ERROR;
                }

                try
                {
                    // TimeoutException is caught before the general handler, so a timeout gets its
                    // own short message and not the exception's source and text.
                    responseData = this.nfcAPI.I2CRead(numberOfBytes, false);
                }
                catch (TimeoutException)
                {
                    JallanorWrapper.SetResult("Timeout waiting for I2C data");

                    return JallanorResult.JALLANOR_ERROR;
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(string.Format("Caught exception trying to do I2C read.\r\nSource: {0}\r\nMessage: {1}", ex.Source, ex.Message));

                    return JallanorResult.JALLANOR_ERROR;
                }
            }
            else
            {
                // Get the number of bytes
                byte numberOfBytes;
                try
                {
                    // In the three-argument form the count comes from the last argument. It is
                    // parsed before the register address, so a bad count is reported first.
                    numberOfBytes = Conversions.PrefixedStringToByte(args[2], 16);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting numberOfBytes {0} to a byte", args[2]));

                    return JallanorResult.JALLANOR_ERROR;
                }

                // Get the register address
                byte registerAddress;
                try
                {
                    registerAddress = Conversions.PrefixedStringToByte(args[1], 16);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting registerAddress {0} to a byte", args[1]));

                    return JallanorResult.JALLANOR_ERROR;
                }

                try
                {
                    responseData = this.nfcAPI.I2CRead(registerAddress, numberOfBytes);
                }
                catch (TimeoutException)
                {
                    JallanorWrapper.SetResult("Timeout waiting for I2C data");

                    return JallanorResult.JALLANOR_ERROR;
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(string.Format("Caught exception trying to do I2C read.\r\nSource: {0}\r\nMessage: {1}", ex.Source, ex.Message));

                    return JallanorResult.JALLANOR_ERROR;
                }
            }

            // The bytes read are returned to the script as hex text by ByteArrayTo0xHexString.
            JallanorWrapper.SetResult(Conversions.ByteArrayTo0xHexString(responseData, false));

            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Waits for one received packet and returns its bytes as hex. With ANY_EVENT it accepts
        /// any response, notification or Data packet; otherwise it accepts only the packet types
        /// that match a hex opcode.
        /// </summary>
        private JallanorResult HCI_WaitNFCEvent_Handler(string[] args)
        {
            uint opCode = 0;
            int timeout = 0;

            if (args.Length != 3)
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?opCode? ?timeoutSeconds?", args[0]));
                
                return JallanorResult.JALLANOR_ERROR;
            }

            try
            {
                // The timeout is given in whole seconds as decimal text. A positive value becomes
                // milliseconds, so 5 gives 5000, while 0 or any negative value becomes -1 and is
                // passed to Receive as it is.
                int timeoutSeconds = Convert.ToInt32(args[2]);
                timeout = timeoutSeconds > 0 ? timeoutSeconds * 1000 : -1;
            }
            catch (Exception)
            {
                JallanorWrapper.SetResult(string.Format("Error converting timeoutSeconds {0} to an int", args[2]));

                return JallanorResult.JALLANOR_ERROR;
            }

            // The timeout is parsed before the connection check, so a bad timeout is reported even
            // when the connection is closed.
            if (this.nfcAPI.IsConnectionOpen() == false)
            {
                JallanorWrapper.SetResult("Connection closed");

                return JallanorResult.JALLANOR_ERROR;
            }


            List<Type> packetTypesToReceive;
            PacketBase rawPacketToReceive;

            // This is an exact, case-sensitive match; any other text is treated as a hex opcode.
            if (args[1] == "ANY_EVENT")
            {
                try
                {
                    packetTypesToReceive = new List<Type>();
                    // The candidate set is every response type, every notification type and the
                    // Data packet type, so a packet of any of these kinds satisfies the wait.
                    packetTypesToReceive.AddRange(this.nfcPacketList.GetResponsePacketTypes());
                    packetTypesToReceive.AddRange(this.nfcPacketList.GetNotificationPacketTypes());
                    packetTypesToReceive.Add(typeof(SELSATRO.CYNENIA.NFC.Packets.Data));

                    rawPacketToReceive = this.modeAgnosticDataReceiver.Receive(packetTypesToReceive.ToArray(), timeout);
                }
                catch (TimeoutException)
                {
                    JallanorWrapper.SetResult("Timeout waiting for any NFC event");

                    return JallanorResult.JALLANOR_ERROR;
                }                
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(string.Format("Caught exception waiting for any NFC event.\r\nSource: {0}\r\nMessage: {1}", ex.Source, ex.Message));

                    return JallanorResult.JALLANOR_ERROR;
                }
            }
            else
            {
                // Get the op code
                try
                {
                    // Convert.ToUInt32 with base 16 accepts an optional 0x prefix, so 0x1A and 1A
                    // give the same opcode, 26.
                    opCode = Convert.ToUInt32(args[1], 16);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting opCode {0} to a uint", args[1]));

                    return JallanorResult.JALLANOR_ERROR;
                }

                // Opcodes are limited to 16 bits, so 1FFFF (131071) is rejected. The message shows
                // the value in decimal.
                if (opCode > 0xFFFF)
                {
                    JallanorWrapper.SetResult(string.Format("Invalid opCode value (must be 0000-FFFF): {0}", opCode));

                    return JallanorResult.JALLANOR_ERROR;
                }

                try
                {
                    // Any exception from the lookup is reported as no matching packet type,
                    // whatever its actual cause.
                    packetTypesToReceive = this.nfcPacketHelper.GetPacketTypesMatchingOpCode(opCode);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("No known packet type matches the specified event, {0}", args[1]));

                    return JallanorResult.JALLANOR_ERROR;
                }

                try
                {
                    rawPacketToReceive = this.modeAgnosticDataReceiver.Receive(packetTypesToReceive.ToArray(),
                        timeout);
                }                
                catch (TimeoutException)
                {
                    JallanorWrapper.SetResult(string.Format("Timeout waiting for specific NFC event, {0}", args[1]));

                    return JallanorResult.JALLANOR_ERROR;
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(string.Format("Caught exception waiting for specific NFC event, {0}.\r\nSource: {1}\r\nMessage: {2}",
                        args[1],
                        ex.Source,
                        ex.Message));

                    return JallanorResult.JALLANOR_ERROR;
                }
            }

            // The received packet is turned back into bytes with ToByteArray and returned as
            // spaced hex text.
            JallanorWrapper.SetResult(Conversions.ByteArrayToSpacedHexString(rawPacketToReceive.ToByteArray()));

            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Sends one raw HCI packet, given as a list of hex byte elements, over the open
        /// connection.
        /// </summary>
        private JallanorResult HCI_SendNFCRawCmd_Handler(string[] args)
        {
            if (args.Length != 2)
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?commandPacket? ", args[0]));

                return JallanorResult.JALLANOR_ERROR;
            }

            if (this.nfcAPI.IsConnectionOpen() == false)
            {
                JallanorWrapper.SetResult("Connection closed");

                return JallanorResult.JALLANOR_ERROR;
            }

            // Get the packet bytes
            string[] packetStrings;
            try
            {
                packetStrings = JallanorWrapper.SplitList(args[1]);
            }
            catch (Exception)
            {
                JallanorWrapper.SetResult(string.Format("Error splitting {0}", args[1]));

                return JallanorResult.JALLANOR_ERROR;
            }

            // The packet must have 3 to 258 elements. Shorter or longer lists are rejected before
            // any conversion.
            if ((packetStrings.Length < 3) || (packetStrings.Length > 258))
            {
                JallanorWrapper.SetResult("Invalid packet length (must be 3-258)");

                return JallanorResult.JALLANOR_ERROR;
            }

            byte[] packetBytes = new byte[packetStrings.Length];
            for (int i = 0; i < packetStrings.Length; i++)
            {
                try
                {
                    // Each element is converted with HexStringToByte, not the PrefixedStringToByte
                    // used by the write command. The first bad element aborts the send.
                    packetBytes[i] = Conversions.HexStringToByte(packetStrings[i]);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting {0} to a byte", packetStrings[i]));

                    return JallanorResult.JALLANOR_ERROR;
                }
            }

            try
            {
                // The packet is sent in one call, and only after every element has converted.
                this.nfcAPI.Send(packetBytes, true);
            }
            catch (Exception ex)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception sending data, {0}.\r\nSource: {1}\r\nMessage: {2}",
                    args[1],
                    ex.Source,
                    ex.Message));

                return JallanorResult.JALLANOR_ERROR;
            }

            JallanorWrapper.SetResult("");

            return JallanorResult.JALLANOR_OK;
        }
    }
}
