using System;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.CustomException;

namespace RALNOZA.TILib.Instrument
{
    /// <summary>
    /// Base of the drivers for IEEE 488.2 instruments: the common commands and the status and
    /// error queries.
    /// </summary>
    public class IEEE488Instrument : StreamInstrument
    {
        /// <summary>
        /// *CLS: clears the status registers and the error queue.
        /// </summary>
        public void Clear()
        {
            WriteString("*CLS");
        }

        /// <summary>
        /// *RST: the instrument's default settings.
        /// </summary>
        public void Reset()
        {
            WriteString("*RST");
        }

        /// <summary>
        /// *IDN?: maker, model, serial number and firmware.
        /// </summary>
        public string Identify()
        {
            return Query("*IDN?");
        }

        /// <summary>
        /// *ESR?: the standard event status register.
        /// </summary>
        public byte GetESR()
        {
            return (byte)Int32.Parse(Query("*ESR?").Trim());
        }

        /// <summary>
        /// *OPC?: waits until the pending operations are complete.
        /// </summary>
        public bool CheckForOPC()
        {
            return Query("*OPC?").Trim().StartsWith("1");
        }

        /// <summary>
        /// SYST:ERR?: throws the first error of the queue; "0,..." means no error.
        /// </summary>
        public void CheckForError()
        {
            string error = Query("SYST:ERR?").Trim();
            int comma = error.IndexOf(',');
            string code = comma < 0 ? error : error.Substring(0, comma);
            if (Int32.Parse(code.Trim()) != 0)
            {
                throw new InstrumentException(GetType().Name + ": " + error);
            }
        }

        /// <summary>
        /// Serial poll of a GPIB device (the status byte); other buses ask *STB?.
        /// </summary>
        public short SerialPoll()
        {
            IGPIB gpib = HWInterface as IGPIB;
            if (gpib != null)
            {
                if (!gpib.IsOpen())
                {
                    gpib.Open();
                }
                return gpib.SerialPoll();
            }
            return (short)Int32.Parse(Query("*STB?").Trim());
        }
    }
}
