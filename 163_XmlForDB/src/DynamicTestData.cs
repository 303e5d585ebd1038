using System.Collections.Generic;
using RALNOZA.QTMInterface;
using System.Windows.Forms;
using System.Xml.Schema;
using QsprMiscShared;
using RALNOZA.TestDataConvertor;

namespace XmlForDB
{
    /// <summary>
    /// Holds per-test values that are reset between runs with ClearData rather than replaced.
    /// </summary>
    class DynamicTestData
    {
        /// <summary>
        /// track input looping params
        /// </summary>
        public Dictionary<string, string> LoopValues;
        /// <summary>
        /// track output paramters that passed checkin but need to be sent to the server
        /// </summary>
        public List<ParamValue> OutputParameters;

        public DynamicTestData()
        {
            LoopValues = new Dictionary<string, string>();
            OutputParameters = new List<ParamValue>();
        }

        /// <summary>
        /// Empties both collections in place, so references held elsewhere still see the same
        /// instances.
        /// </summary>
        public void ClearData()
        {
            LoopValues.Clear();
            OutputParameters.Clear();
        }
    }
}
