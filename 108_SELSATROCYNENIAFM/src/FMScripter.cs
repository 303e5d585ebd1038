/*
 * Turns Jallanor script commands into calls on one FMAPI instance: opening and closing a serial
 * link, setting the I2C slave address, raw I2C reads and writes, multi-address and block peek/poke
 * packets, and interrupt waits. The constructor fills the inherited command map. Each handler
 * receives the script's words with the command name in args[0]. It checks the argument count, and
 * every handler except open and close then refuses with "Connection closed" until a connection is
 * open. It converts the text arguments to numbers, calls the API, and reports through
 * JallanorWrapper.SetResult. Every return path sets a result string before returning OK or ERROR,
 * so a script never reads a value left over from an earlier command.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.FM.Packets;

namespace SELSATRO.CYNENIA.FM
{
    // Jallanor scripter for the FM APIs
    public class FMScripter : ScripterBase
    {
        // Link to the API, so it can set it's own stuff up
        private FMAPI fmAPI;

        /// <summary>
        /// Registers every Jallanor command under two spellings, "FM" and "Fm", both pointing at the
        /// same handler, so scripts written either way keep working. Dictionary-style Add rejects a
        /// duplicate key, so each spelling may appear only once here.
        /// </summary>
        public FMScripter(FMAPI fmAPI)
        {
            // Every handler calls into this single API instance, so the connection opened by the
            // open command is the one all later commands use.
            this.fmAPI = fmAPI;
            // The receiver is built over the same API so that the peek handlers can read back the
            // reply to a packet they just sent through fmAPI.Send. It is created here so it exists
            // before any handler can run.
            modeAgnosticDataReceiver = new ModeAgnosticDataReceiver(this.fmAPI);

            // Create/Open and Close Commands
            jallanorCommandMap.Add("I2C_FMOpenComPort", I2C_FMOpenComPort_Handler);
            jallanorCommandMap.Add("I2C_FmOpenComPort", I2C_FMOpenComPort_Handler);
            jallanorCommandMap.Add("I2C_FMCloseComPort", I2C_FMCloseComPort_Handler);
            jallanorCommandMap.Add("I2C_FmCloseComPort", I2C_FMCloseComPort_Handler);
            // I2C stuff
            jallanorCommandMap.Add("I2C_FMSetSlaveAddress", I2C_FMSetSlaveAddress_Handler);
            jallanorCommandMap.Add("I2C_FmSetSlaveAddress", I2C_FMSetSlaveAddress_Handler);
            jallanorCommandMap.Add("I2C_FMWriteCmd", I2C_FMWriteCmd_Handler);
            jallanorCommandMap.Add("I2C_FmWriteCmd", I2C_FMWriteCmd_Handler);
            jallanorCommandMap.Add("I2C_FMReadCmd", I2C_FMReadCmd_Handler);
            jallanorCommandMap.Add("I2C_FmReadCmd", I2C_FMReadCmd_Handler);
            jallanorCommandMap.Add("I2C_FMMultiPoke", I2C_FMMultiPoke_Handler);
            jallanorCommandMap.Add("I2C_FmMultiPoke", I2C_FMMultiPoke_Handler);
            jallanorCommandMap.Add("I2C_FMMultiPeek", I2C_FMMultiPeek_Handler);
            jallanorCommandMap.Add("I2C_FmMultiPeek", I2C_FMMultiPeek_Handler);
            jallanorCommandMap.Add("I2C_FMBlockPoke", I2C_FMBlockPoke_Handler);
            jallanorCommandMap.Add("I2C_FmBlockPoke", I2C_FMBlockPoke_Handler);
            jallanorCommandMap.Add("I2C_FMBlockPeek", I2C_FMBlockPeek_Handler);
            jallanorCommandMap.Add("I2C_FmBlockPeek", I2C_FMBlockPeek_Handler);
            // ISR stuff
            jallanorCommandMap.Add("I2C_FMWaitISR", I2C_FMWaitISR_Handler);
            jallanorCommandMap.Add("I2C_FmWaitISR", I2C_FMWaitISR_Handler);
        }

        /// <summary>
        /// Expects exactly three values after the command name: port, baud rate and I2C slave
        /// address. Each is converted in that order, and the first one that fails ends the command
        /// with its own message. The values are passed to OpenConnection as slave address, port
        /// name, baud rate.
        /// </summary>
        JallanorResult I2C_FMOpenComPort_Handler(string[] args)
        {
            int comPort = 0;
            string comPortName = "";
            int baudRate = 0;
            byte slaveAddress = 0;

            // Verify Arg length
            if (args.Length != 4)
            {
                // args[0] is the command name as the script typed it, so the usage text shows
                // whichever of the two registered spellings was used.
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?port? ?baudRate? ?i2cSlaveAddress?", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // Port Name
            try
            {
                // A numeric port turns into a COM name, for example "3" becomes "COM3".
                comPort = (int)Conversions.PrefixedStringToInt(args[1]);
                comPortName = "COM" + comPort.ToString();
            }
            catch (Exception)
            {
                // Any port text that the conversion rejects is used unchanged as the port name, so
                // a full name can be given directly. A wrong name is therefore reported only when
                // OpenConnection fails, not here.
                comPortName = args[1];
            }
            // Baud Rate
            try
            {
                baudRate = (int)Conversions.PrefixedStringToInt(args[2]);
            }
            catch (Exception)
            {
                JallanorWrapper.SetResult(string.Format("Error converting baudRate {0} to an int", args[2]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // I2C Slave Address
            try
            {
                // The slave address must fit in a byte; a value that cannot be converted to one
                // stops the command before the port is touched.
                slaveAddress = Conversions.PrefixedStringToByte(args[3]);
            }
            catch (Exception)
            {
                JallanorWrapper.SetResult(string.Format("Error converting i2cSlaveAddress {0} to a byte", args[3]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }

            // Open the Com Port
            try
            {
                // The port is opened only after all three arguments have converted, so a bad baud
                // rate or address never opens anything. Any exception from the API is reported
                // with its source and message.
                fmAPI.OpenConnection(slaveAddress, comPortName, baudRate);
            }
            catch (Exception err)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception opening connection.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // Success
            JallanorWrapper.SetResult("", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Takes no arguments and ignores any extras. Whether closing an already closed port throws
        /// is left to the API, and any exception is reported back to Jallanor.
        /// </summary>
        JallanorResult I2C_FMCloseComPort_Handler(string[] args)
        {
            // Close the Com Port
            try
            {
                // Takes no argument count check and no connection check, unlike every other
                // command except open.
                fmAPI.CloseConnection();
            }
            catch (Exception err)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception closing connection.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // Success
            JallanorWrapper.SetResult("", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Changes the target address on a link that is already open. The connection check comes
        /// before the conversion, so on a closed link even a malformed address is reported as
        /// "Connection closed".
        /// </summary>
        JallanorResult I2C_FMSetSlaveAddress_Handler(string[] args)
        {
            byte slaveAddress = 0;

            // Verify Arg length
            if (args.Length != 2)
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?i2cSlaveAddress?", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            if (!fmAPI.IsConnectionOpen())
            {
                JallanorWrapper.SetResult("Connection closed", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // I2C Slave Address
            try
            {
                slaveAddress = Conversions.PrefixedStringToByte(args[1]);
            }
            catch (Exception)
            {
                JallanorWrapper.SetResult(string.Format("Error converting i2cSlaveAddress {0} to a byte", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            try
            {
                fmAPI.SetI2CSlaveAddress(slaveAddress);
            }
            catch (Exception err)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception setting FM slave address\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // Success
            JallanorWrapper.SetResult("", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Writes a list of bytes over I2C. With one value after the command name, the data list
        /// goes to the single-argument I2CWrite. With two values, the first is a register address
        /// passed separately to the two-argument overload.
        /// </summary>
        JallanorResult I2C_FMWriteCmd_Handler(string[] args)
        {
            // args.Length includes the command name, so 2 means only data and 3 means register
            // address plus data.
            if ((args.Length != 2) && (args.Length != 3))
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?data? or {0} ?registerAddress? ?data?", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // The count is checked before the connection, so a usage error is reported even when
            // the link is closed.
            if (!fmAPI.IsConnectionOpen())
            {
                JallanorWrapper.SetResult("Connection closed", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            if (args.Length == 2)
            {
                // word-sized address device:  1 data segment
                string[] inputData;
                try
                {
                    // The data argument is a Jallanor list, for example "12 34 56", which gives three
                    // bytes.
                    inputData = JallanorWrapper.SplitList(args[1]);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error splitting {0}", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                // The 1-255 limit is on the number of list items and is checked before any item is
                // converted, so a 300-item list fails here rather than during conversion.
                if (inputData.Length < 1 || inputData.Length > 255)
                {
                    JallanorWrapper.SetResult("Invalid packet length (must be 1-255)", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                byte[] data = new byte[inputData.Length];
                for (int ii = 0; ii < inputData.Length; ++ii)
                {
                    try
                    {
                        // Each item is converted with 16 as the conversion's second argument. The
                        // first item that fails ends the command before anything is written, so a
                        // partly converted list is never sent.
                        data[ii] = Conversions.PrefixedStringToByte(inputData[ii], 16);
                    }
                    catch (Exception)
                    {
                        JallanorWrapper.SetResult(string.Format("Error converting {0} to a byte", inputData[ii]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                        return JallanorResult.JALLANOR_ERROR;
                    }
                }
                try
                {
                    fmAPI.I2CWrite(data);
                }
                catch (Exception err)
                {
                    JallanorWrapper.SetResult(string.Format("Caught exception trying to do I2C write.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
            }
            else
            {
                // byte-sized address device:  2 data segments
                byte registerAddress;
                string[] inputData;
                byte[] data;
                try
                {
                    // The register address is converted the same way as the data bytes, with 16 as
                    // the second argument, and must fit in a byte.
                    registerAddress = Conversions.PrefixedStringToByte(args[1], 16);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting registerAddress {0} to a byte", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                try
                {
                    inputData = JallanorWrapper.SplitList(args[2]);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error splitting {0}", args[2]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                if (inputData.Length < 1 || inputData.Length > 255)
                {
                    JallanorWrapper.SetResult("Invalid packet length (must be 1-255)", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                data = new byte[inputData.Length];
                for (int ii = 0; ii < inputData.Length; ++ii)
                {
                    try
                    {
                        data[ii] = Conversions.PrefixedStringToByte(inputData[ii], 16);
                    }
                    catch (Exception)
                    {
                        JallanorWrapper.SetResult(string.Format("Error converting {0} to a byte", inputData[ii]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                        return JallanorResult.JALLANOR_ERROR;
                    }
                }
                try
                {
                    // The register address and the data go to the two-argument overload. Nothing
                    // is sent unless the address and every data item have converted.
                    fmAPI.I2CWrite(registerAddress, data);
                }
                catch (Exception err)
                {
                    JallanorWrapper.SetResult(string.Format("Caught exception trying to do I2C write.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
            }
            // Success
            JallanorWrapper.SetResult("", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Reads a number of bytes, optionally from a given register, and returns them as one hex
        /// string. The count is converted into a byte, so it can be at most 255.
        /// </summary>
        JallanorResult I2C_FMReadCmd_Handler(string[] args)
        {
            if ((args.Length != 2) && (args.Length != 3))
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?numberOfBytes? or {0} ?registerAddress? ?numberOfBytes?", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            if (!fmAPI.IsConnectionOpen())
            {
                JallanorWrapper.SetResult("Connection closed", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            byte[] data;
            if (args.Length == 2)
            {
                // word-sized address device:  1 data segment
                byte numberOfBytes;
                try
                {
                    // The count is converted with 16 as the second argument, like the addresses
                    // and data bytes in this file.
                    numberOfBytes = Conversions.PrefixedStringToByte(args[1], 16);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting numberOfBytes {0} to a byte", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                // A TimeoutException gets its own message. Its catch must come before the general
                // one, because C# rejects a catch that an earlier, broader catch makes
                // unreachable.
                try
                {
                    data = fmAPI.I2CRead(numberOfBytes, false, false);
                }
                catch (TimeoutException)
                {
                    JallanorWrapper.SetResult("Timeout waiting for I2C data", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                catch (Exception err)
                {
                    JallanorWrapper.SetResult(string.Format("Caught exception trying to do I2C read.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
            }
            else
            {
                // byte-sized address device:  2 data segments
                byte numberOfBytes;
                byte registerAddress;
                try
                {
                    // In the register form the count (args[2]) is converted before the address
                    // (args[1]), so when both are bad the count error is the one reported.
                    numberOfBytes = Conversions.PrefixedStringToByte(args[2], 16);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting numberOfBytes {0} to a byte", args[2]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                try
                {
                    registerAddress = Conversions.PrefixedStringToByte(args[1], 16);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting registerAddress {0} to a byte", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                try
                {
                    data = fmAPI.I2CRead(registerAddress, numberOfBytes, false);
                }
                catch (TimeoutException)
                {
                    JallanorWrapper.SetResult("Timeout waiting for I2C data", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                catch (Exception err)
                {
                    JallanorWrapper.SetResult(string.Format("Caught exception trying to do I2C read.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
            }
            // Both branches have assigned data by this point, because every failure path has
            // already returned. The bytes are formatted as a single hex string for the script.
            JallanorWrapper.SetResult(Conversions.ByteArrayTo0xHexString(data), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Writes one to five address/value pairs in one packet. args.Length must be odd and
        /// between 3 and 11: the command name plus an even number of values.
        /// </summary>
        JallanorResult I2C_FMMultiPoke_Handler(string[] args)
        {
            if ((args.Length < 3) || (args.Length > 11) || ((args.Length % 2) != 1))
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?address? ?data? ... (up to 5 address/data pairs)", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            if (!fmAPI.IsConnectionOpen())
            {
                JallanorWrapper.SetResult("Connection closed", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            MultiplePoke mp = new MultiplePoke();
            // Example: 7 args give (7 - 1) / 2 = 3 pairs, read from args[1]/args[2],
            // args[3]/args[4] and args[5]/args[6].
            mp.UserFields.Length = (uint)((args.Length - 1) / 2);
            for (int ii = 0; ii < mp.UserFields.Length; ++ii)
            {
                uint address;
                byte value;
                try
                {
                    // The address is masked to its low 16 bits, so 0x12345 becomes 0x2345. The
                    // value that follows it must fit in a byte.
                    address = (uint)Conversions.PrefixedStringToInt(args[ii * 2 + 1], 16) & 0xffff;
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting address {0} to an int", args[ii * 2 + 1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                try
                {
                    value = Conversions.PrefixedStringToByte(args[ii * 2 + 2], 16);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting value {0} to a byte", args[ii * 2 + 2]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                // Slots are filled by index ii, so the number of filled slots matches the Length
                // set above.
                mp.UserFields.PokeInfoList[ii].Address = address;
                mp.UserFields.PokeInfoList[ii].Data = value;
            }
            try
            {
                // No reply is read for a poke. The result is empty on success.
                fmAPI.Send(mp);
            }
            catch (Exception err)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception trying to do multiple poke.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // Success
            JallanorWrapper.SetResult("", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Reads from one to eight addresses (2 to 9 args) in one packet. Each address is masked to
        /// 16 bits as in the poke form, and the values come back in one response packet.
        /// </summary>
        JallanorResult I2C_FMMultiPeek_Handler(string[] args)
        {
            if ((args.Length < 2) || (args.Length > 9))
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?address? ... (up to 8 addresses)", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            if (!fmAPI.IsConnectionOpen())
            {
                JallanorWrapper.SetResult("Connection closed", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            MultiplePeek mp = new MultiplePeek();
            // One slot for each address after the command name: 2 args give Length 1 and 9 args
            // give Length 8.
            mp.UserFields.Length = (uint)(args.Length - 1);
            for (int ii = 0; ii < mp.UserFields.Length; ++ii)
            {
                uint address;
                try
                {
                    address = (uint)Conversions.PrefixedStringToInt(args[ii + 1], 16) & 0xffff;
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting address {0} to an int", args[ii + 1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                mp.UserFields.PeekInfoList[ii].Address = address;
            }
            try
            {
                fmAPI.Send(mp);
            }
            catch (Exception err)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception trying to do multiple peek.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            ReadI2cResponse res;
            try
            {
                // Waits on the shared receiver, passing 1000 as its timeout argument. If a packet
                // of another type arrives, the cast throws InvalidCastException, and the general
                // catch below reports it as an error.
                res = (ReadI2cResponse)modeAgnosticDataReceiver.Receive(1000);
            }
            catch (TimeoutException)
            {
                JallanorWrapper.SetResult(string.Format("Timeout waiting for multiple peek response"), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            catch (Exception err)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception waiting for multiple peek response.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // Turns the received uint values into bytes before formatting them as hex for the Jallanor
            // result.
            byte[] data = Conversions.UintListToByteArray(res.UserFields.DataList, 0);
            // Success
            JallanorWrapper.SetResult(Conversions.ByteArrayTo0xHexString(data), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Writes 1 to 14 bytes starting at one address in a single packet. Unlike the multi forms,
        /// the address is not masked. On success the result echoes the written bytes as hex instead
        /// of being empty.
        /// </summary>
        JallanorResult I2C_FMBlockPoke_Handler(string[] args)
        {
            if (args.Length != 3)
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?address? ?data (1-14 bytes)?", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            if (!fmAPI.IsConnectionOpen())
            {
                JallanorWrapper.SetResult("Connection closed", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            int address;
            try
            {
                address = Conversions.PrefixedStringToInt(args[1], 16);
            }
            catch (Exception)
            {
                JallanorWrapper.SetResult(string.Format("Error converting address {0} to an int", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            string[] inputData;
            try
            {
                inputData = JallanorWrapper.SplitList(args[2]);
            }
            catch (Exception)
            {
                JallanorWrapper.SetResult(string.Format("Error splitting {0}", args[2]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // The item count is checked before any conversion. An empty list or a list of 15 or
            // more items fails here.
            if (inputData.Length < 1 || inputData.Length > 14)
            {
                JallanorWrapper.SetResult("Invalid data length (must be 1-14)", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            byte[] data = new byte[inputData.Length];
            for (int ii = 0; ii < inputData.Length; ++ii)
            {
                try
                {
                    data[ii] = Conversions.PrefixedStringToByte(inputData[ii], 16);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting {0} to a byte", inputData[ii]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
            }
            BlockPoke bp = new BlockPoke();
            // Length comes from the converted data, so it always equals the number of DataList
            // entries filled below.
            bp.UserFields.Length = (uint)data.Length;
            bp.UserFields.Address = (uint)address;
            for (int ii = 0; ii < data.Length; ++ii)
            {
                // Each byte is widened to a uint for the packet's data list.
                bp.UserFields.DataList[ii] = (uint)data[ii];
            }
            try
            {
                fmAPI.Send(bp);
            }
            catch (Exception err)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception trying to do block poke.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // Success
            JallanorWrapper.SetResult(Conversions.ByteArrayTo0xHexString(data), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Requests 1 to 15 values starting at one address and returns them as hex. The address is
        /// converted with 16 as the second argument, while the length uses the single-argument
        /// conversion.
        /// </summary>
        JallanorResult I2C_FMBlockPeek_Handler(string[] args)
        {
            if (args.Length != 3)
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?address? ?length (1-15)?", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            if (!fmAPI.IsConnectionOpen())
            {
                JallanorWrapper.SetResult("Connection closed", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            int address;
            try
            {
                address = Conversions.PrefixedStringToInt(args[1], 16);
            }
            catch (Exception)
            {
                JallanorWrapper.SetResult(string.Format("Error converting address {0} to an int", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            int length;
            try
            {
                length = Conversions.PrefixedStringToInt(args[2]);
            }
            catch (Exception)
            {
                JallanorWrapper.SetResult(string.Format("Error splitting {0}", args[2]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // The range check happens before the packet is built, so an out-of-range length never
            // reaches the device.
            if (length < 1 || length > 15)
            {
                JallanorWrapper.SetResult("Invalid length (must be 1-15)", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            BlockPeek bp = new BlockPeek();
            bp.UserFields.Address = (uint)address;
            bp.UserFields.Length = (uint)length;
            try
            {
                fmAPI.Send(bp);
            }
            catch (Exception err)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception trying to do block peek.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            ReadI2cResponse res;
            try
            {
                // The reply is collected the same way as for the multi peek: through the shared
                // receiver, passing 1000 as the timeout argument, and cast to ReadI2cResponse.
                res = (ReadI2cResponse)modeAgnosticDataReceiver.Receive(1000);
            }
            catch (TimeoutException)
            {
                JallanorWrapper.SetResult(string.Format("Timeout waiting for multiple peek response"), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            catch (Exception err)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception waiting for multiple peek response.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // Uses the same uint-to-byte conversion as the multi peek reply, so both commands
            // return their data in the same hex format.
            byte[] data = Conversions.UintListToByteArray(res.UserFields.DataList, 0);
            // Success
            JallanorWrapper.SetResult(Conversions.ByteArrayTo0xHexString(data), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Blocks until the API reports an interrupt or the wait ends. It returns "i" when an
        /// interrupt arrives and an empty string otherwise. The timeout argument is optional, so
        /// args.Length may be 1 or 2.
        /// </summary>
        JallanorResult I2C_FMWaitISR_Handler(string[] args)
        {
            if (args.Length > 2)
            {
                JallanorWrapper.SetResult(string.Format("Wrong # of arguments.  Usage: {0} ?optional_timeout_in_seconds?", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // With no argument, int.MaxValue is the timeout passed to WaitForInterrupt.
            int timeout = int.MaxValue;
            if (args.Length == 2)
            {
                // A value that does not convert is reported as a Jallanor error.
                int seconds;
                try
                {
                    seconds = Conversions.PrefixedStringToInt(args[1]);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(string.Format("Error converting timeout {0} to an int", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_ERROR;
                }
                // A positive number of seconds is turned into milliseconds, so 5 gives 5000. Zero
                // or a negative value gives -1.
                timeout = (seconds > 0) ? (seconds * 1000) : -1;
            }

            // The timeout is parsed before the connection check, so a bad timeout is reported even
            // on a closed link.
            if (!fmAPI.IsConnectionOpen())
            {
                JallanorWrapper.SetResult("Connection closed", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            try
            {
                // When WaitForInterrupt returns false, the result is an empty string with JALLANOR_OK,
                // not an error, so scripts can tell a missed interrupt from a failure.
                if (!fmAPI.WaitForInterrupt(timeout))
                {
                    JallanorWrapper.SetResult("", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    return JallanorResult.JALLANOR_OK;
                }
            }
            catch (Exception err)
            {
                JallanorWrapper.SetResult(string.Format("Caught exception waiting for interrupt.\r\nSource: {0}\r\nMessage: {1}", err.Source, err.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                return JallanorResult.JALLANOR_ERROR;
            }
            // Success
            JallanorWrapper.SetResult("i", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }
    }
}
