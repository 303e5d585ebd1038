/*
 * Turns Jallanor script commands into FM host-link traffic. The constructor maps each command name
 * to a handler. Every handler checks its argument count, parses the words into numbers, fills a
 * packet object and sends it through the shared FMHCIAPI. Read-style commands then wait on the
 * ModeAgnosticDataReceiver for a reply packet and turn it into text. Sending always comes before
 * the wait, and each failed step ends the handler at once. Only the event-wait command lets the
 * script choose its own timeout.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.FMHCI.Packets;

namespace SELSATRO.CYNENIA.FMHCI
{
    /// <summary>
    /// Registers the FM host-link Jallanor commands. On failure every handler sets an error message as
    /// the Jallanor result and returns JALLANOR_ERROR, and commands with nothing to return set an empty
    /// result.
    /// </summary>
    public class FMHCIScripter : ScripterBase
    {
        /// <summary>
        /// Every reply wait uses 5000 ms (five seconds), except HciFMWaitEvent when the script
        /// passes its own timeout in seconds.
        /// </summary>
        private const int defaultResponseWaitTimeMs = 5000;

        /// <summary>
        /// Shared by every handler for connection checks and sends, and given to the receiver built
        /// in the constructor.
        /// </summary>
        private FMHCIAPI fmhciAPI;
        /// <summary>
        /// Read only by HciFMWaitEvent, which uses it to list every response and notification
        /// packet type for an ANY_EVENT wait.
        /// </summary>
        private FMHCIPacketList fmhciPacketList;

        /// <summary>
        /// Takes the API and packet list from the caller and builds a single receiver on that same
        /// API. Every handler that waits for a reply uses that receiver, so replies are read from
        /// the link the packets were sent on.
        /// </summary>
        public FMHCIScripter(FMHCIAPI fmAPI, FMHCIPacketList fmhciPacketList)
        {
            this.fmhciAPI = fmAPI;
            this.fmhciPacketList = fmhciPacketList;
            // The receiver must exist before any handler runs, because the peek, SSBI-read,
            // raw-command and wait-event handlers all call Receive on it.
            this.modeAgnosticDataReceiver = new ModeAgnosticDataReceiver(this.fmhciAPI);

            // Register Jallanor Commands with jallanor command map
            jallanorCommandMap.Add("HCI_SendFMCmd", new JallanorCommandDelegate(HCI_SendFMCmd_Handler));
            // Some handlers are registered under more than one name. The poke-word handler gets
            // four spellings and the peek-word handler gets two, so each spelling runs the same
            // code.
            jallanorCommandMap.Add("HciFMPoke", new JallanorCommandDelegate(HciFMPoke_Handler));
            jallanorCommandMap.Add("HciFMPokeWord", new JallanorCommandDelegate(HciFMPokeWord_Handler));
            jallanorCommandMap.Add("HCIFMPOKEWORD", new JallanorCommandDelegate(HciFMPokeWord_Handler));
            jallanorCommandMap.Add("POKEWORD", new JallanorCommandDelegate(HciFMPokeWord_Handler));
            jallanorCommandMap.Add("PokeWord", new JallanorCommandDelegate(HciFMPokeWord_Handler));
            jallanorCommandMap.Add("PeekWord", new JallanorCommandDelegate(PeekWord_Handler));
            jallanorCommandMap.Add("PEEKWORD", new JallanorCommandDelegate(PeekWord_Handler));
            jallanorCommandMap.Add("HciFMPeek", new JallanorCommandDelegate(HciFMPeek_Handler));
            jallanorCommandMap.Add("HciFMSSBIWrite", new JallanorCommandDelegate(HciFMSSBIWrite_Handler));
            jallanorCommandMap.Add("HciFMSSBIRead", new JallanorCommandDelegate(HciFMSSBIRead_Handler));
            jallanorCommandMap.Add("HciFMWaitEvent", new JallanorCommandDelegate(HciFMWaitEvent_Handler));
        }

        /// <summary>
        /// Sends a raw command packet from a Jallanor list of hex bytes, then waits for the chip's reply
        /// to that opcode.
        /// </summary>
        JallanorResult HCI_SendFMCmd_Handler(string[] args)
        {
            /* Validate input parameters first */
            if (args.Length != 2)
            {
                /* Wrong number of parameters */
                JallanorWrapper.SetResult(String.Format("Wrong # of arguments.  Usage: {0} ?commandPacket? ", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            // The connection is checked before the list is parsed, so a closed link is reported
            // even when the packet text is malformed.
            if (!fmhciAPI.IsConnectionOpen())
            {
                /* Connection closed */
                JallanorWrapper.SetResult("Connection closed", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            // Convert packet paramter list
            string[] parameters;
            try
            {
                // The whole packet comes as one Jallanor list in args[1], and each list element is
                // one byte.
                parameters = JallanorWrapper.SplitList(args[1]);
            }
            catch (Exception)
            {
                // If the list can't be split, the whole argument is echoed back, so the script
                // author can see which text failed.
                JallanorWrapper.SetResult(String.Format("Error splitting {0}", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            // The first three bytes are header and byte index 2 holds the payload length in a
            // single byte. That allows at most 255 payload bytes, so the packet has 3 to 258
            // bytes. This check also keeps the cast below from wrapping.
            if (parameters.Length < 3 || parameters.Length > 258)
            {
                // Return unless we get valid number of parameters
                JallanorWrapper.SetResult("Invalid packet length (must be 3-258)", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            // One output byte per list element, in the same order.
            byte[] packetParameters = new byte[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                try
                {
                    // Each element is read as hex text. The first element that won't convert stops
                    // the command, and nothing is sent.
                    packetParameters[i] = Conversions.HexStringToByte(parameters[i]);
                }
                catch (Exception)
                {
                    JallanorWrapper.SetResult(String.Format("Error converting {0} to a byte", parameters[i]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }
            }

            // Ignore payload length user field if user provided and recalculate
            try
            {
                // Whatever the script put at index 2 is replaced by the true payload size. For
                // example, the five elements 03 FC 00 01 02 become 03 FC 02 01 02, because 5 - 3 =
                // 2.
                packetParameters[2] = (byte)(packetParameters.Length - 3);
            }
            catch (Exception ex)
            {
                // The range check above already keeps the value in 0..255, so the cast cannot
                // wrap.
                JallanorWrapper.SetResult(String.Format(
                    "Caught exception adjusting payload length, {0}.\r\nSource: {1}\r\nMessage: {2}",
                    args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            // Construct packet and send
            FMHCIOutgoingPacketData command;
            try
            {
                // The packet type is set after construction and before Send, so the link layer
                // treats the bytes as a command.
                command = new FMHCIOutgoingPacketData(packetParameters);
                command.fmhciPacketType = FMHCIPacketDataType.Command;
                // Any failure while sending is caught and reported, and the handler stops before
                // it starts waiting.
                fmhciAPI.Send(command, true);
            }
            catch (Exception ex)
            {
                JallanorWrapper.SetResult(String.Format(
                    "Caught exception sending data, {0}.\r\nSource: {1}\r\nMessage: {2}",
                    args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            // Bytes 0 and 1 form the opcode with byte 0 as the low part. For example, 03 FC gives
            // 0xFC03. This value is used only in the timeout and error messages below.
            uint oldOpCode = (uint)((packetParameters[1] << 8) | packetParameters[0]);
            List<PacketMatchPattern> matchPatternList;
            try
            {
                matchPatternList = new List<PacketMatchPattern>();
                // Both patterns are tried from offset 0. One needs a first byte of 15 with the two
                // opcode bytes at offsets 3 and 4. The other needs a first byte of 16 with the
                // opcode bytes at offsets 4 and 5. Positions in between hold -1.
                matchPatternList.Add(new PacketMatchPattern(0, new int[] { 15, -1, -1, packetParameters[0], packetParameters[1] }));
                matchPatternList.Add(new PacketMatchPattern(0, new int[] { 16, -1, -1, -1, packetParameters[0], packetParameters[1] }));
                // The call only proves that a matching packet arrived within five seconds. Its
                // return value is not kept, and the result text below is built from the command
                // object.
                modeAgnosticDataReceiver.Receive(matchPatternList.ToArray(), FMHCIScripter.defaultResponseWaitTimeMs);
            }
            catch (TimeoutException)
            {
                // A timeout gets its own message with the opcode in four hex digits. Any other
                // receive error reports its exception source and message instead.
                JallanorWrapper.SetResult(String.Concat("Timeout receiving packet matching command opCode, 0x", oldOpCode.ToString("X4")), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }
            catch (Exception ex)
            {
                JallanorWrapper.SetResult(String.Format(
                    "Caught exception receiving packet matching command opCode, 0x{0}.\r\nSource: {1}\r\nMessage: {2}",
                    oldOpCode.ToString("X4"), ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            /***********************************/
            /* Assemble and return reply value */
            byte type = 17;
            // The type byte 17 formats as "11", so the result is "11" followed by the command's
            // bytes as spaced hex.
            string retString = type.ToString("X2")
                + " " +
                Conversions.ByteArrayToSpacedHexString(command.bytes);
            JallanorWrapper.SetResult(retString, JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);

            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Writes a run of values starting at an address. Its arguments are subOpCode,
        /// startAddress, length and then exactly length values. SubOpCode 1 sends them as a
        /// PokeByte and 12 as a PokeWord. Nothing is sent until every argument has parsed and the
        /// count matches.
        /// </summary>
        JallanorResult HciFMPoke_Handler(string[] args)
        {
            /* Validate input parameters first */
            if (args.Length < 5)
            {
                /* Wrong number of parameters (pass in values until count or 255 entries */
                JallanorWrapper.SetResult(String.Format("Wrong # of arguments.  Usage: {0} ?subOpCode? ?startAddress? ?length? ?value0? ?value1? ... etc., where subOpCode = 0x01 (byte) or 0x0C (word)", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            int subOpCode;
            try
            {
                // Every number in this handler goes through Conversions.PrefixedStringToInt with
                // 10 as its second argument. That includes the sub-opcode, address, length and
                // each value.
                subOpCode = Conversions.PrefixedStringToInt(args[1], 10);
            }
            catch (Exception)
            {
                /* Conversion failed */
                JallanorWrapper.SetResult(String.Format("Error converting subOpCode {0} to an int", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            int address;
            try
            {
                address = Conversions.PrefixedStringToInt(args[2], 10);
            }
            catch (Exception)
            {
                /* Conversion failed */
                JallanorWrapper.SetResult(String.Format("Error converting startAddress {0} to an int", args[2]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            int length;
            try
            {
                length = Conversions.PrefixedStringToInt(args[3], 10);
            }
            catch (Exception)
            {
                /* Conversion failed */
                JallanorWrapper.SetResult(String.Format("Error converting length {0} to an int", args[3]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            // Every word from args[4] onward is taken as a value, so the count of values comes
            // from the command line, not from the length argument.
            List<int> values = new List<int>();
            for (int i = 4; i < args.Length; i++)
            {
                try
                {
                    values.Add(Conversions.PrefixedStringToInt(args[i], 10));
                }
                catch (Exception)
                {
                    /* Conversion failed */
                    JallanorWrapper.SetResult(String.Format("Error converting value {0} to an int", args[i]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }
            }

            // The values after the length argument must number exactly what the length argument
            // says. Four values with a length of 3 are refused before any packet is built.
            if (values.Count != length)
            {
                int realLength = args.Length - 4;
                JallanorWrapper.SetResult(String.Format("Length does not match number of arguments.  Expected either a length parameter value of {0} or {1} byte values after the length parameter.", realLength, length), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            /* Build packet */
            if (subOpCode == 1)
            {
                // The byte form copies the values in their given order. Negative ints wrap when
                // cast to UInt32, so -1 becomes 0xFFFFFFFF.
                PokeByte pb = new PokeByte();
                pb.UserFields.Address = (UInt32)address;
                pb.UserFields.DataLength = (UInt32)length;
                for (int i = 0; i < length; i++)
                {
                    pb.UserFields.DataList[i] = (UInt32)values[i];
                }

                try
                {
                    fmhciAPI.Send(pb);
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(String.Format(
                        "Caught exception sending poke byte, {0}.\r\nSource: {1}\r\nMessage: {2}",
                        args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }
            }
            else if (subOpCode == 12)
            {
                // The word form reverses the values inside each full group of four. For length 8
                // the data list becomes v3 v2 v1 v0 v7 v6 v5 v4.
                PokeWord pw = new PokeWord();
                pw.UserFields.Address = (UInt32)address;
                pw.UserFields.DataLength = (UInt32)length;
                for (int i = 0; i < length; i++)
                {
                    int dataIndex = 0;

                    // The offset depends on the position inside the group. Position 0 reads from
                    // i+3, 1 from i+1, 2 from i-1 and 3 from i-3. For example, i = 5 is position
                    // 1, so it reads values[6].
                    if ((i % 4) == 0)
                    {
                        dataIndex = i + 3;
                    }
                    else if ((i % 4) == 1)
                    {
                        dataIndex = i + 1;
                    }
                    else if ((i % 4) == 2)
                    {
                        dataIndex = i - 1;
                    }
                    else if ((i % 4) == 3)
                    {
                        dataIndex = i - 3;
                    }

                    // In a trailing group shorter than four, every value falls back to its own
                    // index. For length 6 the list becomes v3 v2 v1 v0 v4
                    // v5, so the last partial group keeps its order.
                    if ((i - (i % 4) + 3) > (length - 1))
                    {
                        dataIndex = i;
                    }

                    // dataIndex always stays inside 0..length-1. Full groups only move values
                    // within the group, and partial groups use i itself.
                    pw.UserFields.DataList[i] = (UInt32)values[dataIndex];
                }

                try
                {
                    fmhciAPI.Send(pw);
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(String.Format(
                        "Caught exception sending poke word, {0}.\r\nSource: {1}\r\nMessage: {2}",
                        args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }
            }
            else
            {
                // The sub-opcode is checked only after every other argument has parsed. The
                // message shows it in hex without padding, so 5 appears as 0x5.
                JallanorWrapper.SetResult(String.Format("Unsupported SubOpCode (must be 0x01 or 0x0C): 0x" + subOpCode.ToString("X")), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            // An empty result on success is the same as the other write-only commands use, and no
            // reply is awaited.
            JallanorWrapper.SetResult("", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Writes a single 32-bit value at one address. It is reached by the names HciFMPokeWord,
        /// HCIFMPOKEWORD, POKEWORD and PokeWord. Any arguments after the value are ignored, because
        /// only fewer than three words is rejected.
        /// </summary>
        JallanorResult HciFMPokeWord_Handler(string[] args)
        {
            /* Validate input parameters first */
            if (args.Length < 3)
            {
                /* Wrong number of parameters */
                JallanorWrapper.SetResult(String.Format("Wrong # of arguments.  Usage: {0} ?Address? ?value? ", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            int data = 0;
            int address = 0;
            try
            {
                // Address and data use the same prefixed-string parser as the other handlers.
                // Address is parsed first, so a bad address is reported even when the data is also
                // bad.
                address = Conversions.PrefixedStringToInt(args[1], 10);
            }
            catch (Exception)
            {
                /* Conversion failed */
                JallanorWrapper.SetResult(String.Format("Error converting Address {0} to an int", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            try
            {
                data = Conversions.PrefixedStringToInt(args[2], 10);
            }
            catch (Exception)
            {
                /* Conversion failed */
                JallanorWrapper.SetResult(String.Format("Error converting data {0} to an int", args[2]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            // BitConverter gives four bytes in the machine's byte order. On a little-endian host
            // 0x12345678 becomes 78 56 34 12.
            byte[] bytes = BitConverter.GetBytes(data);

            try
            {
                // The API builds and sends the packet, and this handler does not wait for any
                // reply.
                this.fmhciAPI.SendPokeWord(address, bytes);
            }
            catch (Exception ex)
            {
                JallanorWrapper.SetResult(String.Format(
                      "Caught exception pokeword.\r\nSource: {0}\r\nMessage: {1}",
                      ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            JallanorWrapper.SetResult("", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Reads length units from an address. SubOpCode 2 reads bytes and 13 reads words. Each
        /// sends the peek packet and then waits five seconds for the matching command-complete
        /// packet type. It needs exactly three arguments after the command name and does not check
        /// the connection first.
        /// </summary>
        JallanorResult HciFMPeek_Handler(string[] args)
        {
            /* Validate input parameters first */
            if (args.Length != 4)
            {
                /* Wrong number of parameters */
                JallanorWrapper.SetResult(String.Format("Wrong # of arguments.  Usage: {0} ?subOpCode? ?startAddress? ?length?, where subOpCode = 0x02 (byte) or 0x0D (word)", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            int subOpCode;
            try
            {
                // The sub-opcode is parsed first but tested only after address and length have
                // parsed, so a bad length is reported ahead of an unsupported sub-opcode.
                subOpCode = Conversions.PrefixedStringToInt(args[1], 10);
            }
            catch (Exception)
            {
                /* Conversion failed */
                JallanorWrapper.SetResult(String.Format("Error converting subOpCode {0} to an int", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            int address;
            try
            {
                address = Conversions.PrefixedStringToInt(args[2], 10);
            }
            catch (Exception)
            {
                /* Conversion failed */
                JallanorWrapper.SetResult(String.Format("Error converting startAddress {0} to an int", args[2]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            int length;
            try
            {
                length = Conversions.PrefixedStringToInt(args[3], 10);
            }
            catch (Exception)
            {
                /* Conversion failed */
                JallanorWrapper.SetResult(String.Format("Error converting length {0} to an int", args[3]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            /* Send packet and wait on reply */
            if (subOpCode == 2)
            {
                // The byte peek carries only the address and the count, with no data list.
                PeekByte pb = new PeekByte();
                pb.UserFields.Address = (UInt32)address;
                pb.UserFields.DataLength = (UInt32)length;

                try
                {
                    fmhciAPI.Send(pb);
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(String.Format(
                        "Caught exception sending peek byte, {0}.\r\nSource: {1}\r\nMessage: {2}",
                        args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }

                CommandCompleteForPeekByte cc;
                try
                {
                    // The wait is matched by packet type, not by opcode pattern. The first
                    // CommandCompleteForPeekByte that arrives within the default wait is taken.
                    cc = (CommandCompleteForPeekByte)this.modeAgnosticDataReceiver.Receive(typeof(CommandCompleteForPeekByte), FMHCIScripter.defaultResponseWaitTimeMs);
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(String.Format(
                        "Caught exception waiting for response to peek byte, {0}.\r\nSource: {1}\r\nMessage: {2}",
                        args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }

                /* Ok, convert to byte array and return */
                byte[] returnResult = Conversions.UintListToByteArray(cc.UserFields.DataList, 0);
                // The reply's data list goes through UintListToByteArray and then
                // ByteArrayTo0xHexString, and the result is that hex text.
                JallanorWrapper.SetResult(Conversions.ByteArrayTo0xHexString(returnResult, false), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);

                return JallanorResult.JALLANOR_OK;
            }
            else if (subOpCode == 13)
            {
                // The word branch mirrors the byte branch, but uses the word packet and its own
                // reply type.
                PeekWord pb = new PeekWord();
                pb.UserFields.Address = (UInt32)address;
                pb.UserFields.DataLength = (UInt32)length;

                try
                {
                    fmhciAPI.Send(pb);
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(String.Format(
                        "Caught exception sending peek word, {0}.\r\nSource: {1}\r\nMessage: {2}",
                        args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }

                CommandCompleteForPeekWord cc;
                try
                {
                    // A timeout here is caught by the general handler, so it shows up as an
                    // exception message rather than a dedicated timeout text.
                    cc = (CommandCompleteForPeekWord)this.modeAgnosticDataReceiver.Receive(typeof(CommandCompleteForPeekWord), FMHCIScripter.defaultResponseWaitTimeMs);
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(String.Format(
                        "Caught exception waiting for response to peek word, {0}.\r\nSource: {1}\r\nMessage: {2}",
                        args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }

                /* Ok, convert to byte array and return */
                byte[] returnResult = Conversions.UintListToByteArray(cc.UserFields.DataList, 0);
                JallanorWrapper.SetResult(Conversions.ByteArrayTo0xHexString(returnResult, false), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);

                return JallanorResult.JALLANOR_OK;
            }
            else
            {
                // Only sub-opcodes 2 and 13 are accepted. Anything else is refused after parsing
                // and before anything is sent.
                JallanorWrapper.SetResult(String.Format("Unsupported SubOpCode (must be 0x02 or 0x0D): 0x" + subOpCode.ToString("X")), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }
        }

        /// <summary>
        /// A short form that reads one word at a given address. It is reached as PeekWord or
        /// PEEKWORD, and the usage text names PeekWord whichever spelling was called.
        /// </summary>
        JallanorResult PeekWord_Handler(string[] args)
        {
            /* Validate input parameters first */
            if (args.Length != 2)
            {
                /* Wrong number of parameters */
                JallanorWrapper.SetResult(String.Format("Wrong # of arguments.  Usage: PeekWord ?startAddress?"), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            int address;
            try
            {
                address = Conversions.PrefixedStringToInt(args[1], 10);
            }
            catch (Exception)
            {
                /* Conversion failed */
                JallanorWrapper.SetResult(String.Format("Error converting startAddress {0} to an int", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            /* Send packet and wait on reply */
            PeekWord pb = new PeekWord();
            pb.UserFields.Address = (UInt32)address;
            // The length is fixed at 4. Apart from that the request and reply handling are the
            // same as HciFMPeek with sub-opcode 13.
            pb.UserFields.DataLength = 4;

            try
            {
                fmhciAPI.Send(pb);
            }
            catch (Exception ex)
            {
                JallanorWrapper.SetResult(String.Format(
                    "Caught exception sending peek word, {0}.\r\nSource: {1}\r\nMessage: {2}",
                    args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            CommandCompleteForPeekWord cc;
            try
            {
                // It waits for the same CommandCompleteForPeekWord type with the default
                // five-second limit.
                cc = (CommandCompleteForPeekWord)this.modeAgnosticDataReceiver.Receive(typeof(CommandCompleteForPeekWord), FMHCIScripter.defaultResponseWaitTimeMs);
            }
            catch (Exception ex)
            {
                JallanorWrapper.SetResult(String.Format(
                    "Caught exception waiting for response to peek word, {0}.\r\nSource: {1}\r\nMessage: {2}",
                    args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            /* Ok, convert to byte array and return */
            byte[] returnResult = Conversions.UintListToByteArray(cc.UserFields.DataList, 0);
            // The reply's data list is returned in the same hex-text form as the longer peek
            // command.
            JallanorWrapper.SetResult(Conversions.ByteArrayTo0xHexString(returnResult, false), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);

            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Writes one value to one SSBI register address. It takes exactly an address and a value
        /// and does not wait for a reply.
        /// </summary>
        JallanorResult HciFMSSBIWrite_Handler(string[] args)
        {
            /* Validate input parameters first */
            if (args.Length != 3)
            {
                /* Wrong number of parameters */
                JallanorWrapper.SetResult(String.Format("Wrong # of arguments.  Usage: {0} ?address? ?value?", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            int address;
            try
            {
                // Both numbers go through the same prefixed-string parser. Negative values wrap
                // when cast to UInt32 below.
                address = Conversions.PrefixedStringToInt(args[1], 10);
            }
            catch (Exception)
            {
                /* Conversion failed */
                JallanorWrapper.SetResult(String.Format("Error converting address {0} to an int", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            int data;
            try
            {
                data = Conversions.PrefixedStringToInt(args[2], 10);
            }
            catch (Exception)
            {
                /* Conversion failed */
                JallanorWrapper.SetResult(String.Format("Error converting value {0} to an int", args[2]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            /* Build packet */
            SsbiPokeRegister spr = new SsbiPokeRegister();
            // Address and value go into the register-poke packet's own fields, not into a data
            // list.
            spr.UserFields.Address = (UInt32)address;
            spr.UserFields.Data = (UInt32)data;

            try
            {
                // A send failure is reported with the address text from args[1] in the message.
                fmhciAPI.Send(spr);
            }
            catch (Exception ex)
            {
                JallanorWrapper.SetResult(String.Format(
                    "Caught exception sending SSBI poke, {0}.\r\nSource: {1}\r\nMessage: {2}",
                    args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            // On success the script gets an empty result.
            JallanorWrapper.SetResult("", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Reads one SSBI register. It sends the address, then waits five seconds for a
        /// CommandCompleteForSsbiPeekRegister reply.
        /// </summary>
        JallanorResult HciFMSSBIRead_Handler(string[] args)
        {
            /* Validate input parameters first */
            if (args.Length != 2)
            {
                /* Wrong number of parameters */
                JallanorWrapper.SetResult(String.Format("Wrong # of arguments.  Usage: {0} ?address?", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            int address;
            try
            {
                // The address is parsed the same way as in the SSBI write, so both commands take
                // the same address text.
                address = Conversions.PrefixedStringToInt(args[1], 10);
            }
            catch (Exception)
            {
                /* Conversion failed */
                JallanorWrapper.SetResult(String.Format("Error converting address {0} to an int", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            /* Send packet and wait on reply */
            SsbiPeekRegister spr = new SsbiPeekRegister();
            // Only the address is set. The register's value comes back in the reply.
            spr.UserFields.Address = (UInt32)address;

            try
            {
                fmhciAPI.Send(spr);
            }
            catch (Exception ex)
            {
                JallanorWrapper.SetResult(String.Format(
                    "Caught exception sending SSBI peek, {0}.\r\nSource: {1}\r\nMessage: {2}",
                    args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            CommandCompleteForSsbiPeekRegister cc;
            try
            {
                // The wait is matched by packet type, so the first such reply to arrive is taken.
                cc = (CommandCompleteForSsbiPeekRegister)this.modeAgnosticDataReceiver.Receive(typeof(CommandCompleteForSsbiPeekRegister), FMHCIScripter.defaultResponseWaitTimeMs);
            }
            catch (Exception ex)
            {
                JallanorWrapper.SetResult(String.Format(
                    "Caught exception waiting for response to SSBI peek, {0}.\r\nSource: {1}\r\nMessage: {2}",
                    args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            // The value is printed in hex with at least two digits, so 5 gives "0x05" and 0x1A3
            // gives "0x1A3".
            JallanorWrapper.SetResult("0x" + cc.UserFields.Data.ToString("X2"), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);

            return JallanorResult.JALLANOR_OK;
        }

        /// <summary>
        /// Waits for an incoming packet. The first argument is either ANY_EVENT, which accepts any
        /// response or notification type in the packet list, or a one-byte hex code matched against
        /// the packet's first byte. The result is "14" followed by the packet's bytes as spaced
        /// hex.
        /// </summary>
        JallanorResult HciFMWaitEvent_Handler(string[] args)
        {
            /* Validate input parameters first */
            if (args.Length < 2 || args.Length > 4)
            {
                /* Wrong number of parameters */
                JallanorWrapper.SetResult(String.Format("Wrong # of arguments.  Usage: {0} ?opCode? or {0} ?opCode? ?timeoutSeconds?", args[0]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            // The wait starts at the five-second default and is replaced only when a timeout
            // argument is given.
            int responseWaitTimeMs = FMHCIScripter.defaultResponseWaitTimeMs;
            // With three or four words, the last word is taken as the timeout in seconds.
            if (args.Length == 3 || args.Length == 4)
            {
                try
                {
                    // The timeout is parsed as a plain decimal int, not with the prefixed parser
                    // the other handlers use.
                    int parseInt = Convert.ToInt32(args[args.Length - 1]);
                    // Positive seconds become milliseconds, so 3 gives 3000. Zero or a negative
                    // number gives -1.
                    responseWaitTimeMs = (parseInt > 0 ? (parseInt * 1000) : -1);
                }
                catch (Exception)
                {
                    /* Conversion failed */
                    JallanorWrapper.SetResult(String.Format("Error converting timeoutSeconds {0} to an int", args[args.Length - 1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }
            }

            // The connection is checked only after the timeout has parsed, so a bad timeout is
            // reported first even when the link is closed.
            if (!fmhciAPI.IsConnectionOpen())
            {
                /* Connection closed */
                JallanorWrapper.SetResult("Connection closed", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                // Abort --->
                return JallanorResult.JALLANOR_ERROR;
            }

            PacketBase returnPacketBase;

            // The match is exact and case-sensitive. "any_event" falls through to the hex branch
            // and fails to convert.
            if (args[1] == "ANY_EVENT")
            {
                try
                {
                    // Get a list of all responses
                    List<Type> types = new List<Type>();
                    // Response types come first and notification types after, and the receiver
                    // takes whichever of them arrives first.
                    types.AddRange(this.fmhciPacketList.GetResponsePacketTypes());
                    types.AddRange(this.fmhciPacketList.GetNotificationPacketTypes());
                    returnPacketBase = this.modeAgnosticDataReceiver.Receive(types.ToArray(), responseWaitTimeMs);
                }
                catch (TimeoutException)
                {
                    JallanorWrapper.SetResult("Timeout waiting for any FM HCI event", JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(String.Format(
                        "Caught exception waiting for any FM HCI event.\r\nSource: {0}\r\nMessage: {1}",
                        ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }
            }
            else
            {
                uint openCode = 0;
                try
                {
                    // The event code is read as base-16 text, so "0E" and "0x0E" both give 14.
                    openCode = Convert.ToUInt32(args[1], 16);
                }
                catch (Exception)
                {
                    /* Conversion failed */
                    JallanorWrapper.SetResult(String.Format("Error converting eventCode {0} to a uint", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }

                // A value above 0xFF can't match one packet byte, so it is refused before any wait
                // starts.
                if (openCode > 0xFF)
                {
                    /* Out of range */
                    JallanorWrapper.SetResult(String.Format("Invalid eventCode value (must be 00-FF): {0}", openCode), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }

                try
                {
                    List<PacketMatchPattern> matchPatternList;
                    matchPatternList = new List<PacketMatchPattern>();
                    // The single pattern checks only the byte at offset 0 against the event code.
                    matchPatternList.Add(new PacketMatchPattern(0, new int[] { (int)openCode }));
                    returnPacketBase = this.modeAgnosticDataReceiver.Receive(matchPatternList.ToArray(), responseWaitTimeMs);
                }
                catch (TimeoutException)
                {
                    JallanorWrapper.SetResult(String.Format("Timeout waiting for specific FM HCI event, {0}", args[1]), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }
                catch (Exception ex)
                {
                    JallanorWrapper.SetResult(String.Format(
                        "Caught exception waiting for specific FM HCI event, {0}.\r\nSource: {1}\r\nMessage: {2}",
                        args[1], ex.Source, ex.Message), JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);
                    // Abort --->
                    return JallanorResult.JALLANOR_ERROR;
                }
            }

            /* Assemble return argument */
            byte type = 20;
            // The type byte 20 formats as "14", and it is followed by the received packet's own
            // bytes.
            string retString = type.ToString("X2")
                + " " +
                Conversions.ByteArrayToSpacedHexString(returnPacketBase.ToByteArray());
            JallanorWrapper.SetResult(retString, JallanorFreeProcSpecialValue.JALLANOR_VOLATILE);

            return JallanorResult.JALLANOR_OK;
        }
    }
}
