// Stand-in for QC.QMSLPhone.Phone, the managed wrapper of the QMSL phone link library: diag requests
// and the phone's log messages. The emulated phone keeps what the commands set and answers from it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace QC.QMSLPhone
{
    /// <summary>
    /// One log packet the phone sent: its log code and the whole diag log packet (command code 0x10,
    /// its own header, the 12-byte log header with the log code at offset 6, then the payload).
    /// </summary>
    public class DiagLogMessage
    {
        public ushort logCode;
        public byte[] message;

        /// <summary>A byte of the payload, which follows the 16 bytes of the diag and log headers.</summary>
        public byte getPayloadByte(int index)
        {
            return message[16 + index];
        }
    }

    public partial class Phone
    {
        private const byte DiagLogCmdCode = 0x10;
        private const byte DiagBadCmdCode = 0x13;
        private const byte DiagSubsysCmdCode = 0x4B;
        private const byte DiagSubsysFtm = 11;
        private const byte DiagSubsysParams = 0x32;
        private const ushort DiagExtMobileId = 6;

        /// <summary>The SoC's chip id as its socinfo gives it (126: MSM8974, as SoftwareVersion says).</summary>
        public uint SocChipId = 126;

        private readonly HashSet<ushort> enabledLogCodes = new HashSet<ushort>();
        private readonly List<DiagLogMessage> logMessages = new List<DiagLogMessage>();

        /// <summary>
        /// Sends one diag request and waits for its response. responseLength goes in as the buffer's
        /// capacity and comes back as the response's length.
        /// </summary>
        public void SendSync(short requestLength, byte[] request, ref short responseLength, byte[] response)
        {
            CheckConnected();
            byte[] req = request.Take(requestLength).ToArray();
            byte[] resp;

            if (req.Length >= 4 && req[0] == DiagSubsysCmdCode && req[1] == DiagSubsysFtm)
            {
                // FTM: the response echoes the request; the radio's own answer follows as a log.
                ushort ftmCommandCode = BitConverter.ToUInt16(req, 2);
                byte[] payload = req.Skip(4).ToArray();
                resp = req;
                byte[] answer = ftmCommandCode == Ftm15p4CommandCode ? Radio15p4Answer(payload) : payload;
                if (answer != null)
                    foreach (ushort logCode in enabledLogCodes)
                        QueueLog(logCode, answer);
            }
            else if (req.Length == 4 && req[0] == DiagSubsysCmdCode && req[1] == DiagSubsysParams && BitConverter.ToUInt16(req, 2) == DiagExtMobileId)
            {
                // Mobile ID: the request's header, version 2, 3 bytes padding, the family (32 bits, 0)
                // and the chip id (32 bits).
                resp = req.Concat(new byte[] { 2, 0, 0, 0 }).Concat(BitConverter.GetBytes(0u)).Concat(BitConverter.GetBytes(SocChipId)).ToArray();
            }
            else
            {
                // Any other command is refused with the bad command response.
                resp = new[] { DiagBadCmdCode }.Concat(req).ToArray();
            }

            int length = Math.Min(Math.Min(resp.Length, responseLength), response.Length);
            Array.Copy(resp, response, length);
            responseLength = (short)length;
        }

        /// <summary>
        /// Turns the phone's logging of one log code on or off.
        /// </summary>
        public void configLogging(ushort logCode, bool enable)
        {
            CheckConnected();
            if (enable) enabledLogCodes.Add(logCode);
            else enabledLogCodes.Remove(logCode);
        }

        public int getLogMessageCount()
        {
            lock (logMessages) return logMessages.Count;
        }

        /// <summary>
        /// Takes the oldest queued log message of that log code; false when there is none. The queue is
        /// filled by the commands' thread and read by a receive thread: every use of it holds its lock.
        /// </summary>
        public bool getLogMessage(out DiagLogMessage logMessage, ushort logCode)
        {
            lock (logMessages)
            {
                logMessage = logMessages.FirstOrDefault(m => m.logCode == logCode);
                if (logMessage == null) return false;
                logMessages.Remove(logMessage);
                return true;
            }
        }

        private void QueueLog(ushort logCode, byte[] payload)
        {
            List<byte> log = new List<byte>();
            log.Add(DiagLogCmdCode);
            log.Add(0);                                                        // more
            log.AddRange(BitConverter.GetBytes((ushort)(12 + payload.Length))); // length of what follows the diag header
            log.AddRange(BitConverter.GetBytes((ushort)(12 + payload.Length))); // log length
            log.AddRange(BitConverter.GetBytes(logCode));
            log.AddRange(BitConverter.GetBytes(DateTime.Now.Ticks));
            log.AddRange(payload);
            lock (logMessages) logMessages.Add(new DiagLogMessage { logCode = logCode, message = log.ToArray() });
        }

        private void ResetLogging()
        {
            enabledLogCodes.Clear();
            lock (logMessages) logMessages.Clear();
        }
    }
}
