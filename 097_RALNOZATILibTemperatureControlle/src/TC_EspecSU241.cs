using System;
using System.Globalization;
using RALNOZA.TILib;
using RALNOZA.TILib.Instrument;

namespace RALNOZA.TILib.TemperatureController
{
    /// <summary>
    /// Driver for a chamber that speaks comma-separated text commands on the instrument bus and
    /// answers with OK or NA. Only Celsius is supported, and the limits are fixed in code.
    /// </summary>
    public class TC_EspecSU241 : IEEE488Instrument, ITemperatureController
    {
        // Provides a unique name for use during error handling
        private const string Header = "TC_EspecSU241: ";

        #region ITemperatureController Members

        public void ActivateControl(bool on)
        {

        }

        public void SetTargetTemp(double Temp)
        {
            // These thresholds are sent along with every set point, so the chamber's alarm band is
            // reset to 75 and -35, or to the advertised limit on the side of a target beyond them.
            double tH = Temp < 75.0 ? 75.0 : GetMaxTemp(); //Threshold high
            double tL = Temp > -35.0 ? -35.0 : GetMinTemp(); //Threshold low

            string str = "";
            string rcv = "";

            //Make a string that represents the command and input parameter list
            str = string.Format(CultureInfo.InvariantCulture, "TEMP,S{0} H{1} L{2}", Temp, tH, tL);

            //Send the command 
            base.WriteString(str);

            //Wait for a response, check it
            int i;
            // Up to three reads are tried. A reply that starts with neither OK nor NA is skipped,
            // and the next read is taken.
            for (i = 0; i < 3; i++)
            {
                rcv = base.ReadString();
                // Substring(0, 2) throws if a reply is shorter than two characters.
                if (rcv.Substring(0, 2) == "OK" || rcv.Substring(0, 2) == "NA")
                {//Data is valid, break out
                    break;
                }
                
            }

            //Check if we sent with reasonable number of retries
            if ((i<3) && (rcv.Substring(0, 2) == "OK"))
            {
                //Sent data out ok, so delay 1/2 second first to let unit stabilize
                System.Threading.Thread.Sleep(500);

                //and next ensure that unit is running
                RunConstant(true);
                return;
                
            }
            else
            {
                // Reached when the chamber answered NA or when three reads gave no OK.
                throw new Exception("Set target temperature failed.");
            }

        }

        public double GetTargetTemp()
        {
            double temp = -999;
            string strRecv = "";
            string[] rcvParams = new string[20];

            //No params, write the command
            base.WriteString("TEMP?");

            //Wait for a response, parse it out
            strRecv = base.ReadString();
            // The reply to TEMP? is split on commas: the chamber temperature comes first and the
            // set point second.
            ParseResult(strRecv, ref rcvParams);

            //Return the set point - it's in the second position
            temp = Double.Parse(rcvParams[1], CultureInfo.InvariantCulture);
            return temp;
        }

        public double GetCurrentTemp()
        {
            double temp = -999;
            string strRecv = "";
            string[] rcvParams = new string[20];

            //No params, write the command
            base.WriteString("TEMP?");

            //Wait for a response, parse it out
            strRecv = base.ReadString();
            ParseResult(strRecv, ref rcvParams);

            //Return the chamber temp - it's in the first position
            temp = Double.Parse(rcvParams[0], CultureInfo.InvariantCulture);
            return temp;
        }

        public double GetAuxiliaryTemp()
        {
            return -999;
        }

        public double GetMaxTemp()
        {
            
            return 150;
            
        }

        public double GetMinTemp()
        {
            return -40;
        }

        public void SetUnits(TempUnits units)
        {
            //Celsius only, which is default
            return;
        }

        public TempUnits GetUnits()
        {
            //Celsius only, which is default
            return TempUnits.Celsius;
        }



        /// <summary>
        /// The ref array is replaced by the split result, so its size before the call does not
        /// matter.
        /// </summary>
        private void ParseResult(string strResult, ref string[] saResult)
        {
            saResult = strResult.Split(',');
        }

        private void RunConstant(bool run)
        {
            string strRcv = "";

            if (run)
            {
                base.WriteString("MODE,CONSTANT");
            }
            else
            {
                base.WriteString("MODE,STANDBY");
            }

            strRcv = base.ReadString();
            // Any reply that does not start with OK throws, so SetTargetTemp fails after the set
            // point has already been accepted.
            if (strRcv.Substring(0, 2) != "OK")
            {
                throw new Exception("Set chamber run failed.");
            }

        }





        #endregion

    }
}
