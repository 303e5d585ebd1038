/*
 * Exposes process environment variables and the local clock as test steps. The two
 * environment-variable tests report failures through the shared ErrorString output and clear it
 * first, so text from an earlier call does not linger. The clock tests read DateTime.Now once per
 * call and turn it into text. Variable changes made here affect only the running process.
 */
using System;
using System.Windows.Forms;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMDotNetKernelInterface.Environment;

namespace RALNOZA.QTMToolKit
{
    [QTMTestClass]
    public class GetEnvironmentInfo
    {
        private string errMsg;
        [QTMParameter(ParameterIOType.Output, TestList = "GetEnvironmentVariable,SetEnvironmentVariable")]        
        public string ErrorString
        {
            get { return errMsg; }
            set { errMsg = value; }
        }

        [QTMTest(Description = "Retrieves the value of an environment variable from the current process.", CanAddToTestPlan = true)]
        [QTMParameter(ArgumentName = "EnvironmentVariable", DefaultValue = "COMPUTERNAME", Description = "Name of the environment variable such as COMPUTERNAME, WINDIR, etc")]
        [QTMParameter(ArgumentName = "ResultStr", DefaultValue = "", Description = "The value of the environment variable specified by variable, or empty if the environment variable is not found.")]
        public bool GetEnvironmentVariable(string EnvironmentVariable, out string ResultStr)
        {
            // This is set before the try so the out value is empty even if the lookup throws.
            ResultStr = "";
            ErrorString = "";
            try
            {
                ResultStr = Environment.GetEnvironmentVariable(EnvironmentVariable);
                // A variable that exists but holds an empty string is reported the same as a
                // missing one: the test returns false with "<name> is not found.".
                if(String.IsNullOrEmpty(ResultStr))
                {
                    ErrorString = EnvironmentVariable + " is not found.";
                    ResultStr = "";
                    return false;
                }
                else return true;
            }
            catch(Exception ex)
            {
                // A null name makes the lookup throw and ends here, with ResultStr still empty.
                ErrorString = ex.Message;
                return false;
            }
        }

        [QTMTest(Description = "Set the value of an environment variable in the current process.", CanAddToTestPlan = true)]
        [QTMParameter(ArgumentName = "EnvironmentVariable", Description = "Name of the environment variable to set.")]
        [QTMParameter(ArgumentName = "Value", Description = "The value to assign to the environment variable.")]
        public bool SetEnvironmentVariable(string EnvironmentVariable, string Value)
        {
            ErrorString = "";
            try
            {
                // An empty or null Value removes the variable from the process environment rather
                // than storing an empty string.
                Environment.SetEnvironmentVariable(EnvironmentVariable, Value);
                return true;
            }
            catch (Exception ex)
            {
                ErrorString = ex.Message;
                return false;
            }
        }

        [QTMTest(Description = "Retrieves the system time.", CanAddToTestPlan = true)]
        public string GetSystemTime()
        {
            DateTime dt = DateTime.Now;
            // The parts are not zero-padded, and the first separator has a space before the colon,
            // so 9:05:07 becomes "9 :5:7".
            return dt.Hour.ToString() + " :" + dt.Minute.ToString() + ":" + dt.Second.ToString();
        }

        [QTMTest(Description = "Retrieves the system date.", CanAddToTestPlan = true)]
        public string GetSystemDate()
        {
            DateTime dt = DateTime.Now;
            // Month, day and year are joined by underscores in that order, with month and day not
            // padded.
            return dt.Month.ToString() + "_" + dt.Day.ToString()  + "_" + dt.Year.ToString();
        }

        [QTMTest(Description = "Retrieves the current DateTime in a formatted string.", CanAddToTestPlan = true)]
        [QTMParameter(ArgumentName = "FormatString", DefaultValue = "MM_dd_yyyy_HH_mm_ss_fff", Description = "The format to display the DateTime. See http://msdn.microsoft.com/en-us/library/8kb3ddd4(v=vs.100).aspx for more info.")]
        [QTMParameter(ArgumentName = "DateTimeString", Description = "The formatted string representing the current date and time.")]
        public bool GetFormattedDateTime(string FormatString, out string DateTimeString)
        {
            DateTime dt = DateTime.Now;
            try
            {
                // With the default format every field is zero-padded, giving
                // month_day_year_hour_minute_second_millisecond on a 24-hour clock.
                DateTimeString = dt.ToString(FormatString);
            }
            catch (FormatException)
            {
                // Only a malformed format string lands here, and the out value then holds this
                // text instead of a date.
                DateTimeString = "Invalid format string";
                return false;
            }
            return true;
        }
    }
}
