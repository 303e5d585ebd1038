/*
 * Defines small parameter holders: paired command and response classes that each wrap one string
 * (WmiUT or Flow), a class that wraps one int, and a class with two strings. Each value sits in a
 * private field behind a get/set property tagged with an Order number.
 */
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.Technologies.WiGig.Common;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public class WMIUTCommand
    {
        private string wmiUT = "";
        [Order(1)]
        public string WmiUT
        {
            get { return wmiUT; }
            set { wmiUT = value; }
        }
    }


    /// <summary>
    /// Has the same shape as WMIUTCommand: a single WmiUT string that starts empty.
    /// </summary>
    public class ResponceWMIUTCommand
    {
        private string wmiUT = "";
        [Order(1)]
        public string WmiUT
        {
            get { return wmiUT; }
            set { wmiUT = value; }
        }
    }


    public class FlowCommand
    {
        private string flow = "";
        [Order(1)]
        public string Flow
        {
            get { return flow; }
            set { flow = value; }
        }
    }


    public class ResponceFlowCommand
    {
        private string flow = "";
        [Order(1)]
        public string Flow
        {
            get { return flow; }
            set { flow = value; }
        }
    }


    public class WriteIntParameter
    {
        /// <summary>
        /// Starts at 0 when not set.
        /// </summary>
        private int param1;
        [Order(1)]
        public int P1
        {
            get { return param1; }
            set { param1 = value; }
        }
    }

    public class StatusGeneralInfo
    {
        private string wmi = "";
        [Order(1)]
        public string Wmi
        {
            get { return wmi; }
            set { wmi = value; }
        }

        /// <summary>
        /// Info carries Order 2, after Wmi at Order 1; both start as empty strings.
        /// </summary>
        private string info = "";

        [Order(2)]
        public string Info
        {
            get { return info; }
            set { info = value; }
        }
    }



}
