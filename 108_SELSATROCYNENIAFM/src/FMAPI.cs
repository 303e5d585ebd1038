/*
 * Drives an I2C device through a UART-to-I2C bridge protocol running over a serial port.
 * OpenConnection must run first. It installs the bridge as the bottom protocol, opens the port and
 * announces the slave address, and the other I2C methods throw until that protocol is the bottom
 * one. Each write or read first goes through the bridge protocol. A matching packet object with
 * its user fields filled in is then handed to send observers, so monitors see the transfer in
 * packet form. Received bytes come back through the bridge's post-processing observer and as
 * return values.
 */
using System;
using System.IO.Ports;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.FM.Packets;

namespace SELSATRO.CYNENIA.FM
{
    public class FMAPI : APIBase
    {
        /// <summary>
        /// Each guard prefixes this text with its own method name, giving messages such as
        /// "I2CRead() requires the bottom protocol...".
        /// </summary>
        private const string uartToI2CRequiredOnBottomMessage = "requires the bottom protocol to be the UART to I2C protocol";

        /// <summary>
        /// Created once and reused across reconnects, so its slave address and read timeout persist
        /// between OpenConnection calls.
        /// </summary>
        private ProtocolUARTToI2C protocolUARTToI2C;

        // A serial port object that will be created in OpenConnection.
        private ConnectionSerialPort connectionSerialPort = null;

        /// <summary>
        /// Holds a reference to the receive handler it was built with, so it must be rebuilt
        /// whenever that handler is replaced.
        /// </summary>
        private FMCustomSendPacketHandler fmCustomSendPacketHandler;

        /// <summary>
        /// The bridge is set to ignore interrupts before any connection exists; the custom send
        /// handler is tied to whatever receive handler exists at this point.
        /// </summary>
        public FMAPI(PacketListBase packetList, Logger logger, PacketReceiveMode packetReceiveMode) : base(packetList, logger, packetReceiveMode)
        {
            this.protocolUARTToI2C = new ProtocolUARTToI2C();
            this.protocolUARTToI2C.IgnoreInterrupts = true;

            this.fmCustomSendPacketHandler = new FMCustomSendPacketHandler(this, this.receivePacketHandler);
        }

        /// <summary>
        /// Replaces the receive handler and rebuilds the custom send handler together, so the two
        /// never refer to different receive handlers.
        /// </summary>
        protected override void CreateReceivePacketHandler()
        {
            // Create the FM receive packet handler.
            this.receivePacketHandler = new FMReceivePacketHandler(this.packetList);

            // Reset the custom send packet handler so it will use the new receive packet handler.
            this.fmCustomSendPacketHandler = new FMCustomSendPacketHandler(this, this.receivePacketHandler);
        }

        ///////////////////////////////////////////////////////////////////////////////////
        // MAIN INTERFACE                                                                //
        ///////////////////////////////////////////////////////////////////////////////////

        public void OpenConnection(byte i2cSlaveAddress, string portName, int baudRate)
        {
            // Set the I2C slave address that we'll want to communcicate with.
            this.protocolUARTToI2C.I2CSlaveAddress = i2cSlaveAddress;

            // Change the bottom protocol.
            this.ChangeBottomProtocol(this.protocolUARTToI2C, true);

            // Close the connection if it already exists.
            if (this.connectionSerialPort != null)
            {
                // The old port is only closed, not unregistered or released; the field is
                // overwritten just below.
                this.connectionSerialPort.Close();
            }

            // Setup and open the serial port.  We want flush to be disabled when closing the serial port to see as many bytes as possible.
            this.connectionSerialPort = new ConnectionSerialPort();
            this.connectionSerialPort.RegisterConnectionStateChangeInfoObserver(this.connectionStateChangeInfoObserver);
            // The port is opened before ChangeConnection, so the framework switches to an already
            // open connection.
            this.connectionSerialPort.Open(portName, baudRate, Handshake.None, false);

            // Change the connection.
            this.ChangeConnection(this.connectionSerialPort);

            // Notify any observers of a slave address change.
            ConnectionStateChangeInfo csci = new ConnectionStateChangeInfo();
            // The same notification as SetI2CSlaveAddress, so observers learn the address on every
            // (re)open.
            csci.slaveAddressChanged = true;
            csci.slaveAddress = i2cSlaveAddress;
            this.connectionStateChangeInfoNotifier.NotifyObservers(csci);

            // Log a message.
            this.logger.NotifyObserver(new LogMessage(LogMessageType.Information, "Opened FM connection (slaveAddress = 0x" + i2cSlaveAddress.ToString("X2") + ", portName = " + portName + ", dataRate = " + baudRate + ")"));
        }

        /// <summary>
        /// A call made before any OpenConnection does nothing and logs nothing.
        /// </summary>
        public void CloseConnection()
        {
            if (this.connectionSerialPort == null)
            {
                return;
            }

            // The field is kept after closing, so IsConnectionOpen then asks the port rather than
            // returning false.
            this.connectionSerialPort.Close();

            // Log a message.
            this.logger.NotifyObserver(new LogMessage(LogMessageType.Information, "Closed FM connection"));
        }

        public bool IsConnectionOpen()
        {
            if (this.connectionSerialPort == null)
            {
                return false;
            }

            return this.connectionSerialPort.IsOpen();
        }

        /// <summary>
        /// Received data is observed after the bridge protocol has processed it, not as raw serial
        /// bytes.
        /// </summary>
        protected override void SetupReceiveDataObservation()
        {
            this.protocolUARTToI2C.RegisterReceiveDataObserverPostProcessing(this.receiveDataObserver);
        }

        protected override void ShutdownReceiveDataObservation()
        {
            this.protocolUARTToI2C.UnregisterReceiveDataObserverPostProcessing(this.receiveDataObserver);
        }

        public void SetI2CSlaveAddress(byte slaveAddress)
        {
            // Tests the type of the current bottom protocol, while the call below uses the bridge
            // field directly.
            if (this.protocolBottom is ProtocolUARTToI2C == false)
            {
                throw new Exception("SetI2CSlaveAddress() " + FMAPI.uartToI2CRequiredOnBottomMessage);
            }

            this.protocolUARTToI2C.I2CSlaveAddress = slaveAddress;

            // Notify any observers of a slave address change.
            ConnectionStateChangeInfo csci = new ConnectionStateChangeInfo();
            csci.slaveAddressChanged = true;
            csci.slaveAddress = slaveAddress;
            this.connectionStateChangeInfoNotifier.NotifyObservers(csci);
        }

        /// <summary>
        /// Only stores the value on the bridge; unlike the slave address, no observer is notified.
        /// </summary>
        public void SetI2CReadResponseTimeoutMs(int timeoutMs)
        {
            if (this.protocolBottom is ProtocolUARTToI2C == false)
            {
                throw new Exception("SetI2CReadResponseTimeoutMs() " + FMAPI.uartToI2CRequiredOnBottomMessage);
            }

            this.protocolUARTToI2C.I2CReadResponseTimeoutMs = timeoutMs;
        }

        public void I2CWrite(byte[] data)
        {
            this.I2CWrite(data, data.Length);
        }

        /// <summary>
        /// Only the first length bytes of data are sent. Observers are notified only after the send
        /// call returns, so a failed send produces no WriteI2c notification.
        /// </summary>
        public void I2CWrite(byte[] data, int length)
        {
            if (this.protocolBottom is ProtocolUARTToI2C == false)
            {
                throw new Exception("I2CWrite() " + FMAPI.uartToI2CRequiredOnBottomMessage);
            }

            // Send the raw bytes, suppressing the response (I2C nodes don't provide responses).
            this.protocolUARTToI2C.SendI2CWrite(new OutgoingPacketData(data, length, false), true);

            // Notify observers.
            WriteI2c writeI2c = new WriteI2c();
            writeI2c.UserFields.Length = (UInt32)length;
            for (int i = 0; i < length; ++i)
            {
                // Copies the same length bytes into the packet's user fields; the flag below makes
                // observers use these fields as given.
                writeI2c.UserFields.DataList[i] = data[i];
            }
            writeI2c.Flags |= (UInt32)PacketFlagsE.USE_SPECIFIED_USER_FIELDS;
            this.sendPacketNotifier.NotifyObservers(writeI2c);
        }

        public void I2CWrite(byte registerAddress, byte[] data)
        {
            this.I2CWrite(registerAddress, data, data.Length);
        }

        /// <summary>
        /// For registerAddress 0x10, data {0xAA, 0xBB} and length 2, the bytes sent are {0x10,
        /// 0xAA, 0xBB}. Array.Copy throws if length exceeds data.Length.
        /// </summary>
        public void I2CWrite(byte registerAddress, byte[] data, int length)
        {
            if (this.protocolBottom is ProtocolUARTToI2C == false)
            {
                throw new Exception("I2CWrite() " + FMAPI.uartToI2CRequiredOnBottomMessage);
            }

            // We need to prepend the register address to the data.
            byte[] dataWithRegisterAddress = new byte[length + 1];
            dataWithRegisterAddress[0] = registerAddress;
            Array.Copy(data, 0, dataWithRegisterAddress, 1, length);
            // This overload of OutgoingPacketData takes the whole array, which already has the
            // right size of length + 1.
            this.protocolUARTToI2C.SendI2CWrite(new OutgoingPacketData(dataWithRegisterAddress, false), true);

            // Notify observers.
            WriteI2cRegister writeI2cRegister = new WriteI2cRegister();
            writeI2cRegister.UserFields.RegisterAddress = registerAddress;
            writeI2cRegister.UserFields.Length = (UInt32)length;
            for (int i = 0; i < length; ++i)
            {
                writeI2cRegister.UserFields.DataList[i] = data[i];
            }
            writeI2cRegister.Flags |= (UInt32)PacketFlagsE.USE_SPECIFIED_USER_FIELDS;
            this.sendPacketNotifier.NotifyObservers(writeI2cRegister);
        }

        /// <summary>
        /// Reads one byte and returns it, with the same observer notification as I2CRead(1).
        /// </summary>
        public byte I2CReadByte()
        {
            if (this.protocolBottom is ProtocolUARTToI2C == false)
            {
                throw new Exception("I2CReadByte() " + FMAPI.uartToI2CRequiredOnBottomMessage);
            }

            byte[] bytes = this.I2CRead(1);

            return bytes[0];
        }

        public byte I2CReadByte(byte registerAddress)
        {
            if (this.protocolBottom is ProtocolUARTToI2C == false)
            {
                throw new Exception("I2CReadByte() " + FMAPI.uartToI2CRequiredOnBottomMessage);
            }

            byte[] bytes = this.I2CRead(registerAddress, 1);

            return bytes[0];
        }

        /// <summary>
        /// When skipSendNotify is false, observers see a ReadI2c packet before the read is sent.
        /// skipReceiveEnqueue is passed to the bridge unchanged. The result is the response's byte
        /// array as returned.
        /// </summary>
        public byte[] I2CRead(byte length, bool skipSendNotify=false, bool skipReceiveEnqueue=false)
        {
            if (this.protocolBottom is ProtocolUARTToI2C == false)
            {
                throw new Exception("I2CRead() " + FMAPI.uartToI2CRequiredOnBottomMessage);
            }

            ReadI2c readI2c = new ReadI2c();
            readI2c.UserFields.Length = length;
            if (skipSendNotify == false)
            {
                readI2c.Flags |= (UInt32)PacketFlagsE.USE_SPECIFIED_USER_FIELDS;
                this.sendPacketNotifier.NotifyObservers(readI2c);
            }

            IncomingPacketData response = this.protocolUARTToI2C.SendI2CReadAndGetResponse(length, skipReceiveEnqueue);
            return response.bytes;
        }

        public byte[] I2CRead(byte registerAddress, byte length, bool skipReceiveEnqueue=false)
        {
            if (this.protocolBottom is ProtocolUARTToI2C == false)
            {
                throw new Exception("I2CRead() " + FMAPI.uartToI2CRequiredOnBottomMessage);
            }

            // Sets the device's register pointer with a one-byte write. Unlike I2CWrite, the
            // second argument is false, and no WriteI2c notification is sent.
            this.protocolUARTToI2C.SendI2CWrite(new OutgoingPacketData(new byte[] { registerAddress }, false), false);
            // We skip notify because we want the user to only see the read and not the write, as the user will be expecting a read response.
            ReadI2cRegister readI2cRegister = new ReadI2cRegister();
            readI2cRegister.UserFields.RegisterAddress = registerAddress;
            readI2cRegister.UserFields.Length = length;
            readI2cRegister.Flags |= (UInt32)PacketFlagsE.USE_SPECIFIED_USER_FIELDS;
            this.sendPacketNotifier.NotifyObservers(readI2cRegister);

            // Passes skipSendNotify as true because ReadI2cRegister was already reported above, so
            // observers get exactly one send notification per register read.
            return this.I2CRead(length, true, skipReceiveEnqueue);
        }

        /// <summary>
        /// Delegates with no bottom-protocol guard, unlike the I2C transfer methods.
        /// </summary>
        public bool WaitForInterrupt(int timeoutMs)
        {
            return this.protocolUARTToI2C.WaitForInterrupt(timeoutMs);
        }
    }
}
