using System.Linq;
using System.Threading;

namespace SELSATRO.Framework
{
    /// <summary>
    /// Information per each connection, usually used by protocol or other
    /// </summary>
    public class ConnectionSpecificProtocolInfo
    {

        //
        // Sleep Protocol Specific
        //
        public const int MAX_WAKE_RETRIES = 30;
        /// <summary>
        /// These three values are taken out of the received stream by the sleep protocol while it
        /// is active, so ordinary data containing them is not passed on as data.
        /// </summary>
        public const byte IN_BAND_WAKE_SLEEP_ACK      = 0xFC;
        public const byte IN_BAND_WAKE                = 0xFD;
        public const byte IN_BAND_SLEEP               = 0xFE;
        /// <summary>
        /// Per wait; total wake time is bounded together with MAX_WAKE_RETRIES.
        /// </summary>
        public const int IN_BAND_WAKE_SLEEP_ACK_TIMEOUT_MS      = 15;
        // The device can handle "about 30" continuous wake bytes,
        // but to avoid back pressure becoming an ACK storm, set this to something less.
        public const int MAX_CONT_FD_UNTIL_ACK        = 30;

        /// <summary>
        /// NONE turns off all in-band wake and sleep handling for the connection.
        /// </summary>
        public SleepModeState SleepMode = SleepModeState.NONE;
        /// <summary>
        /// Manual reset, so it stays signalled until the wake path resets it explicitly before and
        /// after each handshake.
        /// </summary>
        public ManualResetEvent receivedInBandWakeSleepAckEvent = new ManualResetEvent(false);
        public bool SentWakeByte;   // True if the last wake byte processed from the server was sent by this machine.

        // True if an ACK was already sent for the current run of wake bytes
        public bool SentAckResponse;
        /// <summary>
        /// Starts false, so the first command on a new connection always sends a wake byte in
        /// in-band modes.
        /// </summary>
        public bool awake = false;
        // Count of FD wakes in a row
        public int FdCount;
        //
        // Types
        //
        public enum SleepModeState
        {
            NONE,
            IN_BAND_NORMAL_HANDLING,
            IN_BAND_ALWAYS_AWAKE,
        }
    }
}
