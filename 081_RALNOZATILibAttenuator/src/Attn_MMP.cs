using System;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.AttenuatorInterface;
using RALNOZA.TILib.HWInterface;
using System.Threading;
using System.Collections.Generic;


namespace RALNOZA.TILib.Attenuator
{
    //NOTE : This class can connect sequentially, i.e. connect, write to, disconnect, connect, write to disconnect
    //simultaneous connections, i.e. connect multiple times before disconnecting will NOT work, as the handle is static
    //and is being used by the non gpib (ethernet/serial connections)
    public class Attn_MMP : StreamInstrument, IAttenuatorInterface
    {
		// define serial poll bits
        private enum SerialPollBits
        {
            Busy = 0x80,
            RequestService = 0x40,
            MessageReady = 0x10,
            TransmitError = 0x08,
            ReceiveBufferOverflow = 0x04,
            CommandError = 0x01
        }
        private const double maxAtten = 60.0;
        /// <summary>
        /// Opens only when closed, so each public call works in its own open and close cycle.
        /// </summary>
        protected void open()
        {
            if (HWInterface.IsOpen() == false)
            {
                HWInterface.Open();
            }
        }

        protected void close()
        {
            if ( this.HWInterface != null && HWInterface.IsOpen() == true)
            {
                HWInterface.Close();
            }
        }

        public double GetAttenuation(int channel = 1)  //channel is ignored in this class, single channel device
        {   
            open();

            writeStringBasedOnConnType("G");        //send Get Query                        
            if (!waitForMessage())
            {
                throw new Exception("Error - timed out waiting for attenuation query response");
            }

            String attenStr = base.ReadString();
            // close() runs only on success; a timeout above throws with the link still open.
            close();
            // The interfaces hand the line ending over as the text \n (and \r).
            return Convert.ToDouble(attenStr.Replace(@"\n", "").Replace(@"\r", ""));     //return data
        }

        public string GetDeviceName()
        {
            open();
            writeStringBasedOnConnType("I");        //send Identification query     
            if (!waitForMessage())
            {
                throw new Exception("Error - timed out waiting for Device Name response");
            }

            string deviceInfo = base.ReadString();   //return data
            close();
            return deviceInfo;
        }

        public void SetAttenuation(double attenuation, int channel = 1)  //channel is ignored in this class, single channel device
        {
            open();
            // Accepts 0 to 60 inclusive; the check runs after open(), so the link stays open when
            // it throws.
            if (attenuation > maxAtten || attenuation < 0)
            {
                throw new Exception(String.Format("attenuation value of {0:0.00} is invalid. Value must be between {1:0.00} and 0.00",attenuation, maxAtten)  );                
            }

            // Always sent with two decimals, so 12.345 goes out as "12.35".
            string message = String.Format("{0:0.00}", attenuation);

            writeStringBasedOnConnType(message);       //Set Attenuation to a non-standard precision

            if (!waitForNotBusy())
            {
                throw new Exception("Timed out waiting for attenuator to set attenuation");
            }
            close();
        }

        private List<short> spVals = new List<short>() {};

        //part of the operation complete procedure defined for this device
        private bool waitForMessage()
        {
            // Forty passes of 100 ms give about 4 seconds before a timeout is reported.
            for (int i = 0; i < 40; i++)            //MMD Attenuator need 4 seconds for operation completion
            {
                Thread.Sleep(100);
                if (hwInterface is IGPIB) //-- GPIB connection uses serial poll
                {
                    short spVal = ((IGPIB)hwInterface).SerialPoll(); //Status Byte Query (SPOLL) -from spec sheet

                    // Bit 0x10 of the status byte means a reply is waiting to be read; other bits
                    // are ignored here.
                    if ((spVal & (short)SerialPollBits.MessageReady) != 0)
                    {
                        return true;
                    }
                }
                else    //-- ethernet/serial connection uses short delay before assuming atten is ready
                {
                    // Non-GPIB links cannot poll, so the single 100 ms sleep is the only wait
                    // before reading.
                    return true;
                }
            }
            return false;    //timeout    
        }

        //-- as per communication specification, status bit 7 is '1' if device is Busy, '0' if device is ready
        private bool waitForNotBusy()
        {
            // A hundred passes of 100 ms give about 10 seconds before a timeout is reported.
            for (int i = 0; i < 100; i++)           //poll for up to 10 seconds
            {
                Thread.Sleep(100);


                if (hwInterface is IGPIB) //GPIB: serial poll
                {
                    short spVal = ((IGPIB)hwInterface).SerialPoll(); //Status Byte Query (SPOLL) -from spec sheet

                    if ((spVal & (short)SerialPollBits.Busy) == 0)
                    {
                        return true;
                    }
                }
                else    //ethernet/serial
                {
                    // Asks the link for the status byte as text; ready is a reply of exactly "0"
                    // once the last two characters are dropped.
                    base.WriteString("++spoll\n");
                    string attenStr = base.ReadString();

                    // Assumes the reply ends in two characters; a reply shorter than two
                    // characters throws here.
                    string trimStr = attenStr.Remove(attenStr.Length - 2);  //trim '\r\n' from string for comparison
                    if (trimStr.CompareTo("0") == 0)
                    {
                        return true;
                    }
                }
            }
            return false;    //timeout    
        }

        /// <summary>
        /// Sends a command to the device. Ethernet connections get a '\n' appended to the command,
        /// serial and GPIB connections get the command unchanged.
        /// </summary>
        /// <param name="message">the command to send to the device, without newlines </param>
        private void writeStringBasedOnConnType(string message)
        {                       
            //ethernet: terminate the command with a newline
            if (hwInterface is ITcpClient)
            {
                base.WriteString( message + '\n' ); 
                return;
            }
            
            //serial and GPIB
            base.WriteString( message );
            return;
        }
    }

}
