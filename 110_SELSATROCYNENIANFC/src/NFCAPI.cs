using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.NFC.Packets;
using System.Threading;
using System.IO.Ports;

namespace SELSATRO.CYNENIA.NFC
{
    public class NFCAPI : APIBase
    {
        ProtocolNCIReader protocolNCIReader;
        ProtocolUARTToI2C protocolUARTToI2C;
        ConnectionSerialPort connectionSerialPort;

        private const String uartToI2CRequiredOnBottomMessage = "requires the bottom protocol to be the UART to I2C protocol";

        public void WriteNVM(String filename)
        {
            logger.NotifyObserver(new LogMessage(LogMessageType.Info, "Starting NFC NVM download"));

            NVM.NVMDataDefinition nvmData = NVM.NVMData.LoadFromFile(filename);

            // A master file is refused before anything is sent to the chip.
            if (nvmData.IsMaster)
            {
                throw new Exception("Refusing to write a master NVM file to NVM; specify a runtime NVM file");
            }

            // Only format versions 0 and 1 are accepted; anything else throws before the receiver
            // is started.
            if (nvmData.FormatVersion < 0 || nvmData.FormatVersion > 1)
            {
                throw new Exception("Unsupported NVM file format version: " + nvmData.FormatVersion);
            }

            // Add the default supported chip version if none were provided
            if (nvmData.SupportedChipVersions.Count == 0)
            {
                NVM.SupportedChipVersion supportedChipVersion = new NVM.SupportedChipVersion();
                supportedChipVersion.VersionString = "1.0";
                supportedChipVersion.VersionRegisterAddressHex = "7C000";
                supportedChipVersion.VersionRegisterValueHex = "10";
                nvmData.SupportedChipVersions.Add(supportedChipVersion);
            }

            // The receiver is started before the first Send so that it catches the responses. The
            // finally block below shuts it down even when a status check or timeout throws.
            ModeAgnosticDataReceiver receiver = new ModeAgnosticDataReceiver(this);
            receiver.Startup();

            try
            {
                // Check whether the chip is in our list of supported versions
                bool isSupportedChip = false;
                // The chip is accepted on the first listed version whose register reads back equal
                // to the expected value, and the remaining entries are skipped. A non-zero peek
                // status aborts the whole download, even if later entries might have matched.
                foreach (NVM.SupportedChipVersion supportedChipVersion in nvmData.SupportedChipVersions)
                {
                    logger.NotifyObserver(new LogMessage(LogMessageType.Info, String.Format("Checking for supported chip version {0} (register 0x{1} with value 0x{2})", supportedChipVersion.VersionString, supportedChipVersion.VersionRegisterAddressHex, supportedChipVersion.VersionRegisterValueHex)));

                    UInt32 versionRegister = Conversions.HexStringToUint(supportedChipVersion.VersionRegisterAddressHex);
                    UInt32 versionValue = Conversions.HexStringToUint(supportedChipVersion.VersionRegisterValueHex);

                    MemoryAccessPeekCmd peekPacket = new MemoryAccessPeekCmd();
                    peekPacket.UserFields.ItemSize = 0x00000000; // 32-bit
                    peekPacket.UserFields.NumberOfItems = 1;
                    peekPacket.UserFields.AddressDelta = 1;
                    peekPacket.UserFields.AccessDelay = 16;
                    peekPacket.UserFields.StartAddress = versionRegister;
                    Send(peekPacket);

                    MemoryAccessRsp peekResponse = (MemoryAccessRsp)receiver.Receive(typeof(MemoryAccessRsp), 1000);
                    if (peekResponse.UserFields.Status != 0)
                    {
                        throw new Exception("Non-zero status in peek response: 0x" + peekResponse.UserFields.Status.ToString("X2"));
                    }

                    UInt32 chipversion = peekResponse.UserFields.DataListOfLists[0][0];
                    if (versionValue == chipversion)
                    {
                        isSupportedChip = true;
                        break;
                    }
                }

                if (!isSupportedChip)
                {
                    throw new Exception("Unsupported chip version");
                }

                logger.NotifyObserver(new LogMessage(LogMessageType.Info, "Chip version is supported"));

                // Parameters are written one at a time in file order, and each write must return
                // status 0 before the next is sent. A failure partway through leaves the earlier
                // parameters already written.
                foreach (NVM.Section section in nvmData.Sections)
                {
                    foreach (NVM.Parameter parameter in section.Parameters)
                    {
                        logger.NotifyObserver(new LogMessage(LogMessageType.Info, String.Format("Writing parameter {0} (address 0x{1} = value 0x{2})", parameter.Name, parameter.AddressHex, parameter.ValueHex)));

                        UInt32 address = Conversions.HexStringToUint(parameter.AddressHex);
                        UInt32 value = Conversions.HexStringToUint(parameter.ValueHex);

                        MemoryAccessPokeCmd pokeCmd = new MemoryAccessPokeCmd();
                        pokeCmd.UserFields.SetItemSizeAsMemoryAccessItemSizeEnum(MemoryAccessItemSizeEnum.ITEM_SIZE_32_BITS);
                        pokeCmd.UserFields.NumberOfItems = 1;
                        pokeCmd.UserFields.AddressDelta = 1;
                        pokeCmd.UserFields.AccessDelay = 16;
                        pokeCmd.UserFields.StartAddress = address;
                        // The value goes out as four separate items, most significant byte first,
                        // while NumberOfItems says 1. For example, 0x12345678 is sent as 0x12,
                        // 0x34, 0x56, 0x78.
                        pokeCmd.UserFields.DataListOfLists[0][0] = (UInt32)(((UInt32)((UInt32)value & (UInt32)0xFF000000)) >> ((Int32)24));
                        pokeCmd.UserFields.DataListOfLists[0][1] = (UInt32)(((UInt32)((UInt32)value & (UInt32)0x00FF0000)) >> ((Int32)16));
                        pokeCmd.UserFields.DataListOfLists[0][2] = (UInt32)(((UInt32)((UInt32)value & (UInt32)0x0000FF00)) >> ((Int32)8));
                        pokeCmd.UserFields.DataListOfLists[0][3] = (UInt32)(((UInt32)((UInt32)value & (UInt32)0x000000FF)) >> ((Int32)0));
                        Send(pokeCmd);

                        MemoryAccessRsp pokeResponse = (MemoryAccessRsp)receiver.Receive(typeof(MemoryAccessRsp), 1000);
                        if (pokeResponse.UserFields.Status != 0)
                        {
                            throw new Exception("Non-zero status in poke response: 0x" + pokeResponse.UserFields.Status.ToString("X2"));
                        }
                    }

                    // This message is logged once per section, after that section's parameters
                    // have been written.
                    logger.NotifyObserver(new LogMessage(LogMessageType.Info, "NFC NVM download successful"));
                }
            }
            finally
            {
                receiver.Shutdown();
            }
        }

        // This notifier is an alternative to the BackgroundWorker class.
        // It allows us to update a percent complete indicator
        // whenever an event notification has been fired, marking the position on the firmware
        // download progress bar.
        // This lets us update the download progress bar based on which firmware patching packets
        // we send out.
        // Also see the RegisterPatchFirmwarePercentCompleteObserver() and 
        // UnregisterPatchFirmwarePercentCompleteObserver() methods below which are looking
        // to register and unregister interest.
        GenericValueTypeNotifier<Int32> patchFirmwarePercentCompleteNotifier = new GenericValueTypeNotifier<Int32>();

        /// <summary>
        /// The constructor for the APIBase class.  Because this class extends APIBase, it must
        /// configure the device to use a specific packet list (SELSATRO.CYNENIA.NFC.PacketList), a logging
        /// object, and a receive mode to be used by the Receive() functions to retrieve new incoming packets.
        /// In addition, it sets up and caches some protocols we'll own as API-specific members.
        /// </summary>
        /// <param name="packetList"> is a packet list to use for packet name <=> type look-up. </param>
        /// <param name="logger"> is the logger object that will receive log messages from the communications Controller object. </param>
        /// <param name="packetReceiveMode"> is the behavior when receiving certain types of incoming packets. </param>
        public NFCAPI(PacketListBase packetList, Logger logger, PacketReceiveMode packetReceiveMode)
            : base(packetList, logger, packetReceiveMode)
        {
            // Creating the UART to I2C protocol here lets SetupReceiveDataObservation register on
            // it before OpenConnection installs it as the bottom protocol.
            protocolUARTToI2C = new ProtocolUARTToI2C();
        }

        /// <summary>
        /// Insert the UART to I2C bridge protocol to provide /bridge/ format compatibility under Packetized EMVL.  This method must be called first, at
        /// the beginning of a communication sequence with the NFC module, as the protocol stack adjustment for UART to I2C interface is required before
        /// any actual I2C communication.  This method replaces the bottom protocol with the cached ProtocolUARTToI2C, installs a new NCI reader
        /// top protocol, and opens the serial port.
        /// </summary>
        /// <param name="i2cSlaveAddress"> is the I2C slave address of the PacketizedEMVL-compliant device, for example the NCI device. </param>
        /// <param name="portName"> is the port name of the UART exposed to the host software as a serial port. </param>
        /// <param name="baudRate"> is the baud rate of the UART that exposes the bridge interface. </param>
        public void OpenConnection(byte i2cSlaveAddress, String portName, int baudRate)
        {
            protocolUARTToI2C.I2CSlaveAddress = i2cSlaveAddress;
            // The bottom protocol has to be in place before the connection is opened; every I2C
            // method below throws unless the bottom protocol is ProtocolUARTToI2C.
            ChangeBottomProtocol(protocolUARTToI2C, true);

            protocolNCIReader = new ProtocolNCIReader();
            ChangeTopProtocol(protocolNCIReader);

            // Any port left from an earlier OpenConnection call is closed before a new one is
            // created, so reopening does not leave two ports open.
            if (connectionSerialPort != null)
            {
                connectionSerialPort.Close();
            }
            connectionSerialPort = new ConnectionSerialPort();
            connectionSerialPort.RegisterConnectionStateChangeInfoObserver(connectionStateChangeInfoObserver);
            connectionSerialPort.Open(portName, baudRate, Handshake.None, false);
            ChangeConnection(connectionSerialPort);

            ConnectionStateChangeInfo connectionStateChangeInfo = new ConnectionStateChangeInfo();
            connectionStateChangeInfo.slaveAddressChanged = true;
            connectionStateChangeInfo.slaveAddress = i2cSlaveAddress;
            connectionStateChangeInfoNotifier.NotifyObservers(connectionStateChangeInfo);

            logger.NotifyObserver(new LogMessage(LogMessageType.Info, String.Format("Opened NFC connection (slaveAddress = 0x{0}, portName = {1}, dataRate = {2})", i2cSlaveAddress.ToString("X2"), portName, baudRate)));
        }

        public void CloseConnection()
        {
            // This is a no-op if OpenConnection was never called. The port object is kept, so
            // IsConnectionOpen reports the port's own state.
            if (connectionSerialPort == null)
                return;

            connectionSerialPort.Close();
            logger.NotifyObserver(new LogMessage(LogMessageType.Info, "Closed NFC connection"));
        }

        public bool IsConnectionOpen()
        {
            if (connectionSerialPort == null)
                return false;

            return connectionSerialPort.IsOpen();
        }

        public override void Send(PacketBase packet)
        {
            // ReadI2c and ReadI2cRegister packets are served as direct bus reads and never reach
            // the base send path.
            if (CheckForAndDoSpecialHandling(packet))
                return;

            base.Send(packet);
        }

        public override void SendAsync(PacketBase packet)
        {
            if (CheckForAndDoSpecialHandling(packet))
                return;

            base.SendAsync(packet);
        }

        /// <summary>
        /// This is a hack to cover a basic disconnect between how I2C works in the NCI device
        /// and how generalized PacketizedEMVL works for packet transmission.
        /// When sending a packet based on ReadI2c or ReadI2cRegister - If it is passed to the
        /// Send or SendAsync functions, it will not be transmitted - it only reads.  But,
        /// it needs to be passed to the Send or SendAsync function so that the API layer
        /// will notify those API-level packet observers about the ReadI2c or ReadI2cRegister
        /// packets.  For this reason, we've added some special-case handling for it here -
        /// to both notify the API layer's Send/SendAsync observers, and to perform the
        /// I2C read appropriately.
        /// Also see APIBase's Send() and SendAsync() methods.
        /// </summary>
        /// <param name="packet"> is the ReadI2c or ReadI2cRegister packet to give special handling. </param>
        private bool CheckForAndDoSpecialHandling(PacketBase packet)
        {
            if (packet is ReadI2c)
            {
                // The length is truncated to a byte, so any requested length above 255 wraps
                // around.
                byte length = (byte)((ReadI2c)packet).UserFields.Length;
                I2CRead(length, false);
                return true;
            }
            else if (packet is ReadI2cRegister)
            {
                byte registerAddress = (byte)((ReadI2cRegister)packet).UserFields.RegisterAddress;
                byte length = (byte)((ReadI2cRegister)packet).UserFields.Length;
                I2CRead(registerAddress, length);
                return true;
            }

            return false;
        }

        /// <summary>
        /// This function allows the API to setup special observation schemes so that it can be notified
        /// when a packet has been received.  This API has registered on the bottom protocol (UARTToI2C)
        /// to observe post-processed incoming data, which allows it to be notified when new data has
        /// passed through the protocol's receive buffer validation and cleanup procedures.
        /// </summary>
        protected override void SetupReceiveDataObservation()
        {
            protocolUARTToI2C.RegisterReceiveDataObserverPostProcessing(receiveDataObserver);
        }

        /// <summary>
        /// The other side of SetupReceiveDataObservation().  Removes the API's receive data observer
        /// from the protocol it had registered on initially.
        /// </summary>
        protected override void ShutdownReceiveDataObservation()
        {
            protocolUARTToI2C.UnregisterReceiveDataObserverPostProcessing(receiveDataObserver);
        }

        /// <summary>
        /// Sets the I2C slave address used by the UART to I2C protocol for communication with the
        /// NCI device, and notifies the API-level communication status observers
        /// (ConnectionStateChangeInfoObserver) that the I2C slave address has changed.  By observing
        /// these, we can do things like update GUI elements like the communication status toolbar.
        /// </summary>
        /// <param name="slaveAddress"> is the I2C slave address that the API should use. </param>
        public void SetI2CSlaveAddress(byte slaveAddress)
        {
            if (!(protocolBottom is ProtocolUARTToI2C))
            {
                throw new Exception("SetI2CSlaveAddress() " + uartToI2CRequiredOnBottomMessage);
            }

            protocolUARTToI2C.I2CSlaveAddress = slaveAddress;
            
            ConnectionStateChangeInfo connectionStateChangeInfo = new ConnectionStateChangeInfo();
            connectionStateChangeInfo.slaveAddressChanged = true;
            connectionStateChangeInfo.slaveAddress = slaveAddress;
            connectionStateChangeInfoNotifier.NotifyObservers(connectionStateChangeInfo);
        }

        /// <summary>
        /// Sets the I2C read response timeout in milliseconds.  This is the amount of time the API
        /// object will wait (blocking) while attempting to receive an I2C response from the target
        /// device.
        /// </summary>
        /// <param name="timeoutMs"> is the I2C read response timeout in milliseconds. </param>
        public void SetI2CReadResponseTimeoutMs(int timeoutMs)
        {
            if (!(protocolBottom is ProtocolUARTToI2C))
            {
                throw new Exception("SetI2CReadResponseTimeoutMs() " + uartToI2CRequiredOnBottomMessage);
            }

            protocolUARTToI2C.I2CReadResponseTimeoutMs = timeoutMs;
        }
        
        /// <summary>
        /// A convenience function for writing byte arrays to the NCI device via the bottom-cached
        /// ProtocolUARTToI2C protocol and the sendPacketNotifier.  See the other function for more
        /// details.
        /// </summary>
        /// <param name="data"> is a byte array of data to be written to the I2C bus. </param>
        public void I2CWrite(byte[] data)
        {
            I2CWrite(data, data.Length);
        }

        /// <summary>
        /// Sends a byte array of data to the NCI device via the bottom-cached ProtocolUARTToI2C
        /// protocol; also notifies the sendPacketNotifier of this WriteI2c packet.  Notifying the
        /// sendNotifier allows APIBase to notify the GUI of this packet and allows one to debug
        /// immediate-type packets (which are specific to the I2C driver because those packets
        /// may include I2C bus transmission data).
        /// </summary>
        /// <param name="data"> is a byte array of data to be written to the I2C bus. </param>
        /// <param name="length"> is the number of bytes from the /data/ array to be written to the I2C bus. </param>
        public void I2CWrite(byte[] data, int length)
        {
            // Only allow the I2C APIs to be used if the bottom protocol is actually UARTToI2C
            if (!(protocolBottom is ProtocolUARTToI2C))
            {
                throw new Exception("I2CWrite() " + uartToI2CRequiredOnBottomMessage);
            }

            // Perform the I2C write
            protocolUARTToI2C.SendI2CWrite(new OutgoingPacketData(data, length));

            // Notify observers of the action for logging and GUI display
            WriteI2c writeI2C = new WriteI2c();
            writeI2C.UserFields.Length = (uint)length;
            for (Int32 i = 0; i < length; i++)
            {
                writeI2C.UserFields.DataList[i] = (uint)data[i];
            }
            writeI2C.Flags |= (uint)PacketBase.EnumPacketFlags.PACKET_FLAG_DIRECTION_OUTBOUND;
            sendPacketNotifier.NotifyObservers(writeI2C);
        }

        /// <summary>
        /// A convenience function for writing byte arrays to the NCI device starting at a specific
        /// register location via the bottom-cached ProtocolUARTToI2C protocol and the sendPacketNotifier.
        /// See the other function for more details.
        /// </summary>
        /// <param name="registerAddress"> is the register to start writing to in the target NCI device. </param>
        /// <param name="data"> is a byte array of data to be written to the I2C bus. </param>
        public void I2CWrite(byte registerAddress, byte[] data)
        {
            I2CWrite(registerAddress, data, data.Length);
        }

        /// <summary>
        /// Sends a byte array of data starting at a specific register to the NCI device via the bottom-cached
        /// ProtocolUARTToI2C protocol and the sendPacketNotifier.  See the other function for more details.
        /// </summary>
        /// <param name="registerAddress"> is the register to start writing to in the target NCI device. </param>
        /// <param name="data"> is a byte array of data to be written to the I2C bus. </param>
        /// <param name="length"> is the number of bytes from the /data/ array to be written to the I2C bus. </param>
        public void I2CWrite(byte registerAddress, byte[] data, int length)
        {
            // Only allow the I2C APIs to be used if the bottom protocol is actually UARTToI2C
            if (!(protocolBottom is ProtocolUARTToI2C))
            {
                throw new Exception("I2CWrite() " + uartToI2CRequiredOnBottomMessage);
            }

            // Perform the I2C write

            // Include the I2C register address as the first byte of data in the I2C write
            byte[] newData = new byte[length + 1];
            newData[0] = registerAddress;
            // The register address is placed ahead of the data in one write, so the device sees
            // the address first. For example, register 0x10 with data {0xAA} is written as {0x10,
            // 0xAA}.
            Array.Copy(data, 0, newData, 1, length);
            protocolUARTToI2C.SendI2CWrite(new OutgoingPacketData(newData));

            // Notify observers of the action for logging and GUI display
            WriteI2cRegister writeI2CRegister = new WriteI2cRegister();
            writeI2CRegister.UserFields.RegisterAddress = registerAddress;
            writeI2CRegister.UserFields.Length = (uint)length;
            for (Int32 i = 0; i < length; i++)
            {
                writeI2CRegister.UserFields.DataList[i] = (uint)data[i];
            }
            writeI2CRegister.Flags |= (uint)PacketBase.EnumPacketFlags.PACKET_FLAG_DIRECTION_OUTBOUND;
            sendPacketNotifier.NotifyObservers(writeI2CRegister);
        }

        /// <summary>
        /// A convenience function for reading a single byte from the NCI device via the bottom-cached
        /// ProtocolUARTToI2C protocol and the receivePacketNotifier.  See the other function for more
        /// details (which will be fired during the duration of the I2CReadByte function).
        /// </summary>
        /// <returns> The single byte which was read. </returns>
        public byte I2CReadByte()
        {
            // Only allow the I2C APIs to be used if the bottom protocol is actually UARTToI2C
            if (!(protocolBottom is ProtocolUARTToI2C))
            {
                throw new Exception("I2CReadByte() " + uartToI2CRequiredOnBottomMessage);
            }

            // Perform the I2C read
            byte[] data = I2CRead(1);

            return data[0];
        }

        /// <summary>
        /// A convenience function for reading a single byte from the NCI device via the bottom-cached
        /// ProtocolUARTToI2C protocol and the receivePacketNotifier starting at a specific register
        /// location. See the other function for more details (which will be fired during the duration
        /// of the I2CReadByte function).
        /// </summary>
        /// <param name="registerAddress"> is the register to start reading from in the target NCI device. </param>
        /// <returns> The single byte which was read. </returns>
        public byte I2CReadByte(byte registerAddress)
        {
            // Only allow the I2C APIs to be used if the bottom protocol is actually UARTToI2C
            if (!(protocolBottom is ProtocolUARTToI2C))
            {
                throw new Exception("I2CReadByte() " + uartToI2CRequiredOnBottomMessage);
            }

            // Perform the I2C read
            byte[] data = I2CRead(registerAddress, 1);

            return data[0];
        }

        /// <summary>
        /// Reads a byte array of data from the NCI device via the bottom-cached ProtocolUARTToI2C
        /// protocol; also notifies the sendPacketNotifier and receivePacketNotifier of the
        /// ReadI2c and ReadI2cResponse packets respectively.  Notifying the sendNotifier allows
        /// APIBase to notify the GUI of this packet and allows one to debug immediate-type packets
        /// (which are specific to the I2C driver because those packets may include I2C bus
        /// transmission data).
        /// </summary>
        /// <param name="length"> is the number of bytes to be read from the I2C bus. </param>
        /// <param name="skipNotify"> is a parameter which will prevent the API from notifying observers of this read and its response. </param>
        /// <returns> byte array of data that was read. </returns>
        public byte[] I2CRead(byte length, bool skipNotify = false)
        {
            // Only allow the I2C APIs to be used if the bottom protocol is actually UARTToI2C
            if (!(protocolBottom is ProtocolUARTToI2C))
            {
                throw new Exception("I2CRead() " + uartToI2CRequiredOnBottomMessage);
            }

            // Perform the I2C read
            IncomingPacketData incomingPacketData = protocolUARTToI2C.SendI2CReadAndGetResponse(length);

            // Notify observers of the action for logging and GUI display
            ReadI2c readI2C = new ReadI2c();
            readI2C.UserFields.Length = length;
            if (!skipNotify)
            {
                readI2C.Flags |= (uint)PacketBase.EnumPacketFlags.PACKET_FLAG_DIRECTION_OUTBOUND;
                sendPacketNotifier.NotifyObservers(readI2C);
            }

            // Notify observers of the action for logging and GUI display
            ReadI2cResponse i2CReadResponse = new ReadI2cResponse();
            i2CReadResponse.UserFields.Length = (uint)incomingPacketData.bytes.Length;
            // The reported Length is the number of bytes actually returned, but the loop copies
            // the number requested. If fewer bytes come back than were asked for, this indexes
            // past the end of the returned array.
            for (Int32 i = 0; i < (Int32)length; i++)
            {
                i2CReadResponse.UserFields.DataList[i] = (UInt32)incomingPacketData.bytes[i];
            }
            if (!skipNotify)
            {
                i2CReadResponse.Flags |= (uint)PacketBase.EnumPacketFlags.PACKET_FLAG_DIRECTION_INBOUND;
                receivePacketNotifier.NotifyObservers(i2CReadResponse);
            }

            return incomingPacketData.bytes;
        }

        /// <summary>
        /// Reads a byte array of data from the NCI device via the bottom-cached ProtocolUARTToI2C
        /// protocol; also notifies the sendPacketNotifier and receivePacketNotifier of the
        /// ReadI2cRegister and ReadI2cResponse packets respectively.  Notifying the sendNotifier allows
        /// APIBase to notify the GUI of this packet and allows one to debug immediate-type packets
        /// (which are specific to the I2C driver because those packets may include I2C bus
        /// transmission data).
        /// </summary>
        /// <param name="registerAddress"> is the register to start reading from in the target NCI device. </param>
        /// <param name="length"> is the number of bytes to be read from the I2C bus. </param>
        /// <returns> byte array of data that was read. </returns>
        public byte[] I2CRead(byte registerAddress, byte length)
        {
            // Only allow the I2C APIs to be used if the bottom protocol is actually UARTToI2C
            if (!(protocolBottom is ProtocolUARTToI2C))
            {
                throw new Exception("I2CRead() " + uartToI2CRequiredOnBottomMessage);
            }
            
            // Write the destination address as part of the I2C read operation (do error notifications in the READ so this send can never fail entirely)
            protocolUARTToI2C.SendI2CWrite(new OutgoingPacketData(new byte[] { registerAddress }), false);

            // Perform the I2C read
            byte[] data = I2CRead(length, true);

            // Notify observers of the action for logging and GUI display
            ReadI2cRegister readI2cRegister = new ReadI2cRegister();
            readI2cRegister.UserFields.RegisterAddress = registerAddress;
            readI2cRegister.UserFields.Length = length;
            readI2cRegister.Flags |= (uint)PacketBase.EnumPacketFlags.PACKET_FLAG_DIRECTION_OUTBOUND;
            sendPacketNotifier.NotifyObservers(readI2cRegister);

            // Notify observers of the action for logging and GUI display
            ReadI2cResponse i2CReadResponse = new ReadI2cResponse();
            i2CReadResponse.UserFields.Length = (uint)data.Length;
            for (Int32 i = 0; i < (Int32)length; i++)
            {
                i2CReadResponse.UserFields.DataList[i] = (UInt32)data[i];
            }
            i2CReadResponse.Flags |= (uint)PacketBase.EnumPacketFlags.PACKET_FLAG_DIRECTION_INBOUND;
            receivePacketNotifier.NotifyObservers(i2CReadResponse);

            return data;
        }

        //
        // Section: Higher-Level API functions
        // These functions aren't executed directly via end-user GUI interaction but rather
        // used high-level API functionality from within other API functions
        //

        /// <summary>
        /// Used to patch (overwrite) NFC's firmware. 
        /// </summary>
        /// <param name="filename"> The filename for the patch file that will be used. </param>
        /// <returns> The amount of patch packets that have been sent. </returns>
        public Int32 PatchFirmware(String filename)
        {
            byte[] patchData = System.IO.File.ReadAllBytes(filename);

            // We want to support both the binary (easier to deal with) and string (raw) format
            // for our patch files.  Presently we use the binary but this support is easy to keep
            // in case we by chance need to use the string format.
            NFCFirmwarePatchTypeHandler nfcFirmwarePatchTypeHandler = new NFCFirmwarePatchTypeHandler(patchData);
            NFCFirmwarePatchTypeHandler.PatchType patchType = nfcFirmwarePatchTypeHandler.GetPatchType();

            if (patchType == NFCFirmwarePatchTypeHandler.PatchType.Binary)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Info, "Detected binary data in patch file"));
            }
            else if (patchType == NFCFirmwarePatchTypeHandler.PatchType.String)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Info, "Detected string data in patch file"));
            }
            else
            {
                throw new Exception("Unknown patch type: " + patchType.ToString());
            }

            // Regardless now of the source patchFile type, PatchFirmwareData is expecting
            // a byte[] containing our binary data.  
            patchData = nfcFirmwarePatchTypeHandler.GetPatchDataAsBinary();
            return PatchFirmwareData(patchData);
        }

        /// <summary>
        /// Helper function that transforms raw hex string data into byte[] so as to fit in with
        /// what PatchFirmwareData needs to perform its magic.
        /// </summary>
        /// <param name="patchData"> The raw string contents of the file that was obtained. </param>
        /// <returns> The amount of patch packets that have been sent. </returns> 
        public Int32 PatchFirmwareData(String patchData)
        {
            // Spaces are removed before the string is parsed as hex, so "0A 1B" and "0A1B" give
            // the same bytes.
            patchData = patchData.Replace(" ", "").Trim();
            byte[] patchDataArray = Conversions.HexStringToByteArray(patchData);
            return PatchFirmwareData(patchDataArray);          
        }

        /// <summary>
        /// Used to actually apply the patch data to NFC's firmware. 
        /// </summary>
        /// <param name="patchData"> The patch data that will be applied. </param>
        /// <returns> The amount of patch packets that have been sent. </returns>
        public Int32 PatchFirmwareData(byte[] patchData)
        {
            logger.NotifyObserver(new LogMessage(LogMessageType.Info, "Starting NFC firmware patch"));

            ModeAgnosticDataReceiver receiver = new ModeAgnosticDataReceiver(this);
            receiver.Startup();
            int patchPercentComplete = 0;
            int chunkIndex = 0;

            try
            {
                // Reset the device first
                logger.NotifyObserver(new LogMessage(LogMessageType.Info, "Resetting the device"));
                CoreResetCmd coreResetCmd = new CoreResetCmd();
                coreResetCmd.UserFields.SetResetTypeAsResetTypeEnum(CoreResetCmd.UserFieldsWrapper.ResetTypeEnum.KeepConfiguration);
                Send(coreResetCmd);
                // The wait follows the reset command without waiting for any response, which gives
                // the chip time to reset before the init command is sent.
                Thread.Sleep(200);

                // Send the init command and receive the init response
                CoreInitCmd coreInitCmd = new CoreInitCmd();
                Send(coreInitCmd);
                receiver.ReceiveAll(coreInitCmd.ExpectedResponseTypes);

                // I believe this is an undocumented reset of some sort
                GenericCommand genericCmd = new GenericCommand();
                // This generic command, GID 0x0F and OID 0x01 with a one-byte payload of 0x01, is
                // sent here after init and again after the connection closes.
                genericCmd.UserFields.Gid = (uint)15; // GID = 0x0F
                genericCmd.UserFields.Oid = (uint)1;  // OID = 0x01
                genericCmd.UserFields.PayloadLength = (uint)1; // Length = 0x01
                genericCmd.UserFields.PayloadList[0] = (uint)1; // Payload = 0x01
                Send(genericCmd);
                receiver.Receive(typeof(GenericResponse));

                // Create a connection and receive the response
                logger.NotifyObserver(new LogMessage(LogMessageType.Info, "Creating a connection"));
                CoreConnCreateCmd coreConnCreateCmd = new CoreConnCreateCmd();
                coreConnCreateCmd.UserFields.SetDestinationTypeAsDestinationTypeEnum(CoreConnCreateCmd.UserFieldsWrapper.DestinationTypeEnum.PROPRIETARY);
                coreConnCreateCmd.UserFields.NumberOfDestinationSpecificParameters = 1;
                coreConnCreateCmd.UserFields.DestinationSpecificParameterList[0].Type = 0xA1;
                coreConnCreateCmd.UserFields.DestinationSpecificParameterList[0].Length = 0x01;
                coreConnCreateCmd.UserFields.DestinationSpecificParameterList[0].ValueList[0] = 0x00;
                Send(coreConnCreateCmd);
                List<PacketBase> coreCreateConnRspList = receiver.ReceiveAll(coreConnCreateCmd.ExpectedResponseTypes);

                // Load the largest packet size we're allow to send to the device as the MAX_DATA_PACKET_PAYLOAD_SIZE
                // reported back in the Create Response
                byte dataPacketSize = (byte)((CoreConnCreateRsp)coreCreateConnRspList[0]).UserFields.MaxDataPacketPayloadSize;
                // Each data packet spends three bytes on its header, so the chunk payload is the
                // device's maximum minus 3. For example, a reported maximum of 255 gives 252-byte
                // chunks. The subtraction wraps in a byte, so a reported maximum below 3 gives a
                // very large chunk size.
                byte patchPacketSize = (byte)(dataPacketSize - 3); // The max packet size + data packet header - header size
                byte connId = (byte)((CoreConnCreateRsp)coreCreateConnRspList[0]).UserFields.ConnId;
                
                // Now that the connection is ready, we'll configure our outbound RawData with the patch data that
                // was loaded from our patch file.
                logger.NotifyObserver(new LogMessage(LogMessageType.Info, "Sending patch data"));

                List<byte[]> patchChunks = Conversions.ChunkByteArray(patchData, patchPacketSize);
                foreach (byte[] patchChunk in patchChunks)
                {
                    // Prepare the RawData packet for transmission (sending) as the firmware patch
                    byte[] data = null;
                    // A full-sized chunk that is not the last fills the packet to exactly
                    // dataPacketSize and has first byte 0x11. The final chunk gets first byte
                    // 0x01, with a packet sized to fit it, even when it is full-sized.
                    if (patchChunk.Length == patchPacketSize && chunkIndex < patchChunks.Count - 1)
                    {
                        data = new byte[dataPacketSize];
                        data[0] = (byte)0x11;
                        data[1] = 0x00;
                        data[2] = (byte)patchPacketSize;
                        Array.Copy(patchChunk, 0, data, 3, patchChunk.Length);
                    }
                    else
                    {
                        data = new byte[patchChunk.Length + 3];
                        data[0] = (byte)0x01;
                        data[1] = 0x00;
                        data[2] = (byte)patchChunk.Length;
                        Array.Copy(patchChunk, 0, data, 3, patchChunk.Length);
                    }

                    RawData rawData = new RawData();
                    rawData.UserFields.Length = (uint)data.Length;
                    for (int i = 0; i < (UInt32)rawData.UserFields.Length; i++)
                    {
                        rawData.UserFields.DataList[i] = (uint)data[i];
                    }

                    Send(rawData);
                    chunkIndex++;

                    // If it is the last packet, the device may take a longer time to process it, and will
                    // reset before sending the CORE_CONN_CREDITS_NTF notification.
                    if (chunkIndex == patchChunks.Count)
                    {
                        // The wait is longer here because the device may take more time to process
                        // the last packet and resets before sending this notification.
                        receiver.Receive(typeof(CoreConnCreditsNtf), 5000);
                    }
                    else
                    {
                        receiver.Receive(typeof(CoreConnCreditsNtf));
                    }

                    patchPercentComplete = (chunkIndex * 100) / patchChunks.Count;
                    patchFirmwarePercentCompleteNotifier.NotifyObservers(patchPercentComplete);
                }

                // Close the connection
                logger.NotifyObserver(new LogMessage(LogMessageType.Info, "Closing the connection"));
                CoreConnCloseCmd coreCloseConnCmd = new CoreConnCloseCmd();
                coreCloseConnCmd.UserFields.ConnId = (byte)connId;
                Send(coreCloseConnCmd);

                // Receive either the Reset Notification or the expected Close Successful response and at the same
                // time perform a couple first-generation protocol sanity checks on the incoming response stream
                List<Type> CoreConnCloseRspOrResetNtf = new List<Type>();
                CoreConnCloseRspOrResetNtf.Add(coreCloseConnCmd.ExpectedResponseTypes[0]);
                CoreConnCloseRspOrResetNtf.Add(typeof(CoreResetNtf));
                // If the first wait times out, the close command is sent a second time and
                // ReceiveAll collects both listed types. Any other exception, or a failure on the
                // second attempt, propagates out of the method.
                try
                {
                    receiver.Receive(CoreConnCloseRspOrResetNtf.ToArray());
                }
                catch (TimeoutException)
                {
                    Send(coreCloseConnCmd);
                    receiver.ReceiveAll(CoreConnCloseRspOrResetNtf.ToArray());
                }
                
                // Delay for the required time nfc_chip_max_turn_around_time, which is 100ms according to CYNENIA-NFC-DD.pdf
                Thread.Sleep(200);

                // I believe this is basically the undocumented init reset command again
                genericCmd = new GenericCommand();
                genericCmd.UserFields.Gid = (uint)15; // GID = 0x0F
                genericCmd.UserFields.Oid = (uint)1;  // OID = 0x01
                genericCmd.UserFields.PayloadLength = (uint)1; // Length = 0x01
                genericCmd.UserFields.PayloadList[0] = (uint)1; // Payload = 0x01
                Send(genericCmd);
                receiver.Receive(typeof(GenericResponse));

                logger.NotifyObserver(new LogMessage(LogMessageType.Info, "NFC firmware patching successful"));
            }
            finally
            {
                receiver.Shutdown();
            }

            // This returns the number of chunks sent; for an empty patch it returns 0.
            return chunkIndex;
        }

        /// <summary>
        /// Used to notify observers of the percent progress that has been made when patching firmware.  This
        /// allows us to maintain a progress bar and detail the progress of sending our firmware chunks.
        /// </summary>
        /// <param name="observer"> An IObserver functionoid that will subscribe to this type of notifications. </param>
        public void RegisterPatchFirmwarePercentCompleteObserver(SELSATRO.Framework.IObserver<Int32> observer)
        {
            this.patchFirmwarePercentCompleteNotifier.RegisterObserver(observer);
        }

        /// <summary>
        /// Used to unregister our IObserver as it no longer needs these progress update notifications.  This
        /// is typically used when window components are being destroyed.
        /// </summary>
        /// <param name="observer"> An IObserver functionoid that has subscribed to this type of notifications. The observer needs to be the same object that was registered. </param>
        public void UnregisterPatchFirmwarePercentCompleteObserver(SELSATRO.Framework.IObserver<Int32> observer)
        {
            this.patchFirmwarePercentCompleteNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// Used to reset the device and perform initialization.
        /// </summary>
        public void ResetAndInit()
        {
            logger.NotifyObserver(new LogMessage(LogMessageType.Info, "Resetting the device"));
            ModeAgnosticDataReceiver receiver = new ModeAgnosticDataReceiver(this);
            receiver.Startup();

            try
            {
                // Reset the device first
                CoreResetCmd coreResetCmd = new CoreResetCmd();
                coreResetCmd.UserFields.SetResetTypeAsResetTypeEnum(CoreResetCmd.UserFieldsWrapper.ResetTypeEnum.KeepConfiguration);
                Send(coreResetCmd);
                Thread.Sleep(200);

                // Send the init command and receive the init response
                CoreInitCmd coreInitCmd = new CoreInitCmd();
                Send(coreInitCmd);
                receiver.ReceiveAll(coreInitCmd.ExpectedResponseTypes);
            }
            finally
            {
                receiver.Shutdown();
            }
        }
    }
}
