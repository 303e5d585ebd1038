/*
 * Holds a shared string-to-int dictionary, null until assigned, and a value struct grouping pass,
 * fail and skip counts with plan, mail and result fields.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RALNOZA.QTMInterface;
using RALNOZA.QTMXmlSchema;
using RALNOZA.QTMSecurity;
using System.Net.Mime;
using System.IO.Compression;

static class Globals
{
    internal static Dictionary<string, int> RootItemProperties;
}
namespace XmlForDB
{
    /// <summary>
    /// Being a struct, assigning or passing it copies all fields, so updating a copy leaves the
    /// original unchanged.
    /// </summary>
    public struct HtmlLogData
    {
        public int passed;
        public int failed;
        public int skipped;
        public string testPlanName;
        public long testPlanId;
        public string sendMailTo;
        public string trackingEmailTo;
        public string reportingMetaBuild;
        public string result;
        public bool didTestUnitEnd;
    }
}
